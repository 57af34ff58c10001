/*
 * Defines the flash-class layout for one chip variant and the routines that move that layout
 * between host buffers, the chip (through the communicator) and script files. Factory registers
 * plain classes and four sealed classes. The sealed classes' bytes are XOR-masked with a per-byte
 * key table, and each has an unsealed twin at the same chip address. The twins are linked through
 * the AFI/UFI dictionaries and converted by the two Convert methods. Chip writes go in 32-byte
 * pages, each followed by a one-byte complement checksum, and verification compares a per-page
 * checksum with the chip's. The mass-production routines disable polling, unseal if needed, write
 * and then verify the selected classes, and in a finally block clear the selection, reseal and
 * resume polling.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Fennovel.BP.SmartBattery.USBCOM.Application;
using Fennovel.BP.SmartBattery.USBCOM.Protrol;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.MetaData
{
    #region Derived Flash Class
    /// <summary>
    /// Overrides the base class hooks with this chip's layout, checksum, sealing and page-level
    /// transfer; the tables below are static and shared by every instance.
    /// </summary>
    class FlashClass_SH366002_V6297 : FlashClass
    {
        #region Static Members
        /// <summary>
        /// Class IDs whose buffers feed CalAFIChecksum, in the order they are visited; the order
        /// matters for the CRC8 half of the result but not for the byte-sum half.
        /// </summary>
        private static readonly byte[] CheckSum_ClassArray;
        /// <summary>
        /// Maps each sealed (AFI) class ID to the unsealed (UFI) class that holds the same chip
        /// bytes unmasked, for example 0x00E0 to 0x00F8.
        /// </summary>
        public static Dictionary<ushort, ushort> Dict_AFI2UFI { get; }
        /// <summary>
        /// Inverse of Dict_AFI2UFI, built in the static constructor.
        /// </summary>
        public static Dictionary<ushort, ushort> Dict_UFI2AFI { get; }
        #endregion

        /// <summary>
        /// Builds the lookup tables once per process; Dict_UFI2AFI is filled last because it is
        /// inverted from Dict_AFI2UFI.
        /// </summary>
        static FlashClass_SH366002_V6297()
        {
            Dict_AFI2UFI = new Dictionary<ushort, ushort>()
            {
                { 0x007B, 0x0058 },
                { 0x00E0, 0x00F8 },
                { 0x00E1, 0x00F9 },
                { 0x00E2, 0x00FA },
                { 0x00E3, 0x00FB },
            };

            CheckSum_ClassArray = new byte[]
            {
                0x02,
                0x22, 0x24, 0x31, 0x38, 0x40, 0x44, 0x51, 0x6B, 0x70, 0x79,
                0x3A, 0x42, 0x27, 0x30, 0x7A, 0x78, 0x7B, 0xE0, 0xE1, 0xE2, 0xE3
            };

            Dict_UFI2AFI = new Dictionary<ushort, ushort>();
            foreach (ushort key in Dict_AFI2UFI.Keys)
            {
                // Dictionary.Add throws on a repeated key, so this inversion requires that no two
                // AFI IDs map to the same UFI ID.
                Dict_UFI2AFI.Add(Dict_AFI2UFI[key], key);
            }
        }

        /// <summary>
        /// Each construction reruns Factory, which registers this chip's classes through the static
        /// FlashClass.AddClass.
        /// </summary>
        public FlashClass_SH366002_V6297()
        {
            Factory();
        }

        /// <summary>
        /// Builds a normal class whose reads and writes go through the standard flash-class USB
        /// read and write handlers.
        /// </summary>
        private static FlashClassItem Create(string className, ushort classID, ushort classLen)
        {
            return FlashClassItem.Create(className, classID, classLen,
                USB_Flash.Create(USBR_002.ReadFlashClass, USBW_002.WriteFlashClass));
        }

        /// <summary>
        /// Full form used for sealed and unsealed classes, where the caller supplies the type, a
        /// USB handler (possibly null), the chip address and a per-byte key table.
        /// </summary>
        private static FlashClassItem Create(string className, ushort classID, ushort classLen,
                                                ClassTypes classType, USB_Flash usb, ushort? chipAddress, int[] shuffleTable)
        {
            return FlashClassItem.Create(className, classID, classLen, classType, usb, chipAddress, shuffleTable);
        }

        #region Override Abstract Protected Method
        /// <summary>
        /// Returns a 16-bit value over the listed classes, each cut to its declared length. The
        /// high byte is the wrapping sum of every byte and the low byte is the running CRC8.
        /// Example: a single byte 0x05 gives high byte 0x05 and low byte CRC8.Cal(0, 0x05).
        /// </summary>
        protected override Nullable<ushort> CalAFIChecksum()
        {
            byte crc8 = 0, afiCheckSumH = 0;
            foreach (byte name in CheckSum_ClassArray)
            {
                // Each byte in the table is widened to a class ID; Take keeps only the class's
                // declared length of its buffer.
                GetClassBuffer(name)
                   .Take(GetClassLength(name))
                   .ForEvery(b =>
                   {
                       // Byte addition wraps modulo 256, so only the low eight bits of the total
                       // survive.
                       afiCheckSumH += b;
                       crc8 = CRC8.Cal(crc8, b);
                   });
            }
            // afiCheckSumH << 8 is at most 0xFF00 and crc8 at most 0xFF, so the ushort cast cannot
            // overflow.
            return (ushort)(crc8 + (afiCheckSumH << 8));
        }

        /// <summary>
        /// Finishes an AFI write. It clears the mode and parameter words, waits, and reads the
        /// chip's checksum status and value. It then sends a reset command word, waits again, and
        /// reports success only when the chip checksum equals the local AFIChecksum and the status
        /// word is zero.
        /// </summary>
        protected override String AfterWriteAFI_1(Int32 channelIndex)
        {
            SetProChipFlash("Waiting for device operation...");
            Communicator.WriteWord(channelIndex, 0, Mode_Address);
            Communicator.WriteWord(channelIndex, 0, Esa_Para);

            // AFIChecksum is computed from the host buffers, not read from the chip.
            ushort localCheckSum = AFIChecksum.Value;
            // Gives the device time before its checksum state and value are queried.
            Util.Delay(TimeSpan.FromSeconds(1.5));
            ushort ITStatus;
            Communicator.RW_ControlCMD(channelIndex, Control_ChecksumState, out ITStatus);
            ushort flashChecksum;
            Communicator.RW_ControlCMD(channelIndex, Control_ChecksumVal, out flashChecksum);

            SetProChipFlash("Reseting device...");
            // The report below is built from values already read before this command word is sent.
            Communicator.WriteWord(channelIndex, 0, 0x0041);
            Util.Delay(TimeSpan.FromSeconds(1.5));

            var stringBuilder = new StringBuilder();
            // Both conditions must hold; a matching checksum with a nonzero status still reports
            // failure.
            if (flashChecksum == localCheckSum && ITStatus == 0)
            {
                stringBuilder.Append("AFI Write Success!\n");
            }
            else
            {
                stringBuilder.Append("AFI Write Fail!\n");
            }

            // Both checksums are printed as four hex digits in either outcome, so a mismatch can
            // be inspected.
            stringBuilder.Append("AFI Checksum is 0x" + localCheckSum.ToString("X4") + "\n");
            stringBuilder.Append("Chip Checksum is 0x" + flashChecksum.ToString("X4") + "\n");

            return stringBuilder.ToString();
        }

        /// <summary>
        /// XOR of data and key, truncated to a byte, so only the low eight bits of a key matter.
        /// XOR is its own inverse, so the same call both masks and unmasks. Example: 0x00 with key
        /// 0x0318 gives 0x18, and 0x18 with that key gives 0x00 back.
        /// </summary>
        private byte SealByte(int value, int addr)
        {
            return (byte)((value) ^ (addr));
        }

        /// <summary>
        /// Unmasks every Sealed002 class into its paired unsealed class, byte by byte, using the
        /// sealed class's own key table. Any exception, such as a sealed ID missing from
        /// Dict_AFI2UFI or a key table shorter than ClassLen, stops the conversion. Bytes already
        /// copied stay, and only the message is written to the console.
        /// </summary>
        protected override void ConvertAFItoUFI()
        {
            try
            {
                foreach (FlashClassItem fi in (from x in ClassDict where x.Value.ClassType == ClassTypes.Sealed002 select x.Value))
                {
                    for (int i = 0; i < fi.ClassLen; i++)
                    {
                        // Looked up inside the byte loop, but for a given fi it always yields the
                        // same paired class.
                        FlashClassItem ufi = ClassDict[Dict_AFI2UFI[(ushort)fi.ClassID]];
                        // The key for position i comes from the sealed class's table; the reverse
                        // conversion uses the same table, so a round trip restores the bytes.
                        int ky = fi.ShuffleTable[i];
                        byte dt = fi.GetClassBuffer()[i];
                        dt = SealByte(dt, ky);
                        ufi.SetClassBufferValue(i, dt);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Reverse of ConvertAFItoUFI: masks each byte of the unsealed twin with the sealed class's
        /// key and stores it in the sealed class. Unlike the forward direction, exceptions here
        /// propagate to the caller.
        /// </summary>
        protected override void ConvertUFItoAFI()
        {
            foreach (FlashClassItem fi in (from x in ClassDict where x.Value.ClassType == ClassTypes.Sealed002 select x.Value))
            {
                for (int i = 0; i < fi.ClassLen; i++)
                {
                    FlashClassItem ufi = ClassDict[Dict_AFI2UFI[(ushort)fi.ClassID]];
                    int ky = fi.ShuffleTable[i];
                    byte dt = ufi.GetClassBuffer()[i];
                    dt = SealByte(dt, ky);
                    fi.SetClassBufferValue(i, dt);
                }
            }
        }

        /// <summary>
        /// Writes the selected bytes of one class to the chip in 32-byte pages. Pages with no
        /// selected byte are skipped without I/O, and fully selected onchip pages whose bytes all
        /// mask to zero are skipped too. Each written page sends mode, class ID, page index, data
        /// and then a complement checksum; the first failed transfer returns false.
        /// </summary>
        protected override Boolean WriteSingleClass_SelectedOffset_1(int channelIndex, FlashClassItem fclass, ProgressNotify progress = null)
        {
            // Tmp_Cnt is the page index sent to the chip. It also advances on skipped pages, so
            // the index stays tied to the byte offset: a 96-byte class uses pages 0, 1 and 2 at
            // offsets 0, 32 and 64.
            ushort Tmp_Cnt = 0;
            int ClassLen = fclass.GetClassLength();
            int Pos = 0;
            byte[] CmpBuffer = new byte[32];
            byte[] SrcBuffer = fclass.GetClassBuffer();
            byte chksum;
            while (ClassLen > 0)
            {
                // The last page may be short. Example: for a 38-byte class, 32 bytes go at offset
                // 0, then 6 at offset 32; ClassLen goes 38, 6, -26 and the loop ends.
                Int32 len = Math.Min(32, ClassLen);

                if (FlagArray.IsAllClear(fclass.Bitwise_Select, Pos, len))
                {
                    // Skipped pages advance offset, length and index exactly like written ones, so
                    // later pages keep their positions.
                    Pos += 32;
                    ClassLen -= 32;
                    Tmp_Cnt++;
                    continue;
                }

                bool isFullSelect = FlagArray.IsAllSet(fclass.Bitwise_Select, Pos, len);
                // Only a fully selected page can be skipped here, since a partial page still needs
                // the read-and-merge below.
                if (IsOnchipClass(fclass.ClassID) && isFullSelect)
                {
                    bool isPageAllZero = true;
                    for (int cnt = Pos; cnt < Pos + len; cnt++)
                    {
                        // Tests the masked value, SealByte of the stored byte with its key, rather
                        // than the stored byte itself.
                        if (SealByte(SrcBuffer[cnt], fclass.ShuffleTable[cnt]) != 0)
                        {
                            isPageAllZero = false;
                            break;
                        }
                    }

                    if (isPageAllZero)
                    {
                        Pos += 32;
                        ClassLen -= 32;
                        Tmp_Cnt++;
                        continue;
                    }
                }

                #region write Class
                // The class ID and the page index are each sent as a single byte.
                if (!Communicator.WriteByte(channelIndex, MacCMD_OldI2CMode, ControlMode.CompressMode))
                    goto Fail;                                              //Switch to New MAC CMD
                Thread.Sleep(2);
                if (!Communicator.WriteByte(channelIndex, MacCMD_BLOCK_ID, (byte)fclass.ClassID))
                    goto Fail;                                              //Set ClassID
                Thread.Sleep(2);
                if (!Communicator.WriteByte(channelIndex, MacCMD_BLOCK_INDEX, (byte)Tmp_Cnt))
                    goto Fail;                                              //Set ClassIndex
                Thread.Sleep(5);

                // For a full selection, the host buffer supplies the whole page. The resize only
                // gives the buffer length len, and the block copy below overwrites its contents.
                if (isFullSelect)
                    Array.Resize(ref CmpBuffer, len);
                else
                {
                    // For a partial selection, the current page is read from the chip and its
                    // bytes at unselected offsets are copied into the class buffer. The write then
                    // keeps the chip's values there, which also changes the host buffer.
                    if (!Communicator.ReadBuffer(channelIndex, MacCMD_BLOCK_DATA, (byte)(len)))
                        goto Fail;                                          //Read the different Position of this page
                    CmpBuffer = Communicator.GetBuffer();
                    for (int cnt = 0; cnt < len; cnt++)
                    {
                        if (!fclass.Bitwise_Select[Pos + cnt])
                            fclass.SetClassBufferValue(Pos + cnt, CmpBuffer[cnt]);
                    }
                    Thread.Sleep(2);
                }

                // Fills the outgoing page from the class buffer, which now holds the host's
                // selected bytes and the chip's unselected ones.
                Buffer.BlockCopy(fclass.GetClassBuffer(), Pos, CmpBuffer, 0, len);

                if (!Communicator.WriteBuffer(channelIndex, MacCMD_BLOCK_DATA, CmpBuffer))
                    goto Fail;                                              //Write FlashBuffer
                // The checksum is 0xFF minus the wrapping byte sum. Example: page bytes 0x10 and
                // 0x20 sum to 0x30, giving 0xCF.
                chksum = 0;
                for (int cnt = 0; cnt < len; cnt++)
                    chksum += CmpBuffer[cnt];
                chksum = (byte)(0xFF - chksum);
                Thread.Sleep(2);
                if (!Communicator.WriteByte(channelIndex, MacCMD_BLOCK_CHECKSUM, chksum))
                    goto Fail;                                              //Write Checksum
                Thread.Sleep(10);                                           //Delay for flash writing

                // Progress advances once per page actually written; skipped pages do not count.
                progress?.SetProgress(1);


                Pos += 32;
                ClassLen -= 32;
                Tmp_Cnt++;
                #endregion

            }   //while(classLen>0)

            return true;

        Fail:
            return false;
        }

        /// <summary>
        /// Verifies one class page by page without reading its data back. For each page with any
        /// selected byte, it selects the class and index and compares the host page checksum with
        /// the one the chip reports. Any transfer failure or mismatch returns false.
        /// </summary>
        protected override Boolean ReadSingleClass_SelectedOffset_1(int channelIndex, FlashClassItem fclass, ProgressNotify progress = null)
        {
            ushort Tmp_Cnt = 0;
            int ClassLen = fclass.GetClassLength();                //calculate the length of this Class to Read
            int Pos = 0;

            while (ClassLen > 0)
            {
                Int32 len = Math.Min(32, ClassLen);

                // Pages with nothing selected are not checked, matching the write's skip rule.
                if (FlagArray.IsAllClear(fclass.Bitwise_Select, Pos, len))
                {
                    Pos += 32;
                    ClassLen -= 32;
                    Tmp_Cnt++;
                    continue;
                }

                #region write Class
                if (!Communicator.WriteByte(channelIndex, MacCMD_OldI2CMode, ControlMode.CompressMode))
                    goto Fail;                                           //Switch to New MAC CMD
                Thread.Sleep(2);
                if (!Communicator.WriteByte(channelIndex, MacCMD_BLOCK_ID, (byte)fclass.ClassID))
                    goto Fail;                                           //Set ClassID
                Thread.Sleep(2);
                if (!Communicator.WriteByte(channelIndex, MacCMD_BLOCK_INDEX, (byte)Tmp_Cnt))
                    goto Fail;                                           //Set ClassIndex
                Thread.Sleep(5);

                // Computed from the host buffer over the same offset and length the write used.
                var csTemp = fclass.GetPageChecksum(Pos, len);
                if (!Communicator.RW_ControlCMD(channelIndex, Control_ReadPageChecksum, out ushort csComp))
                    goto Fail;
                if (csTemp != csComp)
                    goto Fail;

                Thread.Sleep(2);

                progress?.SetProgress(1);
                #endregion
                Tmp_Cnt++;
                ClassLen -= 32;
                Pos += 32;
            }   //while(classLen>0)
            return true;

        Fail:
            return false;
        }

        /// <summary>
        /// Verifies one manufacturing block in ManuMode: sets the block index, then compares the
        /// host checksum of block.Data with the chip's page checksum. Returns false for null data,
        /// a failed transfer or a mismatch.
        /// </summary>
        protected override bool ReadSingleManuBlock_1(int channelIndex, ManuBlockUnit block, ProgressNotify progress = null)
        {
            if (block.Data == null)
                return false;
            #region  Write Class
            if (!Communicator.WriteByte(channelIndex, MacCMD_OldI2CMode, ControlMode.ManuMode))
                goto Fail;                                           //Switch to New MAC CMD
            Thread.Sleep(2);
            if (!Communicator.WriteByte(channelIndex, MacCMD_BLOCK_INDEX, (byte)block.Index))
                goto Fail;                                           //Set ClassIndex
            Thread.Sleep(5);

            // A fixed length of 32 is used, so block.Data is expected to hold at least 32 bytes.
            var csTemp = FlashClassItem.GetPageChecksum(block.Data, 0, 32);
            if (!Communicator.RW_ControlCMD(channelIndex, FlashClass.Control_ReadPageChecksum, out ushort csComp))
                goto Fail;
            if (csTemp != csComp)
                goto Fail;

            Thread.Sleep(2);

            progress?.SetProgress(1);

            return true;
            #endregion
        Fail:
            return false;
        }

        /// <summary>
        /// Bundles the callbacks, progress counters and channel for one MassProductionRewrite_2
        /// run.
        /// </summary>
        struct MassProductionState
        {
            public Action<string> statusNotify;
            public ProgressBarDelegate<long> proBar;
            public Int32 proIndex, proLen;
            public int channelIndex;
        }
        /// <summary>
        /// Older mass-production path that writes and then checks every selected class, with the
        /// progress bar counting classes rather than pages. Returns true at once when nothing is
        /// selected.
        /// </summary>
        protected Boolean MassProductionRewrite_2(Int32 channelIndex, Boolean isITEnable = false,
                                    Action<string> statusNotify = null, ProgressBarDelegate<long> proBar = null)
        {
            const string Success = "Success!";
            const string Fail = "Fail!";
            MassProductionState a = new MassProductionState
            {
                statusNotify = statusNotify,
                proBar = proBar,
                channelIndex = channelIndex
            };

            bool isSealed = false;
            bool retval = false;
            a.proLen = 0;
            a.proIndex = 0;
            try
            {
                SetScanEnable(a.channelIndex, false);                                               //Disable communication polling

                #region  Pack Verify
                // A zero word write serves as the pack check. If it fails, Fail is reported before
                // any unsealing, and the finally block still runs.
                if (!Communicator.WriteWord(a.channelIndex, 0, 0))
                {
                    a.statusNotify?.Invoke(Fail);
                    return false;
                }
                #endregion



                int TestPage = ClassDict.Where(dict => dict.Value.IsClassSelected).Count();
                if (TestPage == 0)
                {
                    a.statusNotify?.Invoke(Success);
                    return true;
                }
                int s = 0;
                // The progress total is two steps per class (write and check) plus 3 for the
                // settling wait, and unsealing adds one more. Example: 4 classes on a sealed chip
                // give a total of 12, with s at 1 after unsealing, 5 after writes, 8 after the
                // wait and 12 after checks.
                TestPage = TestPage * 2 + 3;

                a.statusNotify?.Invoke("Preparing...");
                a.proBar?.Invoke(0, 100);
                isSealed = Communicator.IsChipSealed(a.channelIndex);
                if (isSealed)                                                  // Unsealed Chip 
                {

                    // Unsealing must both succeed and leave the chip reporting unsealed, or the
                    // run fails.
                    retval = Communicator.UnsealChip(a.channelIndex);
                    a.proBar?.Invoke(++s, ++TestPage);
                    if (!retval)
                    {
                        goto Fail;
                    }
                    retval = Communicator.IsChipSealed(a.channelIndex);
                    if (retval)
                    {
                        goto Fail;
                    }
                }
                #region Write Class
                // Any selected class at or above OnchipClassNo causes the MacData_DF_SS_VER word
                // and a 50 ms pause before the class writes.
                if (FlashClass.EnumAllClasses().Where(fc => fc.IsClassSelected).Select(fc => fc.ClassID).
                    Any(id => id >= Configure.OnchipClassNo))
                {
                    Communicator.WriteWord(a.channelIndex, 0, MacData_DF_SS_VER);
                    Thread.Sleep(50);
                }

                //Selected Class
                var classList = 
                    from x in FlashClass.ClassDict where x.Value.IsClassSelected select x;

                // classList is a deferred query, evaluated again for the check loop, so each loop
                // sees the classes selected at that moment.
                foreach (FlashClassItem classItem in classList.Select(class1 => class1.Value))
                {
                    a.statusNotify?.Invoke($"Write class {classItem.ClassID}");
                    retval = FlashClass.WriteSingleClass_SelectedOffset(a.channelIndex, classItem,null);
                    a.proBar?.Invoke(++s, TestPage);
                    if (!retval)
                    {
                        goto Fail;
                    }
                }
                #endregion
                a.statusNotify?.Invoke($"Wait {0.5} second...");
                // A fixed word and a 500 ms wait separate the write pass from the check pass.
                Communicator.WriteWord(a.channelIndex, 0, 0x55FF);
                Thread.Sleep(500);

                a.proBar?.Invoke(s += 3, TestPage);

                #region Check Class
                foreach (FlashClassItem classItem in classList.Select(class1 => class1.Value))
                {
                    a.statusNotify?.Invoke($"Check class {classItem.ClassID}");
                    retval = FlashClass.ReadSingleClass_SelectedOffset(a.channelIndex, classItem, null);
                    a.proBar?.Invoke(++s, TestPage);
                    if (!retval)
                    {
                        goto Fail;
                    }
                }
                #endregion

                if (retval)
                {
                    a.statusNotify?.Invoke(Success);
                    a.proBar?.Invoke(100, 100);
                    return retval;
                }

            // Reached by every goto Fail. It reports failure, and the finally block still clears
            // the selection, reseals and re-enables polling.
            Fail:
                a.statusNotify?.Invoke(Fail);
                return false;
            }

            finally
            {
                // Restore to default
                FlashClass.ClearAllClassStatus();
                
                // Reseals only if the chip was sealed at entry. A failed seal write skips the 250
                // ms wait, and since the return value was already computed, the assignment here
                // cannot change the result.
                if (isSealed)
                {
                    retval = Communicator.WriteWord(a.channelIndex, 0, Control_Seal);
                    if (retval)
                    {
                        Thread.Sleep(250);
                    }
                }

                SetScanEnable(a.channelIndex, true);
            }
        }
        /// <summary>
        /// Current mass-production path. Unlike the older one, it widens the onchip selection,
        /// fills each selected class from the chip before writing, and counts progress in valid
        /// pages.
        /// </summary>
        protected override Boolean MassProductionRewrite_1(Int32 channelIndex, Boolean isITEnable = false,
                                    Action<string> statusNotify = null, ProgressBarDelegate<long> proBar = null)
        {
            bool isSealed = false;
            try
            {
                SetScanEnable(channelIndex, false);                                     //Disable communication polling

                #region  Pack Verify
                // The read value is not used; only whether the read succeeds decides if the run
                // continues.
                if (!Communicator.ReadWord(channelIndex, 0, out ushort packType))
                {
                    statusNotify?.Invoke("Fail!");
                    return false;
                }
                #endregion
                if (ClassDict.All(dict => !dict.Value.IsClassSelected))
                {
                    statusNotify?.Invoke("Success!");
                    return true;
                }
                statusNotify?.Invoke("Diagnose chip...");
                isSealed = Communicator.IsChipSealed(channelIndex);
                proBar?.Invoke(0, 100);
                if (isSealed)                            // Unsealed Chip 
                {
                    if (!Communicator.UnsealChip(channelIndex))
                        goto Fail;

                    if (Communicator.IsChipSealed(channelIndex))
                        goto Fail;
                }

                // Dummy-fill onchip classes are excluded. If any other onchip class is selected,
                // every non-dummy onchip class is selected, so those classes are rewritten
                // together.
                var onchipClass = EnumAllClasses().Where(fc => fc.IsOnchip && !IsClassDummyFill(fc.ClassID.Value));
                var isOnchipSelected = onchipClass.Any(fc => fc.IsClassSelected);
                if (isOnchipSelected)
                {
                    onchipClass.ForEvery(fc => fc.ClassStatus = ClassStatus.Selected);
                }
                // Deferred query; the progress length is summed from it here, before the fill
                // reads.
                var selectedClass = ClassDict.Where(dict => dict.Value.IsClassSelected);
                var progress = new ProgressNotify
                {
                    Index = 0,
                    Length = selectedClass.Sum(fc => fc.Value.PageCount_Valid),
                    Probar = proBar,
                };

                foreach (FlashClassItem Class in selectedClass.Select(class1 => class1.Value))
                {
                    // Each selected class is read from the chip before being written; the result
                    // of this read is not checked.
                    ReadSingleClass_FillSelectedOffset(channelIndex, Class, progress);
                }

                if (isOnchipSelected)
                {
                    Communicator.WriteWord(channelIndex, 0, MacData_DF_SS_VER);
                    Thread.Sleep(50);
                }

               // Re-queried and materialised after the fills, so the write and check loops use the
               // same fixed list; if none remain selected, the run ends as success.
               var classList = FlashClass.ClassDict.Where(dict => dict.Value.IsClassSelected).Select(class1 => class1.Value).ToList();
                if (classList.Count == 0)
                {
                    proBar?.Invoke(100, 100);
                    return true;
                }

                proBar?.Invoke(0, 100);
                // Progress restarts at zero for the write pass and again for the check pass, both
                // over the same page total.
                progress.Index = 0;
                progress.Length = classList.Sum(fc => fc.PageCount_Valid);
                foreach (FlashClassItem classItem in classList)
                {
                    statusNotify?.Invoke($"Write class {classItem.ClassID}");
                    if (!FlashClass.WriteSingleClass_SelectedOffset(channelIndex, classItem, progress))
                    {
                        goto Fail;
                    }
                }

                statusNotify?.Invoke($"Wait {0.5} second...");
                Communicator.WriteWord(channelIndex, 0, 0x55FF);
                Thread.Sleep(500);

                proBar?.Invoke(0, 100);
                progress.Index = 0;
                foreach (FlashClassItem classItem in classList)
                {
                    statusNotify?.Invoke($"Check class {classItem.ClassID}");
                    if (!FlashClass.ReadSingleClass_SelectedOffset(channelIndex, classItem, progress))
                    {
                        goto Fail;
                    }
                }

                proBar?.Invoke(100, 100);
                return true;   //Mass Production Successed

            Fail:
                return false;
            }
            finally
            {
                FlashClass.ClearAllClassStatus();                     //Clear all classes' selected sign
                // Reseals only if the chip was sealed when the run began; the 250 ms wait follows
                // only a successful seal write.
                if (isSealed)
                {
                    if (Communicator.WriteWord(channelIndex, 0, Control_Seal))
                    {
                        Thread.Sleep(250);
                    }
                }
                SetScanEnable(channelIndex, true);          //Enable communication polling
            }
        }

        /// <summary>
        /// Writes each selected class to the chip in ascending ID order through its own
        /// WriteClassToChip, stopping at the first failure. Polling is re-enabled and the selection
        /// cleared whether or not it stopped early, and the last class's result is returned.
        /// </summary>
        protected override Boolean WriteSelectedClassFromChip1(Int32 channelIndex,
                                    ProgressBarDelegate<long> setProgressBar)
        {
            FlashClass.SetScanEnable(channelIndex, false);

            // Uses IsOnchipClass for the onchip test and waits 200 ms after the MacData_DF_SS_VER
            // word.
            if (FlashClass.EnumAllClasses().Where(fc => fc.IsClassSelected).Any(fc => FlashClass.IsOnchipClass(fc.ClassID)))
            {
                Communicator.WriteWord(channelIndex, 0, FlashClass.MacData_DF_SS_VER);
                Thread.Sleep(200);
            }

            var classList = FlashClass.ClassDict.
                                    Where(dict => dict.Value.IsClassSelected).
                                    OrderBy(dict => dict.Key).
                                    Select(dict => dict.Value);
            var totalCnt = classList.Count();
            var cnt = totalCnt;
            Boolean retvalSingle = true;
            foreach (var classItem in classList)
            {
                if (setProgressBar != null)
                    setProgressBar(totalCnt - (cnt--), totalCnt);
                retvalSingle = classItem.WriteClassToChip(channelIndex);
                if (retvalSingle)
                    FlashClass.SetProChipFlash("Write Class" + classItem.ClassID.ToString() + " OK");
                else
                {
                    FlashClass.SetProChipFlash("Write Class" + classItem.ClassID.ToString() + " Fail");
                    break;
                }
                Thread.Sleep(10);

            }

            FlashClass.SetScanEnable(channelIndex, true);
            if (setProgressBar != null)
            {
                setProgressBar(totalCnt, totalCnt);
            }

            FlashClass.ClearAllClassStatus();

            return retvalSingle;
        }

        /// <summary>
        /// Exports the selected classes in ascending ID order to a script file, preceded by an
        /// erase section with a 200 delay line when any selected class is onchip.
        /// </summary>
        protected override Boolean Write_Selected_Class_To_FSFile_1(Int32 ChannelIndex, StreamWriter writer, ref ushort ChecksumAndCrc)
        {
            if (FlashClass.EnumAllClasses().Where(fc => fc.IsClassSelected).
                Any(fc => fc.ClassID >= Configure.OnchipClassNo))
            {
                writer.WriteLine(";--------------------------------------------------------");
                writer.WriteLine(";Erase All DataFlash Parameters");
                writer.WriteLine(";--------------------------------------------------------");
                writer.WriteLine("W: AA 00 94 00");
                writer.WriteLine("X: 200");
            }
            var classList = FlashClass.ClassDict.
                                Where(dict => dict.Value.IsClassSelected).
                                OrderBy(dict => dict.Key).
                                Select(dict => dict.Value);
            var totalCnt = classList.Count();
            Boolean retvalSingle = true;
            foreach (var classItem in classList)
            {
                // Each iteration overwrites retvalSingle, so the value returned is that of the
                // last class in the list.
                retvalSingle = classItem.WriteClassToFSFile(ChannelIndex, writer);
            }

            // Taken before the selection and buffers are cleared below.
            ChecksumAndCrc = FlashClass.AFIChecksum.Value;


            FlashClass.ClrAllClassSelectedAndBuffer();

            return retvalSingle;
        }
        /// <summary>
        /// Same export as the script writer, but in the command-file syntax, with the erase step as
        /// a start/stop write followed by a 200 ms delay line.
        /// </summary>
        protected override Boolean Write_Selected_Class_To_Comm_File_1(Int32 ChannelIndex, StreamWriter writer, ref ushort ChecksumAndCrc)
        {
            if (FlashClass.EnumAllClasses().Where(fc => fc.IsClassSelected).
                Any(fc => fc.ClassID >= Configure.OnchipClassNo))
            {
                writer.WriteLine("/*--------------------------------------------------------*/");
                writer.WriteLine("/*----------------  Erase Cell Model  --------------------*/");
                writer.WriteLine("/*--------------------------------------------------------*/");
                writer.WriteLine("Write: Start 0xAA 0x00 0x94 0x00 Stop");
                writer.WriteLine("Delay: 200ms");

            }
            var classList = FlashClass.ClassDict.
                                Where(dict => dict.Value.IsClassSelected).
                                OrderBy(dict => dict.Key).
                                Select(dict => dict.Value);
            var totalCnt = classList.Count();
            Boolean retvalSingle = true;
            foreach (var classItem in classList)
            {
                retvalSingle = classItem.WriteClassToCommFile(ChannelIndex, writer);
            }

            ChecksumAndCrc = FlashClass.AFIChecksum.Value;


            FlashClass.ClrAllClassSelectedAndBuffer();
            return retvalSingle;
        }
        #endregion

        #region Factory
        /// <summary>
        /// Registers every class of this chip: plain classes, then four sealed classes each with a
        /// per-byte key table, then the unsealed twins of those sealed classes. Key entry n is the
        /// chip address of byte n XOR a class constant, and that constant is a fixed byte XOR the
        /// class ID.
        /// </summary>
        public static void Factory()
        {
            // Resets the running hub length before any class is added.
            FlashClassItem.SetHubTotalLength(0);      //Clear HubTotalLen

            #region Add Normal Class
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
            #endregion

            #region AlgorithmData0
            ushort ClassID = 0x007B;

            // For 0x007B the constant is 0x63 ^ 0x7B = 0x18, so entry 0 is 0x0300 ^ 0x18 = 0x0318,
            // and SealByte uses only its low byte 0x18.
            int BaseAddr = 0x0300,
            Ky = 0x63 ^ (int)ClassID;
            // The 96 bytes span three 32-byte address runs starting at 0x0300, 0x0400 and 0x0180;
            // entry 32, for example, is 0x0400 ^ 0x18 = 0x0418.
            int[] KyArray = new int[96];
            for (Int32 cnt = 0; cnt < 32; cnt++)
            {
                KyArray[cnt] = (Int32)((BaseAddr) ^ (Ky));
                BaseAddr++;
            }
            BaseAddr = 0x0400;
            for (Int32 cnt = 32; cnt < 64; cnt++)
            {
                KyArray[cnt] = (Int32)((BaseAddr) ^ (Ky));
                BaseAddr++;
            }

            BaseAddr = 0x0180;
            for (Int32 cnt = 64; cnt < 96; cnt++)
            {
                KyArray[cnt] = (Int32)((BaseAddr) ^ (Ky));
                BaseAddr++;
            }
            // Chip address 0x0300 and length 96 match the unsealed twin 0x0058.
            FlashClass.AddClass(ClassID, Create("AlgorithmData0", ClassID, 96,
                    ClassTypes.Sealed002,
                    USB_Flash.Create(USBR_002.ReadFlashClass, USBW_002.WriteFlashClass),
                    0x0300, KyArray));
            #endregion

            #region AlarmData
            ClassID = 0x00E0;
            BaseAddr = 0xF800;
            // For 0x00E0 the constant is 0x7A ^ 0xE0 = 0x9A, so entry 0 is 0xF800 ^ 0x9A = 0xF89A.
            Ky = 0x7A ^ (int)ClassID;
            KyArray = new int[252];
            for (int cnt = 0; cnt < KyArray.Length; cnt++)
            {
                KyArray[cnt] = (int)((BaseAddr) ^ (Ky));
                BaseAddr++;
            }
            // These sealed classes pass a null chip address, unlike 0x007B.
            FlashClass.AddClass(ClassID, Create("AlgorithmData24", ClassID, 252,
                    ClassTypes.Sealed002,
                    USB_Flash.Create(USBR_002.ReadFlashClass, USBW_002.WriteFlashClass),
                    null, KyArray));
            #endregion

            #region Dash
            ClassID = 0x00E1;
            // Starts 252 bytes after the previous group (0xF800 + 0xFC = 0xF8FC), so the four
            // groups cover 0xF800 to 0xFBEF without gaps.
            BaseAddr = 0xF8FC;
            Ky = 0x7A ^ (int)ClassID;
            KyArray = new int[252];
            for (int cnt = 0; cnt < KyArray.Length; cnt++)
            {
                KyArray[cnt] = (int)((BaseAddr) ^ (Ky));
                BaseAddr++;
            }
            FlashClass.AddClass(ClassID, Create("AlgorithmData87", ClassID, 252,
                    ClassTypes.Sealed002,
                    USB_Flash.Create(USBR_002.ReadFlashClass, USBW_002.WriteFlashClass),
                    null, KyArray));
            #endregion

            #region FET Data
            ClassID = 0x00E2;
            BaseAddr = 0xF9F8;
            Ky = 0x7A ^ (int)ClassID;
            KyArray = new int[252];
            for (int cnt = 0; cnt < KyArray.Length; cnt++)
            {
                KyArray[cnt] = (int)((BaseAddr) ^ (Ky));
                BaseAddr++;
            }
            FlashClass.AddClass(ClassID, Create("AlgorithmData150", ClassID, 252,
                    ClassTypes.Sealed002,
                    USB_Flash.Create(USBR_002.ReadFlashClass, USBW_002.WriteFlashClass),
                    null, KyArray));
            #endregion
            #region New FW Data
            ClassID = 0x00E3;
            BaseAddr = 0xFAF4;
            Ky = 0x7A ^ (int)ClassID;
            KyArray = new int[252];
            for (int cnt = 0; cnt < KyArray.Length; cnt++)
            {
                KyArray[cnt] = (int)((BaseAddr) ^ (Ky));
                BaseAddr++;
            }
            FlashClass.AddClass(ClassID, Create("AlgorithmData213", ClassID, 252,
                    ClassTypes.Sealed002,
                    USB_Flash.Create(USBR_002.ReadFlashClass, USBW_002.WriteFlashClass),
                    null, KyArray));
            #endregion

            #region Add UnSealed Class
            // Each unsealed twin has the same length and chip address as its sealed partner, no
            // USB handler and no key table; these IDs are the values of Dict_AFI2UFI.
            FlashClass.AddClass(0x0058, Create("Cell0 R_a flag", 0x0058, 96, ClassTypes.Unsealed002, null, 0x0300, null));
            FlashClass.AddClass(0x00F8, Create("Onchip Config 0", 0x00F8, 252, ClassTypes.Unsealed002, null, 0xF800, null));
            FlashClass.AddClass(0x00F9, Create("Onchip Config 1", 0x00F9, 252, ClassTypes.Unsealed002, null, 0xF8FC, null));
            FlashClass.AddClass(0x00FA, Create("Onchip Config 2", 0x00FA, 252, ClassTypes.Unsealed002, null, 0xF9F8, null));
            FlashClass.AddClass(0x00FB, Create("Onchip Config 3", 0x00FB, 252, ClassTypes.Unsealed002, null, 0xFAF4, null));
            #endregion
        }
        #endregion

        #region Protected Method
        /// <summary>
        /// Maps an unsealed class address to its sealed partner with the same offset, so class
        /// 0x00F8 offset 5 becomes 0x00E0 offset 5; any other ID yields the -1/-1 sentinel with
        /// type Normal.
        /// </summary>
        protected override ClassUnit GetAFIAddress_1(ClassUnit ufi)
        {
            if (!Dict_AFI2UFI.Values.Contains((UInt16)ufi.classID))
            {
                return new ClassUnit
                {
                    classID = -1,
                    offset = -1,
                    classType = ClassTypes.Normal,
                };
            }

            return new ClassUnit
            {
                classType = ClassTypes.Sealed002,
                classID = Dict_AFI2UFI.First(e => e.Value == (UInt16)ufi.classID).Key,
                offset = ufi.offset,
            };
        }

        /// <summary>
        /// Maps a sealed class address to its unsealed partner with the same offset; unmapped IDs
        /// yield the same -1/-1 Normal sentinel.
        /// </summary>
        protected override ClassUnit GetUFIAddress_1(ClassUnit afi)
        {
            if (!Dict_AFI2UFI.ContainsKey((UInt16)afi.classID))
            {
                return new ClassUnit
                {
                    classID = -1,
                    offset = -1,
                    classType = ClassTypes.Normal,
                };
            }

            return new ClassUnit
            {
                classType = ClassTypes.Unsealed002,
                classID = Dict_AFI2UFI[(UInt16)afi.classID],
                offset = afi.offset,
            };
        }

        protected override ClassRegion GetClassRegion_1(Int32 classID)
        {
            // The region depends only on comparing the ID with Configure.OnchipClassNo.
            return classID >= Configure.OnchipClassNo ? ClassRegion.Onchip : ClassRegion.Normal;
        }

        protected override ClassRegion GetClassRegion_1(UInt16? classID)
        {
            // A null ID becomes -1 and is then compared like any other ID.
            return GetClassRegion_1(classID ?? -1);
        }

        /// <summary>
        /// True only for items in class 0xE0 or 0xE1 whose name starts with "Dummy_Fill_"; items in
        /// classes 0xE2 and 0xE3 never qualify.
        /// </summary>
        protected override Boolean IsDummyClear_1(FlashDataListItem fItem)
        {
            var classID = fItem.GetClassID();
            if (classID != 0xE0 && classID != 0xE1)
                return false;
            return fItem.Name.StartsWith("Dummy_Fill_");
        }
        #endregion
    }
    #endregion
}
