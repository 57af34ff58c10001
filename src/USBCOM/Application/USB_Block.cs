/*
 * Wraps an optional block reader, which sends a 16-bit command and reads back a buffer, and an
 * optional block writer, which sends a command with a buffer. Each call goes through the
 * channel-based DoCommand extensions, and the resulting USB_STATE is kept for callers to read from
 * UsbState. The Create overloads build both sides from protocol codes of either chip family, and
 * the one-argument forms leave the writer null, making the block read-only.
 */
using Fennovel.BP.SmartBattery.USBCOM.Protrol;

namespace Fennovel.BP.SmartBattery.USBCOM.Application
{
    internal class USB_Block
    {
        private readonly IRead_WriteU16_ReadBuf usbr;
        private readonly IWrite_WriteU16_WriteBuf usbw;

        /// <summary>
        /// Either side may be null, so Write and Read test these first and return false without
        /// dispatching when their side is missing.
        /// </summary>
        public bool CanRead { get { return usbr != null; } }
        public bool CanWrite { get { return usbw != null; } }

        /// <summary>
        /// Every dispatched Read or Write overwrites this. A call refused because its side is null
        /// leaves the previous state in place.
        /// </summary>
        private USB_STATE _UsbState;
        public USB_STATE UsbState { get { return _UsbState; } }

        public bool Write(int channelIndex, ushort command, byte[] buf)
        {
            if (!CanWrite) return false;
            bool isOK = USB_Protrol_Extension.DoCommand(usbw, channelIndex, command, buf, out _UsbState);
            return isOK;
        }
        public bool Read(int channelIndex, ushort command, ref byte[] buf)
        {
            if (!CanRead) return false;
            bool isOK = USB_Protrol_Extension.DoCommand(usbr, channelIndex, command, ref buf, out _UsbState);
            return isOK;
        }

        private USB_Block(IRead_WriteU16_ReadBuf usbr, IWrite_WriteU16_WriteBuf usbw)
        {
            this.usbr = usbr;
            this.usbw = usbw;
        }

        public static USB_Block Create(USBR_002 type_r, USBW_002 type_w)
        {
            IRead_WriteU16_ReadBuf usbr = USB_Read.Create_IRead_WriteU16_ReadBuf(type_r);
            IWrite_WriteU16_WriteBuf usbw = USB_Write.Create_IWrite_WriteU16_WriteBuf(type_w);
            return new USB_Block(usbr, usbw);
        }
        public static USB_Block Create(USBR_002 type_r)
        {
            IRead_WriteU16_ReadBuf usbr = USB_Read.Create_IRead_WriteU16_ReadBuf(type_r);
            IWrite_WriteU16_WriteBuf usbw = null;
            return new USB_Block(usbr, usbw);
        }

        public static USB_Block Create(USBR_40z50 type_r, USBW_40z50 type_w)
        {
            IRead_WriteU16_ReadBuf usbr = USB_Read.Create_IRead_WriteU16_ReadBuf(type_r);
            IWrite_WriteU16_WriteBuf usbw = USB_Write.Create_IWrite_WriteU16_WriteBuf(type_w);
            return new USB_Block(usbr, usbw);
        }
        public static USB_Block Create(USBR_40z50 type_r)
        {
            IRead_WriteU16_ReadBuf usbr = USB_Read.Create_IRead_WriteU16_ReadBuf(type_r);
            IWrite_WriteU16_WriteBuf usbw = null;
            return new USB_Block(usbr, usbw);
        }
    }
}
