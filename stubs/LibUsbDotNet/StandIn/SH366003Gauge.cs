// Device stand-in: a model of the SH366003 battery fuel gauge (slave address 0xAA) behind the BSTools adapter.
// Everything it answers is computed from what was written to it or what it holds; it has no canned replies.
//
// Register file: 256 bytes at 8-bit commands; the word at command c is [c] = low byte, [c+1] = high byte.
// The command map is the standard bq27-series one (the newer layout, with Current at 0x0C):
//   0x00 Control (a word written here is a sub-command)   0x02 AtRate             0x04 AtRateTimeToEmpty
//   0x06 Temperature (0.1 K)    0x08 Voltage (mV)          0x0A Flags              0x0C Current (mA, signed)
//   0x10 RemainingCapacity      0x12 FullChargeCapacity    0x14 AverageCurrent     0x16 TimeToEmpty (min)
//   0x18 TimeToFull (min)       0x2A CycleCount            0x2C StateOfCharge (%)  0x2E StateOfHealth (%)
//   0x3C DesignCapacity (mAh)
//   0x3E/0x3F  sub-command (MAC) low/high, or data-flash class / block index
//   0x40..0x5F sub-command answer and data, data-flash block buffer, authentication challenge/answer
//   0x60 block checksum (one byte) or MAC checksum, 0x61 MAC length (with 0x60) or block-data mode (one byte alone)
// Any other register is plain: it keeps what is written.
//
// Sub-commands arrive as a word written to 0x00, as [lo, hi] written to 0x3E, or as [lo, hi, data...] written to
// 0x3E followed by [0xFF - sum(bytes written at 0x3E), count + 2] written to 0x60 (the MAC block). Each one that
// arrives (checksum and length right, for the MAC block) is recorded in SubCommandLog; its answer word is put at
// 0x40/0x41 (and at 0x00/0x01, where the older bq27-style readers look), and the command word is echoed at 0x3E/0x3F.
//   0x0000 control status      0x0001 device type   0x0002 firmware version   0x0003 hardware version
//   0x0046 AFI checksum and 0x0072 chip checksum (both: 16-bit sum of all data-flash bytes)   0x0073 PF state
//   0x0075 page checksum of the selected block: (0xFF - sum) << 8 | CRC-8 (poly 0x07, from 0), as
//          FlashClassItem.GetPageChecksum computes it, over the selected block's bytes
//   calibration (codes of CaliCMD002.cs): 0x0081 enter (sets CCA 0x0800 and BCA 0x0400 in control status),
//          0x0080 exit (clears both), 0x0061 board offset (clears BCA), 0x0062 current, 0x0063 voltage,
//          0x0064 external temperature, 0x0065 internal temperature (clear CCA). A 0x0062..0x0065 sent without data
//          (the older CaliCMD002 style) takes the next plain sub-command word as its data: that word is logged as
//          (calibration command, [lo, hi]) and is not run as a sub-command itself.
//   seal (codes of DataDef_SH366003 and Communicator): 0x0030 SealDevice sets SS 0x2000 in control status; the
//          two words of UnsealKey (0x12345678: 0x1234 then 0x5678) sent one after the other clear it.
//   0x0056 the voltages (DataDef_SH366003.CMD_Voltages): cell 1, cell 2, battery and pack (mV) at 0x40..0x47, from
//          Voltage (0x08) for a one-cell pack (cell 2: 0); 0x0057 the temperatures (DataDef_SH366003.CMD_Temperatures):
//          internal (InternalTemperature) and TS1 (Temperature, 0x06), 0.1 K, at 0x40..0x43.
//   anything else answers the word held in SubCommandAnswers, or 0.
//
// Data flash (bq27-style block access, as src/MetaData/FlashClass.cs and FlashClass_SH366003.cs use it):
//   0x61 <- 0x00 (block-data mode), 0x3E <- class (one byte), 0x3F <- block index: the 32-byte block is loaded
//   at 0x40..0x5F. Bytes written at 0x40.. then 0x60 <- 0xFF - sum(bytes written) (one byte) commit those bytes;
//   a wrong checksum commits nothing. Each class holds 8 blocks of 32 bytes. A class's length (used for the page
//   checksum of its last block) is how far data has been put in it (committed or SetFlash), or what SetClassLength set.
//   0x61 <- 0x01 selects the manufacturer blocks instead (0x3F <- index, same read/commit).
// Authentication: 0x61 <- 0x01, then a write that ends at 0x54 with the 20-byte challenge at 0x40..0x53 and
//   0xFF - sum(challenge) at 0x54: the answer, SHA1(K' || SHA1(K' || M')) with K' the 16-byte key and M' the
//   challenge each byte-reversed (the scheme of SHA_1.PerformCalculate), is put at 0x40..0x53 byte-reversed.

