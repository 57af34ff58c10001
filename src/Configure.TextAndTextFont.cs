/*
 * Exposes display strings and fonts as nested static classes under Configure, so callers can write
 * a dotted path such as Configure.Text.FWUpdate.Tab1.Button.StartUpdate or
 * Configure.TextFont.Monitor.Grid. Every property is expression-bodied and forwards to one getter
 * on singleton, which is resolved from the enclosing Configure scope. Nothing is stored here, so
 * each read calls singleton again and returns whatever it gives at that moment. Text groups return
 * string and TextFont groups return System.Drawing.Font. Leaf names such as Button, Title, OK and
 * Fail recur under different parents, and each occurrence is a separate type or property with its
 * own getter.
 */
using System;
using System.Drawing;

namespace Fennovel.BP.SmartBattery
{
    public partial class Configure
    {
        #region Const

        // ==========Text==========

        public partial class Text
        {
            public partial class Pro_SH366002
            {
                public partial class Communicator
                {
                    public partial class SWI
                    {
                        public partial class Disable
                        {
                            /// <summary>
                            /// Text for a failed SWI disable action. Because the property has no
                            /// backing field, a caller that needs fresh text must read it again
                            /// rather than keep an earlier copy.
                            /// </summary>
                            public static string Fail => singleton.GetText_AndvancedComm_Tab1_button_SWIDisable_Click_Fail();
                        }
                    }


                    /// <summary>
                    /// Groups the parasite enable and disable texts under a shared Title, with one
                    /// nested class for each action.
                    /// </summary>
                    public class Parasite
                    {
                        /// <summary>
                        /// The title is read from the SWIOperation getter, not from a getter with
                        /// Parasite in its name, so editing that getter's text changes this title.
                        /// </summary>
                        public static string Title => singleton.GetText_AndvancedComm_Tab1_SWIOperation();

                        /// <summary>
                        /// Enable and Disable have the same shape: a Title for the control and an
                        /// OK and a Fail text for the two outcomes of its click.
                        /// </summary>
                        public class Enable
                        {
                            public static string Title => singleton.GetText_AndvancedComm_Tab1_ParasiteEnable();

                            /// <summary>
                            /// OK and Fail map to the click-result getters, so a caller chooses
                            /// between them by the outcome of the enable request.
                            /// </summary>
                            public static string OK => singleton.GetText_AndvancedComm_Tab1_button_ParasiteEnable_Click_OK();
                            public static string Fail => singleton.GetText_AndvancedComm_Tab1_button_ParasiteEnable_Click_Fail();
                        }

                        /// <summary>
                        /// Mirrors Enable, with each of its three texts coming from the matching
                        /// ParasiteDisable getter.
                        /// </summary>
                        public class Disable
                        {
                            public static string Title => singleton.GetText_AndvancedComm_Tab1_ParasiteDisable();

                            /// <summary>
                            /// The Disable result texts are separate getters from the Enable ones,
                            /// so the two actions can report differently.
                            /// </summary>
                            public static string OK => singleton.GetText_AndvancedComm_Tab1_button_ParasiteDisable_Click_OK();
                            public static string Fail => singleton.GetText_AndvancedComm_Tab1_button_ParasiteDisable_Click_Fail();
                        }
                    }
                }

                /// <summary>
                /// SHA_1 holds texts whose getters carry the Tab2 prefix, while the Communicator
                /// texts above come from Tab1 getters.
                /// </summary>
                public class SHA_1
                {
                    /// <summary>
                    /// Label text for the authentication key entry; it sits directly under SHA_1
                    /// rather than in a nested group.
                    /// </summary>
                    public static string AuthenticationKey => singleton.GetText_AndvancedComm_Tab2_AuthenticationKey();

                    /// <summary>
                    /// Message groups a Title with the Clear and Generate action captions, each
                    /// read from its own getter.
                    /// </summary>
                    public class Message
                    {
                        public static string Title => singleton.GetText_AndvancedComm_Tab2_Message();

                        public static string Clear => singleton.GetText_AndvancedComm_Tab2_Message_Clear();
                        public static string Generate => singleton.GetText_AndvancedComm_Tab2_Message_Generate();
                    }

