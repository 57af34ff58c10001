/*
 * Lays out and refreshes a WinForms DataGridView that shows groups of named flag bits for each
 * channel, with eight bits per row. Add registers groups per channel in a static dictionary and
 * gives each group a run of grid lines that follows on from the previous group. InitDataGridView
 * builds the columns and one row per line. UpdateDataGridView rewrites the value and bit cells
 * from the BitArray each group received through SetBitArray, and Resize reapplies the column
 * proportions captured at init. All of this state is static and shared by every grid, so Add must
 * come before InitDataGridView, and InitDataGridView before UpdateDataGridView or Resize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery.MetaData
{
    //one of its bits is a FlagBitStruct
    internal class FlagBitGroup
    {
        /// <summary>
        /// Fill color for the grid background and for the Name and Value cells.
        /// </summary>
        private static readonly Color backgroundColor = Color.WhiteSmoke;

        /// <summary>
        /// Widths of the Name column, the Value column and all eight bit columns together, as
        /// fractions of the grid width; InitDataGridView sets them and Resize reads them, so they
        /// stay zero until a grid has been initialized and then hold the last initialized grid's
        /// proportions.
        /// </summary>
        private static double DataGriw0_Ratio = 0.0;
        private static double DataGriw1_Ratio = 0.0;
        private static double DataGriw2_Ratio = 0.0;

        /// <summary>
        /// Pixels left unused beside the Value column when column widths are computed.
        /// </summary>
        private const int DataGriw_Gap = 3;
        private const int DataGriw_Rowbar_Gap = 0;

        /// <summary>
        /// Number of bits shown per grid row; a group's bitList count divided by this gives its row
        /// count, and any remainder bits are never shown.
        /// </summary>
        private const int bitCountPerLine = 8;

        //dictionary of key [channel] and value  List<FlagBitGroup>
        private static Dictionary<int, List<FlagBitGroup>> dictFlagGroup = null;

        //this is a temporary list for all the bits for present FlagBitGroup object
        private List<FlagBitGroup> BitGroupList = null;
        /// <summary>
        /// Command this group displays; GetFlagBitGroup matches on it, and the value 85 gets
        /// temperature range row labels.
        /// </summary>
        public readonly uint targetCommand;
        public readonly string flagName;

        //initialize line for a new group (a command can have multiple bit groups)
        private static int startLine1 = 0;

        //generated through a simple calculation each time a FlagBitGroup is created
        private readonly int startLine;      //bit data start from this line
        private readonly int lineCount;      //provide enough lines to show bit data
        private List<FlagBitStruct> bitList; //a group of flag bits
        private string sValue;               //if this is for the integer value of terminal data

        //If this is for bool flags, bit group uses a BitArray for data updating
        private BitArray bitarray;
        private readonly int channelIndex;

        /// <summary>
        /// Returns the first group of the channel whose targetCommand equals command, or null when
        /// none matches; the channel must already have been added through Add, because the
        /// dictionary indexer throws for an unknown key.
        /// </summary>
        public static FlagBitGroup GetFlagBitGroup(int channelIndex, UInt32 command)
        {
            foreach (var item in dictFlagGroup[channelIndex])
            {
                if (item.targetCommand == command)
                {
                    return item;
                }
            }

            return null;
        }

        public static void InitDataGridView(int ChanIndex, ref DataGridView grid1)
        {
            grid1.AutoGenerateColumns = false;
            grid1.RowHeadersVisible = false;
            grid1.Font = new Font(new FontFamily("Consolas"), 8f);
            grid1.BackgroundColor = backgroundColor;
            grid1.AutoGenerateColumns = true;

            // Each bit column gets an eleventh of the grid width, and the remaining three
            // elevenths go 72% to Name and the rest, less the gap, to Value; for an 1100 pixel
            // grid that is 100 per bit column, 216 for Name and 81 for Value.
            int totalWidth = grid1.Width;
            int eightColumnsWidth = totalWidth / 11;
            int restWidth = totalWidth - eightColumnsWidth * 8;
            int nameWidth = (int)(restWidth * 0.72);
            int valueWidth = restWidth - nameWidth - DataGriw_Gap;

            //col0 name
            grid1.Columns.Add("Name", "Name");
            grid1.Columns[0].Width = nameWidth;
            grid1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

            //col1 value
            grid1.Columns.Add("Value", "Value");
            grid1.Columns[1].Width = valueWidth;
            grid1.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

            //col2-9 bits
            for (int iCol = 2, bitIndex = 7; bitIndex >= 0; bitIndex--)
            {
                var name = "Bit" + bitIndex;
                grid1.Columns.Add(name, name);
                grid1.Columns[iCol].Width = eightColumnsWidth;
                grid1.Columns[iCol].SortMode = DataGridViewColumnSortMode.NotSortable;
                iCol++;
            }

            //center the column names
            foreach (DataGridViewColumn col in grid1.Columns)
            {
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.ReadOnly = true;
            }

            //init rows
            foreach (var fbGroup in dictFlagGroup[ChanIndex].OrderBy(x => x.startLine))
            {
                for (int iLine = 0; iLine < fbGroup.lineCount; iLine++)
                {
                    string AB_name = "";
                    string lowhigh_name = "";
                    bool isTemperatureHigh = false;
                    // Groups longer than two lines get a B suffix on their first two rows and an A
                    // suffix on the rest; even lines are labelled high and odd lines low, so a
                    // four-line group reads B (high), B (low), A (high), A (low).
                    if (fbGroup.lineCount > 2)  //temperature range
                    {
                        AB_name = " B";
                        if (iLine > 1)
                        {
                            AB_name = " A";
                            isTemperatureHigh = true;
                        }
                    }
                    lowhigh_name = " (low)";
                    if (iLine % 2 == 0)
                    {
                        lowhigh_name = " (high)";
                    }

                    //add blank row
                    grid1.Rows.Add();

                    //get the start of the new row
                    int iRow = grid1.Rows.Count - 1;
                    grid1.Rows[iRow].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    // For command 85 the A rows are labelled Temp Range instead of using the group
                    // name, and no A or B suffix is added.
                    if (fbGroup.targetCommand == 85u)   //temperature range command
                    {
                        if (isTemperatureHigh)
                        {
                            //temperature range,write T to A
                            grid1.Rows[iRow].Cells[0].Value = ("Temp Range" + lowhigh_name);
                        }
                        else grid1.Rows[iRow].Cells[0].Value = (fbGroup.flagName + lowhigh_name);
                    }
                    else grid1.Rows[iRow].Cells[0].Value = (fbGroup.flagName + AB_name + lowhigh_name);
                    grid1.Rows[iRow].Cells[0].Style.BackColor = backgroundColor;

                    /* bit in DataGrid for flag is written when update
                     */
                    grid1.Rows[iRow].Cells[1].Value = "";
                    grid1.Rows[iRow].Cells[1].Style.BackColor = backgroundColor;

                    /* bits start at the lowest bit in the row*/
                    int seqInGroup = fbGroup.lineCount - (iRow - fbGroup.startLine);
                    // Row offset r within the group shows bitList indices from (lineCount - r) * 8
                    // - 1 down to (lineCount - r) * 8 - 8; with lineCount 2 the first row holds
                    // bits 15 to 8 and the second holds bits 7 to 0, matching the Bit7 to Bit0
                    // headers.
                    seqInGroup *= bitCountPerLine;
                    for (int bit = 0; bit < 8; bit++)
                    {
                        seqInGroup--;
                        grid1.Rows[iRow].Cells[bit + 2].Value = fbGroup.bitList[seqInGroup].getBitName();
                        grid1.Rows[iRow].Cells[bit + 2].Style.BackColor = fbGroup.bitList[seqInGroup].getBitColor();
                    }
                }
            }

            // Records the proportions actually applied so that Resize can scale the columns later.
            DataGriw0_Ratio = (double)grid1.Columns[0].Width / grid1.Width;
            DataGriw1_Ratio = (double)grid1.Columns[1].Width / grid1.Width;
            DataGriw2_Ratio = (double)(grid1.Width - grid1.Columns[1].Width - grid1.Columns[0].Width) / grid1.Width;

            //setting to unselectable
            grid1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid1.AllowUserToAddRows = false;
            grid1.AllowUserToOrderColumns = false;
        }

        public static void Resize(ref DataGridView grid)
        {
            // When the visible rows are at least as tall as the space under the headers, a
            // vertical scroll bar is assumed and its width is removed before the columns are
            // sized.
            int scrollbarWidth = SystemInformation.VerticalScrollBarWidth;
            int rowHeight = grid.Rows.GetRowsHeight(DataGridViewElementStates.Visible);
            int gridHeight = grid.Height - grid.ColumnHeadersHeight;
            int gridWidth = grid.Width;
            if (rowHeight >= gridHeight)//existing scroll bar
            {
                gridWidth -= scrollbarWidth;
            }

            grid.Columns[0].Width = (int)(gridWidth * DataGriw0_Ratio);

            // Each bit column gets an equal integer share, and the Value column takes whatever is
            // left after Name, the bit columns and the gap, so rounding remainders end up there;
            // with gridWidth 1100 and the init ratios above this gives 216, eight columns of 100,
            // and 81.
            int Width2 = (int)(gridWidth * DataGriw2_Ratio);
            int usedColWidth = grid.Columns[0].Width;
            for (int i = 0; i < bitCountPerLine; i++)
            {
                grid.Columns[2 + i].Width = Width2 / bitCountPerLine;
                usedColWidth += grid.Columns[2 + i].Width;
            }

            grid.Columns[1].Width = gridWidth - usedColWidth - DataGriw_Gap;
        }

        /// <summary>
        /// Walks the channel's groups in list order with one running row counter; this matches the
        /// rows made by InitDataGridView only while list order agrees with startLine order and the
        /// grid rows are unchanged.
        /// </summary>
        public static void UpdateDataGridView(int ChanIndex, ref DataGridView grid1)
        {
            //iterate all the FlagBitGroup
            int absoluteLineInDataGrid = -1;
            foreach (var flagBitGroup in dictFlagGroup[ChanIndex])
            {
                // A group that never received data through SetBitArray is shown with all bits
                // cleared, using an all-false 32-bit array.
                if (flagBitGroup.bitarray == null)
                    flagBitGroup.bitarray = new BitArray(32);

                //write all bits for current bitarray
                //flagBitGroup.bitList and flagBitGroup.bitarray must be of the same length
                for (int iBit = 0; iBit < flagBitGroup.bitList.Count; iBit++)
                {
                    // Bit i of bitarray drives bitList[i], so the array needs at least as many
                    // bits as bitList, or the BitArray indexer throws.
                    flagBitGroup.bitList[iBit].setBitState(flagBitGroup.bitarray[iBit]);
                }

                //refresh all the rows of current flagBitGroup
                for (int lineInFlagGroup = 0; lineInFlagGroup < flagBitGroup.lineCount; lineInFlagGroup++)
                {
                    absoluteLineInDataGrid++;

                    // The Value cell shows, in hex, the same byte as the eight bit cells of this
                    // row.
                    grid1.Rows[absoluteLineInDataGrid].Cells[1].Value = flagBitGroup.GetValueString(absoluteLineInDataGrid);

                    /* bits start at the lowest bit in the row*/
                    int seqInGroup = flagBitGroup.lineCount - (absoluteLineInDataGrid - flagBitGroup.startLine);
                    seqInGroup *= bitCountPerLine;
                    for (int bit = 0; bit < 8; bit++)
                    {
                        seqInGroup--;
                        grid1.Rows[absoluteLineInDataGrid].Cells[bit + 2].Value = flagBitGroup.bitList[seqInGroup].getBitName();
                        grid1.Rows[absoluteLineInDataGrid].Cells[bit + 2].Style.BackColor = flagBitGroup.bitList[seqInGroup].getBitColor();
                    }
                }
            }
        }

        /// <summary>
        /// Resets only the running start line for new groups; groups already in the dictionary
        /// stay.
        /// </summary>
        public static void Init()
        {
            startLine1 = 0;
        }

        public FlagBitGroup(int channelIndex, UInt32 targetCommand, string flagName, List<FlagBitStruct> bitList)
        {
            if (BitGroupList == null)
            {
                BitGroupList = new List<FlagBitGroup>();
            }

            //data assignment
            this.channelIndex = channelIndex;
            this.targetCommand = targetCommand;
            this.flagName = flagName;
            this.bitList = bitList;

            //calculate the starting line for this group
            startLine = startLine1;

            //calculate the line count
            lineCount = bitList.Count / bitCountPerLine;

            //adjust the record for next new group
            startLine1 += lineCount;
        }

        /// <summary>
        /// Creates the channel list on first use and restarts the line counter at 0 at that point,
        /// so a channel's groups follow on from each other only when all of them are added before a
        /// new channel appears.
        /// </summary>
        public static void Add(int ChannelIndex, UInt32 targetCommand, string flagName, List<FlagBitStruct> bitList)
        {
            if (dictFlagGroup == null)
                dictFlagGroup = new Dictionary<int, List<FlagBitGroup>>();

            if (!dictFlagGroup.Keys.Contains(ChannelIndex))
            {
                dictFlagGroup.Add(ChannelIndex, new List<FlagBitGroup>());
                startLine1 = 0;
            }

            dictFlagGroup[ChannelIndex].Add(new FlagBitGroup(ChannelIndex, targetCommand, flagName, bitList));
        }

        /// <summary>
        /// Stores the bits read for this group; the array is kept as given and is shown at the next
        /// UpdateDataGridView.
        /// </summary>
        public void SetBitArray(BitArray bitarray, string sValue)
        {
            this.sValue = sValue;
            this.bitarray = bitarray;
        }

        /// <summary>
        /// Packs the eight bits of the given absolute grid line into one byte, with the lowest
        /// bitList index as bit 0; for lineCount 2 and line equal to startLine, Start is 8, and
        /// with bits 8 and 11 set the result is 0x09.
        /// </summary>
        public string GetValueString(int line)
        {
            int ret = 0;
            int Start = (lineCount - (line - startLine) - 1) * bitCountPerLine;
            int Stop = Start + 8;
            int i = 0;
            try
            {
                // A List index outside bitList throws ArgumentOutOfRangeException, which is caught
                // so that the bits gathered before it are still returned.
                for (int index = Start; index < Stop; index++)
                {
                    ret |= (bitList[index].getBitValue() << i++);
                }
            }
            catch (ArgumentOutOfRangeException)
            { }

            // X2 pads to two uppercase hex digits, giving 0x00 to 0xFF.
            return "0x" + ret.ToString("X2");
        }
    }
}
