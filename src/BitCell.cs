/*
 * Holds a labelled flag and refreshes it by testing one fixed bit position in a register word.
 */
using System;

namespace Fennovel.BP.SmartBattery
{
    class BitCell
    {
        public string str { get; private set; }
        public bool value { get;private set; }
        readonly int Index;
        public void UpdateValue(uint t)
        {
            // Index 3 gives mask 8, so t = 0x0A sets value true.
            if (((uint)Math.Pow(2, Index) & t) != 0)
                value = true;
            else
                value = false;
        }
        
        public BitCell(int Index,string str)
        {
            this.Index = Index;
            this.str = str;
        }
    }
}