                    /// <summary>
                    /// Confirm_Authentication holds captions, two action names and two OK/Fail
                    /// pairs, one pair for each action.
                    /// </summary>
                    public class Confirm_Authentication
                    {
                        public static string Title => singleton.GetText_AndvancedComm_Tab2_ConfirmAuthentication();
                        /// <summary>
                        /// SmartBattery and Chip are two separate captions, each read from its own
                        /// ConfirmAuthentication getter.
                        /// </summary>
                        public static string SmartBattery => singleton.GetText_AndvancedComm_Tab2_ConfirmAuthentication_SmartBattery();
                        public static string Chip => singleton.GetText_AndvancedComm_Tab2_ConfirmAuthentication_Chip();

                        /// <summary>
                        /// Authenticate and ChangeKey name the two actions; their results are
                        /// Fail/OK and Change_Key_Fail/Change_Key_OK below.
                        /// </summary>
                        public static string Authenticate => singleton.GetText_AndvancedComm_Tab2_ConfirmAuthentication_Authenticate();
                        public static string ChangeKey => singleton.GetText_AndvancedComm_Tab2_ConfirmAuthentication_ChangeKey();

                        /// <summary>
                        /// Result texts of the Authen click; here Fail is declared before OK, which
                        /// is the reverse of the Parasite groups, though order has no effect on
                        /// lookup.
                        /// </summary>
                        public static string Fail => singleton.GetText_AndvancedComm_Tab2_button_SHA1_Authen_Click_Fail();
                        public static string OK => singleton.GetText_AndvancedComm_Tab2_button_SHA1_Authen_Click_OK();

                        /// <summary>
                        /// Result texts for the key change action, kept apart from the
                        /// authentication results above.
                        /// </summary>
                        public static string Change_Key_Fail => singleton.GetText_AndvancedComm_Tab2_button_SHA1_Change_Key_Click_Fail();
                        public static string Change_Key_OK => singleton.GetText_AndvancedComm_Tab2_button_SHA1_Change_Key_Click_OK();
                    }
                }
            }

            /// <summary>
            /// FWUpdate splits its texts into Tab1, Tab2 and Tab3, each with its own Title and
            /// control groups.
            /// </summary>
            public class FWUpdate
            {
                /// <summary>
                /// Tab1 has the most groups in FWUpdate: radio buttons, buttons, errors, results
                /// and dialogs.
                /// </summary>
                public class Tab1
                {
                    public static string Title => singleton.GetText_FWUpdate_Tab1();
                    public static string GroupFWUpdate => singleton.GetText_FWUpdate_Tab1_GroupFWUpdate();

                    /// <summary>
                    /// Radio button captions; CheckVersion reads the CheckIAPVersion getter, and
                    /// Code and E2ROM read the region getters.
                    /// </summary>
                    public class RadioButton
                    {
                        public static string CheckVersion => singleton.GetText_FWUpdate_Tab1_CheckIAPVersion();
                        public static string Code => singleton.GetText_FWUpdate_Tab1_CodeRegion();
                        public static string E2ROM => singleton.GetText_FWUpdate_Tab1_E2ROMRegion();
                    }

                    /// <summary>
                    /// Button captions for Tab1; StartUpdate is the one whose click-result getters
                    /// feed the Error and Result groups below.
                    /// </summary>
                    public class Button
                    {
                        public static string FirmwareUpdate => singleton.GetText_FWUpdate_Tab1_FirmwareUpdate();
                        public static string E2ROMUpdate => singleton.GetText_FWUpdate_Tab1_E2ROMUpdate();
                        public static string StartUpdate => singleton.GetText_FWUpdate_Tab1_StartUpdate();
                    }

