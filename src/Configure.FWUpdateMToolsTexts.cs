/*
 * Supplies the localized captions, status messages, file-dialog titles and fonts for the Configure
 * form's advanced communication, firmware update, Bin/FS conversion, AFI configuration and MTools
 * screens. Every member has the same shape: it reads the shared Language value when called,
 * switches on the two Chinese cases, and falls out of the switch to an English default for any
 * other value. Nothing is cached, so calling a getter again after Language changes returns the new
 * language's text or font. Font getters build a new Font on each call. All members are protected
 * virtual, so a derived form can override single entries without touching the rest.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery
{
    public partial class Configure
    {
        /// <summary>
        /// The switch has no default branch, so any Language value other than SimpleChinese or
        /// TraditionChinese leaves the switch and reaches the English return at the end. A LANGUAGE
        /// member added later therefore shows English here until a case is written for it. Both
        /// Chinese cases return the same string for this message.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_ParasiteEnable_Click_OK()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "使能Parasite成功！";

                case LANGUAGE.TraditionChinese:
                    return "使能Parasite成功！";
            }

            return "Enable Parasite Success!";
        }
        /// <summary>
        /// This is the failure counterpart of the message above. Here the Traditional case differs
        /// from the Simplified one only in its last character, so the two Chinese cases do not
        /// share one string, unlike the success text.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_ParasiteEnable_Click_Fail()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "使能Parasite失败！";

                case LANGUAGE.TraditionChinese:
                    return "使能Parasite失敗！";
            }

            return "Enable Parasite Fail!";
        }

        /// <summary>
        /// Success and failure texts come in pairs that follow the naming pattern ..._Click_OK and
        /// ..._Click_Fail. Each string is looked up by its own method name, so the order of the
        /// pair in this file has no effect.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_SWIDisable_Click_OK()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "禁用SWI成功！";

                case LANGUAGE.TraditionChinese:
                    return "禁用SWI成功！";
            }

            return "Disable SWI Success!";
        }
        protected virtual string GetText_AndvancedComm_Tab1_button_SWIDisable_Click_Fail()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "禁用SWI失败！";

                case LANGUAGE.TraditionChinese:
                    return "禁用SWI失敗！";
            }

            return "Disable SWI Fail!";
        }
        /// <summary>
        /// As with the Parasite enable pair, only the failure text needs a separate Traditional
        /// string. The success text is identical in both Chinese cases.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_ParasiteDisable_Click_OK()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "禁用Parasite成功！";

                case LANGUAGE.TraditionChinese:
                    return "禁用Parasite成功！";
            }

            return "Disable Parasite Success!";
        }
        protected virtual string GetText_AndvancedComm_Tab1_button_ParasiteDisable_Click_Fail()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "禁用Parasite失败！";

                case LANGUAGE.TraditionChinese:
                    return "禁用Parasite失敗！";
            }

            return "Disable Parasite Fail!";
        }

        /// <summary>
        /// The bit count is part of the caption itself rather than being computed. 128 bits is 16
        /// bytes, which is 32 hex digits. If the key length shown here changes, all three language
        /// strings must be edited together.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab2_AuthenticationKey()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "认证密钥（128位）";

                case LANGUAGE.TraditionChinese:
                    return "認證密鑰（128位）";
            }

            return "Authentication Key (128 bits)";
        }
        /// <summary>
        /// 160 bits is 20 bytes, or 40 hex digits, which matches the 160-bit output length of
        /// SHA-1. That is the hash named by the SHA1 button-text getters further down in this
        /// group.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab2_Message()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "消息（160位）";

                case LANGUAGE.TraditionChinese:
                    return "消息（160位）";
            }

            return "Message (160 bits)";
        }
        /// <summary>
        /// The Clear and Generate captions use the same text in both Chinese cases, so only the
        /// English default differs from the Chinese result.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab2_Message_Clear()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "清除消息";

                case LANGUAGE.TraditionChinese:
                    return "清除消息";
            }

            return "Clear Message";
        }
        protected virtual string GetText_AndvancedComm_Tab2_Message_Generate()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "生成消息";

                case LANGUAGE.TraditionChinese:
                    return "生成消息";
            }

            return "Generate Message";
        }
        /// <summary>
        /// The "(160 bits)" in this caption matches the SHA-1 digest size of 20 bytes. The two
        /// result labels that follow are presumably placed next to each other so the host-side
        /// value and the chip-side value can be compared.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab2_ConfirmAuthentication()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "认证测试（160位）";

                case LANGUAGE.TraditionChinese:
                    return "認證測試（160位）";
            }

            return "Confirm Authentication (160 bits)";
        }
        /// <summary>
        /// Every language ends this label with a colon: a full-width '：' for Chinese and an ASCII
        /// ':' with no trailing space for English. Any value shown after it has to supply its own
        /// spacing. The English text says SmartBattery where the Chinese names the host computer.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab2_ConfirmAuthentication_SmartBattery()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "上位机结果：";

                case LANGUAGE.TraditionChinese:
                    return "上位機結果：";
            }

            return "SmartBattery Result:";
        }
        /// <summary>
        /// Same colon rule as the host-side label. The Simplified and Traditional strings differ
        /// only in the form of one character.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab2_ConfirmAuthentication_Chip()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "芯片结果：";

                case LANGUAGE.TraditionChinese:
                    return "芯片結果：";
            }

            return "Chip Result:";
        }
        protected virtual string GetText_AndvancedComm_Tab2_ConfirmAuthentication_Authenticate()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "开始验证";

                case LANGUAGE.TraditionChinese:
                    return "開始驗證";
            }

            return "Authenticate";
        }
        protected virtual string GetText_AndvancedComm_Tab2_ConfirmAuthentication_ChangeKey()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "更改密钥";

                case LANGUAGE.TraditionChinese:
                    return "更改密鑰";
            }

            return "Change Key";
        }

        /// <summary>
        /// In this group the Fail getter comes before the OK getter, which is the reverse of the
        /// Tab1 pairs. Callers reach each text by name, so the order does not matter.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab2_button_SHA1_Authen_Click_Fail()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "SHA失败！";

                case LANGUAGE.TraditionChinese:
                    return "SHA失敗！";
            }

            return "SHA Fail!";
        }
        protected virtual string GetText_AndvancedComm_Tab2_button_SHA1_Authen_Click_OK()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "SHA成功！";

                case LANGUAGE.TraditionChinese:
                    return "SHA成功！";
            }

            return "SHA Success!";
        }
        /// <summary>
        /// This pair reports the outcome of a key change rather than of authentication. It has its
        /// own strings so the two operations can be told apart in messages.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab2_button_SHA1_Change_Key_Click_Fail()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "SHA修改Key失败！";

                case LANGUAGE.TraditionChinese:
                    return "SHA修改Key失敗！";
            }

            return "SHA Change Key Fail!";
        }
        protected virtual string GetText_AndvancedComm_Tab2_button_SHA1_Change_Key_Click_OK()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "SHA修改Key成功！";

                case LANGUAGE.TraditionChinese:
                    return "SHA修改Key成功！";
            }

            return "SHA Change Key Success!";
        }


        /// <summary>
        /// Font(FontFamily, float) measures emSize in points by default, so this gives 9.75 pt
        /// text. Each call creates a new Font, which holds a GDI+ resource and implements
        /// IDisposable. The FontFamily constructor throws ArgumentException when the named family
        /// is not installed, so this getter can fail on a machine that lacks the Chinese family.
        /// </summary>
        protected virtual Font GetFont_FWUpdate_Tab()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 9.75f);

                case LANGUAGE.TraditionChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 9.75f);
            }

            return new Font(new FontFamily("Consolas"), 9.75f);
        }
        /// <summary>
        /// The group box and radio button getters return the same 11.25 pt size for every language.
        /// Only the family switches, between the Chinese family and Consolas.
        /// </summary>
        protected virtual Font GetFont_FWUpdate_GroupBox()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 11.25f);

                case LANGUAGE.TraditionChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 11.25f);
            }

            return new Font(new FontFamily("Consolas"), 11.25f);
        }
        protected virtual Font GetFont_FWUpdate_RadioButton()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 11.25f);

                case LANGUAGE.TraditionChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 11.25f);
            }

            return new Font(new FontFamily("Consolas"), 11.25f);
        }
        /// <summary>
        /// This is one of the few getters where the size also depends on language. Both Chinese
        /// cases get 11 pt and English gets 9 pt, so Chinese button text is drawn about 22% larger
        /// (11 / 9 ≈ 1.22). Controls sized for one language may need room for the other.
        /// </summary>
        protected virtual Font GetFont_FWUpdate_Button()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 11f);

                case LANGUAGE.TraditionChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 11f);
            }

            return new Font(new FontFamily("Consolas"), 9f);
        }
        /// <summary>
        /// The result font is 12 pt in every language, larger than the 9–11 pt used for the other
        /// controls of this screen.
        /// </summary>
        protected virtual Font GetFont_FWUpdate_Result()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 12f);

                case LANGUAGE.TraditionChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 12f);
            }

            return new Font(new FontFamily("Consolas"), 12f);
        }

        protected virtual string GetText_FWUpdate_Tab1()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "芯片程序升级";

                case LANGUAGE.TraditionChinese:
                    return "晶片程式升級";
            }

            return "Chip FW Update";
        }
        protected virtual string GetText_FWUpdate_Tab1_GroupFWUpdate()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "程序升级";

                case LANGUAGE.TraditionChinese:
                    return "軟體升級";
            }

            return "FW Update";
        }
        protected virtual string GetText_FWUpdate_Tab1_CheckIAPVersion()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "验证IAP版本";

                case LANGUAGE.TraditionChinese:
                    return "驗證IAP版本";
            }

            return "Check IAP Version";
        }
        /// <summary>
        /// The code region and the E2ROM region are the two update targets on this tab. The English
        /// text keeps the E2ROM term, while the Chinese strings call it the parameter region.
        /// </summary>
        protected virtual string GetText_FWUpdate_Tab1_CodeRegion()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "程序区";

                case LANGUAGE.TraditionChinese:
                    return "程序區";
            }

            return "Code Region";
        }
        protected virtual string GetText_FWUpdate_Tab1_E2ROMRegion()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "参数区";

                case LANGUAGE.TraditionChinese:
                    return "參數區";
            }

            return "E2ROM Region";
        }
        /// <summary>
        /// These captions head the two file-selection buttons, one for code firmware and one for
        /// the E2ROM image. The matching open-dialog titles are further down in this group.
        /// </summary>
        protected virtual string GetText_FWUpdate_Tab1_FirmwareUpdate()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "选择固件";

                case LANGUAGE.TraditionChinese:
                    return "選擇固件";
            }

            return "Select Firmware";
        }
        protected virtual string GetText_FWUpdate_Tab1_E2ROMUpdate()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "选择参数";

                case LANGUAGE.TraditionChinese:
                    return "選擇升級";
            }

            return "Select E2ROM";
        }
        protected virtual string GetText_FWUpdate_Tab1_StartUpdate()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "开始升级";

                case LANGUAGE.TraditionChinese:
                    return "開始升級";
            }

            return "Start Update";
        }
        /// <summary>
        /// Used when the current communication protocol cannot perform in-application programming.
        /// Unlike the error prefixes below, the string ends with an exclamation mark rather than a
        /// colon, so it is meant to stand alone.
        /// </summary>
        protected virtual string GetText_FWUpdate_Tab1_DeviceFirmwareUpdating_WrongModbus()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "当前通讯协议不支持固件升级！";

                case LANGUAGE.TraditionChinese:
                    return "當前通訊協議不支持固件升級！";
            }

            return "Current Communcation Modbus does not support IAP!";
        }
        /// <summary>
        /// There are separate rejection messages for a bad code file and a bad E2ROM file, so the
        /// user is told which of the two selected files was refused.
        /// </summary>
        protected virtual string GetText_FWUpdate_Tab1_button_StartUpdate_Click_WrongCode()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "请输入正确的固件升级文件！";

                case LANGUAGE.TraditionChinese:
                    return "請輸入正確的軟體升級文件！";
            }

            return "Please Input Correct Code Firmware!";
        }
        protected virtual string GetText_FWUpdate_Tab1_button_StartUpdate_Click_WrongE2ROM()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "请输入正确的参数升级文件！";

                case LANGUAGE.TraditionChinese:
                    return "請輸入正確的參數升級文件！";
            }

            return "Please Input Correct E2ROM Firmware!";
        }
        /// <summary>
        /// The OK, Fail and Err texts cover three outcomes. OK and Fail are complete sentences; Err
        /// is a prefix that expects detail text after it.
        /// </summary>
        protected virtual string GetText_FWUpdate_Tab1_button_StartUpdate_Click_UpdateOK()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "固件升级成功！";

                case LANGUAGE.TraditionChinese:
                    return "固件升級成功！";
            }

            return "Firmware Update OK!";
        }
        protected virtual string GetText_FWUpdate_Tab1_button_StartUpdate_Click_UpdateFail()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "固件升级失败！";

                case LANGUAGE.TraditionChinese:
                    return "固件升級失敗！";
            }

            return "Firmware Update Fail!";
        }
        /// <summary>
        /// The English text ends with a colon and a space, and the Chinese texts end with a
        /// full-width colon, so detail text can be joined on directly. For example, English plus
        /// "Timeout" reads "Firmware Update Err: Timeout".
        /// </summary>
        protected virtual string GetText_FWUpdate_Tab1_button_StartUpdate_Click_UpdateErr()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "固件升级错误：";

                case LANGUAGE.TraditionChinese:
                    return "固件升級錯誤：";
            }

            return "Firmware Update Err: ";
        }
        /// <summary>
        /// Title for the dialog that picks the code firmware image. The English text names a Bin
        /// file, while the Chinese text says firmware upgrade file.
        /// </summary>
        protected virtual string GetText_FWUpdate_Tab1_button_FirmwareUpdate_Click_diag()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "选择固件升级文件";

                case LANGUAGE.TraditionChinese:
                    return "選擇固件升級文件";
            }

            return "Select Code Bin File";
        }
        protected virtual string GetText_FWUpdate_Tab1_button_E2ROMUpdate_Click_diag()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "选择参数升级文件";

                case LANGUAGE.TraditionChinese:
                    return "選擇參數升級文件";
            }

            return "Select E2ROM Bin File";
        }
        /// <summary>
        /// This has the same prefix shape as the update error text, a colon plus a space in
        /// English, so a file path or exception message can be appended directly.
        /// </summary>
        protected virtual string GetText_FWUpdate_Tab1_FileOpenErr()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "文件打开错误：";

                case LANGUAGE.TraditionChinese:
                    return "文件打開錯誤：";
            }

            return "File Open Err: ";
        }
        /// <summary>
        /// The DFU and wrong-IC texts carry no trailing separator and read as complete messages. In
        /// English only the wrong-IC text ends with an exclamation mark.
        /// </summary>
        protected virtual string GetText_FWUpdate_Tab1_CannotEnterDFU()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "无法进入DFU模式";

                case LANGUAGE.TraditionChinese:
                    return "無法進入DFU模式";
            }

            return "Cannot Enter DFU Mode";
        }
        protected virtual string GetText_FWUpdate_Tab1_WrongIC()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "IC错误";

                case LANGUAGE.TraditionChinese:
                    return "IC錯誤";
            }

            return "Wrong IC!";
        }

        /// <summary>
        /// Tab2 combines an AFI file and a Bin file into a new Bin file; Tab3 produces FS files
        /// from AFI, Bin or both. Their captions are kept in separate getter groups.
        /// </summary>
        protected virtual string GetText_FWUpdate_Tab2()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "转换Bin文件";

                case LANGUAGE.TraditionChinese:
                    return "轉換Bin文件";
            }

            return "Convert Bin File";
        }
        protected virtual string GetText_FWUpdate_Tab2_GroupBox_AFI2Bin()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "转换AFI文件和Bin文件生成新的Bin文件";

                case LANGUAGE.TraditionChinese:
                    return "轉換AFI文件和Bin文件生成新的Bin文件";
            }

            return "Convert AFI File and Bin File into New Bin File";
        }
        /// <summary>
        /// Tab2 and Tab3 each have their own load-label, Browse and Convert getters that return
        /// identical strings. Overriding or editing one tab's getter does not change the other tab.
        /// </summary>
        protected virtual string GetText_FWUpdate_Tab2_Label_LoadAFI()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "请装载AFI文件";

                case LANGUAGE.TraditionChinese:
                    return "請裝載AFI文件";
            }

            return "Please Load the AFI File";
        }
        protected virtual string GetText_FWUpdate_Tab2_Label_LoadBin()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "请装载Bin文件";

                case LANGUAGE.TraditionChinese:
                    return "請裝載Bin文件";
            }

            return "Please Load the Bin File";
        }
        protected virtual string GetText_FWUpdate_Tab2_Button_Browse()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "装载";

                case LANGUAGE.TraditionChinese:
                    return "裝載";
            }

            return "Browse";
        }
        protected virtual string GetText_FWUpdate_Tab2_Button_Convert()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "转换";

                case LANGUAGE.TraditionChinese:
                    return "轉換";
            }

            return "Convert";
        }

        protected virtual string GetText_FWUpdate_Tab3()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "转换FS文件";

                case LANGUAGE.TraditionChinese:
                    return "轉換FS文件";
            }

            return "Convert FS File";
        }
        /// <summary>
        /// The three Tab3 group boxes name the three input combinations: AFI only, Bin only, and
        /// AFI plus Bin. The output is an FS file in each case.
        /// </summary>
        protected virtual string GetText_FWUpdate_Tab3_GroupBox_AFI2FS()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "转换AFI文件生成FS文件";

                case LANGUAGE.TraditionChinese:
                    return "轉換AFI文件生成FS文件";
            }

            return "Convert AFI File into FS File";
        }
        protected virtual string GetText_FWUpdate_Tab3_GroupBox_Bin2FS()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "转换Bin文件生成FS文件";

                case LANGUAGE.TraditionChinese:
                    return "轉換Bin文件生成FS文件";
            }

            return "Convert Bin File into FS File";
        }
        protected virtual string GetText_FWUpdate_Tab3_GroupBox_AFIBin2FS()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "转换AFI文件和Bin文件生成FS文件";

                case LANGUAGE.TraditionChinese:
                    return "轉換AFI文件和Bin文件生成FS文件";
            }

            return "Convert AFI File and Bin File into FS File";
        }
        protected virtual string GetText_FWUpdate_Tab3_Label_LoadAFI()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "请装载AFI文件";

                case LANGUAGE.TraditionChinese:
                    return "請裝載AFI文件";
            }

            return "Please Load the AFI File";
        }
        protected virtual string GetText_FWUpdate_Tab3_Button_Browse()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "装载";

                case LANGUAGE.TraditionChinese:
                    return "裝載";
            }

            return "Browse";
        }
        protected virtual string GetText_FWUpdate_Tab3_Button_Convert()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "转换";

                case LANGUAGE.TraditionChinese:
                    return "轉換";
            }

            return "Convert";
        }
        protected virtual string GetText_FWUpdate_Tab3_Label_LoadBin()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "请装载Bin文件";

                case LANGUAGE.TraditionChinese:
                    return "請裝載Bin文件";
            }

            return "Please Load the Bin File";
        }


        /// <summary>
        /// The AFI configuration button is larger for Chinese: 12 pt against 10.5 pt for English.
        /// The label getter below uses 11 pt against 10.5 pt.
        /// </summary>
        protected virtual Font GetFont_AFIConfig_Button()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 12f);

                case LANGUAGE.TraditionChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 12f);
            }

            return new Font(new FontFamily("Consolas"), 10.5f);
        }
        protected virtual Font GetFont_AFIConfig_Label()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 11f);

                case LANGUAGE.TraditionChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 11f);
            }

            return new Font(new FontFamily("Consolas"), 10.5f);
        }
        protected virtual string GetText_AFIConfig_ButtonLoadAFI()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "载入AFI";

                case LANGUAGE.TraditionChinese:
                    return "載入AFI";
            }

            return "Load AFI";
        }
        protected virtual string GetText_AFIConfig_ButtonGenerateAFI()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "生成AFI";

                case LANGUAGE.TraditionChinese:
                    return "生成AFI";
            }

            return "Generate AFI";
        }
        /// <summary>
        /// Even though the method name says GenerateAFI, the text is a dialog title for selecting
        /// an AFI file. It is paired with the save-success message that follows.
        /// </summary>
        protected virtual string GetText_AFIConfig_button_GenerateAFI_Click_Diag()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "选择AFI文件";

                case LANGUAGE.TraditionChinese:
                    return "選擇AFI文件";
            }

            return "Select AFI File";
        }
        protected virtual string GetText_AFIConfig_button_GenerateAFI_Click_OK()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "AFI保存成功";

                case LANGUAGE.TraditionChinese:
                    return "AFI保存成功";
            }

            return "Save AFI Success";
        }
        /// <summary>
        /// These two validation messages are short fragments with no ending punctuation in any
        /// language, so they can be shown inline next to an input.
        /// </summary>
        protected virtual string GetText_AFIConfig_InvalidValue()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "输入有误";

                case LANGUAGE.TraditionChinese:
                    return "輸入有誤";
            }

            return "Invalid Value";
        }
        protected virtual string GetText_AFIConfig_TooManyChars()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "字母过多";

                case LANGUAGE.TraditionChinese:
                    return "字母過多";
            }

            return "Too Many Chars";
        }
        /// <summary>
        /// Hint text only; it does not check input. It tells the user to type hex bytes separated
        /// by single spaces, for example "0A FF 10" for three bytes. The Chinese texts use a
        /// full-width colon and describe the separator in words.
        /// </summary>
        protected virtual string GetText_AFIConfig_HexHint()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "十六进制：采用空格分隔";

                case LANGUAGE.TraditionChinese:
                    return "十六進制：採用空格分隔";
            }

            return "Hex: Divide by ' '(space)";
        }

        /// <summary>
        /// The tab control font matches the firmware update tab font: 9.75 pt in every language.
        /// </summary>
        protected virtual Font GetFont_MTools_TabControl()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 9.75f);

                case LANGUAGE.TraditionChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 9.75f);
            }

            return new Font(new FontFamily("Consolas"), 9.75f);
        }
        protected virtual string GetText_MTools_Tab1()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "数制";

                case LANGUAGE.TraditionChinese:
                    return "數制";
            }

            return "Numeral";
        }
        protected virtual string GetText_MTools_Tab2()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "校验码";

                case LANGUAGE.TraditionChinese:
                    return "校驗碼";
            }

            return "Checksum";
        }
        protected virtual string GetText_MTools_Tab3()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "AFI配置";

                case LANGUAGE.TraditionChinese:
                    return "AFI配置";
            }

            return "AFI Config";
        }
        /// <summary>
        /// Every case returns "USB Hub", so the result is the same whatever Language holds. The
        /// switch only keeps the common shape, so a translation can later be added in one place.
        /// </summary>
        protected virtual string GetText_MTools_Tab4()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "USB Hub";

                case LANGUAGE.TraditionChinese:
                    return "USB Hub";
            }

            return "USB Hub";
        }
        /// <summary>
        /// Like the USB Hub caption, this returns the same text for every language value.
        /// </summary>
        protected virtual string GetText_MTools_Tab5()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "MTools: AFI";

                case LANGUAGE.TraditionChinese:
                    return "MTools: AFI";
            }

            return "MTools: AFI";
        }
        /// <summary>
        /// The "MTools: " prefix is kept literally in all languages and only the part after it is
        /// translated.
        /// </summary>
        protected virtual string GetText_MTools_Tab6()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "MTools: 工厂模式";

                case LANGUAGE.TraditionChinese:
                    return "MTools: 工廠模式";
            }

            return "MTools: Factory";
        }
        /// <summary>
        /// The English suffix is the abbreviation IAP, while both Chinese texts spell out firmware
        /// upgrade.
        /// </summary>
        protected virtual string GetText_MTools_Tab7()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "MTools: 固件升级";

                case LANGUAGE.TraditionChinese:
                    return "MTools: 固件升級";
            }

            return "MTools: IAP";
        }

        /// <summary>
        /// The numeral tab fonts are 11.25 pt for the group and 9 pt for buttons and labels in
        /// every language; only the family changes.
        /// </summary>
        protected virtual Font GetFont_MTools_Numeral_Group()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 11.25f);

                case LANGUAGE.TraditionChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 11.25f);
            }

            return new Font(new FontFamily("Consolas"), 11.25f);
        }
        protected virtual Font GetFont_MTools_Numeral_Button()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 9f);

                case LANGUAGE.TraditionChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 9f);
            }

            return new Font(new FontFamily("Consolas"), 9f);
        }
        protected virtual Font GetFont_MTools_Numeral_Label()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 9f);

                case LANGUAGE.TraditionChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 9f);
            }

            return new Font(new FontFamily("Consolas"), 9f);
        }

        /// <summary>
        /// This caption tells the user that conversion runs when Enter is pressed, so the screen
        /// has no separate convert button for this caption to label.
        /// </summary>
        protected virtual string GetText_MTools_Numeral_RegionHexBinDec()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "十六进制/十进制/二进制：按下回车转换";

                case LANGUAGE.TraditionChinese:
                    return "十六進制/十進制/二進制：按下回車轉換";
            }

            return "Hex/Bin/Dec: Press Enter to Convert";
        }
        protected virtual string GetText_MTools_Numeral_Input_Dec()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "输入：十进制";

                case LANGUAGE.TraditionChinese:
                    return "輸入：十進制";
            }

            return "Input: Decimal";
        }
        protected virtual string GetText_MTools_Numeral_Input_Hex()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "输入：十六进制";

                case LANGUAGE.TraditionChinese:
                    return "輸入：十六進制";
            }

            return "Input: Hex";
        }
        protected virtual string GetText_MTools_Numeral_Input_Bin()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "输入：二进制";

                case LANGUAGE.TraditionChinese:
                    return "輸入：二進制";
            }

            return "Input: Binary";
        }

        /// <summary>
        /// The "-&gt; " arrow prefix is kept literally in every language, so the To_Dec, To_Hex and
        /// To_Bin captions line up the same way in each.
        /// </summary>
        protected virtual string GetText_MTools_Numeral_To_Dec()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "-> 十进制";

                case LANGUAGE.TraditionChinese:
                    return "-> 十進制";
            }

            return "-> Decimal";
        }
        protected virtual string GetText_MTools_Numeral_To_Hex()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "-> 十六进制";

                case LANGUAGE.TraditionChinese:
                    return "-> 十六進制";
            }

            return "-> Hex";
        }
        protected virtual string GetText_MTools_Numeral_To_Bin()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "-> 二进制";

                case LANGUAGE.TraditionChinese:
                    return "-> 二進制";
            }

            return "-> Binary";
        }
        /// <summary>
        /// The numeral tab uses "Clr All", while the checksum tab further down uses "Clr Input".
        /// They are separate getters, so each can be renamed on its own.
        /// </summary>
        protected virtual string GetText_MTools_Numeral_ClrAll()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "清空全部";

                case LANGUAGE.TraditionChinese:
                    return "清空全部";
            }

            return "Clr All";
        }


        protected virtual Font GetFont_MTools_Checksum_Title()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 12f);

                case LANGUAGE.TraditionChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 12f);
            }

            return new Font(new FontFamily("Consolas"), 12f);
        }
        protected virtual Font GetFont_MTools_Checksum_Button()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 9f);

                case LANGUAGE.TraditionChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 9f);
            }

            return new Font(new FontFamily("Consolas"), 9f);
        }
        /// <summary>
        /// Like the numeral tab, the checksum tab starts work on Enter. This title gives that
        /// instruction.
        /// </summary>
        protected virtual string GetText_MTools_Checksum_Title()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "按下回车开始计算";

                case LANGUAGE.TraditionChinese:
                    return "按下回車開始計算";
            }

            return "Press Enter to Calculate";
        }
        protected virtual string GetText_MTools_Checksum_ClrAll()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "清空输入";

                case LANGUAGE.TraditionChinese:
                    return "清空輸入";
            }

            return "Clr Input";
        }
        /// <summary>
        /// At 13 pt, the hub title is the largest font any getter here returns.
        /// </summary>
        protected virtual Font GetFont_MTools_Hub_Title()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 13f);

                case LANGUAGE.TraditionChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 13f);
            }

            return new Font(new FontFamily("Consolas"), 13f);
        }
        protected virtual Font GetFont_MTools_Hub_Button()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 9f);

                case LANGUAGE.TraditionChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 9f);
            }

            return new Font(new FontFamily("Consolas"), 9f);
        }
        /// <summary>
        /// The DFU status font is 11.25 pt in every language, the same size as the numeral group
        /// font.
        /// </summary>
        protected virtual Font GetFont_MTools_Hub_DFUStatus()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 11.25f);

                case LANGUAGE.TraditionChinese:
                    return new Font(new FontFamily("Microsoft YaHei"), 11.25f);
            }

            return new Font(new FontFamily("Consolas"), 11.25f);
        }


        protected virtual string GetText_MTools_Hub_Title()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "将MTools作为USB中转器";

                case LANGUAGE.TraditionChinese:
                    return "將MTools作為USB中轉器";
            }

            return "Use MTools as USB Hub";
        }

        /// <summary>
        /// The English caption says Rewrite while the Chinese texts say start update, so the
        /// wording of this label differs between languages.
        /// </summary>
        protected virtual string GetText_MTools_AFIRewrite_Start()
        {
            switch (Language)
            {
                case LANGUAGE.SimpleChinese:
                    return "开始更新";

                case LANGUAGE.TraditionChinese:
                    return "開始更新";
            }

            return "Start Rewrite";
        }
    }
}
