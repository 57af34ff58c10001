using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Fennovel.BP.SmartBattery.GUI;
using Xunit;

namespace SmartBattery.Tests
{
    /// <summary>
    /// Pages whose buttons Configure hides (Tools, Graph), through their own handlers.
    /// </summary>
    public class HiddenPagesTests
    {
        public HiddenPagesTests() => TestStart.Start();

        static T Get<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);

        static readonly KeyEventArgs Enter = new KeyEventArgs(Keys.Enter);

        [Fact]
        public void Tools_Numeral_Dec255GivesHexAndBin_BadHexTurnsRed()
        {
            var page = Form_MTools.GetSelectForm(0);
            Get<TextBox>(page, "textBox_Dec2Dec").Text = "255";
            Get<TextBox>(page, "textBox_Hex2Hex").Text = "zz";
            Get<TextBox>(page, "textBox_Bin2Bin").Text = "0b1" + new string('0', 64);
            Call(page, "textBox_Dec2Dec_KeyDown", page, Enter);

            Assert.Equal("0xff", Get<TextBox>(page, "textBox_Dec2Hex").Text);
            Assert.Equal("0b11111111", Get<TextBox>(page, "textBox_Dec2Bin").Text);
            Assert.Equal(Color.Red, Get<TextBox>(page, "textBox_Hex2Hex").BackColor);
            Assert.Equal(Color.Red, Get<TextBox>(page, "textBox_Bin2Bin").BackColor);
        }

        [Fact]
        public void Tools_Checksum_Of16And09_IsE0_WithItsCrc8()
        {
            var page = Form_MTools.GetSelectForm(0);
            var box0 = Get<TextBox>(page, "textBox_CRC0");
            box0.Text = "16,09";
            Call(page, "textBox_CRC39_KeyDown", box0, Enter);

            Assert.Equal("09", Get<TextBox>(page, "textBox_CRC1").Text);
            Assert.Equal("0xE0", Get<TextBox>(page, "textBox_CheckSum").Text);
            Assert.Equal("0x16", Get<TextBox>(page, "textBox_CRCResult").Text);
        }

        [Fact]
        public void Tools_Ascii_AB_GivesHexAndBack()
        {
            var page = Form_MTools.GetSelectForm(0);
            var ascii = Get<TextBox>(page, "textBox_ConvertASCII");
            var hex = Get<TextBox>(page, "textBox_ConvertHEX");
            ascii.Text = "AB";
            Call(page, "button_ASCII2HEX_Click", page, EventArgs.Empty);
            Assert.Equal("41 42 ", hex.Text);

            ascii.Text = "";
            Call(page, "button_HEX2ASCII_Click", page, EventArgs.Empty);
            Assert.Equal("AB", ascii.Text);
        }

        [Fact]
        public void Graph_LoadsACsvLog_WithTheAnswersOfChartConfig()
        {
            var file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "Time,Voltage,Current", "0,3800,100", "", "1,3810,-50", "2,3790,2000" });
            try
            {
                var config = new Form_ChartConfig(file);
                Get<ComboBox>(config, "comboBox_Splitter").SelectedIndex = 1;   // ","
                Get<NumericUpDown>(config, "numericUpDown_HeaderLine").Value = 1;
                Call(config, "button_OK_Click", config, EventArgs.Empty);

                // as button_ChartPlotOpenLog_Click takes the answers after its file dialog
                var page = Form_Chart.GetSelectForm(0);
                page.GetType().GetField("splitter", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, Form_ChartConfig.getSplitter());
                page.GetType().GetField("headerLine", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, Form_ChartConfig.getHeaderLine() - 1);
                var grid = Get<DataGridView>(page, "dataGridView_ChartPlot");
                Get<ComboBox>(page, "comboBox_ChartPlot").Text = file;
                Call(page, "comboBox_ChartPlot_KeyDown", page, Enter);

                Assert.True(TestStart.WaitFor(() => { Application.DoEvents(); return grid.Rows.Count == 4; }));
                Assert.Equal(new[] { "Time_0", "Voltage_1", "Current_2" }, new[] { grid.Columns[0].Name, grid.Columns[1].Name, grid.Columns[2].Name });
                Assert.Equal("-50", Call(page, "GetMemoryCacheValue", 1, 2));
                Assert.Equal("2000", Call(page, "GetMemoryCacheValue", 2, 2));
            }
            finally
            {
                Form_Chart.GetSelectForm(0).Form_Chart_FormClosing(null, null);
                File.Delete(file);
            }
        }
    }
}
