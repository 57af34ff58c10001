/*
 * Divides the span of flash addresses reported by the data into consecutive 32-byte classes and
 * registers each one with FlashClass, all bound to the same USB flash-class read and write
 * commands.
 */
using System.Linq;
using Fennovel.BP.SmartBattery.USBCOM.Protrol;

namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class FlashClass_BQ40z50 : FlashClass
    {
        public FlashClass_BQ40z50(Data data)
        {
            Factory(data);
        }

        static FlashClassItem Create(string className, ushort classID, ushort classLen)
        {
            return FlashClassItem.Create(className, classID, classLen, USB.Create(USBR_40z50.ReadFlashClass, USBW_40z50.WriteFlashClass));
        }

        static FlashClassItem Create(string className, ushort classID, ushort classLen, ClassTypes classType, USB usb, ushort? chipAddress, int[] shuffleTable)
        {
            return FlashClassItem.Create(className, classID, classLen, classType, usb, chipAddress, shuffleTable);
        }

        protected override bool needFillGap() { return true; } // every Flash Class in BQ40z50 must fill gap when load from hex file

        public static void Factory(Data data)
        {
            // Resets the shared hub length before classes are registered again.
            FlashClassItem.SetHubTotalLength(0);
            int Addr_Min = data.EnumFlashListAFI().Min(x => x.GetCommand());
            // Rounds down to a 32-byte boundary; for example, 0x4045 becomes 0x4040.
            Addr_Min = (Addr_Min / 32) << 5;
            int Addr_Max = data.EnumFlashListAFI().Max(x => x.GetCommand());
            Addr_Max += 32;
            // Rounds the highest address up to the next boundary, so that its block is covered by
            // the exclusive loop bound; for example, 0x4072 becomes 0x4080.
            Addr_Max = (Addr_Max / 32) << 5;
            int count = 0;
            for (ushort i = (ushort)Addr_Min; i < Addr_Max; i += 32)
            {
                ushort addrssNow = i;
                FlashClass.AddClass(addrssNow, Create("Class " + addrssNow.ToString(), addrssNow, 32));
                count++;
            }
        }
    }
}
