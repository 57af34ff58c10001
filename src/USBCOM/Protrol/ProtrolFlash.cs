using System;
using System.Threading;
using Fennovel.BP.SmartBattery.MetaData;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    /// <summary>
    /// Data Flash读写 (同FlashClass): 每页32字节
    /// 0x61 ← 0 (block模式), 0x3E ← class, 0x3F ← 页号, 0x40 数据, 0x60 ← 0xFF-Σ(页)
    /// </summary>
    static class ProtrolFlash
    {
        private static bool SelectPage<T>(T t, ushort classNo, int page) where T : IUSBDriver
        {
            if (!t.WriteSingleByte(0x61, 0x00)) return false;
            Thread.Sleep(2);
            if (!t.WriteSingleByte(0x3E, (byte)classNo)) return false;
            Thread.Sleep(2);
            if (!t.WriteSingleByte(0x3F, (byte)page)) return false;
            Thread.Sleep(5);
            return true;
        }

        /// <summary>
        /// 由class的offset处读取buffer.Length个字节
        /// </summary>
        public static USB_STATE Read<T>(T t, ushort classNo, int offset, byte[] buffer) where T : IUSBDriver
            => Access(t, classNo, offset, buffer, false);

        /// <summary>
        /// 把buffer写入class的offset处: 逐页读出, 改写, 写回并送出页校验和
        /// </summary>
        public static USB_STATE Write<T>(T t, ushort classNo, int offset, byte[] buffer) where T : IUSBDriver
            => Access(t, classNo, offset, buffer, true);

        private static USB_STATE Access<T>(T t, ushort classNo, int offset, byte[] buffer, bool isWrite) where T : IUSBDriver
        {
            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                    return state;
                }
                if (!t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                    return state;
                }
                if (!LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    return state;
                }

                for (int i = 0; i < buffer.Length;)
                {
                    int page = (offset + i) / FlashClass.MaxPageLength, start = (offset + i) % FlashClass.MaxPageLength;
                    int len = Math.Min(FlashClass.MaxPageLength - start, buffer.Length - i);
                    byte[] pageBuffer = new byte[FlashClass.MaxPageLength];
                    if (!SelectPage(t, classNo, page))
                    {
                        state = USB_STATE.WriteErr;
                        return state;
                    }
                    if (!t.ReadMultiByte_CmdInc(0x40, ref pageBuffer))
                    {
                        state = USB_STATE.ReadErr;
                        return state;
                    }
                    if (!isWrite)
                    {
                        Array.Copy(pageBuffer, start, buffer, i, len);
                        i += len;
                        continue;
                    }

                    Array.Copy(buffer, i, pageBuffer, start, len);
                    Thread.Sleep(2);
                    if (!t.WriteMultiByte_CmdInc(0x40, pageBuffer))
                    {
                        state = USB_STATE.WriteErr;
                        return state;
                    }

                    byte checksum = 0;
                    foreach (byte b in pageBuffer) checksum += b;
                    Thread.Sleep(2);
                    if (!t.WriteSingleByte(0x60, (byte)(0xFF - checksum)))
                    {
                        state = USB_STATE.WriteErr;
                        return state;
                    }
                    Thread.Sleep(10);
                    i += len;
                }

                state = USB_STATE.OK;
                return state;
            }
            finally
            {
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
        }
    }

    /// <summary>
    /// 读整个class, 存入data[startIndex…]
    /// </summary>
    internal class Protrol002_ReadFlashClass : USBRead
    {
        public override USB_STATE DoCommand1<T>(T t, ushort classNo, byte readLen, ushort startIndex, ref byte[] data)
        {
            byte[] outBuffer = new byte[readLen];
            USB_STATE usbState = ProtrolFlash.Read(t, classNo, startIndex, outBuffer);
            if (usbState == USB_STATE.OK)
            {
                try { Array.Copy(outBuffer, 0, data, startIndex, readLen); }
                catch { usbState = USB_STATE.BufferErr; }
            }
            return usbState;
        }
    }

    /// <summary>
    /// 读一个参数, 存入data[0…]
    /// </summary>
    internal class Protrol002_ReadFlashValue : USBRead
    {
        public override USB_STATE DoCommand1<T>(T t, ushort classNo, byte readLen, ushort startIndex, ref byte[] data)
        {
            byte[] outBuffer = new byte[readLen];
            USB_STATE usbState = ProtrolFlash.Read(t, classNo, startIndex, outBuffer);
            if (usbState == USB_STATE.OK)
            {
                try { Array.Copy(outBuffer, 0, data, 0, readLen); }
                catch { usbState = USB_STATE.BufferErr; }
            }
            return usbState;
        }
    }

    /// <summary>
    /// 写整个class, 取自data[startIndex…]
    /// </summary>
    internal class Protrol002_WriteFlashClass : USBWrite
    {
        public override USB_STATE DoCommand1<T>(T t, ushort classNo, byte writeLen, ushort startIndex, ref byte[] data)
        {
            byte[] outBuffer = new byte[writeLen];
            Array.Copy(data, startIndex, outBuffer, 0, writeLen);
            return ProtrolFlash.Write(t, classNo, startIndex, outBuffer);
        }
    }

    /// <summary>
    /// 写一个参数, 取自data[0…]
    /// </summary>
    internal class Protrol002_WriteFlashValue : USBWrite
    {
        public override USB_STATE DoCommand1<T>(T t, ushort classNo, byte writeLen, ushort startIndex, ref byte[] data)
        {
            byte[] outBuffer = new byte[writeLen];
            Array.Copy(data, 0, outBuffer, 0, writeLen);
            return ProtrolFlash.Write(t, classNo, startIndex, outBuffer);
        }
    }

    /// <summary>
    /// 读Manufacture Block (同FlashClass_SH366003.ReadSingleManuBlock): 0x61 ← 1, 0x3F ← block, 由0x40读回
    /// </summary>
    internal class Protrol002_ReadManufactureBlock : USBRead
    {
        public override USB_STATE DoCommand1<T>(T t, ushort command, ref byte[] data)
        {
            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                    return state;
                }
                if (!t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                    return state;
                }
                if (!LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    return state;
                }
                if (!t.WriteSingleByte(0x61, 0x01) || !t.WriteSingleByte(0x3F, (byte)command))
                {
                    state = USB_STATE.WriteErr;
                    return state;
                }
                Thread.Sleep(5);
                if (!t.ReadMultiByte_CmdInc(0x40, ref data))
                {
                    state = USB_STATE.ReadErr;
                    return state;
                }

                state = USB_STATE.OK;
                return state;
            }
            finally
            {
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
        }
    }
}
