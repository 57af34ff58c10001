/*
 * Holds the slave address and block command byte constants for this class.
 */
using Fennovel.BP.SmartBattery.MetaData;
namespace Fennovel.BP.SmartBattery.MetaData
{
    internal partial class DataDef_BQ40z50 : Data
    {
        /// <summary>
        /// The new modifier hides any same-named SlaveAddress inherited from Data.
        /// </summary>
        new public const byte SlaveAddress = 0x16;
        public const byte BlockCMD = 0x44;
    }
}
