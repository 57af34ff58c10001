/*
 * Collects compile-time switches and per-language interface resources: public constants, protected
 * virtual predicates that decide which menu items and pages are visible, and getters that return
 * label text and Font objects. Each language-aware getter branches on Language, which is read
 * again on every call, so a getter always reflects the current language and nothing is cached
 * between calls. Two other members link the predicates and labels: IsReplaceAFI2ChemID hides Open
 * AFI and relabels Save AFI, and IsCustomSpecial hides both the Monitor and the Tools pages.
 * Because the getters are protected virtual, a derived Configure can replace any single label,
 * font or visibility answer without changing the others.
 */
using System.Drawing;
using Fennovel.BP.SmartBattery.SubForm;

namespace Fennovel.BP.SmartBattery
{
    public partial class Configure
    {
        /// <summary>
        /// These public const fields are compile-time constants. Other assemblies that read them
        /// copy the value into their own code when they are compiled, so editing a value here
        /// reaches them only after they are rebuilt. Any branch that tests one of these flags has a
        /// condition the compiler already knows, and the other side of that branch cannot run in
        /// this build.
        /// </summary>
        public const bool IsCustomizedGUI = false;
        /// <summary>
        /// An enum-typed constant from the CustomerForm type in the SubForm namespace imported
        /// above. A const can hold only a compile-time value, so the choice cannot be changed at
        /// run time. To change it, name another member of CustomerForm here and rebuild.
        /// </summary>
        public const CustomerForm SubForm = CustomerForm.Oneclick_Rewrite;
        public const bool DeviceSelectEnable = false;
        public const bool Is今力诚 = false;
        public const bool IsUSBDriverAutoSwitch = true;
        /// <summary>
        /// Typed byte, so a replacement literal must be between 0 and 255. A larger literal such as
        /// 0x100 is a compile error; it does not wrap around.
        /// </summary>
        public const byte ControlCMD = 0x00;
        public const bool IsGhostIC = false;
        public const bool IsInternalVersion = false;
        /// <summary>
        /// With no access modifier this constant is private. Any partial file of Configure can read
        /// it, but derived classes and other types cannot.
        /// </summary>
        const bool _IsMToolsEnable = false;


        public const bool ConvertBinOrFSDebug = false;

        public const bool ForLanbetecSystem = false;

        /// <summary>
        /// An enum constant of type SMART_VERSION. Like the other consts it is fixed when the code
        /// is compiled, and a changed value only reaches consumers after they are recompiled.
        /// </summary>
        public const SMART_VERSION SmartVersion = SMART_VERSION.Customer;

        public const bool PIDConfigable = false;

        public const bool MultiThreadEnable = false;

        /// <summary>
        /// An int constant set to 1. As a const, any expression that combines it with other
        /// constants is evaluated at compile time, so a new value only takes effect in a fresh
        /// build.
        /// </summary>
        public const int MaxChannel = 1;

        public const bool IsCustomerVersion = true;

        /// <summary>
        /// MonitorEnable is one input of _is_MenuButton_Monitor_Visible below. While it is false,
        /// that predicate returns false whatever IsCustomSpecial holds.
        /// </summary>
        public const bool MonitorEnable = false;

        public const bool AdministorWarning = false;

        /// <summary>
        /// 默认使用的ID
        /// </summary>
        public const DEVICE_ID DefaultID = DEVICE_ID.SH366003;

        /// <summary>
        /// 单例模式,以允许多态
        /// </summary>
        static Configure singleton = null;

        /// <summary>
        /// 是否使用老的AFI转换方法
        /// </summary>
        protected virtual bool _is_AFIConvert_Visible()
        {
            // The base answer is false. A derived class that overrides this method can return true
            // without affecting any other visibility predicate.
            bool ret = false;
            return ret;
        }

