/*
 * Holds a 32-byte buffer edited through a text box. The combo box decides how the text is read: as
 * space-separated hex bytes (index 0) or as ASCII. ConvertTextBlock parses the text into the
 * buffer and records a normal or red background. It then calls the static delegate installed by
 * SetDelegate so the form can repaint; that delegate is shared by every cell and must be set
 * before any conversion. GetBuffer, GetValue and GetBackColor read back the results, and
 * EnumAllElements names each element of the block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.GUI
{
    /// <summary>
    /// 用于AFIConfig窗口中的自定义数据栏
    /// </summary>
    class AFIConfig_BufCell
    {
        private readonly Color errColor = Color.Red;
        private readonly Color normalColor = Color.FromKnownColor(KnownColor.Window);
        private AFIConfig_BufCell(ComboBox comboBox, TextBox textBox, string strHeader, int classLength, int classOffset)
        {
            // Every cell starts with the normal background until a conversion fails.
            backColor = normalColor;
            this.comboBox = comboBox;
            this.textBox = textBox;
            this.strHeader = strHeader;
            this.classLength = classLength;
            this.classOffset = classOffset;
        }
        public static AFIConfig_BufCell Create(ComboBox comboBox, TextBox textBox, string strHeader, int classLength, int classOffset) { return new AFIConfig_BufCell(comboBox, textBox, strHeader, classLength, classOffset); }
        public readonly int classLength;
        public readonly int classOffset;
        public readonly string strHeader;
        public readonly ComboBox comboBox;
        public readonly TextBox textBox;
        private Color backColor;
        private byte[] buf;

        /// <summary>
        /// 设置AFIConfig_BufCell中的Buffer
        /// </summary>
        public void SetBuffer(byte[] buffer)
        {
            this.buf = buffer;
        }

        /// <summary>
        /// 返回AFIConfig_BufCell中的Buffer
        /// </summary>
        public byte[] GetBuffer()
        {
            return buf;
        }

        /// <summary>
        /// 用于LoadFile函数中
        /// </summary>
        public string GetValue(int index)
        {
            // Formats one byte as two uppercase hex digits, e.g. 10 becomes "0A", and yields an
            // empty string when the lookup returns no element.
            return buf.GetNullableElement(index)?.ToString("X2") ?? "";
        }
        public IEnumerable<string> EnumAllElements()
        {
            // Produces classLength labels of the form header, space, index; e.g. header "Cell"
            // with classLength 3 gives "Cell 0", "Cell 1", "Cell 2".
            for (int i = 0; i < classLength; i++)
                yield return strHeader + " " + i;
        }

        /// <summary>
        /// 用于UpdateBackgroundColor函数
        /// </summary>
        /// <returns>返回表示背景颜色的对象</returns>
        public Color GetBackColor()
        {
            return backColor;
        }

        /// <summary>
        /// Shared by all instances, so the last SetDelegate call decides which callback every cell
        /// invokes.
        /// </summary>
        private static Action UpdateBackgroundColor;
        public static void SetDelegate(Action action)
        {
            UpdateBackgroundColor = action;
        }

        /// <summary>
        /// 用于转换函数中
        /// </summary>
        public void ConvertTextBlock()
        {
            // Every conversion starts from a fresh zeroed 32-byte buffer, so bytes the text does
            // not supply stay 0.
            buf = new byte[32];
            Array.Clear(buf, 0, 32);
            if (comboBox.SelectedIndex == 0)
            {
                try
                {
                    string[] arr = textBox.Text.Split(' ');
                    for (int i = 0; i < arr.Length; i++)
                    {
                        // An empty token, as from a double or trailing space, ends parsing and
                        // later tokens are ignored; e.g. "1A  2B" fills only buf[0] = 0x1A.
                        if (arr[i] == "")
                            break;
                        // Each token is parsed as hex; a non-hex token, a value above FF, or a
                        // 33rd token running past the buffer throws into the catch below.
                        buf[i] = Convert.ToByte(arr[i], 16);
                    }
                    backColor = normalColor;
                }
                catch (Exception ex)
                {
                    backColor = errColor;
                    MessageBox.Show(ex.Message);
                    // In hex mode a failed parse leaves the buffer null, so GetBuffer returns null
                    // for this cell.
                    buf = null;
                    // The finally block still runs after this return, so the form is told about
                    // the red background.
                    return;
                }
                finally { UpdateBackgroundColor(); }                
            }

            else
            {
                try
                {
                    byte[] arr = textBox.Text.ConvertASCIIToBuffer();
                    if (arr.Length > 32)
                        throw new Exception(Configure.Text.AFIConfig.TooManyChars);
                    // Text of up to 32 bytes is copied to the start of the zeroed buffer; in this
                    // mode a failure keeps the zeroed 32-byte buffer rather than null.
                    Array.Copy(arr, 0, buf, 0, arr.Length);                    
                    backColor = normalColor;
                }
                catch (Exception ex)
                {
                    backColor = errColor;
                    MessageBox.Show(ex.Message);
                    return;
                }
                finally { UpdateBackgroundColor(); }               
            }


        }

    }
}