                    /// <summary>
                    /// Error messages; their getters come from different steps, such as StartUpdate
                    /// click checks, file opening, entering DFU and the IC check.
                    /// </summary>
                    public class Error
                    {
                        /// <summary>
                        /// WrongModbus is read from a DeviceFirmwareUpdating getter, not from a
                        /// StartUpdate click getter like its neighbours.
                        /// </summary>
                        public static string WrongModbus => singleton.GetText_FWUpdate_Tab1_DeviceFirmwareUpdating_WrongModbus();
                        public static string WrongCode => singleton.GetText_FWUpdate_Tab1_button_StartUpdate_Click_WrongCode();
                        public static string WrongE2ROM => singleton.GetText_FWUpdate_Tab1_button_StartUpdate_Click_WrongE2ROM();
                        public static string UpdateError => singleton.GetText_FWUpdate_Tab1_button_StartUpdate_Click_UpdateErr();
                        /// <summary>
                        /// FileOpenError, EnterDFUError and WrongIC use short getter names without
                        /// a button prefix.
                        /// </summary>
                        public static string FileOpenError => singleton.GetText_FWUpdate_Tab1_FileOpenErr();
                        public static string EnterDFUError => singleton.GetText_FWUpdate_Tab1_CannotEnterDFU();
                        public static string WrongIC => singleton.GetText_FWUpdate_Tab1_WrongIC();
                    }

                    /// <summary>
                    /// Final outcome texts of StartUpdate, kept apart from the more specific Error
                    /// messages above.
                    /// </summary>
                    public class Result
                    {
                        public static string OK => singleton.GetText_FWUpdate_Tab1_button_StartUpdate_Click_UpdateOK();
                        public static string Fail => singleton.GetText_FWUpdate_Tab1_button_StartUpdate_Click_UpdateFail();
                    }

                    /// <summary>
                    /// Dialog texts for the FirmwareUpdate and E2ROMUpdate buttons, one for each
                    /// region.
                    /// </summary>
                    public class Dialog
                    {
                        public static string Code => singleton.GetText_FWUpdate_Tab1_button_FirmwareUpdate_Click_diag();
                        public static string E2ROM => singleton.GetText_FWUpdate_Tab1_button_E2ROMUpdate_Click_diag();
                    }
                }

                /// <summary>
                /// Tab2 has a single group box for AFI and bin to bin, with load labels and two
                /// buttons.
                /// </summary>
                public class Tab2
                {
                    public static string Title => singleton.GetText_FWUpdate_Tab2();

                    /// <summary>
                    /// GroupBox, Label and Button here are distinct types from those with the same
                    /// names in Tab1 and Tab3.
                    /// </summary>
                    public class GroupBox
                    {
                        /// <summary>
                        /// The property is named AFIBinToBin while its getter ends in AFI2Bin; both
                        /// names are kept as they stand.
                        /// </summary>
                        public static string AFIBinToBin => singleton.GetText_FWUpdate_Tab2_GroupBox_AFI2Bin();
                    }

                    public class Label
                    {
                        public static string LoadAFI => singleton.GetText_FWUpdate_Tab2_Label_LoadAFI();
                        public static string LoadBin => singleton.GetText_FWUpdate_Tab2_Label_LoadBin();
                    }

                    public class Button
                    {
                        public static string Browse => singleton.GetText_FWUpdate_Tab2_Button_Browse();
                        public static string Convert => singleton.GetText_FWUpdate_Tab2_Button_Convert();
                    }
                }

                /// <summary>
                /// Tab3 has the same layout as Tab2 but three group boxes, and every getter carries
                /// the Tab3 prefix.
                /// </summary>
                public class Tab3
                {
                    public static string Title => singleton.GetText_FWUpdate_Tab3();

                    /// <summary>
                    /// One group box caption for each conversion source: AFI, bin, and AFI plus
                    /// bin.
                    /// </summary>
                    public class GroupBox
                    {
                        public static string AFIToFS => singleton.GetText_FWUpdate_Tab3_GroupBox_AFI2FS();
                        public static string BinToFS => singleton.GetText_FWUpdate_Tab3_GroupBox_Bin2FS();
                        public static string AFIBinToFS => singleton.GetText_FWUpdate_Tab3_GroupBox_AFIBin2FS();
                    }

                    public class Label
                    {
                        /// <summary>
                        /// Reads Tab3 getters that are separate from Tab2's, so the same label on
                        /// the two tabs can show different text.
                        /// </summary>
                        public static string LoadAFI => singleton.GetText_FWUpdate_Tab3_Label_LoadAFI();
                        public static string LoadBin => singleton.GetText_FWUpdate_Tab3_Label_LoadBin();
                    }

