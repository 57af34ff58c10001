/*
 * Extension methods let code on any thread read or change common Windows Forms controls. Each
 * public member checks InvokeRequired; when the caller is not on the control's creating thread, it
 * passes a private helper (taking the control by ref) to Control.Invoke, which runs it on the UI
 * thread and waits for it. Otherwise it touches the control directly. If the control was disposed
 * before the marshalled call, the ObjectDisposedException is swallowed, so setters do nothing and
 * getters return a fallback (-1, an empty string or false). The PictureBox gray and rotate helpers
 * do no marshalling and must be called on the UI thread.
 */
using System;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Fennovel.Function;

namespace Fennovel.BP.SmartBattery
{
    /// <summary>
    /// Most private helpers share a name with a trailing 1 and are overloaded by control type.
    /// Building a RefAction or RefFunc with explicit type arguments from the method group picks the
    /// overload whose first ref parameter matches, so a helper's signature must keep the delegate's
    /// parameter order.
    /// </summary>
    static class WinformGUIInvoke
    {
        #region PictureBox
        /// <summary>
        /// PictureBox 显示还是隐藏
        /// </summary>
        /// <param name="isVisible">true 表示显示，false 表示隐藏</param>
        public static void SetVisible(this PictureBox picBox, bool isVisible)
        {
            // InvokeRequired is true when the calling thread is not the one that created the
            // control's handle. That decides between marshalling and a direct assignment.
            if (picBox.InvokeRequired)
            {
                try
                {
                    // Invoke is synchronous: the calling thread blocks until the UI thread has run
                    // the helper. The object array fills the delegate's parameters by position, so
                    // the control must come first and the flag second.
                    picBox.Invoke(new RefAction<PictureBox, bool>( PictureBoxVisual1), new object[] { picBox, isVisible });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                picBox.Visible = isVisible;
            }
        }
        /// <summary>
        /// Runs on the UI thread via Invoke. The ref parameter receives the array element, not the
        /// caller's variable.
        /// </summary>
        private static void PictureBoxVisual1(ref PictureBox picBox, bool ShoworHide)
        {
            picBox.Visible = ShoworHide;
        }
        /// <summary>
        /// 该方法的作用是将图片显示为灰度图。
        /// </summary>
        /// <param name="picBox"></param>
        public static void PictureBoxToGray(this PictureBox picBox)
        {
            // Reading the size first means a PictureBox with no image fails here with a
            // NullReferenceException. The cast below also requires the image to be a Bitmap, and
            // nothing is marshalled, so callers must be on the UI thread.
            int height = picBox.Image.Height;
            int width = picBox.Image.Width;
            //也可以使用Image image= PictureBox.Image
            Bitmap newPic = new Bitmap(width, height);
            Bitmap oldPic = (Bitmap)picBox.Image;
            Color pixel;
            // Columns outer, rows inner, with one GetPixel and one SetPixel per pixel, so the cost
            // grows with width times height.
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                {
                    pixel = oldPic.GetPixel(x, y);
                    // Only fully transparent pixels are skipped. Partly transparent ones are
                    // processed, and the three-argument FromArgb below gives them alpha 255, so
                    // they come out opaque.
                    if (pixel.A == 0)
                        continue;
                    //图片不透明区域比较像素
                    int r = 0, g, b;
                    int result = 0;
                    r = pixel.R;
                    g = pixel.G;
                    b = pixel.B;
                    //实例程序以加权平均值法产生灰度图片
                    //也可以使用其它方法产生灰度图片
                    int iType = 2;
                    switch (iType)
                    {
                        //平均值法
                        case 0:
                            // Example: r=200, g=100, b=50 gives 350 / 3 = 116 with integer
                            // division.
                            result = (r + g + b) / 3;
                            break;
                        //最大值法
                        case 1:
                            // Two comparisons take the largest channel: for 200, 100, 50 the
                            // result is 200.
                            result = r > g ? r : g;
                            result = result > b ? result : b;
                            break;
                        //加权平均值法
                        case 2:
                            // Each term is truncated separately. For 200, 100, 50 this is 140 + 20
                            // + 5 = 165. White gives 178 + 51 + 25 = 254, so the result stays
                            // within 0–255 and FromArgb accepts it. Red carries most of the
                            // weight.
                            result = (int)(0.7 * r) + (int)(0.2 * g) + (int)(0.1 * b);
                            break;
                    }
                    //还可以自己定义一种计算公式，产生一种新的过滤效果

                    newPic.SetPixel(x, y, Color.FromArgb(result, result, result));
                }
            // The control shows the new bitmap. Transparent areas of the source remain
            // transparent, everything else is gray.
            picBox.Image = newPic;
        }

        /// <summary>
        /// 该函数实现了PictureBox组件中Image按照它中心顺时针旋转指定的度数；
        /// </summary>
        /// <param name="pb"></param>
        /// <param name="angle"></param>
        public static void RotateFormCenter(this PictureBox pb, float angle)
        {
            System.Drawing.Image oldImage = pb.Image;
            // The canvas is a square whose side is the longer edge. A 200×100 image gets a 200×200
            // canvas, giving the short side room to swing.
            int max = Math.Max(oldImage.Height, oldImage.Width);
            Bitmap newImage = new Bitmap(max, max);
            // Drawing goes through this Graphics, so the transform set below applies to every
            // DrawImage call on it.
            Graphics gImage = Graphics.FromImage(newImage);
            Matrix matrix = new Matrix();
            // The pivot is the centre of the original image, not the canvas. For 200×100 it is
            // (100, 50), while the canvas centre is (100, 100), so the picture turns about its own
            // middle and sits towards the top of the square.
            PointF point = new PointF((float)oldImage.Width / 2, (float)oldImage.Height / 2);
            // RotateAt takes degrees. In GDI+'s y-down coordinates, a positive angle turns
            // clockwise on screen.
            matrix.RotateAt(angle, point);
            gImage.Transform = matrix;
            // Under the transform, the image drawn at (0,0) lands rotated about the pivot. Parts
            // that fall outside the square are clipped, and uncovered canvas stays transparent.
            gImage.DrawImage(oldImage, 0, 0);//此时是从点（0,0）绘制的，所以仅仅是旋转而不会走动位置
            // Disposing the Graphics before assigning the bitmap ensures drawing into it is
            // finished.
            gImage.Dispose();
            oldImage = newImage;
            // Later calls rotate this square result. Angles therefore accumulate, and from then on
            // the pivot is the square's centre.
            pb.Image = oldImage;
        }
        #endregion
        #region Label Functions
        /// <summary>
        /// 设置 label 文本颜色
        /// </summary>
        /// <param name="label"></param>
        /// <param name="foreColor"></param>
        public static void SetForeColor(this Label label, Color foreColor)
        {
            // Same marshal-or-assign pattern as the PictureBox visibility setter, for the label's
            // text colour.
            if (label.InvokeRequired)
            {
                try
                {
                    // Color is a struct, so it is boxed into the array and unboxed when the helper
                    // runs.
                    label.Invoke(new RefAction<Label, Color>(SetForeColor1), new object[] { label, foreColor });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                label.ForeColor = foreColor;
            }
        }
        static void SetForeColor1(ref Label label, Color foreColor)
        {
            label.ForeColor = foreColor;
        }
        #endregion
        #region Label Functions
        /// <summary>
        /// Sets the label font from any thread. The given Font is assigned as passed.
        /// </summary>
        public static void SetFont(this Label label,Font font)
        {
            if (label.InvokeRequired)
            {
                try
                {
                    // The type arguments <Label, Font> make the SetFont1 method group bind to the
                    // Label overload among the several below.
                    label.Invoke(new RefAction<Label,Font>(SetFont1), new object[] { label, font });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                label.Font = font;
            }
        }
        static void SetFont1(ref Label label,Font font)
        {
            label.Font = font;
        }
        /// <summary>
        /// Sets label text from any thread. A disposed label makes the call a silent no-op.
        /// </summary>
        public static void SetText(this Label label, string text)
        {
            if (label.InvokeRequired)
            {
                try
                {
                    // The string is passed through the object array and assigned on the UI thread.
                    label.Invoke(new RefAction<Label, string>(SetText1), new object[] { label, text });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                label.Text = text;
            }
        }
        static void SetText1(ref Label label, string text)
        {
            label.Text = text;
        }
        #endregion
        #region StatusStrip Functions
        /// <summary>
        /// Unlike the other setters, this returns a flag: false only when the strip is null or the
        /// index is past the last item.
        /// </summary>
        public static bool SetText(this StatusStrip strip1, int index, string text)
        {
            // A null strip is tolerated here. The other helpers in this class dereference their
            // control at once.
            if (strip1 == null)
                return false;
            // With 3 items, index 3 or more returns false. A negative index passes this check, so
            // callers must pass zero or more.
            if (strip1.Items.Count <= index)
                return false;
            if (strip1.InvokeRequired)
            {
                try
                {
                    strip1.Invoke(new RefAction<StatusStrip, int, string>(SetToolStripStatusLabelTEXT), new object[] { strip1, index, text });
                }
                catch (ObjectDisposedException ex)
                {
                }
                // True is returned even when the call was dropped because the strip had been
                // disposed.
                return true;
            }
            else
            {
                // Items may be any ToolStripItem type. Only its Text is changed.
                strip1.Items[index].Text = text;
            }
            return true;
        }
        static void SetToolStripStatusLabelTEXT(ref StatusStrip strip1, int index, string text)
        {
            strip1.Items[index].Text = text;
        }
        #endregion
        #region progressBar Functions
        static void ProgressBar1_SetValue1(ref ProgressBar progressBar1, Int64 index, Int64 length)
        {
            // Maximum is forced to 100 on every call, so Value always shows a percentage whatever
            // the designer set.
            progressBar1.Maximum = 100;
            // Math runs in Int64 because index and length are Int64. index 3 of length 8 gives 300
            // / 8 = 37. A zero length shows a full bar instead of dividing by zero.
            int value = length == 0 ? progressBar1.Maximum : (int)(progressBar1.Maximum * index / length);
            // Clamping keeps Value within range: a negative index would otherwise give a value
            // below Minimum and make the Value setter throw.
            if (value < progressBar1.Minimum)
                value = progressBar1.Minimum;
            // An index larger than length, such as 12 of 8, would give 150, so it is capped at
            // 100.
            if (value > progressBar1.Maximum)
                value = progressBar1.Maximum;
            progressBar1.Value = value;
        }
        /// <summary>
        /// Takes a position and a total, for example bytes done and total bytes, and shows their
        /// ratio as a percentage.
        /// </summary>
        public static void SetValue(this ProgressBar progressBar1, Int64 index, Int64 length)
        {
            if (progressBar1.InvokeRequired)
            {
                try
                {
                    progressBar1.Invoke(new RefAction<ProgressBar, Int64, Int64>(ProgressBar1_SetValue1), new object[] { progressBar1, index, length });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                // The direct path uses the same helper, so scaling and clamping match on both
                // threads.
                ProgressBar1_SetValue1(ref progressBar1, index, length);
            }
        }
        #endregion
        #region DataGridView1
        /// <summary>
        /// Enables or disables the whole grid from any thread.
        /// </summary>
        public static void SetEnabled(this DataGridView dataGrid, bool value)
        {
            if (dataGrid.InvokeRequired)
            {
                try
                {
                    dataGrid.Invoke(new RefAction<DataGridView, bool>(SetEnabled1), new object[] { dataGrid, value });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                dataGrid.Enabled = value;
            }
        }
        static void SetEnabled1(ref DataGridView dataGrid, bool value)
        {
            dataGrid.Enabled = value;
        }
        #endregion DataGridView1
        #region Buton
        /// <summary>
        /// Same pattern for a button's font. The Button overload of SetFont1 is chosen by the
        /// delegate's type arguments.
        /// </summary>
        public static void SetFont(this Button button, Font font)
        {
            if (button.InvokeRequired)
            {
                try
                {
                    button.Invoke(new RefAction<Button, Font>(SetFont1), new object[] { button, font });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                button.Font = font;
            }
        }
        static void SetFont1(ref Button button, Font font)
        {
            button.Font = font;
        }
        /// <summary>
        /// Sets button caption from any thread.
        /// </summary>
        public static void SetText(this Button button, string text)
        {
            if (button.InvokeRequired)
            {
                try
                {
                    button.Invoke(new RefAction<Button, string>(SetText1), new object[] { button, text });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                button.Text = text;
            }
        }
        static void SetText1(ref Button button, string text)
        {
            button.Text = text;
        }
        /// <summary>
        /// Enables or disables the button from any thread.
        /// </summary>
        public static void SetEnabled(this Button button, bool value)
        {
            if (button.InvokeRequired)
            {
                try
                {
                    button.Invoke(new RefAction<Button, bool>(SetEnabled1), new object[] { button, value });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                button.Enabled = value;
            }
        }
        static void SetEnabled1(ref Button button, bool value)
        {
            button.Enabled = value;
        }
        #endregion
        #region ComboBox Function
        /// <summary>
        /// Same pattern for a combo box's font.
        /// </summary>
        public static void SetFont(this ComboBox button, Font font)
        {
            if (button.InvokeRequired)
            {
                try
                {
                    button.Invoke(new RefAction<ComboBox, Font>(SetFont1), new object[] { button, font });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                button.Font = font;
            }
        }
        static void SetFont1(ref ComboBox button, Font font)
        {
            button.Font = font;
        }
        /// <summary>
        /// Assigns the editable text of the combo box. Whether it matches an item depends on the
        /// control's own rules.
        /// </summary>
        public static void SetText(this ComboBox button, string text)
        {
            if (button.InvokeRequired)
            {
                try
                {
                    button.Invoke(new RefAction<ComboBox, string>(SetText1), new object[] { button, text });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                button.Text = text;
            }
        }
        static void SetText1(ref ComboBox button, string text)
        {
            button.Text = text;
        }
        /// <summary>
        /// Enables or disables the combo box from any thread.
        /// </summary>
        public static void SetEnabled(this ComboBox button, bool value)
        {
            if (button.InvokeRequired)
            {
                try
                {
                    button.Invoke(new RefAction<ComboBox, bool>(SetEnabled1), new object[] { button, value });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                button.Enabled = value;
            }
        }
        static void SetEnabled1(ref ComboBox button, bool value)
        {
            button.Enabled = value;
        }
        /// <summary>
        /// Despite the name, the marshalled path blocks until the item is removed, because Invoke
        /// waits.
        /// </summary>
        public static void RemoveAtAsync(this ComboBox button, int index)
        {
            if (button.InvokeRequired)
            {
                try
                {
                    // The bounds check is not done here. It runs inside the helper on the UI
                    // thread, where the item count is current.
                    button.Invoke(new RefAction<ComboBox, int>(RemoveAtAsync1), new object[] { button, index });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                // An index at or past the item count is ignored rather than throwing. A negative
                // index is not filtered.
                if(button.Items.Count  > index)
                    button.Items.RemoveAt(index);
            }
        }
        static void RemoveAtAsync1(ref ComboBox button, int index)
        {
            if (button.Items.Count > index)
                button.Items.RemoveAt(index);
        }
        /// <summary>
        /// Appends one string item to the combo box list from any thread. It blocks while
        /// marshalled.
        /// </summary>
        public static void AddAsync(this ComboBox button, string text)
        {
            if (button.InvokeRequired)
            {
                try
                {
                    button.Invoke(new RefAction<ComboBox, string>(AddAsync1), new object[] { button, text });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                button.Items.Add(text);
            }
        }
        static void AddAsync1(ref ComboBox button, string text)
        {
            button.Items.Add(text);
        }
        /// <summary>
        /// Sets the selection from any thread. -1 clears it. Any other out-of-range index makes the
        /// ComboBox throw, and Invoke rethrows that on the calling thread.
        /// </summary>
        public static void SetSelectedIndex(this ComboBox button, int index)
        {
            if (button.InvokeRequired)
            {
                try
                {
                    button.Invoke(new RefAction<ComboBox, int>(SetSelectedIndex1), new object[] { button, index });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                button.SelectedIndex = index;
            }
        }
        static void SetSelectedIndex1(ref ComboBox button, int index)
        {
            button.SelectedIndex = index;
        }
        /// <summary>
        /// Returns -1 when the combo box has been disposed, the same value as having no selection.
        /// </summary>
        public static int GetSelectedIndex(this ComboBox button)
        {
            if (button.InvokeRequired)
            {
                try
                {
                    // Invoke returns the helper's result as object, which is unboxed here to int.
                    return (int)button.Invoke(new RefFunc<ComboBox, int>(GetSelectedIndex1), new object[] { button });
                }
                catch (ObjectDisposedException ex)
                {
                    return -1;
                }
            }
            else
            {
                return button.SelectedIndex;
            }
        }
        static int GetSelectedIndex1(ref ComboBox button)
        {
            return button.SelectedIndex;
        }
        /// <summary>
        /// Reads the combo box text from any thread. A disposed control yields an empty string.
        /// </summary>
        public static string GetText(this ComboBox button)
        {
            if (button.InvokeRequired)
            {
                try
                {
                    // The returned object is cast back to string. The helper's result type is
                    // fixed by RefFunc<ComboBox, string>.
                    return (string)button.Invoke(new RefFunc<ComboBox, string>(GetText1), new object[] { button });
                }
                catch (ObjectDisposedException ex)
                {
                    return "";
                }
            }
            else
            {
                return button.Text;
            }
        }

        static string GetText1(ref ComboBox button)
        {
            return button.Text;
        }
        #endregion
        #region TextBox
        /// <summary>
        /// Same pattern for a TextBox font.
        /// </summary>
        public static void SetFont(this TextBox textBox, Font font)
        {
            if (textBox.InvokeRequired)
            {
                try
                {
                    textBox.Invoke(new RefAction<TextBox, Font>(SetFont1), new object[] { textBox, font });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                textBox.Font = font;
            }
        }
        static void SetFont1(ref TextBox textBox, Font font)
        {
            textBox.Font = font;
        }
        /// <summary>
        /// Changes the TextBox background from any thread. Both branches share one helper.
        /// </summary>
        public static void SetBackColor(this TextBox textBox, Color color)
        {
            if (textBox.InvokeRequired)
            {
                try
                {
                    textBox.Invoke(new RefAction<TextBox, Color>(SetBackColor1), new object[] { textBox, color });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                SetBackColor1(ref textBox, color);
            }
        }
        static void SetBackColor1(ref TextBox textBox ,Color color)
        {
            textBox.BackColor= color;
        }
        /// <summary>
        /// Replaces the whole TextBox text from any thread.
        /// </summary>
        public static void SetText(this TextBox textBox, string text)
        {
            if (textBox.InvokeRequired)
            {
                try
                {
                    textBox.Invoke(new RefAction<TextBox, string>(SetTextboxText1), new object[] { textBox, text });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                SetTextboxText1(ref textBox, text);
            }
        }
        static void SetTextboxText1(ref TextBox textBox, string text)
        {
            textBox.Text = text;
        }
        /// <summary>
        /// Enables or disables the TextBox from any thread.
        /// </summary>
        public static void SetEnabled(this TextBox textBox, bool value)
        {
            if (textBox.InvokeRequired)
            {
                try
                {
                    textBox.Invoke(new RefAction<TextBox, bool>(SetEnabled1), new object[] { textBox, value });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                textBox.Enabled = value;
            }
        }
        static void SetEnabled1(ref TextBox textBox, bool value)
        {
            textBox.Enabled = value;
        }
        /// <summary>
        /// Reads the TextBox text from any thread.
        /// </summary>
        public static string GetText(this TextBox textBox)
        {
            if (textBox.InvokeRequired)
            {
                // The fallback is set before the call, so a disposed control gives an empty
                // string.
                string text = "";
                try
                {
                    text = (string)textBox.Invoke(new RefFunc<TextBox, string>(GetText1), new object[] { textBox });
                }
                catch (ObjectDisposedException ex)
                {
                }
                return text;
            }
            else
            {
                return textBox.Text;
            }
        }
        static string GetText1(ref TextBox textBox)
        {
            return textBox.Text;
        }
        #endregion
        #region RichTextBox
        /// <summary>
        /// Replaces all RichTextBox text. The RichTextBox overload of SetTextboxText1 is picked by
        /// the delegate's type arguments.
        /// </summary>
        public static void SetText(this RichTextBox textBox, string text)
        {
            if (textBox.InvokeRequired)
            {
                try
                {
                    textBox.Invoke(new RefAction<RichTextBox, string>(SetTextboxText1), new object[] { textBox, text });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                SetTextboxText1(ref textBox, text);
            }
        }
        static void SetTextboxText1(ref RichTextBox textBox, string text)
        {
            textBox.Text = text;
        }
        /// <summary>
        /// Appends text at the end of a RichTextBox and scrolls it into view, from any thread.
        /// </summary>
        public static void AppendTextAndRollLast(this RichTextBox textBox, string text)
        {
            if (textBox.InvokeRequired)
            {
                try
                {
                    textBox.Invoke(new RefAction<RichTextBox, string>(AppendTextAndRollLast1), new object[] { textBox, text });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                AppendTextAndRollLast1(ref textBox, text);
            }
        }
        static void AppendTextAndRollLast1(ref RichTextBox textBox, string text )
        {
            // Focus moves keyboard focus to this box on every append, taking it away from whatever
            // control had it.
            textBox.Focus();  //获取焦点
            // An empty selection at the end puts the caret after the existing text, so the append
            // goes there and the scroll below targets the newest line.
            textBox.Select(textBox.Text.Length, 0);   //光标定位到文本最后
            textBox.AppendText(text);   //追加内容
            // ScrollToCaret brings the caret, now after the appended text, into view.
            textBox.ScrollToCaret();   //滚动到控件光标处
            // With HideSelection true, the caret and selection are not drawn once the box loses
            // focus.
            textBox.HideSelection = true; //注意加上这句话，为了让人看不见原来的选中状态，达到必须的效果——多彩的显示框
        }
        /// <summary>
        /// Enables or disables the RichTextBox from any thread.
        /// </summary>
        public static void SetEnabled(this RichTextBox textBox, bool value)
        {
            if (textBox.InvokeRequired)
            {
                try
                {
                    textBox.Invoke(new RefAction<RichTextBox, bool>(SetEnabled1), new object[] { textBox, value });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                textBox.Enabled = value;
            }
        }
        static void SetEnabled1(ref RichTextBox textBox, bool value)
        {
            textBox.Enabled = value;
        }
        #endregion
        #region RadioButton
        /// <summary>
        /// Same pattern for a RadioButton font.
        /// </summary>
        public static void SetFont(this RadioButton radioButton, Font font)
        {
            if (radioButton.InvokeRequired)
            {
                try
                {
                    radioButton.Invoke(new RefAction<RadioButton, Font>(SetFont1), new object[] { radioButton, font });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                radioButton.Font = font;
            }
        }
        static void SetFont1(ref RadioButton radioButton, Font font)
        {
            radioButton.Font = font;
        }
        /// <summary>
        /// Sets the radio button's caption from any thread.
        /// </summary>
        public static void SetText(this RadioButton radioButton, string text)
        {
            if (radioButton.InvokeRequired)
            {
                try
                {
                    radioButton.Invoke(new RefAction<RadioButton, string>(SetText1), new object[] { radioButton, text });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                radioButton.Text = text;
            }
        }
        static void SetText1(ref RadioButton radioButton, string text)
        {
            radioButton.Text = text;
        }


        /// <summary>
        /// Reads the checked state from any thread. A disposed radio button reports false, the same
        /// as unchecked.
        /// </summary>
        public static bool GetChecked(this RadioButton checkBox)
        {
            if (checkBox.InvokeRequired)
            {
                bool returnValue = false;
                try
                {
                    // The object returned by Invoke is unboxed to bool. The fallback stays false
                    // if the call throws ObjectDisposedException.
                    returnValue = (bool)checkBox.Invoke(new RefFunc<RadioButton, bool>(GetChecked1), new object[] { checkBox });
                }
                catch (ObjectDisposedException ex)
                { }
                return returnValue;
            }
            else
            {
                return checkBox.Checked;
            }
        }
        static bool GetChecked1(ref RadioButton checkBox)
        {
            return checkBox.Checked;
        }
        #endregion
        #region TabPage Methods
        /// <summary>
        /// Sets a tab page's caption from any thread.
        /// </summary>
        public static void SetText(this TabPage tabPage, string text)
        {
            if (tabPage.InvokeRequired)
            {
                try
                {
                    tabPage.Invoke(new RefAction<TabPage, string>(SetText1), new object[] { tabPage, text });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                tabPage.Text = text;
            }
        }
        static void SetText1(ref TabPage tabPage, string text)
        {
            tabPage.Text = text;
        }
        #endregion
        #region GroupBox MEthods
        /// <summary>
        /// Same pattern for a GroupBox font.
        /// </summary>
        public static void SetFont(this GroupBox groupBox, Font font)
        {
            if (groupBox.InvokeRequired)
            {
                try
                {
                    groupBox.Invoke(new RefAction<GroupBox, Font>(SetFont1), new object[] { groupBox, font });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                groupBox.Font = font;
            }
        }
        static void SetFont1(ref GroupBox groupBox, Font font)
        {
            groupBox.Font = font;
        }
        /// <summary>
        /// Sets the group box caption from any thread.
        /// </summary>
        public static void SetText(this GroupBox groupBox, string text)
        {
            if (groupBox.InvokeRequired)
            {
                try
                {
                    groupBox.Invoke(new RefAction<GroupBox, string>(SetText1), new object[] { groupBox, text });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                groupBox.Text = text;
            }
        }
        static void SetText1(ref GroupBox groupBox, string text)
        {
            groupBox.Text = text;
        }
        #endregion
        #region CheckBox
        /// <summary>
        /// Same pattern for a CheckBox font.
        /// </summary>
        public static void SetFont(this CheckBox checkBox, Font font)
        {
            if (checkBox.InvokeRequired)
            {
                try
                {
                    checkBox.Invoke(new RefAction<CheckBox, Font>(SetFont1), new object[] { checkBox, font });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                checkBox.Font = font;
            }
        }
        static void SetFont1(ref CheckBox checkBox, Font font)
        {
            checkBox.Font = font;
        }
        /// <summary>
        /// Sets the check box caption from any thread.
        /// </summary>
        public static void SetText(this CheckBox checkBox, string text)
        {
            if (checkBox.InvokeRequired)
            {
                try
                {
                    checkBox.Invoke(new RefAction<CheckBox, string>(SetText1), new object[] { checkBox, text });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                checkBox.Text = text;
            }
        }
        static void SetText1(ref CheckBox checkBox, string text)
        {
            checkBox.Text = text;
        }
        /// <summary>
        /// Reads the checked state from any thread. A disposed check box reports false.
        /// </summary>
        public static bool GetChecked(this CheckBox checkBox)
        {
            if (checkBox.InvokeRequired)
            {
                bool returnValue = false;
                try
                {
                    returnValue = (bool)checkBox.Invoke(new RefFunc<CheckBox, bool>(GetChecked1), new object[] { checkBox });
                }
                catch (ObjectDisposedException ex)
                {
                }
                return returnValue;
            }
            else
            {
                return checkBox.Checked;
            }
        }
        static bool GetChecked1(ref CheckBox checkBox)
        {
            return checkBox.Checked;
        }
        #endregion
        #region MenuStrip
        /// <summary>
        /// MenuStrip derives from ToolStrip, so for a MenuStrip argument this more specific
        /// overload is chosen over the ToolStrip one below.
        /// </summary>
        public static void SetFont(this MenuStrip menuStrip, Font font)
        {
            if (menuStrip.InvokeRequired)
            {
                try
                {
                    menuStrip.Invoke(new RefAction<MenuStrip, Font>(SetFont1), new object[] { menuStrip, font });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                menuStrip.Font = font;
            }
        }
        static void SetFont1(ref MenuStrip menuStrip, Font font)
        {
            menuStrip.Font = font;
        }
        #endregion
        #region TabControl
        /// <summary>
        /// Same pattern for a TabControl font. Child tab pages that do not set their own font
        /// inherit it.
        /// </summary>
        public static void SetFont(this TabControl tabControl, Font font)
        {
            if (tabControl.InvokeRequired)
            {
                try
                {
                    tabControl.Invoke(new RefAction<TabControl, Font>(SetFont1), new object[] { tabControl, font });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                tabControl.Font = font;
            }
        }
        static void SetFont1(ref TabControl tabControl, Font font)
        {
            tabControl.Font = font;
        }
        #endregion TabControl
        #region ToolStrip
        /// <summary>
        /// Serves any ToolStrip without a closer overload here, including StatusStrip, which
        /// derives from ToolStrip.
        /// </summary>
        public static void SetFont(this ToolStrip toolStrip, Font font)
        {
            if (toolStrip.InvokeRequired)
            {
                try
                {
                    toolStrip.Invoke(new RefAction<ToolStrip, Font>(SetFont1), new object[] { toolStrip, font });
                }
                catch (ObjectDisposedException ex)
                {
                }
            }
            else
            {
                toolStrip.Font = font;
            }
        }
        static void SetFont1(ref ToolStrip toolStrip, Font font)
        {
            toolStrip.Font = font;
        }
        #endregion
    }
}
