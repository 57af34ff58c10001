namespace Fennovel.BP.SmartBattery
{
    public enum DEVICE_ID
    {
        NULL,
        SH366002,
        SH366002zc,
        SH366002_V0162,
        SH366002_V0163,
        SH366002_V6297,
        SH366003,
        BQ27542,
        BQ40z50,
        SH367001,
        SH367001_V3,
        SH367009,
        SH367019,
        SH367309,
        SH367323,
    }

    public enum LANGUAGE
    {
        English,
        SimpleChinese,
        TraditionChinese,
    }

    public enum SMART_VERSION
    {
        Customer,
    }

    /// <summary>
    /// 固件版本 (与int型的Configure.SWVersion比较)
    /// </summary>
    public static class SW_Version
    {
        public const int V0160 = 0x160;
        public const int V0162 = 0x162;
        public const int V0163 = 0x163;
    }

    /// <summary>
    /// 切换主窗口当前通道 (Form_Monitor的子页面选定通道时调用)
    /// </summary>
    public delegate void SETCHANNELINDEX(int channelIndex);
}

namespace Fennovel.BP.SmartBattery.MTools
{
    /// <summary>
    /// MTools通信模式 (MToolsExtension.GetComMode)
    /// </summary>
    [System.Flags]
    public enum MTools_ComMode
    {
        Unknown = 0,
        HDQMode = 1,
        TWIMode = 2,
        MainMode = 4,
        ParasiteMode = 8,
    }

    /// <summary>
    /// MTools工厂测试参数的检查结果 (MCMPType, CheckFlagGroup_Operate)
    /// </summary>
    [System.Flags]
    public enum CheckFlagGroup
    {
        CMPTypeErr = 1,
        DefValueErr = 2,
        ErrCodeErr = 4,
        LCDValueErr = 8,
        MaxValueErr = 16,
        MinValueErr = 32,
        MaxMinValueErr = MaxValueErr | MinValueErr,
    }
}

namespace Fennovel.BP.SmartBattery.SubForm
{
    public enum CustomerForm
    {
        Oneclick_Rewrite,
    }
}