                    public class Button
                    {
                        public static string Browse => singleton.GetText_FWUpdate_Tab3_Button_Browse();
                        public static string Convert => singleton.GetText_FWUpdate_Tab3_Button_Convert();
                    }
                }
            }

            /// <summary>
            /// AFIConfig holds dialog, save, validation and hint texts directly, plus a nested
            /// Button group.
            /// </summary>
            public class AFIConfig
            {
                /// <summary>
                /// Diag and SaveOK both read GenerateAFI click getters, one for the dialog and one
                /// for successful saving.
                /// </summary>
                public static string Diag => singleton.GetText_AFIConfig_button_GenerateAFI_Click_Diag();
                public static string SaveOK => singleton.GetText_AFIConfig_button_GenerateAFI_Click_OK();

                /// <summary>
                /// InvalidValue, TooManyChars and HexHint are separate validation and hint texts,
                /// each read from its own getter.
                /// </summary>
                public static string InvalidValue => singleton.GetText_AFIConfig_InvalidValue();

                public static string TooManyChars => singleton.GetText_AFIConfig_TooManyChars();

                /// <summary>
                /// Hint text for hex entry, kept apart from the two validation error texts.
                /// </summary>
                public static string HexHint => singleton.GetText_AFIConfig_HexHint();

                /// <summary>
                /// Captions for the load and generate buttons of AFIConfig.
                /// </summary>
                public class Button
                {
                    public static string LoadAFI => singleton.GetText_AFIConfig_ButtonLoadAFI();
                    public static string GenerateAFI => singleton.GetText_AFIConfig_ButtonGenerateAFI();
                }
            }

            /// <summary>
            /// MTools holds seven numbered tab captions and general texts, then one nested group
            /// for each tool.
            /// </summary>
            public class MTools
            {
                /// <summary>
                /// Tab1 to Tab7 are captions only; which tool each tab shows is not fixed here.
                /// </summary>
                public static string Tab1 => singleton.GetText_MTools_Tab1();
                public static string Tab2 => singleton.GetText_MTools_Tab2();
                public static string Tab3 => singleton.GetText_MTools_Tab3();
                public static string Tab4 => singleton.GetText_MTools_Tab4();
                public static string Tab5 => singleton.GetText_MTools_Tab5();
                public static string Tab6 => singleton.GetText_MTools_Tab6();
                public static string Tab7 => singleton.GetText_MTools_Tab7();
                /// <summary>
                /// CommMode, LCDDisplay and EnsureDFUMode are general texts that sit beside the tab
                /// captions.
                /// </summary>
                public static string CommMode => singleton.GetText_MTools_CommMode();
                public static string LCDDisplay => singleton.GetText_MTools_LCDDisplay();
                /// <summary>
                /// The property is shortened to EnsureDFUMode while its getter is named
                /// PleaseEnsureDFUMode.
                /// </summary>
                public static string EnsureDFUMode => singleton.GetText_MTools_PleaseEnsureDFUMode();

                /// <summary>
                /// Numeral texts are split into a region caption, a clear-all caption and separate
                /// Input and Output groups.
                /// </summary>
                public class Numeral
                {
                    public static string RegionHexBinDec => singleton.GetText_MTools_Numeral_RegionHexBinDec();
                    public static string ClearAll => singleton.GetText_MTools_Numeral_ClrAll();

                    /// <summary>
                    /// Input captions for decimal, hex and binary entry, one getter each.
                    /// </summary>
                    public class Input
                    {
                        public static string Dec => singleton.GetText_MTools_Numeral_Input_Dec();
                        public static string Hex => singleton.GetText_MTools_Numeral_Input_Hex();
                        public static string Bin => singleton.GetText_MTools_Numeral_Input_Bin();

                    }
                    /// <summary>
                    /// Output captions read the To_ getters, which are separate from the Input_
                    /// getters.
                    /// </summary>
                    public class Output
                    {
                        public static string Dec => singleton.GetText_MTools_Numeral_To_Dec();
                        public static string Hex => singleton.GetText_MTools_Numeral_To_Hex();
                        public static string Bin => singleton.GetText_MTools_Numeral_To_Bin();
                    }
                }

