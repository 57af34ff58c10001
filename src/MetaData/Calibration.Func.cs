namespace Fennovel.BP.SmartBattery.MetaData
{
    internal partial class Calibration
    {
        /// <summary>
        /// Form_Calibrate所用的校准项目键值, 即GetCalibration/GetSBS的CaliIndex
        /// </summary>
        public enum Func
        {
            Delegate_TargetCell1Voltage = CaliIndex.Voltage,
            Delegate_TargetTemper_Ext = CaliIndex.Temper1,
            Delegate_TargetTemper_Int = CaliIndex.Temper2,
            Delegate_TargetMainCurrent = CaliIndex.Current,
            Command_0x90 = CaliIndex.BOR,
            Delegate_CaliType = CaliIndex.BOR,
            Delegate_TargetParasiteCurrent = CaliIndex.ParasiteCurrent,
            Command_0x90_Parasite = CaliIndex.ParasiteBOR,
            Delegate_TargetBATVoltage = CaliIndex.BatteryVoltage,
            Delegate_TargetPackVoltage = CaliIndex.PackVoltage,
        }
    }
}
