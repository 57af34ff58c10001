using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fennovel.BP.SmartBattery.MetaData;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.GUI
{
    /// <summary>
    /// Register页面: 列出SBS寄存器, 并定时扫描 (Form_Calibrate所显示的量测值也由此扫描更新)
    /// </summary>
    internal class Form_SBS : Form
    {
        public readonly int channelIndex;
        private static Dictionary<int, Form_SBS> dict;
        private Enabler enabler = new Enabler(true);
        private readonly System.Threading.Timer timer_Scan;
        private static readonly TimeSpan ScanSpan = TimeSpan.FromSeconds(1);

        private GroupBox groupBox_SBS;
        private DataGridView dataGridView_SBS;
        private DataGridViewTextBoxColumn column_Name;
        private DataGridViewTextBoxColumn column_Value;
        private DataGridViewTextBoxColumn column_Unit;

        /// <summary>
        /// Flash读写期间暂停扫描
        /// </summary>
        public bool CanSBSScan { get; set; } = true;

        public Form_SBS(int channelIndex)
        {
            this.channelIndex = channelIndex;
            InitializeComponent();
            UpdateLanguage();

            dataGridView_SBS.DataSource = Data.GetInstance(channelIndex).EnumSBSList().ToList();

            if (dict == null)
                dict = new Dictionary<int, Form_SBS>();
            dict.Add(channelIndex, this);

            timer_Scan = new System.Threading.Timer(ScanSBS, null, ScanSpan, System.Threading.Timeout.InfiniteTimeSpan);
        }

        /// <summary>
        /// 读取每个SBS项目并刷新列表, 然后等待下一次扫描
        /// </summary>
        private void ScanSBS(object state)
        {
            try
            {
                foreach (var sbs in Data.GetInstance(channelIndex).EnumSBSList())
                {
                    if (!CanSBSScan || !MainForm.IsScaning[channelIndex] || !MainForm.IsScaningCurrent)
                        break;
                    sbs.GetListFromUSBCOM();
                }
                if (IsHandleCreated)
                    BeginInvoke(new Action(dataGridView_SBS.Refresh));
            }
            finally
            {
                timer_Scan.Change(ScanSpan, System.Threading.Timeout.InfiniteTimeSpan);
            }
        }

        private void InitializeComponent()
        {
            this.groupBox_SBS = new GroupBox();
            this.dataGridView_SBS = new DataGridView();
            this.column_Name = new DataGridViewTextBoxColumn();
            this.column_Value = new DataGridViewTextBoxColumn();
            this.column_Unit = new DataGridViewTextBoxColumn();
            this.groupBox_SBS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SBS)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_SBS
            // 
            this.groupBox_SBS.Controls.Add(this.dataGridView_SBS);
            this.groupBox_SBS.Dock = DockStyle.Fill;
            this.groupBox_SBS.Name = "groupBox_SBS";
            // 
            // dataGridView_SBS
            // 
            this.dataGridView_SBS.AllowUserToAddRows = false;
            this.dataGridView_SBS.AllowUserToDeleteRows = false;
            this.dataGridView_SBS.AutoGenerateColumns = false;
            this.dataGridView_SBS.Columns.AddRange(new DataGridViewColumn[] { this.column_Name, this.column_Value, this.column_Unit });
            this.dataGridView_SBS.Dock = DockStyle.Fill;
            this.dataGridView_SBS.Name = "dataGridView_SBS";
            this.dataGridView_SBS.ReadOnly = true;
            this.dataGridView_SBS.RowHeadersVisible = false;
            // 
            // column_Name
            // 
            this.column_Name.DataPropertyName = "Name";
            this.column_Name.HeaderText = "Name";
            this.column_Name.Width = 240;
            // 
            // column_Value
            // 
            this.column_Value.DataPropertyName = "Value";
            this.column_Value.HeaderText = "Value";
            this.column_Value.Width = 240;
            // 
            // column_Unit
            // 
            this.column_Unit.DataPropertyName = "Unit";
            this.column_Unit.HeaderText = "Unit";
            this.column_Unit.Width = 120;
            // 
            // Form_SBS
            // 
            this.ClientSize = new Size(870, 603);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox_SBS);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Form_SBS";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.groupBox_SBS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SBS)).EndInit();
            this.ResumeLayout(false);
        }

        public static Form_SBS GetInstance(int channelIndex) => dict.ValueByKey(channelIndex);

        public static Form_SBS GetSelectForm(int channelIndex) => dict.ValueByKey(channelIndex);

        public static void HideAll()
        {
            FormExtend.HideAll(dict);
        }

        public void UpdateLanguage()
        {
            WinformGUIInvoke.SetText(this.groupBox_SBS, Configure.Text.SBS.SBSListView);
            WinformGUIInvoke.SetFont(this.groupBox_SBS, Configure.TextFont.SBS.GroupBox);
        }

        public bool IsEnabled
        {
            get => enabler.IsEnabled;
            set
            {
                if (enabler.IsEnabledChanged(value))
                    Enabled = value;
            }
        }
    }
}
