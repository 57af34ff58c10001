/*
 * Keeps a table of data-flash classes, keyed by class ID and shared through static members, and
 * moves their bytes between that table and a chip over numbered registers via Communicator. Create
 * builds a device-specific subclass; the first object built at start-up or after ResetSingleton
 * becomes the instance that static wrappers forward to, so subclass overrides apply and the base
 * class gives defaults. Callers select classes (optionally loading buffers), then run a
 * selected-class read or write pass or a mass rewrite; these disable channel scanning while
 * talking to the chip, re-enable it afterwards and clear every selection so it applies once.
 * Classes travel in pages of up to MaxPageLength bytes, with a per-byte BitArray deciding which
 * bytes of each page take part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Fennovel.BP.SmartBattery.Utility;
using System.Collections;
using System.Threading;

namespace Fennovel.BP.SmartBattery.MetaData
{
    /// <summary>
    /// Most public static members forward to protected virtual counterparts on the shared instance,
    /// named with a 1 or _1 suffix, so a device subclass changes behaviour by overriding those.
    /// </summary>
    internal class FlashClass
    {
        /// <summary>
        /// Shared by all instances and replaced with an empty dictionary by every constructor run,
        /// including subclass construction through Create, so building a second object drops
        /// classes already added even when instance stays on the first object.
        /// </summary>
        protected static Dictionary<ushort, FlashClassItem> ClassDict;

        /// <summary>
        /// Target of the instance-forwarding wrappers; null until the first construction, so
        /// calling one of them before then throws NullReferenceException.
        /// </summary>
        private static FlashClass instance = null;
        /// <summary>
        /// While true, later constructions leave instance unchanged; ResetSingleton sets it false
        /// so the next constructed object takes over.
        /// </summary>
        private static bool isSingletonInited = false;
        public static void ResetSingleton() => isSingletonInited = false;

        /// <summary>
        /// Receives short status texts such as "Read DataFlash Fail" from the progress variants of
        /// the read and write passes, raised through SetProChipFlash.
        /// </summary>
        public static event LabelTextNotify ProChipFlash = null;

        protected static readonly uint[] EnableBitwiseTable = new uint[]
        {
            0x00000000, 0x00000001, 0x00000003, 0x00000007, 0x0000000F, 0x0000001F, 0x0000003F,
            0x0000007F, 0x000000FF, 0x000001FF, 0x000003FF, 0x000007FF, 0x00000FFF, 0x00001FFF,
            0x00003FFF, 0x00007FFF, 0x0000FFFF, 0x0001FFFF, 0x0003FFFF, 0x0007FFFF, 0x000FFFFF,
            0x001FFFFF, 0x003FFFFF, 0x007FFFFF, 0x00FFFFFF, 0x01FFFFFF, 0x03FFFFFF, 0x07FFFFFF,
            0x0FFFFFFF, 0x1FFFFFFF, 0x3FFFFFFF, 0x7FFFFFFF, 0xFFFFFFFF
        };

        /// <summary>
        /// Page size in bytes for the page-wise class transfers; a class of 70 bytes goes as pages
        /// 0, 1 and 2 of 32, 32 and 6 bytes.
        /// </summary>
        public const int MaxPageLength = 0x20;

        public FlashClass()
        {
            ClassDict = new Dictionary<ushort, FlashClassItem>();

            if (!isSingletonInited)
            {
                instance = this;
                isSingletonInited = true;
            }
        }

        /// <summary>
        /// Maps the device ID to its flash-class subclass; SH366002 and SH366002zc share one, and
        /// only BQ40z50 receives data. Any unlisted ID throws, so a supported device must be set
        /// before use.
        /// </summary>
        public static FlashClass Create(DEVICE_ID deviceType, Data data)
        {
            switch (deviceType)
            {
            case DEVICE_ID.SH366002:
            case DEVICE_ID.SH366002zc:
                return new FlashClass_SH366002();
            case DEVICE_ID.SH366002_V0162:
                return new FlashClass_SH366002_V0162();
            case DEVICE_ID.SH366002_V0163:
                return new FlashClass_SH366002_V0163();
            case DEVICE_ID.BQ27542:
                return new FlashClass_BQ27542();
            case DEVICE_ID.SH366003:
                return new FlashClass_SH366003();
            case DEVICE_ID.BQ40z50:
                return new FlashClass_BQ40z50(data);
            default:
                throw new Exception("FlashClass.Init: Wrong SelectIC code!");
            }
        }

        public static void SetHubTotalLength(int length)
        {
            FlashClassItem.SetHubTotalLength(length);
        }

        public static int GetHubTotalLength()
        {
            return FlashClassItem.GetHubTotalLength();
        }

        /// <summary>
        /// Returns -1 when no dictionary has been built yet or the key is not registered, otherwise
        /// the class's own hub offset.
        /// </summary>
        public static int GetHubOffset(ushort key)
        {
            if (ClassDict == null)                      return -1;
            if (!ClassDict.ContainsKey(key))            return -1;
            return ClassDict[key].GetHubOffset();
        }

        /// <summary>
        /// The base versions of the AFI/UFI address mapping return null; only a subclass override
        /// gives a result.
        /// </summary>
        public static ClassUnit GetAFIAddress(ClassUnit ufi) => instance.GetAFIAddress_1(ufi);

        public static ClassUnit GetUFIAddress(ClassUnit afi) => instance.GetUFIAddress_1(afi);

        protected virtual ClassUnit GetAFIAddress_1(ClassUnit ufi) => null;

        protected virtual ClassUnit GetUFIAddress_1(ClassUnit afi) => null;

        /// <summary>
        /// Uses the globally configured device ID, not this object's type: for the SH366002
        /// variants and SH366003, class keys 0xE2 and 0xE3 count as dummy-fill; any other device or
        /// key gives false.
        /// </summary>
        public static bool IsClassDummyFill(int key)
        {
            DEVICE_ID curID = Configure.DeviceID;
            switch (curID)
            {
            case DEVICE_ID.SH366002:
            case DEVICE_ID.SH366002_V0162:
            case DEVICE_ID.SH366002_V0163:
            case DEVICE_ID.SH366002zc:
            case DEVICE_ID.SH366003:
                return (key == 0xE3) || (key == 0xE2);
            default:
                break;
            }

            return false;
        }

        public static bool IsClassDummyFill(ushort? key)
        {
            // A null key is never a dummy-fill class; otherwise the unwrapped value is checked as
            // above.
            if (key == null)                            return false;

            return IsClassDummyFill(key.Value);
        }

        /// <summary>
        /// Registers a class once: a duplicate key returns false and leaves the existing entry in
        /// place.
        /// </summary>
        protected static bool AddClass(ushort key, FlashClassItem value)
        {
            if (ClassDict.ContainsKey(key))             return false;
            ClassDict.Add(key, value);                  return true;
        }

        public static bool AddClassSelected(ushort key)
        {
            return instance.AddClassSelected1(key);
        }

        /// <summary>
        /// Marks a registered class Selected so the next selected-class pass includes it; an
        /// unknown key returns false and changes nothing.
        /// </summary>
        protected virtual bool AddClassSelected1(ushort key)
        {
            bool ret = ClassDict.Keys.Contains(key);
            if (ret)
            {
                ClassDict[key].ClassStatus = ClassStatus.Selected;
                ret = true;
            }
            else
                ret = false;

            return ret;
        }

        public static bool AddClassSelected(ushort key, ref Byte[] buf)
        {
            return instance.AddClassSelected1(key, ref buf);
        }

        /// <summary>
        /// Same as the plain selection, and also loads buf into the class buffer so a later write
        /// pass sends it.
        /// </summary>
        protected virtual bool AddClassSelected1(ushort key, ref Byte[] buf)
        {
            bool ret = ClassDict.Keys.Contains(key);
            if (ret)
            {
                ClassDict[key].ClassStatus = ClassStatus.Selected;
                ClassDict[key].SetClassBuffer(ref buf);
                ret = true;
            }
            else
                ret = false;

            return ret;
        }

        public static bool AddClassSelected(ushort key, ushort index, Byte[] buf)
        {
            return instance.AddClassSelected1(key, index, buf);
        }

        /// <summary>
        /// Selects the class and passes buf with the given index to SetClassBuffer; an unknown key
        /// returns false.
        /// </summary>
        protected virtual bool AddClassSelected1(ushort key, ushort index, Byte[] buf)
        {
            bool ret = ClassDict.Keys.Contains(key);
            if (ret)
            {
                ClassDict[key].ClassStatus = ClassStatus.Selected;
                ClassDict[key].SetClassBuffer(index, ref buf);
                ret = true;
            }
            else
                ret = false;

            return ret;
        }

        /// <summary>
        /// Drops every selection and gives each class a fresh all-false Bitwise_Select sized to its
        /// length, keeping buffered data; the passes call this at the end so a selection is used
        /// only once.
        /// </summary>
        public static void ClearAllClassStatus()
        {
            foreach (FlashClassItem ucFlashClass in ClassDict.Select(dict => dict.Value))
            {
                ucFlashClass.ClassStatus = ClassStatus.Cleared;
                ucFlashClass.Bitwise_Select = new BitArray(ucFlashClass.GetClassLength(), false);
            }
        }

        /// <summary>
        /// Like ClearAllClassStatus, and also clears every class buffer.
        /// </summary>
        public static void ClearAllClass()
        {
            foreach (FlashClassItem ucFlashClass in ClassDict.Select(dict => dict.Value))
            {
                ucFlashClass.ClassStatus = ClassStatus.Cleared;
                ucFlashClass.ClrClassBuffer();
                ucFlashClass.Bitwise_Select = new BitArray(ucFlashClass.GetClassLength(), false);
            }
        }

        /// <summary>
        /// Clears status and buffer but leaves each Bitwise_Select as it was.
        /// </summary>
        public static void ClrAllClassSelectedAndBuffer()
        {
            ClassDict.Select(dict => dict.Value).ForEvery(x =>
            {
                x.ClassStatus = ClassStatus.Cleared;
                x.ClrClassBuffer();
            });
        }

        public static FlashClassItem GetClass(ushort key)
        {
            return ClassDict.ValueByKey(key);
        }

        /// <summary>
        /// Returns null when the key is last or unknown; see GetNextClassID.
        /// </summary>
        public static FlashClassItem GetNextClass(ushort key)
        {
            var nextClassKey = GetNextClassID(key);
            return !nextClassKey.HasValue ? null : ClassDict[nextClassKey.Value];
        }

        /// <summary>
        /// Steps through keys in the dictionary's enumeration order. With keys 2, 5, 7: key 5 gives
        /// index 2 and returns 7; key 7 gives index 3, equal to Count, and returns null; an unknown
        /// key gives IndexOf -1, index 0, and returns null.
        /// </summary>
        public static ushort? GetNextClassID(ushort key)
        {
            var ClassKeys = ClassDict.Keys.ToList();
            int index = ClassKeys.IndexOf(key) + 1;

            if (index <= 0 || index >= ClassKeys.Count)
                return null;

            return ClassKeys[index];
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for an unregistered key, as does
        /// GetClassLength.
        /// </summary>
        public static Byte[] GetClassBuffer(ushort key)
        {
            return ClassDict[key].GetClassBuffer();
        }

        public static int GetClassLength(ushort key)
        {
            return ClassDict[key].ClassLen.Value;
        }

        /// <summary>
        /// Leaves out classes flagged Unsealed002; the typed overload keeps any class sharing at
        /// least one flag bit with type.
        /// </summary>
        public static IEnumerable<ushort> EnumAllKeys()
        {
            return ClassDict.Where(x => !x.Value.ClassType.HasFlag(ClassTypes.Unsealed002)).Select(x => x.Key);
        }

        public static IEnumerable<ushort> EnumAllKeys(ClassTypes type)
        {
            return ClassDict.Where(x => (x.Value.ClassType & type) != 0).Select(x => x.Key);
        }

        /// <summary>
        /// Same filters as EnumAllKeys, yielding class objects; all these queries are lazy and read
        /// ClassDict when enumerated.
        /// </summary>
        public static IEnumerable<FlashClassItem> EnumAllClasses()
        {
            return ClassDict.Where(x => !x.Value.ClassType.HasFlag(ClassTypes.Unsealed002)).Select(x => x.Value);
        }

        public static IEnumerable<FlashClassItem> EnumAllClasses(ClassTypes type)
        {
            return ClassDict.Where(x => (x.Value.ClassType & type) != 0).Select(x => x.Value);
        }

        /// <summary>
        /// Base defaults: the device reports unsealed, AfterWriteAFI gives an empty string, and
        /// sealing or unsealing the table does nothing until a subclass overrides them.
        /// </summary>
        public static bool IsDeviceSealed() => instance.IsDeviceSealed_1();

        protected virtual bool IsDeviceSealed_1() => false;

        public static string AfterWriteAFI() => instance.AfterWriteAFI_1();

        protected virtual string AfterWriteAFI_1() => string.Empty;

        public static void SealFlashClass() => instance.ConvertUFItoAFI();

        protected virtual void ConvertUFItoAFI() {}

        public static void UnsealFlashClass() => instance.ConvertAFItoUFI();

        protected virtual void ConvertAFItoUFI() {}

        public static bool ReadSingleClassFromChip(int ChannelIndex, ushort key)
        {
            return instance.ReadSingleClassFromChip1(ChannelIndex, key);
        }

        /// <summary>
        /// Reads one class without touching scanning or selection; an unregistered key throws
        /// instead of returning false.
        /// </summary>
        protected virtual bool ReadSingleClassFromChip1(int ChannelIndex, ushort key)
        {
            if (!ClassDict.ContainsKey(key))            throw new Exception("ClassID ain't exist!");

            return ClassDict[key].ReadClassFromChip(ChannelIndex);
        }

        public static bool ReadSelectedClassFromChip(int ChannelIndex)
        {
            return instance.ReadSelectedClassFromChip1(ChannelIndex);
        }

        /// <summary>
        /// Disables scanning, then reads selected classes in ascending key order; All stops at the
        /// first class whose read fails, so later classes stay unread. Scanning is re-enabled and
        /// every selection cleared whatever the result.
        /// </summary>
        protected virtual bool ReadSelectedClassFromChip1(int ChannelIndex)
        {
            SetScanEnable(ChannelIndex, false);
            bool ret = ClassDict.Where(dict => dict.Value.IsClassSelected)
                .OrderBy(dict => dict.Key)
                .Select(dict => dict.Value)
                .All(class1 => class1.ReadClassFromChip(ChannelIndex));

            SetScanEnable(ChannelIndex, true);
            ClearAllClassStatus();
            return ret;
        }

        public static bool ReadSelectedClassFromChip(int ChannelIndex, ProgressBarDelegate<long> setProgressBar)
        {
            return instance.ReadSelectedClassFromChip1(ChannelIndex, setProgressBar);
        }

        /// <summary>
        /// The bar gets (done, total) before each class and (total, total) at the end, even after a
        /// failure: with three classes the calls are (0,3), (1,3), (2,3), then (3,3). A failed read
        /// ends the loop. When every read succeeds, including when nothing is selected,
        /// Configure.IsFirstFlashReadOK is set.
        /// </summary>
        protected virtual bool ReadSelectedClassFromChip1(int ChannelIndex, ProgressBarDelegate<long> setProgressBar)
        {
            SetScanEnable(ChannelIndex, false);
            // The lazy query is enumerated twice, by Count and by foreach; nothing between them
            // changes the selection, so both see the same classes.
            var selectClass = ClassDict.Where(dict => dict.Value.IsClassSelected)
                .OrderBy(dict => dict.Key)
                .Select(dict => dict.Value);

            var cnt = selectClass.Count();
            var offset = cnt;
            bool ret = true;

            foreach (var class1 in selectClass)
            {
                setProgressBar?.Invoke(cnt - offset--, cnt);

                ret = class1.ReadClassFromChip(ChannelIndex);
                if (!ret)
                {
                    SetProChipFlash("Read DataFlash Fail");
                    break;
                }
                else
                    SetProChipFlash("...Read DataFlash");
            }

            if (ret)
            {
                Configure.IsFirstFlashReadOK = true;
                ret = true;
                SetProChipFlash("Read DataFlash Success");
            }

            SetScanEnable(ChannelIndex, true);
            setProgressBar?.Invoke(cnt, cnt);
            ClearAllClassStatus();

            return ret;
        }

        public static bool WriteSingleClassFromChip(int ChannelIndex, ushort key, ref Byte[] buf)
        {
            return instance.WriteSingleClassFromChip1(ChannelIndex, key, ref buf);
        }

        /// <summary>
        /// Loads buf into the class and writes it at once, without selecting it or touching
        /// scanning; an unregistered key throws.
        /// </summary>
        protected virtual bool WriteSingleClassFromChip1(int ChannelIndex, ushort key, ref Byte[] buf)
        {
            if (!ClassDict.ContainsKey(key))            throw new Exception("ClassID ain't exist!");

            ClassDict[key].SetClassBuffer(ref buf);
            return ClassDict[key].WriteClassToChip(ChannelIndex);
        }

        public static bool WriteSelectedClassFromChip(int ChannelIndex)
        {
            return instance.WriteSelectedClassFromChip1(ChannelIndex);
        }

        /// <summary>
        /// Unlike the read pass this does not sort by key; classes are written in dictionary
        /// enumeration order, and All stops at the first failed write.
        /// </summary>
        protected virtual bool WriteSelectedClassFromChip1(int ChannelIndex)
        {
            SetScanEnable(ChannelIndex, false);
            bool ret = ClassDict.Where(dict => dict.Value.IsClassSelected)
                .Select(dict => dict.Value).ToList()
                .All(x => x.WriteClassToChip(ChannelIndex));

            SetScanEnable(ChannelIndex, true);
            ClearAllClassStatus();

            return ret;
        }

        public static bool WriteSelectedClassFromChip(int ChannelIndex, ProgressBarDelegate<long> setProgressBar)
        {
            return instance.WriteSelectedClassFromChip1(ChannelIndex, setProgressBar);
        }

        /// <summary>
        /// Write pass in ascending key order, reporting progress like the read variant; it waits
        /// 100 ms after each successful class write, while a failed write ends the loop at once.
        /// </summary>
        protected virtual bool WriteSelectedClassFromChip1(int ChannelIndex, ProgressBarDelegate<long> setProgressBar)
        {
            SetScanEnable(ChannelIndex, false);
            var selectClass = ClassDict.Where(dict => dict.Value.IsClassSelected)
                .OrderBy(dict => dict.Key)
                .Select(dict => dict.Value);

            var cnt = selectClass.Count();
            var offset = cnt;
            bool ret = true;

            foreach (var class1 in selectClass)
            {
                setProgressBar?.Invoke(cnt - offset--, cnt);

                ret = class1.WriteClassToChip(ChannelIndex);
                if (!ret)
                {
                    SetProChipFlash("Write DataFlash Fail");
                    break;
                }
                else
                    SetProChipFlash("...Write DataFlash");

                System.Threading.Thread.Sleep(100); //delay 100ms
            }

            if (ret)
                SetProChipFlash("Write DataFlash Success");

            SetScanEnable(ChannelIndex, true);
            setProgressBar?.Invoke(cnt, cnt);
            ClearAllClassStatus();

            return ret;
        }

        public static bool Write_Selected_Class_Checksum_To_FSFile(int ChannelIndex, StreamWriter writer)
        {
            return instance.Write_Selected_Class_Checksum_To_FSFile_1(ChannelIndex, writer);
        }

        /// <summary>
        /// The base class returns false: exporting selected classes or their checksum to a file
        /// needs a subclass override, as does AFIChecksum, which is null here.
        /// </summary>
        protected virtual bool Write_Selected_Class_Checksum_To_FSFile_1(int ChannelIndex, StreamWriter writer) => false;

        public static bool Write_Selected_Class_To_FSFile(int ChannelIndex, StreamWriter writer, ref ushort ChecksumAndCrc)
        {
            return instance.Write_Selected_Class_To_FSFile_1(ChannelIndex, writer, ref ChecksumAndCrc);
        }

        protected virtual bool Write_Selected_Class_To_FSFile_1(int ChannelIndex, StreamWriter writer, ref ushort ChecksumAndCrc) => false;

        public static bool Write_Selected_Class_To_Comm_File(int ChannelIndex, StreamWriter writer, ref ushort ChecksumAndCrc)
        {
            return instance.Write_Selected_Class_To_Comm_File_1(ChannelIndex, writer, ref ChecksumAndCrc);
        }

        protected virtual bool Write_Selected_Class_To_Comm_File_1(int ChannelIndex, StreamWriter writer, ref ushort ChecksumAndCrc) => false;

        protected virtual ushort? CalAFIChecksum() => null;

        public static ushort? AFIChecksum => instance.CalAFIChecksum();

        // ---------- Mass Production Rewrite ---------- //

        public static bool ReadSingleClass_SelectedOffset(int channelIndex, FlashClassItem fclass, ProgressNotify progress = null)
        {
            // Verification pass used after a mass rewrite; the work is done in the virtual below.
            return instance.ReadSingleClass_SelectedOffset_1(channelIndex, fclass, progress);
        }

        /// <summary>
        /// Compares the chip against the class buffer page by page, checking only bytes whose
        /// Bitwise_Select bit is set. Pages with no selected byte are skipped without bus traffic,
        /// but subClass and offset still advance so later pages keep their index. Any bus failure
        /// or a single differing byte returns false.
        /// </summary>
        protected virtual bool ReadSingleClass_SelectedOffset_1(int channelIndex, FlashClassItem fclass, ProgressNotify progress = null)
        {
            byte subClass = 0;
            int remainLength = fclass.GetClassLength();
            int offset = 0;
            var bytes = new Byte[MaxPageLength];
            var refBytes = fclass.GetClassBuffer();

            while (remainLength > 0)
            {
                var length = Math.Min(MaxPageLength, remainLength);

                // The else-if sends 0x00 to register 0x61 only for pages that are not skipped; a
                // failed send ends the check.
                if (fclass.Bitwise_Select.IsAllClear(offset, length))
                {
                    // Nothing to check, skip it
                }
                else if (!Communicator.WriteByte(channelIndex, 0x61, 0x00))
                        return false;
                else
                {
                    Thread.Sleep(2);

                    // The class ID goes to register 0x3E cast to a byte, so only its low 8 bits
                    // are sent; the page index follows in 0x3F before length bytes are read from
                    // 0x40.
                    if (!Communicator.WriteByte(channelIndex, 0x3E, (byte)fclass.ClassID.Value))
                        return false;

                    Thread.Sleep(2);

                    if (!Communicator.WriteByte(channelIndex, 0x3F, subClass))
                        return false;

                    Thread.Sleep(5);

                    if (!Communicator.ReadBuffer(channelIndex, 0x40, (byte)length))
                        return false;

                    bytes = Communicator.GetBuffer();

                    // i indexes the page copy and offset + i the class buffer and selection; on
                    // page 1 of a 70-byte class, i = 3 is class byte 35.
                    for (int i = 0; i < length; i++)
                    {
                        if (!fclass.Bitwise_Select[offset + i])
                            continue;

                        if (bytes[i] != refBytes[offset + i])
                            return false;
                    }

                    Thread.Sleep(2);

                    // Progress advances once per page actually checked.
                    if (progress != null)
                        progress.SetProgress(1);
                }

                // Offsets move by a full page; on a short last page remainLength goes negative,
                // which ends the loop.
                subClass++;
                offset += MaxPageLength;
                remainLength -= MaxPageLength;
            }

            return true;
        }

        /// <summary>
        /// Diagnose step before a mass rewrite: reads the chip pages that matter, copies unselected
        /// bytes from the chip into the class buffer, and trims the selection to pages whose
        /// selected bytes differ, so only changed pages are written. Unlike the verify pass it
        /// sends 0x61 and the class ID once up front, even if every page is then skipped.
        /// </summary>
        protected bool ReadSingleClass_FillSelectedOffset(int channelIndex, FlashClassItem fclass, ProgressNotify progress = null)
        {
            byte subClass = 0;
            int remainLength = fclass.GetClassLength();
            int offset = 0;
            var bytes = new Byte[MaxPageLength];

            if (!Communicator.WriteByte(channelIndex, 0x61, 0x00)) return false;

            Thread.Sleep(2);

            if (!Communicator.WriteByte(channelIndex, 0x3E, (byte)fclass.ClassID.Value)) return false;

            Thread.Sleep(2);

            while (remainLength > 0)
            {
                var length = Math.Min(MaxPageLength, remainLength);

                // A fully selected page will be overwritten entirely from the buffer, so its chip
                // contents are not needed and it stays selected.
                if (fclass.Bitwise_Select.IsAllSet(offset, length))
                {
                    // Doesn't need to read, skip it
                }
                else if (fclass.Bitwise_Select.IsAllClear(offset, length) && !fclass.IsEraseAll)
                {
                    // Nothing selected on this page, skip it
                }
                else
                {
                    // Pages reaching here have a partial selection, or no selection on an
                    // erase-all class.
                    if (!Communicator.WriteByte(channelIndex, 0x3F, subClass))
                        return false;

                    Thread.Sleep(5);

                    if (!Communicator.ReadBuffer(channelIndex, 0x40, (byte)length))       return false;

                    bytes = Communicator.GetBuffer();
                    var refBytes = fclass.GetClassBuffer();
                    bool bAlready = false;

                    // Walks class positions i from offset, with bytes[i - offset] the matching
                    // chip byte. Selected bytes are compared; unselected ones overwrite the buffer
                    // so a later page write keeps the chip's value.
                    for (int i = offset; i < offset + length; i++)
                    {
                        var value = bytes[i - offset];
                        if (fclass.Bitwise_Select[i])
                        {
                            bAlready |= (refBytes[i] != value);
                        }
                        else
                        {
                            fclass.SetClassBufferValue(i, value);
                        }
                    }

                    // The whole page's selection becomes true if any selected byte differs or the
                    // class is erase-all, else false. A page whose one selected byte already
                    // equals the chip drops out of the write; one differing byte selects the full
                    // page, whose unselected bytes now hold chip data.
                    fclass.Bitwise_Select.Set(offset, length, bAlready || fclass.IsEraseAll);

                    Thread.Sleep(2);

                    if (progress != null)
                        progress.SetProgress(1);
                }

                subClass++;
                offset += MaxPageLength;
                remainLength -= MaxPageLength;
            }

            // A class with nothing left to write is marked Cleared, so the rewrite's next query of
            // selected classes leaves it out.
            if (fclass.Bitwise_Select.IsAllClear(0, fclass.GetClassLength()))
                fclass.ClassStatus = ClassStatus.Cleared;

            return true;
        }

        /// <summary>
        /// Reads one manufacturer block: 0x01 to 0x61, the block index to 0x3F, then 32 bytes from
        /// 0x40. Succeeds only if block.Data has the same length as the returned buffer and every
        /// byte matches; null Data fails at once.
        /// </summary>
        protected virtual bool ReadSingleManuBlock_1(int channelIndex, ManuBlockUnit block, ProgressNotify progress = null)
        {
            const int maxPageLength = 32;

            if (block.Data == null)                     return false;

            if (!Communicator.WriteByte(channelIndex, 0x61, 0x01))
                return false;

            Thread.Sleep(2);

            if (!Communicator.WriteByte(channelIndex, 0x3F, (byte)block.Index))
                return false;

            Thread.Sleep(5);

            if (!Communicator.ReadBuffer(channelIndex, 0x40, maxPageLength))
                return false;

            var bytes = Communicator.GetBuffer();

            if (block.Data.Length != bytes.Length)
                return false;

            for (int i = 0; i < bytes.Length; i++)
            {
                if (block.Data[i] != bytes[i])
                    return false;
            }

            progress?.SetProgress(1);

            return true;
        }

        /// <summary>
        /// Writes one manufacturer block as a 32-byte page: Data is copied into a zero-filled
        /// buffer, so shorter data is padded, while null Data or data longer than 32 bytes makes
        /// Array.Copy throw.
        /// </summary>
        protected virtual bool WriteSingleManuBlock_1(int channelIndex, ManuBlockUnit block, ProgressNotify progress = null)
        {
            const int maxPageLength = 32;

            byte[] bytes = new byte[maxPageLength];
            Array.Copy(block.Data, 0, bytes, 0, block.Data.Length);

            if (!Communicator.WriteByte(channelIndex, 0x61, 0x01))
                return false;

            Thread.Sleep(2);

            if (!Communicator.WriteByte(channelIndex, 0x3F, (byte)block.Index))
                return false;

            Thread.Sleep(5);

            if (!Communicator.WriteBuffer(channelIndex, 0x40, bytes))
                return false;

            // The checksum is the byte sum with 8-bit wrap-around, subtracted from 0xFF, then
            // written to 0x60. Data 0x01, 0x02 padded with zeros sums to 0x03 and gives 0xFC; a
            // sum wrapping to 0x34 gives 0xCB.
            byte Checksum = 0;
            for (int i = 0; i < maxPageLength; i++)
                Checksum += bytes[i];

            Checksum = (Byte)(0xFF - Checksum);

            Thread.Sleep(2);

            if (!Communicator.WriteByte(channelIndex, 0x60, Checksum))
                return false;

            Thread.Sleep(10);

            progress?.SetProgress(1);

            return true;
        }

        public static bool WriteSingleClass_SelectedOffset(int channelIndex, FlashClassItem fclass, ProgressNotify progress = null)
        {
            return instance.WriteSingleClass_SelectedOffset_1(channelIndex, fclass, progress);
        }

        /// <summary>
        /// Writes only pages with at least one selected byte. For a partly selected page it first
        /// reads the page and copies unselected bytes from the chip into the class buffer, then
        /// sends the buffer's page, so bytes outside the selection are written back unchanged. Each
        /// page ends with a checksum to 0x60, computed as in WriteSingleManuBlock_1 but over length
        /// bytes.
        /// </summary>
        protected virtual bool WriteSingleClass_SelectedOffset_1(int channelIndex, FlashClassItem fclass, ProgressNotify progress = null)
        {
            ushort subClass = 0;
            int remainLength = fclass.GetClassLength();
            int offset = 0;
            var bytes = new Byte[MaxPageLength];

            while (remainLength > 0)
            {
                var length = Math.Min(MaxPageLength, remainLength);

                if (fclass.Bitwise_Select.IsAllClear(offset, length))
                {
                    // Doesn't need to write, skip it
                }
                else
                {
                    if (!Communicator.WriteByte(channelIndex, 0x61, 0x00))             return false;

                    Thread.Sleep(2);

                    if (!Communicator.WriteByte(channelIndex, 0x3E, (byte)fclass.ClassID.Value))               return false;

                    Thread.Sleep(2);

                    if (!Communicator.WriteByte(channelIndex, 0x3F, (byte)subClass))        return false;

                    Thread.Sleep(5);

                    // A fully selected page needs no read; bytes is only resized to the page
                    // length because BlockCopy below fills it. For the 6-byte last page of a
                    // 70-byte class the array becomes 6 bytes long.
                    if (fclass.Bitwise_Select.IsAllSet(offset, length))
                    {
                        Array.Resize<Byte>(ref bytes, length);
                    }
                    else
                    {
                        if (!Communicator.ReadBuffer(channelIndex, 0x40, (byte)length))           return false;

                        bytes = Communicator.GetBuffer();

                        for (int i = 0; i < length; i++)
                        {
                            if (!fclass.Bitwise_Select[offset + i])
                            {
                                fclass.SetClassBufferValue(offset + i, bytes[i]);
                            }
                        }

                        Thread.Sleep(2);
                    }

                    // Both branches meet here: the class buffer's page, now holding new selected
                    // bytes and chip values elsewhere, becomes the data sent to 0x40.
                    System.Buffer.BlockCopy(fclass.GetClassBuffer(), offset, bytes, 0, length);

                    if (!Communicator.WriteBuffer(channelIndex, 0x40, bytes))                   return false;

                    byte Checksum = 0;

                    for (int j = 0; j < length; j++)
                        Checksum += bytes[j];

                    Checksum = (Byte)(0xFF - Checksum);

                    Thread.Sleep(2);

                    if (!Communicator.WriteByte(channelIndex, 0x60, (byte)Checksum))            return false;

                    Thread.Sleep(10);

                    progress?.SetProgress(1);
                }

                subClass++;
                offset += MaxPageLength;
                remainLength -= MaxPageLength;
            }

            return true;
        }

        /// <summary>
        /// Entry point for a production rewrite of the selected classes; the sequence is in the
        /// virtual below.
        /// </summary>
        public static bool MassProductionRewrite(int channelIndex, bool isITEnable = false, Action<string> statusNotify = null, ProgressBarDelegate<long> proBar = null)
        {
            return instance.MassProductionRewrite_1(channelIndex, isITEnable, statusNotify, proBar);
        }

        /// <summary>
        /// Disables scanning, checks the chip takes a word write, unseals if needed, diagnoses
        /// pages with ReadSingleClass_FillSelectedOffset, writes the remaining selected pages,
        /// sends 0x55FF to register 0x00 and waits, then reads back and compares. Every early
        /// return still runs the finally block, which clears selections, reseals a chip unsealed
        /// here and re-enables scanning.
        /// </summary>
        protected virtual bool MassProductionRewrite_1(int channelIndex, bool isITEnable = false, Action<string> statusNotify = null, ProgressBarDelegate<long> proBar = null)
        {
            bool isChipSealed = false, result = false;

            try
            {
                SetScanEnable(channelIndex, false);

                // A failed write of 0x0000 to register 0x00 ends the run before any class is
                // touched.
                if (!Communicator.WriteWord(channelIndex, 0x00, 0x00))
                {
                    statusNotify?.Invoke("Fail!");
                    return false;
                }

                // Don't have any class is selected, return directly
                if (ClassDict.All(dict => !dict.Value.IsClassSelected))
                {
                    statusNotify?.Invoke("Success!");
                    return true;
                }

                statusNotify?.Invoke("Diagnose chip...");
                proBar?.Invoke(0, 100);

                //Diagnose, to determine the class with data to write
                isChipSealed = Communicator.IsChipSealed(channelIndex);
                // Unsealing must be confirmed by a second IsChipSealed call; either failure stops
                // with "Fail!", and isChipSealed stays true so the finally block reseals.
                if (isChipSealed)
                {
                    result = Communicator.UnsealChip(channelIndex);
                    if (!result)
                    {
                        statusNotify?.Invoke("Fail!");
                        return false;
                    }

                    result = Communicator.IsChipSealed(channelIndex);
                    if (result)
                    {
                        statusNotify?.Invoke("Fail!");
                        return false;
                    }
                }

                // Lazy query; its Sum sets the diagnose-pass progress length to the total
                // PageCount_Valid of the selected classes.
                var selectedClasses = ClassDict.Where(dict => dict.Value.IsClassSelected);
                ProgressNotify pn = new ProgressNotify
                {
                    Index = 0,
                    Length = selectedClasses.Sum(fc => fc.Value.PageCount_Valid),
                    Probar = proBar
                };

                // Each call narrows its class's selection and may mark it Cleared; the return
                // values are not inspected here.
                foreach (var class1 in selectedClasses.Select(dict => dict.Value))
                    ReadSingleClass_FillSelectedOffset(channelIndex, class1, pn);

                //Begin to write
                var specialClass = ClassDict.Where(dict => dict.Value.IsClassSelected).Select(class1 => class1.Value).ToList();
                // Rebuilt after diagnosis, so classes whose selected bytes all matched the chip
                // are gone; if none remain, nothing is written and the run counts as success.
                if (specialClass.Count == 0)
                {
                    result = true;
                }
                else
                {
                    // Progress restarts for the write pass with the remaining classes'
                    // PageCount_Valid total; the verify pass later reuses this length.
                    pn.Index = 0;
                    pn.Length = specialClass.Sum(fc => fc.PageCount_Valid);
                    proBar?.Invoke(0, 100);

                    foreach (var class1 in specialClass)
                    {
                        statusNotify?.Invoke($"Write class {class1.ClassID}");
                        result = WriteSingleClass_SelectedOffset(channelIndex, class1, pn);
                        if (!result)
                        {
                            statusNotify?.Invoke("Fail!");
                            return false;
                        }
                    }

                    // The wait is 500 ms; dividing by 1000 makes the status read 0.5 second.
                    const int waitSeconds = 500;
                    const int msPerSeconds = 1000;
                    statusNotify?.Invoke($"Wait {(float)waitSeconds / msPerSeconds} second...");
                    Communicator.WriteWord(channelIndex, 0x00, 0x55FF);
                    System.Threading.Thread.Sleep(waitSeconds);

                    //Read back class and skip empty space
                    proBar?.Invoke(0, 100);

                    pn.Index = 0;
                    foreach (var fc in specialClass)
                    {
                        statusNotify?.Invoke($"Check class {fc.ClassID}");
                        // Verification checks only selected bytes, and selection is still in place
                        // because ClearAllClassStatus runs only in the finally block.
                        result = ReadSingleClass_SelectedOffset(channelIndex, fc, pn);
                        if (!result)
                        {
                            statusNotify?.Invoke("Fail!");
                            return false;
                        }
                    }
                }

                statusNotify?.Invoke("Success!");
                proBar?.Invoke(100, 100);
                return result;
            }
            finally
            {
                // Assigning result here does not change the value already being returned; a
                // successful reseal is followed by a 250 ms wait before scanning resumes.
                ClearAllClassStatus();

                if (isChipSealed)
                {
                    result = Communicator.SealChip(channelIndex);
                    if (result)
                        System.Threading.Thread.Sleep(250);
                }

                SetScanEnable(channelIndex, true);
            }
        }

        public static bool MassBlockWrite(int channelIndex, List<ManuBlockUnit> listBlock, Action<string> statusNotify = null, ProgressBarDelegate<long> proBar = null)
        {
            return instance.MassBlockWrite_1(channelIndex, listBlock, statusNotify, proBar);
        }

        /// <summary>
        /// Writes every block of listBlock in order, sends 0x55FF to register 0x00, waits 500 ms,
        /// then reads each block back and compares. A failed read of register 0x00 stops the run
        /// before anything is written, and scanning is re-enabled in finally on every exit.
        /// </summary>
        protected virtual bool MassBlockWrite_1(int channelIndex, List<ManuBlockUnit> listBlock, Action<string> statusNotify = null, ProgressBarDelegate<long> proBar = null)
        {
            bool ret = false;

            try
            {
                SetScanEnable(channelIndex, false);

                if (!Communicator.ReadWord(channelIndex, 0x00, out ushort retID))
                {
                    statusNotify?.Invoke("Fail!");
                    return false;
                }

                // Progress counts one step per block; a null listBlock throws here.
                var pn = new ProgressNotify { Index = 0, Length = listBlock.Count, Probar = proBar };

                proBar?.Invoke(0, 100);

                foreach (var block in listBlock)
                {
                    statusNotify?.Invoke(string.Format("Write block {0}", block.Index));
                    ret = WriteSingleManuBlock_1(channelIndex, block, pn);

                    if (!ret)
                    {
                        statusNotify?.Invoke("Fail!");
                        return false;
                    }
                }

                const int waitSeconds = 500;
                const int msPerSeconds = 1000;
                statusNotify?.Invoke(string.Format("Wait {0} second...", (float)waitSeconds / msPerSeconds));
                Communicator.WriteWord(channelIndex, 0x00, 0x55FF);
                System.Threading.Thread.Sleep(waitSeconds);

                //Read back block
                proBar?.Invoke(0, 100);

                pn.Index = 0;

                foreach (var block in listBlock)
                {
                    statusNotify?.Invoke(string.Format("Check class {0}", block.Index));
                    ret = ReadSingleManuBlock_1(channelIndex, block, pn);

                    if (!ret)
                    {
                        statusNotify?.Invoke("Fail!");
                        return false;
                    }
                }

                // Reached only after every block verified, so ret is false here only when
                // listBlock is empty; that case reports "Fail!".
                if (!ret)
                {
                    statusNotify?.Invoke("Fail!");
                    return false;
                }

                statusNotify?.Invoke("Success!");
                proBar?.Invoke(100, 100);
                return ret;
            }
            finally
            {
                SetScanEnable(channelIndex, true);
            }
        }

        /// <summary>
        /// Base defaults: no gap filling, no dummy clearing, and every class in the Normal region
        /// until a subclass overrides them.
        /// </summary>
        public static bool NeedFillGap => instance.needFillGap();

        protected virtual bool needFillGap() => false;

        public static bool IsDummyClear(FlashDataListItem fItem) => instance.IsDummyClear_1(fItem);

        protected virtual bool IsDummyClear_1(FlashDataListItem fItem) => false;

        public static ClassRegion GetClassRegion(int classID) => instance.GetClassRegion_1(classID);

        public static ClassRegion GetClassRegion(ushort? classID) => instance.GetClassRegion_1(classID);

        protected virtual ClassRegion GetClassRegion_1(int classID) => ClassRegion.Normal;

        protected virtual ClassRegion GetClassRegion_1(ushort? classID) => ClassRegion.Normal;

        /// <summary>
        /// The erase-all, on-chip and SBS tests all go through the overridable GetClassRegion, so
        /// they follow the device subclass's region map.
        /// </summary>
        public static bool IsEraseAll(int classID) => GetClassRegion(classID).IsEraseAll();

        public static bool IsEraseAll(ushort? classID) => GetClassRegion(classID).IsEraseAll();

        public static bool IsOnchipClass(int classID) => GetClassRegion(classID).IsOnchip();

        public static bool IsOnchipClass(ushort? classID) => GetClassRegion(classID).IsOnchip();

        public static bool IsOnSBSClass(int classID) => GetClassRegion(classID).IsOnSBS();

        public static bool IsOnSBSClass(ushort? classID) => GetClassRegion(classID).IsOnSBS();

        /// <summary>
        /// Invokes ProChipFlash only when a handler is attached.
        /// </summary>
        protected static void SetProChipFlash(string str)
        {
            ProChipFlash?.Invoke(str);
        }

        /// <summary>
        /// Sets the channel's scan flag and the global channel-config flag together; any exception,
        /// such as a channel index outside MainForm.IsScaning, is swallowed, and if the indexer
        /// throws the config flag is left unchanged.
        /// </summary>
        public static void SetScanEnable(int channelIndex, bool value)
        {
            try
            {
                MainForm.IsScaning[channelIndex] = value;
                MainForm.IsChanConfigEnable = value;
            }
            catch
            {
                // ignored
            }
        }
    }
}
