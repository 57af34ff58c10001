/*
 * Base for protocol writers that send data through an IUSBDriver. Three Create overloads map a
 * protocol code for one device family to a new concrete writer. Each DoCommand1 shape returns a
 * USB_STATE, and subclasses override the shapes they handle. The public DoCommand wrappers reduce
 * that state to a bool. The explicit interface implementations give both the bool and the state
 * through an out parameter.
 */
using System;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol {
    abstract class USBWrite : IWrite_WriteU16_WriteByte, IWrite_WriteBuf, IWrite_WriteU16_WriteBuf, IWrite_WriteBytes_WriteBuf {
        /// <summary>
        /// Each Create overload returns null for NULL rather than an object, and throws Exception
        /// for a code without a case.
        /// </summary>
        public static USBWrite Create(ProtW_002 type) {
            switch (type) {
                case ProtW_002.NULL:
                    return null;
                case ProtW_002.WriteSM:
                    return new Protrol002_WriteSMData();
                case ProtW_002.WriteControl:
                    return new Protrol002_WriteControlCMD();
                case ProtW_002.WriteCMD:
                    return new Protrol002_WriteCMD();
                case ProtW_002.WriteMultiByte:
                    return new Protrol002_WriteMultiByte();
                case ProtW_002.WriteDFValue:
                    return new Protrol002_WriteFlashValue();
                default:
                    throw new Exception("Wrong SH366002-Read Code!");
            }
        }

        public static USBWrite Create(ProtW_40z50 type) {
            switch (type) {
                case ProtW_40z50.NULL:
                    return null;
                case ProtW_40z50.WriteSM:
                    return new Protrol40z50_WriteSMData();
                case ProtW_40z50.WriteBlock:
                    return new Protrol40z50_WriteBlock();
                case ProtW_40z50.WriteFlashClass:
                    return new Protrol40z50_WriteFlashClass();
                case ProtW_40z50.WriteFlashValue:
                    return new Protrol40z50_WriteFlashValue();
                default:
                    throw new Exception("Wrong BQ40z50-Read Code!");
            }
        }

        public static USBWrite Create(ProtW_003 type) {
            switch (type) {
                case ProtW_003.NULL:
                    return null;
                case ProtW_003.WriteSM:
                    return new Protrol003_WriteSMData();
                case ProtW_003.WriteControl:
                    return new Protrol003_WriteControlCMD();
                case ProtW_003.WriteCMD:
                    return new Protrol003_WriteCMD();
                case ProtW_003.WriteMultiByte:
                    return new Protrol003_WriteMultiByte();
                case ProtW_003.WriteDFValue:
                    return new Protrol003_WriteFlashValue();
                default:
                    throw new Exception("Wrong SH366003-Read Code!");
            }
        }

        /// <summary>
        /// Base DoCommand1 overloads all return Undefined, so a shape a subclass does not override
        /// never reports success.
        /// </summary>
        public virtual USB_STATE DoCommand1<T>(T t, ushort command, byte data) where T : IUSBDriver {
            return USB_STATE.Undefined;
        }

        /// <summary>
        /// True only when DoCommand1 reports OK; Undefined and every other state become false, so a
        /// caller that needs the exact state uses an interface form.
        /// </summary>
        public bool DoCommand<T>(T t, ushort command, byte data) where T : IUSBDriver
             => DoCommand1(t, command, data) == USB_STATE.OK;

        public virtual USB_STATE DoCommand1<T>(T t, byte[] data) where T : IUSBDriver {
            return USB_STATE.Undefined;
        }

        public bool DoCommand<T>(T t, byte[] data) where T : IUSBDriver
             => DoCommand1(t, data) == USB_STATE.OK;

        public virtual USB_STATE DoCommand1<T>(T t, ushort command, byte[] data) where T : IUSBDriver {
            return USB_STATE.Undefined;
        }

        public bool DoCommand<T>(T t, ushort command, byte[] data) where T : IUSBDriver
             => DoCommand1(t, command, data) == USB_STATE.OK;

        public virtual USB_STATE DoCommand1<T>(T t, ushort classNo, byte readLen, ushort startIndex, ref byte[] data) where T : IUSBDriver {
            return USB_STATE.Undefined;
        }

        /// <summary>
        /// Passing data by ref lets an override hand a different array back to the caller.
        /// </summary>
        public bool DoCommand<T>(T t, ushort classNo, byte readLen, ushort startIndex, ref byte[] data) where T : IUSBDriver
             => DoCommand1(t, classNo, readLen, startIndex, ref data) == USB_STATE.OK;

        // 第二套接口 (IWrite_*, USB_Write/Application所用): 转到DoCommand1
        bool IWrite_WriteU16_WriteByte.DoCommand(IUSBDriver driver, ushort command, byte data, out USB_STATE usbState)
             => (usbState = DoCommand1(driver, command, data)) == USB_STATE.OK;

        /// <summary>
        /// The assignment inside the comparison stores the state in the out parameter before it is
        /// tested, so the caller gets the exact state even when the result is false.
        /// </summary>
        bool IWrite_WriteBuf.DoCommand(IUSBDriver driver, byte[] data, out USB_STATE usbState)
             => (usbState = DoCommand1(driver, data)) == USB_STATE.OK;

        bool IWrite_WriteU16_WriteBuf.DoCommand(IUSBDriver driver, ushort command, byte[] data, out USB_STATE usbState)
             => (usbState = DoCommand1(driver, command, data)) == USB_STATE.OK;

        /// <summary>
        /// writeLen is passed into the readLen parameter. data is a by-value parameter here, so
        /// passing it by ref only lets DoCommand1 replace this local copy. A new array never
        /// reaches the caller, though changes to the existing array's contents do.
        /// </summary>
        bool IWrite_WriteBytes_WriteBuf.DoCommand(IUSBDriver driver, ushort classNo, byte writeLen, ushort startIndex, byte[] data, out USB_STATE usbState)
             => (usbState = DoCommand1(driver, classNo, writeLen, startIndex, ref data)) == USB_STATE.OK;
    }
}