                /// <summary>
                /// Checksum has only a Title and a ClearAll text.
                /// </summary>
                public class Checksum
                {
                    public static string Title => singleton.GetText_MTools_Checksum_Title();
                    public static string ClearAll => singleton.GetText_MTools_Checksum_ClrAll();
                }

                /// <summary>
                /// DFU texts: start, status and two operation captions, with errors in a nested
                /// group.
                /// </summary>
                public class DFU
                {
                    public static string StartDFU => singleton.GetText_MTools_Button_StartDFU();
                    public static string Status => singleton.GetText_MTools_DFUStatus();
                    public static string ProgramFW => singleton.GetText_MToolsDFU_ProgramFirmware();
                    public static string EraseSector => singleton.GetText_MToolsDFU_EraseSector();

                    /// <summary>
                    /// Error texts for DFU; Title is read from the Offline getter rather than from
                    /// a getter named Title.
                    /// </summary>
                    public class Error
                    {
                        /// <summary>
                        /// Administrator, USBConnect and FWVersion, together with the four file and
                        /// firmware errors below, each read their own getter.
                        /// </summary>
                        public static string Title => singleton.GetText_MToolsDFU_Error_Offline();
                        public static string Administrator => singleton.GetText_MToolsDFU_Error_Administrator();
                        public static string USBConnect => singleton.GetText_MToolsDFU_Error_USBConnect();
                        public static string FWVersion => singleton.GetText_MToolsDFU_Error_FWVersion();

                        public static string HexFile => singleton.GetText_MToolsDFU_Error_HexFile();
                        public static string EraseFirmware => singleton.GetText_MToolsDFU_Error_EraseFirmware();
                        public static string ProgramFirmware => singleton.GetText_MToolsDFU_Error_ProgramFirmware();
                        public static string ReadFirmware => singleton.GetText_MToolsDFU_Error_ReadFirmware();
                    }
                }

                /// <summary>
                /// SmartTools reuses the StartDFU, Status, OK and Fail names, but every getter here
                /// is an AFIRewrite one.
                /// </summary>
                public class SmartTools
                {
                    /// <summary>
                    /// Same property name as DFU.StartDFU, yet it reads
                    /// GetText_MTools_AFIRewrite_Start, so the two are set independently.
                    /// </summary>
                    public static string StartDFU => singleton.GetText_MTools_AFIRewrite_Start();
                    public static string Status => singleton.GetText_MTools_AFIRewrite_Status();
                    public static string OK => singleton.GetText_MTools_AFIRewrite_OK();
                    public static string Fail => singleton.GetText_MTools_AFIRewrite_Fail();
                }

                /// <summary>
                /// Combo box item texts; the order in which a list shows them is not set here.
                /// </summary>
                public class ComboBox
                {
                    public static string DFUAll => singleton.GetText_MTools_Combo_DFUAll();
                    public static string DFUCode => singleton.GetText_MTools_Combo_DFUCode();
                    public static string DFUE2ROM => singleton.GetText_MTools_Combo_DFUE2ROM();
                    /// <summary>
                    /// TWI and SWI are communication choices listed in the same class as the three
                    /// DFU choices.
                    /// </summary>
                    public static string TWI => singleton.GetText_MTools_Combo_TWI();
                    public static string SWI => singleton.GetText_MTools_Combo_SWI();
                }

                /// <summary>
                /// HUB holds a title, an update caption and OK/Fail results.
                /// </summary>
                public class HUB
                {
                    public static string Title => singleton.GetText_MTools_HUB_Title();
                    /// <summary>
                    /// This is the only HUB getter with the SmartTools prefix instead of MTools.
                    /// </summary>
                    public static string UpdateSmartTools => singleton.GetText_SmartTools_HUB_Title();
                    public static string OK => singleton.GetText_MTools_HUB_OK();
                    public static string Fail => singleton.GetText_MTools_HUB_Fail();
                }

                /// <summary>
                /// AFI holds file and result texts, a mode combo group and a button group.
                /// </summary>
                public class AFI
                {
                    public static string OpenFile => singleton.GetText_MTools_AFI_OpenFile();
                    public static string Diag => singleton.GetText_MTools_AFI_button_OpenFile_Click_Diag();
                    public static string OK => singleton.GetText_MTools_AFI_OK();
                    public static string Fail => singleton.GetText_MTools_AFI_Fail();