using System;
using System.Collections.Generic;
using System.Linq;

namespace LibUsbDotNet.StandIn
{
    public class SH366003Gauge
    {
        public const byte SlaveAddress = 0xAA;

        #region commands
        public const byte CmdControl = 0x00;
        public const byte CmdAtRate = 0x02;
        public const byte CmdAtRateTimeToEmpty = 0x04;
        public const byte CmdTemperature = 0x06;
        public const byte CmdVoltage = 0x08;
        public const byte CmdFlags = 0x0A;
        public const byte CmdCurrent = 0x0C;
        public const byte CmdRemainingCapacity = 0x10;
        public const byte CmdFullChargeCapacity = 0x12;
        public const byte CmdAverageCurrent = 0x14;
        public const byte CmdTimeToEmpty = 0x16;
        public const byte CmdTimeToFull = 0x18;
        public const byte CmdCycleCount = 0x2A;
        public const byte CmdStateOfCharge = 0x2C;
        public const byte CmdStateOfHealth = 0x2E;
        public const byte CmdDesignCapacity = 0x3C;
        public const byte CmdMac = 0x3E;            // also DataFlashClass
        public const byte CmdBlockIndex = 0x3F;     // also MAC high byte
        public const byte CmdBlockData = 0x40;      // 0x40..0x5F
        public const byte CmdChecksum = 0x60;
        public const byte CmdBlockMode = 0x61;      // also MAC length
        public const byte CmdAuthChecksum = 0x54;
        #endregion

        #region sub-commands
        public const ushort SubControlStatus = 0x0000;
        public const ushort SubDeviceType = 0x0001;
        public const ushort SubFirmwareVersion = 0x0002;
        public const ushort SubHardwareVersion = 0x0003;
        public const ushort SubAfiChecksum = 0x0046;
        public const ushort SubChipChecksum = 0x0072;
        public const ushort SubPfState = 0x0073;
        public const ushort SubPageChecksum = 0x0075;
        public const ushort SubCalibrationExit = 0x0080;
        public const ushort SubCalibrationEnter = 0x0081;
        public const ushort SubCalibrateBoardOffset = 0x0061;
        public const ushort SubCalibrateCurrent = 0x0062;
        public const ushort SubCalibrateVoltage = 0x0063;
        public const ushort SubCalibrateExtTemperature = 0x0064;
        public const ushort SubCalibrateIntTemperature = 0x0065;
        public const ushort SubSealDevice = 0x0030;
        public const ushort SubVoltages = 0x0056;
        public const ushort SubTemperatures = 0x0057;

        public const ushort StatusCCA = 0x0800;
        public const ushort StatusBCA = 0x0400;
        public const ushort StatusSS = 0x2000;
        #endregion

        public const int BlockSize = 32;
        public const int BlocksPerClass = 8;
        public const int ClassSize = BlockSize * BlocksPerClass;
        public const int ManufacturerBlockCount = BlocksPerClass;   // a block index past these is not acknowledged
        public const byte ModeDataFlash = 0x00;
        public const byte ModeManufacturer = 0x01;

        /// <summary>SHA.str_Key, the default key text.</summary>
        public const string DefaultKeyText = "0123456789ABCDEFFEDCBA9876543210";

        private readonly byte[] regs = new byte[256];
        private readonly byte[] flash = new byte[256 * ClassSize];
        private readonly int[] classLength = new int[256];
        private readonly byte[] manufacturer = new byte[ManufacturerBlockCount * BlockSize];
        private int written;              // bytes written into the block buffer since the block was selected
        private byte[] pendingMac;        // the last [lo, hi, data...] written at 0x3E, waiting for 0x60
        private ushort? pendingCalibration;
        private ushort? previousWord;     // the last plain sub-command word (for the two-word unseal key)
        private byte[] key = ParseKey(DefaultKeyText);

