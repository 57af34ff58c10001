/*
 * Holds the fixed product settings for the smart battery application: font lookups, version
 * records, AFI conversion switches, colours, chemistry-ID keys and feature flags. The font
 * properties and ChemID.StartAddress pass each read on to getter methods of the shared singleton,
 * so their values are fetched on every access and not kept here. Versions are held as
 * VersionSturct records. TargetChip lets other code register delegates that its getters call
 * later, and the getters fall back to -1 or an empty name until a delegate is registered.
 * AFIConfig.Enable combines the AFIConfig switches to decide which conversion controls are active.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using static Fennovel.BP.SmartBattery.Utility.Enabler;
using static System.Drawing.FontStyle;

namespace Fennovel.BP.SmartBattery
{
    public partial class Configure
    {
        public partial class TextFont
        {
            public partial class MTools
            {
                public partial class MToolsIAP
                {
                    /// <summary>
                    /// The font is fetched from singleton.GetFont_MTools_IAP_DFUStatus on each get,
                    /// so this class caches no font.
                    /// </summary>
                    public static Font DFUStatus { get { return singleton.GetFont_MTools_IAP_DFUStatus(); } }
                }
            }
            /// <summary>
            /// Gives the font for the channel configuration button; like the other TextFont
            /// properties, it asks the shared singleton on each get.
            /// </summary>
            public class ChannelConfig
            {
                public static Font Button { get { return singleton.GetFont_ChannelConfig_Button(); } }
            }
            /// <summary>
            /// The span-setting fonts come in pairs, one for the button and one for the label, and
            /// each pair member has its own singleton getter.
            /// </summary>
            public class SetLogSpan
            {
                public static Font Button { get { return singleton.GetFont_SetLOGSpan_Button(); } }
                public static Font Label { get { return singleton.GetFont_SetLOGSpan_Label(); } }
            }
            /// <summary>
            /// Works like SetLogSpan but calls the export-span getters, so the export and log
            /// controls can be styled separately.
            /// </summary>
            public class SetExportSpan
            {
                public static Font Button { get { return singleton.GetFont_SetExportSpan_Button(); } }
                public static Font Label { get { return singleton.GetFont_SetExportSpan_Label(); } }
            }
        }

        /// <summary>
        /// Plain record of a product or component version: a display name, an identifier string and
        /// a date. Its fields are public and writable, so a readonly reference to an instance fixes
        /// which instance is held but not the values inside it.
        /// </summary>
        public class VersionSturct
        {
            public string Name;
            public string ID;
            public DateTime DT;
#pragma warning disable 1591 // Missing XML Comment
            /// <summary>
            /// Copies the three arguments into the fields without checks, so a null Name or ID is
            /// stored as given.
            /// </summary>
            public VersionSturct(string Name, string ID, DateTime DT) {
                this.Name = Name;
                this.ID = ID;
                this.DT = DT;
            }
#pragma warning restore 1591 // Missing XML Comment
        }

        /// <summary>
        /// 產品版本
        /// </summary>
        public static class Version
        {
            /// <summary>
            /// Android 產品識別版本
            /// </summary>
            private static VersionSturct CustomizeGUI = new VersionSturct("AFIConfig", "For V0162 1.54", new DateTime(2019, 12, 27));
            /// <summary>
            /// 專案識別版本
            /// </summary>
            private static VersionSturct SmartBattery = new VersionSturct("SH366003 Standard PC", "1.02", new DateTime(2021, 11, 24));

#pragma warning disable 1591 // Missing XML Comment
            /// <summary>
            /// The version reported for the running software; it is assigned once in the static
            /// constructor and cannot be reassigned afterwards.
            /// </summary>
            public static readonly VersionSturct Software;

            /// <summary>
            /// Static field initializers run before this body, so SmartBattery is already built
            /// when it is copied here, and Software and SmartBattery then refer to the same
            /// instance.
            /// </summary>
            static Version() {
                Software = SmartBattery;
            }
#pragma warning restore 1591 // Missing XML Comment

            /// <summary>
            /// 目標晶片版本
            /// </summary>
            public static class TargetChip {
                /// <summary>
                /// Callback that reads the hardware version; it stays null until SetHWVersion is
                /// called, and while it is null GetHWVersion returns -1.
                /// </summary>
                private static Func<Task<int>> _hWVersion = null;
#pragma warning disable 1591 // Missing XML Comment
                /// <summary>
                /// Replaces any earlier callback; passing null puts the getter back on its -1
                /// fallback.
                /// </summary>
                public static void SetHWVersion(Func<Task<int>> func) {
                    _hWVersion = func;
                }
                /// <summary>
                /// Returns -1 without calling anything when no callback is registered or IsEnabled
                /// is false. Otherwise it awaits the callback and passes its result through, so an
                /// exception from the callback reaches the caller.
                /// </summary>
                public static async Task<int> GetHWVersion() {
                    if (_hWVersion == null || !IsEnabled) {
                        return -1;
                    }
                    return await _hWVersion();
                }
#pragma warning restore 1591 // Missing XML Comment
                /// <summary>
                /// Callback for the software version, used by GetSWVersion in the same way as the
                /// hardware callback.
                /// </summary>
                private static Func<Task<int>> _sWVersion = null;
#pragma warning disable 1591 // Missing XML Comment
                public static void SetSWVersion(Func<Task<int>> func) {
                    _sWVersion = func;
                }
                /// <summary>
                /// Same pattern as GetHWVersion: -1 when the callback is unset or IsEnabled is
                /// false, else the awaited result of the callback.
                /// </summary>
                public static async Task<int> GetSWVersion() {
                    if (_sWVersion == null || !IsEnabled) {
                        return -1;
                    }
                    return await _sWVersion();
                }
#pragma warning restore 1591 // Missing XML Comment
                /// <summary>
                /// Second software-version callback, kept apart from _sWVersion so the two readings
                /// can come from different sources.
                /// </summary>
                private static Func<Task<int>> _sWVersion2 = null;
#pragma warning disable 1591 // Missing XML Comment
                public static void SetSWVersion2(Func<Task<int>> func) {
                    _sWVersion2 = func;
                }
                /// <summary>
                /// Same -1 fallback and IsEnabled check as the other version getters, applied to
                /// _sWVersion2.
                /// </summary>
                public static async Task<int> GetSWVersion2() {
                    if (_sWVersion2 == null || !IsEnabled) {
                        return -1;
                    }
                    return await _sWVersion2();
                }
#pragma warning restore 1591 // Missing XML Comment
                /// <summary>
                /// Name source for the target chip; unlike the version callbacks it is synchronous,
                /// and GetChipName does not check IsEnabled.
                /// </summary>
                private static Func<string> _chipName = null;

#pragma warning disable 1591 // Missing XML Comment
                /// <summary>
                /// Gates the three version getters; the getter reads the shared enabler and the
                /// setter passes the new value to its IsEnabledChanged method.
                /// </summary>
                public static bool IsEnabled
                {
                    get => enabler.IsEnabled;
                    set => enabler.IsEnabledChanged(value);
                }
                public static void SetChipName(Func<string> func) {
                    _chipName = func;
                }
                /// <summary>
                /// Falls back to an empty string when no delegate has been registered; otherwise it
                /// returns whatever the delegate yields.
                /// </summary>
                public static string GetChipName() {
                    if (_chipName == null)
                        return "";
                    return _chipName();
                }
#pragma warning restore 1591 // Missing XML Comment
                /// <summary>
                /// The single Enabler behind IsEnabled; as a static field initializer it runs
                /// before any static field of TargetChip is first read, even though it is declared
                /// last.
                /// </summary>
                static Utility.Enabler enabler = new Utility.Enabler(true);
            }

            /// <summary>
            /// GUI_SmartTools 產品版本
            /// </summary>
            public static class SmartTools
            {
#pragma warning disable 1591 // Missing XML Comment
                /// <summary>
                /// Built with an empty ID and the default DateTime value (DateTime.MinValue), so
                /// anything that shows this record gets a blank identifier and the minimum date.
                /// </summary>
                public static readonly VersionSturct Hardware = new VersionSturct("Smart Tools", "", new DateTime());
#pragma warning restore 1591 // Missing XML Comment
            }

            /// <summary>
            /// GUI_MTools 產品版本
            /// </summary>
            public static class MTools
            {
                /// <summary>
                /// 儲存設備硬體版本
                /// </summary>
#pragma warning disable 1591 // Missing XML Comment
                public static readonly VersionSturct Hardware = new VersionSturct("MTools Hardware", "2.0", new DateTime(2016, 3, 19));
                /// <summary>
                /// 集線器硬體版本
                /// </summary>
                public static readonly VersionSturct USBHub = new VersionSturct("MTools USB Hub", "1.1", new DateTime(2017, 4, 27));
                /// <summary>
                /// 出廠工具軟體版本
                /// </summary>
                public static readonly VersionSturct Factory = new VersionSturct("MTools Factory", "1.5", new DateTime(2019, 8, 6));
                /// <summary>
                /// AFI Rewrite 軟體工具版本
                /// </summary>
                public static readonly VersionSturct AFIRewrite = new VersionSturct("MTools AFI Rewrite", "1.6", new DateTime(2019, 8, 6));
                /// <summary>
                /// DFU工具軟體版本
                /// </summary>
                public static readonly VersionSturct IAP = new VersionSturct("MTools IAP", "1.3", new DateTime(2019, 9, 11));
#pragma warning restore 1591 // Missing XML Comment
            }
        }
        /// <summary>
        /// Switches that control AFI handling. The const members are copied into the code that
        /// reads them when that code is compiled, so changing one needs a rebuild of the readers,
        /// while the static properties are evaluated at each call.
        /// </summary>
        public class AFIConfig
        {
            /// <summary>
            /// 針對閘道端改寫 DesignCapacity 使用，開啟時將改寫 AFI 裡面的 DesignCapacity
            /// </summary>
            public const bool IsModifyCapacity = true;
            /// <summary>
            /// 針對閘道端改寫 OnChip 使用，開啟時將改寫 AFI 裡面的 OnChip
            /// </summary>
            public const bool IsOnchipEnable = true;
            /// <summary>
            /// 針對閘道端改寫 OnChip 使用，開啟時將檢查 AFI 裡面的 OnChip 來判斷是否可以只使用 OnChip 選項
            /// 注意要配合 IsAndroid，否則會造成 bug
            /// </summary>
            public const bool IsOnchipOnly = false;
            /// <summary>
            /// 決定要改寫 Android 晶片
            /// 已知影響項目:AFI2AFI 選項，AFI open/save plugin
            /// </summary>
            public const bool IsAndroid = false;
            /// <summary>
            /// 決定 AFI 是否可以轉換
            /// </summary>
            /// <returns></returns>
            public static bool IsAFIConvertEnabled { get => true; }
            /// <summary>
            /// 決定 AFI 是否可以改寫
            /// 對應 AFI Config 的 button_AFIRewrite 選項
            /// </summary>
            /// <returns></returns>
            public static bool IsAFIRewriteEnabled { get => false; }
            /// <summary>
            /// 寫入SerialNumber　工具致能
            /// </summary>
            public static bool IsWriteSerialNum { get => false; }
            /// <summary>
            /// IsFixDeadband 動態加載修改死區為最佳值
            /// </summary>
            public static bool IsFixDeadband { get => false; }

            /// <summary>
            /// EDIT FCCEQU致能， 僅用在有改過產線AFIConfig 且Configure_XXX
            ///                  有且IsAFIRewriteEnabled = false
            /// IsAndroid = true 視窗才會出來
            /// </summary>
            public const bool IsEnableFCCEQU = false;

            /// <summary>
            /// 不支援Parasite
            /// 拿掉converter.cs裡fu2給raindrop的部分
            /// </summary>
            public const bool IsDisableParasite = true;
#pragma warning disable 1591 // Missing XML Comment
            public const bool Is_AFI_Clear_Dummy = true;
#pragma warning restore 1591 // Missing XML Comment
            public static bool Is_Edit_Qmax_Enabled { get => IsAFIRewriteEnabled ? false : false; }

            /// <summary>
            /// 紀錄Convert支援功能
            /// </summary>
#pragma warning disable 1591 // Missing XML Comment
            public class Enable
            {
                public static bool V0162_BoardOffset_fix { get => SWVersion == SW_Version.V0162 ? false : false; }
                /// <summary>
                /// With IsAFIConvertEnabled true and IsWriteSerialNum false this gives true
                /// &amp;&amp; !false = true; turning on serial-number writing would turn the
                /// convert button off.
                /// </summary>
                public static bool button_Convert { get => IsAFIConvertEnabled && !IsWriteSerialNum; }
                /// <summary>
                /// IsAFIRewriteEnabled is false, so this is false whatever IsWriteSerialNum is.
                /// </summary>
                public static bool button_AFIRewrite { get => IsAFIRewriteEnabled && !IsWriteSerialNum; }
                public static bool comboBox_SmartPhone { get => true; }
                /// <summary>
                /// Same condition as button_Convert, so the operation combo box and the convert
                /// button are enabled together.
                /// </summary>
                public static bool comboBox_Operation { get => (IsAFIConvertEnabled) && !IsWriteSerialNum; }
                public static bool V0160_To_V0162 { get => SWVersion == SW_Version.V0162 ? false : false; }
                /// <summary>
                /// True only when SWVersion equals SW_Version.V0162.
                /// </summary>
                public static bool V0162_To_V0162 { get => SWVersion == SW_Version.V0162; }
                public static bool V0162_To_V0160 { get => SWVersion == SW_Version.V0162 ? false : false; }
                /// <summary>
                /// Both V0163 conversions test the same comparison, so they turn on and off
                /// together.
                /// </summary>
                public static bool V0160_To_V0163 { get => SWVersion == SW_Version.V0163; }
                public static bool V0162_To_V0163 { get => SWVersion == SW_Version.V0163; }
                public static bool V0163_To_V0160 { get => SWVersion == SW_Version.V0163 ? false : false; }
                public static bool V0163_To_V0162 { get => SWVersion == SW_Version.V0163 ? false : false; }
                public static bool Write_V0162 { get => false; }
                public static bool Write_V0163 { get => false; }
            }
        }
#pragma warning restore 1591 // Missing XML Comment

        public class Color
        {
#pragma warning disable 1591 // Missing XML Comment
            /// <summary>
            /// SBS_Normal and Normal both map to the system Window colour, so they follow the
            /// user's theme instead of a fixed RGB value.
            /// </summary>
            public static System.Drawing.Color SBS_Normal { get => System.Drawing.Color.FromKnownColor(KnownColor.Window); }
            public static System.Drawing.Color SBS_Fail { get => System.Drawing.Color.Gainsboro; }
            public static System.Drawing.Color Normal { get=> System.Drawing.Color.FromKnownColor(KnownColor.Window); }
            public static System.Drawing.Color Error { get => System.Drawing.Color.Red; }
            public static System.Drawing.Color MenuButton { get => System.Drawing.Color.WhiteSmoke; }
#pragma warning restore 1591 // Missing XML Comment

            /// <summary>
            /// MenuStrip 當 Mouse Enter 事件觸發時
            /// 將背景換色
            /// </summary>
#pragma warning disable 1591 // Missing XML Comment
            public static System.Drawing.Color MenuButtonHighlight { get => System.Drawing.Color.FromArgb(211, 101, 216, 255); }
#pragma warning restore 1591 // Missing XML Comment
        }
        /// <summary>
        /// The two string constants are equal to their own names, so they can serve as lookup keys;
        /// StartAddress comes from singleton on every read.
        /// </summary>
        public class ChemID
        {
            public const string QmaxVoltHigh = "QmaxVoltHigh";
            public const string QmaxVoltLow = "QmaxVoltLow";
            /// <summary>
            /// Evaluated on each access, so the returned ChemIDBase is whatever singleton gives at
            /// that moment and not a cached value.
            /// </summary>
            public static Gauge.ChemIDBase StartAddress { get => singleton.GetStartAddress_ChemID(); }
        }
        public static class DFU
        {
            /// <summary>
            /// DFU configure enabled
            /// </summary>
            public const bool Enabled = false;

            /// <summary>
            /// Set on its own, apart from Enabled above; nothing in this class links the two.
            /// </summary>
            public const bool SmartPlatform_DFUSeal = true;
        }
        public static class Debug
        {
#pragma warning disable 1591 // Missing XML Comment
            /// <summary>
            /// Because this is a const false, any block guarded by it is known unreachable when
            /// compiled, and the compiler warns about that block.
            /// </summary>
            public const bool USB_HID = false;
#pragma warning restore 1591 // Missing XML Comment
        }

        public static class GUI_FWUpdate
        {
            /// <summary>
            /// Visibility flag for the firmware decode control; being const, it cannot be toggled
            /// at run time.
            /// </summary>
            public const bool FWDecodeVisible = false;
        }
        public static class GUI_MTools
        {
#pragma warning disable 1591 // Missing XML Comment
            /// <summary>
            /// Visibility flag for DFU selection in the MTools GUI, fixed when the code is compiled
            /// like the other consts here.
            /// </summary>
            public const bool DFUSelectVisible = true;
#pragma warning restore 1591 // Missing XML Comment
        }
    }
}
