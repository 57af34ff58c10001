/*
 * Supplies this group's string-to-byte conversion by returning its buffer member, without reading
 * the given string.
 */
using System;
using Fennovel.BP.SmartBattery.GUI;




namespace Fennovel.BP.SmartBattery.MetaData
{
    partial class SBS002Group_TrueSBS : SBSDataStruct
    {
        public override Byte[] GetBufferFromString(string str)
        {
            return buffer;
        }
    }
}
