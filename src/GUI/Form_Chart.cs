/*
 * Loads a delimited text log into a grid and plots chosen columns as chart series. Opening a file
 * first asks for a separator and a header line. Chart_LoadLog1 then splits the data lines on a
 * worker task and writes every cell into a temporary file through the static CacheUnit, which
 * keeps one byte offset per row. The grid runs in virtual mode, so each visible cell is read back
 * from that file when it is shown. A right-click menu stores each column's number format and axis
 * role in GridViewFormat, whose entries match grid column indices, and the Plot button parses the
 * selected columns into X, Y1 and Y2 series for ChartPloting.
 */
using Fennovel.BP.SmartBattery.Tools;
using Fennovel.BP.SmartBattery.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery.GUI {
    /// <summary>
    /// A load runs in this order: EnterBusyState, then Chart_LoadLog (which awaits Chart_LoadLog1,
    /// calls CacheUnit.GenerateDictionary and builds the columns), then LeaveBusyState at its end.
    /// GridViewFormat stays null until the first load, but the grid has no columns before then, so
    /// the column handlers have nothing to index.
    /// </summary>
    internal class Form_Chart : Form {
        /// <summary>
        /// Number format chosen from the context menu. Plot parses HEX cells as hexadecimal
        /// integers and parses DEC and STR cells alike as floating-point text.
        /// </summary>
        private enum GridViewNumerical { HEX = 0, DEC, STR }
        /// <summary>
        /// Axis role used by Plot: X supplies the horizontal values, and Y1 and Y2 columns are
        /// passed to PlotChartY1 or PlotChartY2.
        /// </summary>
        private enum GridViewAxixY { Y1, Y2, X }
        /// <summary>
        /// There is one entry per grid column, at the same index, and a new column starts as DEC on
        /// Y1.
        /// </summary>
        class GridViewConfig {
            public GridViewNumerical Numerical;
            public GridViewAxixY AxixY;
            public GridViewConfig() {
                Numerical = GridViewNumerical.DEC;
                AxixY = GridViewAxixY.Y1; }
            public GridViewConfig(GridViewNumerical Numerical, GridViewAxixY AxixY) {
                this.Numerical = Numerical;
                this.AxixY = AxixY;
            }
        }
        /// <summary>
        /// Pairs a parse style with an axis role; because the parameterless constructor is private,
        /// code outside the class must supply both.
        /// </summary>
        private class Plot1_CONFIG {
            public System.Globalization.NumberStyles Style;
            public GridViewAxixY AxixY;
            private Plot1_CONFIG() { }
            public Plot1_CONFIG(System.Globalization.NumberStyles Style, GridViewAxixY AxixY) {
                this.Style = Style;
                this.AxixY = AxixY;
            }
        }
        /// <summary>
        /// Holds a parsed data line tagged with its position among the non-empty lines, so results
        /// that Parallel.ForEach gathers out of order can be sorted back into file order before
        /// caching.
        /// </summary>
        private class TableCell {
            public readonly int index;
            public string[] line;
            public TableCell(int index, string[] line) { this.index = index;this.line = line; }
        }
        /// <summary>
        /// This is the cell lookup held by CacheUnit.getValue; every method assigned to it and
        /// every caller here pass the row first and the column second.
        /// </summary>
        public delegate bool GETVALUE(int col, int row, out object obj);
        /// <summary>
        /// Progress callback raised on the load's worker thread, with (lines reached, total lines)
        /// for each batch and (100, 100) at the end. It is invoked without a null check, so a
        /// handler must be attached before loading, or the task faults and Chart_LoadLog shows the
        /// exception message.
        /// </summary>
        public static event ProgressBarDelegate<long> ProBar1 = null;

        private ContextMenuStrip contextMenuStrip_DataGrid;
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem hToolStripMenuItem_DEC;
        private ToolStripMenuItem hToolStripMenuItem_HEX;
        private ToolStripMenuItem hToolStripMenuItem_STR;
        private ToolStripSeparator gridY1ToolStripMenuItem;
        private ToolStripMenuItem ToolStripMenuItem_gridY1;
        private ToolStripMenuItem ToolStripMenuItem_gridY2;
        private Button button_ChartPlotLogCLR;
        private Button button_ChartPlotLogPlot;
        private Button button_ChartPlotOpenLog;
        private ComboBox comboBox_ChartPlot;
        private DataGridView dataGridView_ChartPlot;
        private ToolStripMenuItem ToolStripMenuItem_gridX;
        private SplitContainer splitContainer1;

        /// <summary>
        /// Designer layout: the top panel holds the path box and the Open, Clear and Plot buttons,
        /// and the bottom panel holds the read-only grid. All six menu items share one Click
        /// handler, which tells them apart by reference; the separator sits at menu index 3.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.contextMenuStrip_DataGrid = new ContextMenuStrip(this.components);
            this.hToolStripMenuItem_DEC = new ToolStripMenuItem();
            this.hToolStripMenuItem_HEX = new ToolStripMenuItem();
            this.hToolStripMenuItem_STR = new ToolStripMenuItem();
            this.gridY1ToolStripMenuItem = new ToolStripSeparator();
            this.ToolStripMenuItem_gridX = new ToolStripMenuItem();
            this.ToolStripMenuItem_gridY1 = new ToolStripMenuItem();
            this.ToolStripMenuItem_gridY2 = new ToolStripMenuItem();
            this.splitContainer1 = new SplitContainer();
            this.button_ChartPlotLogCLR = new Button();
            this.button_ChartPlotLogPlot = new Button();
            this.button_ChartPlotOpenLog = new Button();
            this.comboBox_ChartPlot = new ComboBox();
            this.dataGridView_ChartPlot = new DataGridView();
            this.contextMenuStrip_DataGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ChartPlot)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip_DataGrid
            // 
            this.contextMenuStrip_DataGrid.ImageScalingSize = new Size(24, 24);
            this.contextMenuStrip_DataGrid.Items.AddRange(new ToolStripItem[] {
            this.hToolStripMenuItem_DEC,
            this.hToolStripMenuItem_HEX,
            this.hToolStripMenuItem_STR,
            this.gridY1ToolStripMenuItem,
            this.ToolStripMenuItem_gridX,
            this.ToolStripMenuItem_gridY1,
            this.ToolStripMenuItem_gridY2});
            this.contextMenuStrip_DataGrid.Name = "contextMenuStrip_DataGrid";
            this.contextMenuStrip_DataGrid.Size = new Size(116, 142);
            // 
            // hToolStripMenuItem_DEC
            // 
            this.hToolStripMenuItem_DEC.Name = "hToolStripMenuItem_DEC";
            this.hToolStripMenuItem_DEC.Size = new Size(115, 22);
            this.hToolStripMenuItem_DEC.Text = "DEC";
            this.hToolStripMenuItem_DEC.Click += new EventHandler(this.hToolStripMenuItem_ChartPlot_Click);
            // 
            // hToolStripMenuItem_HEX
            // 
            this.hToolStripMenuItem_HEX.Name = "hToolStripMenuItem_HEX";
            this.hToolStripMenuItem_HEX.Size = new Size(115, 22);
            this.hToolStripMenuItem_HEX.Text = "HEX";
            this.hToolStripMenuItem_HEX.Click += new EventHandler(this.hToolStripMenuItem_ChartPlot_Click);
            // 
            // hToolStripMenuItem_STR
            // 
            this.hToolStripMenuItem_STR.Name = "hToolStripMenuItem_STR";
            this.hToolStripMenuItem_STR.Size = new Size(115, 22);
            this.hToolStripMenuItem_STR.Text = "STR";
            this.hToolStripMenuItem_STR.Click += new EventHandler(this.hToolStripMenuItem_ChartPlot_Click);
            // 
            // gridY1ToolStripMenuItem
            // 
            this.gridY1ToolStripMenuItem.Name = "gridY1ToolStripMenuItem";
            this.gridY1ToolStripMenuItem.Size = new Size(112, 6);
            // 
            // ToolStripMenuItem_gridX
            // 
            this.ToolStripMenuItem_gridX.Name = "ToolStripMenuItem_gridX";
            this.ToolStripMenuItem_gridX.Size = new Size(115, 22);
            this.ToolStripMenuItem_gridX.Text = "GridX";
            this.ToolStripMenuItem_gridX.Click += new EventHandler(this.hToolStripMenuItem_ChartPlot_Click);
            // 
            // ToolStripMenuItem_gridY1
            // 
            this.ToolStripMenuItem_gridY1.Name = "ToolStripMenuItem_gridY1";
            this.ToolStripMenuItem_gridY1.Size = new Size(115, 22);
            this.ToolStripMenuItem_gridY1.Text = "GridY1";
            this.ToolStripMenuItem_gridY1.Click += new EventHandler(this.hToolStripMenuItem_ChartPlot_Click);
            // 
            // ToolStripMenuItem_gridY2
            // 
            this.ToolStripMenuItem_gridY2.Name = "ToolStripMenuItem_gridY2";
            this.ToolStripMenuItem_gridY2.Size = new Size(115, 22);
            this.ToolStripMenuItem_gridY2.Text = "GridY2";
            this.ToolStripMenuItem_gridY2.Click += new EventHandler(this.hToolStripMenuItem_ChartPlot_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Location = new Point(12, 5);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.button_ChartPlotLogCLR);
            this.splitContainer1.Panel1.Controls.Add(this.button_ChartPlotLogPlot);
            this.splitContainer1.Panel1.Controls.Add(this.button_ChartPlotOpenLog);
            this.splitContainer1.Panel1.Controls.Add(this.comboBox_ChartPlot);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView_ChartPlot);
            this.splitContainer1.Size = new Size(846, 586);
            this.splitContainer1.SplitterDistance = 46;
            this.splitContainer1.TabIndex = 17;
            // 
            // button_ChartPlotLogCLR
            // 
            this.button_ChartPlotLogCLR.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button_ChartPlotLogCLR.Location = new Point(538, 15);
            this.button_ChartPlotLogCLR.Name = "button_ChartPlotLogCLR";
            this.button_ChartPlotLogCLR.Size = new Size(80, 22);
            this.button_ChartPlotLogCLR.TabIndex = 19;
            this.button_ChartPlotLogCLR.Text = "Clear";
            this.button_ChartPlotLogCLR.UseVisualStyleBackColor = true;
            this.button_ChartPlotLogCLR.Click += new EventHandler(this.button_ChartPlotLogCLR_Click);
            // 
            // button_ChartPlotLogPlot
            // 
            this.button_ChartPlotLogPlot.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button_ChartPlotLogPlot.Location = new Point(665, 15);
            this.button_ChartPlotLogPlot.Name = "button_ChartPlotLogPlot";
            this.button_ChartPlotLogPlot.Size = new Size(80, 23);
            this.button_ChartPlotLogPlot.TabIndex = 18;
            this.button_ChartPlotLogPlot.Text = "Plot";
            this.button_ChartPlotLogPlot.UseVisualStyleBackColor = true;
            this.button_ChartPlotLogPlot.Click += new EventHandler(this.button_ChartPlotLogPlot_Click);
            // 
            // button_ChartPlotOpenLog
            // 
            this.button_ChartPlotOpenLog.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button_ChartPlotOpenLog.Location = new Point(411, 15);
            this.button_ChartPlotOpenLog.Name = "button_ChartPlotOpenLog";
            this.button_ChartPlotOpenLog.Size = new Size(80, 22);
            this.button_ChartPlotOpenLog.TabIndex = 17;
            this.button_ChartPlotOpenLog.Text = "Open";
            this.button_ChartPlotOpenLog.UseVisualStyleBackColor = true;
            this.button_ChartPlotOpenLog.Click += new EventHandler(this.button_ChartPlotOpenLog_Click);
            // 
            // comboBox_ChartPlot
            // 
            this.comboBox_ChartPlot.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_ChartPlot.FormattingEnabled = true;
            this.comboBox_ChartPlot.Location = new Point(18, 15);
            this.comboBox_ChartPlot.Name = "comboBox_ChartPlot";
            this.comboBox_ChartPlot.Size = new Size(376, 23);
            this.comboBox_ChartPlot.TabIndex = 16;
            this.comboBox_ChartPlot.KeyDown += new KeyEventHandler(this.comboBox_ChartPlot_KeyDown);
            // 
            // dataGridView_ChartPlot
            // 
            this.dataGridView_ChartPlot.AllowUserToAddRows = false;
            this.dataGridView_ChartPlot.AllowUserToDeleteRows = false;
            this.dataGridView_ChartPlot.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dataGridView_ChartPlot.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dataGridView_ChartPlot.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_ChartPlot.Location = new Point(2, 2);
            this.dataGridView_ChartPlot.Margin = new Padding(2);
            this.dataGridView_ChartPlot.Name = "dataGridView_ChartPlot";
            this.dataGridView_ChartPlot.ReadOnly = true;
            this.dataGridView_ChartPlot.RowTemplate.Height = 30;
            this.dataGridView_ChartPlot.Size = new Size(842, 532);
            this.dataGridView_ChartPlot.TabIndex = 11;
            this.dataGridView_ChartPlot.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dataGridView_ChartPlot_CellMouseDown);
            this.dataGridView_ChartPlot.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView_ChartPlot_ColumnHeaderMouseClick);
            this.dataGridView_ChartPlot.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridView_ChartPlot_RowPostPaint);
            // 
            // Form_Chart
            // 
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(870, 603);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Form_Chart";
            this.FormClosing += new FormClosingEventHandler(this.Form_Chart_FormClosing);
            this.contextMenuStrip_DataGrid.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ChartPlot)).EndInit();
            this.ResumeLayout(false);
        }

        public  Form_Chart() {
            InitializeComponent();
            dataGridView_ChartPlot.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            // dict is static and shared by all instances, and it is created on the first
            // construction.
            if (dict == null)
                dict = new Dictionary<int, Form_Chart>();
            // Registers this form under key 0, the key GetSelectForm(0) finds; a second
            // construction makes Dictionary.Add throw because the key already exists.
            dict.Add(0,this);
        }
        /// <summary>
        /// Column separator for the next load. Form_ChartConfig sets it, a cancelled dialog resets
        /// it to tab, and the Enter-key load reuses it.
        /// </summary>
        private char splitter = '\t';
        private const char splitter_Default = '\t';
        /// <summary>
        /// Zero-based index of the header among the file's non-empty lines; parsing starts at the
        /// next line, and earlier lines are skipped.
        /// </summary>
        private int headerLine = 0;
        private const int headerLine_Default = 0;
        /// <summary>
        /// First number used in column-name suffixes, so with 0 the header names Time and Volt
        /// become Time_0 and Volt_1.
        /// </summary>
        private int GridIndex = 0;
        /// <summary>
        /// Largest cell count found in any data line; when the header has fewer names, Dummy_n
        /// columns are added up to this count.
        /// </summary>
        private int MaxCol = 0;
        /// <summary>
        /// Counts the non-empty lines from the header on, header included, so it is one more than
        /// the data rows. Example: 10 lines with the header at 0 give MaxRow 10 and 9 data rows,
        /// which is why Plot loops to Rows.Count - 1.
        /// </summary>
        private int MaxRow = 0;
        /// <summary>
        /// Internal cell separator: the chosen splitter is replaced by '\0' before splitting, and
        /// every cached cell is stored with a trailing '\0'.
        /// </summary>
        private const char splitter1 = '\0';
        private static Dictionary<int, Form_Chart> dict;
        private DataTable table = null;
        /// <summary>
        /// Holds the header line with the splitter turned into '\0' and runs collapsed. The load
        /// task writes it, and Chart_LoadLog splits it back into column names.
        /// </summary>
        private string strheader;
        private List<GridViewConfig> GridViewFormat;
        /// <summary>
        /// Column last right-clicked, which the menu item handler edits in GridViewFormat; it is -1
        /// until the first right-click.
        /// </summary>
        private int DataGridView_ColumnIndex = -1;
        /// <summary>
        /// Hide All opened form
        /// </summary>
        public static void HideAll() { FormExtend.HideAll(dict); }
        /// <summary>
        /// Get selected data form by channelIndex
        /// </summary>
        public static Form_Chart GetSelectForm(int channelIndex) { return dict.ValueByKey(channelIndex); }

        /// <summary>
        /// Empties the grid and turns off virtual mode; the temp-file cache and GridViewFormat
        /// remain until the next load or until the form closes.
        /// </summary>
        private void button_ChartPlotLogCLR_Click(object sender, EventArgs e) {
            dataGridView_ChartPlot.VirtualMode =false;
            dataGridView_ChartPlot.DataSource = null;
            dataGridView_ChartPlot.Columns.Clear();
        }

        /// <summary>
        /// Describes a column selected for plotting: its grid index, parse style and header name.
        /// The default index -1 stands for "no X column chosen".
        /// </summary>
        private class GridInfo {
            public readonly int index;
            public readonly System.Globalization.NumberStyles style;
            public readonly string name;
            public GridInfo(int index = -1, System.Globalization.NumberStyles style = System.Globalization.NumberStyles.Float, string name = "") {this.index = index;this.style = style;this.name = name; }
            public static GridInfo Create(int index, System.Globalization.NumberStyles style, string name) {  return new GridInfo(index, style, name); }
        }
        /// <summary>
        /// Builds chart series from the selected columns using each column's GridViewFormat entry.
        /// Cells are read as raw text from the cache and parsed according to the column style.
        /// Missing or unparseable cells become 0, so every series keeps exactly one point per data
        /// row.
        /// </summary>
        private void button_ChartPlotLogPlot_Click(object sender, EventArgs e) {
            EnterBusyState();
            List<ChartTuple> ChartTuples = new List<ChartTuple>();
            List<ChartTuple> ChartTuples1 = new List<ChartTuple>();
            // gridX keeps its defaults unless an X column is selected, and IsExistGridX decides
            // whether it is used.
            GridInfo gridX = new GridInfo();
            List<GridInfo> gridY1 = new List<GridInfo>();
            List<GridInfo> gridY2 = new List<GridInfo>();
            bool IsExistGridX =false;
            // Sorts the selected columns by role. If several are marked X, the last one visited
            // wins. STR keeps the Float style, so it parses the same way as DEC.
            for (var Column= 0; Column < dataGridView_ChartPlot.SelectedColumns.Count; Column++) {
                int index = dataGridView_ChartPlot.SelectedColumns[Column].Index;
                var style = System.Globalization.NumberStyles.Float;
                string name = dataGridView_ChartPlot.SelectedColumns[Column].Name;
                switch (GridViewFormat[index].Numerical) {
                    case GridViewNumerical.DEC:style = System.Globalization.NumberStyles.Float; break;
                    // HexNumber already includes AllowHexSpecifier, so this equals the plain hex
                    // style; the later equality tests compare against this same value to detect
                    // HEX columns.
                    case GridViewNumerical.HEX:style = System.Globalization.NumberStyles.HexNumber | System.Globalization.NumberStyles.AllowHexSpecifier; break;
                    default:
                        break;
                }
                switch (GridViewFormat[index].AxixY) {
                    case GridViewAxixY.X:
                        gridX = GridInfo.Create(index, style, name);IsExistGridX = true;break;
                    case GridViewAxixY.Y1: gridY1.Add(GridInfo.Create(index, style, name));break;
                    case GridViewAxixY.Y2: gridY2.Add(GridInfo.Create(index, style, name)); break;
                }
            }
            // One X value per data row, shared by every Y1 and Y2 series.
            List<double> GridX_count = new List<double>(); //list of row index in log records file
            // Without an X column, X is the zero-based row number: 0, 1, 2 and so on.
            if (!IsExistGridX){for (int row = 0; row < dataGridView_ChartPlot.Rows.Count-1; row++) GridX_count.Add(row);}
            else if (gridX.style == (System.Globalization.NumberStyles.HexNumber | System.Globalization.NumberStyles.AllowHexSpecifier))//display grid X by Int
            {
                // HEX X cells parse as 32-bit integers: 1A gives 26 and FFFFFFFF gives -1. Text
                // with a 0x prefix, or with more than eight digits, fails and leaves 0.
                for (int row = 0; row < dataGridView_ChartPlot.Rows.Count - 1; row++) {
                    object value = null;
                    double row_count = 0;
                    // getValue returns false while the cache is being written or when the row is
                    // out of range, and the row then gets 0.
                    if (Form_Chart.CacheUnit.getValue(row, gridX.index, out value)) {
                        int temp = 0;
                        if (int.TryParse((string)value, System.Globalization.NumberStyles.HexNumber | System.Globalization.NumberStyles.AllowHexSpecifier, null, out temp))
                        {
                            row_count = (double)temp;
                        } 
                    }
                    GridX_count.Add(row_count);
                }
            }
            else//display grid X by double
            {
                // Other styles use double.TryParse under the current culture, so the decimal
                // separator accepted depends on machine settings; a failed parse gives 0.
                for (int row = 0; row < dataGridView_ChartPlot.Rows.Count - 1; row++)
                {
                    object value = null;
                    double row_count = 0;
                    if (Form_Chart.CacheUnit.getValue(row, gridX.index, out value))
                    {
                        if (!double.TryParse((string)value, out row_count)) row_count = 0;
                    }
                    GridX_count.Add(row_count);
                }
            }
            // Builds one ChartTuple per data row, holding the X value and the Y1 cells in gridY1
            // order; series i later reads y[i] from each tuple.
            for (int row = 0; row < dataGridView_ChartPlot.Rows.Count - 1; row++) {
                double[] GridY1_values = new double[gridY1.Count];
                for (int gridy1 = 0; gridy1 < gridY1.Count; gridy1++)
                {
                    object value = null;
                    double row_count = 0;
                    if (Form_Chart.CacheUnit.getValue(row, gridY1[gridy1].index, out value))
                    {
                        // Same per-cell rule as for X: HEX columns use hex integer parsing, every
                        // other style uses double parsing, and failures stay 0.
                        if (gridY1[gridy1].style == (System.Globalization.NumberStyles.HexNumber | System.Globalization.NumberStyles.AllowHexSpecifier))//display grid X by Int
                        {
                            int temp = 0;
                            if (int.TryParse((string)value, System.Globalization.NumberStyles.HexNumber | System.Globalization.NumberStyles.AllowHexSpecifier, null, out temp))
                                row_count = (double)temp;
                        }
                        else { if (!double.TryParse((string)value, out row_count)) row_count = 0; }
                    }
                    GridY1_values[gridy1] = row_count;
                }
                ChartTuples.Add(ChartTuple.Create(GridX_count[row], GridY1_values));
            }
            // Y2 tuples are built in a separate pass with the same X values, so both tuple lists
            // have one entry per data row and can share GridX_values.
            for (int row = 0; row < dataGridView_ChartPlot.Rows.Count - 1; row++) {
                double[] GridY2_values = new double[gridY2.Count];
                for (int gridy2 = 0; gridy2 < gridY2.Count; gridy2++)
                {
                    object value = null;
                    double row_count = 0;
                    if (Form_Chart.CacheUnit.getValue(row, gridY2[gridy2].index, out value))
                    {
                        if (gridY2[gridy2].style == (System.Globalization.NumberStyles.HexNumber | System.Globalization.NumberStyles.AllowHexSpecifier))//display grid X by Int
                        {
                            int temp = 0;
                            if (int.TryParse((string)value, System.Globalization.NumberStyles.HexNumber | System.Globalization.NumberStyles.AllowHexSpecifier, null, out temp))
                                row_count = (double)temp;
                        }
                        else { if (!double.TryParse((string)value, out row_count)) row_count = 0; }
                    }
                    GridY2_values[gridy2] = row_count;
                }
                ChartTuples1.Add(ChartTuple.Create(GridX_count[row], GridY2_values));
            }
            bool isSuccess = true;
            if (isSuccess) {
                ChartPloting Chart = new ChartPloting();
                // X values are taken from the Y1 tuples; they equal GridX_count, so the Y2 series
                // use the same list.
                List<double> GridX_values = ChartTuples.Select(data => data.x).ToList();
                for (int i = 0; i < gridY1.Count; i++) {
                    // The lambda captures the loop variable i, but ToList evaluates it at once, so
                    // each series gets its own column before i changes.
                    List<double> GridY1_values = ChartTuples.Select(data => data.y[i]).ToList();
                    Chart.PlotChartY1(GridX_values, GridY1_values, gridY1[i].name);
                }
                for (int i = 0; i < gridY2.Count; i++) {
                    List<double> GridY2_values = ChartTuples1.Select(data => data.y[i]).ToList();
                    Chart.PlotChartY2(GridX_values, GridY2_values, gridY2[i].name);
                }
                Chart.Show();
            }
            else {
                String mainText = "Log Data Convert Fail!";
                MessageBox.Show(mainText);}
            LeaveBusyState();
        }
        
        /// <summary>
        /// Prepares the grid for virtual mode, where cells store no values and each displayed cell
        /// raises CellValueNeeded, which is answered from the cache. The FullRowSelect set here is
        /// replaced by FullColumnSelect once the columns exist.
        /// </summary>
        private void GridListView_Initial(ref DataGridView grid) {
            grid.ColumnHeadersDefaultCellStyle.BackColor = Color.Navy;
            grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            grid.VirtualMode = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToOrderColumns = false;
            grid.CellValueNeeded += dataGridView1_CellValueNeeded;
            grid.Font = new System.Drawing.Font("Consolas", 10);
            grid.Name = "Plot Log";
            grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            grid.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            grid.GridColor = System.Drawing.Color.Black;
            grid.RowHeadersVisible = true;
            dataGridView_ChartPlot.SelectionMode = DataGridViewSelectionMode.FullRowSelect;   
        }

        /// <summary>
        /// Grid rows and columns map straight to cache rows and cells, so grid row 0 is the first
        /// line after the header.
        /// </summary>
        private void dataGridView1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) { e.Value = GetMemoryCacheValue(e.RowIndex, e.ColumnIndex); }
        /// <summary>
        /// Returns null while the cache is still being written or when the cell is out of range,
        /// and the grid shows that as an empty cell.
        /// </summary>
        private object GetMemoryCacheValue(int row, int col) {
            object value = null;
            if (!CacheUnit.getValue(row, col, out value)) { value = null; }
            return value;
        }
        /// <summary>
        /// Static store for the parsed log: cells go to a temporary file as Encoding.Default bytes,
        /// and list keeps each row's start offset. A row is laid out as a leading '\0', then each
        /// cell followed by '\0', then '\n'; a row with cells 12 and AB takes the eight bytes \0 1
        /// 2 \0 A B \0 \n. Its state is shared process-wide and reset by Initial.
        /// </summary>
        private class CacheUnit {
            /// <summary>
            /// Start offset of each row, pointing at its leading '\0'; the list index is the row
            /// number.
            /// </summary>
            static List<long> list = null;
            static Dictionary<pair_In, pair_Out> dict = null;
            struct pair_In {
                public int col;public int row;
                public pair_In(int col, int row) { this.col = col;this.row = row; }
            }
            struct pair_Out {
                public Int64 Offset;
                public int input;
                public pair_Out(Int64 Offset, int input) { this.Offset = Offset;this.input = input; }
            }
            /// <summary>
            /// Active lookup: Initial points it at the row-offset reader, and GenerateDictionary1
            /// points it at the per-cell map.
            /// </summary>
            public static GETVALUE getValue = null;
            /// <summary>
            /// Read-write handle to the temp file, shared by writers and readers; every Seek/Read
            /// pair takes streamLock.
            /// </summary>
            static FileStream stream1 = null;
            static string stream_addr = null;
            /// <summary>
            /// Bytes written so far, which is also the next write position and the file length used
            /// to clip reads.
            /// </summary>
            static long internalOffset = -1;
            public static void Close() {
                if (stream1 != null) {
                    stream1.Close();
                    File.Delete(stream1.Name);
                    stream1 = null;} }
            /// <summary>
            /// Starts a fresh cache: drops any previous temp file, creates a new one, and sets
            /// IsRewriting so that lookups fail until GenerateDictionary runs. It must run before
            /// any Add.
            /// </summary>
            public static void Initial() {
                list = new List<long>();
                if (stream1 != null) {
                    stream1.Close();
                    File.Delete(stream1.Name);
                    stream1 = null; 
                }
                dict = null;
                IsRewriting = true;
                getValue = getValue_List;
                maxRowLen = 0;
                rowLen = 0;
                internalOffset = 0;
                stream_addr = Path.GetTempFileName();
                stream1 = new FileStream(stream_addr,FileMode.Create,FileAccess.ReadWrite);
                stream1.Seek(0, SeekOrigin.Begin);
            }
            /// <summary>
            /// Writes one raw byte; the loader uses it for the '\n' that ends each row. The char is
            /// cast to byte, so only values below 256 are stored unchanged.
            /// </summary>
            public static void Add(char c) {
                stream1.WriteByte((byte)c);
                internalOffset++;
            }
            /// <summary>
            /// Appends one cell's bytes, which the caller ends with '\0'. The column is only
            /// range-checked, and cells land in call order. A row index at or past list.Count opens
            /// a new row, writing its leading '\0' and recording its offset, so rows must arrive in
            /// ascending order without gaps.
            /// </summary>
            public static void Add(int col,int row,byte[] buf) {
                if (!(col >= 0 && row >= 0) || buf == null) return;
                if (list==null){list = new List<long>();maxRowLen = -1;}
                if (list.Count <= row) {
                    // Records the finished row's length before resetting. maxRowLen ends as the
                    // largest sum of cell bytes in any row, not counting the leading '\0' or the
                    // '\n'.
                    if (rowLen > maxRowLen) maxRowLen = rowLen;
                    rowLen = 0;
                    list.Add(internalOffset);
                    stream1.WriteByte((byte)'\0');
                    internalOffset++;
                }
                stream1.Write(buf, 0, buf.Length);
                internalOffset += buf.Length;
                rowLen += buf.Length;
            }
            static object streamLock = new object();
            /// <summary>
            /// True from Initial until GenerateDictionary, and getValue_List refuses reads during
            /// that window.
            /// </summary>
            static bool IsRewriting = false;
            static long maxRowLen = -1;
            static long rowLen = -1;
            /// <summary>
            /// Reads up to maxRowLen bytes from the row's start, then walks the '\0' separators to
            /// slice out one cell as a string.
            /// </summary>
            static bool getValue_List(int row,int col, out object obj) {
                obj = null;
                if (IsRewriting) return false; else if (col < 0 || row < 0) return false; else if (row >= list.Count) return false;
                long start = list[row];
                long len = maxRowLen;
                // Clipping example: a row at offset 100 with maxRowLen 50, when 120 bytes have
                // been written, reads only 20 bytes.
                if ((start + maxRowLen) > internalOffset) len = internalOffset - start;
                byte[] buf = new byte[len];
                lock (streamLock) {
                    stream1.Seek(start, SeekOrigin.Begin);
                    stream1.Read(buf, 0, buf.Length);
                }
                
                // Each '\0' counts lastcol down; the one reached at zero marks the cell start, and
                // the next '\0' ends the cell. startindex != 0 works as a found flag because every
                // row begins with '\0', so a real start is at least 1. For \0 1 2 \0 A B \0 and
                // col 1, the start becomes 4 and the result is AB.
                int lastcol = col;
                int startindex = 0;
                int endindex = -1;
                for (int i = 0; i < buf.Length; i++) {
                    if (buf[i] == (byte)'\n') { endindex = i; break; } 
                    if (buf[i] == (byte)'\0') {
                        if (startindex != 0) { endindex = i; break; }
                        if(lastcol == 0) { startindex=i+1; }
                        lastcol--;
                    } 
                }
                // For the longest row the read stops just before its final '\0', so its last cell
                // ends at the buffer end; this fallback covers that case and the clipped last row.
                if (endindex == -1) endindex = buf.Length;
                // Must use the same encoding as the loader, which encodes cells with
                // Encoding.Default.
                string str = Encoding.Default.GetString(buf, startindex, endindex-startindex);
                obj = str;
                return true;
            }
            /// <summary>
            /// Looks up a cell's offset and length in dict and decodes that many bytes; returns
            /// false when the map is not built or the cell is absent.
            /// </summary>
            static bool getValue_Dict(int row,int col, out object obj) {
                obj = null;
                if (dict == null) return false;
                pair_Out value = new pair_Out();
                if (!dict.TryGetValue(new pair_In(col, row), out value)) return false;
                byte[] buf = new byte[value.input];
                lock (streamLock) {
                    stream1.Seek(value.Offset, SeekOrigin.Begin);
                    stream1.Read(buf, 0, buf.Length);
                }
                string str = Encoding.Default.GetString(buf);
                obj = str;
                return true;
            }
            /// <summary>
            /// Folds the last row's length into maxRowLen, since Add only does this when a
            /// following row starts, and then opens the cache for reading. Call it after every Add
            /// and before the grid requests values.
            /// </summary>
            public static void GenerateDictionary() {
                if (rowLen > maxRowLen) maxRowLen = rowLen;
                IsRewriting = false;
            }
            /// <summary>
            /// Scans the whole temp file in 32767-byte chunks, advancing the row at '\n' and the
            /// column at each '\0'. For each '\0' it records the absolute offset and the distance
            /// from the previous one. Afterwards lookups switch to getValue_Dict and the row list
            /// is dropped.
            /// </summary>
            private static void GenerateDictionary1() {
                dict = new Dictionary<pair_In, pair_Out>();
                Int64 total = internalOffset;
                Int64 cal = 0;
                Int64 lastOffset = 0;
                int lastrow = 0;
                int lastcol = 0;
                for (Int64 o = 0; o < total; o += 32767) {
                    Int64 len = total - o;len = len > 32767 ? 32767 : len;
                    byte[] buf = new byte[len];
                    lock (streamLock) {
                        stream1.Seek(o, SeekOrigin.Begin);
                        stream1.Read(buf, 0, buf.Length);
                    }
                    for (int i = 0; i < buf.Length; i++) {
                        if (buf[i]==(byte)'\n') { lastrow++;lastcol = 0; } else if (buf[i] == (byte)'\0') {
                            dict.Add(new pair_In(lastcol, lastrow), new pair_Out(cal, (int)(cal - lastOffset)));
                            lastcol++;
                            lastOffset = cal;
                        }
                        cal++;
                    }
                }
                getValue = getValue_Dict;
                list = null;
            }
        }
        /// <summary>
        /// Disables the path box and all three buttons so that no other load, clear or plot starts
        /// meanwhile; LeaveBusyState reverses this.
        /// </summary>
        private void EnterBusyState() {
            comboBox_ChartPlot.Enabled = false;
            button_ChartPlotLogCLR.Enabled = false;
            button_ChartPlotLogPlot.Enabled = false;
            button_ChartPlotOpenLog.Enabled = false;
        }

        private void LeaveBusyState() {
            comboBox_ChartPlot.Enabled = true;
            button_ChartPlotLogCLR.Enabled = true;
            button_ChartPlotLogPlot.Enabled = true;
            button_ChartPlotOpenLog.Enabled = true;
        }
        /// <summary>
        /// Parses off the UI thread, then builds columns and placeholder rows back on it.
        /// Chart_LoadLog1 is not async, so a missing file throws during the call and is still
        /// caught here. On any failure the grid is left untouched and the controls are re-enabled.
        /// </summary>
        async private void Chart_LoadLog(string FileName) {
            try {
                await Chart_LoadLog1(FileName);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
                LeaveBusyState();
                return;
            }
            // Must follow the parse so reads see the final maxRowLen; before this call every cell
            // lookup returns null.
            CacheUnit.GenerateDictionary();
            GridViewFormat = new List<GridViewConfig>();
            dataGridView_ChartPlot.ColumnCount = 0;
            dataGridView_ChartPlot.DataSource = null;
            GridListView_Initial(ref dataGridView_ChartPlot);
            int colindex = GridIndex;
            // Appends an _n suffix to each header name, so Time and Volt become Time_0 and Volt_1.
            // Each column's GridViewFormat entry is added alongside it, so entry i always belongs
            // to column i.
            strheader.Split(new char[]{ '\0' }).ForEvery(s => {
                GridViewFormat.Add(new GridViewConfig(GridViewNumerical.DEC, GridViewAxixY.Y1));
                s = s + "_" + colindex.ToString();
                colindex++;
                int col = dataGridView_ChartPlot.Columns.Count;
                dataGridView_ChartPlot.Columns.Add(s, s);
                // Columns must be NotSortable because DataGridView rejects FullColumnSelect, set
                // below, while any column sorts automatically.
                dataGridView_ChartPlot.Columns[col].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            );
            // Pads the grid up to MaxCol columns: a three-name header with five-cell rows adds
            // Dummy_3 and Dummy_4.
            for (; colindex < MaxCol; colindex++)
            {
                GridViewFormat.Add(new GridViewConfig(GridViewNumerical.DEC, GridViewAxixY.Y1));
                string s = "Dummy_" + colindex.ToString();
                int col = dataGridView_ChartPlot.Columns.Count;
                dataGridView_ChartPlot.Columns.Add(s, s);
                dataGridView_ChartPlot.Columns[col].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Adds MaxRow empty rows; in virtual mode their values come from the cache, not from
            // the rows themselves.
            dataGridView_ChartPlot.Rows.Add(MaxRow);
            dataGridView_ChartPlot.SelectionMode = DataGridViewSelectionMode.FullColumnSelect;
            dataGridView_ChartPlot.MultiSelect = true;
            await Task.Run(()=>GC.Collect());
            LeaveBusyState();
        }
        /// <summary>
        /// Reads all non-empty lines, numbers them, and parses every line after the header on a
        /// worker task, in batches of 1000. Lines in a batch are split in parallel, then written to
        /// the cache in line order, with row numbers counting from 0 across batches. The task sets
        /// strheader, MaxCol and MaxRow, and Chart_LoadLog reads them after the await.
        /// </summary>
        private Task Chart_LoadLog1(string FileName) {
            FileInfo fileInfo = new FileInfo(FileName);
            // Empty lines are dropped before numbering, so headerLine and every Index count only
            // non-empty lines; carriage returns are stripped.
            var strAllLines = File.ReadLines(FileName).Where(s=>!s.Equals("")).Select((line,Index)=>new IndexedLine<int,string>(Index,line.Replace("\r",""))).ToList();
            CacheUnit.Initial();
            object tableLock = new object();
            int linecount = 1000;/*每次开多线程 处理的量*/
            // A single and a double '\0', used to collapse runs of separators so that repeated
            // splitters count as one.
            string sp1 = '\0'.ToString();
            string sp2 = sp1 + sp1;
            MaxCol=-1;
            int col=0;
            int row=0;
            return Task.Run(()=>{
                // lid is the index of a batch's first line; with the header at 0 and 2500 lines,
                // batches start at 1, 1001 and 2001.
                for (int lid = (headerLine + 1); lid < strAllLines.Count; lid += linecount) {
                    ProBar1(lid, strAllLines.Count);
                    List<TableCell> parellelstr = new List<TableCell>();
                    List<IndexedLine<int, string>> SplitLines = strAllLines.Where(x => x.Index >= lid && x.Index < (lid + linecount)).ToList();
                    Parallel.ForEach(SplitLines, cell => {
                        string line = cell.Line;
                        line = line.Replace(splitter, splitter1);
                        // Replace does not handle overlapping pairs, so a run of three needs two
                        // passes: a\0\0\0b becomes a\0\0b, then a\0b. A leading or trailing
                        // splitter still yields an empty first or last cell.
                        while ((line = line.Replace(sp2, sp1)).IndexOf(sp2) != -1) {; }
                        var array= line.Split(new char[] { splitter1 });
                        // The lambda runs on several threads at once, so MaxCol and the shared
                        // list are updated under this lock.
                        lock (tableLock) {
                            if (MaxCol < array.Length) MaxCol = array.Length;
                            parellelstr.Add(new TableCell(cell.Index, array));
                        } });
                    // Parallel completion order is arbitrary, so cells are sorted by line index
                    // before writing, because CacheUnit.Add needs rows in ascending order.
                    foreach (var tablecell in parellelstr.OrderBy(x => x.index)) {
                        col = 0;
                        // Each cell is encoded with a trailing '\0', the separator that the cache
                        // reader scans for.
                        IEnumerable<byte[]> buf_array = tablecell.line.Select(s => Encoding.Default.GetBytes(s + "\0"));
                        foreach (var buf_line in buf_array) {
                            CacheUnit.Add(col++, row, buf_line);
                        }
                        CacheUnit.Add('\n');
                        row++;
                    }
                }
                // The header gets the same separator handling but is not cached; it is only split
                // into column names later.
                strheader = strAllLines[headerLine].Line.Replace(splitter, splitter1);
                while ((strheader = strheader.Replace(sp2, sp1)).IndexOf(sp2) != -1) {; }
                MaxRow = strAllLines.Count - headerLine;
                ProBar1(100, 100);
            });
        }
        /// <summary>
        /// Builds a DataTable from a log whose fields are separated by tabs, spaces or commas, all
        /// turned into single spaces. The first line supplies column names. The next line (skipping
        /// one empty line) is used only to add Dummy columns when it has more fields. Longer data
        /// lines are cut to the column count.
        /// </summary>
        private void Chart_LoadLog11(string FileName) {
            long fileLength = new FileInfo(FileName).Length;
            StreamReader reader = new StreamReader(FileName);
            table = new DataTable();
            GridViewFormat = new List<GridViewConfig>();
            long readLength = 0;
            string line = "";
            dataGridView_ChartPlot.DataSource = null;
            DataGridView_SetFormat(ref dataGridView_ChartPlot);
            line = reader.ReadLine();
            while ((line = line.Replace('\t', ' ')).IndexOf('\t') != -1) {; }
            while ((line = line.Replace("  ", " ")).IndexOf("  ") != -1) {; }
            while ((line = line.Replace(",", " ")).IndexOf(",") != -1) {; }
            string[] items = line.Split(new char[] { ' ' });
            int colindex = 0;
            foreach (string item in items) {
                GridViewFormat.Add(new GridViewConfig(GridViewNumerical.DEC, GridViewAxixY.Y1));
                table.Columns.Add(item + "_" + (colindex++).ToString());
            }
            line = reader.ReadLine();
            if (line == "") line = reader.ReadLine();
            while ((line = line.Replace('\t', ' ')).IndexOf('\t') != -1) {; }
            while ((line = line.Replace("  ", " ")).IndexOf("  ") != -1) {; }
            while ((line = line.Replace(",", " ")).IndexOf(",") != -1) {; }
            int headerCount = items.Length;
            items = line.Split(new char[] { ' ' });
            for (int i = 0; i < items.Length - headerCount; i++) table.Columns.Add("Dummy" + (colindex++).ToString());
            int columnCount = table.Columns.Count;
            while ((line = reader.ReadLine()) != null) {
                readLength += line.Length;
                if (line == "") continue;
                ProBar1(readLength, fileLength);
                while ((line = line.Replace('\t', ' ')).IndexOf('\t') != -1) {; }
                while ((line = line.Replace("  ", " ")).IndexOf("  ") != -1) {; }
                while ((line = line.Replace(",", " ")).IndexOf(",") != -1) {; }
                items = line.Split(new char[] { ' ' });
                if (items.Length > columnCount) Array.Resize(ref items, columnCount);
                table.Rows.Add(items);
            }
            ProBar1(100, 100);
            reader.Close();
        }
        /// <summary>
        /// FileName is the first selected file, and it is the one loaded. Cancelling
        /// Form_ChartConfig still loads the file, using a tab splitter and the first non-empty line
        /// as the header.
        /// </summary>
        private void button_ChartPlotOpenLog_Click(object sender, EventArgs e) {
            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.Title = "Select LOG File";
            fileDlg.Filter = "Log File(.LOG)|*.LOG|Text File(.txt)|*.txt|CSV File(.csv)|*.csv|All files (*.*)|*.*";
            fileDlg.Multiselect = true;
            fileDlg.RestoreDirectory = true;
            if (fileDlg.ShowDialog() == DialogResult.OK) {
                var setup = new Form_ChartConfig(fileDlg.FileName);
                if (setup.ShowDialog() == DialogResult.OK) {
                    splitter = Form_ChartConfig.getSplitter();
                    // Subtracts one to give the zero-based index Chart_LoadLog1 uses, so 1 means
                    // the first non-empty line.
                    headerLine = Form_ChartConfig.getHeaderLine() - 1;
                } else {
                    splitter = splitter_Default;
                    headerLine = headerLine_Default;
                }
                EnterBusyState();
                string s = fileDlg.FileName;
                comboBox_ChartPlot.Text = fileDlg.FileName;
                // Chart_LoadLog is async void, so this returns before loading ends, and
                // Chart_LoadLog re-enables the controls itself.
                Chart_LoadLog(s);
            }
        }
        /// <summary>
        /// Enter loads the typed path using the separator and header line from the last dialog,
        /// without asking again; text with no '.' re-enables the controls without loading.
        /// </summary>
        private void comboBox_ChartPlot_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                EnterBusyState();
                string s = comboBox_ChartPlot.Text;
                if (s.LastIndexOf('.') != -1) Chart_LoadLog(s);
                else LeaveBusyState();
            }
        }
        // Data Grid
        private void dataGridView_ChartPlot_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) {
            // Draws the one-based row number in the row header after each row paints, with the
            // header width forced to 50 on every paint.
            dataGridView_ChartPlot.RowHeadersWidth = 50;
            System.Drawing.Rectangle rowNumberRect = new System.Drawing.Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dataGridView_ChartPlot.RowHeadersWidth, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dataGridView_ChartPlot.RowHeadersDefaultCellStyle.Font, rowNumberRect, dataGridView_ChartPlot.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }
        /// <summary>
        /// Right-clicking any cell opens the same menu as its column header, for that cell's
        /// column.
        /// </summary>
        private void dataGridView_ChartPlot_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) { dataGridView_ChartPlot_ColumnHeaderMouseClick(sender, e); }
        private void dataGridView_ChartPlot_ColumnHeaderMouseClick(object sender,DataGridViewCellMouseEventArgs e) {
            // ColumnIndex is -1 for the row-header column, which has no GridViewFormat entry.
            if (e.Button == MouseButtons.Right && e.ColumnIndex >= 0) {
                // Attaches the menu to the form and records which column it edits. Labels are
                // reset, and the current format and axis get a "* " prefix; index 3 is the
                // separator and is skipped.
                ContextMenuStrip = this.contextMenuStrip_DataGrid;                
                DataGridView_ColumnIndex = e.ColumnIndex;
                ContextMenuStrip.Items[0].Text = "DEC";
                ContextMenuStrip.Items[1].Text = "HEX";
                ContextMenuStrip.Items[2].Text = "STR";
                ContextMenuStrip.Items[4].Text = "X";
                ContextMenuStrip.Items[5].Text = "Y1";
                ContextMenuStrip.Items[6].Text = "Y2";
                switch (GridViewFormat[DataGridView_ColumnIndex].Numerical) {
                    case GridViewNumerical.DEC:ContextMenuStrip.Items[0].Text = "* DEC"; break;
                    case GridViewNumerical.HEX:ContextMenuStrip.Items[1].Text = "* HEX";break;
                    case GridViewNumerical.STR:ContextMenuStrip.Items[2].Text = "* STR";break;
                    default:break;
                }
                switch (GridViewFormat[DataGridView_ColumnIndex].AxixY)
                {
                    case GridViewAxixY.X: ContextMenuStrip.Items[4].Text = "* X"; break;
                    case GridViewAxixY.Y1: ContextMenuStrip.Items[5].Text = "* Y1"; break;
                    case GridViewAxixY.Y2: ContextMenuStrip.Items[6].Text = "* Y2"; break;
                    default: break;
                }
            }
        }
        /// <summary>
        /// Applies the clicked item to the column saved at right-click. Only the GridViewFormat
        /// entry changes: the grid still shows raw text, and the choice takes effect at the next
        /// Plot.
        /// </summary>
        private void hToolStripMenuItem_ChartPlot_Click(object sender, EventArgs e) {
            ToolStripMenuItem tmp_tool = (ToolStripMenuItem)sender;
            if (tmp_tool == hToolStripMenuItem_HEX) GridViewFormat[DataGridView_ColumnIndex].Numerical = GridViewNumerical.HEX;
            else if (tmp_tool == hToolStripMenuItem_DEC) GridViewFormat[DataGridView_ColumnIndex].Numerical = GridViewNumerical.DEC;
            else if (tmp_tool == hToolStripMenuItem_STR) GridViewFormat[DataGridView_ColumnIndex].Numerical = GridViewNumerical.STR;
            else if (tmp_tool == ToolStripMenuItem_gridX) GridViewFormat[DataGridView_ColumnIndex].AxixY = GridViewAxixY.X;
            else if (tmp_tool == ToolStripMenuItem_gridY1) GridViewFormat[DataGridView_ColumnIndex].AxixY = GridViewAxixY.Y1;

            else if (tmp_tool == ToolStripMenuItem_gridY2) GridViewFormat[DataGridView_ColumnIndex].AxixY = GridViewAxixY.Y2;
        }


        /// <summary>
        /// Styling for the DataTable loader: header colors, borders and row selection. Unlike
        /// GridListView_Initial, it does not set virtual mode.
        /// </summary>
        private void DataGridView_SetFormat(ref DataGridView Grid) {
            Grid.ColumnHeadersDefaultCellStyle.BackColor = Color.Navy;
            Grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            Grid.Name = "Plot Log";
            Grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            Grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            Grid.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            Grid.GridColor = System.Drawing.Color.Black;
            Grid.RowHeadersVisible = true;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Grid.MultiSelect = true;
        }
        
        /// <summary>
        /// Deletes the temp file behind the grid, after which lookups cannot be answered until a
        /// new load.
        /// </summary>
        public void Form_Chart_FormClosing(object sender, FormClosingEventArgs e) { CacheUnit.Close();
        }
    }
}