                    /// <summary>
                    /// Declared static, unlike its sibling groups, so it can never be instantiated;
                    /// it holds the two mode choices.
                    /// </summary>
                    public static class ComboBox_Mode
                    {
                        public static string WholeClass => singleton.GetText_MTools_AFI_OverwriteWholeClass();
                        public static string SelectedVariables => singleton.GetText_MTools_AFI_ModifySelectedVariables();
                    }

                    public class Button
                    {
                        public static string Open => singleton.GetText_MTools_AFI_Button_Open();
                        public static string Save => singleton.GetText_MTools_AFI_Button_Save();
                        public static string UpdateClass => singleton.GetText_MTools_AFI_Button_UpdateClass();
                    }
                }

                /// <summary>
                /// Factory holds file, selection, dialog and result texts, plus button captions.
                /// </summary>
                public class Factory
                {
                    public static string FileName => singleton.GetText_MTools_Factory_FileName();
                    public static string RadioButton_SelectAll => singleton.GetText_MTools_Factory_RadioButton_SelectAll();

                    /// <summary>
                    /// Open and save dialog texts come from separate click getters.
                    /// </summary>
                    public static string OpenFileDiag => singleton.GetText_MTools_Factory_button_OpenFile_Click_Diag();
                    public static string SaveFileDiag => singleton.GetText_MTools_Factory_button_SaveFile_Click_Diag();
                    /// <summary>
                    /// SelectedError is the message when a selection check fails; SaveFileOK
                    /// confirms a save.
                    /// </summary>
                    public static string SelectedError => singleton.GetText_MTools_Factory_button_SelectedErr();
                    public static string SaveFileOK => singleton.GetText_MTools_Factory_button_SaveFile_Click_OK();


                    /// <summary>
                    /// General OK and Fail texts, separate from SaveFileOK.
                    /// </summary>
                    public static string OK => singleton.GetText_MTools_Factory_button_OK();
                    public static string Fail => singleton.GetText_MTools_Factory_button_Fail();

                    public class Button
                    {
                        public static string OpenFile => singleton.GetText_MTools_Factory_Button_OpenFile();
                        public static string SaveFile => singleton.GetText_MTools_Factory_Button_SaveFile();
                        public static string Initial => singleton.GetText_MTools_Factory_Button_Initial();
                    }
                }

                /// <summary>
                /// IAP has its own getters for version and region texts, separate from
                /// FWUpdate.Tab1.RadioButton, so they can differ.
                /// </summary>
                public class IAP
                {
                    /// <summary>
                    /// CheckIAPVersion, CodeRegion and E2ROMRegion read the MTools_IAP getters.
                    /// </summary>
                    public static string CheckIAPVersion => singleton.GetText_MTools_IAP_CheckIAPVersion();
                    public static string CodeRegion => singleton.GetText_MTools_IAP_CodeRegion();
                    public static string E2ROMRegion => singleton.GetText_MTools_IAP_E2ROMRegion();

                    public class Button
                    {
                        public static string FirmwareUpdate => singleton.GetText_MTools_IAP_FirmwareUpdate();
                        public static string E2ROMUpdate => singleton.GetText_MTools_IAP_E2ROMUpdate();
                    }
                }
            }

            /// <summary>
            /// Dialog texts for channel configuration: a title and two actions.
            /// </summary>
            public class ChannelConfig
            {
                public static string Title => singleton.GetText_ChannelConfig_Title();
                public static string ConfigAll => singleton.GetText_ChannelConfig_ConfigAll();
                public static string Close => singleton.GetText_ChannelConfig_Close();
            }

            /// <summary>
            /// SetLogSpan holds three channel captions, a label and an OK button text.
            /// </summary>
            public class SetLogSpan
            {
                public static string Title => singleton.GetText_SetLOGSpan_Title();
                public static string Channel_1 => singleton.GetText_SetLOGSpan_Channel_1();
                public static string Channel_2 => singleton.GetText_SetLOGSpan_Channel_2();
                public static string Channel_3 => singleton.GetText_SetLOGSpan_Channel_3();
                public static string Label => singleton.GetText_SetLOGSpan_Label();
                /// <summary>
                /// The property is named Button but reads the OK getter, so this is the text shown
                /// on the confirm button.
                /// </summary>
                public static string Button => singleton.GetText_SetLOGSpan_OK();
            }

