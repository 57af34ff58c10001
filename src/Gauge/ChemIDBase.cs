/*
 * Records where each chemistry table lives in flash: a start address and entry count for the
 * 40-entry OCVA and OCVB tables and the 15-entry Ra, RbH and RbL tables, all fixed at
 * construction.
 */
namespace Fennovel.BP.SmartBattery.Gauge
{
    public class ChemIDBase
    {
        //OCVA的起始地址，元素个数，OCVB的起始地址，建议50个元素个数,RaTable,RbH,RbL 共计60个元素
        public readonly ChemUnit OCVA;
        public readonly ChemUnit OCVB;
        public readonly ChemUnit Ra;
        public readonly ChemUnit RbH;
        public readonly ChemUnit RbL;
        /// <summary>
        /// Location of one table whose entries are two bytes each.
        /// </summary>
        public struct ChemUnit
        {
            public ushort StartAddr;
            public int Length;
            /// <summary>
            /// Address just past the table: start 0x0100 with 40 entries gives 0x0150, and the
            /// ushort cast wraps sums above 0xFFFF.
            /// </summary>
            public ushort EndAddr
            {
                get
                {
                    return (ushort)(this.StartAddr + this.Length * 2);
                }
            }
        }

        public ChemIDBase(ushort startAddr_OCVA, ushort startAddr_OCVB, ushort startAddr_Ra, ushort startAddr_RbH, ushort startAddr_RbL)
        {
            OCVA = new ChemUnit() { StartAddr = startAddr_OCVA, Length = 40 };
            OCVB = new ChemUnit() { StartAddr = startAddr_OCVB, Length = 40 };
            Ra = new ChemUnit() { StartAddr = startAddr_Ra, Length = 15 };
            RbH = new ChemUnit() { StartAddr = startAddr_RbH, Length = 15 };
            RbL = new ChemUnit() { StartAddr = startAddr_RbL, Length = 15 };
        }
    }
}
