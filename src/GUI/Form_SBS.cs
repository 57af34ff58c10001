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
        private DataGridViewCheckBoxColumn column_Scan;
        private Panel panel_Button;
        private Button button_ScanAll;
        private Button button_ClrScan;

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
            SetScanAll(true);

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
                foreach (var sbs in Data.GetInstance(channelIndex).EnumSBSList().Where(x => x.IsScanEnabled))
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

        /// <summary>
        /// Scan All / Clr Scan: 设置或清除每个项目的扫描
        /// </summary>
        private void SetScanAll(bool isScanEnabled)
        {
            Data.GetInstance(channelIndex).EnumSBSList().ForEvery(x => x.IsScanEnabled = isScanEnabled);
            dataGridView_SBS.Refresh();
        }

        private void button_ScanAll_Click(object sender, EventArgs e) => SetScanAll(true);

        private void button_ClrScan_Click(object sender, EventArgs e) => SetScanAll(false);

        /// <summary>
        /// 只有可写项目的Value可编辑, 输入经SBSDataListItem.Value写入芯片
        /// </summary>
        private void dataGridView_SBS_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex == column_Value.Index)
                e.Cancel = !((SBSDataListItem)dataGridView_SBS.Rows[e.RowIndex].DataBoundItem).GetAccess().HasFlag(ACCESS.Write);
        }

        private void dataGridView_SBS_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dataGridView_SBS.CurrentCell is DataGridViewCheckBoxCell)
                dataGridView_SBS.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void InitializeComponent()
        {
            this.groupBox_SBS = new GroupBox();
            this.dataGridView_SBS = new DataGridView();
            this.column_Name = new DataGridViewTextBoxColumn();
            this.column_Value = new DataGridViewTextBoxColumn();
            this.column_Unit = new DataGridViewTextBoxColumn();
            this.column_Scan = new DataGridViewCheckBoxColumn();
            this.panel_Button = new Panel();
            this.button_ScanAll = new Button();
            this.button_ClrScan = new Button();
            this.groupBox_SBS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SBS)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_SBS
            // 
            this.groupBox_SBS.Controls.Add(this.dataGridView_SBS);
            this.groupBox_SBS.Controls.Add(this.panel_Button);
            this.groupBox_SBS.Dock = DockStyle.Fill;
            this.groupBox_SBS.Name = "groupBox_SBS";
            // 
            // dataGridView_SBS
            // 
            this.dataGridView_SBS.AllowUserToAddRows = false;
            this.dataGridView_SBS.AllowUserToDeleteRows = false;
            this.dataGridView_SBS.AutoGenerateColumns = false;
            this.dataGridView_SBS.Columns.AddRange(new DataGridViewColumn[] { this.column_Name, this.column_Value, this.column_Unit, this.column_Scan });
            this.dataGridView_SBS.Dock = DockStyle.Fill;
            this.dataGridView_SBS.Name = "dataGridView_SBS";
            this.dataGridView_SBS.RowHeadersVisible = false;
            this.dataGridView_SBS.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dataGridView_SBS_CellBeginEdit);
            this.dataGridView_SBS.CurrentCellDirtyStateChanged += new EventHandler(this.dataGridView_SBS_CurrentCellDirtyStateChanged);
            // 
            // column_Name
            // 
            this.column_Name.DataPropertyName = "Name";
            this.column_Name.HeaderText = "Name";
            this.column_Name.ReadOnly = true;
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
            this.column_Unit.ReadOnly = true;
            this.column_Unit.Width = 120;
            // 
            // column_Scan
            // 
            this.column_Scan.DataPropertyName = "IsScanEnabled";
            this.column_Scan.HeaderText = "Scan";
            this.column_Scan.Width = 60;
            // 
            // panel_Button
            // 
            this.panel_Button.Controls.Add(this.button_ScanAll);
            this.panel_Button.Controls.Add(this.button_ClrScan);
            this.panel_Button.Dock = DockStyle.Bottom;
            this.panel_Button.Name = "panel_Button";
            this.panel_Button.Size = new Size(864, 40);
            // 
            // button_ScanAll
            // 
            this.button_ScanAll.Location = new Point(6, 8);
            this.button_ScanAll.Name = "button_ScanAll";
            this.button_ScanAll.Size = new Size(128, 25);
            this.button_ScanAll.Text = "Scan All";
            this.button_ScanAll.UseVisualStyleBackColor = true;
            this.button_ScanAll.Click += new EventHandler(this.button_ScanAll_Click);
            // 
            // button_ClrScan
            // 
            this.button_ClrScan.Location = new Point(140, 8);
            this.button_ClrScan.Name = "button_ClrScan";
            this.button_ClrScan.Size = new Size(128, 25);
            this.button_ClrScan.Text = "Clr Scan";
            this.button_ClrScan.UseVisualStyleBackColor = true;
            this.button_ClrScan.Click += new EventHandler(this.button_ClrScan_Click);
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
            WinformGUIInvoke.SetText(this.button_ScanAll, Configure.Text.SBS.ScanAll);
            WinformGUIInvoke.SetFont(this.button_ScanAll, Configure.TextFont.SBS.Button);
            WinformGUIInvoke.SetText(this.button_ClrScan, Configure.Text.SBS.ClrScan);
            WinformGUIInvoke.SetFont(this.button_ClrScan, Configure.TextFont.SBS.Button);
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