        /// <summary>
        /// 打开AFI文件功能是否可见
        /// </summary>
        protected virtual bool _is_MenuStrip_OpenAFI_Visible()
        {
            // The result is the inverse of IsReplaceAFI2ChemID. For example, if
            // IsReplaceAFI2ChemID is true, ret becomes true, the negation turns it to false, and
            // Open AFI is hidden. That is the same case in which GetText_Title_File_SaveAFIFile
            // switches its label to "Save ChemID", so the two should be changed together.
            bool ret = IsReplaceAFI2ChemID;
            ret = !ret;
            return ret;
        }
        /// <summary>
        /// 保存AFI文件功能是否可见
        /// </summary>
        protected virtual bool _is_MenuStrip_SaveAFI_Visible()
        {
            // Unlike Open AFI, Save AFI does not test IsReplaceAFI2ChemID, so it stays visible in
            // both modes; only its label changes.
            bool ret = true;
            return ret;
        }
        /// <summary>
        /// 旧的AFI格式转换到新AFI格式功能是否可见
        /// </summary>
        protected virtual bool _is_MenuStrip_OldAFI2New_Visible()
        {
            // Of the file-format conversion entries, only old-to-new conversion returns true in
            // this base class. The reverse direction and both UFI conversions return false.
            bool ret = true;
            return ret;
        }
        /// <summary>
        /// 新的AFI格式转换到旧AFI格式功能是否可见
        /// </summary>
        protected virtual bool _is_MenuStrip_NewAFI2Old_Visible()
        {
            // This method and the next three return a fixed false. Their matching menu items stay
            // hidden unless a derived class overrides the method, while the label getters for them
            // still return text.
            bool ret = false;
            return ret;
        }
        /// <summary>
        /// AFI格式转换到UFI功能是否可见
        /// </summary>
        protected virtual bool _is_MenuStrip_AFI2UFI_Visible()
        {
            bool ret = false;
            return ret;
        }
        /// <summary>
        /// UFI格式转换到旧AFI格式功能是否可见
        /// </summary>
        protected virtual bool _is_MenuStrip_UFI2AFI_Visible()
        {
            bool ret = false;
            return ret;
        }
        /// <summary>
        /// UNSEAL ALL RAM功能是否可见
        /// </summary>
        protected virtual bool _is_MenuStrip_UnsealAllRam_Visible()
        {
            bool ret = false;
            return ret;
        }
        /// <summary>
        /// 监控页面是否可见
        /// </summary>
        protected virtual bool _is_MenuButton_Monitor_Visible()
        {
            // The && operator short-circuits, so while MonitorEnable is false IsCustomSpecial is
            // never read and the result is false. Once MonitorEnable is true, the page shows only
            // when IsCustomSpecial is false.
            bool ret = (MonitorEnable && !IsCustomSpecial);
            return ret;
        }
        /// <summary>
        /// 校准页面是否可见
        /// </summary>
        protected virtual bool _is_MenuButton_Calibrate_Visible()
        {
            // Calibrate and FWUpdate, the next predicate, return a fixed true here and do not
            // depend on any flag.
            bool ret = true;
            return ret;
        }
        /// <summary>
        /// 软件升级页面是否可见
        /// </summary>
        protected virtual bool _is_MenuButton_FWUpdate_Visible()
        {
            bool ret = true;
            return ret;
        }
        /// <summary>
        /// 工具页面是否可见
        /// </summary>
        protected virtual bool _is_MenuButton_MTools_Visible()
        {
            // The page starts visible and is hidden only when IsCustomSpecial is true, so a false
            // IsCustomSpecial leaves the result at true. The private _IsMToolsEnable const is not
            // consulted here.
            bool ret = true;
            if (IsCustomSpecial)
                ret = false;
            return ret;
        }
        /// <summary>
        /// 绘图功能是否可见
        /// </summary>
        protected virtual bool _is_MenuButton_Gauge_Visible()
        {
            // Gauge and Others both return false in this base class, while GetText_Gauge and
            // GetText_Others still supply labels for them.
            bool ret = false;
            return ret;
        }
        /// <summary>
        /// 剩余功能是否可见
        /// </summary>
        protected virtual bool _is_MenuButton_Others_Visible()
        {
            bool ret = false;
            return ret;
        }

        /// <summary>
        /// 语言选择
        /// </summary>
        public static string RegionInfo
        {
            // RegionInfo is static, so the Language it reads has to be reachable without an
            // instance, unlike the instance getters below. The strings it returns are standard
            // culture names of the form language-region.
            get
            {
                // Simplified Chinese maps to "zh-CN" and Traditional Chinese to "zh-TW". Any other
                // value, including English, reaches the shared English branch.
                switch (Language)
                {
                    case LANGUAGE.SimpleChinese: return "zh-CN";
                    case LANGUAGE.TraditionChinese: return "zh-TW";
                    default:
                    // Placing default on the same section as English sends any LANGUAGE value
                    // without its own case to English. The language getters below follow the same
                    // pattern, so adding a new language only needs a new case; without one, that
                    // language gets English.
                    case LANGUAGE.English: return "en-US";
                }
            }
        }
        