        public SH366003Gauge()
        {
            SetWord(CmdAtRate, 0);
            SetWord(CmdAtRateTimeToEmpty, 0xFFFF);
            SetWord(CmdTemperature, 2981);                 // 25.0 °C
            SetWord(CmdVoltage, 3700);
            SetWord(CmdFlags, 0x0000);
            SetWord(CmdCurrent, unchecked((ushort)-150));
            SetWord(CmdRemainingCapacity, 2100);
            SetWord(CmdFullChargeCapacity, 4200);
            SetWord(CmdAverageCurrent, unchecked((ushort)-150));
            SetWord(CmdTimeToEmpty, 840);
            SetWord(CmdTimeToFull, 0xFFFF);
            SetWord(CmdCycleCount, 12);
            SetWord(CmdStateOfCharge, 50);
            SetWord(CmdStateOfHealth, 100);
            SetWord(CmdDesignCapacity, 4200);
        }

        #region what a test reads and sets
        public byte GetRegister(byte command) => regs[command];
        public void SetRegister(byte command, byte value) => regs[command] = value;

        public ushort GetWord(byte command) => (ushort)(regs[command] | regs[(byte)(command + 1)] << 8);
        public void SetWord(byte command, ushort value)
        {
            regs[command] = (byte)value;
            regs[(byte)(command + 1)] = (byte)(value >> 8);
        }

        public ushort ControlStatus { get; set; }
        public ushort DeviceType { get; set; } = 0x3003;
        public ushort FirmwareVersion { get; set; } = 0x0100;
        public ushort HardwareVersion { get; set; } = 0x0001;
        public ushort PfState { get; set; }
        /// <summary>The chip's internal temperature (0.1 K), answered by sub-command 0x0057.</summary>
        public ushort InternalTemperature { get; set; } = 2991;
        /// <summary>The unseal key: high word, then low word, written as sub-commands.</summary>
        public uint UnsealKey { get; set; } = 0x12345678;

        /// <summary>Answer words for the sub-commands the model does not compute (missing: 0).</summary>
        public Dictionary<ushort, ushort> SubCommandAnswers { get; } = new Dictionary<ushort, ushort>();

        /// <summary>Every sub-command that arrived, in order, with its data bytes (empty for a plain one).</summary>
        public List<(ushort Command, byte[] Data)> SubCommandLog { get; } = new List<(ushort Command, byte[] Data)>();

        /// <summary>The 16-byte authentication key (default: SHA.str_Key parsed as SHA.ConvertStringToNumeric does).</summary>
        public byte[] AuthenticationKey
        {
            get => (byte[])key.Clone();
            set
            {
                if (value == null || value.Length != 16) throw new ArgumentException("the key is 16 bytes");
                key = (byte[])value.Clone();
            }
        }

        /// <summary>Last value written alone to 0x61: 0 data flash, 1 manufacturer blocks / authentication.</summary>
        public byte BlockMode { get; private set; }
        public byte SelectedClass { get; private set; }
        public byte SelectedBlock { get; private set; }

        public byte[] GetFlash(byte classId, int offset, int count)
        {
            var bytes = new byte[count];
            Array.Copy(flash, classId * ClassSize + offset, bytes, 0, count);
            return bytes;
        }

        public void SetFlash(byte classId, int offset, params byte[] data)
        {
            Array.Copy(data, 0, flash, classId * ClassSize + offset, data.Length);
            classLength[classId] = Math.Max(classLength[classId], offset + data.Length);
        }

        /// <summary>How far data has been put in the class (0: nothing yet).</summary>
        public int GetClassLength(byte classId) => classLength[classId];

        /// <summary>Sets the class length the page checksum uses (the real gauge knows it from its flash layout).</summary>
        public void SetClassLength(byte classId, int length) => classLength[classId] = length;

        public byte[] GetManufacturerBlock(int index)
        {
            var bytes = new byte[BlockSize];
            Array.Copy(manufacturer, index * BlockSize, bytes, 0, BlockSize);
            return bytes;
        }

        public void SetManufacturerBlock(int index, byte[] data)
            => Array.Copy(data, 0, manufacturer, index * BlockSize, Math.Min(data.Length, BlockSize));

        /// <summary>16-bit sum of all data-flash bytes (answer of 0x0046 and 0x0072).</summary>
        public ushort AfiChecksum
        {
            get
            {
                int sum = 0;
                foreach (var b in flash) sum += b;
                return (ushort)sum;
            }
        }

