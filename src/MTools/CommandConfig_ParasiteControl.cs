/*
 * Defines a control command configuration built either from explicit limit strings or from factory
 * data; both constructors pass MCMDType.CONTROL to the base.
 */
using System;
using System.Linq;
using Fennovel.BP.SmartBattery.MetaData;

namespace Fennovel.BP.SmartBattery.MTools
{
    class CommandConfig_ParasiteControl : CommandConfig_Control
    {
        public CommandConfig_ParasiteControl(string Name, UInt16 CMD, MCMPType CMPType,
            string MaxValue, string MinValue, string DefValue, int LCDDisplay = -1, int CheckError = -1)
            : base(Name, MCMDType.CONTROL, CMD, CMPType, MaxValue,MinValue,DefValue, LCDDisplay, CheckError)
        {
            // Only the explicit-limits constructor sets the check flag, choosing the default-value
            // error group.
            _checkFlag = CheckFlagGroup.DefValueErr;
        }

        public CommandConfig_ParasiteControl(FactoryData factory) : base(factory, MCMDType.CONTROL)
        {
            var ccmd = Data.GetInstance(0).EnumControlList().Where(x => x.CMDName == this.Name).ElementAt(0);
            // Limits become four-digit uppercase hex strings, e.g. 255 becomes "00FF".
            MaxValue = factory.data.MaxValue.ToString("X4");
            MinValue = factory.data.MinValue.ToString("X4");
            DefValue = factory.data.DefValue.ToString("X4");
        }
    }
}
