using System;
using System.Threading.Tasks;

namespace Fennovel.BP.SmartBattery.MetaData
{
    /// <summary>
    /// 直接读写晶片的寄存器: byte, word, buffer, block与控制命令
    /// 所用的USB协议由DataDef的构造函数经Create给定; 最后一次读到的值由GetByte/GetDualByte/GetBuffer取得
    /// </summary>
    internal static class Communicator
    {
        static USB usbControl;
        static USB usbByte;
        static USB usbWord;
        static USB usbBuffer;
        static USB usbWriteBlock;
        static USB usbReadBlock;

        static byte lastByte;
        static ushort lastDualByte;
        static byte[] lastBuffer = new byte[0];

        /// <summary>
        /// 控制状态的SS (Sealed) 位
        /// </summary>
        const ushort SS = 0x2000;

        public static void Create(USB control, USB byteRW, USB wordRW, USB bufferRW, USB writeBlock, USB readBlock)
        {
            usbControl = control;
            usbByte = byteRW;
            usbWord = wordRW;
            usbBuffer = bufferRW;
            usbWriteBlock = writeBlock;
            usbReadBlock = readBlock;
        }

        public static byte GetByte() => lastByte;
        public static ushort GetDualByte() => lastDualByte;
        public static byte[] GetBuffer() => lastBuffer;

        #region byte
        public static bool ReadByte(int channelIndex, byte command)
        {
            byte data = 0;
            bool ret = usbByte?.Read(channelIndex, command, ref data) ?? false;
            lastByte = data;
            return ret;
        }

        public static bool WriteByte(int channelIndex, byte command, byte data)
            => usbByte?.Write(channelIndex, command, data) ?? false;
        #endregion

        #region word
        public static bool ReadWord(int channelIndex, byte command, out ushort data)
        {
            byte[] buf = new byte[2];
            bool ret = usbWord?.Read(channelIndex, command, ref buf) ?? false;
            data = (ushort)(buf[0] << 8 | buf[1]);
            lastDualByte = data;
            return ret;
        }

        public static bool WriteWord(int channelIndex, byte command, ushort data)
            => usbWord?.Write(channelIndex, command, new byte[] { (byte)(data >> 8), (byte)data }) ?? false;

        public static bool WriteWord(byte command, ushort data)
            => WriteWord(USB.USBChan, command, data);
        #endregion

        #region buffer
        public static bool ReadBuffer(int channelIndex, byte command, int length)
        {
            byte[] buf = new byte[length];
            bool ret = usbBuffer?.Read(channelIndex, command, ref buf) ?? false;
            lastBuffer = buf;
            return ret;
        }

        public static bool ReadBuffer(byte command, byte length)
            => ReadBuffer(USB.USBChan, command, length);

        public static bool WriteBuffer(int channelIndex, byte command, byte[] data)
            => usbBuffer?.Write(channelIndex, command, data) ?? false;
        #endregion

        #region block
        public static bool ReadBlock(int channelIndex, ushort command, byte length)
        {
            byte[] buf = new byte[length];
            bool ret = usbReadBlock?.Read(channelIndex, command, ref buf) ?? false;
            lastBuffer = buf;
            return ret;
        }

        public static bool WriteBlock(int channelIndex, byte command, byte[] data)
            => usbWriteBlock?.Write(channelIndex, command, data) ?? false;
        #endregion

        #region control
        /// <summary>
        /// 写控制命令并读回结果
        /// </summary>
        public static bool RW_ControlCMD(int channelIndex, ushort command, out ushort data)
        {
            byte[] buf = new byte[2];
            bool ret = usbControl?.Read(channelIndex, command, ref buf) ?? false;
            data = (ushort)(buf[0] << 8 | buf[1]);
            lastDualByte = data;
            return ret;
        }

        public static bool RW_ControlCMD(ushort command)
            => RW_ControlCMD(USB.USBChan, command, out ushort _);

        public static bool IsChipSealed(int channelIndex)
            => RW_ControlCMD(channelIndex, 0x0000, out ushort status) && (status & SS) != 0;

        /// <summary>
        /// 写入控制命令表中"Unseal"的密钥 (高字在前)
        /// </summary>
        public static bool UnsealChip(int channelIndex)
        {
            uint key = 0;
            foreach (var cmd in Data.GetDictCMD())
                if (cmd.Value == "Unseal") key = cmd.Key;
            return WriteWord(channelIndex, Configure.ControlCMD, (ushort)(key >> 16)) && WriteWord(channelIndex, Configure.ControlCMD, (ushort)key);
        }

        /// <summary>
        /// 写入控制命令表中的Seal命令
        /// </summary>
        public static bool SealChip(int channelIndex)
        {
            foreach (var cmd in Data.GetDictCMD())
                if (cmd.Value.Replace(" ", "") == "SealDevice") return WriteWord(channelIndex, Configure.ControlCMD, (ushort)cmd.Key);
            return false;
        }
        #endregion

        #region async
        public static Task<bool> ReadByteAsync(int channelIndex, byte command) => Task.Run(() => ReadByte(channelIndex, command));
        public static Task<bool> WriteByteAsync(int channelIndex, byte command, byte data) => Task.Run(() => WriteByte(channelIndex, command, data));
        public static Task<bool> ReadWordAsync(int channelIndex, byte command) => Task.Run(() => ReadWord(channelIndex, command, out ushort _));
        public static Task<bool> WriteWordAsync(int channelIndex, byte command, ushort data) => Task.Run(() => WriteWord(channelIndex, command, data));
        public static Task<bool> ReadBufferAsync(int channelIndex, byte command, byte length) => Task.Run(() => ReadBuffer(channelIndex, command, length));
        public static Task<bool> WriteBufferAsync(int channelIndex, byte command, byte[] data) => Task.Run(() => WriteBuffer(channelIndex, command, data));
        public static Task<bool> ReadBlockAsync(int channelIndex, ushort command, byte length) => Task.Run(() => ReadBlock(channelIndex, command, length));
        public static Task<bool> WriteBlockAsync(int channelIndex, byte command, byte[] data) => Task.Run(() => WriteBlock(channelIndex, command, data));
        #endregion
    }
}
