/*
 * Registers the device's control subcommand codes with their display names in the shared
 * Data.dictCMD table, then builds Control0 from that table and leaves Control1 as an empty list.
 */
using System;
using System.Collections.Generic;

namespace Fennovel.BP.SmartBattery.MetaData
{
    internal partial class DataDef_BQ40z50 : Data
    {
        void ControlCMDInitial()
        {
            // A new dictionary replaces any earlier one, so calling this again resets the shared
            // table instead of appending; Add throws if a code is listed twice.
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
            Data.dictCMD.Add(0x0021, "Gauge Enable");
            Data.dictCMD.Add(0x0041, "Device Reset");
            Data.dictCMD.Add(0x0073, "E2ROM State");
            Data.dictCMD.Add(0x0074, "RAM State");
            Control0 = new List<ControlCMDList>();
            foreach (uint key in Data.dictCMD.Keys)
                Control0.Add(new ControlCMDList(key, Data.dictCMD[key]));

            Control1 = new List<ControlCMDList>();
        }
    }
}
