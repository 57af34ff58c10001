/*
 * Turns firmware regions into a text script of bus commands instead of sending them: W lines are
 * writes to TWIADR, and X lines carry wait values. CreateFSFile opens the shared writer, emits the
 * unseal keys and IAP entry, programs the code region and then the E2ROM region, and emits the IAP
 * exit. Within a region, the sectors ticked in the GUI are erased, blank-checked and programmed,
 * starting from the highest address and working down.
 */
using Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.DeviceData.IAPCore.SH;
using Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.DFUController;
using Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.DFUFirmware;
using Fennovel.BP.SmartBattery.GUI;
using Fennovel.BP.SmartBattery.Parser;
using Fennovel.BP.SmartBattery.Utility;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.IAP_V0002;

namespace Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.SH366002
{
    class IAP_FS
    {
        /// <summary>
        /// Shared by every command method; only CreateFSFile opens it, and its finally block closes
        /// it.
        /// </summary>
        StreamWriter writer;

        /// <summary>
        /// 是否显示注释
        /// </summary>
        const bool IsDisplayComment = false;

        /// <summary>
        /// SEC device config
        /// </summary>
        public byte TWIADR { get; set; }

        /// <summary>
        /// Overwrites any existing file at filepath, and a null code or e2rom skips that region. If
        /// any step throws, the partial script is still closed.
        /// </summary>
        public void CreateFSFile(string filepath, IAP_DataBase code, IAP_DataBase e2rom)
        {
            try
            {
                writer = new StreamWriter(filepath, false);
                UnsealIC(0x19861115);
                UnsealIC(0xFFFFFFFF);

                EnterIAP();

                if (code != null)
                {
                    CreateFirmwareFS(IAP_V0002.IAP_Config_Code, code);
                }

                if (e2rom != null)
                {
                    CreateFirmwareFS(IAP_V0002.IAP_Config_E2ROM, e2rom);
                }

                ExitIAP();

            }
            finally
            {
                writer?.Close();
            }
        }

        private void CreateFirmwareFS(IAP_Config config, IAP_DataBase Firmware)
        {
            SetFlashCon(config.FlashCon);

            // The region end is clamped to EndAddr, and length becomes the size of the last,
            // possibly partial, sector. Example: StartAddr 0, SectorLength 512 and 1300 bytes give
            // endaddr 1300 and length 1300 - 1024 = 276.
            int endaddr = config.StartAddr + Firmware.Length;
            if (endaddr > config.EndAddr)
                endaddr = config.EndAddr;
            int length = config.SectorLength;
            if (endaddr % config.SectorLength != 0)
                length = endaddr - (endaddr / config.SectorLength) * config.SectorLength;

            // Holds one bit per sector, filled from the GUI selection for this region; sector
            // indexes must stay below 64 or the indexer throws.
            BitArray sectors = new BitArray(64);
            if (config.FlashCon == FlashConEnum.主空间)
                FWSector.UpdateGUI2BitArray_Code(ref sectors);
            else
                FWSector.UpdateGUI2BitArray_E2ROM(ref sectors);

            // Moves endaddr to the start of the last sector, so each iteration works on a
            // sector-aligned address. In the example the loop visits 1024 (276 bytes), then 512
            // and 0, and stops at -512.
            endaddr -= length;
            while (endaddr >= config.StartAddr)
            {
                var i = endaddr / config.SectorLength;
                if (sectors[i])
                {
                    var erase_sector = (config.SectorLength * (endaddr / config.SectorLength));
                    EraseSector(erase_sector);
                    ReadErrorState();

                    BlankCheck(erase_sector, config.SectorLength);
                    ReadErrorState();

                    // Firmware.Data is indexed by the same address that is sent to the device.
                    ProgramSector(Firmware.Data, endaddr, length);
                    ReadErrorState();
                }

                // Only the topmost sector can be partial; every lower sector is written in full.
                length = config.SectorLength;
                endaddr -= config.SectorLength;
            }
        }

        /// <summary>
        /// 解锁SEC
        /// </summary>
        /// <param name="key"></param>
        public void UnsealIC(uint key)
        {
            // The 32-bit key goes out as two 16-bit writes, low half first and low byte first; key
            // 0x12345678 gives 00 78 56, then 00 34 12.
            writer.WriteLine($"W: {TWIADR:X2} 00 {(byte)(key):X2} {(byte)((key) >> 8):X2}");
            writer.WriteLine("X: 2");
            writer.WriteLine($"W: {TWIADR:X2} 00 {(byte)(key >> 16):X2} {(byte)(key >> 24):X2}");
            writer.WriteLine("X: 2");
        }

        public void ReadErrorState()
        {
        }

