using Fennovel.BP.SmartBattery.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery.MetaData
{
    /// <summary>
    /// Flash class table and device sequences for this chip. Sealed002 classes hold XOR-encoded
    /// copies of the Unsealed002 classes named in dict_AFI2UFI.
    /// </summary>
    class FlashClass_SH366002_V0163 : FlashClass
    {
        #region constructor

        private static readonly byte[] CheckSum_ClassArray;
        /// <summary>
        /// Maps each Sealed002 class ID to the Unsealed002 class holding its decoded bytes: 123 to
        /// 88, 224-227 to 248-251 (Onchip) and 228-231 to 244-247 (SBS). A Sealed002 class missing
        /// here throws KeyNotFoundException during conversion.
        /// </summary>
        private static Dictionary<ushort, ushort> dict_AFI2UFI = new Dictionary<ushort, ushort>
        {
            {123, 88},
            {224, 248},
            {225, 249},
            {226, 250},
            {227, 251},
            {228, 244},
            {229, 245},
            {230, 246},
            {231, 247},
        };

        static FlashClass_SH366002_V0163()
        {
            // This order matters for the CRC8 in CalAFIChecksum but not for the simple sum.
            // Classes not listed, such as 226 and 227, do not enter the checksum.
            CheckSum_ClassArray = new byte[] { 2, 34, 36, 49, 56, 64, 68, 81, 107, 112, 121, 58, 66, 39, 48, 122, 120, 117, 123, 224, 225, 228, 229, 230, 231 };
        }

        public FlashClass_SH366002_V0163()
        {
            // Factory runs on every construction and registers the whole class table again.
            Factory();
        }

        private static FlashClassItem Create(string className, ushort classID, ushort classLen)
        {
            return FlashClassItem.Create(className, classID, classLen, USB.Create(USBR_002.ReadFlashClass, USBW_002.WriteFlashClass));
        }

        private static FlashClassItem Create(string className, ushort classID, ushort classLen, ClassTypes classType, USB usb, ushort? chipAddress, int[] shuffleTable)
        {
            return FlashClassItem.Create(className, classID, classLen, classType, usb, chipAddress, shuffleTable);
        }

        #endregion

        #region method

        /// <summary>
        /// 計算AFI寫入檢核碼
        /// </summary>
        protected override ushort? CalAFIChecksum()
        {
            // Both accumulators are bytes, so they wrap modulo 256.
            byte sum = 0;
            byte crc8 = 0;
            foreach (var classID in CheckSum_ClassArray)
            {
                // Only the declared class length is taken, so any extra buffer bytes stay out of
                // the checksum.
                FlashClass.GetClassBuffer(classID).Take(FlashClass.GetClassLength(classID)).ForEvery(b =>
                {
                    sum += b;
                    crc8 = CRC8.Cal(crc8, b);
                });
                Console.WriteLine(string.Format("{0}, crc8 {1:X2}, sum {2:X2}", classID, crc8, sum));
            }

            // The sum goes to the high byte and the CRC8 to the low byte: sum 0x12 and crc8 0x34
            // give 0x1234.
            var afi_chksum = (ushort)(sum * 0x100);
            afi_chksum += crc8;
            return afi_chksum;
        }

        /// <summary>
        /// 寫入AFI後更新檢核碼並驗證
        /// </summary>
        protected override string AfterWriteAFI_1()
        {
            FlashClass.SetProChipFlash($"Waiting for device operation...");

            #region Update AFI Check Sum

            Communicator.WriteWord(0, 0x95);
            Communicator.WriteWord(0, 0x55FF);

            var afi_chksum = FlashClass.AFIChecksum.Value;
            Util.Delay(TimeSpan.FromSeconds(1.5));

            #endregion

            #region Reset

            FlashClass.SetProChipFlash("Reseting device...");
            Communicator.WriteWord(0, 0x41);
            Util.Delay(TimeSpan.FromSeconds(1.5));
            Communicator.WriteWord(0, 0x55FF);
            Util.Delay(TimeSpan.FromSeconds(1.0));

            #endregion

            #region Verify Write Success

            // Success needs both conditions: the chip checksum read with 0x72 equals the computed
            // one, and the flags read with 0x73 are zero.
            Communicator.RW_ControlCMD(0x73);
            var gatheringFailFlags = Communicator.GetDualByte();
            Communicator.RW_ControlCMD(0x72);
            var regAfiChecksum = Communicator.GetDualByte();

            var sb = new StringBuilder();
            if (regAfiChecksum == afi_chksum && gatheringFailFlags == 0)
                sb.Append("AFI Write Success!\n");
            else
                sb.Append("AFI Write Fail!\n");
            sb.Append("AFI Checksum is 0x" + afi_chksum.ToString("X4") + "\n");
            sb.Append("Chip Checksum is 0x" + regAfiChecksum.ToString("X4") + "\n");

            return sb.ToString();
            #endregion
        }

        /// <summary>
        /// AFI轉UFI
        /// </summary>
        protected override void ConvertAFItoUFI()
        {
            // Any exception, such as a missing mapping, is only logged. Classes converted before
            // it keep their new bytes and the rest stay unchanged.
            try
            {
                var sealed002s = FlashClass.ClassDict.Where(x => x.Value.ClassType == ClassTypes.Sealed002).Select(x => x.Value);
                foreach (var fclass in sealed002s)
                {
                    for (var j = 0; j < fclass.ClassLen; j++)
                    {
                        var xor = fclass.ShuffleTable[j];
                        // Each byte is XORed with the low byte of its shuffle entry. XOR is its
                        // own inverse, so ConvertUFItoAFI restores the AFI bytes with the same
                        // table. The loop needs at least ClassLen table entries.
                        var plain = (byte)(fclass.GetClassBuffer()[j] ^ xor);
                        FlashClass.ClassDict[dict_AFI2UFI[fclass.ClassID.Value]].SetClassBufferValue(j, plain);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// 計算SBS區段的檢核碼
        /// </summary>
        private static void Calculate_SBSTableChecksum()
        {
            byte simpleSum = 0;
            byte crc8 = 0;
            // Covers 1006 bytes over classes 244 to 247, taking 252, 252, 252 and then 250 bytes
            // as blen drops 1006, 754, 502, 250. The last two bytes of class 247 are left out
            // because they receive the result.
            var blen = 1006;
            foreach (var cid in new ushort[] { 244, 245, 246, 247 })
            {
                int len = Math.Min(252, blen);
                blen -= 252;
                var buf = FlashClass.GetClassBuffer(cid);
                for (var i=0; i < len; i++)
                {
                    simpleSum += buf[i];
                    crc8 = CRC8.Cal(crc8, buf[i]);
                }
            }

            // Bytes 250 and 251 of class 247 take the CRC8 and the sum, and the same pair is
            // copied to bytes 11 and 12 of class 122.
            FlashClass.ClassDict[247].SetClassBufferValue(250, crc8);
            FlashClass.ClassDict[247].SetClassBufferValue(251, simpleSum);

            FlashClass.ClassDict[122].SetClassBufferValue(11, crc8);
            FlashClass.ClassDict[122].SetClassBufferValue(12, simpleSum);
        }

        /// <summary>
        /// UFI轉AFI
        /// </summary>
        protected override void ConvertUFItoAFI()
        {
            // Runs first so the new SBS checksum in class 247 is carried into its sealed
            // counterpart 231 by the encoding below.
            Calculate_SBSTableChecksum();

            var sealed002s = FlashClass.ClassDict.Where(x => x.Value.ClassType == ClassTypes.Sealed002).Select(x => x.Value);
            foreach (var fclass in sealed002s)
            {
                for (var j = 0; j < fclass.ClassLen; j++)
                {
                    var xor = fclass.ShuffleTable[j];
                    // Unlike ConvertAFItoUFI, exceptions here are not caught and reach the caller.
                    var afi = (byte)(FlashClass.ClassDict[dict_AFI2UFI[fclass.ClassID.Value]].GetClassBuffer()[j] ^ xor);
                    fclass.SetClassBufferValue(j, afi);
                }
            }
        }

        /// <summary>
        /// Verifies the selected pages of a class against the chip by page checksum. No page data
        /// is read back.
        /// </summary>
        protected override bool ReadSingleClass_SelectedOffset_1(int channelIndex, FlashClassItem fclass, ProgressNotify progress = null)
        {
            int pageNo = 0;
            int classLen = fclass.GetClassLength();
            int pageOffset = 0;
            byte[] buf = new byte[32];
            // Walks the class in 32-byte pages. A 252-byte class gives pages 0-7, with the last
            // page 28 bytes long.
            for (; classLen > 0; pageNo++, pageOffset += 32, classLen -= 32)
            {
                int pageLen = Math.Min(32, classLen);
                // Pages with no selected offset are skipped and add no progress step.
                if (FlagArray.IsAllClear(fclass.Bitwise_Select, pageOffset, pageLen))
                {
                    //該Class內容都是Fill Byte，不用更本讀取
                }
                else
                {
                    // Selects the page by writing 97 = 0, 62 = class ID and 63 = page number. The
                    // class ID and page number are truncated to a byte.
                    if (!Communicator.WriteByte(channelIndex, 97, 0)) return false;
                    Thread.Sleep(2);
                    if (!Communicator.WriteByte(channelIndex, 62, (byte)fclass.ClassID)) return false;
                    Thread.Sleep(2);
                    if (!Communicator.WriteByte(channelIndex, 63, (byte)pageNo)) return false;
                    Thread.Sleep(5);

                    //計算這一個Page的CheckSum
                    var CheckSum = fclass.GetPageChecksum(pageOffset, pageLen);
                    //讀取Chip中的CheckSum
                    ushort wbuf;
                    if (!Communicator.RW_ControlCMD(channelIndex, 0x75, out wbuf)) return false;
                    // Any transport failure or checksum mismatch ends the check with false at
                    // once.
                    if (CheckSum != wbuf) return false;

                    Thread.Sleep(2);
                    progress?.SetProgress(1);
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the selected classes and verifies them. The steps are: unseal if needed, widen
        /// the selection to whole regions, read chip data for the selected classes, send the region
        /// commands, write, send 0x55FF, then check by page checksum. The finally block runs on
        /// every return path.
        /// </summary>
        protected override bool MassProductionRewrite_1(int channelIndex, bool isITEnable = false, Action<string> statusNotify = null, ProgressBarDelegate<long> proBar = null)
        {
            bool sealed1 = false, sealed2;
            bool isSuccess = false;

            try
            {
                FlashClass.SetScanEnable(channelIndex, false);

                //Diagnose IC
                if (!Communicator.WriteWord(channelIndex, 0x00, 0x00))
                {
                    statusNotify?.Invoke("Fail!");
                    return false;
                }

                //判斷一下，如果製作表裡面都沒寫入的話，就不需要提示並直接退出Function
                if (FlashClass.ClassDict.All(dict => !dict.Value.IsClassSelected))
                {
                    statusNotify?.Invoke("Success!");
                    return true;
                }

                int ClassNo = 0;
                statusNotify?.Invoke("Diagnose chip...");
                proBar?.Invoke(0, 100);
                //先把整個製作表所要寫入的儲存格讀取出來，並和目前製作表比較，查看內容是否有差異
                sealed1 = Communicator.IsChipSealed(channelIndex);
                if (sealed1)
                {
                    // Both the unseal call and a second seal check must pass. A chip that is still
                    // sealed fails the run.
                    sealed2 = Communicator.UnsealChip(channelIndex);
                    if (!sealed2)
                    {
                        statusNotify?.Invoke("Fail!");
                        return false;
                    }
                    sealed2 = Communicator.IsChipSealed(channelIndex);
                    if (sealed2)
                    {
                        statusNotify?.Invoke("Fail!");
                        return false;
                    }
                }

                // If any Onchip class other than dummy fill is selected, all of them are marked
                // selected so the region is written and checked as a whole. The SBS block below
                // does the same.
                var regionOnchips = FlashClass.EnumAllClasses().Where(fc => fc.IsOnchip && !FlashClass.IsClassDummyFill(fc.ClassID.Value));
                var regionOnchipsSelected = regionOnchips.Any(fc => fc.IsClassSelected);
                if (regionOnchipsSelected)
                {
                    regionOnchips.ForEvery(fc => fc.ClassStatus = ClassStatus.Selected);
                }

                var regionSBSs = FlashClass.EnumAllClasses().Where(fc => fc.IsOnSBS && !FlashClass.IsClassDummyFill(fc.ClassID.Value));
                var regionSBSsSelected = regionSBSs.Any(fc => fc.IsClassSelected);
                if (regionSBSsSelected)
                {
                    regionSBSs.ForEvery(fc => fc.ClassStatus = ClassStatus.Selected);
                }

                // Counted after the widening above, so the added classes are included in the
                // progress and in the read below.
                var nSelected = FlashClass.ClassDict.Where(dict => dict.Value.IsClassSelected).Count();
                foreach (var class1 in FlashClass.ClassDict.Where(dict => dict.Value.IsClassSelected).Select(class1 => class1.Value))
                {
                    ReadSingleClass_FillSelectedOffset(channelIndex, class1, null);

                    proBar?.Invoke(++ClassNo, nSelected);
                }

                // The SBS sequence is sent before the Onchip one. Each sequence is 0x94, a 50 ms
                // wait, two words, and another 50 ms wait.
                if (regionSBSsSelected)
                {
                    Communicator.WriteWord(channelIndex, 0x00, 0x94);
                    System
                        .Threading
                        .Thread
                        .Sleep(50);
                    Communicator.WriteWord(channelIndex, 0x00, 0x464C);
                    Communicator.WriteWord(channelIndex, 0x00, 0x5342);
                    System
                        .Threading
                        .Thread
                        .Sleep(50);
                }

                if (regionOnchipsSelected)
                {
                    Communicator.WriteWord(channelIndex, 0x00, 0x94);
                    System
                        .Threading
                        .Thread
                        .Sleep(50);
                    Communicator.WriteWord(channelIndex, 0x00, 0x464C);
                    Communicator.WriteWord(channelIndex, 0x00, 0x4F4E);
                    System
                        .Threading
                        .Thread
                        .Sleep(50);
                }

                ClassNo = 0;

                //列出需要寫入的Class列表
                var classAll = FlashClass.ClassDict.Where(dict => dict.Value.IsClassSelected).Select(class1 => class1.Value).ToList();
                nSelected = classAll.Count;
                // The list is rebuilt after widening. An empty list counts as success.
                if (nSelected == 0)
                {
                    isSuccess = true;
                }
                else
                {
                    foreach (var fclass in classAll)
                    {
                        statusNotify?.Invoke($"Write class {fclass.ClassID}");
                        isSuccess = WriteSingleClass_SelectedOffset(channelIndex, fclass, null);
                        proBar?.Invoke(++ClassNo, nSelected);
                        if (!isSuccess)
                        {
                            statusNotify?.Invoke("Fail!");
                            return false;
                        }
                    }

                    statusNotify?.Invoke($"Wait {0.5} second...");
                    // Sent once after all writes and followed by 500 ms before any class is
                    // checked.
                    Communicator.WriteWord(channelIndex, 0x00, 0x55FF);
                    Thread.Sleep(500);

                    ClassNo = 0;
                    proBar?.Invoke(ClassNo, nSelected);
                    foreach (var fclass in classAll)
                    {
                        statusNotify?.Invoke($"Check class {fclass.ClassID}");
                        isSuccess = ReadSingleClass_SelectedOffset(channelIndex, fclass, null);
                        proBar?.Invoke(++ClassNo, nSelected);
                        if (!isSuccess)
                        {
                            statusNotify?.Invoke("Fail!");
                            return false;
                        }
                    }
                }

                statusNotify?.Invoke("Success!");
                proBar?.Invoke(100, 100);
                return isSuccess;
            }
            finally
            {
                // Clears all statuses, including those set by the region widening.
                FlashClass.ClearAllClassStatus();
                if (sealed1)
                {
                    // The return value is fixed before finally runs, so assigning isSuccess here
                    // does not change what the method returns.
                    isSuccess = Communicator.WriteWord(channelIndex, 0x00, 0x20);
                    if (isSuccess)
                        Thread.Sleep(250);
                }
                FlashClass.SetScanEnable(channelIndex, true);
            }
        }

        protected override bool WriteSelectedClassFromChip1(int ChannelIndex, ProgressBarDelegate<long> setProgressBar)
        {

            FlashClass.SetScanEnable(ChannelIndex, false);

            //列出需要寫入的Class列表
            var cids = FlashClass.EnumAllClasses().Where(fc => fc.IsClassSelected).Select(fc => fc.ClassID);
            if (cids.Any(id => FlashClass.IsOnSBSClass(id)))
            {
                Communicator.WriteWord(ChannelIndex, 0x00, 0x94);
                Thread.Sleep(50);
                Communicator.WriteWord(ChannelIndex, 0x00, 0x464C);
                Communicator.WriteWord(ChannelIndex, 0x00, 0x5342);
                Thread.Sleep(50);
            }

            // An ID that is also on SBS does not trigger the Onchip sequence.
            if (cids.Any(id => FlashClass.IsOnchipClass(id) && !FlashClass.IsOnSBSClass(id)))
            {
                Communicator.WriteWord(ChannelIndex, 0x00, 0x94);
                Thread.Sleep(50);
                Communicator.WriteWord(ChannelIndex, 0x00, 0x464C);
                Communicator.WriteWord(ChannelIndex, 0x00, 0x4F4E);
                Thread.Sleep(50);
            }

            // Classes are written in ascending ID order. The first failure stops the loop, and
            // later classes are not written.
            var classAll = FlashClass.ClassDict.Where(dict => dict.Value.IsClassSelected).OrderBy(dict => dict.Key).Select(dict => dict.Value);
            int ClassCount = classAll.Count();
            int i = ClassCount;
            bool isSuccess = true;
            foreach (var fclass in classAll)
            {
                // Reports 0, 1, ..., Count-1 before each write. Count itself is reported after the
                // loop, also after a break.
                setProgressBar?.Invoke(ClassCount - i--, ClassCount);

                isSuccess = fclass.WriteClassToChip(ChannelIndex);
                if (isSuccess)
                    SetProChipFlash("Write Class" + fclass.ClassID + " OK");
                else
                {
                    SetProChipFlash("Write Class" + fclass.ClassID + " Fail");
                    break;
                }
                Thread.Sleep(10);
            }

            FlashClass.SetScanEnable(ChannelIndex, true);
            setProgressBar?.Invoke(ClassCount, ClassCount);

            ClearAllClassStatus();

            return isSuccess;
        }

        public static void Factory()
        {
            // Resets the hub total length before the classes are registered again.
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

            FlashClass.AddClass(66, Create("LifeTimeDeltaTemp", 66, 5));
            FlashClass.AddClass(39, Create("JeitaT1Temperature", 39, 19));
            FlashClass.AddClass(48, Create("User Buffer", 48, 42));
            FlashClass.AddClass(122, Create("UserClassReserved0", 122, 32));
            FlashClass.AddClass(120, Create("ParaRam_ControlInit", 120, 14));
            FlashClass.AddClass(117, Create("XData0x420Reserved", 117, 96));
            FlashClass.AddClass(59, Create("LifeTimeMaxTemp", 59, 30));
            FlashClass.AddClass(104, Create("CurLinerRate", 104, 15));
            FlashClass.AddClass(119, Create("ManufactureBlock8", 119, 32));
            FlashClass.AddClass(118, Create("OEM_Opt", 118, 4));

            #region Sealed002

            ushort id;

            id = 123;
            var offset_start = 768;
            // 99 ^ 123 = 24, so entry 0 is 768 ^ 24 = 792 (0x318), and its low byte 0x18 is what
            // the conversion applies. The table joins three 32-entry runs starting at 768, 1024
            // and 384.
            var xor1 = 99 ^ id;
            int[] shuffleTable2 = new int[96];
            for (var i = 0; i < 32; i++, offset_start++)
                shuffleTable2[i] = offset_start ^ xor1;
            offset_start = 1024;
            for (var i = 32; i < 64; i++, offset_start++)
                shuffleTable2[i] = offset_start ^ xor1;
            offset_start = 384;
            for (var i = 64; i < 96; i++, offset_start++)
                shuffleTable2[i] = offset_start ^ xor1;
            FlashClass.AddClass(id, Create("AlgorithmData0", id, 96, ClassTypes.Sealed002, USB.Create(USBR_002.ReadFlashClass, USBW_002.WriteFlashClass), 0x300, shuffleTable2));

            id = 224;
            // For 224, 122 ^ 224 = 154 (0x9A), so entry 0 is 0xF800 ^ 0x9A = 0xF89A. offset_start
            // is not reset for 225-227, so their tables start at 0xF8FC, 0xF9F8 and 0xFAF4 (steps
            // of 252). These match the chip addresses of Onchip Config 1-3.
            offset_start = 0xf800;
            var xor = 122 ^ id;
            shuffleTable2 = new int[252];
            for (var i = 0; i < shuffleTable2.Length; i++, offset_start++)
                shuffleTable2[i] = offset_start ^ xor;

            FlashClass.AddClass(id, Create("AlgorithmData48", id, 252, ClassTypes.Sealed002, USB.Create(USBR_002.ReadFlashClass, USBW_002.WriteFlashClass), null, shuffleTable2));

            id = 225;
            xor = 122 ^ id;
            shuffleTable2 = new int[252];
            for (var i = 0; i < shuffleTable2.Length; i++, offset_start++)
                shuffleTable2[i] = offset_start ^ xor;

            FlashClass.AddClass(id, Create("AlgorithmData112", id, 252, ClassTypes.Sealed002, USB.Create(USBR_002.ReadFlashClass, USBW_002.WriteFlashClass), null, shuffleTable2));

            id = 226;
            xor = 122 ^ id;
            shuffleTable2 = new int[252];
            for (var i = 0; i < shuffleTable2.Length; i++, offset_start++)
                shuffleTable2[i] = offset_start ^ xor;
            FlashClass.AddClass(id, Create("AlgorithmData176", id, 252, ClassTypes.Sealed002, USB.Create(USBR_002.ReadFlashClass, USBW_002.WriteFlashClass), null, shuffleTable2));

            id = 227;
            xor = 122 ^ id;
            shuffleTable2 = new int[252];
            for (var i = 0; i < shuffleTable2.Length; i++, offset_start++)
                shuffleTable2[i] = offset_start ^ xor;
            FlashClass.AddClass(id, Create("AlgorithmData240", id, 252, ClassTypes.Sealed002, USB.Create(USBR_002.ReadFlashClass, USBW_002.WriteFlashClass), null, shuffleTable2));

            id = 228;
            // Restarts at 0xF400 for 228. Classes 229-231 continue at 0xF4FC, 0xF5F8 and 0xF6F4,
            // matching the chip addresses of SBS Config 1-3.
            offset_start = 0xf400;
            xor = 122 ^ id;
            shuffleTable2 = new int[252];
            for (var i = 0; i < shuffleTable2.Length; i++, offset_start++)
                shuffleTable2[i] = offset_start ^ xor;
            FlashClass.AddClass(id, Create("AlgorithmData304", id, 252, ClassTypes.Sealed002, USB.Create(USBR_002.ReadFlashClass, USBW_002.WriteFlashClass), null, shuffleTable2));

            id = 229;
            xor = 122 ^ id;
            shuffleTable2 = new int[252];
            for (var i = 0; i < shuffleTable2.Length; i++, offset_start++)
                shuffleTable2[i] = offset_start ^ xor;
            FlashClass.AddClass(id, Create("AlgorithmData368", id, 252, ClassTypes.Sealed002, USB.Create(USBR_002.ReadFlashClass, USBW_002.WriteFlashClass), null, shuffleTable2));

            id = 230;
            xor = 122 ^ id;
            shuffleTable2 = new int[252];
            for (var i = 0; i < shuffleTable2.Length; i++, offset_start++)
                shuffleTable2[i] = offset_start ^ xor;
            FlashClass.AddClass(id, Create("AlgorithmData432", id, 252, ClassTypes.Sealed002, USB.Create(USBR_002.ReadFlashClass, USBW_002.WriteFlashClass), null, shuffleTable2));

            id = 231;
            xor = 122 ^ id;
            shuffleTable2 = new int[252];
            for (var i = 0; i < shuffleTable2.Length; i++, offset_start++)
                shuffleTable2[i] = offset_start ^ xor;
            FlashClass.AddClass(id, Create("AlgorithmData496", id, 252, ClassTypes.Sealed002, USB.Create(USBR_002.ReadFlashClass, USBW_002.WriteFlashClass), null, shuffleTable2));

            #endregion

            #region Unsealed002

            // These classes get no USB pair and no shuffle table. They hold the decoded data of
            // the Sealed002 classes mapped in dict_AFI2UFI.
            FlashClass.AddClass(88, Create("Cell0 R_a flag", 88, 96, ClassTypes.Unsealed002, null, 0x300, null));
            FlashClass.AddClass(248, Create("Onchip Config 0", 248, 252, ClassTypes.Unsealed002, null, 0xf800, null));
            FlashClass.AddClass(249, Create("Onchip Config 1", 249, 252, ClassTypes.Unsealed002, null, 0xf8fc, null));
            FlashClass.AddClass(250, Create("Onchip Config 2", 250, 252, ClassTypes.Unsealed002, null, 0xf9f8, null));
            FlashClass.AddClass(251, Create("Onchip Config 3", 251, 252, ClassTypes.Unsealed002, null, 0xfaf4, null));
            FlashClass.AddClass(244, Create("SBS Config 0", 244, 252, ClassTypes.Unsealed002, null, 0xf400, null));
            FlashClass.AddClass(245, Create("SBS Config 1", 245, 252, ClassTypes.Unsealed002, null, 0xf4fc, null));
            FlashClass.AddClass(246, Create("SBS Config 2", 246, 252, ClassTypes.Unsealed002, null, 0xf5f8, null));
            FlashClass.AddClass(247, Create("SBS Config 3", 247, 252, ClassTypes.Unsealed002, null, 0xf6f4, null));

            #endregion
        }

        protected override ClassRegion GetClassRegion_1(int classID)
        {
            // Checked from the SBS threshold down. The SBS test must stay first for IDs that pass
            // both tests.
            if (classID >= Configure.OnSBSClassNo) return ClassRegion.OnSBS;
            if (classID >= Configure.OnchipClassNo) return ClassRegion.Onchip;
            return ClassRegion.Normal;
        }

        protected override ClassRegion GetClassRegion_1(ushort? classID)
        {
            // A null ID becomes -1 and is tested against the same thresholds as any other ID.
            return GetClassRegion_1(classID ?? -1);
        }

        #endregion
    }
}
