using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fennovel.BP.SmartBattery.GUI;
using Fennovel.BP.SmartBattery.MetaData;
using Fennovel.BP.SmartBattery.USBCOM.Driver;

namespace Fennovel.BP.SmartBattery
{
    public class MainForm : Form
    {
        public static int CurrentChanIndex { get; private set; } = 0;
        public static bool[] IsScaning = Enumerable.Repeat(true, Configure.MaxChannel).ToArray();
        public static bool IsScaningCurrent = true;
        public static bool IsChanConfigEnable = true;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem toolStripMenuItem_Option;
        private ToolStripMenuItem toolStripMenuItem_Language;
        private FlowLayoutPanel panel_MenuButton;
        private Panel panel_Page;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel_USB;

        private readonly List<Action> listHideAll = new List<Action>();
        private readonly List<Action> listUpdateLanguage = new List<Action>();

        public MainForm()
        {
            InitializeComponent();

            Text = Configure.Version.Software.Name + " " + Configure.Version.Software.ID;
            toolStripStatusLabel_USB.Text = USB.GetStatus(CurrentChanIndex);
            USBDriver.SetUSBStatus1 += SetUSBStatus;
            foreach (LANGUAGE lang in Enum.GetValues(typeof(LANGUAGE)))
                toolStripMenuItem_Language.DropDownItems.Add(new ToolStripMenuItem(LANG.GetLangure_String(lang), null, toolStripMenuItem_LanguageItem_Click) { Tag = lang });

            var form_SBS = new Form_SBS(CurrentChanIndex);
            AddPage(() => Configure.Text.MainForm.Button.Register, true, form_SBS, Form_SBS.HideAll, () => Form_SBS.GetSelectForm(CurrentChanIndex), form_SBS.UpdateLanguage);

            var form_Calibrate = new Form_Calibrate(CurrentChanIndex);
            Calibration.ProBar1 += form_Calibrate.ProgressBar1_SetValue;
            Calibration.ProBar2 += form_Calibrate.ProgressBar2_SetValue;
            AddPage(() => Configure.Text.MainForm.Button.Calibrate, Configure.GUI.Visible.MenuButton.Calibrate, form_Calibrate, Form_Calibrate.HideAll, () => Form_Calibrate.GetSelectForm(CurrentChanIndex), form_Calibrate.UpdateLanguage);

            var form_PRO = new Form_PRO();
            AddPage(() => Configure.Text.MainForm.Button.AdvancedComm, Configure.GUI.Visible.MenuButton.Pro, form_PRO, Form_PRO.HideAll, () => Form_PRO.GetSelectForm(CurrentChanIndex), form_PRO.UpdateLanguage);

            var form_Monitor = new Form_Monitor(SetChannelIndex);
            AddPage(() => Configure.Text.MainForm.Button.Monitor, Configure.GUI.Visible.MenuButton.Monitor, form_Monitor, Form_Monitor.HideAll, () => Form_Monitor.GetSelectForm(CurrentChanIndex), form_Monitor.UpdateLanguage);

            Form_Chart.ProBar1 += (index, length) => statusStrip1.SetText(0, Configure.Text.MainForm.Button.Graph + ": " + (index * 100 / length) + "%");
            AddPage(() => Configure.Text.MainForm.Button.Graph, Configure.GUI.Visible.MenuButton.Chart, new Form_Chart(), Form_Chart.HideAll, () => Form_Chart.GetSelectForm(CurrentChanIndex), null);

            var form_MTools = new Form_MTools();
            AddPage(() => Configure.Text.MainForm.Button.MTools, Configure.GUI.Visible.MenuButton.MTools, form_MTools, Form_MTools.HideAll, () => Form_MTools.GetSelectForm(CurrentChanIndex), form_MTools.UpdateLanguage);

            UpdateLanguage();
        }

