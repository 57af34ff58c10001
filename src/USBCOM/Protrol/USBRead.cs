namespace Fennovel.BP.SmartBattery.USBCOM.Protrol {
    abstract class USBRead {
        public virtual USB_STATE DoCommand1<T>(T t, ushort command, ref byte data) where T : IUSBDriver {
            return USB_STATE.Undefined;
        }

        public bool DoCommand<T>(T t, ushort command, ref byte data) where T : IUSBDriver
             => DoCommand1(t, command, ref data) == USB_STATE.OK;

        public virtual USB_STATE DoCommand1<T>(T t, ref byte[] data) where T : IUSBDriver {
            return USB_STATE.Undefined;
        }

        public bool DoCommand<T>(T t, ref byte[] data) where T : IUSBDriver
             => DoCommand1(t, ref data) == USB_STATE.OK;

        public virtual USB_STATE DoCommand1<T>(T t, ushort command, ref byte[] data) where T : IUSBDriver {
            return USB_STATE.Undefined;
        }

        public bool DoCommand<T>(T t, ushort command, ref byte[] data) where T : IUSBDriver
             => DoCommand1(t, command, ref data) == USB_STATE.OK;

        public virtual USB_STATE DoCommand1<T>(T t, byte[] command, ref byte[] data) where T : IUSBDriver {
            return USB_STATE.Undefined;
        }

        public bool DoCommand<T>(T t, byte[] command, ref byte[] data) where T : IUSBDriver
             => DoCommand1(t, command, ref data) == USB_STATE.OK;

        public virtual USB_STATE DoCommand1<T>(T t, ushort classNo, byte readLen, ushort startIndex, ref byte[] data) where T : IUSBDriver {
            return USB_STATE.Undefined;
        }

        public bool DoCommand<T>(T t, ushort classNo, byte readLen, ushort startIndex, ref byte[] data) where T : IUSBDriver
             => DoCommand1(t, classNo, readLen, startIndex, ref data) == USB_STATE.OK;
    }
}
