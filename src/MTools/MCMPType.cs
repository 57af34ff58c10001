/*
 * Defines a fixed registry of eighteen comparison types, IDs 0 to 17, each tagged with the
 * signedness it applies to and the limit it validates. Init fills both a bindable list and an ID
 * dictionary, and the lookup and enumeration methods run Init lazily when their backing collection
 * is null. ToString turns an ID plus limit strings into readable condition text. Instances come
 * only from Init, through the private constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;


namespace Fennovel.BP.SmartBattery.MTools
{
    public class MCMPType
    {
        public readonly string Name;
        public readonly Int16 ID;
        public string DisplayString { get { return _DisplayString; } }
        public readonly string _DisplayString;
        public readonly MetaData.SignedFlag signedFlag;
        public readonly CheckFlagGroup checkFlag;
        public static BindingList<MCMPType> ListCMP;
        /// <summary>
        /// Built from ListCMP in Init; ToDictionary would throw if two entries shared an ID.
        /// </summary>
        static Dictionary<Int16, MCMPType> dict;

        public static MCMPType GetCMPType(Int16 ID)
        {
            // Lazy initialisation here is keyed on dict, whereas the enumerators test ListCMP;
            // Init sets both.
            if (dict == null)
                Init();
            // An unknown ID yields null instead of an exception.
            if (!dict.ContainsKey(ID))
                return null;
            return dict[ID];
        }

        public static IEnumerable<MCMPType> EnumCMPTypes()
        {
            if (ListCMP == null)
                Init();

            // Yields entries in the order Init added them, which is ascending ID.
            foreach (var item in ListCMP)
                yield return item;
        }

        public static IEnumerable<MCMPType> EnumCMPTypes(MetaData.SignedFlag flag)
        {
            if (ListCMP == null)
                Init();

            // HasFlag keeps an entry only when every bit of flag is set in its signedFlag. Signed
            // yields IDs 0 to 9, Unsigned yields 0, 1 and 10 to 17, and Signed|Unsigned yields
            // just 0 and 1.
            foreach (var item in ListCMP.Where(x => x.signedFlag.HasFlag(flag)).OrderBy(x => x.ID))
                yield return item;
        }

        /// <summary>
        /// Picks the bound from the ID: equality uses DefValue, lower bounds use MinValue and upper
        /// bounds use MaxValue. For example, ID 7 with value "V", MinValue "10" and MaxValue "20"
        /// gives "10 &lt;= V &lt; 20".
        /// </summary>
        public string ToString(string value, string MaxValue, string MinValue, string DefValue)
        {
            switch (ID)
            {
                case 0: return value + " == " + DefValue;
                case 1: return value + " != " + DefValue;
                case 2: return value + " > " + MinValue;
                case 3: return value + " >= " + MinValue;
                case 4: return value + " < " + MaxValue;
                case 5: return value + " <= " + MaxValue;
                case 6: return MinValue + " < " + value + " < " + MaxValue;
                case 7: return MinValue + " <= " + value + " < " + MaxValue;
                case 8: return MinValue + " < " + value + " <= " + MaxValue;
                case 9: return MinValue + " <= " + value + " <= " + MaxValue;

                // Unsigned IDs render exactly like their signed counterparts eight lower, so the
                // text does not show signedness.
                case 10: return value + " > " + MinValue;
                case 11: return value + " >= " + MinValue;
                case 12: return value + " < " + MaxValue;
                case 13: return value + " <= " + MaxValue;
                case 14: return MinValue + " < " + value + " < " + MaxValue;
                case 15: return MinValue + " <= " + value + " < " + MaxValue;
                case 16: return MinValue + " < " + value + " <= " + MaxValue;
                case 17: return MinValue + " <= " + value + " <= " + MaxValue;
                // Any ID outside 0 to 17 throws.
                default: throw new ArgumentOutOfRangeException("Input " + ID.ToString() + " is illegal!");
            }
        }

        public static void Init()
        {
            var fullflag = MetaData.SignedFlag.Signed | MetaData.SignedFlag.Unsigned | MetaData.SignedFlag.Unsupported;
            var list = new BindingList<MCMPType>();
            // Each check flag names the limit its comparison reads in ToString: DefValueErr for
            // equality, MinValueErr for lower bounds, MaxValueErr for upper bounds and
            // MaxMinValueErr for ranges.
            list.Add(new MCMPType("EQU", 0, "== x", fullflag, CheckFlagGroup.DefValueErr));
            list.Add(new MCMPType("NEQ", 1, "!= x", fullflag, CheckFlagGroup.DefValueErr));
            list.Add(new MCMPType("GT", 2, "> x", MetaData.SignedFlag.Signed, CheckFlagGroup.MinValueErr));
            list.Add(new MCMPType("GE", 3, ">= x", MetaData.SignedFlag.Signed, CheckFlagGroup.MinValueErr));
            list.Add(new MCMPType("LT", 4, "< x", MetaData.SignedFlag.Signed, CheckFlagGroup.MaxValueErr));
            list.Add(new MCMPType("LE", 5, "<= x", MetaData.SignedFlag.Signed, CheckFlagGroup.MaxValueErr));
            list.Add(new MCMPType("LTGT", 6, "< x <", MetaData.SignedFlag.Signed, CheckFlagGroup.MaxMinValueErr));
            list.Add(new MCMPType("LEGT", 7, "<= x <", MetaData.SignedFlag.Signed, CheckFlagGroup.MaxMinValueErr));
            list.Add(new MCMPType("LTGE", 8, "< x <=", MetaData.SignedFlag.Signed, CheckFlagGroup.MaxMinValueErr));
            list.Add(new MCMPType("LEGE", 9, "<= x <=", MetaData.SignedFlag.Signed, CheckFlagGroup.MaxMinValueErr));

            list.Add(new MCMPType("UGT", 10, "> x", MetaData.SignedFlag.Unsigned, CheckFlagGroup.MinValueErr));
            list.Add(new MCMPType("UGE", 11, ">= x", MetaData.SignedFlag.Unsigned, CheckFlagGroup.MinValueErr));
            list.Add(new MCMPType("ULT", 12, "< x", MetaData.SignedFlag.Unsigned, CheckFlagGroup.MaxValueErr));
            list.Add(new MCMPType("ULE", 13, "<= x", MetaData.SignedFlag.Unsigned, CheckFlagGroup.MaxValueErr));
            list.Add(new MCMPType("ULTGT", 14, "< x <", MetaData.SignedFlag.Unsigned, CheckFlagGroup.MaxMinValueErr));
            list.Add(new MCMPType("ULEGT", 15, "<= x <", MetaData.SignedFlag.Unsigned, CheckFlagGroup.MaxMinValueErr));
            list.Add(new MCMPType("ULTGE", 16, "< x <=", MetaData.SignedFlag.Unsigned, CheckFlagGroup.MaxMinValueErr));
            list.Add(new MCMPType("ULEGE", 17, "<= x <=", MetaData.SignedFlag.Unsigned, CheckFlagGroup.MaxMinValueErr));

            // ListCMP is assigned before dict is built from it, so the dictionary holds the same
            // instances.
            ListCMP = list;
            dict = ListCMP.ToDictionary(k => k.ID);
        }

        private MCMPType(string Name, Int16 ID, string DisplayString, MetaData.SignedFlag signedFlag, CheckFlagGroup checkFlag)
        {
            this.Name = Name;
            this.ID = ID;
            this._DisplayString = DisplayString;
            this.signedFlag = signedFlag;
            this.checkFlag = checkFlag;
        }
    }
}
