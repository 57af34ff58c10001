/*
 * Single-byte counterpart of the block wrapper: it pairs an optional reader that sends a 16-bit
 * command and reads one byte with an optional writer that sends one byte. Each call goes through
 * the channel-based DoCommand extensions, and the last USB_STATE is kept. Only 002 protocol codes
 * have factories here, and the one-argument Create yields a read-only instance.
 */
using Fennovel.BP.SmartBattery.USBCOM.Protrol;

namespace Fennovel.BP.SmartBattery.USBCOM.Application
{
    internal class USB_Byte
    {
        private readonly IRead_WriteU16_ReadByte usbr;
        private readonly IWrite_WriteU16_WriteByte usbw;

        public bool CanRead { get { return usbr != null; } }
        public bool CanWrite { get { return usbw != null; } }

        private USB_STATE _UsbState;
        public USB_STATE UsbState { get { return _UsbState; } }

        public bool Write(int channelIndex, ushort command, byte data)
        {
            if (!CanWrite) return false;
            return USB_Protrol_Extension.DoCommand(usbw, channelIndex, command, data, out _UsbState);
        }
        /// <summary>
        /// data is passed by ref, so the byte read back lands in the caller's variable.
        /// </summary>
        public bool Read(int channelIndex, ushort command, ref byte data)
        {
            if (!CanRead) return false;
            return USB_Protrol_Extension.DoCommand(usbr, channelIndex, command, ref data, out _UsbState);
        }

        private USB_Byte(IRead_WriteU16_ReadByte usbr, IWrite_WriteU16_WriteByte usbw)
        {
            this.usbr = usbr;
            this.usbw = usbw;
        }

        public static USB_Byte Create(USBR_002 type_r, USBW_002 type_w)
        {
            IRead_WriteU16_ReadByte usbr = USB_Read.Create_IRead_WriteU16_ReadByte(type_r);
            IWrite_WriteU16_WriteByte usbw = USB_Write.Create_IWrite_WriteU16_WriteByte(type_w);
            return new USB_Byte(usbr, usbw);
        }

        public static USB_Byte Create(USBR_002 type_r)
        {
            IRead_WriteU16_ReadByte usbr = USB_Read.Create_IRead_WriteU16_ReadByte(type_r);
            IWrite_WriteU16_WriteByte usbw = null;
            return new USB_Byte(usbr, usbw);
        }
    }
}
