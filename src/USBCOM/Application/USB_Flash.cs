/*
 * Wraps an optional flash-class reader and writer and sends each request through the channel-based
 * DoCommand extensions, keeping the last USB_STATE for callers. A request names a class number, a
 * byte length and a start index, which are passed unchanged to the protocol. The Create overloads
 * for either chip family obtain the protocols from USB_Protrol_Factory, and the one-argument forms
 * leave the writer null.
 */
using Fennovel.BP.SmartBattery.USBCOM.Protrol;

namespace Fennovel.BP.SmartBattery.USBCOM.Application
{
    internal class USB_Flash
    {
        private readonly IRead_WriteBytes_ReadBuf usbr;
        private readonly IWrite_WriteBytes_WriteBuf usbw;

        public bool CanRead { get { return usbr != null; } }
        public bool CanWrite { get { return usbw != null; } }

        /// <summary>
        /// Set only by calls that reach a protocol. A Read or Write refused because its side is
        /// null returns false and keeps the earlier state.
        /// </summary>
        private USB_STATE _UsbState;
        public USB_STATE UsbState { get { return _UsbState; } }

        public bool Write(int channelIndex, ushort classNo, byte writeLen, ushort startIndex, byte[] buf)
        {
            if (!CanWrite) return false;
            return USB_Protrol_Extension.DoCommand(usbw, channelIndex, classNo, writeLen, startIndex, buf, out _UsbState);
        }
        /// <summary>
        /// buf is passed by ref, which lets the protocol fill or replace the caller's array.
        /// </summary>
        public bool Read(int channelIndex, ushort classNo, byte readLen, ushort startIndex, ref byte[] buf)
        {
            if (!CanRead) return false;
            return USB_Protrol_Extension.DoCommand(usbr, channelIndex, classNo, readLen, startIndex, ref buf, out _UsbState);
        }

        private USB_Flash(IRead_WriteBytes_ReadBuf usbr, IWrite_WriteBytes_WriteBuf usbw)
        {
            this.usbr = usbr;
            this.usbw = usbw;
        }

        public static USB_Flash Create(USBR_002 type_r, USBW_002 type_w)
        {
            IRead_WriteBytes_ReadBuf usbr = USB_Protrol_Factory.Create_Flash_Read(type_r);
            IWrite_WriteBytes_WriteBuf usbw = USB_Protrol_Factory.Create_Flash_Write(type_w);
            return new USB_Flash(usbr, usbw);
        }
        public static USB_Flash Create(USBR_002 type_r)
        {
            IRead_WriteBytes_ReadBuf usbr = USB_Protrol_Factory.Create_Flash_Read(type_r);
            IWrite_WriteBytes_WriteBuf usbw = null;
            return new USB_Flash(usbr, usbw);
        }

        public static USB_Flash Create(USBR_40z50 type_r, USBW_40z50 type_w)
        {
            IRead_WriteBytes_ReadBuf usbr = USB_Protrol_Factory.Create_Flash_Read(type_r);
            IWrite_WriteBytes_WriteBuf usbw = USB_Protrol_Factory.Create_Flash_Write(type_w);
            return new USB_Flash(usbr, usbw);
        }
        public static USB_Flash Create(USBR_40z50 type_r)
        {
            IRead_WriteBytes_ReadBuf usbr = USB_Protrol_Factory.Create_Flash_Read(type_r);
            IWrite_WriteBytes_WriteBuf usbw = null;
            return new USB_Flash(usbr, usbw);
        }
    }
}
