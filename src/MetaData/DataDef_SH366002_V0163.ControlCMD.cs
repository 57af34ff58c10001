/*
 * Fills in this device definition's command and memory tables, which the rest of the program reads
 * through members it inherits from Data. ControlCMDInitial records command codes and their display
 * names, then builds two lists from them: Control0 for the main commands and Control1 for the
 * parasite commands. RamMemoryInitial builds a table of named cells, each with an address and a
 * region, and passes it to RamMemory.InitDict. The two methods share no state with each other, so
 * they can be called in either order.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery.MetaData
{
    internal partial class DataDef_SH366002_V0163 : Data
    {
        /// <summary>
        /// Rebuilds the command tables from scratch on every call. Each call replaces dictCMD,
        /// Control0 and Control1 rather than adding to them, so running it again does not create
        /// duplicate entries.
        /// </summary>
        private void ControlCMDInitial()
        {
            // dictCMD is reached through the Data type name and is overwritten here.
            // Dictionary.Add throws ArgumentException on a repeated key, so every code added below
            // must be unique. Codes are not contiguous: 0x0006 is skipped, and the table jumps
            // from 0x0021 to 0x0041.
            Data.dictCMD = new Dictionary<uint, string>();
            Data.dictCMD.Add(0x0000, "ControlStatus");
            Data.dictCMD.Add(0x0001, "Device Type");
            Data.dictCMD.Add(0x0002, "SW Version");
            Data.dictCMD.Add(0x0003, "HW Version");
            Data.dictCMD.Add(0x0004, "DF Checksum");
            Data.dictCMD.Add(0x0005, "POR Count");
            Data.dictCMD.Add(0x0007, "Control Prev Input");
            Data.dictCMD.Add(0x0010, "Set Fullsleep");
            Data.dictCMD.Add(0x0011, "Set Hibernate");
            Data.dictCMD.Add(0x0012, "Clr Hibernate");
            Data.dictCMD.Add(0x0013, "Set Shutdown");
            Data.dictCMD.Add(0x0014, "Clr Shutdown");
            Data.dictCMD.Add(0x0015, "Set HDQINT");
            Data.dictCMD.Add(0x0016, "Clr HDQINT");
            Data.dictCMD.Add(0x0020, "Seal Device");
            Data.dictCMD.Add(0x0021, "Gauge Enable");
            Data.dictCMD.Add(0x0041, "Device Reset");
            Data.dictCMD.Add(0x0073, "E2ROM State");
            Data.dictCMD.Add(0x0074, "RAM State");


            // Control0 gets one ControlCMDList for each dictCMD entry, in the order the dictionary
            // enumerates its keys. Each name is looked up again with the indexer, so the list
            // always matches the dictionary that was just built.
            Control0 = new List<ControlCMDList>();
            foreach (var key in dictCMD.Keys)
                Control0.Add(new ControlCMDList(key, dictCMD[key]));

            // The parasite codes 0x0001 to 0x0003 are the same numbers as the main Device Type, SW
            // Version and HW Version codes. Keeping them in this separate local dictionary avoids
            // a duplicate-key exception. This dictionary is never stored and only feeds Control1.
            var dictCMDParasite = new Dictionary<uint, string>();
            dictCMDParasite.Add(0x0001, "Parasite Device Type");
            dictCMDParasite.Add(0x0002, "Parasite SW Version");
            dictCMDParasite.Add(0x0003, "Parasite HW Version");

            // Control1 is typed as a list of ControlCMDList but is filled with
            // ControlCMDList_Parasite objects. This compiles only if ControlCMDList_Parasite is
            // assignable to ControlCMDList.
            Control1 = new List<ControlCMDList>();
            foreach (var key in dictCMDParasite.Keys)
                Control1.Add(new ControlCMDList_Parasite(key, dictCMDParasite[key]));
        }

        /// <summary>
        /// Builds the cell table in a single list and hands it over once. Adding or moving a cell
        /// means editing an entry in that list.
        /// </summary>
        private void RamMemoryInitial()
        {
            // Entries are not in address order. For example, ManufactureBlock1 to
            // ManufactureBlock7 at 0x0200 to 0x02A0 and LifeTimeMaxTemp at 0x02C0 come after
            // FullChargeEnergy at 0x0476, and ManufactureBlock8 sits at 0x0442. The region is part
            // of each cell's location. Data_Temper's 0x003E is the next even address after
            // DesignCapacity1's 0x003C, but it is tagged Data rather than XData. IAP_Version is
            // the only Flash cell.
            List<RamCell> l = new List<RamCell>() {
                new RamCell("ControlStatusOutput",      0x0000, RegionCode.XData),
                new RamCell("AtRate",                   0x0002, RegionCode.XData),
                new RamCell("AtRateTimeToEmpty",        0x0004, RegionCode.XData),
                new RamCell("CurTemperature",           0x0006, RegionCode.XData),
                new RamCell("Vcell",                    0x0008, RegionCode.XData),
                new RamCell("Flag1",                    0x000A, RegionCode.XData),
                new RamCell("NomAvailableCapacity",     0x000C, RegionCode.XData),
                new RamCell("FullAvailableCapacity",    0x000E, RegionCode.XData),
                new RamCell("ReportRC",                 0x0010, RegionCode.XData),
                new RamCell("ReportFCC",                0x0012, RegionCode.XData),
                new RamCell("ReportCurrent",	        0x0014, RegionCode.XData),
                new RamCell("AverageTimetoEmpty",       0x0016, RegionCode.XData),
                new RamCell("AverageTimetoFull",        0x0018, RegionCode.XData),
                new RamCell("StandbyCurrent",           0x001A, RegionCode.XData),
                new RamCell("StandbyTimetoEmpty",       0x001C, RegionCode.XData),
                new RamCell("MaxLoadCurrent",	        0x001E, RegionCode.XData),
                new RamCell("MaxLoadTimeToEmpty",       0x0020, RegionCode.XData),
                new RamCell("AvailableEnergy",          0x0022, RegionCode.XData),
                new RamCell("AvailablePower",	        0x0024, RegionCode.XData),
                new RamCell("TTConstantPower",          0x0026, RegionCode.XData),
                new RamCell("IntTemperature",           0x0028, RegionCode.XData),
                new RamCell("CycleCount",               0x002A, RegionCode.XData),
                new RamCell("RSOC",                     0x002C, RegionCode.XData),
                new RamCell("SOH_H",                    0x002E, RegionCode.XData),
                new RamCell("JeitaChargingVoltage",     0x0030, RegionCode.XData),
                new RamCell("JeitaChargingCurrent",     0x0032, RegionCode.XData),
                new RamCell("PassedCharge",             0x0034, RegionCode.XData),
                new RamCell("DOD0",                     0x0036, RegionCode.XData),
                new RamCell("SelfDischargeCurrent",		0x0038, RegionCode.XData),
                new RamCell("PackConfig1",              0x003A, RegionCode.XData),
                new RamCell("DesignCapacity1", 		    0x003C, RegionCode.XData),
                new RamCell("DeviceNameLength",		    0x0062, RegionCode.XData),
                new RamCell("DeviceName1_1",		    0x0064, RegionCode.XData),
                new RamCell("DeviceName1_3",		    0x0066, RegionCode.XData),
                new RamCell("DeviceName1_5",		    0x0068, RegionCode.XData),
                new RamCell("DeviceName1_7",		    0x006A, RegionCode.XData),
                new RamCell("TimeToFullSec",		    0x006C, RegionCode.XData),
                new RamCell("iPhoneCMD7475",		    0x006E, RegionCode.XData),
                new RamCell("iPhoneCMD7677",		    0x0070, RegionCode.XData),

                new RamCell("InstantCurrent",		    0x0078, RegionCode.XData),
                new RamCell("bq27411_Flag",		        0x007A, RegionCode.XData),
                new RamCell("BTPSOC1Set",				0x0088, RegionCode.XData),
                new RamCell("BTPSOC1Clear",			    0x008A, RegionCode.XData),

                new RamCell("Qmax0", 					0x012B, RegionCode.XData),
                new RamCell("TerminateVoltage",		    0x012D, RegionCode.XData),
                new RamCell("RaTable",					0x0302, RegionCode.XData),
                
                new RamCell("QmaxPass",					0x03B4, RegionCode.XData),
                new RamCell("PassedEnergy",			    0x03D4, RegionCode.XData),
                new RamCell("xRa_Flag",				    0x0400, RegionCode.XData),
                new RamCell("FilteredRC",				0x0468, RegionCode.XData),
                new RamCell("FilteredFCC",				0x046A, RegionCode.XData),
                new RamCell("RemainingCapacity",		0x046C, RegionCode.XData),
                new RamCell("FullChargeCapacity",		0x046E, RegionCode.XData),
                new RamCell("FilteredRE",				0x0470, RegionCode.XData),
                new RamCell("FilteredFCE",				0x0472, RegionCode.XData),
                new RamCell("RemainingEnergy",			0x0474, RegionCode.XData),
                new RamCell("FullChargeEnergy",		    0x0476, RegionCode.XData),

                new RamCell("ManufactureBlock1",		0x0200, RegionCode.XData),
                new RamCell("ManufactureBlock2",		0x0220, RegionCode.XData),
                new RamCell("ManufactureBlock3",		0x0240, RegionCode.XData),
                new RamCell("ManufactureBlock5",		0x0260, RegionCode.XData),
                new RamCell("ManufactureBlock6",		0x0280, RegionCode.XData),
                new RamCell("ManufactureBlock7",		0x02A0, RegionCode.XData),
                new RamCell("ManufactureBlock8",		0x0442, RegionCode.XData),
                new RamCell("LifeTimeMaxTemp",			0x02C0, RegionCode.XData),

                new RamCell("IAP_Version",				0xFBFE, RegionCode.Flash),

                new RamCell("Data_Temper",               0x003E, RegionCode.Data),
            };
            // The finished list is passed to RamMemory.InitDict as a whole. The list exists only
            // inside this method and is not kept afterwards.
            RamMemory.InitDict(l);
        }
    }
}
