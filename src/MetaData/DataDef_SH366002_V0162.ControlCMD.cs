/*
 * Builds the tables of control subcommands, mapping each numeric code to a display name and
 * wrapping the entries as list items for a main and a parasite set. The main codes are held in the
 * dictCMD field, while the parasite codes stay in a local table and survive only as list items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery.MetaData
{
    internal partial class DataDef_SH366002_V0162 : Data
    {

        private void ControlCMDInitial()
        {
            // Each call replaces the shared table; Add throws on a repeated key, so every code
            // must be unique.
            dictCMD = new Dictionary<uint, string>();
            dictCMD.Add(0, "ControlStatus");
            dictCMD.Add(1, "Device Type");
            dictCMD.Add(2, "SW Version");
            dictCMD.Add(3, "HW Version");
            dictCMD.Add(4, "DF Checksum");
            dictCMD.Add(5, "POR Count");
            dictCMD.Add(7, "Control Prev Input");
            dictCMD.Add(0x10, "Set Fullsleep");
            dictCMD.Add(0x11, "Set Hibernate");
            dictCMD.Add(0x12, "Clr Hibernate");
            dictCMD.Add(0x13, "Set Shutdown");
            dictCMD.Add(0x14, "Clr Shutdown");
            dictCMD.Add(0x15, "Set HDQINT");
            dictCMD.Add(0x16, "Clr HDQINT");
            dictCMD.Add(0x20, "Seal Device");
            dictCMD.Add(0x21, "Gauge Enable");
            dictCMD.Add(0x41, "Device Reset");
            dictCMD.Add(0x73, "E2ROM State");
            dictCMD.Add(0x74, "RAM State");

            // Items are created in the order the dictionary enumerates its keys.
            Control0 = new List<ControlCMDList>();
            foreach (uint key in dictCMD.Keys)
                Control0.Add(new ControlCMDList(key, dictCMD[key]));

            Dictionary<ushort, string> dictCMD2 = new Dictionary<ushort, string>();
            dictCMD2.Add(0x01, "Parasite Device Type");
            dictCMD2.Add(0x02, "Parasite SW Version");
            dictCMD2.Add(0x03, "Parasite HW Version");

            Control1 = new List<ControlCMDList>();
            foreach (ushort key in dictCMD2.Keys)
                Control1.Add(new ControlCMDList_Parasite(key, dictCMD2[key]));

        }



        /// <summary>
        /// Returns true only when the item is not a command block.
        /// </summary>
        internal static bool IsNotCmdBlock(SBSDataListItem dlist)
        {
            return !dlist.IsCmdBlock() && !dlist.IsCmdBlock();
        }
    }
}
