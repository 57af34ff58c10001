/*
 * Gives the partial DataDef_BQ27542 class a fixed slave address byte.
 */
namespace Fennovel.BP.SmartBattery.MetaData
{
    partial class DataDef_BQ27542: Data
    {
        /// <summary>
        /// Being const, its value is copied into callers at compile time, so changing it requires
        /// rebuilding them.
        /// </summary>
        public const byte SlaveAddress = 0xAA;
    }
}
