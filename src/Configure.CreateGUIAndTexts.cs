/*
 * Holds process-wide status flags and one configuration instance, chosen by device, that most
 * static accessors here read through. Create maps a DEVICE_ID to a Configure subclass once and
 * stores it in singleton. DeviceID, Language, the log and export intervals, most GUI.Visible flags
 * and every Text string then forward to that instance's virtual or per-device methods, so Create
 * has to run before any of them is read. The nested classes only group these accessors into dotted
 * paths such as Text.MainForm.Menu.File.Title. They hold no state of their own, and every string
 * or flag is fetched again on each read rather than cached.
 */
using System;
using Fennovel.BP.SmartBattery.Gauge;

namespace Fennovel.BP.SmartBattery
{
    public partial class Configure
    {
        /// <summary>
        /// Shared, mutable flag that starts false; any code in the process can set it, and nothing
        /// in this class resets it.
        /// </summary>
        public static bool IsFirstFlashReadOK = false;

        /// <summary>
        /// Starts false. As a public static field it persists across every form until some code
        /// assigns it.
        /// </summary>
        public static bool IsDeviceSealed = false;

        /// <summary>
        /// Defaults to false. Its value is read and written only by code outside this class.
        /// </summary>
        public static bool IsBST_TWI_Comm = false;

        /// <summary>
        /// Each of these two flags starts false and sits next to the 32-byte buffer of the same
        /// number below; nothing in this class links a flag to its buffer.
        /// </summary>
        public static bool IsDAStatus1Read = false;
        public static bool IsDAStatus2Read = false;
        /// <summary>
        /// Both buffers are allocated once, 32 bytes each, when the type is initialized. The fields
        /// are not readonly, so a caller can write into the array or replace it with one of another
        /// length.
        /// </summary>
        public static byte[] DAStauts1Data = new byte[32];
        public static byte[] DAStauts2Data = new byte[32];

        /// <summary>
        /// Starts false and stays shared for the life of the process, like the other status fields
        /// above.
        /// </summary>
        public static bool ISOpenDeviceOK = false;

        /// <summary>
        /// Guards Create so that only the first call that does not throw picks the configuration
        /// subclass.
        /// </summary>
        private static bool isInited = false;
        /// <summary>
        /// Picks the device-specific configuration that all singleton-based accessors in this class
        /// use afterwards. A second call with a different ID is ignored once isInited is true. For
        /// example, Create(SH366002) followed by Create(BQ27542) leaves the SH366002 configuration
        /// in place.
        /// </summary>
        protected static void Create(DEVICE_ID deviceID)
        {
            // Without this check a later call would swap singleton under forms that already read
            // texts and flags from the earlier instance.
            if (!isInited)
            {
                switch (deviceID)
                {
                    // Both SH366002 and SH366002zc map to the same Configure_SH366002 subclass.
                    // Any difference between them has to come from that class, for example through
                    // its GetDeviceID.
                    case DEVICE_ID.SH366002:
                    case DEVICE_ID.SH366002zc:
                        singleton = new Configure_SH366002();
                        break;
                    case DEVICE_ID.SH366002_V0162:
                        singleton = new Configure_SH366002_V0162();
                        break;
                    case DEVICE_ID.SH366002_V0163:
                        singleton = new Configure_SH366002_V0163();
                        break;
                    case DEVICE_ID.BQ27542:
                        singleton = new Configure_BQ27542();
                        break;
                    case DEVICE_ID.BQ40z50:
                        singleton = new Configure_BQ40z50();
                        break;
                    case DEVICE_ID.SH366003:
                        singleton = new Configure_SH366003();
                        break;
                    // An unlisted ID, DEVICE_ID.NULL included, throws here. Because the throw
                    // leaves before isInited is set, a later call can still succeed with a valid
                    // ID.
                    default:
                        throw new ArgumentException("Invalid DeviceID!");
                }
            }
            // Reached after any case that did not throw, and also on repeat calls where it is
            // already true.
            isInited = true;
        }



