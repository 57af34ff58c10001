/*
 * Builds the command tables for this device: a code-to-name dictionary for the main device, then
 * two ControlCMDList lists, one from Data.dictCMD and one from a three-entry parasite table. It
 * also offers a check that reports whether a data list item is not a block command.
 */
using System;
using System.Collections.Generic;

namespace Fennovel.BP.SmartBattery.MetaData
{
    partial class DataDef_SH366003 : Data
    {
        private void ControlCMDInitial()
        {
            // Dictionary.Add throws on a repeated key, so each code may appear only once in this
            // table.
            dictCMD = new Dictionary<uint, string>();
            dictCMD.Add(0x0001, "DeviceType");
            dictCMD.Add(0x0002, "FirmwareVersion");
            dictCMD.Add(0x0003, "HardwareVersion");
            dictCMD.Add(0x0004, "IFCheckSum");
            dictCMD.Add(0x0005, "StaticDFChecksum");
            dictCMD.Add(0x0006, "ChemistryID");
            dictCMD.Add(0x0008, "StaticChemDFChecksum");
            dictCMD.Add(0x0009, "AllDFChecksum");
            dictCMD.Add(0x0010, "Shutdown");
            dictCMD.Add(0x0011, "SleepCommand");
            dictCMD.Add(0x001f, "CHGFET_Toggle");
            dictCMD.Add(0x0020, "DSGFET_Toggle");
            dictCMD.Add(0x0022, "FET_EN");
            dictCMD.Add(0x0023, "LIFETIME_EN");
            dictCMD.Add(0x0024, "PF_EN");
            dictCMD.Add(0x0028, "LT_RESET");
            dictCMD.Add(0x0029, "PF_CLEAR");
            dictCMD.Add(0x002F, "LT_TEST");
            dictCMD.Add(0x0030, "SealDevice");
            dictCMD.Add(0x0041, "DeviceReset");
            dictCMD.Add(0x12345678, "Unseal");
            dictCMD.Add(0x90abcdef, "Unseal_Full_Access");


            // Control0 is built from Data.dictCMD, with one entry per key, in the dictionary's
            // enumeration order.
            Control0 = new List<ControlCMDList>();
            foreach (uint u in Data.dictCMD.Keys)
            {
                Control0.Add(new ControlCMDList(u, Data.dictCMD[u]));
            }

            var dictCMDParasite = new Dictionary<uint, string>
            {
                { 1u, "Parasite Device Type" },
                { 2u, "Parasite SW Version" },
                { 3u, "Parasite HW Version" }
            };
            Control1 = new List<ControlCMDList>();
            foreach (uint u2 in dictCMDParasite.Keys)
            {
                // The entries are ControlCMDList_Parasite objects stored in the
                // ControlCMDList-typed list.
                Control1.Add(new ControlCMDList_Parasite(u2, dictCMDParasite[u2]));
            }
        }
        /// <summary>
        /// Returns true only when HUB_Command_Extend.IsCmdBlock returns false for dlist.
        /// </summary>
        internal static bool IsNotBlockCommand(SBSDataListItem dlist)
        {
            return !HUB_Command_Extend.IsCmdBlock(dlist) && !HUB_Command_Extend.IsCmdBlock(dlist);
        }
    }
}
