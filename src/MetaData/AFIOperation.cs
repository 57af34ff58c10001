/*
 * Maps an operation label, one of the fixed arrow-style strings, to a conversion between AFI
 * versions V0160 and V0162, optionally with an iOS variant. Callers look an operation up by label
 * through GetInstance, which searches only the enabled entries of the static Union list. They then
 * call PrepareEnvironment to get the source version and GetAction to get the converter delegate.
 * Both switches key on the same Operate string, so adding a label means adding a case to each.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using M = Fennovel.BP.SmartBattery.MetaData;

namespace Fennovel.BP.SmartBattery.MetaData
{
    public class AFIOperation
    {
        public string Operate { get; }

        private const string V0160_To_V0162 = "V0160 → V0162";
        private const string V0160_To_V0160_IOS = "V0160 → V0160 iOS";
        private const string V0160_To_V0162_IOS = "V0160 → V0162 iOS";

        private const string V0162_To_V0162_IOS = "V0162 → V0162 iOS";
        private const string V0162_To_V0160 = "V0162 → V0160";
        private const string V0162_To_V0160_IOS = "V0162 → V0160 iOS";
        private const string V0162_To_V0163 = "V0162 → V0163";
        private const string V0162_To_V0163_IOS = "V0162 → V0163 iOS";

        /// <summary>
        /// Returns a delegate over the argument f; iPhone is captured and used only by the iOS
        /// cases. Any label without a case, including the two V0163 labels, yields null, so callers
        /// must check before invoking.
        /// </summary>
        public Action<string> GetAction(string iPhone)
        {
            switch (Operate)
            {
                case V0160_To_V0162:
                    return (f) => M.AFIConvert.AFI_V0160_To_V0162(f);
                case V0162_To_V0160:
                    return (f) => M.AFIConvert.AFI_V0162_To_V0160(f);
                case V0160_To_V0162_IOS:
                    return (f) => M.AFIConvert.AFI_V0160_To_V0162_IOS11(f, iPhone);
                case V0162_To_V0160_IOS:
                    return (f) => M.AFIConvert.AFI_V0162_To_V0160_IOS11(f, iPhone);
                case V0160_To_V0160_IOS:
                    return (f) => M.AFIConvert.AFI_IOS11compatible(f, iPhone, M.AFIConvert.Version002.V0160);
                case V0162_To_V0162_IOS:
                    return (f) => M.AFIConvert.AFI_IOS11compatible(f, iPhone, M.AFIConvert.Version002.V0162);
                default:
                    return null;
            }
        }


        public bool IsEnabled { get; }

        /// <summary>
        /// Version starts as V0160 and switches to V0162 for labels whose source is V0162. An
        /// existing Data instance for the channel is preferred, otherwise a chip definition of the
        /// matching version is constructed. So every recognized label returns true and only an
        /// unrecognized one returns false.
        /// </summary>
        public bool PrepareEnvironment(int channelIndex, out M.AFIConvert.Version002 version)
        {
            Data dataSource = null;
            version = M.AFIConvert.Version002.V0160;
            switch (Operate)
            {
                case V0160_To_V0162:
                case V0160_To_V0162_IOS:
                case V0160_To_V0160_IOS:
                    dataSource = Data.GetInstance(channelIndex) ?? new M.DataDef_SH366002(channelIndex);
                    break;
                case V0162_To_V0160:
                case V0162_To_V0160_IOS:
                case V0162_To_V0162_IOS:
                    version = M.AFIConvert.Version002.V0162;
                    dataSource = Data.GetInstance(channelIndex) ?? new M.DataDef_SH366002_V0162(channelIndex);
                    break;
                default:
                    return false;
            }
            return dataSource != null;
        }
        private static List<AFIOperation> Union { get; }

        public static IEnumerable<AFIOperation> EnumAFIOperation()
        {
            foreach (var item in Union.Where(x => x.IsEnabled))
                yield return item;
        }

        public static AFIOperation GetInstance(string operate)
        {
            // First throws InvalidOperationException when no enabled operation has this label.
            return EnumAFIOperation().First(x => x.Operate == operate);
        }

        static AFIOperation()
        {
        }

        private AFIOperation(string operate, bool isEnabled = true)
        {
            this.Operate = operate;
            this.IsEnabled = isEnabled;
        }
    }


}