        /// <summary>
        /// True only when the configured device reports BQ27542. Every other ID, including the
        /// SH366 variants, gives false.
        /// </summary>
        public static bool IsReplaceAFI2ChemID
        {
            get
            {
                // Switches on the value the singleton reports, not on the ID passed to Create. A
                // subclass that overrides GetDeviceID therefore decides this result.
                switch (DeviceID)
                {
                    case DEVICE_ID.BQ27542:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Reads and writes the _language field of the chosen instance directly. Setting it before
        /// Create would dereference singleton before any instance was assigned.
        /// </summary>
        public static LANGUAGE Language
        {
            get { return singleton._language; }
            set { singleton._language = value; }
        }
        
        /// <summary>
        /// Forwards to the virtual GetDeviceID on each read. The base version gives DEVICE_ID.NULL,
        /// so a subclass that does not override it reports NULL.
        /// </summary>
        public static DEVICE_ID DeviceID
        {
            get { return singleton.GetDeviceID(); }
        }

        /// <summary>
        /// Forwards to GetLogElasp; the base default is 10 unless the chosen subclass overrides it.
        /// </summary>
        public static int LogElasp
        {
            get { return singleton.GetLogElasp(); }
        }

        /// <summary>
        /// Forwards to GetExportElasp; the base default is 60 unless the chosen subclass overrides
        /// it.
        /// </summary>
        public static int ExportElasp
        {
            get { return singleton.GetExportElasp(); }
        }

        /// <summary>
        /// Subclasses override this to name their device. DeviceID, IsReplaceAFI2ChemID and
        /// SmartToolsSSP all rely on it.
        /// </summary>
        protected virtual DEVICE_ID GetDeviceID()
        {
            return DEVICE_ID.NULL;
        }

        /// <summary>
        /// Default behind LogElasp: 10 for any subclass that does not override.
        /// </summary>
        protected virtual int GetLogElasp()
        {
            return 10;
        }

        /// <summary>
        /// Default behind ExportElasp: 60 for any subclass that does not override.
        /// </summary>
        protected virtual int GetExportElasp()
        {
            return 60;
        }

        /// <summary>
        /// The base returns null, so callers of this method get no ChemIDBase unless the subclass
        /// overrides it.
        /// </summary>
        protected virtual ChemIDBase GetStartAddress_ChemID()
        {
            return null; 
        }


        /// <summary>
        /// Namespace-like container for visibility flags. It has no members of its own, only nested
        /// classes of static getters.
        /// </summary>
        public class GUI
        {
            public class Visible
            {
                /// <summary>
                /// Each flag calls the matching _is_MenuStrip_*_Visible method on the singleton on
                /// every read, so the chosen subclass decides which file-menu entries appear.
                /// </summary>
                public class MenuStrip
                {
                    public static bool OpenAFI
                    { get { return singleton._is_MenuStrip_OpenAFI_Visible(); } }

                    public static bool SaveAFI
                    { get { return singleton._is_MenuStrip_SaveAFI_Visible(); } }

                    public static bool OldAFI2New
                    { get { return singleton._is_MenuStrip_OldAFI2New_Visible(); } }

                    public static bool NewAFI2Old
                    { get { return singleton._is_MenuStrip_NewAFI2Old_Visible(); } }

                    public static bool AFI2UFI
                    { get { return singleton._is_MenuStrip_AFI2UFI_Visible(); } }

                    public static bool UFI2AFI
                    { get { return singleton._is_MenuStrip_UFI2AFI_Visible(); } }


                    public static bool UnsealAllRam
                    { get { return singleton._is_MenuStrip_UnsealAllRam_Visible(); } }
                }

                /// <summary>
                /// Mixes constant flags with per-device ones: Pro is always true and Chart is
                /// always false, while the other entries ask the singleton.
                /// </summary>
                public class MenuButton
                {
                    /// <summary>
                    /// Hard-coded true, independent of the device.
                    /// </summary>
                    public static bool Pro
                    { get { return true; } }

                    public static bool Monitor
                    { get { return singleton._is_MenuButton_Monitor_Visible(); } }

                    public static bool Calibrate
                    { get { return singleton._is_MenuButton_Calibrate_Visible(); } }

                    /// <summary>
                    /// Hard-coded false for every device, unlike its neighbours.
                    /// </summary>
                    public static bool Chart
                    { get { return false; } }

                    public static bool FWUpdate
                    { get { return singleton._is_MenuButton_FWUpdate_Visible(); } }

                    public static bool MTools
                    { get { return singleton._is_MenuButton_MTools_Visible(); } }

                    public static bool Gauge
                    { get { return singleton._is_MenuButton_Gauge_Visible(); } }

                    public static bool Others
                    { get { return singleton._is_MenuButton_Others_Visible(); } }

                }

                /// <summary>
                /// Tool visibility here comes from shared switches and the device ID rather than
                /// from per-subclass visibility methods.
                /// </summary>
                public class MTools
                {
                    /// <summary>
                    /// Numerical and Checksum are both the negation of IsOnlyMToolsEnable: when
                    /// that switch is true they are hidden, and when it is false they show.
                    /// </summary>
                    public static bool Numerical
                    { get { return !IsOnlyMToolsEnable; } }
                    public static bool Checksum
                    { get { return !IsOnlyMToolsEnable; } }
                    /// <summary>
                    /// AFIRewrite, ConfigAFI, ConvertAFI and MToolsHub all return false for every
                    /// device.
                    /// </summary>
                    public static bool AFIRewrite
                    { get { return false; } }
                    public static bool ConfigAFI
                    { get { return false; } }
                    public static bool ConvertAFI
                    { get { return false; } }
                    public static bool MToolsHub
                    { get { return false; } }
                    /// <summary>
                    /// MToolsAFI, MToolsFactory and MToolsIAP all follow IsMToolsEnable, so they
                    /// appear or disappear together.
                    /// </summary>
                    public static bool MToolsAFI
                    { get { return IsMToolsEnable; } }

                    public static bool MToolsFactory
                    { get { return IsMToolsEnable; } }
                    public static bool MToolsIAP
                    { get { return IsMToolsEnable; } }
                    /// <summary>
                    /// True for the five SH366 IDs (SH366002, SH366002zc, both versioned SH366002
                    /// variants and SH366003) and false for BQ27542, BQ40z50 and any other value.
                    /// Each comparison reads DeviceID again, so one evaluation can call GetDeviceID
                    /// up to five times.
                    /// </summary>
                    public static bool SmartToolsSSP
                    { get { return (DeviceID== DEVICE_ID.SH366002) || (DeviceID == DEVICE_ID.SH366002zc)||(DeviceID == DEVICE_ID.SH366002_V0162)|| (DeviceID == DEVICE_ID.SH366002_V0163) || (DeviceID == DEVICE_ID.SH366003); } }
                }

            }
        }
        public partial class Text
        {
            /// <summary>
            /// Every string property in Text and its nested classes calls a GetText_* method on the
            /// singleton on each read. A caller that keeps an earlier string keeps it, while later
            /// reads get whatever the instance returns at that time. This one uses the same getter
            /// as StatusBar.USB_Adminstor.
            /// </summary>
            public static string RunAdminstor { get { return singleton.GetText_StatusBar_USB_ADMINREQURIE(); } }

            /// <summary>
            /// Groups the texts for the main window's menus, side panels and buttons.
            /// </summary>
            public class MainForm
            {
                public class Menu
                {
                    /// <summary>
                    /// File menu captions, one getter per entry. The AFI conversion captions pair
                    /// with the MenuStrip visibility flags of the same names above.
                    /// </summary>
                    public class File
                    {
                        public static string Title { get { return singleton.GetText_Title_File(); } }
                        public static string OpenDataflashFile { get { return singleton.GetText_Title_File_OpenDataFlashFile(); } }
                        public static string SaveDataflashFile { get { return singleton.GetText_Title_File_SaveDataFlashFile(); } }
                        public static string OpenAFIFile { get { return singleton.GetText_Title_File_OpenAFIFile(); } }
                        public static string OpenAFIFileEx { get { return singleton.GetText_Title_File_OpenAFIFileEx(); } }
                        public static string SaveAFIFile { get { return singleton.GetText_Title_File_SaveAFIFile(); } }
                        public static string OldAFI2New { get { return singleton.GetText_Title_File_ConvertFromOldAFI(); } }
                        public static string NewAFI2Old { get { return singleton.GetText_Title_File_Convert2OldAFI(); } }
                        public static string AFI2UFI { get { return singleton.GetText_Title_File_AFI2UFI(); } }
                        public static string UFI2AFI { get { return singleton.GetText_Title_File_UFI2AFI(); } }
                        public static string StartLogFile { get { return singleton.GetText_Title_File_StartLogFile(); } }
                        public static string StopLogFile { get { return singleton.GetText_Title_File_StopLogFile(); } }
                        public static string Exit { get { return singleton.GetText_Title_File_Exit(); } }
                    }

                    /// <summary>
                    /// Option menu captions. The Scan submenu is nested so that its title and its
                    /// on and off entries stay together.
                    /// </summary>
                    public class Option
                    {
                        public static string Title { get { return singleton.GetText_Title_Option(); } }

                        /// <summary>
                        /// Title plus the two toggle captions for scanning.
                        /// </summary>
                        public class Scan
                        {
                            public static string Title { get { return singleton.GetText_Title_Option_Scan(); } }
                            public static string ScanOn { get { return singleton.GetText_Title_Option_Scan_On(); } }
                            public static string ScanOff { get { return singleton.GetText_Title_Option_Scan_Off(); } }
                        }
                        /// <summary>
                        /// Captions for the entries that set the log and export spans. Their
                        /// defaults come from LogElasp and ExportElasp above.
                        /// </summary>
                        public static string SetLogSpan { get { return singleton.GetText_Title_Option_SetLogSpan(); } }
                        public static string SetExportSpan { get { return singleton.GetText_Title_Option_SetExportSpan(); } }
                        public static string Language { get { return singleton.GetText_Title_Option_Langure(); } }
                    }

                    public class Help
                    {
                        public static string Title { get { return singleton.GetText_Title_Help(); } }
                        public static string About { get { return singleton.GetText_Title_Help_About(); } }
                    }
                }

                /// <summary>
                /// Captions for the two side panels. Left reads the USB-related getters and Right
                /// reads the command-panel getters.
                /// </summary>
                public class Panel
                {
                    public class Left
                    {
                        public static string Title { get { return singleton.GetText_Panel_USB(); } }
                        public static string Channel { get { return singleton.GetText_Panel_USB_Channel(); } }
                        public static string Config { get { return singleton.GetText_Panel_USB_Config(); } }
                        public static string Status { get { return singleton.GetText_Panel_USB_Status(); } }
                    }

                    public class Right
                    {
                        public static string Title { get { return singleton.GetText_Panel_CMD(); } }
                        /// <summary>
                        /// This button caption comes from the clear-log getter, not a
                        /// panel-specific one.
                        /// </summary>
                        public static string Btn_Text { get { return singleton.GetText_Clear_Log(); } }
                    }
                }

                /// <summary>
                /// Captions for the main-window buttons. Several of them match MenuButton
                /// visibility flags of the same names.
                /// </summary>
                public class Button
                {
                    public static string Monitor { get { return singleton.GetText_Monitor(); } }
                    public static string Register { get { return singleton.GetText_Register(); } }
                    public static string Memory { get { return singleton.GetText_Memory(); } }
                    public static string Calibrate { get { return singleton.GetText_Calibrate(); } }
                    public static string AdvancedComm { get { return singleton.GetText_AdvancedComm(); } }
                    public static string FWUpdate { get { return singleton.GetText_FWUpdate(); } }

                    public static string Graph
                    {
                        get { return singleton.GetText_Graph(); }
                    }

                    public static string MTools
                    {
                        get { return singleton.GetText_MTools(); }
                    }
                    public static string Others
                    {
                        get { return singleton.GetText_Others(); }
                    }

                    public static string Gauge
                    {
                        get { return singleton.GetText_Gauge(); }
                    }
                }
            }

            /// <summary>
            /// Status-bar messages for the connection states. USB_Adminstor reads the same getter
            /// as Text.RunAdminstor.
            /// </summary>
            public class StatusBar
            {
                public static string USB_Connected { get { return singleton.GetText_StatusBar_USB_CONNECTTED(); } }
                public static string USB_Disconnected { get { return singleton.GetText_StatusBar_USB_DISCONNECTTED(); } }
                public static string USB_Connected_TargetERROR { get { return singleton.GetText_StatusBar_USB_CONNECTED_SMBUS_ERROR(); } }
                public static string USB_Adminstor { get { return singleton.GetText_StatusBar_USB_ADMINREQURIE(); } }
            }

            /// <summary>
            /// Monitor texts are split between the subform's labels and the monitor window's menu
            /// tree.
            /// </summary>
            public class Monitor
            {
                public class SubForm
                {
                    public static string Channel { get { return singleton.GetText_Monitor_Channel(); } }
                    public static string Seletced { get { return singleton.GetText_Monitor_Seletced(); } }
                    public static string USBDriver { get { return singleton.GetText_Monitor_USBDriver(); } }
                    public static string ScanStatus { get { return singleton.GetText_Monitor_ScanStatus(); } }

                    public static string Voltage { get { return singleton.GetText_Monitor_Voltage(); } }

                    public static string Current { get { return singleton.GetText_Monitor_Current(); } }

                    public static string Temper { get { return singleton.GetText_Monitor_Temper(); } }

                    public static string SOC { get { return singleton.GetText_Monitor_SOC(); } }

                    /// <summary>
                    /// Three state labels drawn from separate getters, one each for relax, charging
                    /// and discharging.
                    /// </summary>
                    public static string label_Relax { get { return singleton.GetText_Monitor_label_Relax(); } }
                    public static string label_Charging { get { return singleton.GetText_Monitor_label_Charging(); } }
                    public static string label_Discharging { get { return singleton.GetText_Monitor_label_Discharging(); } }
                }

                /// <summary>
                /// Menu captions for the monitor window, nested by submenu so that each Title sits
                /// beside its entries.
                /// </summary>
                public class Menu
                {
                    public class Channel
                    {
                        public static string Title { get { return singleton.GetText_Monitor_Menu_Channel(); } }
                        public static string ConfigChannel { get { return singleton.GetText_Monitor_Menu_Channel_ConfigChannel(); } }
                        public static string ScanOff { get { return singleton.GetText_Monitor_Menu_Channel_ScanOff(); } }
                        public static string ScanOn { get { return singleton.GetText_Monitor_Menu_Channel_ScanOn(); } }
                    }
                    /// <summary>
                    /// A single caption directly under Menu, not inside a submenu class.
                    /// </summary>
                    public static string SetAsSelectedChan { get { return singleton.GetText_Monitor_Menu_SetAsSelectedChan(); } }

                    public class Show
                    {
                        public static string Title { get { return singleton.GetText_Monitor_Menu_Show(); } }
                        public static string Register { get { return singleton.GetText_Monitor_Menu_Show_Register(); } }
                        public static string Memory { get { return singleton.GetText_Monitor_Menu_Show_Memory(); } }
                        public static string Calibrate { get { return singleton.GetText_Monitor_Menu_Show_Calibrate(); } }
                        public static string AdvancedComm { get { return singleton.GetText_Monitor_Menu_Show_AdvancedComm(); } }
                    }

                    /// <summary>
                    /// Holds the set and clear submenus for the SBS lists. Each has a title and
                    /// entries for scanning and logging.
                    /// </summary>
                    public class Operation
                    {
                        public static string Title { get { return singleton.GetText_Monitor_Menu_Operation(); } }

                        public class SetSBSList
                        {
                            public static string Title { get { return singleton.GetText_Monitor_Menu_Operation_SetSBSList(); } }
                            public static string ScanAll { get { return singleton.GetText_Monitor_Menu_Operation_SetSBSList_ScanAll(); } }
                            public static string LogAll { get { return singleton.GetText_Monitor_Menu_Operation_SetSBSList_LogAll(); } }
                        }

                        public class ClrSBSList
                        {
                            public static string Title { get { return singleton.GetText_Monitor_Menu_Operation_ClrSBSList(); } }
                            public static string ScanClr { get { return singleton.GetText_Monitor_Menu_Operation_ClrSBSList_ScanClr(); } }
                            public static string LogClr { get { return singleton.GetText_Monitor_Menu_Operation_ClrSBSList_LogClr(); } }
                        }
                    }

                    /// <summary>
                    /// Sits directly under Menu, beside Operation rather than inside it, although
                    /// its getters carry Operation in their names.
                    /// </summary>
                    public class FlashParameter
                    {
                        public static string Title { get { return singleton.GetText_Monitor_Menu_Operation_FlashParameter(); } }
                        public static string ReadFromChip { get { return singleton.GetText_Monitor_Menu_Operation_FlashParameter_ReadFromChip(); } }
                        public static string WriteToChip { get { return singleton.GetText_Monitor_Menu_Operation_FlashParameter_WriteToChip(); } }
                        public static string OpenFlashFile { get { return singleton.GetText_Monitor_Menu_Operation_FlashParameter_OpenFlashFile(); } }
                        public static string SaveFlashFile { get { return singleton.GetText_Monitor_Menu_Operation_FlashParameter_SaveFlashFile(); } }
                        public static string OpenAFIFile { get { return singleton.GetText_Monitor_Menu_Operation_FlashParameter_OpenAFIFile(); } }
                        public static string SaveAFIFile { get { return singleton.GetText_Monitor_Menu_Operation_FlashParameter_SaveAFIFile(); } }
                    }

                    /// <summary>
                    /// Logging captions. StartLoggingFile, StopLoggingFile and SetTimespan each
                    /// have their own getter.
                    /// </summary>
                    public class LogFile
                    {
                        public static string Title { get { return singleton.GetText_Monitor_Menu_Operation_FlashParameter(); } }
                        public static string StartLoggingFile { get { return singleton.GetText_Monitor_Menu_Operation_LogFile_StartLoggingFile(); } }
                        public static string StopLoggingFile { get { return singleton.GetText_Monitor_Menu_Operation_LogFile_StopLoggingFile(); } }
                        public static string SetTimespan { get { return singleton.GetText_Monitor_Menu_Operation_LogFile_SetTimespan(); } }
                    }
                }
            }

            /// <summary>
            /// Strings for the SBS list view, read from the GetText_Register_* family of getters.
            /// </summary>
            public class SBS
            {
                public static string ClrLog { get { return singleton.GetText_Register_ClrLog(); } }
                public static string LogAll { get { return singleton.GetText_Register_LogAll(); } }
                public static string ClrScan { get { return singleton.GetText_Register_ClrScan(); } }
                public static string ScanAll { get { return singleton.GetText_Register_ScanAll(); } }
                public static string SBSListView { get { return singleton.GetText_Register_SBSListView(); } }
                public static string FlagBitwiseView { get { return singleton.GetText_Register_FlagBitwiseView(); } }

                /// <summary>
                /// Holds only the dialog text used when a log file is started from this view.
                /// </summary>
                public class StartLogFile
                {
                    public static string Diag { get { return singleton.GetText_Register_StartLogFile_Diag(); } }
                }
            }

            /// <summary>
            /// Eight tab captions, Tab1 to Tab8, each with its own getter, so a subclass can rename
            /// any tab on its own.
            /// </summary>
            public class Flash
            {
                public static string Tab1 { get { return singleton.GetText_Flash_Tab1(); } }
                public static string Tab2 { get { return singleton.GetText_Flash_Tab2(); } }
                public static string Tab3 { get { return singleton.GetText_Flash_Tab3(); } }
                public static string Tab4 { get { return singleton.GetText_Flash_Tab4(); } }
                public static string Tab5 { get { return singleton.GetText_Flash_Tab5(); } }
                public static string Tab6 { get { return singleton.GetText_Flash_Tab6(); } }
                public static string Tab7 { get { return singleton.GetText_Flash_Tab7(); } }
                public static string Tab8 { get { return singleton.GetText_Flash_Tab8(); } }

                /// <summary>
                /// Captions for the flash view's buttons.
                /// </summary>
                public class Button
                {
                    public static string ReadFromChip { get { return singleton.GetText_Flash_ReadFromChip(); } }
                    public static string WriteToChip { get { return singleton.GetText_Flash_WriteToChip(); } }
                    public static string StartAutoExport { get { return singleton.GetText_Flash_StartAutoExport(); } }
                    public static string WriteClass { get { return singleton.GetText_Flash_WriteClassToChip(); } }
                    public static string Quit { get { return singleton.GetText_Flash_Quit(); } }
                    /// <summary>
                    /// This caption reads a Register-named getter, unlike the other flash buttons,
                    /// which read GetText_Flash_* methods.
                    /// </summary>
                    public static string ExportFile { get { return singleton.GetText_Register_StartExportFile_Diag(); } }

                }
            }

            /// <summary>
            /// Calibration texts, grouped by what is calibrated, plus the shared button and result
            /// messages.
            /// </summary>
            public class Calibrate
            {
                public class Button
                {
                    public static string Calibrate { get { return singleton.GetText_Calibrate_Calibrate(); } }
                }
                /// <summary>
                /// Title and hint text for the offset calibration section.
                /// </summary>
                public class BoradOffset
                {
                    public static string Title { get { return singleton.GetText_Calibrate_BoradOffset(); } }
                    public static string Hint { get { return singleton.GetText_Calibrate_BoradOffset_Hint(); } }
                }

                /// <summary>
                /// Besides the generic Label it offers separate labels for the BAT and PACK
                /// voltages, each from its own getter.
                /// </summary>
                public class Voltage
                {
                    public static string Title { get { return singleton.GetText_Calibrate_Voltage(); } }

                    public static string Label { get { return singleton.GetText_Calibrate_Voltage_Voltage(); } }

                    public static string LabelBAT { get { return singleton.GetText_Calibrate_BATVoltage_Voltage(); } }

                    public static string LabelPACK { get { return singleton.GetText_Calibrate_PACKVoltage_Voltage(); } }

                    public static string MeasuredVoltage { get { return singleton.GetText_Calibrate_Voltage_MeasuredVoltage(); } }
                    public static string ActualVoltage { get { return singleton.GetText_Calibrate_Voltage_ActualVoltage(); } }
                    public static string Hint { get { return singleton.GetText_Calibrate_Voltage_Hint(); } }
                    public static string InputError { get { return singleton.GetText_Calibrate_VoltageInput_Err(); } }
                }

                /// <summary>
                /// Two sensors, Temper1 and Temper2, each with a label and an input-error message
                /// of its own, while the measured and actual captions are shared.
                /// </summary>
                public class Temperature
                {
                    public static string Title { get { return singleton.GetText_Calibrate_Temperature(); } }
                    public static string Temper1 { get { return singleton.GetText_Calibrate_Temper1(); } }
                    public static string Temper2 { get { return singleton.GetText_Calibrate_Temper2(); } }
                    public static string MeasuredTemper { get { return singleton.GetText_Calibrate_Temperature_MeasuredTemper(); } }
                    public static string ActualTemper { get { return singleton.GetText_Calibrate_Temperature_ActualTemper(); } }
                    public static string InputError1 { get { return singleton.GetText_Calibrate_Temper1Input_Err(); } }
                    public static string InputError2 { get { return singleton.GetText_Calibrate_Temper2Input_Err(); } }
                }

                /// <summary>
                /// Current calibration texts: label, measured and actual captions, a hint and an
                /// input-error message.
                /// </summary>
                public class Current
                {
                    public static string Title { get { return singleton.GetText_Calibrate_Current(); } }
                    public static string Label { get { return singleton.GetText_Calibrate_Current_Current(); } }

                    public static string MeasuredCurrent { get { return singleton.GetText_Calibrate_Current_MeasuredCurrent(); } }
                    public static string ActualCurrent { get { return singleton.GetText_Calibrate_Current_ActualCurrent(); } }
                    public static string Hint { get { return singleton.GetText_Calibrate_Current_Hint(); } }
                    public static string InputError { get { return singleton.GetText_Calibrate_CurrentInput_Err(); } }
                }

                /// <summary>
                /// Messages shown after a calibration attempt, one for success and one for failure.
                /// </summary>
                public class Result
                {
                    public static string OK { get { return singleton.GetText_Calibrate_CalibrateResult_OK(); } }
                    public static string Fail { get { return singleton.GetText_Calibrate_CalibrateResult_Fail(); } }
                }

            }

            public partial class Pro_SH366002
            {
                /// <summary>
                /// Tab captions and the result label for the advanced communication view. The
                /// nested classes hold that view's per-operation messages.
                /// </summary>
                public static string Tab1 { get { return singleton.GetText_AndvancedComm_Tab1(); } }
                public static string Tab2 { get { return singleton.GetText_AndvancedComm_Tab2(); } }
                public static string labelResult { get { return singleton.GetText_AndvancedComm_LabelResult(); } }

                public partial class Communicator
                {
                    /// <summary>
                    /// Field captions for the command, byte, word, length and buffer inputs used by
                    /// the read and write operations below.
                    /// </summary>
                    public static string Command { get { return singleton.GetText_AndvancedComm_Tab1_Command(); } }
                    public static string Byte { get { return singleton.GetText_AndvancedComm_Tab1_Byte(); } }
                    public static string Word { get { return singleton.GetText_AndvancedComm_Tab1_Word(); } }
                    public static string Length { get { return singleton.GetText_AndvancedComm_Tab1_Length(); } }
                    public static string Buffer { get { return singleton.GetText_AndvancedComm_Tab1_Buffer(); } }
                    /// <summary>
                    /// Read and write button captions shared by the operations below.
                    /// </summary>
                    public class Button
                    {
                        public static string Read { get { return singleton.GetText_AndvancedComm_Tab1_Read(); } }
                        public static string Write { get { return singleton.GetText_AndvancedComm_Tab1_Write(); } }
                    }

                    /// <summary>
                    /// One error message for the TWI address input.
                    /// </summary>
                    public class TWIADR
                    {
                        public static string Error { get { return singleton.GetText_AndvancedComm_Tab1_TWIADR_Err(); } }
                    }

                    /// <summary>
                    /// Byte read and write messages. Read has an input error, a success and a
                    /// failure text, and Write separates command errors from data errors.
                    /// </summary>
                    public class RWByte
                    {
                        public static string Title { get { return singleton.GetText_AndvancedComm_Tab1_RWByte(); } }

                        public class Read
                        {
                            public static string Error { get { return singleton.GetText_AndvancedComm_Tab1_button_BYTE_Read_Click_Err(); } }
                            public static string OK { get { return singleton.GetText_AndvancedComm_Tab1_button_BYTE_Read_Click_OK(); } }
                            public static string Fail { get { return singleton.GetText_AndvancedComm_Tab1_button_BYTE_Read_Click_Fail(); } }
                        }

                        public class Write
                        {
                            public static string CommandError { get { return singleton.GetText_AndvancedComm_Tab1_button_BYTE_Write_Click_CMDErr(); } }
                            public static string DataError { get { return singleton.GetText_AndvancedComm_Tab1_button_BYTE_Write_Click_DATErr(); } }
                            /// <summary>
                            /// The success and failure names here carry a Write_Click_ prefix,
                            /// unlike the plain OK and Fail used in RWWord and the buffer classes.
                            /// </summary>
                            public static string Write_Click_OK { get { return singleton.GetText_AndvancedComm_Tab1_button_BYTE_Write_Click_OK(); } }
                            public static string Write_Click_Fail { get { return singleton.GetText_AndvancedComm_Tab1_button_BYTE_Write_Click_Fail(); } }
                        }

                    }

                    /// <summary>
                    /// Word read and write messages, laid out like RWByte: a title plus separate
                    /// Read and Write message sets.
                    /// </summary>
                    public class RWWord
                    {
                        public static string Title { get { return singleton.GetText_AndvancedComm_Tab1_RWWord(); } }
                        public class Read
                        {
                            public static string Error { get { return singleton.GetText_AndvancedComm_Tab1_button_WORD_Read_Click_Err(); } }
                            public static string OK { get { return singleton.GetText_AndvancedComm_Tab1_button_WORD_Read_Click_OK(); } }
                            public static string Fail { get { return singleton.GetText_AndvancedComm_Tab1_button_WORD_Read_Click_Fail(); } }
                        }

                        public class Write
                        {
                            public static string CommandError { get { return singleton.GetText_AndvancedComm_Tab1_button_WORD_Write_Click_CMDErr(); } }
                            public static string DataError { get { return singleton.GetText_AndvancedComm_Tab1_button_WORD_Write_Click_DATErr(); } }
                            public static string OK { get { return singleton.GetText_AndvancedComm_Tab1_button_WORD_Write_Click_OK(); } }
                            public static string Fail { get { return singleton.GetText_AndvancedComm_Tab1_button_WORD_Write_Click_Fail(); } }
                        }

                    }

                    /// <summary>
                    /// Messages for reading a buffer: title, command and length input errors,
                    /// success and failure.
                    /// </summary>
                    public class ReadBuffer
                    {
                        public static string Title { get { return singleton.GetText_AndvancedComm_Tab1_ReadBuffer(); } }
                        public static string CommandError { get { return singleton.GetText_AndvancedComm_Tab1_button_Buffer_Read_Click_CMDErr(); } }
                        public static string LengthError { get { return singleton.GetText_AndvancedComm_Tab1_button_Buffer_Read_Click_LenErr(); } }
                        public static string OK { get { return singleton.GetText_AndvancedComm_Tab1_button_Buffer_Read_Click_OK(); } }
                        public static string Fail { get { return singleton.GetText_AndvancedComm_Tab1_button_Buffer_Read_Click_Fail(); } }
                    }

                    /// <summary>
                    /// Like ReadBuffer but with an extra DataError message, for a data input error.
                    /// </summary>
                    public class WriteBuffer
                    {
                        public static string Title { get { return singleton.GetText_AndvancedComm_Tab1_WriteBuffer(); } }
                        public static string CommandError { get { return singleton.GetText_AndvancedComm_Tab1_button_Buffer_Write_Click_CMDErr(); } }
                        public static string LengthError { get { return singleton.GetText_AndvancedComm_Tab1_button_Buffer_Write_Click_LenErr(); } }
                        public static string DataError { get { return singleton.GetText_AndvancedComm_Tab1_button_Buffer_Write_Click_DATErr(); } }
                        public static string OK { get { return singleton.GetText_AndvancedComm_Tab1_button_Buffer_Write_Click_OK(); } }
                        public static string Fail { get { return singleton.GetText_AndvancedComm_Tab1_button_Buffer_Write_Click_Fail(); } }

                    }

                    public partial class SWI
                    {
                        /// <summary>
                        /// Title for the SWI section. Enable and Disable below each carry their own
                        /// title and result texts.
                        /// </summary>
                        public static string Title { get { return singleton.GetText_AndvancedComm_Tab1_SWIOperation(); } }
                        /// <summary>
                        /// Title plus success and failure messages for the enable operation.
                        /// </summary>
                        public class Enable
                        {
                            public static string Title { get { return singleton.GetText_AndvancedComm_Tab1_SWIEnable(); } }
                            public static string OK { get { return singleton.GetText_AndvancedComm_Tab1_button_SWIEnable_Click_OK(); } }
                            public static string Fail { get { return singleton.GetText_AndvancedComm_Tab1_button_SWIEnable_Click_Fail(); } }

                        }
                        public partial class Disable
                        {
                            /// <summary>
                            /// Exposes a title and a success message, with no failure text
                            /// alongside them.
                            /// </summary>
                            public static string Title { get { return singleton.GetText_AndvancedComm_Tab1_SWIDisable(); } }
                            public static string OK { get { return singleton.GetText_AndvancedComm_Tab1_button_SWIDisable_Click_OK(); } }

                        }
                    }
                }

            }
        }
    }

}
