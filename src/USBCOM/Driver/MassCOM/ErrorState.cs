namespace Fennovel.BP.SmartBattery.USBCOM.Driver.MassCOM
{
    /// <summary>
    /// BSTools 固件状态块中的错误状态 (BotSetup.FromBuffer 由UInt32 转换而来)
    /// </summary>
    enum ErrorState : uint
    {
    }
}
