/*
 * Defines one phone model as a SmartPhoneUnit subclass whose CreateData fills two tables shared
 * through the base type. It builds a list of units, each pairing an address string with a label
 * and region flags, and indexes them by Name into SmartPhoneUnit.DictContent. It then runs
 * CreateDefaultData and writes four register defaults, parsed from key=value strings, into
 * SmartPhoneUnit.DictDefaultValue. Because both tables are reached through the type name, every
 * SmartPhoneUnit sees the same data, and the most recent CreateData call decides their contents.
 */
using Fennovel.BP.SmartBattery.MetaData;
using Fennovel.BP.SmartBattery.Utility;
using System.Collections.Generic;

namespace Fennovel.BP.SmartBattery.SmartPhone
{
    public class LANBETEC_RX : SmartPhoneUnit
    {
        /// <summary>
        /// The model object itself carries empty strings for both text arguments and only the XData
        /// flag; the data that matters is produced by CreateData, not by these arguments.
        /// </summary>
        public LANBETEC_RX() : base("", "", RegionCode.XData) { }
        /// <summary>
        /// Returns the fixed model identifier for this subclass.
        /// </summary>
        protected override SmartPhoneID GetPhoneID() => SmartPhoneID.LANBETEC_RX;

        /// <summary>
        /// Rebuilds the content table from this model's list, then layers this model's register
        /// defaults over whatever CreateDefaultData sets up; the two phases must run in this order.
        /// </summary>
        protected override void CreateData()
        {
            // List order matters: when two units share a Name, the indexing loop below keeps the
            // one that appears first. The entries flagged XData|Endiness carry both flags
            // combined, unlike the rest, which carry XData alone.
            List<SmartPhoneUnit> listData = new List<SmartPhoneUnit>()
            {
                new SmartPhoneUnit( "OnchipSBS 0x00" ,"ControlStatusOutput",                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x02" ,"CurTemperature"      ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x04" ,"Vcell"               ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x06" ,"Flag1"               ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x08" ,"NomAvailableCapacity",                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x0A" ,"FullAvailableCapacity",                 RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x0C" ,"ReportRC"            ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x0E" ,"ReportFCC"           ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x10" ,"ReportCurrent"       ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x12" ,"StandbyCurrent"      ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x14" ,"MaxLoadCurrent"      ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x18" ,"AvailablePower"      ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x1C" ,"RSOC"                ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x1E" ,"IntTemperature"      ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x20" ,"SOH_H"               ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x28" ,"RemainingCapacity"   ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x2A" ,"FilteredRC"          ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x2C" ,"FullChargeCapacity"  ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x2E" ,"FilteredFCC"         ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x30" ,"RSOC"                ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x34" ,"PassedCharge"        ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x36" ,"DOD0"                ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x38" ,"SelfDischargeCurrent",                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x3A" ,"PackConfig1"         ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x3C" ,"DesignCapacity1"     ,                  RegionCode.XData),
                new SmartPhoneUnit( "OnchipSBS 0x62" ,"DeviceNameLength"  ,                RegionCode.XData|RegionCode.Endiness),
                new SmartPhoneUnit( "OnchipSBS 0x64" ,"DeviceName1_1"     ,                RegionCode.XData|RegionCode.Endiness),
                new SmartPhoneUnit( "OnchipSBS 0x66" ,"DeviceName1_3"     ,                RegionCode.XData|RegionCode.Endiness),
                new SmartPhoneUnit( "OnchipSBS 0x68" ,"DeviceName1_5"     ,                RegionCode.XData|RegionCode.Endiness),
                new SmartPhoneUnit( "OnchipSBS 0x6A" ,"DeviceName1_7"     ,                RegionCode.XData|RegionCode.Endiness),
                //=====================Manu
                new SmartPhoneUnit( "OnchipManu 1"    ,"32 # ManufactureBlock1",          RegionCode.XData), 
                new SmartPhoneUnit( "OnchipManu 2"    ,"32 # ManufactureBlock2",          RegionCode.XData), 
                new SmartPhoneUnit( "OnchipManu 3"    ,"32 # ManufactureBlock3",          RegionCode.XData), 
                new SmartPhoneUnit( "OnchipManu 4"    ,"14 # LifeTimeMaxTemp",            RegionCode.XData), 
                new SmartPhoneUnit( "OnchipManu 5"    ,"32 # ManufactureBlock5",          RegionCode.XData), 
                new SmartPhoneUnit( "OnchipManu 6"    ,"32 # ManufactureBlock6",          RegionCode.XData), 
                new SmartPhoneUnit( "OnchipManu 7"    ,"30 # RaTable",                    RegionCode.XData), 
                new SmartPhoneUnit( "OnchipManu 8"    ,"32 # ManufactureBlock1",          RegionCode.XData), 
                new SmartPhoneUnit( "OnchipManu 9"    ,"0 # ManufactureBlock1",           RegionCode.XData), 
                new SmartPhoneUnit( "OnchipManu 10"   ,"0 # ManufactureBlock1",           RegionCode.XData), 
                new SmartPhoneUnit( "OnchipManu 11"   ,"0 # ManufactureBlock1",           RegionCode.XData), 
                new SmartPhoneUnit( "OnchipManu 12"   ,"0 # ManufactureBlock1",           RegionCode.XData), 
                new SmartPhoneUnit( "OnchipManu 13"   ,"0 # ManufactureBlock1",           RegionCode.XData), 
                new SmartPhoneUnit( "OnchipManu 14"   ,"0 # ManufactureBlock1",           RegionCode.XData), 
                new SmartPhoneUnit( "OnchipManu 15"   ,"0 # ManufactureBlock1",           RegionCode.XData), 
            };

            // A fresh dictionary replaces any table built earlier, so units from a previous
            // CreateData call, from this or another model, do not survive. The default comparer
            // makes keys case-sensitive.
            SmartPhoneUnit.DictContent = new Dictionary<string, SmartPhoneUnit>();
            foreach (var unit in listData)
            {
                // Duplicate names are skipped silently rather than throwing, so a later unit with
                // the same Name is never reachable through the table.
                if (!SmartPhoneUnit.DictContent.ContainsKey(unit.Name))
                    SmartPhoneUnit.DictContent.Add(unit.Name, unit);
            }

            
            // Each entry is "name=value". The value stays a string, so leading zeros such as in
            // "0008" are kept as written.
            var listRegister = new List<string>()
            {
                "User Config=0008",
                "Flag Select=0008",
                "Ctrl Select=0008",
                "Cycle Count=0"
            };
            
            // Base defaults are created first so that the loop below can override any of them that
            // use the same names.
            CreateDefaultData();
            foreach (var values in listRegister)
            {
                // For example, "User Config=0008" yields arrValue[0] = "User Config" and
                // arrValue[1] = "0008". An entry without '=' gives a one-element array, and
                // reading arrValue[1] then throws IndexOutOfRangeException. If there is more than
                // one '=', text after the second one is ignored.
                var arrValue = values.Split('=');
                // DuplicateOption.Overwrite lets these values replace any same-named default
                // already present, instead of leaving the earlier value in place.
                SmartPhoneUnit.DictDefaultValue.AddOrUpdate(arrValue[0], arrValue[1], DuplicateOption.Overwrite);
            }

        }


    }
}