        /// <summary>
        /// 顶端字体
        /// </summary>
        protected virtual Font GetFont_Title()
        {
            // All three branches build the same family at 9 points, so this title font does not
            // vary with Language. Each call constructs a new Font object, which the caller
            // receives and can dispose.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 9F);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 9F);
                default:
                case LANGUAGE.English: return new Font(new FontFamily("Microsoft YaHei"), 9F);
            }
        }
        /// <summary>
        /// 顶部工具栏的字体
        /// </summary>
        protected virtual Font GetFont_ToolStrip()
        {
            // Both Chinese branches use the same family as the title, and the English branch
            // switches to Consolas; all three are 9.75 points. The branch chosen depends on
            // Language at the moment of the call.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 9.75F);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 9.75F);
                default:
                case LANGUAGE.English: return new Font(new FontFamily("Consolas"), 9.75F);
            }
        }
        /// <summary>
        /// 状态栏的信息提示_USB已连接
        /// </summary>
        protected virtual string GetText_StatusBar_USB_CONNECTTED()
        {
            // Traditional Chinese differs from Simplified only in the form of the character for
            // "connect". Any LANGUAGE value without its own case gets "USB Connected".
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "USB已连接";
                case LANGUAGE.TraditionChinese: return "USB已連接";
                default:
                case LANGUAGE.English: return "USB Connected";
            }
        }
        /// <summary>
        /// 状态栏的信息提示_USB未连接
        /// </summary>
        protected virtual string GetText_StatusBar_USB_DISCONNECTTED()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "USB未连接";
                case LANGUAGE.TraditionChinese: return "USB未連接";
                default:
                case LANGUAGE.English: return "USB Disconnected";
            }
        }
        /// <summary>
        /// 状态栏的信息提示_USB已连接_SMBUS错误
        /// </summary>
        protected virtual string GetText_StatusBar_USB_CONNECTED_SMBUS_ERROR()
        {
            switch (Language)
            {
                // This status text describes the device on the other end not answering; it is the
                // status-bar message for the SMBUS-error condition named in the method.
                case LANGUAGE.SimpleChinese: return "下位机无响应";
                case LANGUAGE.TraditionChinese: return "下位機無響應";
                default:
                case LANGUAGE.English: return "Target do not response";
            }
        }
        /// <summary>
        /// 状态栏的信息提示_USB已连接_请在管理员模式下运行
        /// </summary>
        protected virtual string GetText_StatusBar_USB_ADMINREQURIE()
        {
            // Each branch is a complete sentence telling the user to run the application in
            // administrator mode. None of them contains a placeholder to fill in.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "请在管理员模式运行";
                case LANGUAGE.TraditionChinese: return "請在管理員模式運行";
                default:
                case LANGUAGE.English: return "Please Run this APP in Admin Mode";
            }
        }

        /// <summary>
        /// 顶部下拉框 文件
        /// </summary>
        protected virtual string GetText_Title_File()
        {
            // Both Chinese branches return the same characters; only the English branch differs.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "文件";
                case LANGUAGE.TraditionChinese: return "文件";
                default:
                case LANGUAGE.English: return "File";
            }
        }
        /// <summary>
        /// 顶部下拉框 文件 打开参数文件
        /// </summary>
        protected virtual string GetText_Title_File_OpenDataFlashFile()
        {
            switch (Language)
            {
                // The "(*.txt)" suffix is part of the displayed label only. No file-dialog filter
                // is set here, so changing the label does not change which files a dialog accepts.
                case LANGUAGE.SimpleChinese: return "打开参数文件(*.txt)";
                case LANGUAGE.TraditionChinese: return "打開參數文件(*.txt)";
                default:
                case LANGUAGE.English: return "Open DataFlash File(*.txt)";
            }
        }
        /// <summary>
        /// 顶部下拉框 文件 保存参数文件
        /// </summary>
        protected virtual string GetText_Title_File_SaveDataFlashFile()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "保存参数文件(*.txt)";
                case LANGUAGE.TraditionChinese: return "保存參數文件(*.txt)";
                default:
                case LANGUAGE.English: return "Save DataFlash File(*.txt)";
            }
        }
        /// <summary>
        /// 顶部下拉框 文件 打开AFI文件
        /// </summary>
        protected virtual string GetText_Title_File_OpenAFIFile()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "打开AFI文件(*.afi)";
                case LANGUAGE.TraditionChinese: return "打開AFI文件(*.afi)";
                default:
                case LANGUAGE.English: return "Open AFI File(*.afi)";
            }
        }
        /// <summary>
        /// Produces the label for a second Open AFI entry that also states calibration data is
        /// kept. It follows the same Language switch as GetText_Title_File_OpenAFIFile and has no
        /// visibility predicate of its own.
        /// </summary>
        protected virtual string GetText_Title_File_OpenAFIFileEx()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "打开AFI文件并保留校准参数(*.afi)";
                case LANGUAGE.TraditionChinese: return "打開AFI文件並保留校準參數(*.afi)";
                default:
                case LANGUAGE.English: return "Open AFI File and Keep Calibration Data(*.afi)";
            }
        }
        /// <summary>
        /// 顶部下拉框 文件 保存AFI文件
        /// </summary>
        protected virtual string GetText_Title_File_SaveAFIFile()
        {
            // This check runs before the Language switch. When IsReplaceAFI2ChemID is true, the
            // English "Save ChemID" is returned for every language; when it is false, the
            // localized switch below decides the text.
            if (IsReplaceAFI2ChemID)
                return "Save ChemID";
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "保存AFI文件(*.afi)";
                case LANGUAGE.TraditionChinese: return "保存AFI文件(*.afi)";
                default:
                case LANGUAGE.English: return "Save AFI File(*.afi)";
            }
        }

        /// <summary>
        /// 顶部下拉框 文件 旧AFI文件 转换
        /// </summary>
        protected virtual string GetText_Title_File_ConvertFromOldAFI()
        {
            // This label and the next three are fixed strings that ignore Language, so every
            // language shows the same version text and arrow character.
            return "V0160 AFI → V0162";
        }
        /// <summary>
        /// 顶部下拉框 文件 新AFI文件 转换
        /// </summary>
        protected virtual string GetText_Title_File_Convert2OldAFI()
        {
            return "V0162 AFI → V0160";
        }
        /// <summary>
        /// 顶部下拉框 文件 AFI文件 转换 UFI
        /// </summary>
        protected virtual string GetText_Title_File_AFI2UFI()
        {
            return "AFI → UFI";
        }
        /// <summary>
        /// 顶部下拉框 文件 UFI文件 转换 AFI
        /// </summary>
        protected virtual string GetText_Title_File_UFI2AFI()
        {
            return "UFI → AFI";
        }
        /// <summary>
        /// 顶部下拉框 文件 开始记录文件
        /// </summary>
        protected virtual string GetText_Title_File_StartLogFile()
        {
            // Start and stop logging use matching wording with a "(*.log)" suffix, and that suffix
            // is display text only.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "开始保存记录(*.log)";
                case LANGUAGE.TraditionChinese: return "開始保存記錄(*.log)";
                default:
                case LANGUAGE.English: return "Start Log File(*.log)";
            }
        }
        /// <summary>
        /// 顶部下拉框 文件 停止记录文件
        /// </summary>
        protected virtual string GetText_Title_File_StopLogFile()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "停止保存记录(*.log)";
                case LANGUAGE.TraditionChinese: return "停止保存記錄(*.log)";
                default:
                case LANGUAGE.English: return "Stop Log File(*.log)";
            }
        }
        /// <summary>
        /// 顶部下拉框 文件 退出
        /// </summary>
        protected virtual string GetText_Title_File_Exit()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "退出";
                case LANGUAGE.TraditionChinese: return "退出";
                default:
                case LANGUAGE.English: return "Exit";
            }
        }

        /// <summary>
        /// 顶部下拉框 操作
        /// </summary>
        protected virtual string GetText_Title_Option()
        {
            // "操作" is used for both Chinese branches; the same characters are returned separately
            // by GetText_Monitor_Menu_Operation. Changing one getter leaves the other as it is.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "操作";
                case LANGUAGE.TraditionChinese: return "操作";
                default:
                case LANGUAGE.English: return "Option";
            }
        }
        /// <summary>
        /// 顶部下拉框 操作 扫描
        /// </summary>
        protected virtual string GetText_Title_Option_Scan()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "扫描";
                case LANGUAGE.TraditionChinese: return "掃描";
                default:
                case LANGUAGE.English: return "Scan";
            }
        }
        /// <summary>
        /// 顶部下拉框 操作 扫描 开启
        /// </summary>
        protected virtual string GetText_Title_Option_Scan_On()
        {
            // On and Off are separate getters, so a caller that toggles scanning fetches the text
            // for the current state.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "开启";
                case LANGUAGE.TraditionChinese: return "開啟";
                default:
                case LANGUAGE.English: return "On";
            }
        }
        /// <summary>
        /// 顶部下拉框 操作 扫描 关闭
        /// </summary>
        protected virtual string GetText_Title_Option_Scan_Off()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "关闭";
                case LANGUAGE.TraditionChinese: return "關閉";
                default:
                case LANGUAGE.English: return "Off";
            }
        }
        /// <summary>
        /// 顶部下拉框 操作 设置保存记录时间间隔
        /// </summary>
        protected virtual string GetText_Title_Option_SetLogSpan()
        {
            // This log-interval label and the auto-export label that follows differ only in
            // wording; both are plain strings with no unit or value filled in.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "设置记录时间间隔";
                case LANGUAGE.TraditionChinese: return "設置記錄時間間隔";
                default:
                case LANGUAGE.English: return "Set LOG Time Interval";
            }
        }
        /// <summary>
        /// 顶部下拉框 操作 设置自动保存记录时间间隔
        /// </summary>
        protected virtual string GetText_Title_Option_SetExportSpan()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "设置自动导出时间间隔";
                case LANGUAGE.TraditionChinese: return "設置自動導出時間間隔";
                default:
                case LANGUAGE.English: return "Set Auto Export Time Interval";
            }
        }
        /// <summary>
        /// 顶部下拉框 操作 设置语言环境
        /// </summary>
        protected virtual string GetText_Title_Option_Langure()
        {
            // The language-selection label itself follows Language, so after Language changes, a
            // fresh call returns the menu name in the new language.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "语言设置";
                case LANGUAGE.TraditionChinese: return "語言設置";
                default:
                case LANGUAGE.English: return "Language";
            }
        }

        /// <summary>
        /// 顶部下拉框 帮助
        /// </summary>
        protected virtual string GetText_Title_Help()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "帮助";
                case LANGUAGE.TraditionChinese: return "幫助";
                default:
                case LANGUAGE.English: return "Help";
            }
        }
        /// <summary>
        /// 顶部下拉框 帮助 关于
        /// </summary>
        protected virtual string GetText_Title_Help_About()
        {
            // Each branch ends with three dots, the usual mark that the item opens a further
            // window.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "关于...";
                case LANGUAGE.TraditionChinese: return "關於...";
                default:
                case LANGUAGE.English: return "About...";
            }
        }

        /// <summary>
        /// 通用面板，文本
        /// </summary>
        protected virtual Font GetFont_Panel()
        {
            // The panel text font is 11.25 points in every branch. The family changes only for
            // English, and a new Font is built on each call.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 11.25F);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 11.25F);
                default:
                case LANGUAGE.English: return new Font(new FontFamily("Consolas"), 11.25F);
            }
        }
        /// <summary>
        /// 通用面板，USB Channel 框
        /// </summary>
        protected virtual Font GetFont_Panel_USB_Channel()
        {
            // Same family split as the other panel fonts, with FontStyle.Bold added on every
            // branch, so the channel box text is always bold at 9.75 points.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 9.75F, FontStyle.Bold);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 9.75F, FontStyle.Bold);
                default:
                case LANGUAGE.English: return new Font(new FontFamily("Consolas"), 9.75F, FontStyle.Bold);
            }
        }
        /// <summary>
        /// 通用面板，USB Config 框
        /// </summary>
        protected virtual Font GetFont_Panel_USB_Config()
        {
            // The config box font is 9 points and regular, one size step below the bold channel
            // box font above.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 9F);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 9F);
                default:
                case LANGUAGE.English: return new Font(new FontFamily("Consolas"), 9F);
            }
        }

        /// <summary>
        /// 通用面板，USB窗口 文本 USB栏
        /// </summary>
        protected virtual string GetText_Panel_USB()
        {
            // "栏" and "欄" are the Simplified and Traditional forms of the same character.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "USB栏";
                case LANGUAGE.TraditionChinese: return "USB欄";
                default:
                case LANGUAGE.English: return "USB Panel";
            }
        }
        /// <summary>
        /// 通用面板，USB窗口 文本 通道
        /// </summary>
        protected virtual string GetText_Panel_USB_Channel()
        {
            // The channel and config labels use the same characters in both Chinese branches; only
            // English differs.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "通道";
                case LANGUAGE.TraditionChinese: return "通道";
                default:
                case LANGUAGE.English: return "Channel";
            }
        }
        /// <summary>
        /// 通用面板，USB窗口 文本 配置
        /// </summary>
        protected virtual string GetText_Panel_USB_Config()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "配置";
                case LANGUAGE.TraditionChinese: return "配置";
                default:
                case LANGUAGE.English: return "Config";
            }
        }
        /// <summary>
        /// 通用面板，USB窗口 文本 状态
        /// </summary>
        protected virtual string GetText_Panel_USB_Status()
        {
            // Like the other labels in this panel group, the Traditional text differs from the
            // Simplified only in character form.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "状态";
                case LANGUAGE.TraditionChinese: return "狀態";
                default:
                case LANGUAGE.English: return "Status";
            }
        }

        /// <summary>
        /// 通用面板，CMD窗口 文本 CMD栏
        /// </summary>
        protected virtual string GetText_Panel_CMD()
        {
            // The command panel label uses the same 栏/欄 pairing as the USB panel label.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "命令栏";
                case LANGUAGE.TraditionChinese: return "命令欄";
                default:
                case LANGUAGE.English: return "CMD Panel";
            }
        }

        /// <summary>
        /// 通用面板，CMD窗口 文本 清除记录
        /// </summary>
        protected virtual string GetText_Clear_Log()
        {
            // This clear-log label and GetText_Register_ClrLog are separate getters with different
            // wording, so editing one does not change the other.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "清除记录";
                case LANGUAGE.TraditionChinese: return "清除記錄";
                default:
                case LANGUAGE.English: return "Clear Log";
            }
        }

        /// <summary>
        /// 菜单按钮字体 通用属性
        /// </summary>
        protected virtual Font GetFont_MenuButton()
        {
            // The menu button font is 12 points for all languages, and the same size that
            // GetFont_Monitor_Label uses.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 12F);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 12F);
                default:
                case LANGUAGE.English: return new Font(new FontFamily("Consolas"), 12F);
            }
        }

        /// <summary>
        /// 菜单按钮字体,显示在按钮中的文本_监控
        /// </summary>
        protected virtual string GetText_Monitor()
        {
            // The Chinese labels start with a space that the English one does not have, which
            // shifts the short Chinese text within the button. Removing the space changes the
            // label's alignment.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return " 监控";
                case LANGUAGE.TraditionChinese: return " 監控";
                default:
                case LANGUAGE.English: return "Monitor";
            }
        }
        /// <summary>
        /// 菜单按钮字体,显示在按钮中的文本_工况
        /// </summary>
        protected virtual string GetText_Register()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return " 工况";
                case LANGUAGE.TraditionChinese: return " 工況";
                default:
                case LANGUAGE.English: return "Register";
            }
        }
        /// <summary>
        /// 菜单按钮字体,显示在按钮中的文本_参数
        /// </summary>
        protected virtual string GetText_Memory()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return " 参数";
                case LANGUAGE.TraditionChinese: return " 參數";
                default:
                case LANGUAGE.English: return "Memory";
            }
        }
        /// <summary>
        /// 菜单按钮字体,显示在按钮中的文本_校准
        /// </summary>
        protected virtual string GetText_Calibrate()
        {
            // The Calibrate labels in both Chinese branches start with two spaces, one more than
            // the neighbouring button labels.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "  校准";
                case LANGUAGE.TraditionChinese: return "  校準";
                default:
                case LANGUAGE.English: return "Calibrate";
            }
        }
        /// <summary>
        /// 菜单按钮字体,显示在按钮中的文本_高级
        /// </summary>
        protected virtual string GetText_AdvancedComm()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return " 高级";
                case LANGUAGE.TraditionChinese: return " 高級";
                default:
                case LANGUAGE.English: return "Advaned Comm";
            }
        }
        /// <summary>
        /// 菜单按钮字体,显示在按钮中的文本_软件升级
        /// </summary>
        protected virtual string GetText_FWUpdate()
        {
            // The Chinese texts contain "\n", so they break into two lines inside the button,
            // while the English text stays on one line.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return " 软件\n 升级";
                case LANGUAGE.TraditionChinese: return " 軟體\n 升級";
                default:
                case LANGUAGE.English: return "Chip Update";
            }
        }
        /// <summary>
        /// 菜单按钮字体,显示在按钮中的文本_绘图
        /// </summary>
        protected virtual string GetText_Graph()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return " 绘图";
                case LANGUAGE.TraditionChinese: return " 製圖";
                default:
                case LANGUAGE.English: return "Graph";
            }
        }
        /// <summary>
        /// 菜单按钮字体,显示在按钮中的文本_工具
        /// </summary>
        protected virtual string GetText_MTools()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return " 工具";
                case LANGUAGE.TraditionChinese: return " 工具";
                default:
                case LANGUAGE.English: return "Tools";
            }
        }
        /// <summary>
        /// 菜单按钮字体,显示在按钮中的文本_Other
        /// </summary>
        protected virtual string GetText_Others()
        {
            // All three branches return the same "Others" text, so this label looks the same in
            // every language. GetText_Gauge below behaves the same way.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "Others";
                case LANGUAGE.TraditionChinese: return "Others";
                default:
                case LANGUAGE.English: return "Others";
            }
        }
        /// <summary>
        /// 菜单按钮字体,显示在按钮中的文本_Gauge
        /// </summary>
        protected virtual string GetText_Gauge()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "Gauge";
                case LANGUAGE.TraditionChinese: return "Gauge";
                default:
                case LANGUAGE.English: return "Gauge";
            }
        }

        /// <summary>
        /// 监控Form参数
        /// </summary>
        protected virtual Font GetFont_Monitor_Label()
        {
            // The label font matches the menu button font at 12 points, and the grid font below
            // drops to 10 points with the same family split.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 12F);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 12F);
                default:
                case LANGUAGE.English: return new Font(new FontFamily("Consolas"), 12F);
            }
        }
        /// <summary>
        /// 监控Form参数 DataGrid
        /// </summary>
        protected virtual Font GetFont_Monitor_Grid()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 10F);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 10F);
                default:
                case LANGUAGE.English: return new Font(new FontFamily("Consolas"), 10F);
            }
        }
        /// <summary>
        /// 监控Form参数文字 左上Grid显示的文本 Channel 1 
        /// </summary>
        protected virtual string GetText_Monitor_Channel()
        {
            // The trailing space is part of the result, so appending a channel number gives, for
            // example, "Channel 1" or "通道 1" without adding a separator.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "通道 ";
                case LANGUAGE.TraditionChinese: return "通道 ";
                default:
                case LANGUAGE.English: return "Channel ";
            }
        }
        /// <summary>
        /// 监控Form参数文字 左上Grid显示的文本 Selected
        /// </summary>
        protected virtual string GetText_Monitor_Seletced()
        {
            // The Chinese text ends in a full-width comma and the English text in ", ", so further
            // text can be appended directly.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "选中，";
                case LANGUAGE.TraditionChinese: return "選中，";
                default:
                case LANGUAGE.English: return "Selected, ";
            }
        }
        /// <summary>
        /// 监控Form参数文字 左上Grid显示的文本 USB Driver
        /// </summary>
        protected virtual string GetText_Monitor_USBDriver()
        {
            // This label and the others for the monitor's top-left grid end with ": ".
            // Concatenating a value gives, for example, "USB Driver: " followed by the value.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "通讯协议: ";
                case LANGUAGE.TraditionChinese: return "通訊協定: ";
                default:
                case LANGUAGE.English: return "USB Driver: ";
            }
        }
        /// <summary>
        /// 监控Form参数文字 左上Grid显示的文本 Scan Status
        /// </summary>
        protected virtual string GetText_Monitor_ScanStatus()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "扫描状况: ";
                case LANGUAGE.TraditionChinese: return "掃描狀況: ";
                default:
                case LANGUAGE.English: return "Scan Status: ";
            }
        }
        /// <summary>
        /// 监控Form参数文字 左上SBS数据似波形显示 Voltage
        /// </summary>
        protected virtual string GetText_Monitor_Voltage()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "电压: ";
                case LANGUAGE.TraditionChinese: return "電壓: ";
                default:
                case LANGUAGE.English: return "Voltage: ";
            }
        }
        /// <summary>
        /// 监控Form参数文字 左上SBS数据似波形显示 Current
        /// </summary>
        protected virtual string GetText_Monitor_Current()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "电流: ";
                case LANGUAGE.TraditionChinese: return "電流: ";
                default:
                case LANGUAGE.English: return "Current: ";
            }
        }
        /// <summary>
        /// 监控Form参数文字 左上SBS数据似波形显示 Temper
        /// </summary>
        protected virtual string GetText_Monitor_Temper()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "温度: ";
                case LANGUAGE.TraditionChinese: return "溫度: ";
                default:
                case LANGUAGE.English: return "Temper: ";
            }
        }
        /// <summary>
        /// 监控Form参数文字 左上SBS数据似波形显示 SOC
        /// </summary>
        protected virtual string GetText_Monitor_SOC()
        {
            // The Simplified and Traditional branches use different words here, not just different
            // character forms, so changing one does not require changing the other.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "电量: ";
                case LANGUAGE.TraditionChinese: return "荷電狀況: ";
                default:
                case LANGUAGE.English: return "SOC: ";
            }
        }
        /// <summary>
        /// 监控Form参数文字 静置
        /// </summary>
        protected virtual string GetText_Monitor_label_Relax()
        {
            // Relaxing, charging and discharging are three separate getters with no trailing colon
            // or space, which sets them apart from the value labels above.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "静置";
                case LANGUAGE.TraditionChinese: return "靜置";
                default:
                case LANGUAGE.English: return "Relaxing";
            }
        }
        /// <summary>
        /// 监控Form参数文字 充电
        /// </summary>
        protected virtual string GetText_Monitor_label_Charging()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "充电";
                case LANGUAGE.TraditionChinese: return "充電";
                default:
                case LANGUAGE.English: return "Charging";
            }
        }
        /// <summary>
        /// 监控Form参数文字 放电
        /// </summary>
        protected virtual string GetText_Monitor_label_Discharging()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "放电";
                case LANGUAGE.TraditionChinese: return "放電";
                default:
                case LANGUAGE.English: return "Discharging";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 设为当前通道
        /// </summary>
        protected virtual string GetText_Monitor_Menu_SetAsSelectedChan()
        {
            // The two Chinese branches use different verbs for the same menu action, so the two
            // language strings are kept independent of each other.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "选中当前通道";
                case LANGUAGE.TraditionChinese: return "選為當前通道";
                default:
                case LANGUAGE.English: return "Set As Selected Chan";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 通道
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Channel()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "通道";
                case LANGUAGE.TraditionChinese: return "通道";
                default:
                case LANGUAGE.English: return "Channel";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 通道设置
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Channel_ConfigChannel()
        {
            // The channel configuration entry and the scan on/off entries below it each have their
            // own getter, independent of the top menu's On/Off labels.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "通道设置";
                case LANGUAGE.TraditionChinese: return "通道設置";
                default:
                case LANGUAGE.English: return "Config Channel";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 通道 停止扫描
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Channel_ScanOff()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "停止扫描";
                case LANGUAGE.TraditionChinese: return "停止掃描";
                default:
                case LANGUAGE.English: return "Scan Off";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 通道 开启扫描
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Channel_ScanOn()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "开启扫描";
                case LANGUAGE.TraditionChinese: return "開啟掃描";
                default:
                case LANGUAGE.English: return "Scan On";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 显示
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Show()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "显示";
                case LANGUAGE.TraditionChinese: return "顯示";
                default:
                case LANGUAGE.English: return "Show";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 显示 工况页面
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Show_Register()
        {
            // The four "show page" labels for the monitor's context menu all end with the word for
            // page (or "Form" in English), in contrast to the shorter menu button labels.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "工况页面";
                case LANGUAGE.TraditionChinese: return "工況頁面";
                default:
                case LANGUAGE.English: return "Register Form";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 显示 参数页面
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Show_Memory()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "参数页面";
                case LANGUAGE.TraditionChinese: return "參數頁面";
                default:
                case LANGUAGE.English: return "Memory Form";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 显示 校准页面
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Show_Calibrate()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "校准页面";
                case LANGUAGE.TraditionChinese: return "校準頁面";
                default:
                case LANGUAGE.English: return "Calibrate Form";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 显示 高级页面
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Show_AdvancedComm()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "高级页面";
                case LANGUAGE.TraditionChinese: return "高級頁面";
                default:
                case LANGUAGE.English: return "Advanced Comm Form";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 操作
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Operation()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "操作";
                case LANGUAGE.TraditionChinese: return "操作";
                default:
                case LANGUAGE.English: return "Operation";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 操作 设置SBS表
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Operation_SetSBSList()
        {
            // The set/clear SBS list labels and their sub-items have their own getters. The
            // Register page fetches similar actions through GetText_Register_ScanAll and related
            // getters, so each page can be changed separately.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "设置SBS表";
                case LANGUAGE.TraditionChinese: return "設置SBS表";
                default:
                case LANGUAGE.English: return "Set SBS List";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 操作 设置SBS表 扫描全部
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Operation_SetSBSList_ScanAll()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "扫描全部";
                case LANGUAGE.TraditionChinese: return "掃描全部";
                default:
                case LANGUAGE.English: return "Scan All";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 操作 设置SBS表 记录全部
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Operation_SetSBSList_LogAll()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "记录全部";
                case LANGUAGE.TraditionChinese: return "記錄全部";
                default:
                case LANGUAGE.English: return "Log All";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 操作 清除SBS表
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Operation_ClrSBSList()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "清除SBS表";
                case LANGUAGE.TraditionChinese: return "清除SBS表";
                default:
                case LANGUAGE.English: return "Clr SBS List";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 操作 清除SBS表 清除扫描项
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Operation_ClrSBSList_ScanClr()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "清除扫描项";
                case LANGUAGE.TraditionChinese: return "清除掃描項";
                default:
                case LANGUAGE.English: return "Scan Clr";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 操作 清除SBS表 清除记录项
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Operation_ClrSBSList_LogClr()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "清除记录项";
                case LANGUAGE.TraditionChinese: return "清除記錄項";
                default:
                case LANGUAGE.English: return "Log Clr";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 操作 Flash参数
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Operation_FlashParameter()
        {
            // Simplified and Traditional use different wording for this menu entry, so each branch
            // is maintained separately.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "内存参数";
                case LANGUAGE.TraditionChinese: return "閃存參數";
                default:
                case LANGUAGE.English: return "Flash Parameter";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 操作 Flash参数 从芯片读取
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Operation_FlashParameter_ReadFromChip()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "从芯片读取";
                case LANGUAGE.TraditionChinese: return "從芯片讀取";
                default:
                case LANGUAGE.English: return "Read From Chip";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 操作 Flash参数 向芯片写入
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Operation_FlashParameter_WriteToChip()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "向芯片写入";
                case LANGUAGE.TraditionChinese: return "向芯片寫入";
                default:
                case LANGUAGE.English: return "Write To Chip";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 操作 Flash参数 打开参数文件
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Operation_FlashParameter_OpenFlashFile()
        {
            // The Simplified text here is identical to GetText_Title_File_OpenDataFlashFile, but
            // the Traditional text uses a different verb from that getter. The two menus therefore
            // keep separate strings, and editing one leaves the other unchanged.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "打开参数文件(*.txt)";
                case LANGUAGE.TraditionChinese: return "開啟參數文件(*.txt)";
                default:
                case LANGUAGE.English: return "Open Flash File(*.txt)";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 操作 Flash参数 保存参数文件
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Operation_FlashParameter_SaveFlashFile()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "保存参数文件(*.txt)";
                case LANGUAGE.TraditionChinese: return "保存參數文件(*.txt)";
                default:
                case LANGUAGE.English: return "Save Flash File(*.txt)";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 操作 Flash参数 打开AFI文件
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Operation_FlashParameter_OpenAFIFile()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "打开AFI文件(*.afi)";
                case LANGUAGE.TraditionChinese: return "開啟AFI文件(*.afi)";
                default:
                case LANGUAGE.English: return "Open AFI File(*.afi)";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 操作 Flash参数 保存AFI文件
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Operation_FlashParameter_SaveAFIFile()
        {
            // The text matches the File menu's save-AFI label but ignores IsReplaceAFI2ChemID, so
            // this menu never shows "Save ChemID".
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "保存AFI文件(*.afi)";
                case LANGUAGE.TraditionChinese: return "保存AFI文件(*.afi)";
                default:
                case LANGUAGE.English: return "Save AFI File(*.afi)";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 操作 记录文件
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Operation_LogFile()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "记录文件";
                case LANGUAGE.TraditionChinese: return "記錄文件";
                default:
                case LANGUAGE.English: return "Log File";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 操作 记录文件 开始记录文件
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Operation_LogFile_StartLoggingFile()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "开始记录文件";
                case LANGUAGE.TraditionChinese: return "开始記錄文件";
                default:
                case LANGUAGE.English: return "Start Logging File";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 操作 记录文件 停止记录文件
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Operation_LogFile_StopLoggingFile()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "停止记录文件";
                case LANGUAGE.TraditionChinese: return "停止記錄文件";
                default:
                case LANGUAGE.English: return "Stop Logging File";
            }
        }
        /// <summary>
        /// 监控Form右键菜单 操作 记录文件 设置时间间隔
        /// </summary>
        protected virtual string GetText_Monitor_Menu_Operation_LogFile_SetTimespan()
        {
            // The label has no unit or value in it; it is only the name of the menu entry.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "设置时间间隔";
                case LANGUAGE.TraditionChinese: return "設置時間間隔";
                default:
                case LANGUAGE.English: return "Set Timespan";
            }
        }

        /// <summary>
        /// 工况Form 内部参数 按钮字体
        /// </summary>
        protected virtual Font GetFont_Register_Button()
        {
            // The Register page button font is 9 points and regular in every branch, the same as
            // the USB config box font.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 9F);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 9F);
                default:
                case LANGUAGE.English: return new Font(new FontFamily("Consolas"), 9F);
            }
        }
        /// <summary>
        /// 工况Form 文本按钮 清除记录项
        /// </summary>
        protected virtual string GetText_Register_ClrLog()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "清除记录项";
                case LANGUAGE.TraditionChinese: return "清除記錄項";
                default:
                case LANGUAGE.English: return "Clr LOG";
            }
        }
        /// <summary>
        /// 工况Form 文本按钮 记录全部
        /// </summary>
        protected virtual string GetText_Register_LogAll()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "全部记录";
                case LANGUAGE.TraditionChinese: return "全部記錄";
                default:
                case LANGUAGE.English: return "LOG All";
            }
        }
        /// <summary>
        /// 工况Form 文本按钮 清除扫描项
        /// </summary>
        protected virtual string GetText_Register_ClrScan()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "清除扫描项";
                case LANGUAGE.TraditionChinese: return "清除掃描項";
                default:
                case LANGUAGE.English: return "Clr Scan";
            }
        }
        /// <summary>
        /// 工况Form 文本按钮 扫描全部
        /// </summary>
        protected virtual string GetText_Register_ScanAll()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "全部扫描";
                case LANGUAGE.TraditionChinese: return "全部掃描";
                default:
                case LANGUAGE.English: return "Scan All";
            }
        }
        /// <summary>
        /// 工况Form 内部参数 分组字体
        /// </summary>
        protected virtual Font GetFont_Register_GroupBox()
        {
            // Unlike the other fonts, this one changes size by language: Chinese uses 9 points and
            // English 11.25 points. For example, with Language set to English a call returns an
            // 11.25-point Consolas font.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 9F);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 9F);
                default:
                case LANGUAGE.English: return new Font(new FontFamily("Consolas"), 11.25F);
            }
        }
        /// <summary>
        /// 工况Form 文本分组 参数列表
        /// </summary>
        protected virtual string GetText_Register_SBSListView()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "参数列表";
                case LANGUAGE.TraditionChinese: return "參數列表";
                default:
                case LANGUAGE.English: return "SBS List View";
            }
        }
        /// <summary>
        /// 工况Form 文本分组 标志位列表
        /// </summary>
        protected virtual string GetText_Register_FlagBitwiseView()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "标志位列表";
                case LANGUAGE.TraditionChinese: return "標誌位列表";
                default:
                case LANGUAGE.English: return "Flag Bitwise View";
            }
        }
        /// <summary>
        /// 工况Form 文本 请选择要保存的log文件
        /// </summary>
        protected virtual string GetText_Register_StartLogFile_Diag()
        {
            // The text is a prompt asking for a file, and in English the word LOG is capitalized.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "请选择要保存的文件";
                case LANGUAGE.TraditionChinese: return "請選擇要保存的文件";
                default:
                case LANGUAGE.English: return "Please Select a LOG file";
            }
        }

        /// <summary>
        /// 参数Form 按钮字体
        /// </summary>
        protected virtual Font GetFont_Flash_Button()
        {
            // The same 9.75-point split as the tool strip font. Because each call builds a new
            // Font, callers that request fonts repeatedly receive separate objects.
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 9.75F);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 9.75F);
                default:
                case LANGUAGE.English: return new Font(new FontFamily("Consolas"), 9.75F);
            }
        }


    }
}
