/*
 * Supplies the localized captions, messages and fonts for the MTools, Factory, IAP, DFU, channel
 * and interval-setting screens, plus a block of static build switches and constants, all as
 * members of the partial Configure class. Each text or font getter switches on Language: the two
 * Chinese members get their own results, and every other value, English included, takes the
 * default branch. The getters are protected virtual, so a derived configuration can override one
 * caption or font without touching the rest. The static flags and numbers are expression-bodied
 * and recomputed on each read, and several are chained, so flipping one switch such as
 * IsOnlyMToolsEnable also changes IsInitAsAdministor and IsMToolsEnable. Init builds the instance
 * through Create and then stores the chosen language on it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery
{
    public partial class
        Configure
    {
        /// <summary>
        /// Status caption for the AFI rewrite; any LANGUAGE value besides the two Chinese cases
        /// falls to default, so a new enum member shows English until a case is added here.
        /// </summary>
        protected virtual string GetText_MTools_AFIRewrite_Status()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "AFI进度";
                case LANGUAGE.TraditionChinese: return "AFI進展";
                default: return "AFI Status";
            }
        }

        /// <summary>
        /// Success text for the AFI rewrite; both Chinese cases return the identical string, so
        /// only the default branch differs.
        /// </summary>
        protected virtual string GetText_MTools_AFIRewrite_OK()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "AFI更新成功！";
                case LANGUAGE.TraditionChinese: return "AFI更新成功！";
                default: return "AFI Rewrite Success!";
            }
        }

        /// <summary>
        /// Failure counterpart of the rewrite success text; the two Chinese strings differ by one
        /// character, simplified versus traditional form.
        /// </summary>
        protected virtual string GetText_MTools_AFIRewrite_Fail()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "AFI更新失败！";
                case LANGUAGE.TraditionChinese: return "AFI更新失敗！";
                default: return "AFI Rewrite Fail!";
            }
        }

        /// <summary>
        /// Button caption for starting a DFU; its Chinese strings match
        /// GetText_MTools_IAP_StartUpdate, while the English defaults differ ("Start DFU" versus
        /// "Start Update").
        /// </summary>
        protected virtual string GetText_MTools_Button_StartDFU()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "开始升级";
                case LANGUAGE.TraditionChinese: return "開始升級";
                default: return "Start DFU";
            }
        }

        /// <summary>
        /// Caption for DFU progress; it pairs with the DFU status font getters further down.
        /// </summary>
        protected virtual string GetText_MTools_DFUStatus()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "升级进度";
                case LANGUAGE.TraditionChinese: return "升級進展";
                default: return "DFU Status";
            }
        }

        /// <summary>
        /// One of three DFU choice captions (all, code, E2ROM); keeping each in its own virtual
        /// method lets a subclass override a single item.
        /// </summary>
        protected virtual string GetText_MTools_Combo_DFUAll()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "升级全部";
                case LANGUAGE.TraditionChinese: return "升級全部";
                default: return "DFU All";
            }
        }

        /// <summary>
        /// Caption for the code-only DFU choice; the abbreviation stays English only in the default
        /// branch.
        /// </summary>
        protected virtual string GetText_MTools_Combo_DFUCode()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "升级程序";
                case LANGUAGE.TraditionChinese: return "升級程序";
                default: return "DFU Code";
            }
        }

        /// <summary>
        /// Caption for the E2ROM-only DFU choice; the default keeps "E2ROM" while the Chinese
        /// branches translate the whole phrase.
        /// </summary>
        protected virtual string GetText_MTools_Combo_DFUE2ROM()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "升级参数";
                case LANGUAGE.TraditionChinese: return "升級參數";
                default: return "DFU E2ROM";
            }
        }

        /// <summary>
        /// TWI mode caption; the abbreviation appears unchanged in all three branches and only the
        /// word for mode is translated.
        /// </summary>
        protected virtual string GetText_MTools_Combo_TWI()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "TWI模式";
                case LANGUAGE.TraditionChinese: return "TWI模式";
                default: return "TWI Mode";
            }
        }

        /// <summary>
        /// SWI mode caption, built the same way as the TWI caption above so the two options read in
        /// parallel.
        /// </summary>
        protected virtual string GetText_MTools_Combo_SWI()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "SWI模式";
                case LANGUAGE.TraditionChinese: return "SWI模式";
                default: return "SWI Mode";
            }
        }

        /// <summary>
        /// Label for choosing the communication protocol, beside the TWI and SWI mode captions.
        /// </summary>
        protected virtual string GetText_MTools_CommMode()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "通讯协议";
                case LANGUAGE.TraditionChinese: return "通訊協議";
                default: return "Comm Mode";
            }
        }

        /// <summary>
        /// Label for the LCD display option; "LCD" stays untranslated in every branch.
        /// </summary>
        protected virtual string GetText_MTools_LCDDisplay()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "LCD屏幕显示";
                case LANGUAGE.TraditionChinese: return "LCD屏幕顯示";
                default: return "LCD Display";
            }
        }

        /// <summary>
        /// Prompt asking the user to confirm DFU mode; Chinese branches end with a full-width
        /// exclamation mark, the default with an ASCII one.
        /// </summary>
        protected virtual string GetText_MTools_PleaseEnsureDFUMode()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "请确认MTools在DFU模式！";
                case LANGUAGE.TraditionChinese: return "請確認MTools在DFU模式！";
                default: return "Please Ensure the MTools is in DFU Mode!";
            }
        }

        /// <summary>
        /// Title for using MTools as a USB hub; "MTools" and "USB" stay untranslated in every
        /// branch.
        /// </summary>
        protected virtual string GetText_MTools_HUB_Title()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "将MTools作为USB中位机";
                case LANGUAGE.TraditionChinese: return "將MTools作為USB中位機";
                default: return "Use MTools as USB Hub";
            }
        }

        /// <summary>
        /// Firmware update title for Smart Tools; the two Chinese strings use different words for
        /// the update target, so they are not copies of each other.
        /// </summary>
        protected virtual string GetText_SmartTools_HUB_Title()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "更新Smart Tools程序";
                case LANGUAGE.TraditionChinese: return "更新Smart Tools固件";
                default: return "Update Smart Tools Firmware";
            }
        }

        /// <summary>
        /// Success message that also asks the user to reconnect the HUB; the request is part of the
        /// text in every language.
        /// </summary>
        protected virtual string GetText_MTools_HUB_OK()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "更新成功，请重新插拔HUB！";
                case LANGUAGE.TraditionChinese: return "更新成功，請重新插拔HUB！";
                default: return "DFU Success. Please reconnect the HUB!";
            }
        }

        /// <summary>
        /// Failure message for the USB HUB update, shown in place of the success text above.
        /// </summary>
        protected virtual string GetText_MTools_HUB_Fail()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "USB HUB更新失败！";
                case LANGUAGE.TraditionChinese: return "USB HUB更新失敗！";
                default: return "USB HUB DFU Fail!";
            }
        }

        /// <summary>
        /// Each call constructs a new FontFamily and Font, so the caller owns the returned Font and
        /// no two calls share one instance; size 9 is in points, the constructor's default unit.
        /// </summary>
        protected virtual Font GetFont_MTools_AFI_Label()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 9);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 9);
                default: return new Font(new FontFamily("Consolas"), 9);
            }
        }

        /// <summary>
        /// Same family and size choice as the AFI label font, but kept separate so buttons can be
        /// restyled without affecting labels.
        /// </summary>
        protected virtual Font GetFont_MTools_AFI_Button()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 9);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 9);
                default: return new Font(new FontFamily("Consolas"), 9);
            }
        }

        /// <summary>
        /// Combobox font for the AFI screen, again 9 points with one family for both Chinese cases
        /// and another for default.
        /// </summary>
        protected virtual Font GetFont_MTools_AFI_Combobox()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 9);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 9);
                default: return new Font(new FontFamily("Consolas"), 9);
            }
        }

        /// <summary>
        /// Filename font at 11.25 points, larger than the 9-point labels and buttons beside it.
        /// </summary>
        protected virtual Font GetFont_MTools_AFI_Filename()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 11.25f);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 11.25f);
                default: return new Font(new FontFamily("Consolas"), 11.25f);
            }
        }

        /// <summary>
        /// DFU status font, the same 11.25-point size as the filename font, so both larger texts on
        /// this screen match.
        /// </summary>
        protected virtual Font GetFont_MTools_AFI_DFUStatus()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 11.25f);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 11.25f);
                default: return new Font(new FontFamily("Consolas"), 11.25f);
            }
        }

        /// <summary>
        /// Caption for opening a file on the AFI screen; the Factory screen has its own getter
        /// returning the same three strings.
        /// </summary>
        protected virtual string GetText_MTools_AFI_OpenFile()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "打开文件";
                case LANGUAGE.TraditionChinese: return "打開文件";
                default: return "Open File";
            }
        }

        /// <summary>
        /// Pairs with the next caption: one describes overwriting a whole class, the other editing
        /// only selected variables.
        /// </summary>
        protected virtual string GetText_MTools_AFI_OverwriteWholeClass()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "覆写整个子类";
                case LANGUAGE.TraditionChinese: return "覆寫整個子類";
                default: return "Overwrite Whole Class";
            }
        }

        /// <summary>
        /// Caption for the selected-variables mode, the alternative to whole-class overwrite.
        /// </summary>
        protected virtual string GetText_MTools_AFI_ModifySelectedVariables()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "仅修改选中项";
                case LANGUAGE.TraditionChinese: return "僅修改選中項";
                default: return "Modify Selected Variables";
            }
        }

        /// <summary>
        /// Short "Open" button caption, distinct from the longer "Open File" text above.
        /// </summary>
        protected virtual string GetText_MTools_AFI_Button_Open()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "打开";
                case LANGUAGE.TraditionChinese: return "打開";
                default: return "Open";
            }
        }

        /// <summary>
        /// Save button caption; both Chinese cases return the same characters.
        /// </summary>
        protected virtual string GetText_MTools_AFI_Button_Save()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "保存";
                case LANGUAGE.TraditionChinese: return "保存";
                default: return "Save";
            }
        }

        /// <summary>
        /// Caption for the button that updates a class, matching the class wording of the overwrite
        /// option.
        /// </summary>
        protected virtual string GetText_MTools_AFI_Button_UpdateClass()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "更新子类";
                case LANGUAGE.TraditionChinese: return "更新子類";
                default: return "Update Class";
            }
        }
        /// <summary>
        /// Title for the parameter-file selection dialog, opened from the AFI open-file button.
        /// </summary>
        protected virtual string GetText_MTools_AFI_button_OpenFile_Click_Diag()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "选择参数文件";
                case LANGUAGE.TraditionChinese: return "選擇參數文件";
                default: return "Select Parameter File";
            }
        }

        /// <summary>
        /// Success message after the AFI function update; "MTools" and "AFI" stay untranslated in
        /// every branch.
        /// </summary>
        protected virtual string GetText_MTools_AFI_OK()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "MTools AFI功能更新成功！";
                case LANGUAGE.TraditionChinese: return "MTools AFI功能更新成功！";
                default: return "MTools AFI DFU Success!";
            }
        }

        /// <summary>
        /// Failure message matching the AFI success text, with only the last word changed per
        /// language.
        /// </summary>
        protected virtual string GetText_MTools_AFI_Fail()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "MTools AFI功能更新失败！";
                case LANGUAGE.TraditionChinese: return "MTools AFI功能更新失敗！";
                default: return "MTools AFI DFU Fail!";
            }
        }

        /// <summary>
        /// Factory screen label font; like the AFI fonts, each call returns a fresh Font the caller
        /// owns.
        /// </summary>
        protected virtual Font GetFont_MTools_Factory_Label()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 9);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 9);
                default: return new Font(new FontFamily("Consolas"), 9);
            }
        }

        /// <summary>
        /// Factory button font, 9 points, chosen per language like the label font.
        /// </summary>
        protected virtual Font GetFont_MTools_Factory_Button()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 9);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 9);
                default: return new Font(new FontFamily("Consolas"), 9);
            }
        }

        /// <summary>
        /// Factory filename font at 11.25 points, the same size as the AFI filename font.
        /// </summary>
        protected virtual Font GetFont_MTools_Factory_Filename()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 11.25f);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 11.25f);
                default: return new Font(new FontFamily("Consolas"), 11.25f);
            }
        }

        /// <summary>
        /// Radio button font for the Factory screen, 9 points.
        /// </summary>
        protected virtual Font GetFont_MTools_Factory_RadioButton()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 9);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 9);
                default: return new Font(new FontFamily("Consolas"), 9);
            }
        }

        /// <summary>
        /// At 8 points this initial-button font is the smallest size in this file, in every
        /// language.
        /// </summary>
        protected virtual Font GetFont_MTools_Factory_ButtonInitial()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 8);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 8);
                default: return new Font(new FontFamily("Consolas"), 8); 
            }
        }

        /// <summary>
        /// Factory DFU status font, 11.25 points like the other status fonts.
        /// </summary>
        protected virtual Font GetFont_MTools_Factory_DFUStatus()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 11.25f);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 11.25f);
                default: return new Font(new FontFamily("Consolas"), 11.25f);
            }
        }

        /// <summary>
        /// Caption for the file name field; both Chinese cases return the same characters.
        /// </summary>
        protected virtual string GetText_MTools_Factory_FileName()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "文件名";
                case LANGUAGE.TraditionChinese: return "文件名";
                default: return "File Name";
            }
        }

        /// <summary>
        /// Open-file button caption for the Factory screen, same strings as the AFI open-file
        /// caption.
        /// </summary>
        protected virtual string GetText_MTools_Factory_Button_OpenFile()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "打开文件";
                case LANGUAGE.TraditionChinese: return "打開文件";
                default: return "Open File";
            }
        }

        /// <summary>
        /// Save-file button caption for the Factory screen.
        /// </summary>
        protected virtual string GetText_MTools_Factory_Button_SaveFile()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "保存文件";
                case LANGUAGE.TraditionChinese: return "保存文件";
                default: return "Save File";
            }
        }

        /// <summary>
        /// Caption for the select-all radio button.
        /// </summary>
        protected virtual string GetText_MTools_Factory_RadioButton_SelectAll()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "全选";
                case LANGUAGE.TraditionChinese: return "全選";
                default: return "Select All";
            }
        }
        
        /// <summary>
        /// Caption for the initial button, which uses the 8-point font above.
        /// </summary>
        protected virtual string GetText_MTools_Factory_Button_Initial()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "初始化";
                case LANGUAGE.TraditionChinese: return "初始化";
                default: return "Initial";
            }
        }     
        /// <summary>
        /// Title for the Factory open-file dialog.
        /// </summary>
        protected virtual string GetText_MTools_Factory_button_OpenFile_Click_Diag()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "选择文件";
                case LANGUAGE.TraditionChinese: return "選擇文件";
                default: return "Select Open File";
            }
        }
        /// <summary>
        /// Returns text identical, in every language, to the open-file dialog title just above.
        /// </summary>
        protected virtual string GetText_MTools_Factory_button_SaveFile_Click_Diag()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "选择文件";
                case LANGUAGE.TraditionChinese: return "選擇文件";
                default: return "Select Open File";
            }
        }
        /// <summary>
        /// Error message for invalid input in the selected group; Chinese branches end with a
        /// full-width exclamation mark.
        /// </summary>
        protected virtual string GetText_MTools_Factory_button_SelectedErr()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "选择项的输入有误！";
                case LANGUAGE.TraditionChinese: return "選擇項的輸入有誤！";
                default: return "Selected Group Input Err!";
            }
        }
        /// <summary>
        /// Confirmation text after saving a file on the Factory screen.
        /// </summary>
        protected virtual string GetText_MTools_Factory_button_SaveFile_Click_OK()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "保存成功";
                case LANGUAGE.TraditionChinese: return "保存成功";
                default: return "Save OK";
            }
        } 

        /// <summary>
        /// Success message for the Factory update; the traditional-Chinese branch returns the same
        /// string as the simplified one.
        /// </summary>
        protected virtual string GetText_MTools_Factory_button_OK()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "MTools工厂功能更新成功！";
                case LANGUAGE.TraditionChinese: return "MTools工厂功能更新成功！";
                default: return "MTools Factory DFU Success!";
            }
        }
        /// <summary>
        /// Failure message for the Factory update; the two Chinese strings differ only in the last
        /// character before the exclamation mark.
        /// </summary>
        protected virtual string GetText_MTools_Factory_button_Fail()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "MTools工厂功能更新失败！";
                case LANGUAGE.TraditionChinese: return "MTools工厂功能更新失敗！";
                default: return "MTools Factory DFU Fail!";
            }
        }
        /// <summary>
        /// IAP label font, 9 points, returning a new instance on each call.
        /// </summary>
        protected virtual Font GetFont_MTools_IAP_Label()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 9);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 9);
                default: return new Font(new FontFamily("Consolas"), 9); 
            }
        }
        /// <summary>
        /// IAP DFU status font at 11.25 points, matching the status fonts of the AFI and Factory
        /// screens.
        /// </summary>
        protected virtual Font GetFont_MTools_IAP_DFUStatus()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 11.25f);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 11.25f);
                default: return new Font(new FontFamily("Consolas"), 11.25f); 
            }
        }
        /// <summary>
        /// IAP radio button font, 9 points.
        /// </summary>
        protected virtual Font GetFont_MTools_IAP_RadioButton()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 9);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 9);
                default: return new Font(new FontFamily("Consolas"), 9);
            }
        }
        /// <summary>
        /// IAP button font, 9 points.
        /// </summary>
        protected virtual Font GetFont_MTools_IAP_Button()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 9);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 9);
                default: return new Font(new FontFamily("Consolas"), 9);
            }
        }
        /// <summary>
        /// Caption for checking the IAP version.
        /// </summary>
        protected virtual string GetText_MTools_IAP_CheckIAPVersion()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "验证IAP版本";
                case LANGUAGE.TraditionChinese: return "驗證IAP版本";
                default: return "Check IAP Version";
            }
        }    
        /// <summary>
        /// Caption naming the code region, paired with the E2ROM region caption below.
        /// </summary>
        protected virtual string GetText_MTools_IAP_CodeRegion()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "程序区";
                case LANGUAGE.TraditionChinese: return "程序區";
                default: return "Code Region";
            }
        }
        /// <summary>
        /// Caption naming the E2ROM region; the default keeps the "E2ROM" name.
        /// </summary>
        protected virtual string GetText_MTools_IAP_E2ROMRegion()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "参数区";
                case LANGUAGE.TraditionChinese: return "參數區";
                default: return "E2ROM Region";
            }
        }      
        /// <summary>
        /// Caption for the firmware update choice, the code-side counterpart of the E2ROM update.
        /// </summary>
        protected virtual string GetText_MTools_IAP_FirmwareUpdate()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "固件升级";
                case LANGUAGE.TraditionChinese: return "固件升級";
                default: return "Firmware Update";
            }
        } 
        /// <summary>
        /// Caption for the E2ROM update choice.
        /// </summary>
        protected virtual string GetText_MTools_IAP_E2ROMUpdate()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "参数升级";
                case LANGUAGE.TraditionChinese: return "參數升級";
                default: return "E2ROM Update";
            }
        }
        /// <summary>
        /// Start button caption; its Chinese strings equal those of GetText_MTools_Button_StartDFU
        /// while the English text differs.
        /// </summary>
        protected virtual string GetText_MTools_IAP_StartUpdate()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "开始升级";
                case LANGUAGE.TraditionChinese: return "開始升級";
                default: return "Start Update";
            }
        }
        /// <summary>
        /// Progress text while programming firmware; every branch ends with three ASCII dots.
        /// </summary>
        protected virtual string GetText_MToolsDFU_ProgramFirmware()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "烧录新程序...";
                case LANGUAGE.TraditionChinese: return "燒錄新程序...";
                default: return "Device Firmware Update...";
            }
        }
        /// <summary>
        /// Progress text while erasing; it mirrors the programming text above, ellipsis included.
        /// </summary>
        protected virtual string GetText_MToolsDFU_EraseSector()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "擦除旧程序...";
                case LANGUAGE.TraditionChinese: return "擦除舊程序...";
                default: return "Device Firmware Erase...";
            }
        }

        /// <summary>
        /// Ends with a colon, full-width in Chinese and ASCII plus a space in English, so it reads
        /// as a prefix for more detail.
        /// </summary>
        protected virtual string GetText_MToolsDFU_Error_Offline()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "离线更新错误：";
                case LANGUAGE.TraditionChinese: return "離線更新錯誤：";
                default: return "DFU Offline Err: ";
            }
        }

        /// <summary>
        /// Message asking the user to run the app with administrator rights.
        /// </summary>
        protected virtual string GetText_MToolsDFU_Error_Administrator()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "请在管理员模式运行！";
                case LANGUAGE.TraditionChinese: return "請在管理員模式運行！";
                default: return "Please Run this App in Admin Mode!";
            }
        }

        /// <summary>
        /// Error message for a failed USB connection.
        /// </summary>
        protected virtual string GetText_MToolsDFU_Error_USBConnect()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "USB连接错误！";
                case LANGUAGE.TraditionChinese: return "USB連接錯誤！";
                default: return "USB Connection Wrong!";
            }
        }

        /// <summary>
        /// Error message for a wrong firmware version.
        /// </summary>
        protected virtual string GetText_MToolsDFU_Error_FWVersion()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "固件版本错误！";
                case LANGUAGE.TraditionChinese: return "固件版本錯誤！";
                default: return "DFU Version Wrong!";
            }
        }

        /// <summary>
        /// Error message for a bad hex file; the English text names the file type while the Chinese
        /// texts do not.
        /// </summary>
        protected virtual string GetText_MToolsDFU_Error_HexFile()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "固件文件错误！";
                case LANGUAGE.TraditionChinese: return "固件文件錯誤！";
                default: return "Hex File Wrong!";
            }
        }

        /// <summary>
        /// Error message for a failed sector erase.
        /// </summary>
        protected virtual string GetText_MToolsDFU_Error_EraseFirmware()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "固件擦除错误！";
                case LANGUAGE.TraditionChinese: return "固件擦除錯誤！";
                default: return "Erase Sector Wrong!";
            }
        }

        /// <summary>
        /// Error message for a failed firmware programming step.
        /// </summary>
        protected virtual string GetText_MToolsDFU_Error_ProgramFirmware()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "固件烧写错误！";
                case LANGUAGE.TraditionChinese: return "固件燒寫錯誤！";
                default: return "FW Program Wrong!";
            }
        }

        /// <summary>
        /// Error message for a failed firmware read.
        /// </summary>
        protected virtual string GetText_MToolsDFU_Error_ReadFirmware()
        { 
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "固件读取错误！";
                case LANGUAGE.TraditionChinese: return "固件讀取錯誤！";
                default: return "FW Read Wrong!";
            }
        }
        /// <summary>
        /// Unlike the earlier screens, the size here depends on language: 10 points for both
        /// Chinese cases and 9.75 points for default.
        /// </summary>
        protected virtual Font GetFont_ChannelConfig_Button()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 10F);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 10F);
                default: return new Font(new FontFamily("Consolas"), 9.75F);
            }
        }

        /// <summary>
        /// Title of the channel configuration window.
        /// </summary>
        protected virtual string GetText_ChannelConfig_Title()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "通道配置";
                case LANGUAGE.TraditionChinese: return "通道配置";
                default: return "Channel Config";
            }
        }

        /// <summary>
        /// Caption for configuring all channels; both Chinese cases return the same characters.
        /// </summary>
        protected virtual string GetText_ChannelConfig_ConfigAll()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "全部配置";
                case LANGUAGE.TraditionChinese: return "全部配置";
                default: return "Channel All";
            }
        }

        /// <summary>
        /// Close button caption for the channel configuration window.
        /// </summary>
        protected virtual string GetText_ChannelConfig_Close()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "关闭";
                case LANGUAGE.TraditionChinese: return "關閉";
                default: return "Close";
            }
        }


        /// <summary>
        /// Label font for the LOG interval window, 10 points for Chinese and 9.75 points otherwise,
        /// as in the channel config font.
        /// </summary>
        protected virtual Font GetFont_SetLOGSpan_Label()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 10F);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 10F);
                default: return new Font(new FontFamily("Consolas"), 9.75F);
            }
        }
        /// <summary>
        /// Button font for the LOG interval window, with the same per-language sizes as its label
        /// font.
        /// </summary>
        protected virtual Font GetFont_SetLOGSpan_Button()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 10F);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 10F);
                default: return new Font(new FontFamily("Consolas"), 9.75F);
            }
        }
        /// <summary>
        /// Title of the LOG interval window.
        /// </summary>
        protected virtual string GetText_SetLOGSpan_Title()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "设置记录时间间隔";
                case LANGUAGE.TraditionChinese: return "設置記錄時間間隔";
                default: return "Set LOG Time Interval";
            }
        }
        /// <summary>
        /// First fragment of a sentence; the English default ends with a space, the Chinese ones do
        /// not, so a following value is spaced only in English.
        /// </summary>
        protected virtual string GetText_SetLOGSpan_Channel_1()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "通道";
                case LANGUAGE.TraditionChinese: return "通道";
                default: return "Channel ";
            }
        }
        /// <summary>
        /// Middle fragment; the English starts with "'s" with no leading space and ends with a
        /// newline, so English wraps to a second line while Chinese stays on one.
        /// </summary>
        protected virtual string GetText_SetLOGSpan_Channel_2()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "当前的记录时间间隔为";
                case LANGUAGE.TraditionChinese: return "當前的記錄時間間隔為";
                default: return "'s current LOG time interval is\n";
            }
        }
        /// <summary>
        /// Closing fragment; the English text starts with a space so a number placed before it
        /// stays separated, the Chinese needs none.
        /// </summary>
        protected virtual string GetText_SetLOGSpan_Channel_3()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "秒1次";
                case LANGUAGE.TraditionChinese: return "秒1次";
                default: return " seconds one time";
            }
        }
        
        /// <summary>
        /// Prompt for the new interval; English ends with a colon and space, Chinese with a
        /// full-width colon.
        /// </summary>
        protected virtual string GetText_SetLOGSpan_Label()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "输入新时间间隔：";
                case LANGUAGE.TraditionChinese: return "輸入新時間間隔：";
                default: return "Enter Time Interval: ";
            }
        }
         
        /// <summary>
        /// Confirmation button caption for the LOG interval window.
        /// </summary>
        protected virtual string GetText_SetLOGSpan_OK()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "确认";
                case LANGUAGE.TraditionChinese: return "確認";
                default: return "OK";
            }
        }

        /// <summary>
        /// Label font for the auto-export interval window, same sizes per language as the LOG
        /// interval fonts.
        /// </summary>
        protected virtual Font GetFont_SetExportSpan_Label()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 10F);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 10F);
                default: return new Font(new FontFamily("Consolas"), 9.75F);
            }
        }
        /// <summary>
        /// Button font for the auto-export interval window.
        /// </summary>
        protected virtual Font GetFont_SetExportSpan_Button()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return new Font(new FontFamily("Microsoft YaHei"), 10F);
                case LANGUAGE.TraditionChinese: return new Font(new FontFamily("Microsoft YaHei"), 10F);
                default: return new Font(new FontFamily("Consolas"), 9.75F);
            }
        }
        /// <summary>
        /// Title of the auto-export interval window.
        /// </summary>
        protected virtual string GetText_SetExportSpan_Title()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "设置自动导出时间间隔";
                case LANGUAGE.TraditionChinese: return "設置自動導出時間間隔";
                default: return "Set Auto Export Time Interval";
            }
        }
        /// <summary>
        /// First fragment, identical in every language to the LOG interval's first fragment.
        /// </summary>
        protected virtual string GetText_SetExportSpan_Channel_1()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "通道";
                case LANGUAGE.TraditionChinese: return "通道";
                default: return "Channel ";
            }
        }
        /// <summary>
        /// Middle fragment; here the English newline falls after "time" rather than at the end,
        /// unlike the LOG version.
        /// </summary>
        protected virtual string GetText_SetExportSpan_Channel_2()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "当前的自动导出时间间隔为";
                case LANGUAGE.TraditionChinese: return "當前的自動導出時間間隔為";
                default: return "'s current auto export time\ninterval is ";
            }
        }
        /// <summary>
        /// Closing fragment, identical in every language to the LOG interval's closing fragment.
        /// </summary>
        protected virtual string GetText_SetExportSpan_Channel_3()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "秒1次";
                case LANGUAGE.TraditionChinese: return "秒1次";
                default: return " seconds one time";
            }
        }

        /// <summary>
        /// Prompt for the new auto-export interval, same strings as the LOG prompt.
        /// </summary>
        protected virtual string GetText_SetExportSpan_Label()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "输入新时间间隔：";
                case LANGUAGE.TraditionChinese: return "輸入新時間間隔：";
                default: return "Enter Time Interval: ";
            }
        }

        /// <summary>
        /// Confirmation button caption for the auto-export window.
        /// </summary>
        protected virtual string GetText_SetExportSpan_OK()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese: return "确认";
                case LANGUAGE.TraditionChinese: return "確認";
                default: return "OK";
            }
        }


        /// <summary>
        /// Fixed build switch that is always true; as an expression-bodied static property it has
        /// no setter and can't change at runtime.
        /// </summary>
        public static bool Is_Log_Auto_Save_AFI_Enable => true;
        
        /// <summary>
        /// True when any of the four customer flags is true; || checks them left to right and stops
        /// at the first true. With the values shown, only IsCustomSpecial_28z610 is true, so this
        /// returns true.
        /// </summary>
        public static bool
            IsCustomSpecial =>  
            IsCustomSpecial_Lanbetec ||
            IsCustomSpecial_Selvabex ||
            IsCustomSpecial_Bratelix || IsCustomSpecial_28z610;

        /// <summary>
        /// Each customer flag is a constant; changing one here changes IsCustomSpecial and, through
        /// it, IsParasiteEnable.
        /// </summary>
        public static bool IsCustomSpecial_Lanbetec => false;

        public static bool IsCustomSpecial_Selvabex => false;

        public static bool IsCustomSpecial_Bratelix => false;

        public static bool IsCustomSpecial_28z610 => true;

        /// <summary>
        /// Master switch read by IsInitAsAdministor and IsMToolsEnable, so changing it here changes
        /// both.
        /// </summary>
        public static bool IsOnlyMToolsEnable => false;

        /// <summary>
        /// Returns whatever IsOnlyMToolsEnable returns, false with the value shown.
        /// </summary>
        public static bool IsInitAsAdministor => IsOnlyMToolsEnable;

        /// <summary>
        /// Fixed byte constant, recomputed on each read and not assignable at runtime.
        /// </summary>
        public static byte Parasite_TWIADR => 0x82;
        /// <summary>
        /// Fixed class-number constants, exposed the same way as the byte constant above.
        /// </summary>
        public static int OnchipClassNo => 224;
        public static int OnSBSClassNo => 228;
        public static int ParasiteClassNo => 120;

        /// <summary>
        /// Calls GetSWVersion for SH366003 on every read; with the shown switch that yields 0x160
        /// (352).
        /// </summary>
        public static int SWVersion => GetSWVersion(DEVICE_ID.SH366003);

        /// <summary>
        /// Maps a device ID to a version number through the switch; a new device needs its own case
        /// or it receives the default.
        /// </summary>
        public static int GetSWVersion(DEVICE_ID deviceID)
        {
            // Every path through the switch, default included, assigns ret, which satisfies C#
            // definite assignment before the return.
            int ret;
            switch (deviceID)
            {
                // Both arms of the conditional are 0x160, so the result for this device doesn't
                // depend on IsOnlyMToolsEnable.
                case DEVICE_ID.SH366003: ret = IsOnlyMToolsEnable ? 0x160 : 0x160; break;
                // Every other device ID also yields 0x160, so every input gives the same result.
                default: ret = 0x160; break;
            }
            return ret;
        }

        /// <summary>
        /// Needs no custom flag set and a version of at least 0x162 (354). With the values shown,
        /// IsCustomSpecial is true, so &amp;&amp; short-circuits and this returns false without
        /// calling GetSWVersion; even if called, 0x160 (352) is below 0x162.
        /// </summary>
        public static bool IsParasiteEnable => !IsCustomSpecial && 
            GetSWVersion(DeviceID) >= 0x162;

        /// <summary>
        /// Returns IsOnlyMToolsEnable, false with the value shown.
        /// </summary>
        public static bool IsMToolsEnable => IsOnlyMToolsEnable;


        /// <summary>
        /// Protected, so other code can't create a Configure with new, but derived classes can call
        /// it from their own constructors.
        /// </summary>
        protected Configure()
        { }
         
        /// <summary>
        /// Per-instance language, English until Init writes the caller's choice.
        /// </summary>
        LANGUAGE _language = LANGUAGE.English;

        /// <summary>
        /// Static entry point: it must run before code depends on the stored language, since
        /// _language stays English until this assignment.
        /// </summary>
        public static void Init(DEVICE_ID deviceID, LANGUAGE lang) 
        {
            // Runs before the assignment below, so the language is written to the instance
            // singleton holds once Create returns.
            Create(deviceID);
            // A static method in the same class may write the private field of singleton; this
            // sets the language only on that instance.
            singleton._language = lang;
        }
    }
}
