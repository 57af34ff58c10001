/*
 * Converts memory-region flags to and from text and packs them into the bits above the low 16 of
 * an address. TryGetRegionCode and ToString form a text round trip: names are joined with '|' and
 * Clone stands alone. ToDataCode keeps only the storage-region bits, and the ToDataAddress
 * overloads shift those bits into, or mask them out of, a combined address.
 */
using System;

namespace Fennovel.BP.SmartBattery.MetaData
{
    static class RamRegion
    {
        private const int dataMask = 0x2b;

        public static bool TryGetRegionCode(string input, out RegionCode regionCode)
        {
            // Starts from Num, and every recognized name is ORed onto it, so Num's own bits stay
            // in the parsed result.
            regionCode = RegionCode.Num;
            bool isLegal = false;

            int num;
            // A hex number is taken as raw flags. For example, "4" gives 4 & ~0xfb = 4, which is
            // not zero, so it is rejected.
            if (int.TryParse(input, System.Globalization.NumberStyles.HexNumber, null, out num))
            {
                // 不合法Region标记
                if ((num & ~0xfb) != 0)
                {
                    return false;
                }

                regionCode = (RegionCode)num;
                return true;
            }

            // Spaces are removed before splitting, so "Data | Seal" parses. A null input throws
            // here, because int.TryParse has already returned false for it. Unknown names are
            // skipped, and the result is true if at least one name matched.
            foreach (var item in input.Replace(" ", "").Split(new char[] { '|' }))
            {
                // Clone replaces everything gathered so far and ends the loop, so any names after
                // it are ignored.
                if (item == RegionCode.Clone.ToString())
                {
                    regionCode = RegionCode.Clone;
                    isLegal = true;
                    break;
                }

                if (item == RegionCode.Data.ToString())
                {
                    regionCode |= RegionCode.Data;
                    isLegal = true;
                }
                else if (item == RegionCode.XData.ToString())
                {
                    regionCode |= RegionCode.XData;
                    isLegal = true;
                }
                else if (item == RegionCode.Flash.ToString())
                {
                    regionCode |= RegionCode.Flash;
                    isLegal = true;
                }
                else if (item == RegionCode.E2ROM.ToString())
                {
                    regionCode |= RegionCode.E2ROM;
                    isLegal = true;
                }
                else if (item == RegionCode.Num.ToString())
                {
                    regionCode |= RegionCode.Num;
                    isLegal = true;
                }

                if (item == RegionCode.Endiness.ToString())
                {
                    regionCode |= RegionCode.Endiness;
                    isLegal = true;
                }

                if (item == RegionCode.Onchip.ToString())
                {
                    regionCode |= RegionCode.Onchip;
                    isLegal = true;
                }

                if (item == RegionCode.Seal.ToString())
                {
                    regionCode |= RegionCode.Seal;
                    isLegal = true;
                }
            }

            return isLegal;
        }

        public static string ToString(RegionCode region)
        {
            string regionCode = string.Empty;
            // Only the storage-region bits choose the base name, and any other combination falls
            // back to Num.
            switch (region & (RegionCode.Data | RegionCode.XData | RegionCode.Flash | RegionCode.Clone))
            {
                case RegionCode.XData:
                    regionCode = RegionCode.XData.ToString();
                    break;
                case RegionCode.Flash:
                    regionCode = RegionCode.Flash.ToString();
                    break;
                case RegionCode.E2ROM:
                    regionCode = RegionCode.E2ROM.ToString();
                    break;
                case RegionCode.Data:
                    regionCode = RegionCode.Data.ToString();
                    break;
                default:
                    regionCode = RegionCode.Num.ToString();
                    break;
            }
            bool containOtherCode = false;
            string otherString = "";
            // Endiness, Seal and Onchip come first, in that order, joined with '|'. For example,
            // Endiness, Seal and XData give "Endiness|Seal|XData".
            if (region.HasFlag(RegionCode.Endiness))
            {
                containOtherCode = true;
                otherString = RegionCode.Endiness.ToString();
            }

            if (region.HasFlag(RegionCode.Seal))
            {
                if (containOtherCode)
                {
                    otherString += "|" + RegionCode.Seal.ToString();
                }
                else
                    otherString = RegionCode.Seal.ToString();
                containOtherCode = true;
            }

            if (region.HasFlag(RegionCode.Onchip))
            {
                if (containOtherCode)
                {
                    otherString += "|" + RegionCode.Onchip.ToString();
                }
                else
                    otherString = RegionCode.Onchip.ToString();
                containOtherCode = true;
            }

            // Clone wins over every other flag, which matches how TryGetRegionCode parses it.
            if (region.HasFlag(RegionCode.Clone))
                return RegionCode.Clone.ToString();
            else if (containOtherCode)
                return otherString + "|" + regionCode;
            else
                return regionCode;
        }

        public static RegionCode ToDataCode(this RegionCode region)
        {
            return region & (RegionCode.Data | RegionCode.XData | RegionCode.Flash | RegionCode.Clone);
        }

        public static RegionCode ToRegionCode(int address)
        {
            // The bits at position 16 and above become the code. For example, 0x21234 gives
            // (RegionCode)2.
            return (RegionCode)(address >> 16);
        }

        public static int ToDataAddress(this RegionCode region, int address)
        {
            // The address should be below 0x10000, or it carries into the code bits. For example,
            // code 1 with 0x10 gives 0x10010.
            return ((int)region.ToDataCode() << 16) + address;
        }

        public static int ToDataAddress(int address)
        {
            // Keeps the low 16 bits plus the bits of 0x2b above them. For example, 0x7F1234 gives
            // 0x2B1234.
            return (int)address & 0x2bffff;
        }
    }
}
