using Fennovel.BP.SmartBattery.USBCOM.Protrol;

namespace Fennovel.BP.SmartBattery.USBCOM.Application
{
    class USB_Control {
        readonly IRead_ReadBuf usbr;
        readonly IWrite_WriteU16_WriteBuf usbw;
        USB_STATE _UsbState;

        /// <summary>
        /// Whether or not can read data from USB
        /// </summary>
        public bool CanRead { get { return usbr != null; } }

        /// <summary>
        /// Whether or not can write data from USB
        /// </summary>
        public bool CanWrite { get { return usbw != null; } }

        /// <summary>
        /// USB State
        /// </summary>
        public USB_STATE UsbState { get { return _UsbState; } }

        public bool Read(int channelIndex,ref byte[] buf) {
            if (!CanRead) {
                return false;
            }

            return USB_Protrol_Extension.DoCommand(usbr, channelIndex, ref buf, out _UsbState);

        }
        /// <summary>
        /// Initilize a new instance
        /// </summary>
        private USB_Control(IRead_ReadBuf usbr) {
            this.usbr = usbr;
        }

        /// <summary>
        /// Create a new USB_Control object
        /// Only for The master
        /// </summary>
        public static USB_Control Create(USBR_002 type_r) {
            return new USB_Control(USB_Protrol_Factory.Create_Control_Read(type_r));
        }
    }
}