            /// <summary>
            /// Same shape as SetLogSpan, but every getter has the SetExportSpan prefix, so export
            /// and log texts are set separately.
            /// </summary>
            public class SetExportSpan
            {
                public static string Title => singleton.GetText_SetExportSpan_Title();
                public static string Channel_1 => singleton.GetText_SetExportSpan_Channel_1();
                public static string Channel_2 => singleton.GetText_SetExportSpan_Channel_2();
                public static string Channel_3 => singleton.GetText_SetExportSpan_Channel_3();
                public static string Label => singleton.GetText_SetExportSpan_Label();
                /// <summary>
                /// Like SetLogSpan.Button, this reads the OK getter of its own group.
                /// </summary>
                public static string Button => singleton.GetText_SetExportSpan_OK();
            }
        }
        #endregion Const

        #region Variables
        #endregion Variables

        #region Private Methods
        #endregion Private Methods

        public partial class TextFont
        {
            /// <summary>
            /// Fonts for the main form's menu, tool strip and panels; each read asks singleton for
            /// the Font anew.
            /// </summary>
            public class MainForm
            {
                /// <summary>
                /// MenuStrip reads GetFont_Title, not a getter named after the menu strip.
                /// </summary>
                public static Font MenuStrip => singleton.GetFont_Title();
                public static Font MenuButton => singleton.GetFont_MenuButton();
                public static Font ToolStrip => singleton.GetFont_ToolStrip();
                public static Font Panel => singleton.GetFont_Panel();
                public static Font Panel_USB_Channel => singleton.GetFont_Panel_USB_Channel();
                public static Font Panel_USB_Config => singleton.GetFont_Panel_USB_Config();
            }
            
            /// <summary>
            /// StatusBar has only Default, which reads the same getter as MainForm.ToolStrip, so a
            /// change to GetFont_ToolStrip affects both.
            /// </summary>
            public class StatusBar
            {
                //=============Use ToolStrip=============
                public static Font Default => singleton.GetFont_ToolStrip();
            }

            /// <summary>
            /// Monitor fonts, one for labels and one for the grid.
            /// </summary>
            public class Monitor
            {
                public static Font Label => singleton.GetFont_Monitor_Label();
                public static Font Grid => singleton.GetFont_Monitor_Grid();
            }

            /// <summary>
            /// SBS reads getters with the Register prefix, for group boxes and buttons.
            /// </summary>
            public class SBS
            {
                public static Font GroupBox => singleton.GetFont_Register_GroupBox();
                public static Font Button => singleton.GetFont_Register_Button();
            }

            /// <summary>
            /// Flash has separate button and tab control fonts, plus a font for the flag bit config
            /// button.
            /// </summary>
            public class Flash
            {
                public static Font Button => singleton.GetFont_Flash_Button();
                public static Font TabControl => singleton.GetFont_Flash_TabControl();
                /// <summary>
                /// FlagBitConfig reads GetFont_FlashFlagBitConfig_Button, which is separate from
                /// Flash.Button's getter.
                /// </summary>
                public static Font FlagBitConfig => singleton.GetFont_FlashFlagBitConfig_Button();
            }

            /// <summary>
            /// Calibrate adds a Hint font beside its button, group box and label fonts.
            /// </summary>
            public class Calibrate
            {
                public static Font Button => singleton.GetFont_Calibrate_Button();
                public static Font GroupBox => singleton.GetFont_Calibrate_GroupBox();
                public static Font Hint => singleton.GetFont_Calibrate_Hint();
                public static Font Label => singleton.GetFont_Calibrate_Label();
            }

