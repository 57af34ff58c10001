/*
 * Shows a small fixed-size pop-up that lays out a list of flag bits as a grid, eight per row, and
 * lets the user toggle a bit by double-clicking its cell. The constructor loads the incoming
 * BitArray into the FlagBitStruct entries, builds the grid through InitDataGridView and shows the
 * window at once. From then on each cell's background color holds that bit's state. On write,
 * ConvertGridviewToBitarray reads the colors back into the same BitArray, which is passed by
 * reference to the WriteToChip delegate. Open windows are tracked in a static list until closed,
 * and a window closes itself as soon as it loses focus.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Fennovel.BP.SmartBattery.MetaData;

namespace Fennovel.BP.SmartBattery.GUI
{
    internal class FlagBitConfig : Form
    {
        #region FieldDeclaration

        private readonly static Color backgroundColor = Color.WhiteSmoke;
        private readonly static Color nonselectedColor = Color.LightGreen;
        private readonly static Color selectedColor = Color.PaleVioletRed;
        private readonly static Color reservedColor = Color.LightGray;
        /// <summary>
        /// Shared by all instances: each window adds itself in the constructor and removes itself
        /// in button_Close_Click.
        /// </summary>
        private static List<FlagBitConfig> ListFlagBitConfig = null;

        private DataGridView gridView;
        private Button button_Write2Flash;
        private Label label1;
        private Button button_Close;

        /// <summary>
        /// Set by the owner after construction; if it stays null, the write button only shows an
        /// error message.
        /// </summary>
        public WRITEBitTData WriteToChip;
        private const int bitCountPerLine = 8;
        private ToolTip toolTip_FlagBitConfig;
        private System.ComponentModel.IContainer components;
        private  string FlagVariableName;
        private  List<FlagBitStruct> FlagStruct;
        /// <summary>
        /// Holds the bit values; it must have at least FlagStruct.Count entries, or indexing it
        /// throws.
        /// </summary>
        private BitArray bitArray;
        private string bitname;

        #endregion

        #region Function

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridView = new System.Windows.Forms.DataGridView();
            this.button_Write2Flash = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip_FlagBitConfig = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // gridView
            // 
            this.gridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Location = new System.Drawing.Point(10, 45);
            this.gridView.Name = "gridView";
            this.gridView.RowTemplate.Height = 23;
            this.gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.ColumnHeaderSelect;
            this.gridView.Size = new System.Drawing.Size(612, 117);
            this.gridView.TabIndex = 0;
            this.gridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // button_Write2Flash
            // 
            this.button_Write2Flash.Font = new System.Drawing.Font("Consolas", 9F);
            this.button_Write2Flash.Location = new System.Drawing.Point(250, 8);
            this.button_Write2Flash.Name = "button_Write2Flash";
            this.button_Write2Flash.Size = new System.Drawing.Size(117, 31);
            this.button_Write2Flash.TabIndex = 1;
            this.button_Write2Flash.Text = "Write to Chip";
            this.button_Write2Flash.UseVisualStyleBackColor = true;
            this.button_Write2Flash.Click += new System.EventHandler(this.button_Write2Flash_Click);
            // 
            // button_Close
            // 
            this.button_Close.Font = new System.Drawing.Font("Consolas", 9F);
            this.button_Close.Location = new System.Drawing.Point(452, 8);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(132, 31);
            this.button_Close.TabIndex = 2;
            this.button_Close.Text = "Quit and Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Consolas", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(33, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 18);
            this.label1.TabIndex = 3;
            this.label1.Text = "label1";
            // 
            // FlagBitConfig
            // 
            this.toolTip_FlagBitConfig.ToolTipTitle = "Double Click To Config";
            this.BackColor = Color.GhostWhite;
            this.ClientSize = new System.Drawing.Size(626, 166);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.button_Write2Flash);
            this.Controls.Add(this.gridView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FlagBitConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Deactivate += new System.EventHandler(this.FlagBitConfig_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region InitDataGridView
        /// <summary>
        /// Builds one name column plus eight bit columns, adds enough rows for every flag, and
        /// colors and labels each cell from FlagStruct.
        /// </summary>
        public void InitDataGridView(ref DataGridView grid1)
        {
            grid1.AutoGenerateColumns = false;
            grid1.RowHeadersVisible = false;
            grid1.Font = new Font(new FontFamily("Consolas"), 8F);
            grid1.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            grid1.BackgroundColor = backgroundColor;
            grid1.AutoGenerateColumns = true;

            int grid1_Width = grid1.Width;
            // The width is split into ten equal parts, eight for the bits and the remainder for
            // the name column; e.g. width 612 gives bit columns of 61 and a name column of 612 -
            // 488 - 3 = 121.
            int bitColumnWidth = grid1_Width / (8 + 2);
            int freeSpaceWidth = grid1_Width - bitColumnWidth * 8;
            int nameColumnWidth = freeSpaceWidth - 3;

            grid1.Columns.Add("Name", "Name");
            grid1.Columns[0].Width = nameColumnWidth;
            grid1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

            int iColumnWidth = 1;
            const int bitCountPerLine = 8;
            // Columns are added from Bit7 down to Bit0, so grid column j (1..8) shows bit 8 - j.
            for (int i = bitCountPerLine - 1; i >= 0; i--)
            {
                string columnName = "Bit" + i.ToString();
                grid1.Columns.Add(columnName, columnName);
                grid1.Columns[iColumnWidth].Width = bitColumnWidth;
                grid1.Columns[iColumnWidth++].SortMode =
                    DataGridViewColumnSortMode.NotSortable;
            }
            foreach (DataGridViewColumn c in grid1.Columns)
            {
                c.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                c.ReadOnly = true;
            }
            grid1.AllowUserToAddRows = false;
            // Rounds up: 10 flags need 2 rows, and 16 flags need exactly 2.
            int iRowIndexCount =
                FlagStruct.Count / bitCountPerLine;
            if ((FlagStruct.Count % bitCountPerLine) != 0)
                iRowIndexCount++;
            for (int i = 0; i < iRowIndexCount; i++)
                grid1.Rows.Add();
            // Reversed mapping: FlagStruct[k] takes bitArray[Count-1-k], the same order
            // ConvertGridviewToBitarray uses to write back.
            int iFlagBitIndex = (FlagStruct.Count - 1);
            for (int bitIndex = 0; bitIndex <= iFlagBitIndex; bitIndex++)
            {
                FlagStruct[bitIndex].setBitState(bitArray[iFlagBitIndex - bitIndex]);
            }
            // Fills from the last row and rightmost column backwards, starting with the last flag;
            // with 10 flags, row 1 holds flags 9..2 and row 0 holds only flags 1 and 0 in its Bit0
            // and Bit1 columns, leaving its other cells empty.
            for (int i = (iRowIndexCount - 1); i >= 0; i--)
            {
                grid1.Rows[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                grid1.Rows[i].Cells[0].Value = this.FlagVariableName + "_" + i.ToString();
                grid1.Rows[i].Cells[0].Style.BackColor = backgroundColor;
                for (int j = bitCountPerLine; j >= 1; j--)
                {
                    grid1.Rows[i].Cells[j].Value = FlagStruct[iFlagBitIndex].getBitName();
                    grid1.Rows[i].Cells[j].Style.BackColor = FlagStruct[iFlagBitIndex].getBitColor();
                    iFlagBitIndex--;
                    if (iFlagBitIndex < 0)
                    {
                        break;
                    }
                }
            }
            grid1.AllowUserToAddRows = false;
            grid1.AllowUserToOrderColumns = false;
            grid1.AllowUserToOrderColumns = false;
            grid1.AllowUserToResizeColumns = false;
            grid1.AllowUserToResizeRows = false;
        }
        #endregion

        #region FlagBitConfig construct function
        /// <summary>
        /// Does everything needed to open the window: sets up controls and data, registers it in
        /// the shared list, positions it and shows it.
        /// </summary>
        public FlagBitConfig(string FlagVariableName, List<FlagBitStruct> FlagStruct, BitArray bitarray
            , Point point,int RightAngle)
        {
            // With no bit array the constructor stops before InitializeComponent, so the form has
            // no controls and is never shown or registered.
            if (bitarray == null)
                return;

            InitializeComponent();
            toolTip_FlagBitConfig = new ToolTip();
            toolTip_FlagBitConfig.ShowAlways = true;
            toolTip_FlagBitConfig.SetToolTip(this, "Double Click to Config");
            toolTip_FlagBitConfig.AutomaticDelay = 0;

            this.FlagVariableName = FlagVariableName;

            label1.Text = FlagVariableName;

            this.FlagStruct = FlagStruct;
            bitArray = bitarray;
            // The grid build below assigns every state again with the reversed mapping, so that
            // assignment decides what is shown.
            for (int i = 0; i < FlagStruct.Count; i++)
            {
                FlagStruct[i].setBitState(bitarray[i]);
            }

            InitDataGridView(ref gridView);
            if (ListFlagBitConfig == null)
                ListFlagBitConfig = new List<FlagBitConfig>();

            ListFlagBitConfig.Add(this);
            this.StartPosition = FormStartPosition.Manual;
            this.Location = point;
            // Keeps the right edge left of RightAngle; e.g. X 900, width 640 and RightAngle 1200
            // move the window to X 560.
            if (Location.X + Width >= RightAngle)
            {
                point.X = RightAngle - Width;
                this.Location = point;
            }
            UpdateLanguage();
            this.Show();
        }
        #endregion
        public void UpdateLanguage()
        {
            WinformGUIInvoke.SetText(button_Close,Configure.Text.Flash.Button.Quit);
            WinformGUIInvoke.SetFont(button_Close,Configure.TextFont.Flash.Button);
            WinformGUIInvoke.SetText(button_Write2Flash, Configure.Text.Flash.Button.WriteToChip);
            WinformGUIInvoke.SetFont(button_Write2Flash,Configure.TextFont.Flash.Button);
        }
        #region button_Write2Flash_Click
        private void button_Write2Flash_Click(object sender, EventArgs e)
        {
            if (WriteToChip == null)
            {
                MessageBox.Show("Err: This BitFlag Window does not connect to any Flash Variable!");
                return;
            }
            // Converting first is needed so the array sent reflects the colors the user toggled,
            // not the values loaded at start.
            ConvertGridviewToBitarray();
            WriteToChip(ref bitArray);
        }
        #endregion

        #region button_Close_Click
        private void button_Close_Click(object sender, EventArgs e)
        {
            // Removing from the shared list before disposing keeps it from holding a disposed
            // form.
            ListFlagBitConfig.Remove(this);
            this.Close();
            this.Dispose();
        }
        #endregion

        /// <summary>
        /// Replaces only the array reference; the grid is not redrawn, so the next write overwrites
        /// these values from the cell colors.
        /// </summary>
        public void setValue(BitArray bitArray)
        {
            this.bitArray = bitArray;
        }

        public BitArray getValue()
        {
            return bitArray;
        }

        /// <summary>
        /// Walks cells in the same order as InitDataGridView fills them, so bitArray[0] comes from
        /// the last row's Bit0 cell, which is the last flag.
        /// </summary>
        private void ConvertGridviewToBitarray()
        {
            int iFlagBitCount = FlagStruct.Count;
            int iRowIndexCount = iFlagBitCount / bitCountPerLine;
            if ((iFlagBitCount % bitCountPerLine) != 0)
                iRowIndexCount++;
            int iBitIndex = 0;
            for (int i = iRowIndexCount - 1; i >= 0; i--)
            {
                for (int j = bitCountPerLine; j > 0; j--)
                {
                    bitname = gridView.Rows[i].Cells[j].Value.ToString();
                    // Only selectedColor counts as set; any other color, including reserved,
                    // writes false.
                    if (gridView.Rows[i].Cells[j].Style.BackColor == selectedColor)
                        bitArray[iBitIndex] = true;
                    else
                        bitArray[iBitIndex] = false;
                    
                    iBitIndex++;
                    // Stops after the last flag so the empty leading cells of the first row are
                    // never read.
                    if (iBitIndex > (iFlagBitCount - 1))
                    {
                        break;
                    }
                }
            }
        }
        #region dataGridView1_CellDoubleClick
        /// <summary>
        /// Ignores the name column and header clicks (row index -1).
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.ColumnIndex == 0) || (e.RowIndex < 0))
                return;

            int icelRow = e.RowIndex;
            int icelColumn = e.ColumnIndex;
            bool tempBool = false;
            Color color = gridView.Rows[icelRow].Cells[icelColumn].Style.BackColor;
            // Only the two toggle colors swap; a cell in any other color keeps its color while
            // tempBool stays false.
            if (color == selectedColor)
            {
                gridView.Rows[icelRow].Cells[icelColumn].Style.BackColor = nonselectedColor;
                tempBool = false;
            }
            else if (color == nonselectedColor)
            {
                gridView.Rows[icelRow].Cells[icelColumn].Style.BackColor = selectedColor;
                tempBool = true;
            }
            gridView.Rows[icelRow].Cells[icelColumn].Selected = false;

            // Counts down through FlagStruct in fill order until reaching the clicked cell, giving
            // that cell's flag index; with 10 flags, row 0 column 7 gives index 0.
            int iFlagDefineListIndex = FlagStruct.Count - 1;
            int iDataGridviewRowIndex = gridView.Rows.Count - 1;
            bool bSearchFlag = false;
            for (int iRowIndex = iDataGridviewRowIndex; iRowIndex >= 0; iRowIndex--)
            {
                for (int iColumn = bitCountPerLine; iColumn >= 1; iColumn--)
                {
                    if ((iRowIndex == icelRow) && (iColumn == icelColumn))
                    {
                        bSearchFlag = true;
                        break;
                    }
                    iFlagDefineListIndex--;
                }
                if (bSearchFlag == true)
                {
                    break;
                }
            }
            // An empty first-row cell yields a negative index and changes nothing; otherwise the
            // flag's state is set and its name reloaded, since the name may depend on the state.
            if ((bSearchFlag == true) && (iFlagDefineListIndex >= 0))
            {
                FlagStruct[iFlagDefineListIndex].setBitState(tempBool);
                gridView.Rows[icelRow].Cells[icelColumn].Value = FlagStruct[iFlagDefineListIndex].getBitName();/*overwrite Datagridview Cell*/
            }
        }
        #endregion
        #endregion

        #region FlagBitConfig_Deactivate
        /// <summary>
        /// Losing focus goes through the same path as the close button: the window is unregistered,
        /// closed and disposed, so values not yet written are lost.
        /// </summary>
        private void FlagBitConfig_Deactivate(object sender, EventArgs e)
        {
            button_Close_Click(sender, e);
        }
        #endregion
    }
}
