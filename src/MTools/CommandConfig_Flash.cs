/*
 * Adapts the shared command configuration to flash entries found by name in the list from
 * Data.GetInstance(0).EnumFlashListAFI(). Each override queries that list again and uses only the
 * first entry that matches. Validation and value conversion pass the entry's GetBufferFromString a
 * 32-byte buffer and big-endian order. Comparison types always come from the
 * SignedFlag.Unsupported set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennovel.BP.SmartBattery.MetaData;

namespace Fennovel.BP.SmartBattery.MTools
{
    class CommandConfig_Flash : CommandConfig
    {
        public CommandConfig_Flash(string Name, UInt16 CMD, MCMPType CMPType,
            string MaxValue, string MinValue, string DefValue, int LCDDisplay = -1, int CheckError = -1)
            : base(Name, MCMDType.FLASH, CMD, CMPType,  MaxValue,MinValue,DefValue, LCDIndex_Flash, ErrCode_Flash)
        {
            // New flash commands start flagged with DefValueErr.
            _checkFlag = CheckFlagGroup.DefValueErr;
        }

        public CommandConfig_Flash(FactoryData factory) : base(factory, MCMDType.FLASH)
        {
        }

        /// <summary>
        /// Matches on the hub command code and gives an empty string when no entry has that code.
        /// </summary>
        protected override string GetCommandName(UInt32 Command)
        {
            var n = Data.GetInstance(0).EnumFlashListAFI().Where(x => x.GetHubCommand() == Command).ToList();
            if (n.Count == 0 )
                return "";
            return n.ElementAt(0).Name;
        }

        protected override void SetCMPType(string value)
        {
            var n = Data.GetInstance(0).EnumFlashListAFI().Where(x => x.Name == this.Name).ToList();
            if (n.Count == 0)
                throw new ArgumentException("This Flash Value does not exist!");

            // The flag is fixed, so the choice never depends on the flash entry.
            SignedFlag myflag = SignedFlag.Unsupported;
            // Throws if no comparison type has this display string.
            this._cmpType = MCMPType.EnumCMPTypes(myflag).Where(x => x.DisplayString == value).ElementAt(0);
        }

        public override List<MCMPType> GetCMPList()
        {
            var n = Data.GetInstance(0).EnumFlashListAFI().Where(x => x.Name == this.Name).ToList();
            if (n.Count == 0)
                throw new ArgumentException("This Flash Value does not exist!");

            SignedFlag myflag = SignedFlag.Unsupported;

            var plist = new List<MCMPType>();
            foreach (var item in MCMPType.EnumCMPTypes(myflag))
                plist.Add(item);
            return plist;
        }

        /// <summary>
        /// Returns false for an unknown name, where InputValidCheck throws, and checks with
        /// FlashCheckOption.Check instead of CheckandWarn.
        /// </summary>
        public override bool TryInputValidCheck(string value)
        {
            var b = false;
            var n = Data.GetInstance(0).EnumFlashListAFI().Where(x => x.Name == this.Name).ToList();
            if (n.Count == 0)
                return false;

            byte[] MaxBuffer = new byte[32];
            b = n[0].GetBufferFromString(value, ref MaxBuffer, FlashCheckOption.Check, ENDIAN.Big);

            return b;
        }

        public override bool InputValidCheck(string value)
        {
            var b = false;
            var n = Data.GetInstance(0).EnumFlashListAFI().Where(x => x.Name == this.Name).ToList();
            if (n.Count == 0)
                throw new ArgumentException("This Flash Value does not exist!");

            byte[] MaxBuffer = new byte[32];
            b = n[0].GetBufferFromString(value, ref MaxBuffer, FlashCheckOption.CheckandWarn, ENDIAN.Big);

            return b;
        }

        protected override UInt16? GetValueFromDataList(string value)
        {
            var n = Data.GetInstance(0).EnumFlashListAFI().Where(x => x.Name == this.Name).ToList();
            if (n.Count == 0)
                throw new ArgumentException("This Flash Value does not exist!");

            // Passed by ref, so the call may replace the buffer; only a 2-byte result is turned
            // into a value.
            byte[] MaxBuffer = new byte[32];
            n[0].GetBufferFromString(value, ref MaxBuffer, FlashCheckOption.Check, ENDIAN.Big);

            if (MaxBuffer.Length != 2)
                return null;
            else
                return BitConverter.ToUInt16(MaxBuffer.Reverse().ToArray(), 0);
        }
    }
}