            /// <summary>
            /// Font counterpart of Text.Pro_SH366002; it is a separate type, and its getters use
            /// the AndvancedComm prefix.
            /// </summary>
            public class Pro_SH366002
            {
                public static Font TabControl => singleton.GetFont_AndvancedComm_Tab();
                public static Font GroupBox => singleton.GetFont_AndvancedComm_GroupBox();
                public static Font Button => singleton.GetFont_AndvancedComm_Button();
                public static Font Label => singleton.GetFont_AndvancedComm_Label();
                public static Font Result => singleton.GetFont_AndvancedComm_Result();
            }

            /// <summary>
            /// FWUpdate fonts apply to every tab, since no per-tab split is made here.
            /// </summary>
            public class FWUpdate
            {
                public static Font TabControl => singleton.GetFont_FWUpdate_Tab();
                public static Font GroupBox => singleton.GetFont_FWUpdate_GroupBox();
                public static Font RadioButton => singleton.GetFont_FWUpdate_RadioButton();
                public static Font Button => singleton.GetFont_FWUpdate_Button();
                public static Font Result => singleton.GetFont_FWUpdate_Result();
            }

            /// <summary>
            /// AFIConfig fonts, one for buttons and one for labels.
            /// </summary>
            public class AFIConfig
            {
                public static Font Button => singleton.GetFont_AFIConfig_Button();
                public static Font Label => singleton.GetFont_AFIConfig_Label();
            }
            public partial class MTools
            {
                /// <summary>
                /// A single tab control font for MTools; the nested groups below give fonts for
                /// each tool.
                /// </summary>
                public static Font TabControl => singleton.GetFont_MTools_TabControl();

                public class Numeral
                {
                    public static Font GroupBox => singleton.GetFont_MTools_Numeral_Group();
                    public static Font Button => singleton.GetFont_MTools_Numeral_Button();
                    public static Font Label => singleton.GetFont_MTools_Numeral_Label();
                }

                public class Checksum
                {
                    public static Font Button => singleton.GetFont_MTools_Checksum_Button();
                    public static Font Title => singleton.GetFont_MTools_Checksum_Title();
                }

                /// <summary>
                /// MToolsAFI, MToolsHub and MToolsFactory are named differently from the Text
                /// groups AFI, HUB and Factory, so font and text paths do not match one to one.
                /// </summary>
                public class MToolsAFI
                {
                    public static Font Label => singleton.GetFont_MTools_AFI_Label();
                    public static Font Button => singleton.GetFont_MTools_AFI_Button();
                    public static Font Combobox => singleton.GetFont_MTools_AFI_Combobox();
                    public static Font Filename => singleton.GetFont_MTools_AFI_Filename();
                    public static Font DFUStatus => singleton.GetFont_MTools_AFI_DFUStatus();
                }
                
                /// <summary>
                /// Hub fonts for its title, button and DFU status.
                /// </summary>
                public class MToolsHub
                {
                    public static Font Title => singleton.GetFont_MTools_Hub_Title();
                    public static Font Button => singleton.GetFont_MTools_Hub_Button();
                    public static Font DFUStatus => singleton.GetFont_MTools_Hub_DFUStatus();
                }

                /// <summary>
                /// Factory fonts, including separate fonts for the Initial button and the radio
                /// buttons.
                /// </summary>
                public class MToolsFactory
                {
                    public static Font Label => singleton.GetFont_MTools_Factory_Label();
                    public static Font Button => singleton.GetFont_MTools_Factory_Button();
                    public static Font Filename => singleton.GetFont_MTools_Factory_Filename();
                    /// <summary>
                    /// Button_Initial reads its own getter, so it can differ from the general
                    /// Button font above.
                    /// </summary>
                    public static Font Button_Initial => singleton.GetFont_MTools_Factory_ButtonInitial();
                    public static Font RadioButton => singleton.GetFont_MTools_Factory_RadioButton();
                    public static Font DFUStatus => singleton.GetFont_MTools_Factory_DFUStatus();
                }

                public partial class MToolsIAP
                {
                    /// <summary>
                    /// IAP fonts for labels, buttons and radio buttons, read from MTools_IAP
                    /// getters.
                    /// </summary>
                    public static Font Label => singleton.GetFont_MTools_IAP_Label();
                    public static Font Button => singleton.GetFont_MTools_IAP_Button();
                    public static Font RadioButton => singleton.GetFont_MTools_IAP_RadioButton();
                }
            }
        }
    }
}
