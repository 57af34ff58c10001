namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    /// <summary>
    /// USBWrite.Create所用的写入协议种类
    /// </summary>
    public enum ProtW_002
    {
        NULL = 0,
        WriteSM,
        WriteControl,
        WriteCMD,
        WriteMultiByte,
        WriteDFValue,
    }

    public enum ProtW_003
    {
        NULL = 0,
        WriteSM,
        WriteControl,
        WriteCMD,
        WriteMultiByte,
        WriteDFValue,
    }

    public enum ProtW_40z50
    {
        NULL = 0,
        WriteSM,
        WriteBlock,
        WriteFlashClass,
        WriteFlashValue,
    }

    /// <summary>
    /// USBRead.Create所用的读取协议种类
    /// </summary>
    public enum ProtR_002
    {
        NULL = 0,
        ReadControl,
    }
}