        /// <summary>
        /// 写入IAP
        /// </summary>
        public void EnterIAP()
        {
            writer.WriteLine($"W: {TWIADR:X2} 00 00 0F");
            writer.WriteLine("X: 20");
            writer.WriteLine($"W: {TWIADR:X2} FF 05 0A 09 06 49 53 50");
            writer.WriteLine("X: 20");
            writer.WriteLine($"C: {TWIADR:X2} A0 02 36");
        }

        /// <summary>
        /// 退出IAP
        /// </summary>
        public void ExitIAP()
        {
            writer.WriteLine($"W: {TWIADR:X2} FF F7 7F 56 34 00");
            writer.WriteLine("X: 1500");
        }

        /// <summary>
        /// 设置功能配多寄存器参数操作的空间类型
        /// </summary>
        /// <param name="flashcon"></param>
        public void SetFlashCon(FlashConEnum flashcon)
        {
            writer.WriteLine($"W: {TWIADR:X2} 80 03 {(byte)flashcon:X2}");
            writer.WriteLine("X: 20");

            writer.WriteLine($"W: {TWIADR:X2} 80 01 00 00");
            writer.WriteLine("X: 20");
        }

        /// <summary>
        /// 擦
        /// </summary>
        /// <param name="addr"></param>
        public void EraseSector(int addr)
        {
            StringBuilder sb = new StringBuilder($"W: {TWIADR:X2} ");
            // The frame is FF FE plus the low 16 bits of the address, high byte first, followed by
            // a checksum over these four bytes; address 0x1200 gives FF FE 12 00 and its checksum.
            var buffer = new byte[] { 0xFF, 0xFE, (byte)(addr >> 8), (byte)addr };
            buffer.ForEvery((Action<byte>)(b => sb.Append($"{b:X2} ")));
            sb.Append($"{IAP002_V0002.CalTWIChecksum(buffer):X2}");
            writer.WriteLine(sb);
            writer.WriteLine($"X: {(byte)IAP_V0002.IAP_TimeSpan.Erase.Milliseconds}");
        }

        /// <summary>
        /// 空查
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="length"></param>
        public void BlankCheck(int addr, int length)
        {
            StringBuilder sb = new StringBuilder($"W: {TWIADR:X2} ");
            // Uses the same layout as the erase frame, with FB as the command and a 16-bit length
            // appended after the address.
            var buffer = new byte[] { 0xFF, 0xFB, (byte)(addr >> 8), (byte)(addr), (byte)(length >> 8), (byte)(length) };
            buffer.ForEvery((Action<byte>)(b => sb.Append($"{b:X2} ")));
            sb.Append($"{IAP002_V0002.CalTWIChecksum(buffer):X2}");
            writer.WriteLine(sb);
            writer.WriteLine($"X: {(byte)IAP_V0002.IAP_TimeSpan.BlankCheck.Milliseconds}");
        }

        /// <summary>
        /// 编程
        /// 
        /// 长度是 16位
        /// 
        /// </summary>
        /// <param name="firmware"></param>
        /// <param name="addr"></param>
        /// <param name="length"></param>
        public void ProgramSector(byte[] firmware, int addr, int length)
        {
            var sb = new StringBuilder();
            byte[] buffer = new byte[16 + 5];
            // Writes the range in chunks of at most 16 bytes; 276 bytes give 17 full chunks and a
            // last one of 4, for which the buffer shrinks to 9 bytes.
            for (int i = 0; i < length; i += 16)
            {
                var tmplen = Math.Min(16, length - i);
                var taraddr = addr + i;
                Array.Resize(ref buffer, 5 + tmplen);
                Array.Clear(buffer, 0, buffer.Length);
                buffer[0] = 0xFF;
                buffer[1] = 0xFC;
                buffer[2] = (byte)(taraddr >> 8);
                buffer[3] = (byte)(taraddr);
                buffer[4] = (byte)(tmplen);
                // The zero test runs on the raw bytes before SealByte, and chunks that are all
                // zero produce no write or wait line.
                var isempty = true;
                for (int k = 0; k < tmplen; k++)
                {
                    isempty &= (firmware[taraddr + k] == 0);
                    buffer[5 + k] = IAP002_V0002.SealByte(firmware[taraddr + k]);
                }

                if (!isempty)
                {
                    sb.Clear();
                    sb.Append($"W: {TWIADR:X2} ");
                    buffer.ForEvery((Action<byte>)(b => sb.Append($"{b:X2} ")));
                    sb.Append($"{IAP002_V0002.CalTWIChecksum(buffer):X2}");
                    writer.WriteLine(sb);
                    writer.WriteLine($"X: {(byte)IAP_V0002.IAP_TimeSpan.Program.Milliseconds}");
                }
            }
        }
    }
}