        /// <summary>
        /// Option → Language: 切换语言, 保存选择 (重启后有效), 并更新各处文字
        /// </summary>
        private void toolStripMenuItem_LanguageItem_Click(object sender, EventArgs e)
        {
            var lang = (LANGUAGE)((ToolStripMenuItem)sender).Tag;
            Configure.Language = lang;
            Program.SetConfigValue(LANG.ConfigTitle, LANG.GetLangure_String(lang));
            UpdateLanguage();
        }

        public void UpdateLanguage()
        {
            menuStrip1.Font = Configure.TextFont.MainForm.MenuStrip;
            toolStripMenuItem_Option.Text = Configure.Text.MainForm.Menu.Option.Title;
            toolStripMenuItem_Language.Text = Configure.Text.MainForm.Menu.Option.Language;
            foreach (ToolStripMenuItem item in toolStripMenuItem_Language.DropDownItems)
                item.Checked = (LANGUAGE)item.Tag == Configure.Language;
            listUpdateLanguage.ForEach(update => update());
        }

        /// <summary>
        /// Monitor页面选定通道: 设为当前通道并在页面上标示
        /// </summary>
        private void SetChannelIndex(int channelIndex)
        {
            CurrentChanIndex = channelIndex;
            Form_Monitor.SetSelectedChannel(channelIndex);
        }

        private void SetUSBStatus(int channelIndex, string status)
        {
            if (channelIndex == CurrentChanIndex)
                statusStrip1.SetText(0, status);
        }

        /// <summary>
        /// 加入一个子页面与其菜单按钮: 页面嵌入panel_Page, 按钮按Configure的可见设定显示
        /// </summary>
        private void AddPage(Func<string> text, bool isVisible, Form page, Action hideAll, Func<Form> getSelectForm, Action updateLanguage)
        {
            page.TopLevel = false;
            page.Parent = panel_Page;
            page.Dock = DockStyle.Fill;
            page.Hide();
            listHideAll.Add(hideAll);

            var button = new Button()
            {
                BackColor = Configure.Color.MenuButton,
                Size = new Size(120, 40),
                Visible = isVisible,
            };
            button.Click += (s, e) =>
            {
                listHideAll.ForEach(hide => hide());
                foreach (Control c in panel_MenuButton.Controls) c.BackColor = Configure.Color.MenuButton;
                button.BackColor = Configure.Color.MenuButtonHighlight;
                getSelectForm().Show();
            };
            panel_MenuButton.Controls.Add(button);
            listUpdateLanguage.Add(() =>
            {
                button.Text = text();
                button.Font = Configure.TextFont.MainForm.MenuButton;
                updateLanguage?.Invoke();
            });
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.toolStripMenuItem_Option = new ToolStripMenuItem();
            this.toolStripMenuItem_Language = new ToolStripMenuItem();
            this.panel_MenuButton = new FlowLayoutPanel();
            this.panel_Page = new Panel();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel_USB = new ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.Add(this.toolStripMenuItem_Option);
            this.menuStrip1.Name = "menuStrip1";
            // 
            // toolStripMenuItem_Option
            // 
            this.toolStripMenuItem_Option.DropDownItems.Add(this.toolStripMenuItem_Language);
            this.toolStripMenuItem_Option.Name = "toolStripMenuItem_Option";
            // 
            // toolStripMenuItem_Language
            // 
            this.toolStripMenuItem_Language.Name = "toolStripMenuItem_Language";
            // 
            // panel_MenuButton
            // 
            this.panel_MenuButton.Dock = DockStyle.Top;
            this.panel_MenuButton.Name = "panel_MenuButton";
            this.panel_MenuButton.Size = new Size(870, 48);
            // 
            // panel_Page
            // 
            this.panel_Page.Dock = DockStyle.Fill;
            this.panel_Page.Name = "panel_Page";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.Add(this.toolStripStatusLabel_USB);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Font = Configure.TextFont.StatusBar.Default;
            // 
            // MainForm
            // 
            this.ClientSize = new Size(870, 675);
            this.Controls.Add(this.panel_Page);
            this.Controls.Add(this.panel_MenuButton);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
