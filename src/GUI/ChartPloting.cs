using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery.GUI
{
    /// <summary>
    /// Graph页面的曲线窗口: Y1 (左轴) 与 Y2 (右轴) 对X作图.
    /// 以GDI+自绘 (Mono的System.Windows.Forms.DataVisualization会抛NotImplementedException)
    /// </summary>
    internal class ChartPloting : Form
    {
        private class Series
        {
            public List<double> X, Y;
            public string Name;
            public bool IsY2;
        }
        private readonly List<Series> listSeries = new List<Series>();
        private static readonly Color[] colors = { Color.Blue, Color.Red, Color.Green, Color.DarkOrange, Color.Purple, Color.Brown };

        public ChartPloting()
        {
            Text = "Chart";
            ClientSize = new Size(800, 500);
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public void PlotChartY1(List<double> x, List<double> y, string name)
            => listSeries.Add(new Series() { X = x, Y = y, Name = name, IsY2 = false });

        public void PlotChartY2(List<double> x, List<double> y, string name)
            => listSeries.Add(new Series() { X = x, Y = y, Name = name, IsY2 = true });

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var area = new Rectangle(70, 20, ClientSize.Width - 140, ClientSize.Height - 50);
            if (area.Width <= 0 || area.Height <= 0)
                return;
            var g = e.Graphics;
            g.DrawRectangle(Pens.Black, area);

            var x = Range(listSeries.SelectMany(s => s.X));
            var y1 = Range(listSeries.Where(s => !s.IsY2).SelectMany(s => s.Y));
            var y2 = Range(listSeries.Where(s => s.IsY2).SelectMany(s => s.Y));
            g.DrawString(x.min.ToString("G6"), Font, Brushes.Black, area.Left, area.Bottom + 5);
            g.DrawString(x.max.ToString("G6"), Font, Brushes.Black, area.Right - 40, area.Bottom + 5);
            g.DrawString(y1.max.ToString("G6"), Font, Brushes.Black, 5, area.Top);
            g.DrawString(y1.min.ToString("G6"), Font, Brushes.Black, 5, area.Bottom - 15);
            g.DrawString(y2.max.ToString("G6"), Font, Brushes.Black, area.Right + 5, area.Top);
            g.DrawString(y2.min.ToString("G6"), Font, Brushes.Black, area.Right + 5, area.Bottom - 15);

            for (int i = 0; i < listSeries.Count; i++)
            {
                var s = listSeries[i];
                var y = s.IsY2 ? y2 : y1;
                var color = colors[i % colors.Length];
                var points = s.X.Zip(s.Y, (px, py) => new PointF(
                    (float)(area.Left + (px - x.min) / (x.max - x.min) * area.Width),
                    (float)(area.Bottom - (py - y.min) / (y.max - y.min) * area.Height))).ToArray();
                using (var pen = new Pen(color))
                {
                    if (points.Length > 1)
                        g.DrawLines(pen, points);
                }
                using (var brush = new SolidBrush(color))
                    g.DrawString(s.Name + (s.IsY2 ? " (Y2)" : " (Y1)"), Font, brush, area.Left + 5, area.Top + 5 + i * 15);
            }
        }

        private static (double min, double max) Range(IEnumerable<double> values)
        {
            if (!values.Any())
                return (0, 1);
            double min = values.Min(), max = values.Max();
            return max > min ? (min, max) : (min, min + 1);
        }
    }
}
