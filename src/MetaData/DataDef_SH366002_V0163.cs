/*
 * Describes one chip's memory map as static tables and builds the instance's block collection from
 * them. Each table is a page of MemoryDataItem entries, and each entry pairs a hex address written
 * as text with a name. The three pages go into one jagged array in a fixed order. The constructor
 * hands that array to MemoryDataItemBlockCollection and stores the result in the inherited
 * blockCollection field. The class also exposes a fixed static slave address.
 */
using Fennovel.BP.Utility.Common;
using Fennovel.BP.Common;
using Fennovel.BP.SH366002Lib;

namespace Fennovel.BP.SmartBattery.MetaData
{
    partial class DataDef_SH366002_V0163 : Data
    {
        /// <summary>
        /// First page. Entries keep the order written here, which is not strictly ascending by
        /// address: 0xAA precedes 0xA4, and 0xCE precedes 0xAB. Many settings take two adjacent
        /// addresses with _L and _H names. For example, OVP_L_EE is at 0x90 and OVP_H_EE is at
        /// 0x91.
        /// </summary>
        private static readonly MemoryDataItem[] mtpItems = new MemoryDataItem[]{
        
         new MemoryDataItem("0x50", "SN[0]")
        ,new MemoryDataItem("0x51", "SN[1]")
        ,new MemoryDataItem("0x52", "SN[2]")
        ,new MemoryDataItem("0x53", "SN[3]")
        ,new MemoryDataItem("0x54", "SN[4]")
        ,new MemoryDataItem("0x55", "SN[5]")
        ,new MemoryDataItem("0x56", "SN[6]")
        ,new MemoryDataItem("0x57", "SN[7]")
        ,new MemoryDataItem("0x5C", "EE_UID[0]")
        ,new MemoryDataItem("0x5D", "EE_UID[1]")
        ,new MemoryDataItem("0x5E", "EE_UID[2]")
        ,new MemoryDataItem("0x5F", "EE_UID[3]")
        ,new MemoryDataItem("0x60", "COUNT_EE")
        ,new MemoryDataItem("0x61", "SAFETY_STATUS_EE")
        ,new MemoryDataItem("0x62", "PF_STATUS_EE")
        ,new MemoryDataItem("0x65", "AFE_Trim")
        ,new MemoryDataItem("0x76", "ADC_CONTROL_EE")
        ,new MemoryDataItem("0x77", "ADC_GAIN1_EE")
        ,new MemoryDataItem("0x78", "ADC_OFFSET_EE")
        ,new MemoryDataItem("0x79", "ADC_GAIN2_EE")
        ,new MemoryDataItem("0x7A", "ALARM_DELAY_TIME_EE")
        ,new MemoryDataItem("0x7B", "SAFETY_ALERT_A_EE")
        ,new MemoryDataItem("0x7C", "SAFETY_ALERT_B_EE")
        ,new MemoryDataItem("0x7F", "SAFETY_STATUS_CELL_BALANCE_EE")
        ,new MemoryDataItem("0x80", "SAFETY_ALERT_C_EE")
        ,new MemoryDataItem("0x81", "BigPACK_Addr_EE")
        ,new MemoryDataItem("0x82", "FS_Status_EE")
        ,new MemoryDataItem("0x83", "FS_Alert_A_EE")
        ,new MemoryDataItem("0x84", "FS_Alert_B_EE")
        ,new MemoryDataItem("0x8C", "AFE_Num")
        ,new MemoryDataItem("0x8D", "Chg_Det_Time_EE")
        ,new MemoryDataItem("0x8E", "Configuration_EE")
        ,new MemoryDataItem("0x90", "OVP_L_EE")
        ,new MemoryDataItem("0x91", "OVP_H_EE")
        ,new MemoryDataItem("0x92", "UVP_L_EE")
        ,new MemoryDataItem("0x93", "UVP_H_EE")
        ,new MemoryDataItem("0x94", "CHG_OCP_L_EE")
        ,new MemoryDataItem("0x95", "CHG_OCP_H_EE")
        ,new MemoryDataItem("0x96", "DSG_OCP_L_EE")
        ,new MemoryDataItem("0x97", "DSG_OCP_H_EE")
        ,new MemoryDataItem("0x98", "SCD_L_EE")
        ,new MemoryDataItem("0x99", "SCD_H_EE")
        ,new MemoryDataItem("0x9A", "CHG_OTP_L_EE")
        ,new MemoryDataItem("0x9B", "CHG_OTP_H_EE")
        ,new MemoryDataItem("0x9C", "DSG_OTP_L_EE")
        ,new MemoryDataItem("0x9D", "DSG_OTP_H_EE")
        ,new MemoryDataItem("0x9E", "BP_OTP_L_EE")
        ,new MemoryDataItem("0x9F", "BP_OTP_H_EE")
        ,new MemoryDataItem("0xA0", "CP_L_EE")
        ,new MemoryDataItem("0xA1", "CP_H_EE")
        ,new MemoryDataItem("0xAA", "BalanceMode_EE")
        ,new MemoryDataItem("0xA4", "BalanceCurrentLimit_EE")
        ,new MemoryDataItem("0xA5", "CellMaxDeltaVoltage_EE")
        ,new MemoryDataItem("0xA6", "CellMinVoltage_EE")
        ,new MemoryDataItem("0xA7", "CellMaxTemp_EE")
        ,new MemoryDataItem("0xCE", "CrcCode[1]")
        ,new MemoryDataItem("0xAB", "OVPL_Threshold")
        ,new MemoryDataItem("0xAC", "OVPH_Threshold")
        ,new MemoryDataItem("0xAD", "UVPL_Threshold")
        ,new MemoryDataItem("0xAE", "UVPH_Threshold")
        ,new MemoryDataItem("0xAF", "CHG_OCP_L_Threshold")
        ,new MemoryDataItem("0xB0", "CHG_OCP_H_Threshold")
        ,new MemoryDataItem("0xB1", "DSG_OCP_L_Threshold")
        ,new MemoryDataItem("0xB2", "DSG_OCP_H_Threshold")
        ,new MemoryDataItem("0xB3", "SCD_L_Threshold")
        ,new MemoryDataItem("0xB4", "SCD_H_Threshold")
        ,new MemoryDataItem("0xB5", "CHG_OTP_L_Threshold")
        ,new MemoryDataItem("0xB6", "CHG_OTP_H_Threshold")
        ,new MemoryDataItem("0xB7", "DSG_OTP_L_Threshold")
        ,new MemoryDataItem("0xB8", "DSG_OTP_H_Threshold")
        ,new MemoryDataItem("0xB9", "BP_OTP_L_Threshold")
        ,new MemoryDataItem("0xBA", "BP_OTP_H_Threshold")
        ,new MemoryDataItem("0xBB", "CP_L_Threshold")
        ,new MemoryDataItem("0xBC", "CP_H_Threshold")
        ,new MemoryDataItem("0xBD", "Multi_threshold_0:1val")
        ,new MemoryDataItem("0xBE", "Multi_threshold_2:3val")
        ,new MemoryDataItem("0xBF", "Multi_threshold_4:5val")
        ,new MemoryDataItem("0xC0", "CRC_threshold")
        ,new MemoryDataItem("0xCD", "AFE_Trim")
        
        };
        /// <summary>
        /// Second page. It holds a single entry, at address 0xFF.
        /// </summary>
        private static readonly MemoryDataItem[] registerItems = new MemoryDataItem[]{
        
         new MemoryDataItem("0xFF", "SleepMode_Cmd")
        
        };
        /// <summary>
        /// Third page. It has no entries but stays in the pages array, so the first two pages keep
        /// their positions.
        /// </summary>
        private static readonly MemoryDataItem[] ramItems = new MemoryDataItem[]{
        
        
        };
        /// <summary>
        /// Static initializers in one file run in textual order, so the three page arrays above are
        /// already built when this array is filled. Moving this declaration above them would store
        /// null references in it. The page order here is mtp, then register, then ram.
        /// </summary>
        private static readonly MemoryDataItem[][] pages = 
        {
            mtpItems, registerItems, ramItems };
        public DataDef_SH366002_V0163()
        {
            // The arrays are static, so every instance passes the same page arrays to its own new
            // collection.
            this.blockCollection = new MemoryDataItemBlockCollection(pages);
        }

        /// <summary>
        /// This is a constant 170, available without creating an instance.
        /// </summary>
        public static byte SlaveAddress { get { return 170; } }
    }
}
