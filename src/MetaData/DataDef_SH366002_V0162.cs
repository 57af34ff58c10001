/*
 * Adds a constant slave address to this partial data-definition class.
 */
using Fennovel.BP.SmartBattery.MetaData;

namespace Fennovel.BP.SmartBattery.MetaData
{
  internal partial class DataDef_SH366002_V0162 : Data
  {
    /// <summary>
    /// Expression-bodied static property; every read returns 170.
    /// </summary>
    public static byte SlaveAddress => (byte) 170;
  }
}
