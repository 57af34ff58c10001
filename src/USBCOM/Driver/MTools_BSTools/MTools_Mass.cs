/*
 * Supplies the fixed values a Mass_Base driver reads for this device: a default serial number, how
 * a serial string is formed, and sector size, application start address and flash length.
 */
using Fennovel.BP.SmartBattery.USBCOM.Driver.MassCOM;


namespace Fennovel.BP.SmartBattery.USBCOM.Driver.MTools_BSTools
{
    class MTools_Mass : Mass_Base
    {
        protected override ushort DefaultSN { get { return 0x8866; } }
        /// <summary>
        /// Formats sn as four uppercase hex digits plus a fixed suffix, so 0x8866 becomes
        /// "886600000002".
        /// </summary>
        protected override string ToSerial(ushort sn) {
            string s = sn.ToString("X4");
            s = s + "00000002";
            return s;
        }

        public MTools_Mass(int index) : base(index) { }
        public MTools_Mass(int index,ushort pid) : base(index,pid) { }
        public override int SectorLength { get { return 2048; } }
        public override int AppStartAddress { get { return 0x8008000; } }
        public override int FlashLength { get { return 0x78000; } }

    }
}