        /// <summary>What SHA_1.PerformCalculate(challenge, key) gives for this model's key: SHA1(K' || SHA1(K' || M'))
        /// with K' and M' the key and the challenge byte-reversed. The gauge puts it at 0x40..0x53 byte-reversed.</summary>
        public byte[] AuthenticationResult(byte[] challenge)
        {
            var k = key.Reverse().ToArray();
            var m = challenge.Reverse().ToArray();
            using (var sha = System.Security.Cryptography.SHA1.Create())
            {
                var inner = sha.ComputeHash(k.Concat(m).ToArray());
                return sha.ComputeHash(k.Concat(inner).ToArray());
            }
        }

        /// <summary>Key text to bytes as SHA.ConvertStringToNumeric does: byte j = hex digit 2j+1 as high nibble,
        /// hex digit 2j as low nibble.</summary>
        public static byte[] ParseKey(string text)
        {
            var bytes = new byte[text.Length / 2];
            for (int j = 0; j < bytes.Length; j++)
                bytes[j] = (byte)((Convert.ToByte(text.Substring(2 * j + 1, 1), 16) << 4) + Convert.ToByte(text.Substring(2 * j, 1), 16));
            return bytes;
        }
        #endregion

        #region bus side (called by the adapter)
        /// <summary>One read transaction: count bytes from consecutive commands.</summary>
        internal byte[] Read(byte command, int count)
        {
            var bytes = new byte[count];
            for (int i = 0; i < count; i++) bytes[i] = regs[(byte)(command + i)];
            return bytes;
        }

        /// <summary>One write transaction: bytes to consecutive commands, then what the gauge does with them.
        /// False = not acknowledged.</summary>
        internal bool Write(byte command, byte[] bytes)
        {
            int n = bytes.Length;
            if (n == 0) return true;
            if (command == CmdBlockIndex && n == 1 && bytes[0] >= BlocksPerClass) return false;

            for (int i = 0; i < n; i++) regs[(byte)(command + i)] = bytes[i];

            if (command == CmdControl && n == 2)
            {
                SubCommand((ushort)(bytes[0] | bytes[1] << 8), new byte[0]);
            }
            else if (command == CmdMac)
            {
                if (n == 1) { SelectedClass = bytes[0]; SelectedBlock = 0; LoadBlock(); }
                else if (n == 2) SubCommand((ushort)(bytes[0] | bytes[1] << 8), new byte[0]);
                else pendingMac = (byte[])bytes.Clone();
            }
            else if (command == CmdBlockIndex && n == 1)
            {
                SelectedBlock = bytes[0];
                LoadBlock();
            }
            else if (command == CmdBlockMode && n == 1)
            {
                BlockMode = bytes[0];
            }
            else if (command == CmdChecksum && n == 1)
            {
                CommitBlock(bytes[0]);
            }
            else if (command == CmdChecksum && n == 2)
            {
                CommitMac(bytes[0], bytes[1]);
            }
            else if (command >= CmdBlockData && command < CmdBlockData + BlockSize)
            {
                written = Math.Max(written, Math.Min(BlockSize, command - CmdBlockData + n));
                if (BlockMode == ModeManufacturer && command + n - 1 == CmdAuthChecksum) Authenticate();
            }
            return true;
        }
        #endregion

        #region what the gauge does
        private int BlockStart => BlockMode == ModeManufacturer
            ? SelectedBlock * BlockSize
            : SelectedClass * ClassSize + SelectedBlock * BlockSize;

        private byte[] BlockStore => BlockMode == ModeManufacturer ? manufacturer : flash;

        private void LoadBlock()
        {
            Array.Copy(BlockStore, BlockStart, regs, CmdBlockData, BlockSize);
            written = 0;
        }

        private void CommitBlock(byte checksum)
        {
            byte sum = 0;
            for (int i = 0; i < written; i++) sum += regs[CmdBlockData + i];
            if ((byte)(0xFF - sum) != checksum) return;

            Array.Copy(regs, CmdBlockData, BlockStore, BlockStart, written);
            if (BlockMode != ModeManufacturer)
                classLength[SelectedClass] = Math.Max(classLength[SelectedClass], SelectedBlock * BlockSize + written);
            written = 0;
        }

        private void CommitMac(byte checksum, byte length)
        {
            var mac = pendingMac;
            pendingMac = null;
            if (mac == null) return;
            byte sum = 0;
            foreach (var b in mac) sum += b;
            if ((byte)(0xFF - sum) != checksum || length != mac.Length + 2) return;
            SubCommand((ushort)(mac[0] | mac[1] << 8), mac.Skip(2).ToArray());
        }

