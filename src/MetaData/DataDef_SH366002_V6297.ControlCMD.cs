/*
 * Builds the control subcommand tables for this gauge definition: a code-to-name dictionary, the
 * Control0 list derived from it, and a Control1 list of parasite-device entries. ControlCMDInitial
 * replaces all three, so it must run before they are read.
 */
using System;
using System.Collections.Generic;
using Fennovel.BP.SmartBattery.Common;
using System.Windows.Forms;
using Fennovel.BP.SmartBattery.Entity;

namespace Fennovel.BP.SmartBattery.MetaData
{
    partial class DataDef_SH366002_V6297 : Data
    {

        private void ControlCMDInitial()
        {
            // Replacing dictCMD drops any earlier entries; Add throws ArgumentException on a
            // repeated key, so every code here must stay unique.
            dictCMD = new Dictionary<UInt16, string>();
            dictCMD.Add(0x0000, "ControlStatus");
            dictCMD.Add(0x0001, "Device Type");
            dictCMD.Add(0x0002, "SW Version");
            dictCMD.Add(0x0003, "HW Version");
            dictCMD.Add(0x0004, "DF Checksum");
            dictCMD.Add(0x0005, "POR Count");
            dictCMD.Add(0x0007, "Control Prev Input");
            dictCMD.Add(0x0010, "Set Fullsleep");
            dictCMD.Add(0x0011, "Set Hibernate");
            dictCMD.Add(0x0012, "Clr Hibernate");
            dictCMD.Add(0x0013, "Set Shutdown");
            dictCMD.Add(0x0014, "Clr Shutdown");
            dictCMD.Add(0x0015, "Set HDQINT");
            dictCMD.Add(0x0016, "Clr HDQINT");
            dictCMD.Add(0x0020, "Seal Device");
            dictCMD.Add(0x0021, "Gauge Enable");
            dictCMD.Add(0x0041, "Device Reset");
            dictCMD.Add(0x0073, "E2ROM State");
            dictCMD.Add(0x0074, "RAM State");

            // Pairs each code with its name, e.g. 0x0041 with "Device Reset"; list order follows
            // the dictionary's enumeration.
            Control0 = new List<ControlCMDList>();
            foreach (ushort key in dictCMD.Keys)
            {
                Control0.Add(new ControlCMDList(key, dictCMD[key]));
            }

            Dictionary<ushort, string> dict1 = new Dictionary<ushort, string>();
            dict1.Add(0x0001, "Parasite Device Type");
            dict1.Add(0x0002, "Parasite SW Version");
            dict1.Add(0x0003, "Parasite HW Version");

            Control1 = new List<ControlCMDList>();
            foreach (ushort key in dict1.Keys)
            {
                // ControlCMDList_Parasite objects are stored as ControlCMDList, so that type must
                // derive from it.
                Control1.Add(new ControlCMDList_Parasite(key, dict1[key]));
            }


        }

        /// <summary>
        /// Returns true only when HUB_Command_Extend.IsCmdBlock reports false for the item.
        /// </summary>
        internal static bool IsNotCmdBlock(SBSDataListItem dlist) { return !HUB_Command_Extend.IsCmdBlock(dlist) && !HUB_Command_Extend.IsCmdBlock(dlist); }
    }
}
