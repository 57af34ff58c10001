/*
 * Builds a table of control subcommand codes and their display names, then turns it into the list
 * Control0 and leaves Control1 empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery.MetaData
{
    partial class DataDef_BQ27542 : Data
    {
        private void ControlCMDInitial()
        {
            // A new dictionary replaces any earlier one, so calling this again discards the
            // previous entries; Add throws on a repeated key, so each code may appear only once.
            dictCMD = new Dictionary<uint, string>();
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

            dictCMD.Add(0x0021, "Gauge Enable");
            dictCMD.Add(0x0041, "Device Reset");
            dictCMD.Add(0x0073, "E2ROM State");
            dictCMD.Add(0x0074, "RAM State");

            // Each code and name pair from the dictionary becomes one ControlCMDList entry.
            Control0 = new List<ControlCMDList>();
            foreach (uint key in dictCMD.Keys)
                Control0.Add(new ControlCMDList(key, dictCMD[key]));
            // Control1 gets no entries here.
            Control1 = new List<ControlCMDList>();
        }
    }
}
