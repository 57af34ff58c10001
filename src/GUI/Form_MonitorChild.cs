using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery.GUI
{
    /// <summary>
    /// Monitor页面中的一个通道: 显示通道名, 可将其选为主窗口的当前通道
    /// </summary>
    internal class Form_MonitorChild : Form
    {
        private static int count = 0;
        private readonly SETCHANNELINDEX setChannelIndex;
        private bool isSelected = false;

        private Label label_Channel;
        private Button button_SetAsSelectedChan;

        public int ChannelIndex { get; }

        public Form_MonitorChild(SETCHANNELINDEX fun)
        {
            InitializeComponent();
            setChannelIndex = fun;
            ChannelIndex = count++;
            UpdateLanguage();
        }

        public void UpdateLanguage()
        {
            label_Channel.SetFont(Configure.TextFont.Monitor.Label);
            label_Channel.SetText((isSelected ? Configure.Text.Monitor.SubForm.Seletced : "") + Configure.Text.Monitor.SubForm.Channel + (ChannelIndex + 1));
            button_SetAsSelectedChan.SetText(Configure.Text.Monitor.Menu.SetAsSelectedChan);
        }

        /// <summary>
        /// 标示本通道已被选为当前通道
        /// </summary>
        public void SetSelectedChannel()
        {
            isSelected = true;
            UpdateLanguage();
        }

        private void button_SetAsSelectedChan_Click(object sender, EventArgs e) => setChannelIndex(ChannelIndex);

        private void InitializeComponent()
        {
            this.label_Channel = new Label();
            this.button_SetAsSelectedChan = new Button();
            this.SuspendLayout();
            // 
            // label_Channel
            // 
            this.label_Channel.AutoSize = true;
            this.label_Channel.Location = new Point(10, 10);
            this.label_Channel.Name = "label_Channel";
            // 
            // button_SetAsSelectedChan
            // 
            this.button_SetAsSelectedChan.FlatStyle = FlatStyle.Flat;
            this.button_SetAsSelectedChan.Location = new Point(10, 40);
            this.button_SetAsSelectedChan.Name = "button_SetAsSelectedChan";
            this.button_SetAsSelectedChan.Size = new Size(180, 30);
            this.button_SetAsSelectedChan.Click += new EventHandler(this.button_SetAsSelectedChan_Click);
            // 
            // Form_MonitorChild
            // 
            this.ClientSize = new Size(367, 251);
            this.ControlBox = false;
            this.Controls.Add(this.label_Channel);
            this.Controls.Add(this.button_SetAsSelectedChan);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Form_MonitorChild";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
