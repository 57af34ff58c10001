/*
 * Models the selectable sectors of two fixed memory regions and turns the current selection into a
 * 64-bit sector mask. Each region holds a list whose first entry is an "All" header, followed by
 * one entry per sector. Init must run before anything reads ListSector. Header and sector entries
 * keep each other in step through the IsSelected setter: selecting or clearing the header copies
 * that value to every sector, and clearing a sector clears the header. SetBitArray then reads the
 * selection back, setting all bits when the header is selected and otherwise one bit per selected
 * sector.
 */
using Fennovel.BP.SmartBattery.Utility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Fennovel.BP.SmartBattery.GUI
{
    public class FWSector
    {
        public  class RegionInfo
        {
            public RegionInfo(int len, int totalLen)
            {
                SectorLen = len;
                TotalLen = totalLen;
            }
            public int SectorLen { get; }
            public int TotalLen { get; }
            public List<FWSector> ListSector { get; set; }
            public Action GridViewRefresh { get; set; } = null;
        }
        /// <summary>
        /// 0xFC00 / 0x400 gives 63 sectors at 0x0000 to 0xF800, while E2ROM below gives 0x800 /
        /// 0x100 = 8 sectors.
        /// </summary>
        public static RegionInfo Code = new RegionInfo(0x400, 0xFC00);
        public static RegionInfo E2ROM = new RegionInfo(0x100, 0x800);
        
        public string Sector { get; }
        private bool _IsSelected;
        public bool IsSelected 
        {
            get => _IsSelected;
            set
            {
                var lastValue = _IsSelected;
                _IsSelected = value;
                // Comparing with lastValue ends the recursion: clearing the sectors below
                // re-enters the header setter with false, which already matches, so nothing
                // propagates again.
                if (IsHeader)
                {
                    if (lastValue != value)
                    {
                        // canSelectedChange is false only while a sector is clearing the header,
                        // so the other sectors keep their own state.
                        if (canSelectedChange)
                            GetInfo?.Invoke().ListSector.Where(x => !x.IsHeader).ForEvery(x => x.IsSelected = value);

                        GetInfo?.Invoke().GridViewRefresh?.Invoke();
                    }
                }
                if (!IsHeader)
                {
                    // Selecting a sector never re-selects the header, even when every sector ends
                    // up selected.
                    if (!value)
                    {
                        var header = GetInfo?.Invoke().ListSector.Where(x => x.IsHeader).First();
                        header.canSelectedChange = false;
                        header.IsSelected = false;
                        header.canSelectedChange = true;
                    }
                }
            }
        }
        
        
        private bool canSelectedChange = true;

        public readonly int StartAddr;
        private readonly bool IsHeader;
        Func<RegionInfo> GetInfo = null;

        /// <summary>
        /// Every entry starts selected, and getInfo returns the owning region so an entry can reach
        /// its siblings.
        /// </summary>
        private FWSector(int addr, Func<RegionInfo> getInfo, bool isSelectAll = false)
        {
            if (isSelectAll)
            {
                StartAddr = 0;
                Sector = "All";
                _IsSelected = true;
                IsHeader = true;
            }
            else
            {
                StartAddr = addr;
                // For example, address 0x0C00 is labelled "0x0C00".
                Sector = $"0x{StartAddr :X4}";
                _IsSelected = true;
                IsHeader = false;
            }
            GetInfo = getInfo;
        }

        public static void Init()
        {
            Code.ListSector = new List<FWSector>();
            // The header goes first, and each lambda reads the static field at call time rather
            // than capturing it now.
            Code.ListSector.Add(new FWSector(0, () => FWSector.Code, true));
            for (int addr = 0; addr < Code.TotalLen; addr += Code.SectorLen)
            {
                Code.ListSector.Add(new FWSector(addr, () => FWSector.Code, false));
            }
            E2ROM.ListSector = new List<FWSector>();
            E2ROM.ListSector.Add(new FWSector(0, () => FWSector.E2ROM, true));
            for (int addr = 0; addr < E2ROM.TotalLen; addr += E2ROM.SectorLen)
            {
                E2ROM.ListSector.Add(new FWSector(addr, () => FWSector.E2ROM, false));
            }
        }

        public static void SetBitArray_Code(ref BitArray ba)
            => SetBitArray(ref ba, FWSector.Code);

        public static void SetBitArray_E2ROM(ref BitArray ba)
            => SetBitArray(ref ba, FWSector.E2ROM);

        /// <summary>
        /// 按界面所选扇区填写BitArray (IAP_FS用; 与SetBitArray_Code/_E2ROM相同)
        /// </summary>
        public static void UpdateGUI2BitArray_Code(ref BitArray ba)
            => SetBitArray(ref ba, FWSector.Code);

        public static void UpdateGUI2BitArray_E2ROM(ref BitArray ba)
            => SetBitArray(ref ba, FWSector.E2ROM);

        private static void SetBitArray(ref BitArray ba, RegionInfo info)
        {
            // A new 64-bit array replaces whatever was passed in.
            ba = new BitArray(0x40 );
            ba.SetAll(false);
            if (info.ListSector.Where(s => s.IsHeader).Any(s => s.IsSelected))
            {
                // All 64 bits are set, including any beyond the region's sector count.
                ba.SetAll(true);
            }
            else
            {
                foreach (var selectedItem in info.ListSector.Where(s => s.IsSelected))
                {
                    // For example, Code sector 0x0C00 / 0x400 gives bit 3.
                    var index = selectedItem.StartAddr / info.SectorLen;
                    ba.Set((int) index, true);
                }
            }
        }
    }
}
