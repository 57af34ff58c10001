/*
 * Registers a fixed table of data-flash classes for this gauge, each keyed by its start address,
 * and links every Sealed002 class to a mirror class keyed 0x2000 higher whose bytes are a
 * per-address scrambled copy. The overrides move classes between the shared FlashClass.ClassDict
 * buffers and the chip through Communicator, in pages of up to 32 bytes. Each page is addressed
 * through registers 0x61, 0x3E and 0x3F, carries data through 0x40 and a checksum through 0x60,
 * and is verified by comparing control command 0x75 with a locally computed page checksum. The
 * rewrite sequences disable scan mode, unseal if needed, write, send 0x55FF, verify, and in a
 * finally block clear class statuses and re-enable scan mode. Factory must populate ClassDict
 * before the constructor builds the sealed-to-mirror maps, so the constructor calls it first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Collections;
using System.IO;
using Fennovel.BP.SmartBattery.Gauge;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.MetaData
{
    // FlashClass_SH366003
    class FlashClass_SH366003 : FlashClass
    {

        #region -- const definition --

        #region -- Class Address --
        /// <summary>
        /// Added to a sealed class ID to form its mirror class key and ClassDict entry, e.g. 0x4200
        /// + 0x2000 = 0x6200.
        /// </summary>
        public const ushort UFIOffset = 0x2000;

        /// <summary>
        /// Each class ID is the class's start address and also its ClassDict key. The trailing
        /// comments in Factory repeat these addresses in decimal, e.g. 0x4000 = 16384.
        /// </summary>
        public const ushort SUBCLASS0ADDR = 0x4000;
        public const ushort SUBCLASS1ADDR = 0x4016;
        public const ushort SUBCLASS2ADDR = 0x4029;
        public const ushort SUBCLASS4ADDR = 0x403D;
        public const ushort SUBCLASS16ADDR = 0x404D;
        public const ushort SUBCLASS19ADDR = 0x4063;
        public const ushort SUBCLASS20ADDR = 0x4069;
        public const ushort SUBCLASS32ADDR = 0x406A;
        public const ushort SUBCLASS33ADDR = 0x4078;
        public const ushort SUBCLASS34ADDR = 0x407C;
        public const ushort SUBCLASS36ADDR = 0x40A6;
        public const ushort SUBCLASS37ADDR = 0x40B3;
        public const ushort SUBCLASS48ADDR = 0x40BD;
        public const ushort SUBCLASS49ADDR = 0x40FF;
        public const ushort SUBCLASS52ADDR = 0x4282;
        public const ushort SUBCLASS58ADDR = 0x4259;
        public const ushort SUBCLASS59ADDR = 0x427A;
        public const ushort SUBCLASS64ADDR = 0x4107;
        public const ushort SUBCLASS68ADDR = 0x4115;

        /// <summary>
        /// These addresses belong to the Sealed002 classes and the classes registered next to them.
        /// Factory registers all classes in ascending address order rather than by the number in
        /// the name.
        /// </summary>
        public const ushort SUBCLASS77ADDR = 0x46DE;
        public const ushort SUBCLASS78ADDR = 0x473B;
        public const ushort SUBCLASS79ADDR = 0x47B8;
        public const ushort SUBCLASS80ADDR = 0x443E;
        public const ushort SUBCLASS81ADDR = 0x4448;
        public const ushort SUBCLASS82ADDR = 0x423E;
        public const ushort SUBCLASS83ADDR = 0x4600;
        public const ushort SUBCLASS84ADDR = 0x4652;
        public const ushort SUBCLASS85ADDR = 0x46A2;
        public const ushort SUBCLASS86ADDR = 0x46C0;
        public const ushort SUBCLASS88ADDR = 0x4200;	
        public const ushort SUBCLASS89ADDR = 0x421F;
        public const ushort SUBCLASS90ADDR = 0x4243;
        public const ushort SUBCLASS92ADDR = 0x4400;
        public const ushort SUBCLASS93ADDR = 0x441F;
        public const ushort SUBCLASS96ADDR = 0x4455;

        public const ushort SUBCLASS104ADDR = 0x47CC;		
        public const ushort SUBCLASS107ADDR = 0x47E0;

        public const ushort SUBCLASS112ADDR = 0x412A;	
        #endregion
        #region -- Class Length --		
        /// <summary>
        /// Byte length of each class buffer. A class usually ends where the next one starts: 0x4000
        /// + 22 = 0x4016, which is SUBCLASS1ADDR.
        /// </summary>
        public const ushort SUB0LENGTH = 22;
        public const ushort SUB1LENGTH = 19;
        public const ushort SUB2LENGTH = 20;
        public const ushort SUB4LENGTH = 16;
        public const ushort SUB16LENGTH = 22;
        public const ushort SUB19LENGTH = 6;		
        public const ushort SUB20LENGTH = 1;
        public const ushort SUB32LENGTH = 14;
        public const ushort SUB33LENGTH = 4;
        public const ushort SUB34LENGTH = 42;
        public const ushort SUB36LENGTH = 13;
        public const ushort SUB37LENGTH = 10;
        public const ushort SUB48LENGTH = 66;
        public const ushort SUB49LENGTH = 8;
        public const ushort SUB52LENGTH = 76;
        public const ushort SUB58LENGTH = 33;
        public const ushort SUB59LENGTH = 6;
        public const ushort SUB64LENGTH = 14;
        public const ushort SUB68LENGTH= 20;
        public const ushort SUB77LENGTH = 93;
        public const ushort SUB78LENGTH = 125;
        public const ushort SUB79LENGTH = 20;
        public const ushort SUB80LENGTH = 10;
        public const ushort SUB81LENGTH = 13;
        public const ushort SUB82LENGTH = 5;
        public const ushort SUB83LENGTH = 82;
        public const ushort SUB84LENGTH = 80;
        public const ushort SUB85LENGTH = 30;
        public const ushort SUB86LENGTH = 30;

        public const ushort SUB88LENGTH = 31;
        /// <summary>
        /// Classes 89, 92 and 93 share the 31-byte length of class 88; for example 0x4200 + 31 =
        /// 0x421F, which is SUBCLASS89ADDR.
        /// </summary>
        public const ushort SUB89LENGTH = SUB88LENGTH;
        public const ushort SUB90LENGTH = 22;
        public const ushort SUB92LENGTH = SUB88LENGTH;
        public const ushort SUB93LENGTH = SUB88LENGTH;
        public const ushort SUB96LENGTH = 48;
        public const ushort SUB104LENGTH = 20;
        public const ushort SUB107LENGTH = 2;
        public const ushort SUB112LENGTH = 40;
        #endregion
        #endregion

        #region -- Private ID / HiLo / GetSeal / GetUnseal --
        /// <summary>
        /// Maps a sealed class ID to its mirror key by adding UFIOffset, e.g. 0x4600 becomes
        /// 0x6600. Casting a null argument to ushort throws InvalidOperationException.
        /// </summary>
        private ushort GetUnsealClassID(ushort? sealClassID)
        {
            return (ushort)(UFIOffset + (ushort)(sealClassID));
        }

        private ushort GetSealClassID(ushort? unsealClassID)
        {
            return (ushort)(UFIOffset + (ushort)(unsealClassID));
        }
        #endregion

        /// <summary>
        /// Builds the two lookup maps between sealed class IDs and mirror IDs after Factory has
        /// registered every class. Dictionary.Add throws if the same sealed ID appears twice in the
        /// enumeration.
        /// </summary>
        public FlashClass_SH366003()
        {
            Factory();
            this.Dict_AFI2UFI = new Dictionary<ushort, ushort>();
            this.Dict_UFI2AFI = new Dictionary<ushort, ushort>();

            // Only Sealed002 entries get map pairs; mirror classes (Unsealed002) and plain classes
            // stay out of both dictionaries.
            List<FlashClassItem> sealedClasses = FlashClass.EnumAllClasses().Where(fc => fc.ClassType == ClassTypes.Sealed002).ToList();

            foreach (FlashClassItem cItem in sealedClasses)
            {
                // Each pair is stored in both directions, e.g. 0x4200→0x6200 in Dict_AFI2UFI and
                // 0x6200→0x4200 in Dict_UFI2AFI.
                Dict_AFI2UFI.Add((ushort)cItem.ClassID, (ushort)(UFIOffset + (ushort)cItem.ClassID));
                Dict_UFI2AFI.Add((ushort)(UFIOffset + (ushort)cItem.ClassID), (ushort)cItem.ClassID);
            }
        }

        /// <summary>
        /// Builds a class item that uses the read and write handlers from USB.Create. This overload
        /// passes no class type and is used for the plain classes in Factory.
        /// </summary>
        private static FlashClassItem Create(string className, ushort classID, ushort classLen)
        {
            return FlashClassItem.Create(className, classID, classLen, USB.Create(USBR_003.ReadFlashClass, USBW_003.WriteFlashClass));
        }

        /// <summary>
        /// Same as the overload above, but with an explicit class type; Factory uses it for the
        /// Sealed002 and Unsealed002 entries.
        /// </summary>
        private static FlashClassItem Create(string className, ushort classID, ushort classLen, ClassTypes classType)
        {
            return FlashClassItem.Create(className, classID, classLen, classType, USB.Create(USBR_003.ReadFlashClass, USBW_003.WriteFlashClass));
        }

        /// <summary>
        /// Asks the chip for its checksum by writing word 0x0046 to register 0, waiting one second,
        /// then reading four bytes from 0x3E. The result is always a value, never null, and is 0
        /// when the echo does not match.
        /// </summary>
        protected override ushort? CalAFIChecksum()
        {
            ushort ChecksumAfi = 0;
            byte[] buffer = new byte[4];
            Communicator.WriteWord(0, 0x0046);
            //waith device ready
            Thread.Sleep(1000);
            Communicator.ReadBuffer(0x3E, 0x04);
            buffer = Communicator.GetBuffer();

            // The first two bytes must echo 0x0046 as little-endian (0x46, 0x00); otherwise the
            // reply is ignored.
            if (BitConverter.ToUInt16(buffer.ToArray(), 0) == 0x0046)
            {
                // Bytes 2 and 3 form a little-endian word: for the reply {0x46, 0x00, 0x34, 0x12}
                // the result is 0x12 * 256 + 0x34 = 0x1234.
                ChecksumAfi = (ushort)(buffer[3] * 256);
                ChecksumAfi += buffer[2];
            }

            return ChecksumAfi;
        }


        /// <summary>
        /// Reads a 16-bit status through control command 0x0054 and reports true when bit 8 (mask
        /// 0x100) is set. For example, 0x0180 gives true and 0x0080 gives false.
        /// </summary>
        protected override Boolean IsDeviceSealed_1()
        {
            // Check the CONTROL_STATUS break
            Communicator.RW_ControlCMD(0x0054);
            ushort controlStatus = Communicator.GetDualByte();
            if ((controlStatus & 0x100) != 0)
                return (true);

            return (false);
        }


        /// <summary>
        /// Sends words 0x0095 and 0x55FF to register 0, then waits 1.5 s. It reads two values
        /// through control commands 0x0073 and 0x0072, resets with word 0x41 and waits again. It
        /// then returns a multi-line report with a pass or fail line and both checksums as four hex
        /// digits.
        /// </summary>
        protected override string AfterWriteAFI_1()
        {
            SetProChipFlash("Waiting for device operation...");
            Communicator.WriteWord(0x00, 0x0095);
            Communicator.WriteWord(0x00, 0x55FF);
            // The expected checksum is taken before the delay and the chip reads so it can be
            // compared with the 0x0072 result below.
            ushort checksumAfi = (ushort)AFIChecksum;

            Util.Delay(TimeSpan.FromSeconds(1.5));

            Communicator.RW_ControlCMD(0x0073);
            ushort PF_State = Communicator.GetDualByte(); //read PF_State

            Communicator.RW_ControlCMD(0x0072);
            ushort checksumFF = Communicator.GetDualByte(); //read Real ChecksumAfi

            SetProChipFlash("Reseting device...");
            Communicator.WriteWord(0x00, 0x41);
            Util.Delay(TimeSpan.FromSeconds(1.5));

            StringBuilder result = new StringBuilder();
            // Success needs both conditions: the 0x0072 value must equal the expected checksum,
            // and the 0x0073 value must be exactly zero.
            if ((checksumFF == checksumAfi) && (PF_State == 0))
                result.Append("AFI Write Success!\n");
            else
                result.Append("AFI Write Fail!\n");

            result.Append("AFI Checksum is 0x" + checksumAfi.ToString("X4") + "\n");
            result.Append("Chip Checksum is 0x" + checksumFF.ToString("X4") + "\n");
            return result.ToString();
        }

        #region -- Key Encryption / Decryption --
        /// <summary>
        /// Scrambles one byte: applies RotShiftRight(3) and then XORs with the low byte of the
        /// address. UnsealByte undoes these steps in the reverse order. Because (byte)addr keeps
        /// only 8 bits, addresses 0x4201 and 0x4301 use the same key byte, 0x01.
        /// </summary>
        private byte SealByte(int value, int addr)
        {
            return ((byte)(((byte)value).RotShiftRight(3) ^ (byte)(addr)));
        }

        /// <summary>
        /// Inverse of SealByte: XOR with the address low byte first, then RotShiftLeft(3).
        /// </summary>
        private byte UnsealByte(int value, int addr)
        {
            return (((byte)(value ^ (byte)addr)).RotShiftLeft(3));
        }

        /// <summary>
        /// For every Sealed002 class, copies its buffer, unscrambles each byte keyed by the sealed
        /// address plus its index, and stores the result in the mirror class. Any exception, such
        /// as a missing mirror key, is printed to the console and ends the loop, so later classes
        /// keep their old mirror contents.
        /// </summary>
        protected override void ConvertAFItoUFI()
        {
            try
            {
                foreach (var @class in FlashClass.ClassDict.Where(x => x.Value.ClassType == ClassTypes.Sealed002).Select(x => x.Value))
                {
                    byte[] buf = new byte[@class.GetClassLength()];
                    Array.Copy(@class.GetClassBuffer(), buf, buf.Length);

                    // The key uses the sealed class address, not the mirror address, so SealByte
                    // in ConvertUFItoAFI reverses this exactly.
                    for (int i = 0; i < @class.ClassLen; i++)
                    {
                        // For example, byte 5 of class 0x4200 uses address 0x4205, so its XOR key
                        // is 0x05.
                        int realAddr = @class.ClassID.Value + i;
                        buf[i] = UnsealByte(buf[i], realAddr);
                    }

                    // The mirror lookup throws KeyNotFoundException unless Factory registered the
                    // mirror at the sealed ID + 0x2000.
                    FlashClassItem classUnseal = FlashClass.ClassDict[GetUnsealClassID(@class.ClassID)];
                    classUnseal.SetClassBuffer(ref buf);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The reverse of ConvertAFItoUFI: reads each mirror buffer, scrambles it byte by byte with
        /// the sealed addresses, and writes the result back into the sealed class. The copy length
        /// comes from the sealed class, so each mirror buffer must be at least that long or
        /// Array.Copy throws. Errors are printed and stop the loop.
        /// </summary>
        protected override void ConvertUFItoAFI()
        {
            try
            {
                foreach (var @class in FlashClass.ClassDict.Where(x => x.Value.ClassType == ClassTypes.Sealed002).Select(x => x.Value))
                {
                    FlashClassItem classUnseal = FlashClass.ClassDict[GetUnsealClassID(@class.ClassID)];
                    byte[] buf = new byte[@class.GetClassLength()];
                    Array.Copy(classUnseal.GetClassBuffer(), buf, buf.Length);

                    for (int i = 0; i < @class.ClassLen; i++)
                    {
                        int realAddr = @class.ClassID.Value + i;
                        buf[i] = SealByte(buf[i], realAddr);
                    }

                    @class.SetClassBuffer(ref buf);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Writes the selected bytes of one class in pages of up to 32 bytes, numbered from 0. For
        /// each page it writes 0x00 to 0x61, the class ID to 0x3E and the page index to 0x3F, then
        /// the data to 0x40 and a checksum to 0x60. Any failed bus call returns false at once, and
        /// pages already written stay written.
        /// </summary>
        protected override bool WriteSingleClass_SelectedOffset_1(int channelIndex, FlashClassItem fclass, ProgressNotify progress = null)
        {
            ushort i = 0;
            Int32 classLength, Start_ofst;
            byte[] buffer = new byte[32];
            byte[] classbuf = fclass.GetClassBuffer();

            classLength = (int)(fclass.GetClassLength());
            Start_ofst = 0;
            // Page split example: an 82-byte class gives pages of 32, 32 and 18 bytes at offsets
            // 0, 32 and 64 with indices 0, 1 and 2. classLength then reaches -14 and the loop
            // ends.
            for (; classLength > 0; i++, Start_ofst += 32, classLength -= 32)
            {
                Int32 ReadWriteLength = Math.Min(32, classLength);
                // Pages with no selected byte are skipped; i still advances, so later pages keep
                // their true index.
                if (fclass.Bitwise_Select.IsAllClear(Start_ofst, ReadWriteLength)) continue;
                bool isAllSelected = fclass.Bitwise_Select.IsAllSet(Start_ofst, ReadWriteLength);

                // For a fully selected on-chip page, the page is skipped when every byte passed
                // through SealByte with its ShuffleTable entry as the key comes out zero.
                if (IsOnchipClass(fclass.ClassID) && isAllSelected)
                {
                    bool isSkip = true;
                    for (int j = Start_ofst; j < Start_ofst + ReadWriteLength; j++)
                    {
                        if (SealByte(classbuf[j], fclass.ShuffleTable[j]) != 0)
                        {
                            isSkip = false; break;
                        }
                    }
                    if (isSkip) continue;
                }

                if (!Communicator.WriteByte(channelIndex, 0x61, 0x00))
                    return false;
                Thread.Sleep(2);
                // Only the low 8 bits of the class ID are sent, e.g. 0x404D goes out as 0x4D.
                if (!Communicator.WriteByte(channelIndex, 0x3E, (byte)fclass.ClassID))
                    return false;
                Thread.Sleep(2);
                if (!Communicator.WriteByte(channelIndex, 0x3F, (byte)i))
                    return false;
                Thread.Sleep(5);

                // When every byte is selected, the page is written entirely from the class buffer,
                // so the chip is not read first.
                if (isAllSelected)
                {
                    Array.Resize(ref buffer, ReadWriteLength);
                }
                else
                {
                    // For a partial page, the current chip page is read first and its bytes are
                    // copied into the unselected positions of the class buffer. The page written
                    // back therefore keeps the chip's values wherever nothing was selected.
                    if (!Communicator.ReadBuffer(channelIndex, 0x40, ReadWriteLength))
                        return false;
                    buffer = Communicator.GetBuffer();

                    for (int j = 0; j < ReadWriteLength; j++)
                    {
                        if (!fclass.Bitwise_Select[Start_ofst + j])
                        {
                            fclass.SetClassBufferValue(Start_ofst + j, buffer[j]);
                        }
                    }
                    Thread.Sleep(2);
                }

                // Fills the outgoing page from the class buffer, which now holds both the selected
                // edits and the chip's bytes at unselected positions.
                Buffer.BlockCopy(fclass.GetClassBuffer(), Start_ofst, buffer, 0, ReadWriteLength);

                if (!Communicator.WriteBuffer(channelIndex, 0x40, buffer))
                    return false;
                // The checksum is 0xFF minus the byte sum modulo 256. For bytes 0x80 and 0x90 the
                // sum 0x110 wraps to 0x10, giving 0xEF.
                byte checksum = 0;
                for (int j = 0; j < ReadWriteLength; j++) checksum = (byte)(checksum + buffer[j]);
                checksum = (byte)(0xFF - checksum);

                Thread.Sleep(2);

                // The checksum goes to 0x60 only after the data has been written to 0x40.
                if (!Communicator.WriteByte(channelIndex, 0x60, checksum))
                    return false;
                Thread.Sleep(10);

                // Progress advances one step per page written; skipped pages do not count.
                if (progress != null)
                    progress.SetProgress(1);
            }

            return true;
        }

        /// <summary>
        /// Checks one class against the chip rather than reading its data. It selects each page
        /// with the same 0x61, 0x3E and 0x3F writes, gets a 16-bit value through control command
        /// 0x75, and compares it with GetPageChecksum over the matching buffer slice. The class
        /// buffer is never modified, and the first mismatch or bus failure returns false.
        /// </summary>
        protected override bool ReadSingleClass_SelectedOffset_1(int channelIndex, FlashClassItem fclass, ProgressNotify progress = null)
        {
            ushort i = 0;
            Int32 classLength, Start_ofst;
            byte[] buffer = new byte[32];

            classLength = (int)(fclass.GetClassLength());
            Start_ofst = 0;
            for (; classLength > 0; i++, Start_ofst += 32, classLength -= 32)
            {
                Int32 ReadWriteLength = Math.Min(32, classLength);
                if (fclass.Bitwise_Select.IsAllClear(Start_ofst, ReadWriteLength)) continue;

                if (!Communicator.WriteByte(channelIndex, 0x61, 0x00)) return false;
                Thread.Sleep(2);
                if (!Communicator.WriteByte(channelIndex, 0x3E, (byte)fclass.ClassID))
                    return false;
                Thread.Sleep(2);
                if (!Communicator.WriteByte(channelIndex, 0x3F, (byte)i))
                    return false;
                Thread.Sleep(5);

                ushort? tmp_checksum = fclass.GetPageChecksum(Start_ofst, ReadWriteLength);
                if (!Communicator.RW_ControlCMD(channelIndex, 0x75, out ushort checksum2))
                    return false;

                // If the local checksum is null, the comparison with a non-null value is unequal,
                // so the method returns false.
                if (tmp_checksum != checksum2)
                {
                    return false;
                }
                Thread.Sleep(2);

                if (progress != null)
                    progress.SetProgress(1);
            }

            return true;
        }

        /// <summary>
        /// Checks one manufacturer block the same way as a class page, but selects it by writing
        /// 0x01 to 0x61 and the block index to 0x3F, with no class ID. A block with null Data
        /// returns false before any bus traffic.
        /// </summary>
        protected override bool ReadSingleManuBlock_1(int channelIndex, ManuBlockUnit block, ProgressNotify progress = null)
        {
            if (block.Data == null)
                return false;

            if (!Communicator.WriteByte(channelIndex, 0x61, 0x01)) return false;
            Thread.Sleep(2);
            if (!Communicator.WriteByte(channelIndex, 0x3F, (byte)block.Index)) return false;
            Thread.Sleep(5);

            // The local checksum always covers the first 32 bytes of block.Data.
            ushort? ByteChecksum = FlashClassItem.GetPageChecksum(block.Data, 0, 32);
            if (!Communicator.RW_ControlCMD(channelIndex, 0x75, out ushort ptrChecksum))
                return false;

            if (ByteChecksum != ptrChecksum)
            {
                return false;
            }
            Thread.Sleep(2);

            if (progress != null)
                progress.SetProgress(1);

            return true;
        }

        #region ---- Mass Production Rewrite ----
        /// <summary>
        /// Rewrites the selected classes and verifies them, reporting through statusNotify and
        /// proBar. The sequence is: probe the chip, unseal if needed, write every selected class,
        /// send 0x55FF and wait 0.5 s, then check every class. The finally block clears class
        /// statuses, re-seals with word 0x0020 only if the chip was sealed at the start, and
        /// re-enables scan mode on every exit path.
        /// </summary>
        protected Boolean MassProductionRewrite_2(int channelIndex, bool isITEnable = false, Action<string> statusNotify = null, ProgressBarDelegate<long> proBar = null)
        {
            Boolean IsSealOpen = false;
            Boolean IsTransSuccess = false;
            int proLen = 0, proIndex = 0;

            // Shared failure exit: reports "Fail!" and returns false; the finally block still runs
            // afterwards.
            Boolean ExitFalse()
            {
                statusNotify?.Invoke("Fail!");
                return false;
            }

            try
            {
                // Disable Scan Mode, If in the Scan Mode
                SetScanEnable(channelIndex, false);
                // Writing word 0x0000 to register 0 serves as the connection probe here.
                if (!Communicator.WriteWord(channelIndex, 0x00, 0x0000))
                {
                    statusNotify?.Invoke("Fail!");
                    return false;
                }

                int selectedCount = FlashClass.ClassDict.Count(dict => dict.Value.IsClassSelected);
                // With nothing selected, the method reports success without touching the device.
                if (selectedCount == 0)
                {
                    statusNotify?.Invoke("Success!");
                    return true;
                }

                // Progress units: one per write, three for the 0.5 s wait, one per check. For 4
                // selected classes this gives 3 + 8 = 11, and the unseal step adds one to both the
                // index and the length.
                proLen = 3 + selectedCount * 2;

                #region --- Step 1 Check Device Sealed, if Device Sealed, Try Unseal ---
                //  Check whether chip is seal or not
                statusNotify?.Invoke("Preparing...");
                proBar?.Invoke(0, 100);
                // Records whether the chip was sealed on entry; the finally block uses this to
                // decide whether to re-seal.
                IsSealOpen = Communicator.IsChipSealed(channelIndex);     
                if (IsSealOpen)
                {
                    IsTransSuccess = Communicator.UnsealChip(channelIndex);
                    proBar?.Invoke(++proIndex, ++proLen);
                    if (!IsTransSuccess) return ExitFalse();
                    // If the chip still reports sealed after the unseal attempt, the rewrite
                    // stops.
                    IsTransSuccess = Communicator.IsChipSealed(channelIndex);
                    if (IsTransSuccess) return ExitFalse();
                }
                #endregion

                #region --- Step 2 Write Selected Class to Device---
                IEnumerable<Nullable<ushort>> selectedIDs = FlashClass.EnumAllClasses().Where(fc => fc.IsClassSelected).Select(fc => fc.ClassID);
                // Word 0x0094 and a 50 ms pause are sent once, before any writes, when any
                // selected ID is at or above Configure.OnchipClassNo. The comm-file writer records
                // the same word in its script.
                if (selectedIDs.Any(id => id >= Configure.OnchipClassNo))
                {
                    Communicator.WriteWord(channelIndex, 0x00, 0x0094);
                    Thread.Sleep(50);
                }

                // Classes are written in ClassDict enumeration order; the first failure aborts the
                // rest.
                foreach (FlashClassItem fclass in FlashClass.ClassDict.Where(dict => dict.Value.IsClassSelected).Select(class1=>class1.Value))
                {
                    statusNotify?.Invoke($"Write class {fclass.ClassID}");

                    IsTransSuccess = FlashClass.WriteSingleClass_SelectedOffset(channelIndex, fclass);
                    proBar?.Invoke(++proIndex, proLen);
                    if (!IsTransSuccess) return ExitFalse();
                }
                #endregion
                
                #region --- Step 3 Firmware Reorganize Data Flash (need 0.5s) ---   
                statusNotify?.Invoke($"Wait {0.5} second...");
                // Word 0x55FF is sent between the writes and the read-back, followed by a 500 ms
                // pause, and this step counts for three progress units.
                Communicator.WriteWord(channelIndex, 0x00, 0x55FF);
                Thread.Sleep(500);
                proBar?.Invoke(proIndex+=3, proLen);
                #endregion

                #region --- Step 4 Read Back Compare ---
                
                // Verifies each class with the page checksums from ReadSingleClass_SelectedOffset;
                // the first mismatch fails the whole rewrite.
                foreach (FlashClassItem fclass in FlashClass.ClassDict.Where(dict => dict.Value.IsClassSelected).Select(class1=>class1.Value))
                {
                    statusNotify?.Invoke($"Check class {fclass.ClassID}");

                    IsTransSuccess = FlashClass.ReadSingleClass_SelectedOffset(channelIndex, fclass);
                    proBar?.Invoke(++proIndex, proLen);
                    if (!IsTransSuccess) return ExitFalse();
                }
                
                #endregion

                if (!IsTransSuccess) return ExitFalse();

                statusNotify?.Invoke("Success!");
                proBar?.Invoke(100, 100);

                return IsTransSuccess;
            }
            finally
            {
                ClearAllClassStatus();

                #region --- Step 10 : Restore Original Seal Status ---
                if(IsSealOpen){
                    // The result of this write is only used to decide whether to pause; it cannot
                    // change the value already returned from the try block.
                    IsTransSuccess = Communicator.WriteWord(channelIndex, 0x00, 0x0020);
                    if(IsTransSuccess) Thread.Sleep(250);
                }
                #endregion

                //Enable Scan Mode
                SetScanEnable(channelIndex, true);
            }            
        }

        /// <summary>
        /// Like MassProductionRewrite_2, but the probe is a read of register 0. If any on-chip
        /// class is selected, every non-dummy on-chip class is selected too. All selected classes
        /// are first read from the chip, and progress counts pages through ProgressNotify. Apart
        /// from the probe failure, failures return false without a "Fail!" status, and the finally
        /// block only clears statuses and re-enables scan mode.
        /// </summary>
        protected override Boolean MassProductionRewrite_1(int channelIndex, bool isITEnable = false, Action<string> statusNotify = null, ProgressBarDelegate<long> proBar = null)
        {
            Boolean IsSealOpen = false;
            Boolean IsTransSuccess = false;

            try
            {
                // Disable Scan Mode, If in the Scan Mode
                SetScanEnable(channelIndex, false);
                if (!Communicator.ReadWord(channelIndex, 0x00, out ushort _)) // Check connection ability
                {
                    statusNotify?.Invoke("Fail!");
                    return false;
                }

                // All() is true on an empty dictionary, so an empty ClassDict also counts as
                // nothing selected and reports success.
                if (FlashClass.ClassDict.All(dict => !dict.Value.IsClassSelected))//check if all classdict is false
                {
                    #region -- Step 1 : Read Back Test --
                    statusNotify?.Invoke("Success!");
                    return true;
                    #endregion
                }

                #region --- Step 2 Check Device Sealed, if Device Sealed, Try Unseal ---
                //  Check whether chip is seal or not
                statusNotify?.Invoke("Diagnose chip...");
                proBar?.Invoke(0, 100);
                IsSealOpen = Communicator.IsChipSealed(channelIndex);
                if (IsSealOpen)
                {
                    IsTransSuccess = Communicator.UnsealChip(channelIndex);
                    if (!IsTransSuccess) return false;
                    IsTransSuccess = Communicator.IsChipSealed(channelIndex);
                    if (IsTransSuccess) return false;
                }
                #endregion

                #region --- Step 3 Read Out Chip Files to Flash Files ---
                // This query is deferred and runs again each time it is used below, for the Any
                // check and for the re-selection.
                var FilterdClassDict = FlashClass.EnumAllClasses().Where(
                    fc => fc.IsOnchip && !IsClassDummyFill((int)fc.ClassID)
                );
                bool isOnchipSelected = FilterdClassDict.Any(fc => fc.IsClassSelected);
                if (isOnchipSelected)// If FilterdClassDict have selected Class
                {
                    // Selecting one on-chip class pulls in all non-dummy on-chip classes, so they
                    // are written as a group.
                    FilterdClassDict.ForEvery(fc => fc.ClassStatus = ClassStatus.Selected);
                }

                // Deferred as well, so it is evaluated after the re-selection above and includes
                // the classes just promoted.
                IEnumerable<KeyValuePair<ushort, FlashClassItem>> selectedClass = FlashClass.ClassDict.Where(dict => dict.Value.IsClassSelected);

                // The progress length counts valid pages, matching the one step per page that the
                // page loops report.
                ProgressNotify prgPara = new ProgressNotify()
                {
                    Index = 0,
                    Length = selectedClass.Sum(fc => fc.Value.PageCount_Valid),
                    Probar = proBar
                };
                foreach (FlashClassItem fclass in selectedClass.Select(class1=>class1.Value))
                {
                    ReadSingleClass_FillSelectedOffset(channelIndex, fclass, prgPara);
                }
                #endregion

                #region --- Step 4 Write Chip Buffer From Flash Buffer ---
                // Word 0x0094 and a 50 ms pause are sent only when the on-chip group was selected,
                // and before any class write.
                if (isOnchipSelected)
                {
                    Communicator.WriteWord(channelIndex, (byte)0, 0x0094);
                    Thread.Sleep(50);
                }

                List<FlashClassItem> WriteList = selectedClass.Select(class1=>class1.Value).ToList();
                if (WriteList.Count == 0)
                {
                    IsTransSuccess = true;
                }
                else
                {
                    // Each phase restarts the progress bar at 0 and recomputes its length from the
                    // valid page count of the classes being written.
                    proBar?.Invoke(0, 100); prgPara.Index = 0;
                    prgPara.Length = WriteList.Sum(fc => fc.PageCount_Valid);
                    foreach (FlashClassItem fclass in WriteList)
                    {
                        statusNotify?.Invoke($"Write class {fclass.ClassID}");
                        IsTransSuccess = FlashClass.WriteSingleClass_SelectedOffset(channelIndex, fclass, prgPara);
                        if (!IsTransSuccess) return false;
                    }
                    #endregion

                    #region --- Step 5 Firmware Reorganize Data Flash (need 0.5s) ---
                    statusNotify?.Invoke($"Wait {0.5} second...");
                    // As in MassProductionRewrite_2, word 0x55FF and a 500 ms pause separate the
                    // writing phase from the verification phase.
                    Communicator.WriteWord(channelIndex, 0x00, 0x55FF);
                    Thread.Sleep(500);
                    #endregion

                    #region --- Step 6 Read Back Compare ---
                    // Verification reuses the page-count length from the write phase, since it
                    // walks the same pages.
                    proBar?.Invoke(0, 100); prgPara.Index = 0;
                    foreach (FlashClassItem fclass in WriteList)
                    {
                        statusNotify?.Invoke($"Check class {fclass.ClassID}");
                        IsTransSuccess = FlashClass.ReadSingleClass_SelectedOffset(channelIndex, fclass, prgPara);
                        if (!IsTransSuccess) return false;
                    }
                    if (!IsTransSuccess) return false;
                    #endregion
                }

                if (proBar != null) proBar(100, 100);
                return IsTransSuccess;
            }
            finally
            {
                ClearAllClassStatus();

                //Enable Scan Mode
                SetScanEnable(channelIndex, true);
            }
        }
        #endregion

        #region --- Rewrite Method 2 ---
        /// <summary>
        /// Writes the selected classes in ascending key order through WriteClassToChip, updating
        /// the progress bar before each class. If any class fails, the loop stops and the final
        /// word 0x45 is not sent. Scan mode is re-enabled, the bar is set to full and statuses are
        /// cleared whatever the outcome.
        /// </summary>
        protected override Boolean WriteSelectedClassFromChip1(int ChannelIndex, ProgressBarDelegate<long> setProgressBar)
        {
            SetScanEnable(ChannelIndex, false); //Disable Scan Mode, If in the Scan Mode (Check Communication Ability)

            var classes = FlashClass.ClassDict
                             .Where(dict => dict.Value.IsClassSelected)
                             .OrderBy(dict => dict.Key)
                             .Select(dict => dict.Value);
            int countInSelection = classes.Count();
            int originSelection = countInSelection;

            bool IsTransSuccess = true;
            // The do/while(false) lets break jump past the closing 0x45 write when a class fails.
            do
            {
                foreach (FlashClassItem flashClass in classes)
                {
                    if (setProgressBar != null)
                        setProgressBar(originSelection - (countInSelection--), originSelection);

                    IsTransSuccess = flashClass.WriteClassToChip(ChannelIndex);
                    if (!IsTransSuccess) { SetProChipFlash("Write DataFlash Fail"); break; }

                    SetProChipFlash("...Write DataFlash");
                    Thread.Sleep(10);
                }
                if (!IsTransSuccess) break;

                Communicator.WriteWord(ChannelIndex, 0x00, 0x45);
                SetProChipFlash("Write DataFlash Success");
            } while (false);
                        
            SetScanEnable(ChannelIndex, true); //Enable Scan Mode
            if (setProgressBar != null)
                setProgressBar(originSelection, originSelection);

            FlashClass.ClearAllClassStatus();
            return (IsTransSuccess);
        }
        #endregion


        #region --- Save to File ---

        /// <summary>
        /// Writes the selected classes to a text script in ascending key order through
        /// SH366003_WriteClassToFSFile. A three-line header is added first when any on-chip class
        /// is selected. Afterwards all selections and buffers are cleared, so a second call writes
        /// nothing unless classes are selected again.
        /// </summary>
        protected override Boolean Write_Selected_Class_To_FSFile_1(int ChannelIndex, StreamWriter writer, ref ushort ChecksumAndCrc)
        {
            if (FlashClass.EnumAllClasses().Where(fc => fc.IsClassSelected).Any(fc => fc.ClassID >= Configure.OnchipClassNo))
            {
                writer.WriteLine(";--------------------------------------------------------");
                writer.WriteLine(";Start Updating DataFlash Parameters");
                writer.WriteLine(";--------------------------------------------------------");
            }

            var classes = FlashClass.ClassDict
                               .Where(dict => dict.Value.IsClassSelected)
                               .OrderBy(dict => dict.Key)
                               .Select(dict => dict.Value);
            int countInSelection = classes.Count();
            int originSelection = countInSelection;

            Boolean IsTransSuccess = true;

            do
            {
                foreach (FlashClassItem flashClass in classes)
                    IsTransSuccess = flashClass.SH366003_WriteClassToFSFile(ChannelIndex, writer);
            } while (false);

            FlashClass.ClrAllClassSelectedAndBuffer();
            return (IsTransSuccess);
        }

        /// <summary>
        /// Writes the selected classes as bus-transaction text in ascending key order. When an
        /// on-chip class is selected, it first records the 0x94 command with a 200 ms delay,
        /// mirroring the 0x0094 word that the live rewrite paths send. It outputs the AFI checksum
        /// through ChecksumAndCrc and then clears all selections and buffers.
        /// </summary>
        protected override Boolean Write_Selected_Class_To_Comm_File_1(int ChannelIndex, StreamWriter writer, ref ushort ChecksumAndCrc)
        {
            if (FlashClass.EnumAllClasses().Where(fc => fc.IsClassSelected).Any(fc => fc.ClassID >= Configure.OnchipClassNo))
            {
                writer.WriteLine("/*--------------------------------------------------------*/");
                writer.WriteLine("/*----------------  Erase Cell Model  --------------------*/");
                writer.WriteLine("/*--------------------------------------------------------*/");
                writer.WriteLine("Write: Start 0xAA 0x00 0x94 0x00 Stop");
                writer.WriteLine("Delay: 200ms");
            }

            var classes = FlashClass.ClassDict
                               .Where(dict => dict.Value.IsClassSelected)
                               .OrderBy(dict => dict.Key)
                               .Select(dict => dict.Value);
            int countInSelection = classes.Count();
            int originSelection = countInSelection;

            bool IsTransSuccess = true;

            foreach (FlashClassItem flashClass in classes)
            {
                IsTransSuccess = flashClass.WriteClassToCommFile(ChannelIndex, writer);
            }

            // The checksum is copied after all classes have been written, and before
            // ClrAllClassSelectedAndBuffer runs.
            ChecksumAndCrc = (ushort)FlashClass.AFIChecksum;
            FlashClass.ClrAllClassSelectedAndBuffer();
            return (IsTransSuccess);
        }

        #endregion
        /// <summary>
        /// Maps each Sealed002 class ID to its mirror ID; both maps are filled only in the
        /// constructor.
        /// </summary>
        public Dictionary<ushort, ushort> Dict_AFI2UFI { get; }
        public Dictionary<ushort, ushort> Dict_UFI2AFI { get; }

        /// <summary>
        /// Registers every class in FlashClass.ClassDict: first the plain and Sealed002 classes in
        /// ascending address order, then one Unsealed002 mirror for each sealed class. The hub
        /// total length is set to 0 before any class is added. Each trailing comment gives the
        /// class length and its decimal start address.
        /// </summary>
        public static void Factory()
        {
            FlashClassItem.SetHubTotalLength(0);

            #region -- 32 Byte Class --
            FlashClass.AddClass(SUBCLASS0ADDR, Create("SUBCLASS0ADDR", (ushort)SUBCLASS0ADDR, (ushort)SUB0LENGTH));	//22 16384
            FlashClass.AddClass(SUBCLASS1ADDR, Create("SUBCLASS1ADDR", (ushort)SUBCLASS1ADDR, (ushort)SUB1LENGTH));	//19 16406
            FlashClass.AddClass(SUBCLASS2ADDR, Create("SUBCLASS2ADDR", (ushort)SUBCLASS2ADDR, (ushort)SUB2LENGTH));	//20	16425
            FlashClass.AddClass(SUBCLASS4ADDR, Create("SUBCLASS4ADDR", (ushort)SUBCLASS4ADDR, (ushort)SUB4LENGTH));	//16	16445
            FlashClass.AddClass(SUBCLASS16ADDR, Create("SUBCLASS16ADDR", (ushort)SUBCLASS16ADDR, (ushort)SUB16LENGTH));	//22	16461
            FlashClass.AddClass(SUBCLASS19ADDR, Create("SUBCLASS19ADDR", (ushort)SUBCLASS19ADDR, (ushort)SUB19LENGTH));	//6	16483
            FlashClass.AddClass(SUBCLASS20ADDR, Create("SUBCLASS20ADDR", (ushort)SUBCLASS20ADDR, (ushort)SUB20LENGTH));	//1	16489
            FlashClass.AddClass(SUBCLASS32ADDR, Create("SUBCLASS32ADDR", (ushort)SUBCLASS32ADDR, (ushort)SUB32LENGTH));	//14	16490
            FlashClass.AddClass(SUBCLASS33ADDR, Create("SUBCLASS33ADDR", (ushort)SUBCLASS33ADDR, (ushort)SUB33LENGTH));	//4	16504
            FlashClass.AddClass(SUBCLASS34ADDR, Create("SUBCLASS34ADDR", (ushort)SUBCLASS34ADDR, (ushort)SUB34LENGTH));	//42	16508
            FlashClass.AddClass(SUBCLASS36ADDR, Create("SUBCLASS36ADDR", (ushort)SUBCLASS36ADDR, (ushort)SUB36LENGTH));	//13	16550
            FlashClass.AddClass(SUBCLASS37ADDR, Create("SUBCLASS37ADDR", (ushort)SUBCLASS37ADDR, (ushort)SUB37LENGTH));	//10	16563
            FlashClass.AddClass(SUBCLASS48ADDR, Create("SUBCLASS48ADDR", (ushort)SUBCLASS48ADDR, (ushort)SUB48LENGTH));	//66	16573
            FlashClass.AddClass(SUBCLASS49ADDR, Create("SUBCLASS49ADDR", (ushort)SUBCLASS49ADDR, (ushort)SUB49LENGTH));	//8	16639
            FlashClass.AddClass(SUBCLASS64ADDR, Create("SUBCLASS64ADDR", (ushort)SUBCLASS64ADDR, (ushort)SUB64LENGTH));	//14	16647
            FlashClass.AddClass(SUBCLASS68ADDR, Create("SUBCLASS68ADDR", (ushort)SUBCLASS68ADDR, (ushort)SUB68LENGTH));	//20	16661		
            // The first Sealed002 classes; each one has a mirror registered in the UFI block
            // below, which the Convert methods and the constructor maps rely on.
            FlashClass.AddClass(SUBCLASS88ADDR, Create("SUBCLASS88ADDR", (ushort)SUBCLASS88ADDR, (ushort)SUB88LENGTH, ClassTypes.Sealed002));	//31	16896
            FlashClass.AddClass(SUBCLASS89ADDR, Create("SUBCLASS89ADDR", (ushort)SUBCLASS89ADDR, (ushort)SUB89LENGTH, ClassTypes.Sealed002));	//31	16927		
            FlashClass.AddClass(SUBCLASS82ADDR, Create("SUBCLASS82ADDR", (ushort)SUBCLASS82ADDR, (ushort)SUB82LENGTH));	//5	16958
            FlashClass.AddClass(SUBCLASS90ADDR, Create("SUBCLASS90ADDR", (ushort)SUBCLASS90ADDR, (ushort)SUB90LENGTH));	//22	16963
            FlashClass.AddClass(SUBCLASS58ADDR, Create("SUBCLASS58ADDR", (ushort)SUBCLASS58ADDR, (ushort)SUB58LENGTH));	//33	16985		
            FlashClass.AddClass(SUBCLASS59ADDR, Create("SUBCLASS59ADDR", (ushort)SUBCLASS59ADDR, (ushort)SUB59LENGTH));	//6	17018
            FlashClass.AddClass(SUBCLASS52ADDR, Create("SUBCLASS52ADDR", (ushort)SUBCLASS52ADDR, (ushort)SUB52LENGTH));	//76	17026		
            FlashClass.AddClass(SUBCLASS92ADDR, Create("SUBCLASS92ADDR", (ushort)SUBCLASS92ADDR, (ushort)SUB92LENGTH, ClassTypes.Sealed002));	//31	17408
            FlashClass.AddClass(SUBCLASS93ADDR, Create("SUBCLASS93ADDR", (ushort)SUBCLASS93ADDR, (ushort)SUB93LENGTH, ClassTypes.Sealed002));	//31	17439	
            FlashClass.AddClass(SUBCLASS80ADDR, Create("SUBCLASS80ADDR", (ushort)SUBCLASS80ADDR, (ushort)SUB80LENGTH));	//10	17470
            FlashClass.AddClass(SUBCLASS81ADDR, Create("SUBCLASS81ADDR", (ushort)SUBCLASS81ADDR, (ushort)SUB81LENGTH));	//13	17480
            FlashClass.AddClass(SUBCLASS96ADDR, Create("SUBCLASS96ADDR", (ushort)SUBCLASS96ADDR, (ushort)SUB96LENGTH));	//48	17493
            #endregion

            #region -- 82 Byte Class --
            FlashClass.AddClass(SUBCLASS83ADDR, Create("SUBCLASS83ADDR", (ushort)SUBCLASS83ADDR, (ushort)SUB83LENGTH, ClassTypes.Sealed002));	//82	17920
            FlashClass.AddClass(SUBCLASS84ADDR, Create("SUBCLASS84ADDR", (ushort)SUBCLASS84ADDR, (ushort)SUB84LENGTH, ClassTypes.Sealed002));	//80	18002
            FlashClass.AddClass(SUBCLASS85ADDR, Create("SUBCLASS85ADDR", (ushort)SUBCLASS85ADDR, (ushort)SUB85LENGTH, ClassTypes.Sealed002));	//30	18082
            FlashClass.AddClass(SUBCLASS86ADDR, Create("SUBCLASS86ADDR", (ushort)SUBCLASS86ADDR, (ushort)SUB86LENGTH, ClassTypes.Sealed002));	//30	18112		
            #endregion

            #region -- 93 Byte Class --
            FlashClass.AddClass(SUBCLASS77ADDR, Create("SUBCLASS77ADDR", (ushort)SUBCLASS77ADDR, (ushort)SUB77LENGTH, ClassTypes.Sealed002));	//93	18142

            #endregion

            #region -- 125 Byte Class --
            FlashClass.AddClass(SUBCLASS78ADDR, Create("SUBCLASS78ADDR", (ushort)SUBCLASS78ADDR, (ushort)SUB78LENGTH, ClassTypes.Sealed002));	//125	18235


            #endregion

            #region -- Other Class --
            FlashClass.AddClass(SUBCLASS79ADDR, Create("SUBCLASS79ADDR", (ushort)SUBCLASS79ADDR, (ushort)SUB79LENGTH));	//20	18360		
            FlashClass.AddClass(SUBCLASS104ADDR, Create("SUBCLASS104ADDR", (ushort)SUBCLASS104ADDR, (ushort)SUB104LENGTH));	//20	18380
            FlashClass.AddClass(SUBCLASS107ADDR, Create("SUBCLASS107ADDR", (ushort)SUBCLASS107ADDR, (ushort)SUB107LENGTH));   //2	18400 PAGE 3
            #endregion

            #region -- UFI Class --
            // Mirror keys are the sealed address + 0x2000, e.g. 0x4200 → 0x6200. The literal
            // lengths repeat the sealed lengths, and must stay at least as long because
            // ConvertUFItoAFI copies the sealed length out of each mirror buffer.
            FlashClass.AddClass(SUBCLASS88ADDR + UFIOffset, Create("UFIClass88ADDR", (ushort)SUBCLASS88ADDR + UFIOffset, (ushort)31, ClassTypes.Unsealed002));
            FlashClass.AddClass(SUBCLASS89ADDR + UFIOffset, Create("UFIClass89ADDR", (ushort)SUBCLASS89ADDR + UFIOffset, (ushort)31, ClassTypes.Unsealed002));
            FlashClass.AddClass(SUBCLASS92ADDR + UFIOffset, Create("UFIClass92ADDR", (ushort)SUBCLASS92ADDR + UFIOffset, (ushort)31, ClassTypes.Unsealed002));
            FlashClass.AddClass(SUBCLASS93ADDR + UFIOffset, Create("UFIClass93ADDR", (ushort)SUBCLASS93ADDR + UFIOffset, (ushort)31, ClassTypes.Unsealed002));

            FlashClass.AddClass(SUBCLASS83ADDR + UFIOffset, Create("UFICLASS83ADDR", (ushort)SUBCLASS83ADDR + UFIOffset, (ushort)82, ClassTypes.Unsealed002));
            FlashClass.AddClass(SUBCLASS84ADDR + UFIOffset, Create("UFICLASS84ADDR", (ushort)SUBCLASS84ADDR + UFIOffset, (ushort)80, ClassTypes.Unsealed002));
            FlashClass.AddClass(SUBCLASS85ADDR + UFIOffset, Create("UFICLASS85ADDR", (ushort)SUBCLASS85ADDR + UFIOffset, (ushort)30, ClassTypes.Unsealed002));
            FlashClass.AddClass(SUBCLASS86ADDR + UFIOffset, Create("UFICLASS86ADDR", (ushort)SUBCLASS86ADDR + UFIOffset, (ushort)30, ClassTypes.Unsealed002));
            FlashClass.AddClass(SUBCLASS77ADDR + UFIOffset, Create("UFIClass77ADDR", (ushort)SUBCLASS77ADDR + UFIOffset, (ushort)93, ClassTypes.Unsealed002));
            FlashClass.AddClass(SUBCLASS78ADDR + UFIOffset, Create("UFIClass78ADDR", (ushort)SUBCLASS78ADDR + UFIOffset, (ushort)125, ClassTypes.Unsealed002));
            #endregion
        }

        /// <summary>
        /// Turns a mirror address into its sealed address by scanning Dict_AFI2UFI for the matching
        /// value, keeping the offset. For example, 0x6600 at offset 5 becomes 0x4600 at offset 5.
        /// An ID that is not a mirror gives classID -1, offset -1 and type Normal.
        /// </summary>
        protected override ClassUnit GetAFIAddress_1(ClassUnit ufi)
        {
            if (!Dict_AFI2UFI.Values.Contains((ushort)ufi.classID))
                return new ClassUnit { classID = -1, offset = -1, classType = ClassTypes.Normal };

            ClassUnit afi = new ClassUnit { classType = ClassTypes.Sealed002 };
            var pair = Dict_AFI2UFI.First(e => e.Value == (ushort)ufi.classID);

            afi.classID = pair.Key;
            afi.offset = ufi.offset;

            return afi;
        }

        /// <summary>
        /// Turns a sealed address into its mirror address with a direct key lookup, keeping the
        /// offset; non-sealed IDs give the same -1/-1/Normal result.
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
        /// IDs at or above Configure.OnchipClassNo are Onchip; everything below is Normal.
        /// </summary>
        protected override ClassRegion GetClassRegion_1(int classID)
        {
            if (classID >= Configure.OnchipClassNo)
                return ClassRegion.Onchip;

            return ClassRegion.Normal;
        }

        protected override ClassRegion GetClassRegion_1(ushort? classID)
        {
            // A null ID becomes -1 before the comparison.
            return this.GetClassRegion_1((int)(classID ?? -1));
        }


        /// <summary>
        /// Treats a command as a dummy clear when it falls in either inclusive range, 0xF8FA–0xF923
        /// or 0xF974–0xF9FB. For example, 0xF900 gives true, and 0xF950, which lies between the
        /// ranges, gives false.
        /// </summary>
        protected override Boolean IsDummyClear_1(FlashDataListItem fItem)
        {
            ushort cmd = fItem.GetCommand();
            
            if(cmd >= 0xF8FA && cmd <= 0xF923)
                return true;

            if(cmd >= 0xF974 && cmd <= 0xF9FB)
                return true;

            return false;
        }
    }
}
