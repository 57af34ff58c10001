using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery.GUI
{
    /// <summary>
    /// Graph页面打开日志文件前询问: 分隔符与表头所在行 (从1起, 不计空行); 答案保留到下次询问
    /// </summary>
    internal class Form_ChartConfig : Form
    {
        private static readonly char[] splitters = { '\t', ',', ';', ' ' };
        private static char splitter = '\t';
        private static int headerLine = 1;

        private TextBox textBox_Preview;
        private Label label_Splitter;
        private ComboBox comboBox_Splitter;
        private Label label_HeaderLine;
        private NumericUpDown numericUpDown_HeaderLine;
        private Button button_OK;
        private Button button_Cancel;

        public Form_ChartConfig(string fileName)
        {
            InitializeComponent();
            Text = fileName;
            textBox_Preview.Lines = File.ReadLines(fileName).Where(s => !s.Equals("")).Take(20).Select((s, i) => (i + 1) + ": " + s).ToArray();
            comboBox_Splitter.SelectedIndex = Array.IndexOf(splitters, splitter);
            numericUpDown_HeaderLine.Value = headerLine;
        }

        public static char getSplitter() => splitter;
        public static int getHeaderLine() => headerLine;

        private void button_OK_Click(object sender, EventArgs e)
        {
            splitter = splitters[comboBox_Splitter.SelectedIndex];
            headerLine = (int)numericUpDown_HeaderLine.Value;
        }

        private void InitializeComponent()
        {
            this.textBox_Preview = new TextBox();
            this.label_Splitter = new Label();
            this.comboBox_Splitter = new ComboBox();
            this.label_HeaderLine = new Label();
            this.numericUpDown_HeaderLine = new NumericUpDown();
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_HeaderLine)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox_Preview
            // 
            this.textBox_Preview.Font = new Font("Consolas", 9F);
            this.textBox_Preview.Location = new Point(12, 12);
            this.textBox_Preview.Multiline = true;
            this.textBox_Preview.Name = "textBox_Preview";
            this.textBox_Preview.ReadOnly = true;
            this.textBox_Preview.ScrollBars = ScrollBars.Both;
            this.textBox_Preview.Size = new Size(560, 250);
            this.textBox_Preview.WordWrap = false;
            // 
            // label_Splitter
            // 
            this.label_Splitter.AutoSize = true;
            this.label_Splitter.Location = new Point(12, 278);
            this.label_Splitter.Name = "label_Splitter";
            this.label_Splitter.Text = "Splitter";
            // 
            // comboBox_Splitter
            // 
            this.comboBox_Splitter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Splitter.Items.AddRange(new object[] { "Tab", ",", ";", "Space" });
            this.comboBox_Splitter.Location = new Point(100, 274);
            this.comboBox_Splitter.Name = "comboBox_Splitter";
            this.comboBox_Splitter.Size = new Size(90, 21);
            // 
            // label_HeaderLine
            // 
            this.label_HeaderLine.AutoSize = true;
            this.label_HeaderLine.Location = new Point(220, 278);
            this.label_HeaderLine.Name = "label_HeaderLine";
            this.label_HeaderLine.Text = "Header Line";
            // 
            // numericUpDown_HeaderLine
            // 
            this.numericUpDown_HeaderLine.Location = new Point(310, 274);
            this.numericUpDown_HeaderLine.Minimum = 1;
            this.numericUpDown_HeaderLine.Name = "numericUpDown_HeaderLine";
            this.numericUpDown_HeaderLine.Size = new Size(60, 20);
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = DialogResult.OK;
            this.button_OK.Location = new Point(416, 272);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new Size(75, 23);
            this.button_OK.Text = "OK";
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new Point(497, 272);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new Size(75, 23);
            this.button_Cancel.Text = "Cancel";
            // 
            // Form_ChartConfig
            // 
            this.AcceptButton = this.button_OK;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new Size(584, 307);
            this.Controls.Add(this.textBox_Preview);
            this.Controls.Add(this.label_Splitter);
            this.Controls.Add(this.comboBox_Splitter);
            this.Controls.Add(this.label_HeaderLine);
            this.Controls.Add(this.numericUpDown_HeaderLine);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ChartConfig";
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_HeaderLine)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
