/*
 * Pairs a read-only index with a byte array, keeping the caller's array reference rather than a
 * copy.
 */
namespace Fennovel.BP.SmartBattery.MetaData
{
    public class ManuBlockUnit
    {
        public readonly int Index;
        public readonly byte[] Data;

        public ManuBlockUnit(int Index, byte[] Data)
        {
            this.Index = Index;
            this.Data = Data;
        }
    }
}
