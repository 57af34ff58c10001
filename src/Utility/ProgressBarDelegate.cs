namespace Fennovel.BP.SmartBattery.Utility
{
    public delegate void ProgressBarDelegate<T>(T value, T max);
}
