/*
 * Models one flash parameter class: its ID, its length, a byte buffer padded to whole pages and a
 * per-byte selection mask, plus the ways that buffer leaves or enters the item. The buffer moves
 * to and from a chip through the usb object, with FlashClass.SetScanEnable switched off for the
 * channel around each transfer. It can also be written page by page into text scripts in two line
 * formats: "W:/X:/C:" lines, and "Write:/Delay:/Read:/Compare:" lines. Data is split into 32-byte
 * pages, with the last page holding any remainder. Each page is paired with a check of 255 minus
 * the low byte of its byte sum, sometimes together with a CRC8. A static running total gives each
 * new item a hub offset just past the previous item, in creation order.
 */
using System;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.MetaData
{
    class FlashClassItem
    {
        /// <summary>
        /// Bytes per flash page; page counts, buffer padding and every script writer split the
        /// class at this size.
        /// </summary>
        public const int pageLength = 32;
        /// <summary>
        /// Transport used by ReadClassFromChip and WriteClassToChip; it is supplied by the
        /// protected constructor and is null for items built with the parameterless one.
        /// </summary>
        protected USB usb = null;
        /// <summary>
        /// Running end of the hub layout, shared by all instances; each constructor call claims
        /// space from it. It stays at -1 until SetHubTotalLength sets it.
        /// </summary>
        static int hubTotalLength = -1;
        /// <summary>
        /// Value of hubTotalLength when this item was built, so items created one after another get
        /// consecutive regions.
        /// </summary>
        readonly int hubOffset = -1;

        /// <summary>
        /// Ceiling of ClassLen / 32: a 70-byte class gives 2 full pages plus one page for the 6
        /// leftover bytes, so 3. Returns 0 when the length is unset.
        /// </summary>
        public int PageCount
        {
            get
            {
                int pgCount;
                if (ClassLen == null) return 0;
                
                pgCount = ClassLen.Value / pageLength;
                if (ClassLen.Value % pageLength != 0) pgCount++;
                return pgCount;
            }
        }
        /// <summary>
        /// Counts only pages with at least one selected byte in Bitwise_Select, or every page when
        /// the region is erase-all. Returns 0 if the length or mask is missing, or if the mask is
        /// shorter than the class.
        /// </summary>
        public int PageCount_Valid
        {
            get
            {
                int pgCount;
                if (ClassLen == null || Bitwise_Select == null || Bitwise_Select.Length < ClassLen) return 0;

                pgCount = 0;
                for (int i = 0; i < ClassLen.Value; i += pageLength)
                {
                    // The last page may be short: for a 70-byte class the third pass sees 70 - 64
                    // = 6 bytes.
                    int len = Math.Min((ClassLen.Value - i), pageLength);

                    if (FlagArray.IsAllClear(Bitwise_Select, i, len) && !IsEraseAll) continue;
                    pgCount++;
                }
                return pgCount;
            }
        }
        /// <summary>
        /// One bit per byte of the padded buffer. ReadClassFromChip_FillSelect keeps local values
        /// for set bits, and PageCount_Valid skips pages with no bit set.
        /// </summary>
        public System.Collections.BitArray Bitwise_Select = null;
        #region Class Status
        /// <summary>
        /// Not cached: each read calls FlashClass.GetClassRegion with ClassID, and the Is* region
        /// checks below all go through it.
        /// </summary>
        public ClassRegion ClassRegion
        {
            get { return FlashClass.GetClassRegion(ClassID); }
        }
        ClassStatus _ClassStatus = ClassStatus.NULL;
        public ClassStatus ClassStatus
        {
            get { return _ClassStatus; }
            // Assigning Updated is ignored and leaves the previous status in place; every other
            // value is stored.
            set
            {
                if (value != ClassStatus.Updated) 
                {
                    _ClassStatus = value;
                }
            }
        }

        public bool IsEraseAll
        {
            get { return ClassRegion.IsEraseAll(); }
        }
        public bool IsOnchip
        {
            get { return ClassRegion == ClassRegion.Onchip; }
        }
        public bool IsOnSBS
        {
            get { return ClassRegion == ClassRegion.OnSBS; }
        }
        public bool IsClassSelected
        {
            get { return ClassStatus == ClassStatus.Selected; }
        }
        #endregion

        #region Basic
        public readonly string ClassName = null;
        /// <summary>
        /// Null only for items from the parameterless constructor; each chip and script method
        /// throws ArgumentNullException when it is null.
        /// </summary>
        public readonly ushort? ClassID = null;
        public readonly ushort? ClassLen = null;
        public readonly ClassTypes ClassType;

        public readonly ushort? ChipAddress = null;
        public readonly int[] ShuffleTable = null;

        private byte[] classBuffer = null;

        /// <summary>
        /// Sets the offset that the next constructed item will receive; items built after it follow
        /// on consecutively.
        /// </summary>
        public static void SetHubTotalLength(int hubOffset)
        {
            hubTotalLength = hubOffset;
        }
        public static int GetHubTotalLength() { return hubTotalLength; }
        public int GetHubOffset() { return hubOffset; }

        /// <summary>
        /// Shorthand for a Normal class with no chip address and no shuffle table.
        /// </summary>
        public static FlashClassItem Create(string className, ushort classID, ushort classLen, USB usb)
        {
            return new FlashClassItem(className, classID, classLen, ClassTypes.Normal, usb, null, null);
        }

        public static FlashClassItem Create(string className, ushort classID, ushort classLen, ClassTypes classType, USB usb, ushort? chipAddress = null, int[] shuffleTable = null)
        {
            return new FlashClassItem(className, classID, classLen, classType, usb, chipAddress, shuffleTable);
        }

        /// <summary>
        /// Leaves every identity field null, so PageCount is 0, GetClassLength returns -1, and the
        /// chip and script methods throw ArgumentNullException.
        /// </summary>
        public FlashClassItem()
        {
            ClassName = null;
            ClassID = null;
            ClassLen = null;
            classBuffer = null;
            ChipAddress = null;
            ShuffleTable = null;

            Bitwise_Select = null;
            _ClassStatus = ClassStatus.NULL;
            ClassType = ClassTypes.Normal;
        }

        /// <summary>
        /// Runs the parameterless constructor first for the defaults, then fills in the identity
        /// fields and allocates the buffer and the mask.
        /// </summary>
        protected FlashClassItem(string className, ushort classID, ushort classLen,
                                 ClassTypes classType, USB usb, 
                                 ushort? chipAddress, int[] shuffleTable)
            : this()
        {
            this.usb = usb;

            ClassName = className;
            ClassID = classID;
            ClassLen = classLen;
            ClassType = classType;

            // Rounds the buffer up to whole pages: classLen 70 gives 2 + 1 = 3 pages, so a 96-byte
            // buffer and a 96-bit mask, with bytes 70..95 as padding.
            int buffLen = classLen / pageLength;
            if (classLen % pageLength != 0) buffLen++;
            buffLen = buffLen * pageLength;

            classBuffer = new byte[buffLen];
            Bitwise_Select = new System.Collections.BitArray(buffLen);
            classBuffer.Clear(0, buffLen);

            // Claims this item's hub region: the offset takes the current total, then the total
            // advances by the padded length (96 in the example above).
            hubOffset = hubTotalLength;
            hubTotalLength += buffLen;

            ChipAddress = chipAddress;
            // The table is copied, so later changes to the caller's array do not reach this item;
            // a null table stays null.
            if (shuffleTable != null)
            {
                ShuffleTable = new int[shuffleTable.Length];
                Array.Copy(shuffleTable, 0, ShuffleTable, 0, shuffleTable.Length);
            }
        }

        /// <summary>
        /// Returns the class ID as a command value and throws if the item was built without one.
        /// </summary>
        protected ushort GetCommand()
        {
            if (ClassID == null) throw new ArgumentNullException("This flashdata has not initialized!");
            return ClassID.Value;
        }
        #endregion

        #region Class Operations
        /// <summary>
        /// If length is null, return -1.
        /// </summary>
        /// <returns></returns>
        public int GetClassLength()
        {
            return ClassLen == null ? -1 : ClassLen.Value;
        }

        public ClassStatus GetClassStatus()
        {
            return _ClassStatus;
        }

        /// <summary>
        /// Returns the live buffer, not a copy, so a caller's writes change what is sent to the
        /// chip or to the scripts.
        /// </summary>
        public byte[] GetClassBuffer()
        {
            return classBuffer;
        }
        /// <summary>
        /// If no buffer exists, one is created with exactly ClassLen bytes rather than the
        /// page-padded size the constructor uses; throws when the length is unset.
        /// </summary>
        public void SetClassBufferValue(int index, byte value)
        {
            if (classBuffer == null)
            {
                if (ClassLen == null) throw new System.NullReferenceException("Class " + ClassID.ToString() + ": Class length is null!");
                classBuffer = new byte[ClassLen.Value];
                classBuffer.Clear(0, classBuffer.Length);
            }
            classBuffer[index] = value;
        }

        /// <summary>
        /// Adopts the caller's array itself as the buffer, so the two stay shared; a null array
        /// throws and leaves the buffer unchanged.
        /// </summary>
        public void SetClassBuffer(ref byte[] buf)
        {
            this.classBuffer = buf ?? throw new System.NullReferenceException("Class " + ClassID.ToString() + ": Input buffer has not initialized!");
        }
        /// <summary>
        /// Zeroes an existing buffer, or allocates one of ClassLen bytes when none exists; with
        /// neither a buffer nor a length, nothing happens.
        /// </summary>
        public void ClrClassBuffer()
        {
            if (classBuffer != null) classBuffer.Clear(0, classBuffer.Length);
            else if (ClassLen != null) classBuffer = new byte[ClassLen.Value];
        }
        /// <summary>
        /// Copies all of buf into the buffer starting at index, first allocating a ClassLen-sized
        /// buffer if needed; Array.Copy throws if buf does not fit from index onward.
        /// </summary>
        public void SetClassBuffer(int index, ref byte[] buf)
        {
            if (buf == null) throw new System.NullReferenceException("Class " + ClassID.ToString() + ": Input buffer has not initialized!");
            if (classBuffer == null)
            {
                if (ClassLen == null) throw new System.NullReferenceException("Class " + ClassID.ToString() + ": Class length is null!");
                classBuffer = new byte[ClassLen.Value];
                classBuffer.Clear(0, classBuffer.Length);
            }
            Array.Copy(buf, 0, classBuffer, index, buf.Length);
        }

        /// <summary>
        /// Please make sure class length and flash buffer are assigned before reading
        /// </summary>
        /// <param name="ChannelIndex"></param>
        /// <returns></returns>
        public bool ReadClassFromChip(int ChannelIndex)
        {
            if (ClassID == null)
                throw new System.ArgumentNullException("Class ID is null!");

            if (ClassLen == null)
                throw new System.ArgumentNullException("Class Len is null!");

            // Scan is disabled for the channel only around the single usb.Read, then re-enabled
            // before the result is returned.
            FlashClass.SetScanEnable(ChannelIndex, false);
            var ret = usb.Read(ChannelIndex, ClassID.Value, (byte)ClassLen.Value, 0x0000, ref classBuffer);
            FlashClass.SetScanEnable(ChannelIndex, true);
            return ret;
        }
        /// <summary>
        /// Merges chip data with local edits: bytes whose mask bit is set keep their current
        /// values, and all other bytes take what the chip returns.
        /// </summary>
        public bool ReadClassFromChip_FillSelect(int ChannelIndex)
        {
            int len = ClassLen.Value;
            // If every byte is selected, nothing would be taken from the chip, so the read is
            // skipped and reported as success.
            if (FlagArray.IsAllSet(Bitwise_Select, 0, len)) return true;
            // Snapshot of the local values, taken before the read overwrites classBuffer.
            byte[] buf = new byte[len];
            Array.Copy(classBuffer, buf, len);

            // A failed read returns false without restoring the snapshot.
            if (!ReadClassFromChip(ChannelIndex)) return false;

            for (int j = 0; j < len; j++)
            {
                if (Bitwise_Select[j])
                {
                    classBuffer[j] = buf[j];
                }
            }
            return true;
        }

        /// <summary>
        /// Please make sure class length and flash buffer are assigned before writing
        /// </summary>
        /// <param name="ChannelIndex"></param>
        /// <returns></returns>
        public bool WriteClassToChip(int ChannelIndex)
        {
            if (ClassID == null)
                throw new System.ArgumentNullException("Class ID is null!");

            if (ClassLen == null)
                throw new System.ArgumentNullException("Class Len is null!");

            // Same bracket as the read: scan is off for the channel during usb.Write and back on
            // afterwards.
            FlashClass.SetScanEnable(ChannelIndex, false);
            var ret = usb.Write(ChannelIndex, ClassID.Value, (byte)ClassLen.Value, 0x0000, classBuffer);
            FlashClass.SetScanEnable(ChannelIndex, true);
            return ret;
        }
        /// <summary>
        /// Class ID 58, 59 and 104 will be ignored!
        /// </summary>
        /// <param name="ChannelIndex"></param>
        /// <param name="writer"></param>
        /// <returns></returns>
        public bool WriteClassToFSFile(int ChannelIndex, System.IO.StreamWriter writer)
        {
            ushort pgCount;
            ushort pgLeftover;
            ushort pgIndex = 0;
            ushort pgSize;
            string writePageStr;

            if (ClassID == null)
                throw new System.ArgumentNullException("Class ID is null!");

            if (ClassLen == null)
                throw new System.ArgumentNullException("Class Len is null!");

            // Only the low byte of the ID is tested, so an ID such as 0x013A (low byte 58) is
            // skipped too; a skipped class returns false with nothing written.
            if ((byte)ClassID.Value == 58
                || (byte)ClassID.Value == 59
                || (byte)ClassID.Value == 104) 
                return false;

            writer.WriteLine(";--------------------------------------------------------");
            writer.WriteLine(";Write ClassID " + ((byte)ClassID.Value).ToString() + " Parameters");
            writer.WriteLine(";--------------------------------------------------------");


            // pgCount is the ceiling of ClassLen / 32 and pgLeftover is the size of the last page.
            // A length that is an exact multiple gives a leftover of 0, which the loop treats as a
            // full page.
            pgLeftover = (ushort)(ClassLen % pageLength);
            if (pgLeftover <= 0)
            {
                pgCount = (ushort)(ClassLen / pageLength);
            }
            else
            {
                pgCount = (ushort)(ClassLen / pageLength + 1);
            }

            pgIndex = 0;

            // One seal line and one class-select line come before all pages of this class; the
            // page index in each select-page line is truncated to a byte.
            writer.WriteLine("W: AA 61 00"); //Seal
            writer.WriteLine("X: 2");

            writer.WriteLine("W: AA 3E " + ((byte)ClassID.Value).ToString("X2")); //select class
            writer.WriteLine("X: 2");
            for (ushort x = 0; x < pgCount; x++)
            {
                writer.WriteLine("W: AA 3F " + ((byte)x).ToString("X2")); // select Page
                writer.WriteLine("X: 10");

                writePageStr = "";
                // Every page except the last is 32 bytes; the last takes the leftover, or 32 when
                // the length divides evenly.
                pgSize = (x < (pgCount - 1)) ? (ushort)pageLength : pgLeftover;
                if (pgSize == 0) pgSize = pageLength;

                ushort _crc16 = 0;
                for (byte i = 0; i < pgSize; i++)
                {
                    // pgIndex runs across all pages, so each page reads the next pgSize bytes of
                    // the buffer.
                    _crc16 += classBuffer[pgIndex];

                    writePageStr += " ";
                    writePageStr += classBuffer[pgIndex].ToString("X2");

                    pgIndex++;
                }
                writer.WriteLine("W: AA 40" + writePageStr); // write a page

                writer.WriteLine("X: 2");

                byte _check = 0;

                // The check is 255 minus the low byte of the page sum: bytes 0x10 and 0x20 sum to
                // 0x30, giving 0xCF.
                _check = (byte)(255 - (byte)_crc16);

                writer.WriteLine("W: AA 60 " + _check.ToString("X2")); //return check sum

                writer.WriteLine("X: 5");
            }
            return true;
        }

        /// <summary>
        /// Addresses pages by command value instead of select-class and select-page lines: each
        /// page line carries the command's low byte, then its high byte, then the data. The command
        /// advances by 32 per page. Unlike WriteClassToFSFile, it skips no IDs and writes no seal
        /// line.
        /// </summary>
        public bool SH366003_WriteClassToFSFile(int ChannelIndex, System.IO.StreamWriter writer)
        {
            ushort pgCount;
            ushort pgLeftover;
            ushort pgIndex = 0;
            ushort pgSize;
            string writePageStr;
            ushort _crc16;

            if (ClassID == null)
                throw new System.ArgumentNullException("Class ID is null!");

            if (ClassLen == null)
                throw new System.ArgumentNullException("Class Len is null!");

            writer.WriteLine(";--------------------------------------------------------");
            writer.WriteLine(";Write " + ClassName + ":0x" + ClassID.Value.ToString("X4") + " Parameters");
            writer.WriteLine(";--------------------------------------------------------");


            pgLeftover = (ushort)(ClassLen % pageLength);
            if (pgLeftover <= 0)
            {
                pgCount = (ushort)(ClassLen / pageLength);
            }
            else
            {
                pgCount = (ushort)(ClassLen / pageLength + 1);
            }

            pgIndex = 0;
            _crc16 = 0;

            ushort Command = ClassID.Value;
            for (ushort x = 0; x < pgCount; x++)
            {
                pgSize = (x < (pgCount - 1)) ? (ushort)pageLength : pgLeftover;
                if (pgSize == 0) pgSize = pageLength;

                writePageStr = "";
                ushort _crc = 0;
                for (byte i = 0; i < pgSize; i++)
                {
                    _crc += classBuffer[pgIndex];

                    writePageStr += " ";
                    writePageStr += classBuffer[pgIndex].ToString("X2");

                    pgIndex++;
                }
                writer.WriteLine("W: AA 3E " + ((byte)Command).ToString("X2") + " " + ((byte)(Command >> 8)).ToString("X2") + writePageStr); // write a page
                writer.WriteLine("X: 2");

                // Both command bytes join the data in the sum: for command 0x0120 and data summing
                // to 0x50, the total is 0x50 + 0x20 + 0x01 = 0x71, giving a check of 0xFF - 0x71 =
                // 0x8E.
                _crc = (ushort)(_crc + (ushort)(Command & 0xFF) + (ushort)(Command >> 8));
                _crc16 = (ushort)(255 - (byte)_crc);

                // The second byte is the page size plus 4, e.g. 0x24 for a full 32-byte page.
                writer.WriteLine("W: AA 60 " + ((byte)_crc16).ToString("X2") + " " + ((byte)pgSize + 4).ToString("X2")); //return check sum
                writer.WriteLine("X: 5");

                // The next page's command is 32 higher, e.g. 0x0120 then 0x0140; the ushort wraps
                // past 0xFFFF.
                Command = (ushort)(Command + pageLength);
            }

            return true;
        }


        /// <summary>
        /// Class ID 58, 59 and 104 will be ignored!
        /// </summary>
        /// <param name="ChannelIndex"></param>
        /// <param name="writer"></param>
        /// <returns></returns>
        public bool WriteClassChecksumToFSFile(int ChannelIndex, System.IO.StreamWriter writer)
        {
            ushort pgCount;
            ushort pgLeftover;
            ushort pgIndex = 0;
            ushort pgSize;
            ushort _crc16;

            if (ClassID == null)
                throw new System.ArgumentNullException("Class ID is null!");

            if (ClassLen == null)
                throw new System.ArgumentNullException("Class Len is null!");

            // As in WriteClassToFSFile, only the ID's low byte is compared, and a skipped class
            // writes nothing.
            if ((byte)ClassID.Value == 58
                || (byte)ClassID.Value == 59
                || (byte)ClassID.Value == 104)
                return false;

            writer.WriteLine(";--------------------------------------------------------");
            writer.WriteLine(";Check ClassID " + ((byte)ClassID.Value).ToString() + " Parameters");
            writer.WriteLine(";--------------------------------------------------------");


            pgLeftover = (ushort)(ClassLen % pageLength);
            if (pgLeftover <= 0)
            {
                pgCount = (ushort)(ClassLen / pageLength);
            }
            else
            {
                pgCount = (ushort)(ClassLen / pageLength + 1);
            }

            pgIndex = 0;
            _crc16 = 0;

            // Unlike the write script, each page repeats the seal, class-select and page-select
            // lines, and pages are separated by an X: 1 line, with none before the first.
            for (ushort x = 0; x < pgCount; x++)
            {
                if (x != 0) writer.WriteLine("X: 1");

                writer.WriteLine("W: AA 61 00"); //Seal
                writer.WriteLine("X: 2");

                writer.WriteLine("W: AA 3E " + ((byte)ClassID.Value).ToString("X2")); //select class
                writer.WriteLine("X: 2");

                writer.WriteLine("W: AA 3F " + ((byte)x).ToString("X2")); // select Page
                writer.WriteLine("X: 10");

                pgSize = (x < (pgCount - 1)) ? (ushort)pageLength : pgLeftover;
                if (pgSize == 0) pgSize = pageLength;

                // No data bytes are emitted here; only the page's sum and CRC8 are computed to
                // give the expected values.
                ushort _crc = 0;
                byte crc8 = 0;
                for (byte i = 0; i < pgSize; i++)
                {
                    _crc += classBuffer[pgIndex];
                    // CRC8 restarts at 0 for each page and takes the bytes in buffer order through
                    // CRC8.Cal.
                    crc8 = CRC8.Cal(crc8, classBuffer[pgIndex]);

                    pgIndex++;
                }
                writer.WriteLine("W: AA 00 75 00"); //select read position
                writer.WriteLine("X: 5");

                _crc16 = (ushort)(255 - (byte)_crc);

                // The C: line lists the expected bytes: the page CRC8 first, then 255 minus the
                // low byte of the page sum.
                writer.WriteLine("C: AA 00 " + ((byte)crc8).ToString("X2")
                                 + " " + ((byte)_crc16).ToString("X2")); //return check sum
            }

            return true;
        }


        /// <summary>
        /// Writes the same per-page sequence as the checksum script, but in the
        /// Write/Delay/Read/Compare line format and with the page data included. Each page is
        /// therefore written and then checked against its CRC8 and sum check.
        /// </summary>
        public bool WriteClassToCommFile(int ChannelIndex, System.IO.StreamWriter writer)
        {
            string dataStr;
            ushort pgCount;
            ushort pgLeftover;
            ushort pgIndex = 0;
            ushort pgSize;
            string strlen;

            if (ClassID == null)
                throw new System.ArgumentNullException("Class ID is null!");

            if (ClassLen == null)
                throw new System.ArgumentNullException("Class Len is null!");

            dataStr = "/*-----  Write ClassID {0} Parameters  -----*/";
            dataStr = string.Format(dataStr, (byte)ClassID.Value);
            // The frame line has the same length as the title: two characters for each comment
            // marker plus Length - 4 dashes.
            strlen = "/*" + new string('-', dataStr.Length - 4) + "*/";

            writer.WriteLine(strlen);
            writer.WriteLine(dataStr);
            writer.WriteLine(strlen);

            pgLeftover = (ushort)(ClassLen % pageLength);
            if (pgLeftover <= 0)
            {
                pgCount = (ushort)(ClassLen / pageLength);
            }
            else
            {
                pgCount = (ushort)(ClassLen / pageLength + 1);
            }

            pgIndex = 0;

            // Reused for every page and cleared at the start of each one. Each byte is appended as
            // 0xNN followed by a space, which is why the write line has no space before Stop.
            System.Text.StringBuilder dataSB = new System.Text.StringBuilder();

            for (ushort x = 0; x < pgCount; x++)
            {
                writer.WriteLine("Write: Start 0xAA 0x61 0x00 Stop");// Seal flash              
                writer.WriteLine("Delay: 2ms");

                writer.WriteLine(string.Format("Write: Start 0xAA 0x3E 0x{0:X2} Stop", (byte)ClassID.Value)); // select class
                writer.WriteLine("Delay: 2ms");

                writer.WriteLine(string.Format("Write: Start 0xAA 0x3F 0x{0:X2} Stop", (byte)x)); // select Page
                writer.WriteLine("Delay: 10ms");

                pgSize = (x < (pgCount - 1)) ? (ushort)pageLength : pgLeftover;
                if (pgSize == 0) pgSize = pageLength;

                dataSB.Clear();
                ushort _crc = 0;
                byte crc8 = 0;
                for (byte i = 0; i < pgSize; i++)
                {
                    var d = classBuffer[pgIndex];
                    _crc += d;
                    crc8 = CRC8.Cal(crc8, d);
                    dataSB.Append(string.Format("0x{0:X2} ", d));

                    pgIndex++;
                }
                
                writer.WriteLine(string.Format("Write: Start 0xAA 0x40 {0}Stop", dataSB)); // write a page
                writer.WriteLine("Delay: 2ms");

                byte _check = 0;

                _check = (byte)(255 - (byte)_crc);
                writer.WriteLine(string.Format("Write: Start 0xAA 0x60 0x{0:X2} Stop", _check)); //return check sum
                writer.WriteLine("Delay: 5ms");

                writer.WriteLine("Write: Start 0xAA 0x00 0x75 0x00 Stop");
                writer.WriteLine("Delay: 2ms");

                writer.WriteLine("Write: Start 0xAA 0x00 Stop");
                writer.WriteLine("Read: Start 0xAB byte1 Ack byte2 Nack Stop");
                // Compares the two read bytes with this page's CRC8 and sum check, the same pair
                // that WriteClassChecksumToFSFile expects.
                writer.WriteLine(string.Format("Compare: \"byte1 == 0x{0:X2}\" && \"byte2 == 0x{1:X2}\"", crc8, _check));
                writer.WriteLine();
            }
            return true;
        }

        /// <summary>
        /// Please make sure start index and length do not exceed class length 
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public ushort? GetPageChecksum(int startIndex, int length)
        {
            // Null when there is no buffer or no class length; otherwise defers to the static
            // overload on the live buffer.
            if (classBuffer == null || ClassLen == null)
                return null;

            return GetPageChecksum(classBuffer, startIndex, length);
        }

        /// <summary>
        /// Packs two checks into one value: the high byte is 255 minus the low byte of the sum, and
        /// the low byte is the CRC8 starting from 0. Bytes 0x10 and 0x20 give a high byte of 0xCF.
        /// Returns null for a null buffer or a range past its end.
        /// </summary>
        public static ushort? GetPageChecksum(byte[] buffer, int startIndex, int length)
        {
            if (buffer == null || buffer.Length < startIndex + length)
                return null;

            byte _intergral = 0;
            byte _check = 0;

            for (int i = startIndex; i < startIndex + length; i++)
            {
                byte b = buffer[i];
                // Byte arithmetic wraps, so the sum is already modulo 256 before the subtraction.
                _intergral += b;
                _check = CRC8.Cal(_check, b);
            }
            _intergral = (byte)(255 - _intergral);

            return (ushort)(_intergral << 8 | _check);
        }

        #endregion
    }
}
