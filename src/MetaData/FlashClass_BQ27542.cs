/*
 * Registers the flash data classes of one gauge chip with the shared FlashClass registry, each
 * under its class ID with a display name and length. Factory first resets the hub total length to
 * zero and then adds every entry, so each run starts that count again.
 */
namespace Fennovel.BP.SmartBattery.MetaData
{
    class FlashClass_BQ27542 : FlashClass
    {
        public FlashClass_BQ27542()
        {
            // Factory is static, so every new instance registers the whole table again.
            Factory();
        }

        /// <summary>
        /// Binds each entry to the same USBR_002/USBW_002 read and write pair; Factory uses only
        /// this overload.
        /// </summary>
        static FlashClassItem Create(string className, ushort classID, ushort classLen)
        {
            return FlashClassItem.Create(className, classID, classLen, USB.Create(USBR_002.ReadFlashClass, USBW_002.WriteFlashClass));
        }

        /// <summary>
        /// Passes class type, chip address and shuffle table through unchanged; Factory never calls
        /// it.
        /// </summary>
        static FlashClassItem Create(string className, ushort classID, ushort classLen, ClassTypes classType, USB usb, ushort? chipAddress, int[] shuffleTable)
        {
            return FlashClassItem.Create(className, classID, classLen, classType, usb, chipAddress, shuffleTable);
        }

        public static void Factory()
        {
            // The reset must come before the AddClass calls below.
            FlashClassItem.SetHubTotalLength(0);
            // The key given to AddClass always equals the entry's class ID; lengths are
            // hexadecimal, so 0x0F is 15.
            AddClass(0x68, Create("CC Gain", 0x68, 0x0F));
            AddClass(0x6B, Create("Filter", 0x6B, 0x03));
            AddClass(0x22, Create("Charging Voltage", 0x22, 0x02));
            AddClass(0x24, Create("Taper Current", 0x24, 0x0D));
            AddClass(0x27, Create("JeitaT1Temperature", 0x27, 0x12));
            AddClass(0x40, Create("PackConfiguration", 0x40, 0x06));
            AddClass(0x44, Create("FlashUpdateOKVoltage", 0x44, 0x0E));
            AddClass(0x3B, Create("LifeTimeMaxTemp", 0x3B, 0x0E));
            AddClass(0x42, Create("LifeTimeDeltaTemp", 0x42, 0x04));
            AddClass(0x02, Create("OTChg", 0x02, 0x0A));
            AddClass(0x38, Create("PackLotCode", 0x38, 0x0C));
            AddClass(0x39, Create("All DF Checksum", 0x39, 0x0C));
            AddClass(0x30, Create("Design Voltage", 0x30, 0x18));
            AddClass(0x31, Create("SOC1SetThreshold", 0x31, 0x12));
            AddClass(0x51, Create("DsgCurrentThreshold", 0x51, 0x0B));
            AddClass(0x52, Create("Qmax Cell 0", 0x52, 0x0F));
            // 0x78 is 120, the largest length in this table.
            AddClass(0x50, Create("Load Select", 0x50, 0x78));
            AddClass(0x70, Create("SealedtoUnsealed", 0x70, 0x18));
            AddClass(0x3A, Create("BlockA[0]", 0x3A, 0x40));
            AddClass(0x53, Create("Chem ID", 0x53, 0x52));
            AddClass(0x54, Create("OCVB[0]", 0x54, 0x50));
            AddClass(0x58, Create("Ra Flag", 0x58, 0x20));
            AddClass(0x59, Create("xRa Flag", 0x59, 0x20));
            AddClass(0x55, Create("RbH[0]", 0x55, 0x1E));
            AddClass(0x6C, Create("RbL[0]", 0x6C, 0x1E));
        }
    }
}
