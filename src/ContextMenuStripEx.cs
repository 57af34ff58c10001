/*
 * Shows a borderless popup at the mouse that draws a row of coloured cells, one per BitCell: gray
 * when the label is empty, orange-red when the bit is set, and yellow-green otherwise. Create
 * builds each popup and records it in a static list so ClrAll can close every one. The first paint
 * measures each label to fix the cell widths and the window size, and later paints reuse those
 * widths. The drawing cursor left/top is static, so all popups share it, and each paint resets
 * left before drawing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery
{
    class ContextMenuStripEx : Form
    {
        /// <summary>
        /// 繪圖相關
        /// </summary>
        readonly Pen p = new Pen(Color.Black, 2f);

        const int _height = 20;
        const int _width = 50;
        SolidBrush b = new SolidBrush(Color.Black);
        Font drawFont = new Font("Consolas", 9);
        bool drawed = false;
        SizeF sizeF = new SizeF();
        List<BitCell> bit;
        List<int> bitwidth;
        /// <summary>
        /// Shared by every instance. DrawRectCell advances left by each cell width, so it must be
        /// reset before each row is drawn.
        /// </summary>
        static int left = 0;
        static int top = 0;


        int InitialLeft = 0;


        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(786, 220);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ContextMenuStripEx";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 快顯表
        /// </summary>
        static List<ContextMenuStripEx> formlist = null;

        public static ContextMenuStripEx Create(List<BitCell> bit)
        {
            ContextMenuStripEx form = new ContextMenuStripEx(bit);
            if (formlist == null)
                formlist = new List<ContextMenuStripEx>();
            formlist.Add(form);
            return form;
        }

        private ContextMenuStripEx(List<BitCell> bit)
        {
            left = 0;
            top = 0;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            ShowInTaskbar = false;
            this.bit = bit;
            drawed = false;
        }

        /// <summary>
        /// 清除
        /// </summary>
        public static void ClrAll()
        {
            if (formlist != null)
            {
                foreach (ContextMenuStripEx item in formlist)
                    item.Close();
            }
        }

        int MeasureStringLen(Graphics g)
        {
            int ret = 0;

            // With no cells the width stays 0 and bitwidth is not built, and OnPaint's loop then
            // draws nothing.
            if (bit.Count == 0)
                return ret;
            bitwidth = new List<int>();
            foreach (BitCell item in bit)
            {
                string c = item.str;
                StringFormat format = new StringFormat();
                format.FormatFlags = StringFormatFlags.LineLimit;
                sizeF = g.MeasureString(c, drawFont, 500, format);

                // Cells are at least 52 pixels wide, and a label measuring 70.4 becomes (int)70 +
                // 2 = 72.
                int length = _width + 2;
                if (length < (int)sizeF.Width)
                    length = (int)sizeF.Width + 2;
                bitwidth.Add(length);
                ret += length;
            }
            return ret;
        }

        void DrawRectCell(Graphics g, int index)
        {
            SolidBrush brush;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            if (bit[index].str == "")
                brush = new SolidBrush(Color.Gray);
            else if (bit[index].value)
                brush = new SolidBrush(Color.OrangeRed);
            else
                brush = new SolidBrush(Color.YellowGreen);
            int width = bitwidth[index];
            g.DrawRectangle(p, left, top, width, _height);
            g.FillRectangle(brush, left, top, width, _height);
            // Text is centred on the cell's horizontal midpoint and at top + 10, which is half of
            // the 20-pixel height.
            Point position = new Point(left + width / 2, top + 10);
            brush = new SolidBrush(Color.Black);
            g.DrawString(bit[index].str, drawFont, brush, position, format);
            left += width;
        }

        /// <summary>
        /// 顯示
        /// </summary>
        public new void Show()
        {
            // Opens at the current cursor position, and the Manual start position keeps the window
            // from relocating it.
            Location = MousePosition;
            StartPosition = FormStartPosition.Manual;
            base.Show();
        }


        /// <summary>
        /// Overrid Paint
        /// Measure String and Draw
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Measuring runs only on the first paint, because bitwidth must exist before
            // DrawRectCell indexes it. The form is sized to the summed widths and one cell height.
            if (!drawed)
            {
                Graphics g = e.Graphics;
                Width = MeasureStringLen(g);
                Height = _height;
                top = e.ClipRectangle.Top;
                InitialLeft = e.ClipRectangle.Left;
            }
            left = InitialLeft;
            for (int i = 0; i < bit.Count; ++i)
                DrawRectCell(e.Graphics, i);
            drawed = true;
        }
    }
}
