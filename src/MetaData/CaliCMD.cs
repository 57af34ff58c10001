namespace Fennovel.BP.SmartBattery.MetaData
{
    /// <summary>
    /// 校准命令; 数值为Form_Calibrate.caliType_pub (Calibration.Start, Calibration_SH366003)
    /// </summary>
    public enum CaliCMD
    {
        NULL = 0,
        Board = 1,
        Voltage = 2,
        Current = 3,
        ExtTemper = 4,
        IntTemper = 5,
        Parasite_Board = 6,
        Parasite_Current = 7,
        Cell1Voltage = 8,
        Cell2Voltage = 9,
        InternalTemper = 10,
        TS1Temper = 11,
        BatteryVoltage = 12,
        PackVoltage = 13,
    }
}
