namespace Fennovel.BP.SmartBattery.USBCOM
{
    public enum LinkState
    {
        NotImplement,
        OK,
        Error,
    }

    public enum Busy
    {
        Idle,
        Busy,
    }
}
