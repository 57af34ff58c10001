// Device stand-in: the "BSTools" USB adapter (VID 0x258A, PID 0x8000, serial "888800000001") that the LibUsbDotNet
// stand-in finds and opens. It takes the 64-byte request packets that src/USBCOM/Driver/MassCOM/mass.cs builds
// (AppSetup.ToBuffer), does the bus operation on the SH366003 gauge model, and gives back the 64-byte reply
// (read by AppSetup.FromBuffer). No real hardware is involved.

using System;

namespace LibUsbDotNet.StandIn
{
    public static class BSToolsAdapter
    {
        public const int VendorId = 0x258A;
        public const int ProductId = 0x8000;
        /// <summary>Mass_Base.ToSerial(0x8888): sn.ToString("X4") + "00000001".</summary>
        public const string SerialNumber = "888800000001";
        public const int PacketSize = 64;

        #region packet layout (mass.cs AppSetup)
        public const int OffsetCommand = 0;     // command code, below
        public const int OffsetDataLength = 2;  // dat_len, 2 bytes little-endian (not used by the adapter)
        public const int OffsetBus = 4;         // MODBUS: 1 SWI, 2 TWI
        public const int OffsetSlave = 5;       // slave address
        public const int OffsetResult = 6;      // reply: non-zero = the operation was acknowledged
        public const int OffsetRegister = 7;    // gauge command (register)
        public const int OffsetWriteLength = 8;
        public const int OffsetReadLength = 9;
        public const int OffsetData = 10;       // 54 data bytes
        public const int DataSize = PacketSize - OffsetData;

        public const byte BusSWI = 1;
        public const byte BusTWI = 2;

        public const byte CmdReadByte = 0x00;
        public const byte CmdReadWord = 0x01;
        public const byte CmdReadMultiInc = 0x02;
        public const byte CmdReadMultiNoInc = 0x03;
        public const byte CmdReadMultiSpecial = 0x04;
        public const byte CmdWriteByte = 0x05;
        public const byte CmdWriteWord = 0x06;
        public const byte CmdWriteMultiInc = 0x07;
        public const byte CmdWriteMultiNoInc = 0x08;
        public const byte CmdWriteMultiSpecial = 0x09;
        public const byte CmdWriteMultiReadMulti = 0x0A;
        #endregion

        private static readonly object sync = new object();
        private static volatile bool attached = true;

        /// <summary>Plugged in (the default). Set false to unplug the adapter: UsbDevice.AllDevices no longer lists it,
        /// and a device opened before fails its transfers with an error code. Set true to plug it back.</summary>
        public static bool Attached
        {
            get => attached;
            set => attached = value;
        }

        /// <summary>The gauge behind the adapter.</summary>
        public static SH366003Gauge Gauge { get; set; } = new SH366003Gauge();

        /// <summary>Plugs the adapter in and puts a fresh gauge behind it.</summary>
        public static void Reset()
        {
            lock (sync)
            {
                Gauge = new SH366003Gauge();
                attached = true;
            }
        }

        /// <summary>One request packet in, its reply packet out: the request echoed, with the result byte set
        /// and, for reads, the bytes read in the data field.</summary>
        internal static byte[] Transfer(byte[] request)
        {
            lock (sync)
            {
                var req = new byte[PacketSize];
                Array.Copy(request, req, Math.Min(request.Length, PacketSize));
                var reply = (byte[])req.Clone();
                reply[OffsetResult] = (byte)(Execute(Gauge, req, reply) ? 1 : 0);
                return reply;
            }
        }

        private static bool Execute(SH366003Gauge gauge, byte[] req, byte[] reply)
        {
            byte bus = req[OffsetBus];
            if (bus == BusTWI)
            {
                if ((req[OffsetSlave] & 0xFE) != SH366003Gauge.SlaveAddress) return false; // nobody answers: NACK
            }
            else if (bus != BusSWI)
            {
                return false;
            }

            byte reg = req[OffsetRegister];
            int writeLength = req[OffsetWriteLength];
            int readLength = req[OffsetReadLength];
            if (writeLength > DataSize || readLength > DataSize) return false;

            var data = new byte[DataSize];
            Array.Copy(req, OffsetData, data, 0, DataSize);

            switch (req[OffsetCommand])
            {
                case CmdReadByte:
                    return Reply(reply, gauge.Read(reg, 1));
                case CmdReadWord:
                    return Reply(reply, gauge.Read(reg, 2));
                case CmdReadMultiInc:
                case CmdReadMultiSpecial:
                    return Reply(reply, gauge.Read(reg, readLength));
                case CmdReadMultiNoInc:
                    {
                        var bytes = new byte[readLength];
                        for (int i = 0; i < readLength; i++) bytes[i] = gauge.Read(reg, 1)[0];
                        return Reply(reply, bytes);
                    }
                case CmdWriteByte:
                    return gauge.Write(reg, Take(data, 1));
                case CmdWriteWord:
                    return gauge.Write(reg, Take(data, 2));
                case CmdWriteMultiInc:
                case CmdWriteMultiSpecial:
                    return gauge.Write(reg, Take(data, writeLength));
                case CmdWriteMultiNoInc:
                    for (int i = 0; i < writeLength; i++)
                        if (!gauge.Write(reg, new[] { data[i] })) return false;
                    return true;
                case CmdWriteMultiReadMulti:
                    // data[0] = register, data[1..writeLength-1] = bytes written from it; then readLength bytes read from it
                    if (writeLength < 1) return false;
                    if (writeLength > 1 && !gauge.Write(data[0], Take(data, writeLength, 1))) return false;
                    return Reply(reply, gauge.Read(data[0], readLength));
                default:
                    return false;
            }
        }

        private static byte[] Take(byte[] data, int count, int from = 0)
        {
            var bytes = new byte[count - from];
            Array.Copy(data, from, bytes, 0, bytes.Length);
            return bytes;
        }

        private static bool Reply(byte[] reply, byte[] bytes)
        {
            Array.Copy(bytes, 0, reply, OffsetData, bytes.Length);
            return true;
        }
    }
}
