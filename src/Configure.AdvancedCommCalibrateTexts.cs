/*
 * Supplies the captions, messages and fonts for the flash-configuration, calibration and
 * communication screens of Configure, choosing each one from the current Language value. Every
 * member has the same shape: it tests SimpleChinese first, then TraditionChinese, and any other
 * value falls through to English text or to the non-Chinese font family. The members read no state
 * but Language and change nothing, so they can be called in any order, and each result reflects
 * Language at the moment of the call. Because each member is protected virtual, a subclass can
 * override a single caption or font without touching the rest. Font getters build a new Font on
 * every call, and the caller owns it.
 */
using System.Drawing;

namespace Fennovel.BP.SmartBattery
{
    public partial class Configure
    {
        /// <summary>
        /// Font for the flag-bit configuration button. Both Chinese branches return the same family
        /// at 9.75 points, while every other Language gets the second family at 9.00 points.
        /// Switching from English to either Chinese setting therefore enlarges this button's text
        /// by 0.75 pt. A fresh FontFamily and Font are built on each call, so two calls never share
        /// an instance.
        /// </summary>
        protected virtual Font GetFont_FlashFlagBitConfig_Button()
        {
            // The two Chinese tests cannot both match, so their order does not change the result.
            // A LANGUAGE value that neither test names reaches the else branch and gets English
            // sizing rather than an error.
            if (Language == LANGUAGE.SimpleChinese)
            {
                // Font(FontFamily, float) reads the size in points. If the named family is not
                // installed, the FontFamily constructor throws ArgumentException before any Font
                // is created.
                return new Font(new FontFamily("Microsoft YaHei"), 9.75f);
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 9.75f);
            }
            else
            {
                // Fallback for every non-Chinese Language. This branch is the only one in this
                // method that uses 9.00 pt rather than 9.75 pt.
                return new Font(new FontFamily("Consolas"), 9.00f);
            }
        }

