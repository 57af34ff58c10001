namespace Fennovel.BP.SmartBattery.MetaData
{
    // 设备资料： SH366002
    #region SH366002

    /// <summary>
    /// <see cref="Data"/>
    /// </summary>
    internal partial class DataDef_SH366002 : Data
    {
        public const byte SlaveAddress = 0xAA;
    }
    #endregion
}
