/*
 * Runs a randomized hardware test of the on-chip control and SBS commands of a smart-battery chip
 * on channel 0. The static constructor collects the onchipctrl and onchipsbs entries of the flash
 * list into two shared static lists. PrepareTest_WriteAFI gives each entry a random flag word and
 * content, packs them into flash classes 228 to 231 and writes those classes to the chip;
 * PrepareTest_ReadAFI instead reads these assignments back from the chip. StartTest then sends
 * every command, computes the expected word from the flag word, the content and the in-memory
 * tables, and compares it with the reply. It does this first with the chip sealed, then again
 * unsealed for the units whose IsSealedCMD is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Fennovel.BP.SmartBattery.MetaData;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.UnitTest {
    class SH366002_OnchipSBS {
        /// <summary>
        /// Channel index passed to every Data and Communicator call; StartTest declares a local
        /// with the same value.
        /// </summary>
        const int chan = 0;

        /// <summary>
        /// Control codes that ListCloneCONFLG leaves out of its 0x00 to 0xFF range. Every
        /// dictCloneFix key is among them, so the clone candidates contain no duplicates.
        /// </summary>
        static readonly int[] ControlFix = {
            0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x07,
            0x08, 0x09, 0x0A, 0x0C, 0x0D, 0x10, 0x11,
            0x12, 0x13, 0x14, 0x15, 0x16, 0x20, 0x21,
            0x23, 0x40, 0x41, 0x42, 0x43, 0x45, 0x46,
            0x61, 0x62, 0x63, 0x61, 0x65, 0x71, 0x72,
            0x73, 0x74, 0x75, 0x76, 0x80, 0x81, 0x90,
            0x91, 0x92, 0x93, 0x94, 0x95, 0xa3, 0xa7,
            0xc0, 0xc1, 0xc2, 0xc4, 0xc5, 0xc6, 0xc7, 0xc8,
        };

        /// <summary>
        /// Flag bits combined into a unit's TWICMD. CONFLG_E2ROM is 0x9, which is the Flash and
        /// Data bits together, so GetPriority must test it before either of them. CONFLG_Endianss
        /// only requests a byte swap and is never returned as a priority.
        /// </summary>
        const int CONFLG_Num = 0x0000;
        const int CONFLG_Flash = 0x0008;
        const int CONFLG_Data = 0x0001;
        const int CONFLG_XData = 0x0002;
        const int CONFLG_Func = 0x0004;
        const int CONFLG_E2ROM = 0x0009;
        const int CONFLG_Endianss = 0x0010;
        const int CONFLG_Clone = 0x0020;
        public const int CONFLG_SS = 0x0040;
        const int CONFLG_Onchip = 0x0080;

        /// <summary>
        /// Expected answers for Data content, keyed by TWIContent. The content generators pick only
        /// existing keys, so the lookups in GetControlData and GetSBSData find them.
        /// </summary>
        static readonly Dictionary<int, int> dictData = new Dictionary<int, int> {
            [0x77] = 0x1234, [0x79] = 0x5678, 
        }; // CONFLG_Data
        /// <summary>
        /// Expected answers for XData content, keyed by TWIContent. Keys from 0x100 to 0x4FF are
        /// also mirrored into dictE2ROM by the static constructor.
        /// </summary>
        static readonly Dictionary<int, int> dictXData = new Dictionary<int, int> {
            [0x70] = 0x0087, [0x1ee] = 0x115a, [0x2f5] = 0x225a, [0x39e] = 0x335a, [0x440] = 0x445a, [0x550] = 0x0000,
        }; // CONFLG_XData
        /// <summary>
        /// Built in the static constructor because it is derived from dictXData.
        /// </summary>
        static readonly Dictionary<int, int> dictE2ROM;
        /// <summary>
        /// Shared by all instances. PrepareTest_WriteAFI, readAction and the Get*Data methods
        /// overwrite the TWI fields of these units in place.
        /// </summary>
        static List<SBSUnit> query_Control = new List<SBSUnit>();
        static List<SBSUnit> query_SBS = new List<SBSUnit>();
        
        private Random random = new Random();
        /// <summary>
        /// Models the chip's seal state when expected data is computed. StartTest sets it true
        /// after control 0x20 and false after unsealing. While it is true, SS-flagged
        /// configurations expect 0.
        /// </summary>
        private bool isSealed = false;

        /// <summary>
        /// Fixed answers for clone content of control units. The key is the TWIContent, Item1 is a
        /// flag word whose priority decides whether the seal rule applies, and Item2 is the
        /// expected word. For example, 0x0040 expects 0x0163 unsealed but 0 sealed, while 0x0001
        /// expects 0x3602 either way.
        /// </summary>
        static readonly Dictionary<int, (int, int)> dictCloneFix = new Dictionary<int, (int, int)> {
            [0x0001] = (CONFLG_Num + 0, 0x3602), [0x0002] = (CONFLG_Num + 0, 0x0163), [0x0003] =  (CONFLG_Num + 0, 0x0002), 
            [0x0040] = (CONFLG_SS + 0, 0x0163), [0x0045] = (CONFLG_SS + 0, 0x0002), [0x0046] = (CONFLG_SS + 0, 0x3602),
        }; // CONFLG_Clone

        /// <summary>
        /// Expected answers for Flash content, keyed by TWIContent.
        /// </summary>
        static readonly Dictionary<int, int> dictFlash = new Dictionary<int, int> {
            [0x80] = 0x7581, [0x82] = 0xB590, [0x410] = 0x7077, [0x41e] = 0x5a5d, [0x430] = 0x9097, [0x432] = 0x9e99, [0xfbfe] = 0x2
        }; // CONFLG_Flash

        static SH366002_OnchipSBS() {
            dictE2ROM = new Dictionary<int, int>(); // CONFLG_E2ROM
            // Mirrors each XData key from 0x100 to 0x4FF at key minus 0x100 and key plus 0x300.
            // For example, 0x1ee holding 0x115a yields 0x0ee and 0x4ee, both holding 0x115a. Keys
            // 0x70 and 0x550 fall outside the range.
            foreach (var x in dictXData.Where(x => 0x100 <= x.Key && x.Key <= 0x4FF)) {
                dictE2ROM.Add(x.Key - 0x100, x.Value);
                dictE2ROM.Add(x.Key + 0x300, x.Value);
            }

            // The second space-separated token of the name, with any 0x removed, is parsed as hex
            // and becomes the unit's second constructor argument. Entries whose token does not
            // parse are left out.
            foreach (var unit in Data.GetInstance(chan).EnumFlashList(ClassTypes.Unsealed002).Where(x => x.Name.ToLower().Contains("onchipctrl"))) {
                int num;
                if (int.TryParse(unit.Name.ToLower().Split(' ')[1].Replace("0x", ""), System.Globalization.NumberStyles.HexNumber, null, out num))
                    query_Control.Add(new SBSUnit(unit.GetCommand(), num));
            }

            // List order follows EnumFlashList. This order matters because GetSBSData indexes
            // query_SBS by clone content and StartTest skips the first entry.
            foreach (var unit in Data.GetInstance(chan).EnumFlashList(ClassTypes.Unsealed002).Where(x => x.Name.ToLower().Contains("onchipsbs"))) {
                int num;
                if (int.TryParse(unit.Name.ToLower().Split(' ')[1].Replace("0x", ""), System.Globalization.NumberStyles.HexNumber, null, out num))
                    query_SBS.Add(new SBSUnit(unit.GetCommand(), num));
            }
        }

        /// <summary>
        /// Reduces a flag word to its highest-ranking flag, testing Onchip, Clone, SS, Func, XData,
        /// E2ROM, Flash and Data in that order, and returns Num (0) if none match. For example,
        /// 0x0B gives XData, 0x09 gives E2ROM and 0x2B gives Clone; the 0x10 bit plays no part.
        /// </summary>
        public static int GetPriority(int command) {
            if ((command & CONFLG_Onchip) == CONFLG_Onchip) return CONFLG_Onchip;
            else if ((command & CONFLG_Clone) == CONFLG_Clone) return CONFLG_Clone;
            else if ((command & CONFLG_SS) == CONFLG_SS) return CONFLG_SS;
            else if ((command & CONFLG_Func) == CONFLG_Func) return CONFLG_Func;
            else if ((command & CONFLG_XData) == CONFLG_XData) return CONFLG_XData;
            else if ((command & CONFLG_E2ROM) == CONFLG_E2ROM) return CONFLG_E2ROM;
            else if ((command & CONFLG_Flash) == CONFLG_Flash) return CONFLG_Flash;
            else if ((command & CONFLG_Data) == CONFLG_Data) return CONFLG_Data;
            else return CONFLG_Num;
        }

        /// <summary>
        /// Candidate flag words for random assignment: each base type, optionally combined with
        /// Endianss, SS and Onchip. XData, Clone and Func entries also carry the E2ROM bits, and
        /// GetPriority lets the higher flag win over them.
        /// </summary>
        static IEnumerable<int> ListCONFLG() {
            yield return CONFLG_Num;
            yield return CONFLG_Flash;
            yield return CONFLG_E2ROM;
            yield return CONFLG_Data;
            yield return CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_Clone | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_Endianss | CONFLG_Num;
            yield return CONFLG_Endianss | CONFLG_Flash;
            yield return CONFLG_Endianss | CONFLG_E2ROM;
            yield return CONFLG_Endianss | CONFLG_Data;
            yield return CONFLG_Endianss | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_Endianss | CONFLG_Clone | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_Endianss | CONFLG_Func | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_SS | CONFLG_Num;
            yield return CONFLG_SS | CONFLG_Flash;
            yield return CONFLG_SS | CONFLG_E2ROM;
            yield return CONFLG_SS | CONFLG_Data;
            yield return CONFLG_SS | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_SS | CONFLG_Clone | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_SS | CONFLG_Func | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_Onchip | CONFLG_Num;
            yield return CONFLG_Onchip | CONFLG_Flash;
            yield return CONFLG_Onchip | CONFLG_E2ROM;
            yield return CONFLG_Onchip | CONFLG_Data;
            yield return CONFLG_Onchip | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_Onchip | CONFLG_Clone | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_Onchip | CONFLG_Func | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_SS | CONFLG_Endianss | CONFLG_Num;
            yield return CONFLG_SS | CONFLG_Endianss | CONFLG_Flash;
            yield return CONFLG_SS | CONFLG_Endianss | CONFLG_E2ROM;
            yield return CONFLG_SS | CONFLG_Endianss | CONFLG_Data;
            yield return CONFLG_SS | CONFLG_Endianss | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_SS | CONFLG_Endianss | CONFLG_Clone | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_SS | CONFLG_Endianss | CONFLG_Func | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_Onchip | CONFLG_Endianss | CONFLG_Num;
            yield return CONFLG_Onchip | CONFLG_Endianss | CONFLG_Flash;
            yield return CONFLG_Onchip | CONFLG_Endianss | CONFLG_E2ROM;
            yield return CONFLG_Onchip | CONFLG_Endianss | CONFLG_Data;
            yield return CONFLG_Onchip | CONFLG_Endianss | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_Onchip | CONFLG_Endianss | CONFLG_Clone | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_Onchip | CONFLG_Endianss | CONFLG_Func | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_Onchip | CONFLG_SS | CONFLG_Num;
            yield return CONFLG_Onchip | CONFLG_SS | CONFLG_Flash;
            yield return CONFLG_Onchip | CONFLG_SS | CONFLG_E2ROM;
            yield return CONFLG_Onchip | CONFLG_SS | CONFLG_Data;
            yield return CONFLG_Onchip | CONFLG_SS | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_Onchip | CONFLG_SS | CONFLG_Clone | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_Onchip | CONFLG_SS | CONFLG_Func | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_Onchip | CONFLG_SS | CONFLG_Endianss | CONFLG_Num;
            yield return CONFLG_Onchip | CONFLG_SS | CONFLG_Endianss | CONFLG_Flash;
            yield return CONFLG_Onchip | CONFLG_SS | CONFLG_Endianss | CONFLG_E2ROM;
            yield return CONFLG_Onchip | CONFLG_SS | CONFLG_Endianss | CONFLG_Data;
            yield return CONFLG_Onchip | CONFLG_SS | CONFLG_Endianss | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_Onchip | CONFLG_SS | CONFLG_Endianss | CONFLG_Clone | CONFLG_XData | CONFLG_E2ROM;
            yield return CONFLG_Onchip | CONFLG_SS | CONFLG_Endianss | CONFLG_Func | CONFLG_XData | CONFLG_E2ROM;
        }

        /// <summary>
        /// Clone candidates for control units: first the dictCloneFix keys, then every code from
        /// 0x00 to 0xFF not in ControlFix. Codes from the second group have no dictCloneFix entry,
        /// so GetControlData expects 0 for them.
        /// </summary>
        static IEnumerable<int> ListCloneCONFLG() {
            foreach (var pair in dictCloneFix) {
                yield return pair.Key;
            }
            for (int i = 0x00; i < 0x100; i++) {
                if (ControlFix.Contains(i)) continue;
                yield return i;
            }
        }

        /// <summary>
        /// Uniform pick from ListCONFLG. The iterator is enumerated once to count it and again to
        /// fetch the chosen element.
        /// </summary>
        private int GenerateCONFLG() {
            int num = ListCONFLG().Count();
            return ListCONFLG().ElementAt(random.Next(num));
        }

        private int GenerateControlContent(int command) {
            int num = 0;
            // SS is masked off first because it outranks Func, XData, E2ROM, Flash and Data and
            // would otherwise hide the type that decides which table the content comes from. Num,
            // Func and Onchip have no table, so they get any 16-bit value.
            int cmd = GetPriority(command & ~CONFLG_SS);
            if (cmd == CONFLG_Clone) num = GenerateControlClone();
            else if (cmd == CONFLG_XData) num = dictXData.GetRandomKey();
            else if (cmd == CONFLG_Flash) num = dictFlash.GetRandomKey();
            else if (cmd == CONFLG_E2ROM) num = dictE2ROM.GetRandomKey();
            else if (cmd == CONFLG_Data) num = dictData.GetRandomKey();
            else num = random.Next(0x10000);
            return num;
        }

        /// <summary>
        /// Same as GenerateControlContent, except that clone content comes from GenerateSBSClone
        /// and serves as an index into query_SBS.
        /// </summary>
        private int GenerateSBSContent(int command) {
            int num = 0;
            int cmd = GetPriority(command & ~CONFLG_SS);
            if (cmd == CONFLG_Clone) num = GenerateSBSClone();
            else if (cmd == CONFLG_XData) num = dictXData.GetRandomKey();
            else if (cmd == CONFLG_Flash) num = dictFlash.GetRandomKey();
            else if (cmd == CONFLG_E2ROM) num = dictE2ROM.GetRandomKey();
            else if (cmd == CONFLG_Data) num = dictData.GetRandomKey();
            else num = random.Next(0x10000);
            return num;
        }

        private int GenerateControlClone() {
            int num = ListCloneCONFLG().Count();
            return ListCloneCONFLG().ElementAt(random.Next(num));
        }

        private int GenerateSBSClone() {
            // Halving gives 0 to 0x7F. Values from 0x3E to 0x60 are redrawn, so the result lies in
            // 0 to 0x3D or 0x61 to 0x7F.
            int num = random.Next(0x100) / 2;
            while (num >= 0x3e && num < 0x61) num = random.Next(0x100) / 2;
            return num;
        }

        /// <summary>
        /// Computes the word the chip should answer for a control unit and stores it in TWIData;
        /// every ERROR path stores 0 instead.
        /// </summary>
        private void GetControlData(SBSUnit unit) {
            int cmd = unit.TWICMD;
            int con = unit.TWIContent;
            int prior = GetPriority(cmd);
            int dat = -1;

            // Clone outranks SS, so an SS bit on the unit's own flag word is not checked here.
            // Only the referenced entry's flag decides the seal rule, and Item2 is returned
            // without the Endianss byte swap.
            if (prior == CONFLG_Clone) {
                if (!dictCloneFix.ContainsKey(con)) goto ERROR;
                prior = GetPriority(dictCloneFix[con].Item1);
                if (prior == CONFLG_Clone) goto ERROR;
                if (prior == CONFLG_SS) {
                    if (isSealed) goto ERROR;
                }
                unit.TWIData = dictCloneFix[con].Item2;
                return;
            }
            // While sealed, an SS-flagged command expects 0. Otherwise SS is stripped and the next
            // flag picks the table; for example, 0x49 then reads dictE2ROM.
            if (prior == CONFLG_SS) {
                if (isSealed) goto ERROR;
                cmd = cmd & ~CONFLG_SS;
                prior = GetPriority(cmd);
            }
            switch (prior) {
                case CONFLG_Func:
                case CONFLG_Onchip:
                    // Func and Onchip configurations expect 0.
                    dat = 0;
                    break;
                case CONFLG_Data:
                    dat = dictData[con];
                    break;
                case CONFLG_E2ROM:
                    dat = dictE2ROM[con];
                    break;
                case CONFLG_Flash:
                    dat = dictFlash[con];
                    break;
                case CONFLG_Num:
                    // Num expects the content itself, which is the random 16-bit value from the
                    // content generator.
                    dat = con;
                    break;
                case CONFLG_XData:
                    dat = dictXData[con];
                    break;
                default:
                    dat = -1;
                    break;
            }
            // Swaps the low two bytes, so 0x1234 becomes 0x3412 and 0x0087 becomes 0x8700; any
            // bits above 16 are dropped.
            if ((cmd & CONFLG_Endianss) == CONFLG_Endianss) {
                int now = ((dat & 0xFF) << 8);
                int later = ((dat >> 8) & 0xFF);
                dat = now + later;
            }
            unit.TWIData = dat;
            return;
            ERROR:
            unit.TWIData = 0x0000;
        }

        /// <summary>
        /// Uses the same model as GetControlData, except for clone content. It indexes query_SBS,
        /// and the referenced unit's flag word and content replace this unit's before the usual
        /// rules run. So the referenced unit's SS and Endianss bits apply, not this unit's.
        /// </summary>
        private void GetSBSData(SBSUnit unit) {
            int cmd = unit.TWICMD;
            int con = unit.TWIContent;
            int prior = GetPriority(cmd);
            int dat = -1;

            if (prior == CONFLG_Clone) {
                SBSUnit ref_unit = query_SBS[con];
                cmd = ref_unit.TWICMD;
                con = ref_unit.TWIContent;
                prior = GetPriority(cmd);
            }
            // A clone that points at another clone is not followed further and expects 0.
            if (prior == CONFLG_Clone) {
                goto ERROR;
            }
            if (prior == CONFLG_SS) {
                if (isSealed) goto ERROR;
                cmd = cmd & ~CONFLG_SS;
                prior = GetPriority(cmd);
            }
            switch (prior) {
                case CONFLG_Func:
                case CONFLG_Onchip:
                    dat = 0;
                    break;
                case CONFLG_Data:
                    dat = dictData[con];
                    break;
                case CONFLG_E2ROM:
                    dat = dictE2ROM[con];
                    break;
                case CONFLG_Flash:
                    dat = dictFlash[con];
                    break;
                case CONFLG_Num:
                    dat = con;
                    break;
                case CONFLG_XData:
                    dat = dictXData[con];
                    break;
                default:
                    dat = -1;
                    break;
            }
            if ((cmd & CONFLG_Endianss) == CONFLG_Endianss) {
                int now = ((dat & 0xFF) << 8);
                int later = ((dat >> 8) & 0xFF);
                dat = now + later;
            }
            unit.TWIData = dat;
            return;
            ERROR:
            unit.TWIData = 0x0000;
        }

        /// <summary>
        /// Randomizes every unit, copies its TWI fields big-endian into the cached flash classes at
        /// the unit's offset, then writes those classes to the chip.
        /// </summary>
        public void PrepareTest_WriteAFI() {
            // Keyed by command so that prepareAction can find each unit's class and offset from
            // its ChipAddress.
            var dict = Data.GetInstance(chan).EnumFlashList(ClassTypes.Unsealed002).ToDictionary(x => x.GetCommand());
            foreach (var ctrl in query_Control) {
                ctrl.TWICMD = GenerateCONFLG(); ;
                ctrl.TWIContent = GenerateControlContent(ctrl.TWICMD);
                prepareAction(ctrl, dict);
            }
            foreach (var sbs in query_SBS) {
                // The SBS unit with command 0x00 always gets XData with content 0 instead of a
                // random choice.
                if (sbs.Command == 0x00) {
                    // manufacturer access
                    sbs.TWICMD = CONFLG_XData;
                    sbs.TWIContent = 0x0000;
                } else {
                    sbs.TWICMD = GenerateCONFLG(); ;
                    sbs.TWIContent = GenerateSBSContent(sbs.TWICMD);
                }
                prepareAction(sbs, dict);
            }

            Communicator.UnsealChip(chan);
            // Only classes 228 to 231 are selected after the status is cleared, so only they are
            // written. The three control words that follow are each sent after the previous one,
            // with fixed waits after the second and third.
            FlashClass.ClearAllClassStatus();
            FlashClass.SealFlashClass();
            FlashClass.AddClassSelected(228);
            FlashClass.AddClassSelected(229);
            FlashClass.AddClassSelected(230);
            FlashClass.AddClassSelected(231);
            FlashClass.WriteSelectedClassFromChip(chan, null);
            Communicator.WriteWord(chan, 0x0095);
            Communicator.WriteWord(chan, 0x55FF);
            Util.Delay(TimeSpan.FromSeconds(1.0));
            Communicator.WriteWord(chan, 0x0041);
            Util.Delay(TimeSpan.FromSeconds(1.5));
        }

        /// <summary>
        /// A unit whose ChipAddress is not in dict makes the indexer throw KeyNotFoundException.
        /// </summary>
        void prepareAction(SBSUnit unit, Dictionary<ushort, FlashDataListItem> dict) {
            var item = dict[(ushort)unit.ChipAddress];
            var cls = FlashClass.GetClass(item.GetClassID());

            var buf = unit.GetBuffer(ENDIAN.Big);
            cls.SetClassBuffer(item.GetClassOffset(), ref buf);
        }

        /// <summary>
        /// Reverses PrepareTest_WriteAFI: it reads classes 228 to 231 from the unsealed chip and
        /// decodes each unit's TWI fields from the class buffers. StartTest can then check a
        /// configuration that was written earlier.
        /// </summary>
        public void PrepareTest_ReadAFI() {
            Communicator.UnsealChip(chan);
            FlashClass.ClearAllClassStatus();
            FlashClass.AddClassSelected(228);
            FlashClass.AddClassSelected(229);
            FlashClass.AddClassSelected(230);
            FlashClass.AddClassSelected(231);
            FlashClass.ReadSelectedClassFromChip(chan, null);
            FlashClass.UnsealFlashClass();
            var dict = Data.GetInstance(chan).EnumFlashList(ClassTypes.Unsealed002).ToDictionary(x => (ushort)x.GetCommand());
            query_Control.ForEvery(ctrl => readAction(ctrl, dict));
            query_SBS.ForEvery(sbs => readAction(sbs, dict));
        }

        /// <summary>
        /// Decodes big-endian like prepareAction encodes, so the values round-trip.
        /// </summary>
        void readAction(SBSUnit unit, Dictionary<ushort, FlashDataListItem> dict) {
            var item = dict[(ushort)unit.ChipAddress];
            var cls = FlashClass.GetClass(item.GetClassID());
            unit.GetUnitFromBytes(cls.GetClassBuffer(), item.GetClassOffset(), ENDIAN.Big);
        }

        /// <summary>
        /// Returns false as soon as a transfer fails, the initial reply lacks bits 0x12, or an SBS
        /// reply mismatches; control mismatches are only logged. The total counts each unit once,
        /// plus each unit whose IsSealedCMD is true a second time for the unsealed pass.
        /// </summary>
        public bool StartTest(Action<string> setContent, Action<int, int> setProgress) {
            const int chan = 0;
            ushort reply;

            // After control 0x20 the model treats the chip as sealed. The reply to control 0x00C6
            // must have both 0x02 and 0x10 set before any unit is tested.
            if (!Communicator.RW_ControlCMD(chan, 0x20, out reply)) return false;
            isSealed = true;
            if (!Communicator.RW_ControlCMD(chan, 0x00C6, out reply)) return false;
            if ((reply & 0x12) != 0x12) return false;

            int total = query_Control.Count() + query_SBS.Count();
            total += query_Control.Where(x => x.IsSealedCMD).Count();
            total += query_SBS.Where(x => x.IsSealedCMD).Count();
            int counter = 0;
            setContent.Invoke($"CMD\tType\tAddress\tContent\tRespond\tResult");
            foreach (var ctrl in query_Control) {
                System.Threading.Thread.Sleep(5);
                setProgress.Invoke(++counter, total);
                Console.WriteLine($"{ctrl.Command:X4}: {ctrl.TWICMD:X2}\t{ctrl.TWIContent:X4}");
                if (!Communicator.RW_ControlCMD(chan, ctrl.Command, out reply)) return false;
                // The expected value is computed after the reply, using the current isSealed.
                GetControlData(ctrl);
                bool result = ctrl.IsDataCorrect(reply);
                setContent.Invoke($"{ctrl.Command:X4}\t{ctrl.TWICMD:X2}\t{ctrl.TWIContent:X4}\t{ctrl.TWIData:X4}\t{reply:X4}\t{result}");
            }
            // The first SBS unit is skipped. Because a mismatch ends the test, only matching
            // replies reach the log line.
            foreach (var sbs in query_SBS.Skip(1)) {
                System.Threading.Thread.Sleep(5);
                setProgress.Invoke(++counter, total);
                if (!Communicator.ReadWord(chan, (byte)sbs.Command, out reply)) return false;
                GetSBSData(sbs);
                if (!sbs.IsDataCorrect(reply)) return false;
                bool result = sbs.IsDataCorrect(reply);
                setContent.Invoke($"{sbs.Command:X4}\t{sbs.TWICMD:X2}\t{sbs.TWIContent:X4}\t{sbs.TWIData:X4}\t{reply:X4}\t{result}");
            }
            
            // Unsealed pass: only units whose IsSealedCMD is true are repeated. With isSealed
            // false, their SS configurations now expect the table values instead of 0.
            Communicator.UnsealChip(chan);
            isSealed = false;
            foreach (var ctrl in query_Control.Where(x => x.IsSealedCMD)) {
                System.Threading.Thread.Sleep(5);
                setProgress.Invoke(++counter, total);
                if (!Communicator.RW_ControlCMD(chan, ctrl.Command, out reply)) return false;
                GetControlData(ctrl);
                bool result = ctrl.IsDataCorrect(reply);
                setContent.Invoke($"SS_{ctrl.Command:X4}\t{ctrl.TWICMD:X2}\t{ctrl.TWIContent:X4}\t{ctrl.TWIData:X4}\t{reply:X4}\t{result}");
            }
            foreach (var sbs in query_SBS.Skip(1).Where(x => x.IsSealedCMD)) {
                System.Threading.Thread.Sleep(5);
                setProgress.Invoke(++counter, total);
                if (!Communicator.ReadWord(chan, (byte)sbs.Command, out reply)) return false;
                GetSBSData(sbs);
                if (!sbs.IsDataCorrect(reply)) return false;
                bool result = sbs.IsDataCorrect(reply);
                setContent.Invoke($"SS_{sbs.Command:X4}\t{sbs.TWICMD:X2}\t{sbs.TWIContent:X4}\t{sbs.TWIData:X4}\t{reply:X4}\t{result}");
            }


            return true;
        }
    }
}
