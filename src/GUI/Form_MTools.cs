/*
 * Backs a borderless tabbed tools window: the code builds number-base and ASCII/HEX converters, a
 * 40-byte checksum and CRC8 calculator, and hosts seven sub-forms, each embedded in its own tab
 * panel. The constructor first removes tabs that configuration marks hidden, then registers the
 * form in the static dict under key 0, applies texts and fonts, and creates the sub-forms. Each
 * sub-form's UpdateLanguage is queued, so a later call to UpdateLanguage refreshes them after this
 * form's own labels. Conversions run only on Enter key presses or button clicks, and they mark bad
 * input by turning its box red.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.GUI
{
    internal partial class Form_MTools : Form
    {
        /// <summary>
        /// color_Normal restores a box after a good parse; color_Err marks the input that failed.
        /// </summary>
        readonly Color color_Normal, color_Err;

        /// <summary>
        /// Static registry shared by HideAll and GetSelectForm; it is created on first construction
        /// and filled with this instance under key 0.
        /// </summary>
        private static Dictionary<int, Form_MTools> dict;
        public static Form_MTools GetSelectForm(int channelIndex) => dict.ValueByKey(0);

        /// <summary>
        /// Maps each tab page to its configured visibility; the constructor removes pages mapped to
        /// false from the tab control.
        /// </summary>
        readonly Dictionary<TabPage, bool> dict_Visible;
        private Form_SmartToolsAFI form_AFIRewrite;
        private Form_ConfigAFI form_ConfigAFI;
        private SubForm.Form_AFIConvert form_AFIConvert;
        private Form_MToolsAFI form_MToolsAFI;
        private Form_MToolsFactory form_MToolsFactory;
        private Form_MToolsIAP form_MToolsIAP;
        private Form_MToolsHub form_MToolsHub;
        /// <summary>
        /// Holds the last value given to IsMToolsEnabled so that repeated sets can be skipped.
        /// </summary>
        readonly Utility.Enabler mToolsEnabler = new Utility.Enabler(true);
        /// <summary>
        /// Each sub-form's UpdateLanguage, run in creation order at the end of UpdateLanguage.
        /// </summary>
        List<Action> actionUpdateLanguage;

        public Form_MTools()
        {
            InitializeComponent();
            dict_Visible = new Dictionary<TabPage, bool>()
            {
                [tabPage_Numeral] = Configure.GUI.Visible.MTools.Numerical,
                [tabPage_Checksum] = Configure.GUI.Visible.MTools.Checksum,
                [tabPage_AFIRewrite] = Configure.GUI.Visible.MTools.AFIRewrite,
                [tabPage_ConfigAFI] = Configure.GUI.Visible.MTools.ConfigAFI,
                [tabPage_ConvertAFI] = Configure.GUI.Visible.MTools.ConvertAFI,
                [tabPage_MToolsHub] = Configure.GUI.Visible.MTools.MToolsHub,
                [tabPage_MToolsAFI] = Configure.GUI.Visible.MTools.MToolsAFI,
                [tabPage_MToolsFactory] = Configure.GUI.Visible.MTools.MToolsFactory,
                [tabPage_MToolsIAP] = Configure.GUI.Visible.MTools.MToolsIAP,
            };
            {
                // Every page, hidden or not, gets a white background before any page is removed,
                // matching the white passed to the sub-forms.
                Color backColor = Color.White;
                foreach (TabPage page in tabControl1.TabPages)
                {
                    page.BackColor = backColor;
                }
            }
            // Only the tab control loses the page; dict_Visible itself is not changed, so its keys
            // can be enumerated while removing.
            foreach (var item in dict_Visible.Keys)
            {
                if (dict_Visible[item] == false)
                    tabControl1.TabPages.Remove(item);
            }

            // Must run after InitializeComponent, because it reads the 40 byte text boxes.
            CRC_Initial();
            color_Normal = Color.FromKnownColor(KnownColor.Control);
            color_Err = Color.Red;

            if (dict == null)
                dict = new Dictionary<int, Form_MTools>();
            // Dictionary.Add throws on a duplicate key, so constructing a second instance fails
            // here once key 0 is taken.
            dict.Add(0, this);
            // At this point actionUpdateLanguage is still null, so the null-conditional ForEach in
            // UpdateLanguage skips the sub-forms; each sub-form is built afterwards and sets up
            // its own texts.
            UpdateLanguage();
            actionUpdateLanguage = new List<Action>();
            var backColor1 = Color.White;
            // TopLevel must be false before Parent is assigned, because WinForms refuses to add a
            // top-level form as a child control; object initializers apply the properties in the
            // written order.
            form_ConfigAFI = new Form_ConfigAFI(backColor1)
            {
                TopLevel = false,
                Parent = panel_ConfigAFI,
                Dock = DockStyle.Fill,
                Visible = true
            };
            actionUpdateLanguage.Add(form_ConfigAFI.UpdateLanguage);
            form_AFIConvert = new SubForm.Form_AFIConvert(backColor1, false)
            {
                TopLevel = false,
                Parent = panel_ConvertAFI,
                Dock = DockStyle.Fill,
                Visible = true
            };
            actionUpdateLanguage.Add(form_AFIConvert.UpdateLanguage);

            // Unlike the other sub-forms, this one receives Color.White directly and a true flag;
            // it also gets the USB enable list through SetSmartToolsUSBEnabled.
            form_AFIRewrite = new Form_SmartToolsAFI(Color.White, true)
            {
                TopLevel = false,
                Parent = panel_AFIRewrite,
                Dock = DockStyle.Fill,
                Visible = true
            };
            actionUpdateLanguage.Add(form_AFIRewrite.UpdateLanguage);

            form_MToolsAFI = new Form_MToolsAFI(Color.White)
            {
                TopLevel = false,
                Parent = panel_MToolsAFI,
                Dock = DockStyle.Fill,
                Visible = true
            };
            actionUpdateLanguage.Add(form_MToolsAFI.UpdateLanguage);

            form_MToolsFactory = new Form_MToolsFactory(backColor1)
            {
                TopLevel = false,
                Parent = panel_MToolsFactory,
                Dock = DockStyle.Fill,
                Visible = true
            };
            actionUpdateLanguage.Add(form_MToolsFactory.UpdateLanguage);

            form_MToolsIAP = new Form_MToolsIAP(backColor1)
            {
                TopLevel = false,
                Parent = panel_MToolsIAP,
                Dock = DockStyle.Fill,
                Visible = true
            };
            actionUpdateLanguage.Add(form_MToolsIAP.UpdateLanguage);

            form_MToolsHub = new Form_MToolsHub(backColor1)
            {
                TopLevel = false,
                Parent = panel_MToolsHub,
                Dock = DockStyle.Fill,
                Visible = true
            };
            actionUpdateLanguage.Add(form_MToolsHub.UpdateLanguage);

            // The Numeral page may have been removed as hidden, so it is selected only if it is
            // still in the tab control.
            if (tabControl1.Contains(tabPage_Numeral))
                tabControl1.SelectedTab = tabPage_Numeral;
        }

        public void SetSmartToolsUSBEnabled(List<Action<bool>> usbList)
        {
            // Passes the caller's callback list straight to the embedded AFI rewrite form.
            form_AFIRewrite?.SetGUIEnabledList(usbList);
        }
        public void UpdateLanguage()
        {
            // Only seven tab captions are set from configuration; the AFI Rewrite and Convert AFI
            // tabs keep their designer captions.
            tabControl1.SetFont(Configure.TextFont.MTools.TabControl);
            tabPage_Numeral.SetText(Configure.Text.MTools.Tab1);
            tabPage_Checksum.SetText(Configure.Text.MTools.Tab2);
            tabPage_ConfigAFI.SetText(Configure.Text.MTools.Tab3);
            tabPage_MToolsHub.SetText(Configure.Text.MTools.Tab4);
            tabPage_MToolsAFI.SetText(Configure.Text.MTools.Tab5);
            tabPage_MToolsFactory.SetText(Configure.Text.MTools.Tab6);
            tabPage_MToolsIAP.SetText(Configure.Text.MTools.Tab7);


            groupBox_Numercal_HexBinDec.SetText(Configure.Text.MTools.Numeral.RegionHexBinDec);
            groupBox_Numercal_HexBinDec.SetFont(Configure.TextFont.MTools.Numeral.GroupBox);
            label_input_bin.SetText(Configure.Text.MTools.Numeral.Input.Bin);
            label_input_bin.SetFont(Configure.TextFont.MTools.Numeral.Label);
            label_input_dec.SetText(Configure.Text.MTools.Numeral.Input.Dec);
            label_input_dec.SetFont(Configure.TextFont.MTools.Numeral.Label);
            label_input_hex.SetText(Configure.Text.MTools.Numeral.Input.Hex);
            label_input_hex.SetFont(Configure.TextFont.MTools.Numeral.Label);
            label_to_bin1.SetText(Configure.Text.MTools.Numeral.Output.Bin);
            label_to_bin1.SetFont(Configure.TextFont.MTools.Numeral.Label);
            label_to_bin2.SetText(Configure.Text.MTools.Numeral.Output.Bin);
            label_to_bin2.SetFont(Configure.TextFont.MTools.Numeral.Label);
            label_to_dec1.SetText(Configure.Text.MTools.Numeral.Output.Dec);
            label_to_dec1.SetFont(Configure.TextFont.MTools.Numeral.Label);
            label_to_dec2.SetText(Configure.Text.MTools.Numeral.Output.Dec);
            label_to_dec2.SetFont(Configure.TextFont.MTools.Numeral.Label);
            label_to_hex1.SetText(Configure.Text.MTools.Numeral.Output.Hex);
            label_to_hex1.SetFont(Configure.TextFont.MTools.Numeral.Label);
            label_to_hex2.SetText(Configure.Text.MTools.Numeral.Output.Hex);
            label_to_hex2.SetFont(Configure.TextFont.MTools.Numeral.Label);
            button_ClrAll.SetText(Configure.Text.MTools.Numeral.ClearAll);
            button_ClrAll.SetFont(Configure.TextFont.MTools.Numeral.Button);

            label_ChecksumTitle.SetText(Configure.Text.MTools.Checksum.Title);
            label_ChecksumTitle.SetFont(Configure.TextFont.MTools.Checksum.Title);
            button_CRCCLR.SetText(Configure.Text.MTools.Checksum.ClearAll);
            button_CRCCLR.SetFont(Configure.TextFont.MTools.Checksum.Button);
            // Runs last so that sub-forms refresh after this form; it is a no-op during the first
            // call from the constructor.
            actionUpdateLanguage?.ForEach(action => action.Invoke());
        }
        public bool IsMToolsEnabled
        {
            get => mToolsEnabler.IsEnabled;
            set
            {
                // Sub-forms are touched only when IsEnabledChanged reports true for the new value.
                if (mToolsEnabler.IsEnabledChanged(value) == false)
                    return;
                form_MToolsAFI.IsEnabled = value;
                form_MToolsFactory.IsEnabled = value;
                // The IAP form is switched through the standard Control.Enabled property, while
                // the other three sub-forms use their own IsEnabled.
                form_MToolsIAP.Enabled = value;
                form_MToolsHub.IsEnabled = value;
            }
        }
        public static void HideAll() => FormExtend.HideAll(dict);

        /// <summary>
        /// Static, so it is shared by all instances; CRC_Initial appends to it, and lookups index
        /// it by position on the assumption that entry n holds BYTEn's box.
        /// </summary>
        static List<CRC_EditBox> CRC_Input = new List<CRC_EditBox>();
        /// <summary>
        /// Pairs a byte position with its text box so that the sender of a key event can be mapped
        /// back to a position.
        /// </summary>
        private struct CRC_EditBox
        {
            public int Index;
            public TextBox textbox;
            public CRC_EditBox(int Index, TextBox textbox)
            {
                this.Index = Index;
                this.textbox = textbox;
            }
        }
        /// <summary>
        /// Registers the 40 boxes in order BYTE0..BYTE39, so list position equals Index, which the
        /// checksum code relies on when it reads CRC_Input[i].
        /// </summary>
        private void CRC_Initial()
        {
            #region ADD CRC Control
            CRC_Input.Add(new CRC_EditBox(0 , textBox_CRC0 ));
            CRC_Input.Add(new CRC_EditBox(1 , textBox_CRC1 ));
            CRC_Input.Add(new CRC_EditBox(2 , textBox_CRC2 ));
            CRC_Input.Add(new CRC_EditBox(3 , textBox_CRC3 ));
            CRC_Input.Add(new CRC_EditBox(4 , textBox_CRC4 ));
            CRC_Input.Add(new CRC_EditBox(5 , textBox_CRC5 ));
            CRC_Input.Add(new CRC_EditBox(6 , textBox_CRC6 ));
            CRC_Input.Add(new CRC_EditBox(7 , textBox_CRC7 ));
            CRC_Input.Add(new CRC_EditBox(8 , textBox_CRC8 ));
            CRC_Input.Add(new CRC_EditBox(9 , textBox_CRC9 ));
            CRC_Input.Add(new CRC_EditBox(10, textBox_CRC10));
            CRC_Input.Add(new CRC_EditBox(11, textBox_CRC11));
            CRC_Input.Add(new CRC_EditBox(12, textBox_CRC12));
            CRC_Input.Add(new CRC_EditBox(13, textBox_CRC13));
            CRC_Input.Add(new CRC_EditBox(14, textBox_CRC14));
            CRC_Input.Add(new CRC_EditBox(15, textBox_CRC15));
            CRC_Input.Add(new CRC_EditBox(16, textBox_CRC16));
            CRC_Input.Add(new CRC_EditBox(17, textBox_CRC17));
            CRC_Input.Add(new CRC_EditBox(18, textBox_CRC18));
            CRC_Input.Add(new CRC_EditBox(19, textBox_CRC19));
            CRC_Input.Add(new CRC_EditBox(20, textBox_CRC20));
            CRC_Input.Add(new CRC_EditBox(21, textBox_CRC21));
            CRC_Input.Add(new CRC_EditBox(22, textBox_CRC22));
            CRC_Input.Add(new CRC_EditBox(23, textBox_CRC23));
            CRC_Input.Add(new CRC_EditBox(24, textBox_CRC24));
            CRC_Input.Add(new CRC_EditBox(25, textBox_CRC25));
            CRC_Input.Add(new CRC_EditBox(26, textBox_CRC26));
            CRC_Input.Add(new CRC_EditBox(27, textBox_CRC27));
            CRC_Input.Add(new CRC_EditBox(28, textBox_CRC28));
            CRC_Input.Add(new CRC_EditBox(29, textBox_CRC29));
            CRC_Input.Add(new CRC_EditBox(30, textBox_CRC30));
            CRC_Input.Add(new CRC_EditBox(31, textBox_CRC31));
            CRC_Input.Add(new CRC_EditBox(32, textBox_CRC32));
            CRC_Input.Add(new CRC_EditBox(33, textBox_CRC33));
            CRC_Input.Add(new CRC_EditBox(34, textBox_CRC34));
            CRC_Input.Add(new CRC_EditBox(35, textBox_CRC35));
            CRC_Input.Add(new CRC_EditBox(36, textBox_CRC36));
            CRC_Input.Add(new CRC_EditBox(37, textBox_CRC37));
            CRC_Input.Add(new CRC_EditBox(38, textBox_CRC38));
            CRC_Input.Add(new CRC_EditBox(39, textBox_CRC39));
            #endregion
        }
        /// <summary>
        /// Shared KeyDown handler for all 40 byte boxes; the calculation runs only on Enter, not on
        /// each edit.
        /// </summary>
        private void textBox_CRC39_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode==Keys.Enter)
            {
                textBox_CRCX_TextChanged(sender, e);
            }
        }
        /// <summary>
        /// Spreads the sender's text across boxes from its position onward, then folds the boxes
        /// from BYTE0 up to the first empty one into two results: 0xFF minus the wrapping byte sum,
        /// and a chained Utility.CRC8.Cal value seeded with 0.
        /// </summary>
        private void textBox_CRCX_TextChanged(object sender, EventArgs e)
        {
            // i defaults to 0, so a sender that is not in CRC_Input is treated as BYTE0.
            int i = 0; string data; byte CRCCode;
            foreach (var item in CRC_Input)
            {
                if (sender==item.textbox)
                {
                    i = item.Index;
                    break;
                }
            }
            // Commas and any run of whitespace become single spaces, so pasting "01, 02 03" into
            // BYTE5 gives 01 in BYTE5, 02 in BYTE6 and 03 in BYTE7.
            data = CRC_Input[i].textbox.Text.Replace(',', ' ');
            string text = Regex.Replace(data, @"\s+", " ");
            var spText = text.Split(' ');
            for (int j = 0; j < spText.Length; j++)
            {
                // Tokens past BYTE39 are dropped.
                if (i + j >= CRC_Input.Count) { break; }
                CRC_Input[i + j].textbox.Text = spText[j];
            }

            CRCCode = 0x00;
            try
            {
                // "0x" is removed after lowering the case, so "0X1F" and "1f" both parse as 0x1F.
                data = CRC_Input[0].textbox.Text.ToLower().Replace("0x", "");
                // An empty BYTE0 ends the calculation and leaves both result boxes unchanged.
                if (data == "") return;    // 为空則返回
                // byte.Parse throws a FormatException on a non-hex token and an OverflowException
                // above FF; both are caught below.
                byte temp = byte.Parse(data, NumberStyles.HexNumber);
                // Byte compound addition wraps modulo 256, for example 0xF0 + 0x20 gives 0x10.
                CRCCode += (temp);
                byte CRCCode2 = Utility.CRC8.Cal(0, temp);
                for (i = 1; i < CRC_Input.Count; i++)
                {
                    data = CRC_Input[i].textbox.Text.ToLower().Replace("0x", "");
                    // The first empty box ends the input, so later boxes are ignored even if they
                    // hold text.
                    if (data == "") { break; }
                    temp = byte.Parse(data, NumberStyles.HexNumber);
                    CRC_Input[i].textbox.BackColor = color_Normal;
                    CRCCode += temp;
                    CRCCode2 = Utility.CRC8.Cal(CRCCode2, temp);
                }
                // Example: bytes 0x10 and 0x20 sum to 0x30, and 0xFF - 0x30 displays as 0xCF.
                CRCCode = (byte)(0xFF - CRCCode);
                textBox_CheckSum.Text = "0x" + CRCCode.ToString("X2");
                textBox_CRCResult.Text = "0x" + CRCCode2.ToString("X2");

                // On success i is the first unused position, so every box from there up to BYTE39
                // loses any earlier red marking.
                for (int j = i; j < CRC_Input.Count; j++)
                    CRC_Input[j].textbox.BackColor = color_Normal;
            }
            catch (Exception x)
            {
                // For a failure in the loop, i is the index of the failing box, so that box turns
                // red before the message is shown.
                CRC_Input[i].textbox.BackColor = color_Err;
                MessageBox.Show(x.Message);
            }
        }
        /// <summary>
        /// Only the inputs are cleared; the checksum and CRC8 results keep their last values.
        /// </summary>
        private void button_CRCCLR_MouseClick(object sender, EventArgs e)
        {
            foreach (var item in CRC_Input)
            {
                item.textbox.Text = "";
            }
        }

        /// <summary>
        /// 可將數值轉成10,16,2進位，並可10,2,16互轉
        /// </summary>
        private void textBox_Dec2Dec_KeyDown(object sender, KeyEventArgs e)
        {
            // Shared by the dec, hex and bin input boxes; Enter in any one of them reconverts all
            // three rows.
            if (e.KeyCode == Keys.Enter)
            {
                // dec to hex.bin
                double value_temp = 0;
                // The input is parsed as a double and truncated toward zero, so "12.7" gives 0xc
                // and 0b1100; Convert.ToString prints lowercase hex, and negative values appear as
                // 64-bit two's complement.
                if (double.TryParse(textBox_Dec2Dec.Text, out value_temp))
                {
                    textBox_Dec2Dec.BackColor = color_Normal;
                    long value = (long)value_temp;
                    textBox_Dec2Hex.Text = "0x" + Convert.ToString(value, 16);
                    textBox_Dec2Bin.Text = "0b" + Convert.ToString(value, 2);
                }
                else
                {
                    textBox_Dec2Dec.BackColor = color_Err;
                    // Output boxes are reset to their bare prefixes, matching the designer
                    // defaults and button_ClrAll.
                    textBox_Dec2Hex.Text = "0x";
                    textBox_Dec2Bin.Text = "0b";
                }
                // hex to dec.bin
                long v = 0;
                string d = textBox_Hex2Hex.Text.ToLower();
                // Replace removes every "0x", not only a leading one, before the hex parse.
                if (d.IndexOf("0x") != -1) d = d.Replace("0x", "");                
                // NumberStyles.HexNumber accepts hex digits only, so "ff" gives 255 and
                // 0b11111111, while an empty or prefix-only box fails and turns red.
                if (long.TryParse(d, NumberStyles.HexNumber, null, out v))
                {
                    textBox_Hex2Hex.BackColor = color_Normal;
                    textBox_Hex2Dec.Text = Convert.ToString(v, 10);
                    textBox_Hex2Bin.Text = "0b" + Convert.ToString(v, 2);
                }
                else
                {
                    textBox_Hex2Hex.BackColor = color_Err;
                    textBox_Hex2Dec.Text = "";
                    textBox_Hex2Bin.Text = "0b";
                }
                // bin to hex.dec
                string b = textBox_Bin2Bin.Text.ToLower();
                bool action_success = false;
                if (b.IndexOf("0b") != -1) b = b.Replace("0b", "");
                try
                {
                    // Base-2 parse into a 64-bit value; bad digits, empty input and overflow all
                    // surface as one of the three caught exception types.
                    v = Convert.ToInt64(b, 2);
                    textBox_Bin2Bin.BackColor = color_Normal;
                    textBox_Bin2Hex.Text = "0x" + Convert.ToString(v, 16);
                    textBox_Bin2Dec.Text = Convert.ToString(v, 10);
                    action_success = true;
                }
                catch (ArgumentException)
                {
                    action_success = false;
                }
                catch (FormatException)
                {
                    action_success = false;
                }
                catch (OverflowException)
                {
                    action_success = false;
                }
                finally
                {
                    // The finally block handles every failure path in one place, using the flag
                    // that is set only after all outputs were written.
                    if (action_success == false)
                    {
                        textBox_Bin2Bin.BackColor = color_Err;
                        textBox_Bin2Hex.Text = "0x";
                        textBox_Bin2Dec.Text = "";
                    }
                }
            }
        }
        private void button_ASCII2HEX_Click(object sender, EventArgs e)
        {
            // Encoding.ASCII replaces characters outside 0x00-0x7F with '?', so they come out as
            // 3F.
            byte[] array = System.Text.Encoding.ASCII.GetBytes(textBox_ConvertASCII.Text);
            string str = "";
            try
            {
                foreach (byte item in array)
                {
                    // Each byte is written as two uppercase hex digits followed by a space, so
                    // "AB" becomes "41 42 " with a trailing space.
                    str += item.ToString("X2") + " ";
                };
                textBox_ConvertHEX.Text = str;
                textBox_ConvertHEX.BackColor = color_Normal;
                textBox_ConvertASCII.BackColor = color_Normal;
            }
            catch (FormatException x)
            {
                textBox_ConvertHEX.Text = "";
                textBox_ConvertHEX.BackColor = color_Normal;
                textBox_ConvertASCII.BackColor = color_Err;
                MessageBox.Show(x.Message);
            }
        }
        private void button_HEX2ASCII_Click(object sender, EventArgs e)
        {
            // Only spaces separate tokens, so hex bytes on separate lines of the multiline box
            // form one token and fail to parse.
            string[] bt = textBox_ConvertHEX.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            byte[] array = new byte[bt.Length];
            int i = 0;
            bool action_success = false;
            string msg = "";
            try
            {
                // Convert.ToByte with base 16 rejects non-hex text with a FormatException and
                // values above FF with an OverflowException; either leaves action_success false.
                foreach (string item in bt) array[i++] = Convert.ToByte(item, 16);
                action_success = true;
            }
            catch (ArgumentException x)
            {
                action_success = false;
                msg = x.Message;
            }
            catch (FormatException x)
            {
                action_success = false;
                msg = x.Message;
            }
            catch (OverflowException x)
            {
                action_success = false;
                msg = x.Message;
            }
            finally
            {
                if (action_success)
                {
                    // Bytes above 0x7F decode to '?' under ASCII.
                    textBox_ConvertASCII.Text = System.Text.Encoding.ASCII.GetString(array);
                    textBox_ConvertASCII.BackColor = color_Normal;
                    textBox_ConvertHEX.BackColor = color_Normal;
                }
                else
                {
                    textBox_ConvertASCII.Text = "";
                    textBox_ConvertASCII.BackColor = color_Normal;
                    textBox_ConvertHEX.BackColor = color_Err;
                    MessageBox.Show(msg);
                }
            }
        }
        /// <summary>
        /// Restores every converter box to its designer default: empty for decimal, "0b" for binary
        /// and "0x" for hex, and clears both ASCII/HEX boxes.
        /// </summary>
        private void button_ClrAll_Click(object sender, EventArgs e)
        {

            textBox_Dec2Dec.Text = "";
            textBox_Hex2Dec.Text = "";
            textBox_Bin2Dec.Text = "";

            textBox_Bin2Bin.Text = "0b";
            textBox_Dec2Bin.Text = "0b";
            textBox_Hex2Bin.Text = "0b";

            textBox_Hex2Hex.Text = "0x";
            textBox_Dec2Hex.Text = "0x";
            textBox_Bin2Hex.Text = "0x";

            textBox_ConvertASCII.Text = "";
            textBox_ConvertHEX.Text = "";
        }
    }
}