        private void SubCommand(ushort command, byte[] data)
        {
            regs[CmdMac] = (byte)command;
            regs[CmdBlockIndex] = (byte)(command >> 8);

            if (data.Length == 0 && pendingCalibration.HasValue)
            {
                // older style: this word is the data of the calibration command sent just before
                var calibration = pendingCalibration.Value;
                pendingCalibration = null;
                SubCommandLog.Add((calibration, new[] { (byte)command, (byte)(command >> 8) }));
                ControlStatus &= unchecked((ushort)~StatusCCA);
                PutAnswer(ControlStatus);
                previousWord = null;
                return;
            }

            SubCommandLog.Add((command, data));
            bool unsealWord = data.Length == 0 && previousWord == (ushort)(UnsealKey >> 16) && command == (ushort)UnsealKey;
            previousWord = data.Length == 0 ? command : (ushort?)null;
            if (unsealWord)
            {
                ControlStatus &= unchecked((ushort)~StatusSS);
                PutAnswer(ControlStatus);
                return;
            }

            ushort answer;
            switch (command)
            {
                case SubControlStatus: answer = ControlStatus; break;
                case SubDeviceType: answer = DeviceType; break;
                case SubFirmwareVersion: answer = FirmwareVersion; break;
                case SubHardwareVersion: answer = HardwareVersion; break;
                case SubAfiChecksum:
                case SubChipChecksum: answer = AfiChecksum; break;
                case SubPfState: answer = PfState; break;
                case SubPageChecksum: answer = SelectedPageChecksum(); break;
                case SubCalibrationEnter:
                    ControlStatus |= StatusCCA | StatusBCA;
                    answer = ControlStatus;
                    break;
                case SubCalibrationExit:
                    ControlStatus &= unchecked((ushort)~(StatusCCA | StatusBCA));
                    answer = ControlStatus;
                    break;
                case SubCalibrateBoardOffset:
                    ControlStatus &= unchecked((ushort)~StatusBCA);
                    answer = ControlStatus;
                    break;
                case SubCalibrateCurrent:
                case SubCalibrateVoltage:
                case SubCalibrateExtTemperature:
                case SubCalibrateIntTemperature:
                    if (data.Length > 0) ControlStatus &= unchecked((ushort)~StatusCCA);
                    else pendingCalibration = command;
                    answer = ControlStatus;
                    break;
                case SubSealDevice:
                    ControlStatus |= StatusSS;
                    answer = ControlStatus;
                    break;
                case SubVoltages:
                    ushort voltage = GetWord(CmdVoltage);
                    PutAnswer(voltage, 0, voltage, voltage);
                    return;
                case SubTemperatures:
                    PutAnswer(InternalTemperature, GetWord(CmdTemperature));
                    return;
                default:
                    SubCommandAnswers.TryGetValue(command, out answer);
                    break;
            }
            PutAnswer(answer);
        }

        private void PutAnswer(ushort answer, params ushort[] more)
        {
            SetWord(CmdBlockData, answer);
            SetWord(CmdControl, answer);
            for (int i = 0; i < more.Length; i++)
                SetWord((byte)(CmdBlockData + 2 * (i + 1)), more[i]);
        }

        private ushort SelectedPageChecksum()
        {
            if (BlockMode == ModeManufacturer)
                return PageChecksum(manufacturer, SelectedBlock * BlockSize, BlockSize);
            int start = SelectedBlock * BlockSize;
            int length = classLength[SelectedClass] > start ? Math.Min(BlockSize, classLength[SelectedClass] - start) : BlockSize;
            return PageChecksum(flash, SelectedClass * ClassSize + start, length);
        }

        private static ushort PageChecksum(byte[] buffer, int start, int length)
        {
            byte sum = 0, crc = 0;
            for (int i = start; i < start + length; i++)
            {
                sum += buffer[i];
                crc ^= buffer[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ 0x07 : crc << 1);
            }
            return (ushort)((byte)(0xFF - sum) << 8 | crc);
        }

        private void Authenticate()
        {
            byte sum = 0;
            for (int i = 0; i < 20; i++) sum += regs[CmdBlockData + i];
            if ((byte)(0xFF - sum) != regs[CmdAuthChecksum]) return;

            var challenge = new byte[20];
            Array.Copy(regs, CmdBlockData, challenge, 0, 20);
            var result = AuthenticationResult(challenge);
            for (int i = 0; i < 20; i++) regs[CmdBlockData + i] = result[19 - i];
        }
        #endregion
    }
}