        /// <summary>
        /// Tab-control font. All three branches use 9.75 pt, so a change of Language only changes
        /// the family. Tab header widths can still shift, because the two families measure the same
        /// text differently.
        /// </summary>
        protected virtual Font GetFont_Flash_TabControl()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 9.75f);
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 9.75f);
            }
            else
            {
                return new Font(new FontFamily("Consolas"), 9.75f);
            }
        }

        /// <summary>
        /// Caption for the read-from-device button. C# string literals are interned, so repeated
        /// calls with the same Language return the same string reference.
        /// </summary>
        protected virtual string GetText_Flash_ReadFromChip()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                // Reached only when Language equals SimpleChinese. With TraditionChinese, the
                // first test fails and the next branch supplies the traditional-script text.
                return "从芯片读取";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "從芯片讀取";
            }
            else
            {
                return "Read From Chip";
            }
        }

        /// <summary>
        /// Caption for the write-to-device button, the counterpart of GetText_Flash_ReadFromChip.
        /// It uses the same three-way choice.
        /// </summary>
        protected virtual string GetText_Flash_WriteToChip()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "向芯片写入";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "向芯片寫入";
            }
            else
            {
                return "Write To Chip";
            }
        }

        /// <summary>
        /// Caption for the button that starts automatic export. The English branch covers every
        /// Language value other than the two Chinese ones.
        /// </summary>
        protected virtual string GetText_Flash_StartAutoExport()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "开始自动导出";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "開始自動導出";
            }
            else
            {
                return "Start Auto Export";
            }
        }

        /// <summary>
        /// Caption for writing a class. In this member the English text is shorter than the method
        /// name suggests: it omits any mention of the chip.
        /// </summary>
        protected virtual string GetText_Flash_WriteClassToChip()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "写入子类";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "寫入子類";
            }
            else
            {
                return "Write Class";
            }
        }

        /// <summary>
        /// Caption for the button that cancels and closes. The English wording covers both actions
        /// in one label.
        /// </summary>
        protected virtual string GetText_Flash_Quit()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "取消并关闭";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "取消并關閉";
            }
            else
            {
                return "Quit and Close";
            }
        }

        /// <summary>
        /// Tab1 to Tab8 return the captions of eight tabs, one member per tab. Callers pair each
        /// member with its tab by number, so a renumbering must change both sides. For Tab1 the two
        /// Chinese branches return identical text, so this tab reads the same under either Chinese
        /// setting.
        /// </summary>
        protected virtual string GetText_Flash_Tab1()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "一级保护";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "一级保护";
            }
            else
            {
                return "1st Level Safety";
            }
        }

        /// <summary>
        /// As with Tab1, both Chinese branches return the same literal. Only the English branch
        /// differs from them.
        /// </summary>
        protected virtual string GetText_Flash_Tab2()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "二级保护";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "二级保护";
            }
            else
            {
                return "2st Level Safety";
            }
        }

        /// <summary>
        /// Third tab caption. The Chinese branches are identical here, while the English text names
        /// charge control.
        /// </summary>
        protected virtual string GetText_Flash_Tab3()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "充电策略";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "充电策略";
            }
            else
            {
                return "Charge Control";
            }
        }

        /// <summary>
        /// Fourth tab caption. Unlike Tabs 1 to 3, the SimpleChinese and TraditionChinese branches
        /// return different characters here.
        /// </summary>
        protected virtual string GetText_Flash_Tab4()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "系统数据";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "系統數據";
            }
            else
            {
                return "System Data";
            }
        }

        /// <summary>
        /// Fifth tab caption. The Chinese branches differ in script, and every other Language gets
        /// "Configuration".
        /// </summary>
        protected virtual string GetText_Flash_Tab5()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "设置";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "設置";
            }
            else
            {
                return "Configuration";
            }
        }

        /// <summary>
        /// Sixth tab caption. Both Chinese branches return the same two characters, and the English
        /// branch returns "Gas Gauging".
        /// </summary>
        protected virtual string GetText_Flash_Tab6()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "容量";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "容量";
            }
            else
            {
                return "Gas Gauging";
            }
        }

        /// <summary>
        /// Seventh tab caption. The Chinese variants differ by one character, following the
        /// simplified and traditional script split.
        /// </summary>
        protected virtual string GetText_Flash_Tab7()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "校准";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "校準";
            }
            else
            {
                return "Calibration";
            }
        }

        /// <summary>
        /// Eighth tab caption. The Chinese branches are identical, so only English versus Chinese
        /// changes the visible text.
        /// </summary>
        protected virtual string GetText_Flash_Tab8()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "安全";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "安全";
            }
            else
            {
                return "Security";
            }
        }
        /// <summary>
        /// Title text for the file-selection prompt used when saving an export. It is a plain
        /// string, so it can be passed as-is to a dialog's Title property.
        /// </summary>
        protected virtual string GetText_Register_StartExportFile_Diag()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "请选择要保存的文件";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "請選擇要保存的文件";
            }
            else
            {
                return "Please Select a Export file";
            }
        }

        /// <summary>
        /// Group-box font for the calibration screen. Every branch uses 11 pt, so only the family
        /// changes with Language.
        /// </summary>
        protected virtual Font GetFont_Calibrate_GroupBox()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 11f);
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 11f);
            }
            else
            {
                return new Font(new FontFamily("Consolas"), 11f);
            }
        }

        /// <summary>
        /// Hint font for the calibration screen. The Chinese branches use 12.75 pt and the fallback
        /// uses 11 pt, a 1.75 pt gap, so hint text is noticeably larger under Chinese settings.
        /// </summary>
        protected virtual Font GetFont_Calibrate_Hint()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 12.75f);
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 12.75f);
            }
            else
            {
                // The 11 pt fallback here matches GetFont_Calibrate_GroupBox. This makes hints and
                // group titles the same size for non-Chinese languages.
                return new Font(new FontFamily("Consolas"), 11f);
            }
        }

        /// <summary>
        /// Label font for the calibration screen. The Chinese branches return 11 pt and others
        /// return 9 pt, so label height grows by 2 pt when switching to Chinese.
        /// </summary>
        protected virtual Font GetFont_Calibrate_Label()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 11f);
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 11f);
            }
            else
            {
                return new Font(new FontFamily("Consolas"), 9f);
            }
        }

        /// <summary>
        /// Button font for the calibration screen. It is 9 pt everywhere, so only the family varies
        /// with Language.
        /// </summary>
        protected virtual Font GetFont_Calibrate_Button()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 9f);
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 9f);
            }
            else
            {
                return new Font(new FontFamily("Consolas"), 9f);
            }
        }

        /// <summary>
        /// Caption for the calibrate action buttons. Its text matches the Chinese caption of
        /// GetText_Flash_Tab7, so the tab and the button read alike in Chinese.
        /// </summary>
        protected virtual string GetText_Calibrate_Calibrate()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "校准";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "校準";
            }
            else
            {
                return "Calibrate";
            }
        }

        /// <summary>
        /// Title for the board-offset calibration group. The method name is kept as spelled, and
        /// callers must use that spelling.
        /// </summary>
        protected virtual string GetText_Calibrate_BoradOffset()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "板级偏差校准";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "板級偏差校準";
            }
            else
            {
                return "Board Offset Calibrate";
            }
        }

        /// <summary>
        /// Hint shown with the board-offset group. It tells the user that no current may flow, a
        /// condition the calibration step itself depends on.
        /// </summary>
        protected virtual string GetText_Calibrate_BoradOffset_Hint()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "提示: 请保证当前电池无电流流过";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "提示: 請保證當前電池無電流流過";
            }
            else
            {
                // English fallback, which states the no-current condition without any numeric
                // threshold.
                return "Hint: Insure no load current is flowing";
            }
        }

        /// <summary>
        /// Group title for voltage calibration. The three labels that follow name the individual
        /// voltages it covers.
        /// </summary>
        protected virtual string GetText_Calibrate_Voltage()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "电压校准";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "電壓校準";
            }
            else
            {
                return "Voltage Calibration";
            }
        }

        /// <summary>
        /// Label for the first cell's voltage. In all three languages the number 1 is a literal in
        /// the text, not a computed index.
        /// </summary>
        protected virtual string GetText_Calibrate_Voltage_Voltage()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "电芯1电压";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "電芯1電壓";
            }
            else
            {
                return "Cell1 Voltage";
            }
        }
        /// <summary>
        /// Label for the battery-side voltage. It sits beside GetText_Calibrate_PACKVoltage_Voltage
        /// as a separate measurement point.
        /// </summary>
        protected virtual string GetText_Calibrate_BATVoltage_Voltage()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "电池端电压";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "電池端電壓";
            }
            else
            {
                return "BAT Voltage";
            }
        }
        /// <summary>
        /// Label for the pack-side voltage. Both Chinese branches keep the Latin word PACK, so only
        /// the suffix differs from the English text.
        /// </summary>
        protected virtual string GetText_Calibrate_PACKVoltage_Voltage()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "PACK端电压";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "PACK端電壓";
            }
            else
            {
                return "PACK Voltage";
            }
        }
        /// <summary>
        /// Column heading for the measured value. The Chinese branches start with five spaces and
        /// the English one does not, so any trimming or width-based layout sees different lengths
        /// per language.
        /// </summary>
        protected virtual string GetText_Calibrate_Voltage_MeasuredVoltage()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "     测量电压";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "     測量電壓";
            }
            else
            {
                return "Measured Voltage";
            }
        }

        /// <summary>
        /// Column heading for the value the user enters. It has the same five-space prefix in the
        /// Chinese branches only, so it lines up with the measured-voltage heading.
        /// </summary>
        protected virtual string GetText_Calibrate_Voltage_ActualVoltage()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "     输入实际电压";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "     輸入實際電壓";
            }
            else
            {
                return "Enter Actual Voltage";
            }
        }

        /// <summary>
        /// Hint shown for voltage calibration. It asks for a stable cell voltage and no current
        /// flowing, the same two conditions in every language.
        /// </summary>
        protected virtual string GetText_Calibrate_Voltage_Hint()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "提示: 确保电芯电压稳定且无电流流过";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "提示: 確保電芯電壓穩定且無電流流過";
            }
            else
            {
                return "Hint: Insure cell voltage is stable and no load current is flowing";
            }
        }
        /// <summary>
        /// Group title for temperature calibration. The two labels that follow name the external
        /// and internal sensors.
        /// </summary>
        protected virtual string GetText_Calibrate_Temperature()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "温度校准";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "溫度校準";
            }
            else
            {
                return "Temperature Calibration";
            }
        }
        /// <summary>
        /// Label for the external temperature, paired with GetText_Calibrate_Temper1Input_Err,
        /// which reports bad input for the same field.
        /// </summary>
        protected virtual string GetText_Calibrate_Temper1()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "外部温度";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "外部校準";
            }
            else
            {
                return "Ext Temper";
            }
        }
        /// <summary>
        /// Label for the internal temperature, paired with GetText_Calibrate_Temper2Input_Err.
        /// </summary>
        protected virtual string GetText_Calibrate_Temper2()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "内部温度";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "內部校準";
            }
            else
            {
                return "Int Temper";
            }
        }
        /// <summary>
        /// Heading for the measured temperature column. Its Chinese text carries the same
        /// five-space prefix as the voltage headings.
        /// </summary>
        protected virtual string GetText_Calibrate_Temperature_MeasuredTemper()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "     测量温度";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "     測量溫度";
            }
            else
            {
                return "Measured Temper";
            }
        }
        /// <summary>
        /// Heading for the entered temperature column. Only the Chinese branches have the leading
        /// spaces, so its length differs by language.
        /// </summary>
        protected virtual string GetText_Calibrate_Temperature_ActualTemper()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "     输入实际温度";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "     輸入實際溫度";
            }
            else
            {
                return "Enter Actual Temper";
            }
        }


        /// <summary>
        /// Group title for current calibration.
        /// </summary>
        protected virtual string GetText_Calibrate_Current()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "电流校准";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "電流校準";
            }
            else
            {
                return "Current Calibration";
            }
        }
        /// <summary>
        /// Label for the single current reading in the current-calibration group.
        /// </summary>
        protected virtual string GetText_Calibrate_Current_Current()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "电流";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "電流";
            }
            else
            {
                return "Current";
            }
        }
        /// <summary>
        /// Heading for the measured current. It uses the same five-space Chinese prefix pattern as
        /// the voltage and temperature headings.
        /// </summary>
        protected virtual string GetText_Calibrate_Current_MeasuredCurrent()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "     测量电流";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "     測量電流";
            }
            else
            {
                return "Measured Current";
            }
        }

        /// <summary>
        /// Heading for the entered current. Five leading spaces appear in both Chinese branches and
        /// none in English.
        /// </summary>
        protected virtual string GetText_Calibrate_Current_ActualCurrent()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "     输入实际电流";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "     輸入實際電流";
            }
            else
            {
                return "Enter Actual Current";
            }
        }

        /// <summary>
        /// Hint for current calibration. The -1000 mA and 1000 mA figures are fixed text in all
        /// three branches and are not read from any value, so a different calibration current
        /// requires editing all three literals.
        /// </summary>
        protected virtual string GetText_Calibrate_Current_Hint()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "提示: 对电池分别进行-1000mA和1000mA电流校准";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "提示: 對電池分別進行-1000mA和1000mA電流校準";
            }
            else
            {
                // The English text gives the sign of each current: negative for discharge and
                // positive for charge.
                return "Hint: Apply -1000mA discharge current and 1000mA charge current";
            }
        }

        /// <summary>
        /// Message shown after a calibration succeeds. It pairs with
        /// GetText_Calibrate_CalibrateResult_Fail, so a caller picks one of the two based on its
        /// outcome.
        /// </summary>
        protected virtual string GetText_Calibrate_CalibrateResult_OK()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "校准完毕！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "校準完畢！";
            }
            else
            {
                return "Calibrate Success!";
            }
        }

        /// <summary>
        /// Message shown after a calibration fails. Like the success message, it carries no detail
        /// about which step failed.
        /// </summary>
        protected virtual string GetText_Calibrate_CalibrateResult_Fail()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "校准失败！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "校準失敗！";
            }
            else
            {
                return "Calibrate Fail!";
            }
        }

        /// <summary>
        /// Generic voltage-input error. The Cell1 and BatteryVoltage variants below name a specific
        /// field instead.
        /// </summary>
        protected virtual string GetText_Calibrate_VoltageInput_Err()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "电压输入错误！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "電壓輸入錯誤！";
            }
            else
            {
                return "Voltage Calibration Err Input!";
            }
        }

        /// <summary>
        /// Input error for the first cell's voltage. Both Chinese branches embed the Latin token
        /// Cell1 unchanged.
        /// </summary>
        protected virtual string GetText_Calibrate_Cell1VoltageInput_Err()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "Cell1电压输入错误！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "Cell1電壓輸入錯誤！";
            }
            else
            {
                return "Cell1Voltage Calibration Err Input!";
            }
        }

        /// <summary>
        /// Input error for the battery voltage. The Chinese texts keep the English word
        /// BatteryVoltage and follow it with the Chinese word for voltage.
        /// </summary>
        protected virtual string GetText_Calibrate_BatteryVoltageInput_Err()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "BatteryVoltage电压输入错误！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "BatteryVoltage電壓輸入錯誤！";
            }
            else
            {
                return "BatteryVoltage Calibration Err Input!";
            }
        }

        /// <summary>
        /// Input error for the current-calibration entry.
        /// </summary>
        protected virtual string GetText_Calibrate_CurrentInput_Err()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "电流输入错误！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "電流輸入錯誤！";
            }
            else
            {
                return "Current Calibration Err Input!";
            }
        }

        /// <summary>
        /// Input error for the external-temperature entry, matching the field labelled by
        /// GetText_Calibrate_Temper1.
        /// </summary>
        protected virtual string GetText_Calibrate_Temper1Input_Err()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "外部温度输入错误！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "外部溫度輸入錯誤！";
            }
            else
            {
                return "Ext Temper Calibration Err Input!";
            }
        }

        /// <summary>
        /// Input error for the internal-temperature entry, matching the field labelled by
        /// GetText_Calibrate_Temper2.
        /// </summary>
        protected virtual string GetText_Calibrate_Temper2Input_Err()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "内部温度输入错误！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "內部溫度輸入錯誤！";
            }
            else
            {
                return "Int Temper Calibration Err Input!";
            }
        }

        /// <summary>
        /// Tab font for the communication screen. It is 9.75 pt in every branch, the same as
        /// GetFont_Flash_TabControl, so tabs on both screens render at one size.
        /// </summary>
        protected virtual Font GetFont_AndvancedComm_Tab()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 9.75f);
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 9.75f);
            }
            else
            {
                return new Font(new FontFamily("Consolas"), 9.75f);
            }
        }
        /// <summary>
        /// Group-box font for the communication screen. It is 11 pt in every branch, the same as
        /// the calibration group boxes.
        /// </summary>
        protected virtual Font GetFont_AndvancedComm_GroupBox()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 11f);
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 11f);
            }
            else
            {
                return new Font(new FontFamily("Consolas"), 11f);
            }
        }

        /// <summary>
        /// Label font for the communication screen. It is 9 pt in all branches; unlike
        /// GetFont_Calibrate_Label, it does not enlarge under Chinese.
        /// </summary>
        protected virtual Font GetFont_AndvancedComm_Label()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 9f);
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 9f);
            }
            else
            {
                return new Font(new FontFamily("Consolas"), 9f);
            }
        }

        /// <summary>
        /// Button font for the communication screen. It is 9 pt everywhere and matches
        /// GetFont_Calibrate_Button.
        /// </summary>
        protected virtual Font GetFont_AndvancedComm_Button()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 9f);
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 9f);
            }
            else
            {
                return new Font(new FontFamily("Consolas"), 9f);
            }
        }

        /// <summary>
        /// Result font. At 12 pt in all branches it is the largest of the communication-screen
        /// fonts, so the result line stands out from the 9 pt labels.
        /// </summary>
        protected virtual Font GetFont_AndvancedComm_Result()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 12f);
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return new Font(new FontFamily("Microsoft YaHei"), 12f);
            }
            else
            {
                return new Font(new FontFamily("Consolas"), 12f);
            }
        }

        /// <summary>
        /// First tab caption on the communication screen.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "通讯";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "通訊";
            }
            else
            {
                return "Communicator";
            }
        }

        /// <summary>
        /// Second tab caption. All three branches return the same text with a leading space, so the
        /// result does not depend on Language.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab2()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return " SHA";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return " SHA";
            }
            else
            {
                return " SHA";
            }
        }
        /// <summary>
        /// Prefix for the result line. English ends with a colon and a space, while the Chinese
        /// texts end with a full-width colon and no space, so a value appended directly is spaced
        /// correctly in each script.
        /// </summary>
        protected virtual string GetText_AndvancedComm_LabelResult()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "结果：";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "結果：";
            }
            else
            {
                return "Result: ";
            }
        }
        /// <summary>
        /// Caption for the byte read/write group.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_RWByte()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "读/写单字节";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "讀/寫單字節";
            }
            else
            {
                return "R/W Byte";
            }
        }
        /// <summary>
        /// Caption for the word read/write group. It pairs with the byte group, and the Chinese
        /// texts differ only in the count character.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_RWWord()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "读/写双字节";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "讀/寫雙字節";
            }
            else
            {
                return "R/W Word";
            }
        }
        /// <summary>
        /// Caption for the buffer read group. It has no write counterpart in this group; writes use
        /// GetText_AndvancedComm_Tab1_WriteBuffer.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_ReadBuffer()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "读多字节";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "讀多字節";
            }
            else
            {
                return "Read Buffer";
            }
        }
        /// <summary>
        /// Caption for the buffer write group.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_WriteBuffer()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "写多字节";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "寫多字節";
            }
            else
            {
                return "Write Buffer";
            }
        }
        /// <summary>
        /// Label for the command field. The text tells the user to enter hexadecimal, but that is
        /// only wording, and parsing happens wherever the field is read.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_Command()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "指令（十六进制）";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "指令（十六進制）";
            }
            else
            {
                return "Command(hex)";
            }
        }
        /// <summary>
        /// Label for the byte field, also marked as hexadecimal in every language.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_Byte()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "单字节（十六进制）";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "單字節（十六進制）";
            }
            else
            {
                return "Byte(hex)";
            }
        }
        /// <summary>
        /// Label for the word field, marked as hexadecimal.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_Word()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "双字节（十六进制）";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "雙字節（十六進制）";
            }
            else
            {
                return "Word(hex)";
            }
        }
        /// <summary>
        /// Label for the length field. It is the only entry label here marked decimal rather than
        /// hexadecimal, so users type its value in a different base from the others.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_Length()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "长度（十进制）";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "長度（十進制）";
            }
            else
            {
                return "Length(Dec)";
            }
        }
        /// <summary>
        /// Label for the buffer field, marked as hexadecimal.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_Buffer()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "数组（十六进制）";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "數組（十六進制）";
            }
            else
            {
                return "Buffer(Hex)";
            }
        }
        /// <summary>
        /// Shared caption for read buttons. One member serves every read button on the tab, so
        /// changing it changes them all.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_Read()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "读取";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "讀取";
            }
            else
            {
                return "Read";
            }
        }
        /// <summary>
        /// Shared caption for write buttons, with the same reuse as the read caption.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_Write()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "写入";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "寫入";
            }
            else
            {
                return "Write";
            }
        }
        /// <summary>
        /// Group title for SWI operations. Both Chinese branches return identical text that keeps
        /// the Latin token SWI.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_SWIOperation()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "SWI操作";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "SWI操作";
            }
            else
            {
                return "SWI Operation";
            }
        }
        /// <summary>
        /// Caption for the SWI enable button. Its result messages come from the two SWIEnable_Click
        /// members further down.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_SWIEnable()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "使能SWI";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "使能SWI";
            }
            else
            {
                return "SWI Enable";
            }
        }
        /// <summary>
        /// Caption for the SWI disable button. The Chinese branches are identical.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_SWIDisable()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "禁用SWI";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "禁用SWI";
            }
            else
            {
                return "SWI Disable";
            }
        }
        /// <summary>
        /// Caption for enabling parasite detection. Both Chinese branches return the same
        /// simplified-script text.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_ParasiteEnable()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "使能寄生检测";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "使能寄生检测";
            }
            else
            {
                return "Parasite Enable";
            }
        }
        /// <summary>
        /// Caption for disabling parasite detection. Its Chinese branches are identical, as with
        /// the enable caption.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_ParasiteDisable()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "禁止寄生检测";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "禁止寄生检测";
            }
            else
            {
                return "Parasite Disable";
            }
        }
        /// <summary>
        /// Error text for a bad TWI address. The English wording uses the token TWIADR.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_TWIADR_Err()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "TWI地址错误！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "TWI地址錯誤！";
            }
            else
            {
                return "TWIADR wrong!";
            }
        }
        /// <summary>
        /// From here on, the members give per-button result messages. Each button has a
        /// command-input error, optional data or length errors, a success text and a failure text.
        /// This one reports a bad command entry for a byte read.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_BYTE_Read_Click_Err()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "读单字节指令输入错误！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "讀單字節指令輸入錯誤！";
            }
            else
            {
                return "Read BYTE CMD input wrong!";
            }
        }
        /// <summary>
        /// Success message for a byte read.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_BYTE_Read_Click_OK()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "读单字节成功！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "讀單字節成功！";
            }
            else
            {
                return "Read BYTE Success!";
            }
        }
        /// <summary>
        /// Failure message for a byte read. It differs from the input error above: this one is for
        /// a failed operation, not bad input.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_BYTE_Read_Click_Fail()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "读单字节失败！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "讀單字節失敗！";
            }
            else
            {
                return "Read BYTE Fail!";
            }
        }
        /// <summary>
        /// Byte write has two separate input errors. This one covers the command field, and the
        /// next covers the data field.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_BYTE_Write_Click_CMDErr()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "写单字节指令输入错误！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "寫單字節指令輸入錯誤！";
            }
            else
            {
                return "Write BYTE CMD input wrong!";
            }
        }
        /// <summary>
        /// Input error for the data field of a byte write.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_BYTE_Write_Click_DATErr()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "写单字节数据输入错误！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "寫單字節數據輸入錯誤！";
            }
            else
            {
                return "Write BYTE Data input wrong!";
            }
        }
        /// <summary>
        /// Success message for a byte write.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_BYTE_Write_Click_OK()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "写单字节成功！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "寫單字節成功！";
            }
            else
            {
                return "Write BYTE Success!";
            }
        }
        /// <summary>
        /// Failure message for a byte write.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_BYTE_Write_Click_Fail()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "写单字节失败！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "寫單字節失敗！";
            }
            else
            {
                return "Write BYTE Fail!";
            }
        }
        /// <summary>
        /// The word messages mirror the byte set one for one, with the count word changed. This is
        /// the command-input error for a word read.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_WORD_Read_Click_Err()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "读双字节指令输入错误！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "讀雙字節指令輸入錯誤！";
            }
            else
            {
                return "Read WORD CMD input wrong!";
            }
        }
        /// <summary>
        /// Success message for a word read.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_WORD_Read_Click_OK()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "读双字节成功！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "讀雙字節成功！";
            }
            else
            {
                return "Read WORD Success!";
            }
        }
        /// <summary>
        /// Failure message for a word read.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_WORD_Read_Click_Fail()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "读双字节失败！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "讀雙字節失敗！";
            }
            else
            {
                return "Read WORD Fail!";
            }
        }
        /// <summary>
        /// Command-input error for a word write.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_WORD_Write_Click_CMDErr()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "写双字节指令输入错误！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "寫雙字節指令輸入錯誤！";
            }
            else
            {
                return "Write WORD CMD input wrong!";
            }
        }
        /// <summary>
        /// Data-input error for a word write.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_WORD_Write_Click_DATErr()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "写双字节数据输入错误！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "寫雙字節數據輸入錯誤！";
            }
            else
            {
                return "Write WORD Data input wrong!";
            }
        }
        /// <summary>
        /// Success message for a word write.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_WORD_Write_Click_OK()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "写双字节成功！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "寫雙字節成功！";
            }
            else
            {
                return "Write WORD Success!";
            }
        }
        /// <summary>
        /// Failure message for a word write.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_WORD_Write_Click_Fail()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "写双字节失败！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "寫雙字節失敗！";
            }
            else
            {
                return "Write WORD Fail!";
            }
        }
        /// <summary>
        /// Command-input error for a buffer read.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_Buffer_Read_Click_CMDErr()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "读多字节指令输入错误！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "讀多字節指令輸入錯誤！";
            }
            else
            {
                return "Read Buffer CMD input wrong!";
            }
        }
        /// <summary>
        /// Length error for a buffer read. The bounds 0 and 36 are fixed text in all three
        /// branches, so a change to the limit enforced elsewhere must also be made in these three
        /// strings.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_Buffer_Read_Click_LenErr()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "读多字节的长度应介于0~36之间！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "讀多字節的長度應介於0~36之間！";
            }
            else
            {
                return "Read Buffer Length sould between 0 ~ 36!";
            }
        }
        /// <summary>
        /// Success message for a buffer read.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_Buffer_Read_Click_OK()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "读多字节成功！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "讀多字節成功！";
            }
            else
            {
                return "Read Buffer Success!";
            }
        }
        /// <summary>
        /// Failure message for a buffer read.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_Buffer_Read_Click_Fail()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "读多字节失败！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "讀多字節失敗！";
            }
            else
            {
                return "Read Buffer Fail!";
            }
        }
        /// <summary>
        /// Command-input error for a buffer write.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_Buffer_Write_Click_CMDErr()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "写多字节指令输入错误！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "寫多字節指令輸入錯誤！";
            }
            else
            {
                return "Write Buffer CMD input wrong!";
            }
        }
        /// <summary>
        /// Length error for a buffer write. It states the same fixed 0 to 36 range as the read
        /// message.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_Buffer_Write_Click_LenErr()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "写多字节的长度应介于0~36之间！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "寫多字節的長度應介於0~36之間！";
            }
            else
            {
                return "Write Buffer Length sould between 0 ~ 36!";
            }
        }
        /// <summary>
        /// Data-input error for a buffer write. Buffer write is the only operation here with
        /// command, length and data errors.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_Buffer_Write_Click_DATErr()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "写多字节数据输入错误！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "寫多字節數據輸入錯誤！";
            }
            else
            {
                return "Write Buffer Input Err!";
            }
        }
        /// <summary>
        /// Success message for a buffer write.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_Buffer_Write_Click_OK()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "写多字节成功！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "寫多字節成功！";
            }
            else
            {
                return "Write Buffer Success!";
            }
        }
        /// <summary>
        /// Failure message for a buffer write.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_Buffer_Write_Click_Fail()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "写多字节失败！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "寫多字節失敗！";
            }
            else
            {
                return "Write Buffer Fail!";
            }
        }
        /// <summary>
        /// Success message after enabling SWI. Both Chinese branches return identical text.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_SWIEnable_Click_OK()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "使能SWI成功！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "使能SWI成功！";
            }
            else
            {
                return "Enable SWI Success!";
            }
        }
        /// <summary>
        /// Failure message after enabling SWI. In this member the Chinese branches differ only in
        /// the final word for failure.
        /// </summary>
        protected virtual string GetText_AndvancedComm_Tab1_button_SWIEnable_Click_Fail()
        {
            if (Language == LANGUAGE.SimpleChinese)
            {
                return "使能SWI失败！";
            }
            else if (Language == LANGUAGE.TraditionChinese)
            {
                return "使能SWI失敗！";
            }
            else
            {
                return "Enable SWI Fail!";
            }
        }
    }
}
