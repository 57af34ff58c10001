namespace Fennovel.BP.SmartBattery.USBCOM.Protrol {
    abstract class USBRead : IRead_WriteU16_ReadByte, IRead_ReadBuf, IRead_WriteU16_ReadBuf, IRead_WriteBuf_ReadBuf, IRead_WriteBytes_ReadBuf {
        public static USBRead Create(ProtR_002 type) {
            switch (type) {
                case ProtR_002.NULL:
                    return null;
                case ProtR_002.ReadControl:
                    return new Protrol002_ReadControlCMD();
                default:
                    throw new System.Exception("Wrong SH366002-Read Code!");
            }
        }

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
    
        // 第二套接口 (IRead_*, USB_Read/Application所用): 转到DoCommand1
        bool IRead_WriteU16_ReadByte.DoCommand(IUSBDriver driver, ushort command, ref byte data, out USB_STATE usbState)
             => (usbState = DoCommand1(driver, command, ref data)) == USB_STATE.OK;

        bool IRead_ReadBuf.DoCommand(IUSBDriver driver, ref byte[] data, out USB_STATE usbState)
             => (usbState = DoCommand1(driver, ref data)) == USB_STATE.OK;

        bool IRead_WriteU16_ReadBuf.DoCommand(IUSBDriver driver, ushort command, ref byte[] data, out USB_STATE usbState)
             => (usbState = DoCommand1(driver, command, ref data)) == USB_STATE.OK;

        bool IRead_WriteBuf_ReadBuf.DoCommand(IUSBDriver driver, byte[] command, ref byte[] data, out USB_STATE usbState)
             => (usbState = DoCommand1(driver, command, ref data)) == USB_STATE.OK;

        bool IRead_WriteBytes_ReadBuf.DoCommand(IUSBDriver driver, ushort classNo, byte readLen, ushort startIndex, ref byte[] data, out USB_STATE usbState)
             => (usbState = DoCommand1(driver, classNo, readLen, startIndex, ref data)) == USB_STATE.OK;
    }
}
