using System.Drawing;

namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class FlagBitStruct
    {
        public readonly int bitIndex;

        //the name for this bit, when reads 1, it equal to bitName_Set
        //otherwise it equals to bitName_Clr
        private string bitName;
        private const string bitName_Reserved = "-";

        //if bitName_Set==bitName_Clr, this can share one bit which don't have separate names
        //for example VSET's bit value 0x0010 in 2cell "Stack Volt=16.8"
        private readonly string bitName_Set;
        private readonly string bitName_Clr;

        //colors
        private static readonly Color nonselectedColor = Color.LightGreen;
        private static readonly Color selectedColor = Color.PaleVioletRed;
        private static readonly Color reservedColor = Color.LightGray;
        private Color bitColor;

        private readonly FlagBitState bitFlagState;
        private int value = 0;   //0 or 1

        public void setBitState(bool value)
        {
            //priority has been taken into consideration
            if (bitFlagState == FlagBitState.Reserved)
            {
                bitColor = FlagBitStruct.reservedColor;
                this.value = 0;  //clr it to "0"
                this.bitName = FlagBitStruct.bitName_Reserved;
            }
            else
            {
                if (value)
                {
                    bitColor = FlagBitStruct.selectedColor;
                    this.value = 1;
                    this.bitName = this.bitName_Set;
                }
                else
                {
                    bitColor = FlagBitStruct.nonselectedColor;
                    this.value = 0;
                    this.bitName = this.bitName_Clr;
                }
            }
        }

        public string getBitName()
        {
            return this.bitName;
        }

        public int getBitValue()
        {
            return this.value;
        }

        //equals the color in DataGrid for Onchip
        public Color getBitColor()
        {
            return this.bitColor;
        }

        public FlagBitStruct(string bitName_Set, string bitName_Clr, int bitIndex, FlagBitState bitState)
        {
            this.bitName_Set = bitName_Set;
            this.bitName_Clr = bitName_Clr;
            this.bitIndex = bitIndex;
            bitFlagState = bitState;
            setBitState(false);
        }

        public static FlagBitStruct Create(int bitIndex, string bitName)
        {
            return new FlagBitStruct(bitName, bitName, bitIndex, FlagBitState.Normal);
        }

        public static FlagBitStruct Create(int bitIndex, string bitName_Set, string bitName_Clr)
        {
            return new FlagBitStruct(bitName_Set, bitName_Clr, bitIndex, FlagBitState.Normal);
        }

        public static FlagBitStruct Create(int bitIndex, string bitName_Set, string bitName_Clr, FlagBitState bitState)
        {
            return new FlagBitStruct(bitName_Set, bitName_Clr, bitIndex, bitState);
        }
    }
}
