/*
 * Defines the flash data-class layout and chip access routines for one gauge chip variant. Factory
 * registers every class into the shared static FlashClass tables. Five sealed AFI classes each
 * pair with an unsealed UFI class. Bytes move between each pair by XOR with a per-byte address
 * table. Writes and checks go page by page over Communicator registers. Production flows wrap
 * those steps with unseal, an optional 148 command, word 22015, and a checksum pass. Factory must
 * run first, because every other member looks classes up in FlashClass.ClassDict.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Fennovel.BP.SmartBattery.Utility;
using System.IO;
using System.Windows.Forms;


namespace Fennovel.BP.SmartBattery.MetaData
{
    /// <summary>
    /// Each instance re-runs Factory, so constructing one replaces the class set in the shared
    /// FlashClass registry with this variant's layout.
    /// </summary>
    class FlashClass_SH366002_V0162 : FlashClass
    {
        /// <summary>
        /// Class IDs whose buffers feed CalAFIChecksum, in this order, which matters for the CRC.
        /// Of the registered classes, it leaves out 59, 104, 88 and 248 to 251. All IDs are at most
        /// 255, so they fit in byte.
        /// </summary>
        static readonly byte[] CheckSum_ClassArray =
            new byte[] {
                             2, 34, 36, 49, 56, 64, 68, 81, 107, 112, 121, 58, 66, 39, 48, 122, 120, 123, 224, 225, 226, 227,

            };

        /// <summary>
        /// Pairs each sealed class with its unsealed counterpart: 123 with 88 and 224 to 227 with
        /// 248 to 251. Each pair has equal lengths, 96 and 252, so a byte index means the same slot
        /// in both classes.
        /// </summary>
        public static Dictionary<ushort, ushort> Dict_AFI2UFI { get; } = new Dictionary<ushort, ushort>
        {
            {123, 88},
            {224, 248},
            {225, 249},
            {226, 250},
            {227, 251},
        };
        /// <summary>
        /// Reverse of Dict_AFI2UFI, filled by the static constructor; it depends on every UFI value
        /// being distinct, or Add throws.
        /// </summary>
        public static Dictionary<ushort, ushort> Dict_UFI2AFI { get; }

        /// <summary>
        /// Field initializers run before this body, so Dict_AFI2UFI is already populated when it is
        /// inverted here.
        /// </summary>
        static FlashClass_SH366002_V0162()
        {
            Dict_UFI2AFI = new Dictionary<ushort, ushort>();
            foreach (ushort afi in Dict_AFI2UFI.Keys)
            {
                Dict_UFI2AFI.Add(Dict_AFI2UFI[afi], afi);
            }
        }

        public FlashClass_SH366002_V0162()
        {
            // Factory is static and writes into FlashClass's shared tables, so the latest
            // construction determines which classes exist.
            Factory();
        }

        /// <summary>
        /// Plain class with the shared USB read/write handlers and the default class type and
        /// address chosen by the four-argument FlashClassItem.Create.
        /// </summary>
        private static FlashClassItem Create(string className, ushort classID, ushort classLen)
        {
            return FlashClassItem.Create(className, classID, classLen, USB.Create(
                    USBR_002.ReadFlashClass,
                    USBW_002.WriteFlashClass)
            );
        }

        /// <summary>
        /// Full form used for the sealed and unsealed classes, which need a class type, an optional
        /// chip address and a shuffle table.
        /// </summary>
        private static FlashClassItem Create(string className, ushort classID, ushort classLen, ClassTypes classType, USB usb, ushort? chipAddress, int[] shuffleTable)
        {
            return FlashClassItem.Create(className, classID, classLen, classType,
                usb,
                chipAddress, shuffleTable);
        }


        /// <summary>
        /// Builds a 16-bit value with the byte sum in the high byte and a running CRC8 in the low
        /// byte. For each listed class, only its first GetClassLength bytes are fed in. For
        /// example, a sum of 0x12 and a CRC of 0x34 gives 0x1234.
        /// </summary>
        protected override ushort? CalAFIChecksum()
        {
            byte regSum = 0;
            byte crc8 = 0x00;
            foreach (var BAClassID in CheckSum_ClassArray)
            {
                FlashClass.GetClassBuffer(BAClassID)
                    .Take(FlashClass.GetClassLength(BAClassID))
                    .ForEvery(o =>
                    {
                        // regSum is a byte, so the sum wraps modulo 256; for example, 0xF0 plus
                        // 0x20 leaves 0x10.
                        regSum += o;
                        crc8 = CRC8.Cal(crc8, o);
                    });
            }

            ushort result = (ushort)(regSum * 256);
            result += crc8;

            return result;
        }

        /// <summary>
        /// Runs after an AFI write and sends the two command words to register 0. After a 1.5 s
        /// wait, it reads the fail flags (0x73) and the chip checksum (0x72), then resets the
        /// device. It reports success only when the chip checksum equals the locally computed
        /// AFIChecksum and the flags are zero.
        /// </summary>
        protected override string AfterWriteAFI_1()
        {
            FlashClass.SetProChipFlash("Waiting for device operation...");

            Communicator.WriteWord(0, 149);
            Communicator.WriteWord(0, 22015);

            // Nullable .Value throws InvalidOperationException if no AFI checksum is available,
            // before anything is read back.
            ushort afiChkSum = FlashClass.AFIChecksum!.Value;

            // The delay lets the device finish before flags and checksum are read; reading earlier
            // may return stale values.
            Util.Delay(TimeSpan.FromSeconds(1.5));
            Communicator.RW_ControlCMD(0x73);
            ushort gatheringFailFlags = Communicator.GetDualByte();

            Communicator.RW_ControlCMD(0x72);
            ushort regAfiChecksum = Communicator.GetDualByte();

            FlashClass.SetProChipFlash("Reseting device...");
            Communicator.WriteWord(0, 65); //Reset
            Util.Delay(TimeSpan.FromSeconds(1.5));

            StringBuilder sb = new StringBuilder();
            // Both conditions must hold; a matching checksum with any fail flag set still reports
            // failure.
            if (regAfiChecksum == afiChkSum && gatheringFailFlags == 0)
            {
                sb.Append("AFI Write Success!\n");
            }
            else
            {
                sb.Append("AFI Write Fail!\n");
            }

            // Both checksums print as four hex digits whatever the outcome, so a mismatch is
            // visible in the message.
            sb.AppendFormat("AFI Checksum is 0x{0:X4}\n", afiChkSum);
            sb.AppendFormat("Chip Checksum is 0x{0:X4}\n", regAfiChecksum);

            return sb.ToString();
        }

        /// <summary>
        /// XOR with the address; the cast keeps only the low byte of addr. Example: value 0x55 at
        /// address 0x0318 gives 0x55 ^ 0x18 = 0x4D, and applying it again returns 0x55. That makes
        /// it its own inverse, so both conversions use it.
        /// </summary>
        private byte SealByte(int value, int addr)
        {
            return (byte)(value ^ addr);
        }
        /// <summary>
        /// For every Sealed002 class, each byte i is XORed with ShuffleTable[i] and stored at index
        /// i of the paired UFI class. The UFI class must be at least ClassLen long.
        /// </summary>
        protected override void ConvertAFItoUFI()
        {
            try
            {
                foreach (FlashClassItem afiClass in FlashClass.ClassDict
                   .Where(x => x.Value.ClassType == ClassTypes.Sealed002)
                   .Select(x => x.Value))
                {
                    for (int i = 0; i < afiClass.ClassLen; i++)
                    {

                        // The pair lookup repeats for every byte; a sealed class missing from
                        // Dict_AFI2UFI throws KeyNotFoundException here.
                        var ufiClass = FlashClass.ClassDict[Dict_AFI2UFI[(ushort)afiClass.ClassID!]];
                        int sealAddr = afiClass.ShuffleTable![i];
                        byte sealData = afiClass.GetClassBuffer()[i];
                        sealData = SealByte(sealData, sealAddr);
                        ufiClass.SetClassBufferValue(i, sealData);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole conversion with the message printed to the console
                // and no rethrow. Classes converted before the failure keep their new UFI bytes.
                Console.WriteLine((ex.Message));
            }
        }


        /// <summary>
        /// Mirror of ConvertAFItoUFI: reads UFI bytes, XORs them with the AFI class's shuffle table
        /// and stores the results in the AFI class. There is no try/catch here, so lookup or index
        /// errors reach the caller.
        /// </summary>
        protected override void ConvertUFItoAFI()
        {
            foreach (FlashClassItem afiClass in FlashClass.ClassDict
                .Where(x => x.Value.ClassType == ClassTypes.Sealed002)
                .Select(x => x.Value))
            {
                for (int i = 0; i < afiClass.ClassLen; i++)
                {
                    var ufiClass = FlashClass.ClassDict[Dict_AFI2UFI[(ushort)afiClass.ClassID!]];
                    int sealAddr = afiClass.ShuffleTable![i];
                    byte sealData = ufiClass.GetClassBuffer()[i];

                    sealData = SealByte(sealData, sealAddr);
                    afiClass.SetClassBufferValue(i, sealData);
                    
                }
            }
        }

        /// <summary>
        /// Writes a class in 32-byte pages and returns false at the first failed bus step, leaving
        /// earlier pages already written. Bitwise_Select marks which byte offsets are meant to be
        /// written. Unselected bytes in a partly selected page are refilled from the chip, so the
        /// whole page can be rewritten.
        /// </summary>
        protected override bool WriteSingleClass_SelectedOffset_1(int channelIndex, FlashClassItem fclass, ProgressNotify? progress = null)
        {
            ushort nPage = 0;
            int classLen = fclass.GetClassLength();
            int offsetPos = 0;
            var page = new byte[32];
            var classBuff = fclass.GetClassBuffer();
            // Page numbers count from 0 at offset 0. For a 42-byte class, page 0 covers bytes 0 to
            // 31 and page 1 covers bytes 32 to 41.
            while (classLen > 0)
            {
                // The last page may be short; writeLen sets both how many bytes are sent and the
                // checksum span.
                int writeLen = Math.Min(32, classLen);

                //只要有一个字节需要写入，整个页都要写入
                if (fclass.Bitwise_Select.IsAllClear(offsetPos, writeLen))
                {
                    // Skipped pages still advance nPage, so later pages keep the page number that
                    // matches their offset.
                    nPage++;
                    offsetPos += writeLen;
                    classLen -= writeLen;
                    continue;
                }

                // True when every byte in the page is selected; then no chip read is needed, since
                // every byte comes from the local buffer.
                bool isFirstPage_Mask = fclass.Bitwise_Select.IsAllSet(offsetPos, writeLen);

                // For an on-chip class with a fully selected page, each byte is XORed with its
                // shuffle entry. The page is skipped when every result is zero.
                if (FlashClass.IsOnchipClass(fclass.ClassID) && isFirstPage_Mask)
                {
                    bool allChipBufZero = true;
                    for (int j = offsetPos; j < offsetPos + writeLen; j++)
                    {
                        if (SealByte(classBuff[j], fclass.ShuffleTable![j]) != 0)
                        {
                            allChipBufZero = false;
                            break;
                        }
                    }

                    // A skipped all-zero page sends nothing and reports no progress, but still
                    // moves to the next page number.
                    if (allChipBufZero) goto NextUpdate;
                }

                // Register 0x61 gets 0x00 before the class and page select;
                // ReadSingleClass_SelectedOffset_1 uses the same order.
                if (!Communicator.WriteByte(channelIndex, 0x61, 0x00)) goto FailEnd;

                Thread.Sleep(2);

                // Only the low byte of ClassID is sent, and ClassID must be non-null or .Value
                // throws.
                if (!Communicator.WriteByte(channelIndex, 0x3E, (byte)fclass.ClassID!.Value)) goto FailEnd;
                Thread.Sleep(2);

                if (!Communicator.WriteByte(channelIndex, 0x3F, (byte)nPage)) goto FailEnd;
                Thread.Sleep(5);

                // The page buffer is reused across pages. Resizing keeps it writeLen long for the
                // final short page; its contents are overwritten by the BlockCopy below.
                if (isFirstPage_Mask)
                {
                    Array.Resize(ref page, writeLen);
                }
                else
                {
                    // Reads the page's current chip contents from register 0x40.
                    if (!Communicator.ReadBuffer(channelIndex, 0x40, (byte)writeLen)) goto FailEnd;

                    page = Communicator.GetBuffer();

                    // Chip bytes go into the class buffer only where the offset is unselected, so
                    // selected edits survive and the rest of the page is written back unchanged.
                    for (int j = 0; j < writeLen; j++)
                    {
                        if (!fclass.Bitwise_Select[offsetPos + j])
                        {
                            fclass.SetClassBufferValue(offsetPos + j, page[j]);
                        }
                    }

                    Thread.Sleep(2);
                }

                // The page is rebuilt from the class buffer, which now holds user bytes at
                // selected offsets and chip bytes elsewhere.
                Buffer.BlockCopy(fclass.GetClassBuffer(), offsetPos, page, 0, writeLen);

                if (!Communicator.WriteBuffer(channelIndex, 0x40, page)) goto FailEnd;

                // Page checksum is 0xFF minus the byte sum modulo 256. For example, bytes 0x10 and
                // 0x20 sum to 0x30, giving 0xCF.
                byte checksum = 0;

                for (int j = 0; j < writeLen; j++)
                    checksum += page[j];

                checksum = (byte)(0xFF - checksum);

                Thread.Sleep(2);
                // The checksum goes to 0x60 after the data, and the 10 ms pause follows it before
                // the next page select.
                if (!Communicator.WriteByte(channelIndex, 0x60, checksum)) goto FailEnd;
                Thread.Sleep(10);

                progress?.SetProgress(1);

            // Target of the all-zero skip; it shares the advance steps with a normally written
            // page.
            NextUpdate:

                nPage++;

                offsetPos += writeLen;

                classLen -= writeLen;
            }

            return true;

        FailEnd:
            return false;
        }

        /// <summary>
        /// Verifies without transferring data: it selects each page with any selected byte and asks
        /// the chip for its checksum with control command 0x75. It fails on the first mismatch or
        /// bus error, and pages with nothing selected are not checked.
        /// </summary>
        protected override bool ReadSingleClass_SelectedOffset_1(int channelIndex, FlashClassItem fclass, ProgressNotify? progress = null)
        {
            ushort nPage = 0;

            int classLen = fclass.GetClassLength();

            int offsetPos = 0;

            var page = new byte[32];

            while (classLen > 0)
            {
                int readLen = Math.Min(32, classLen);

                if (fclass.Bitwise_Select.IsAllClear(offsetPos, readLen))
                {
                    nPage++;
                    offsetPos += readLen;
                    classLen -= readLen;
                    continue;
                }

                if (!Communicator.WriteByte(channelIndex, 0x61, 0x00)) goto FailEnd;
                Thread.Sleep(2);

                if (!Communicator.WriteByte(channelIndex, 0x3E, (byte)fclass.ClassID!.Value)) goto FailEnd;
                Thread.Sleep(2);

                if (!Communicator.WriteByte(channelIndex, 0x3F, (byte)nPage)) goto FailEnd;
                Thread.Sleep(5);

                // The local checksum comes from the buffer's current contents, so it must run
                // after the buffer holds exactly what was written.
                var checkSum = fclass.GetPageChecksum(offsetPos, readLen);
                if (!Communicator.RW_ControlCMD(channelIndex, 0x75, out ushort chipChk)) goto FailEnd;
                if (checkSum != chipChk) goto FailEnd;
                Thread.Sleep(2);

                progress?.SetProgress(1);

                nPage++;

                offsetPos += readLen;

                classLen -= readLen;
            }

            return true;

        FailEnd:
            return false;
        }

        /// <summary>
        /// Verifies one 32-byte manufacturer block by checksum, the same way pages are checked. A
        /// null Data returns false before any bus traffic.
        /// </summary>
        protected override bool ReadSingleManuBlock_1(int channelIndex, ManuBlockUnit block, ProgressNotify? progress = null)
        {
            if (block.Data == null)//只有校验和 不编辑。
                return false;

            // 0x61 gets 0x01 here, unlike 0x00 for class pages, and no class ID is written; 0x3F
            // then takes the block index.
            if (!Communicator.WriteByte(channelIndex, 0x61, 0x01))
            {
                return false;
            }
            Thread.Sleep(2);

            if (!Communicator.WriteByte(channelIndex, 0x3F, (byte)block.Index)) goto FailEnd;
            Thread.Sleep(5);

            // The checksum always spans 32 bytes of block.Data, so Data must hold at least that
            // many.
            ushort? checkSum = FlashClassItem.GetPageChecksum(block.Data, 0, 32);
            if (!Communicator.RW_ControlCMD(channelIndex, 0x75, out ushort chipChk)) goto FailEnd;
            if (checkSum != chipChk) goto FailEnd;
            Thread.Sleep(2);

            progress?.SetProgress(1);

            return true;
        FailEnd:
            return false;
        }

        /// <summary>
        /// Rewrites selected classes in order: probe, unseal if needed, the optional 148 command,
        /// writes, word 22015, then checksum checks. The finally block always clears class status
        /// and re-enables scanning. It also sends 0x20 to register 0 when the chip started sealed,
        /// including after early returns.
        /// </summary>
        protected bool MassProductionRewrite_2(int channelIndex, bool isITEnable = false, Action<string>? statusNotify = null, ProgressBarDelegate<long>? proBar = null)
        {
            bool _isChipSealed = false;
            bool result = false;
            try
            {
                FlashClass.SetScanEnable(channelIndex, false);
                // Writing 0 to register 0 doubles as a link probe; if it fails, nothing else is
                // attempted.
                if (!Communicator.WriteWord(channelIndex, 0, 0))
                {
                    statusNotify?.Invoke("Fail!");
                    return false;
                }
                int classCount = FlashClass.ClassDict.Where(dict => dict.Value.IsClassSelected).Count();

                if (classCount == 0) { statusNotify?.Invoke("Success!"); return true; }
                int proTotal = 0;
                // The progress total is one step per write, one per check and three for the wait.
                // With 4 classes, that is 3 + 4 * 2 = 11.
                classCount = 3 + classCount * 2;

                statusNotify?.Invoke("Preparing...");
                proBar?.Invoke(0, 100);
                _isChipSealed = Communicator.IsChipSealed(channelIndex);

                if (_isChipSealed)
                {
                    result = Communicator.UnsealChip(channelIndex);
                    // Unsealing adds one step to both the count and the total, so the bar still
                    // ends at the total.
                    proBar?.Invoke(++proTotal, ++classCount);
                    if (!result)
                        goto FailEnd;

                    // A chip that still reads sealed after UnsealChip counts as failure, and no
                    // class is written.
                    result = Communicator.IsChipSealed(channelIndex);
                    if (result)
                        goto FailEnd;
                }

                var writeClasses = FlashClass.EnumAllClasses()
                    .Where(fc => fc.IsClassSelected)
                    .Select(fc => fc.ClassID);

                // 148 is 0x94, the value both file writers emit under their erase headers. It is
                // sent only when a selected class ID is at or above OnchipClassNo, before any page
                // writes.
                if (writeClasses.Any(id => id >= Configure.OnchipClassNo))
                {
                    Communicator.WriteWord(channelIndex, 0, 148);
                    Thread.Sleep(50);
                }

                foreach (var class1 in FlashClass.ClassDict.Where(dict => dict.Value.IsClassSelected).Select(class1 => class1.Value))
                {
                    statusNotify?.Invoke($"Write class {class1.ClassID}");
                    result = FlashClass.WriteSingleClass_SelectedOffset(channelIndex, class1);
                    proBar?.Invoke(++proTotal, classCount);

                    if (!result) goto FailEnd;
                }

                // Interpolation shows 2/4.0 as 0.5, which matches the 500 ms sleep below.
                statusNotify?.Invoke($"Wait {2/4.0} second...");

                Communicator.WriteWord(channelIndex, 0, 22015);

                Thread.Sleep(500);

                // The three wait steps are counted together after word 22015 is sent and the pause
                // ends.
                proBar?.Invoke(proTotal += 3, classCount);

                foreach (var class1 in FlashClass.ClassDict.Where(dict => dict.Value.IsClassSelected).Select(class1 => class1.Value))
                {
                    statusNotify?.Invoke($"Check class {class1.ClassID}");
                    result = FlashClass.ReadSingleClass_SelectedOffset(channelIndex, class1);
                    proBar?.Invoke(++proTotal, classCount);

                    if (!result) goto FailEnd;
                }

                if(!result) { }
                else
                {
                    statusNotify?.Invoke("Success!");
                    proBar?.Invoke(100, 100);
                    return result;
                }

            FailEnd:
                statusNotify?.Invoke("Fail!");


                return false;
            }
            finally
            {
                // A return value is fixed before finally runs, so reassigning result here does not
                // change what the caller receives.
                FlashClass.ClearAllClassStatus();
                if (_isChipSealed)
                {
                    result = Communicator.WriteWord(channelIndex, 0, 0x20);
                    if (result) Thread.Sleep(250);
                }

                FlashClass.SetScanEnable(channelIndex, true);
            }
        }


        /// <summary>
        /// Reads the selected classes through ReadSingleClass_FillSelectedOffset before anything is
        /// written. The optional 148 command comes after those reads, followed by the writes, word
        /// 22015 and the checksum checks. Progress is counted in valid pages and restarts from zero
        /// for each phase. Cleanup matches MassProductionRewrite_2.
        /// </summary>
        protected override bool MassProductionRewrite_1(int channelIndex, bool isITEnable = false, Action<string>? statusNotify = null, ProgressBarDelegate<long>? proBar = null)
        {
            bool _isChipSealed = false;
            bool result = false;

            try
            {
                FlashClass.SetScanEnable(channelIndex, false);
                // Only whether the read succeeds is tested; a failed read of register 0 ends with
                // Fail! before any other step.
                if (!Communicator.ReadWord(channelIndex, 0, out ushort opStatus))
                {
                    if (statusNotify != null) statusNotify("Fail!");
                    return false;
                }

                // Returns true with nothing selected, reporting Success! only when a callback is
                // present.
                if (FlashClass.ClassDict.All(dict => !dict.Value.IsClassSelected))
                {
                    if (statusNotify == null) return true;
                    statusNotify.Invoke("Success!");
                    return true;
                }

                if (statusNotify != null) statusNotify("Diagnose chip...");
                if (proBar != null) proBar(0, 100);

                _isChipSealed = Communicator.IsChipSealed(channelIndex);

                if (_isChipSealed)
                {
                    result = Communicator.UnsealChip(channelIndex);
                    if (!result)
                        goto FailEnd;

                    result = Communicator.IsChipSealed(channelIndex);
                    if (result)
                        goto FailEnd;
                }

                // Lazy query: Any and ForEvery each re-run it. Dummy-fill classes never count
                // toward the trigger and are never auto-selected.
                var onchipClasses = FlashClass.EnumAllClasses().Where(fc => fc.IsOnchip && !FlashClass.IsClassDummyFill(fc.ClassID!.Value));
                bool fillMaskRom = onchipClasses.Any(fc => fc.IsClassSelected);
                // If any non-dummy on-chip class is selected, all of them become selected, so the
                // whole on-chip set is read and rewritten together.
                if (fillMaskRom)
                    onchipClasses.ForEvery(fc => fc.ClassStatus = ClassStatus.Selected);
                // Also lazy: the Sum and the loop below each re-filter by IsClassSelected, so they
                // include the on-chip classes selected just above.
                var ReadClasses = FlashClass.ClassDict.Where(dict => dict.Value.IsClassSelected);
                //progress bar
                var progress = new ProgressNotify { Index = 0, Length = ReadClasses.Sum(fc => fc.Value.PageCount_Valid), Probar = proBar };
                foreach (var class1 in ReadClasses.Select(class1 => class1.Value))
                {
                    // Its return value is not checked, so the run continues to the write phase
                    // whatever each read reports.
                    ReadSingleClass_FillSelectedOffset(channelIndex, class1, progress);
                }

                // The 148 command goes out only after the reads, so those reads see the chip
                // contents before it.
                if (fillMaskRom)
                {
                    Communicator.WriteWord(channelIndex, 0, 148);
                    Thread.Sleep(50);
                }

                // Re-queried after the read pass and captured with ToList, so the write and check
                // phases use exactly the same classes.
                var writeClasses = FlashClass.ClassDict.Where(dict => dict.Value.IsClassSelected).Select(class1 => class1.Value).ToList();
                if (writeClasses.Count == 0)
                {
                    result = true;
                }
                else
                {
                    if (proBar != null) proBar(0, 100);
                    progress.Index = 0;
                    // Progress resets for the writes and again for the checks, each phase measured
                    // over the same valid page total.
                    progress.Length = writeClasses.Sum(fc => fc.PageCount_Valid);

                    foreach (var class1 in writeClasses)
                    {
                        if (statusNotify != null) statusNotify($"Write class {class1.ClassID}");
                        result = FlashClass.WriteSingleClass_SelectedOffset(channelIndex, class1, progress);
                        if (!result) goto FailEnd;
                    }

                    if (statusNotify != null) statusNotify($"Wait {4 / 8.0} second...");
                    // Word 22015 and the 500 ms pause sit between the writes and the checksum
                    // checks, as in MassProductionRewrite_2.
                    Communicator.WriteWord(channelIndex, 0, 22015);
                    Thread.Sleep(500);
                    if (proBar != null) proBar(0, 100);
                    progress.Index = 0;
                    foreach (var class1 in writeClasses)
                    {
                        if (statusNotify != null) statusNotify($"Check class {class1.ClassID}");
                        result = FlashClass.ReadSingleClass_SelectedOffset(channelIndex, class1, progress);
                        if (!result) goto FailEnd;
                    }

                    if (!result) goto FailEnd;
                }

                if (proBar != null) proBar(100, 100);
                return result;

            FailEnd:
                result = false;
            }
            finally
            {
                FlashClass.ClearAllClassStatus();
                if (_isChipSealed)
                {
                    if (Communicator.WriteWord(channelIndex, 0, 0x20)) Thread.Sleep(250);
                }

                FlashClass.SetScanEnable(channelIndex, true);
            }

            // Reached after FailEnd or after the early returns inside try; finally has already run
            // by then.
            return result;
        }



        /// <summary>
        /// Writes each selected class to the chip through WriteClassToChip, in ascending key order,
        /// and stops at the first failure. There is no try/finally, so scan re-enable and status
        /// clearing run only when no exception escapes.
        /// </summary>
        protected override bool WriteSelectedClassFromChip1(int ChannelIndex, ProgressBarDelegate<long> setProgressBar)
        {
            //1 clear past status
            FlashClass.SetScanEnable(ChannelIndex, false);

            // If any selected class is on-chip, 148 goes out first with a 200 ms pause, longer
            // than the 50 ms used in the rewrite flows.
            if (FlashClass.EnumAllClasses().Where(fc => fc.IsClassSelected).Any(fc => FlashClass.IsOnchipClass(fc.ClassID)))
            {
                Communicator.WriteWord(ChannelIndex, 0, 148);
                Thread.Sleep(200);
            }

            var dict = FlashClass.ClassDict.Where(dict => dict.Value.IsClassSelected).OrderBy(dict => dict.Key).Select(dict => dict.Value);
            int progressTotal = dict.Count();
            int _progressCount = progressTotal;
            bool result = true;

            foreach (var fclass in dict)
            {
                // progressTotal - _progressCount-- yields 0, 1, 2 for three classes before each
                // write, then 3/3 is set after the loop.
                if (setProgressBar != null) setProgressBar(progressTotal - _progressCount--, progressTotal);

                result = fclass.WriteClassToChip(ChannelIndex);

                if (result)
                    FlashClass.SetProChipFlash("Write Class" + fclass.ClassID + " OK");
                else
                {
                    FlashClass.SetProChipFlash("Write Class" + fclass.ClassID + " Fail");
                    // After a failure, result stays false and later classes are not attempted.
                    break;
                }

                Thread.Sleep(10);
            }

            FlashClass.SetScanEnable(ChannelIndex, true);

            if (setProgressBar != null) setProgressBar(progressTotal, progressTotal);
            FlashClass.ClearAllClassStatus();

            return result;
        }

        /// <summary>
        /// Emits the selected classes as FS-file script text. An erase header comes first when any
        /// selected ID is at or above OnchipClassNo, then the classes follow in ascending key
        /// order.
        /// </summary>
        protected override bool Write_Selected_Class_To_FSFile_1(int ChannelIndex, StreamWriter writer, ref ushort ChecksumAndCrc)
        {
            if (FlashClass.EnumAllClasses().Where(fc => fc.IsClassSelected).Any(fc => fc.ClassID >= Configure.OnchipClassNo))
            {
                writer.WriteLine(";--------------------------------------------------------");
                writer.WriteLine(";Erase All DataFlash Parameters");
                writer.WriteLine(";--------------------------------------------------------");
                writer.WriteLine("W: AA 00 94 00");
                writer.WriteLine("X: 200");
            }

            var dict = FlashClass.ClassDict.Where(dict => dict.Value.IsClassSelected).OrderBy(dict => dict.Key).Select(dict => dict.Value);

            bool result = true;

            foreach (var fclass in dict)
            {
               // Each call overwrites result, so the return reflects only the last class; earlier
               // false results do not stop the loop.
               result = fclass.WriteClassToFSFile(ChannelIndex, writer);
            }

            // The checksum is read before ClrAllClassSelectedAndBuffer runs; the explicit cast of
            // the nullable throws if it has no value.
            ChecksumAndCrc = (ushort)(FlashClass.AFIChecksum);
            FlashClass.ClrAllClassSelectedAndBuffer();

            return result;
        }

        /// <summary>
        /// Same flow as the FS-file writer, with comment-style headers and Write/Delay lines for
        /// the comm script format.
        /// </summary>
        protected override bool Write_Selected_Class_To_Comm_File_1(int ChannelIndex, StreamWriter writer, ref ushort ChecksumAndCrc)
        {
            if (FlashClass.EnumAllClasses().Where(fc => fc.IsClassSelected).Any(fc => fc.ClassID >= Configure.OnchipClassNo))
            {
                writer.WriteLine("/*--------------------------------------------------------*/");
                writer.WriteLine("/*----------------  Erase Cell Model  --------------------*/");
                writer.WriteLine("/*--------------------------------------------------------*/");
                writer.WriteLine("Write: Start 0xAA 0x00 0x94 0x00 Stop");
                writer.WriteLine("Delay: 200ms");
            }

            var dict = FlashClass.ClassDict.Where(dict => dict.Value.IsClassSelected).OrderBy(dict => dict.Key).Select(dict => dict.Value);

            bool result = true;


            foreach (var fclass in dict)
            {
                // As in the FS writer, only the last class's result is returned.
                result = fclass.WriteClassToCommFile(ChannelIndex, writer);
            }

            ChecksumAndCrc = (ushort)(FlashClass.AFIChecksum);
            FlashClass.ClrAllClassSelectedAndBuffer();

            return result;
        }
        

        /// <summary>
        /// Rebuilds the registry: plain classes first, then the five sealed classes with their
        /// shuffle tables, then their unsealed counterparts. The unsealed classes use a null USB
        /// and a null shuffle table.
        /// </summary>
        public static new void Factory()
        {
            // The hub length is reset to 0 before the AddClass calls below run.
            FlashClassItem.SetHubTotalLength(0);

            FlashClass.AddClass(2, Create("OTChg", 2, 10));
            FlashClass.AddClass(34, Create("ChargingCurrent", 34, 6));
            FlashClass.AddClass(36, Create("SE_ClearVoltage", 36, 13));
            FlashClass.AddClass(49, Create("SOC1SetThreshold", 49, 18));
            FlashClass.AddClass(56, Create("PackLotCode", 56, 12));
            FlashClass.AddClass(64, Create("PackConfiguration", 64, 10));
            FlashClass.AddClass(68, Create("FlashUpdateOKVoltage", 68, 19));
            FlashClass.AddClass(81, Create("DsgCurrentThreshold", 81, 10));
            FlashClass.AddClass(107, Create("HDQInterCount", 107, 2));
            FlashClass.AddClass(112, Create("SealedtoUnsealed", 112, 24));
            FlashClass.AddClass(121, Create("CycleCount1", 121, 38));
            FlashClass.AddClass(58, Create("BlockA", 58, 192));
            FlashClass.AddClass(66, Create("LifeTimeDeltaTemp", 66, 4));
            FlashClass.AddClass(39, Create("JeitaT1Temperature", 39, 19));

            FlashClass.AddClass(48, Create("User Buffer", 48, 42));
            FlashClass.AddClass(122, Create("UserClassReserved0", 122, 33));
            FlashClass.AddClass(120, Create("ParaRam_ControlInit", 120, 14));
            FlashClass.AddClass(59, Create("LifeTimeMaxTemp", 59, 14));
            FlashClass.AddClass(104, Create("CurLinerRate", 104, 15));

            ushort key;

            key = 123;
            int sealAddr = (0x0300);
            // For class 123, sealKey is 0x63 ^ 0x7B = 0x18, so each table entry is an address with
            // its low bits XORed by 0x18.
            int sealKey = 0x63 ^ key;
            int[] shuffleTable = new int[96];
            // The 96 entries come from three 32-address runs starting at 0x0300, 0x0400 and
            // 0x0180. Entry 0 is 0x0300 ^ 0x18 = 0x0318, entry 32 is 0x0418 and entry 64 is
            // 0x0198.
            for (int i = 0; i < 32; i++, sealAddr++) shuffleTable[i] = sealAddr ^ sealKey;

            sealAddr = (0x0400);
            for (int i = 32; i < 64; i++, sealAddr++) shuffleTable[i] = sealAddr ^ sealKey;

            sealAddr = (0x0180);
            for (int i = 64; i < 96; i++, sealAddr++) shuffleTable[i] = sealAddr ^ sealKey;

            FlashClass.AddClass(key,
                Create("AlgorithmData0", key, 96, ClassTypes.Sealed002,
                    USB.Create(
                           USBR_002.ReadFlashClass,
                           USBW_002.WriteFlashClass),
                    0x0300/*768*/,
                    shuffleTable));

            // Classes 224 to 227 use key 0x7A, so class 224 gets sealKey 0x7A ^ 0xE0 = 0x9A, and
            // entry 0 is 0xF800 ^ 0x9A = 0xF89A.
            key = 224;
            sealAddr = (0xF800);
            sealKey = 0x7A ^ key;
            shuffleTable = new int[252];
            for (int i = 0; i < shuffleTable.Length; i++, sealAddr++) shuffleTable[i] = sealAddr ^ sealKey;

            FlashClass.AddClass(key,
                Create("AlgorithmData24", key, 252, ClassTypes.Sealed002,
                    USB.Create(
                           USBR_002.ReadFlashClass,
                           USBW_002.WriteFlashClass),
                    null,
                    shuffleTable));

            key = 225;
            // Start addresses step by 252: 0xF800, 0xF8FC, 0xF9F8 and 0xFAF4. Together the four
            // tables cover one contiguous range.
            sealAddr = (0xF8FC);
            sealKey = 0x7A ^ key;
            shuffleTable = new int[252];
            for (int i = 0; i < shuffleTable.Length; i++, sealAddr++) shuffleTable[i] = sealAddr ^ sealKey;

            FlashClass.AddClass(key,
                Create("AlgorithmData87", key, 252, ClassTypes.Sealed002,
                    USB.Create(
                           USBR_002.ReadFlashClass,
                           USBW_002.WriteFlashClass),
                    null,
                    shuffleTable));

            key = 226;
            sealAddr = (0xF9f8);
            sealKey = 0x7A ^ key;
            shuffleTable = new int[252];
            for (int i = 0; i < shuffleTable.Length; i++, sealAddr++) shuffleTable[i] = sealAddr ^ sealKey;

            FlashClass.AddClass(key,
                Create("AlgorithmData150", key, 252, ClassTypes.Sealed002,
                    USB.Create(
                           USBR_002.ReadFlashClass,
                           USBW_002.WriteFlashClass),
                    null,
                    shuffleTable));

            key = 227;
            sealAddr = (0xFaf4);
            sealKey = 0x7A ^ key;
            shuffleTable = new int[252];
            for (int i = 0; i < shuffleTable.Length; i++, sealAddr++) shuffleTable[i] = sealAddr ^ sealKey;

            FlashClass.AddClass(key,
                Create("AlgorithmData213", key, 252, ClassTypes.Sealed002,
                    USB.Create(
                           USBR_002.ReadFlashClass,
                           USBW_002.WriteFlashClass),
                    null,
                    shuffleTable));

            // The unsealed chip addresses equal the first run of each sealed class's table: 0x0300
            // for class 123 and 0xF800 to 0xFAF4 for classes 224 to 227.
            FlashClass.AddClass(88, Create("Cell0 R_a flag", 88, 96, ClassTypes.Unsealed002, null, 0x0300/*768*/, null));
            FlashClass.AddClass(248, Create("Onchip Config 0", 248, 252, ClassTypes.Unsealed002, null, 0xf800/*63488*/, null));
            FlashClass.AddClass(249, Create("Onchip Config 1", 249, 252, ClassTypes.Unsealed002, null, 0xf8Fc/*63740*/, null));
            FlashClass.AddClass(250, Create("Onchip Config 2", 250, 252, ClassTypes.Unsealed002, null, 0xf9f8/*63992*/, null));
            FlashClass.AddClass(251, Create("Onchip Config 3", 251, 252, ClassTypes.Unsealed002, null, 0xfaf4/*64244*/, null));
        }

        /// <summary>
        /// Maps a UFI class and offset to its sealed AFI pair with the same offset. An ID outside
        /// the map returns a marker with classID -1, offset -1 and type Normal. Example: class 88
        /// at offset 5 becomes class 123 at offset 5.
        /// </summary>
        protected override ClassUnit GetAFIAddress_1(ClassUnit ufi)
        {
            if (!Dict_AFI2UFI.Values.Contains((ushort)ufi.classID))
                return new ClassUnit { classID = -1, offset = -1, classType = ClassTypes.Normal };

            ClassUnit afi = new ClassUnit { classType = ClassTypes.Sealed002 };
            // Found by a linear search over the pairs; the Contains check above ensures First
            // finds a match.
            var pair = Dict_AFI2UFI.First(entry => entry.Value == (ushort)ufi.classID);
            afi.classID = pair.Key;
            afi.offset = ufi.offset;
            return afi;
        }

        /// <summary>
        /// Forward mapping: class 224 at offset 10 becomes class 248 at offset 10, typed
        /// Unsealed002. IDs not in the map return the same -1 marker.
        /// </summary>
        protected override ClassUnit GetUFIAddress_1(ClassUnit afi)
        {
            if (!Dict_AFI2UFI.ContainsKey((ushort)afi.classID))
                return new ClassUnit { classID = -1, offset = -1, classType = ClassTypes.Normal };

            ClassUnit ufi = new ClassUnit { classType = ClassTypes.Unsealed002 };
            ufi.classID = Dict_AFI2UFI[(ushort)afi.classID];
            ufi.offset = afi.offset;
            return ufi;
        }

        /// <summary>
        /// The region is chosen only by comparing the ID with Configure.OnchipClassNo.
        /// </summary>
        protected override ClassRegion GetClassRegion_1(int classID)
        {
            if (classID >= Configure.OnchipClassNo)
                return ClassRegion.Onchip;
            return ClassRegion.Normal;
        }

        protected override ClassRegion GetClassRegion_1(ushort? classID)
        {
            // A null ID becomes -1 and goes through the int overload.
            return GetClassRegion_1(classID ?? -1);
        }

        /// <summary>
        /// Flags an item as a dummy clear purely by its command value, using two inclusive ranges.
        /// For example, 63740 and 63995 return true, while 63800 returns false.
        /// </summary>
        protected override bool IsDummyClear_1(FlashDataListItem fItem)
        {
            ushort command = fItem.GetCommand();
            if (command >= 63738 && command <= 63779) return true;
            if (command >= 63860 && command <= 63995) return true;
            return false;
        }
    }
}
