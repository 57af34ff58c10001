/*
 * Maps between memory cell records, integer addresses and text labels. InitDict loads the two
 * static lookups, one by data address and one by name, and every lookup method reads them
 * afterwards. Integer inputs carry a region code above the low 16 bits; text inputs are either a
 * hex number or "region # name". The result is either a new RamCell with the requested region or a
 * copy of a stored cell's name and address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.MetaData
{
  public class RamMemory
  {
    public const string Splitter = " # ";
    /// <summary>
    /// Keyed by DataAddress. Replaced wholesale by InitDict, so it stays empty until InitDict runs.
    /// </summary>
    protected static Dictionary<int, RamCell> dictRam = new Dictionary<int, RamCell>();
    protected static Dictionary<string, RamCell> dictName = new Dictionary<string, RamCell>();

    public static void InitDict(IEnumerable<RamCell> collect_Ram)
    {
      dictRam = new Dictionary<int, RamCell>();
      // Null entries are skipped. For a duplicate DataAddress, the first cell is kept and later
      // ones are dropped.
      foreach (var ram in collect_Ram)
      {
        if (ram == null)
          continue;
        if (!dictRam.ContainsKey(ram.DataAddress))
          dictRam.Add(ram.DataAddress, ram);
      }
      // Built from the address-deduplicated set. Two cells sharing a Name make ToDictionary throw
      // ArgumentException.
      dictName = dictRam.ToDictionary(k => k.Value.Name, k => k.Value);
    }

    public static IEnumerable<RamCell> EnumAllRam()
    {
      foreach (var ram in dictRam.Values)
        yield return ram;
    }
    public static IEnumerable<RamCell> EnumAllRam(RegionCode region)
    {
      foreach (var ram in dictRam.Values.Where(e => e.Region.HasFlag(region)))
        yield return ram;
    }

    public static RamCell GetRamVarible(int address)
    {
      RegionCode code = RamRegion.ToRegionCode(address);
      // Only the low 16 bits form the cell address. For example, 0x12345 gives a = 0x2345, which
      // is named "2345" for a Num region.
      int a = address & 0xFFFF;
      if (code.HasFlag(RegionCode.Clone))
        return new RamCell($"CPYCMD_{a:X4}", a, code);
      else if (RamRegion.ToDataCode(code) == RegionCode.Num)
        return new RamCell($"{a:X4}", a, code);
      else
      {
        // The stored cell supplies the name and address, but the returned copy takes its region
        // from the input address.
        var r = dictRam.ValueByKey(RamRegion.ToDataAddress(address));
        if (r != null)
          return new RamCell(r.Name, r.Address, code);
        else
          return null;
      }
    }


    public static RamCell GetRamVarible(string input)
    {
      // The multi-character separator is swapped for a single '\0' so Split can cut on it, giving
      // "region # name" as two parts.
      string[] split = input.Replace(Splitter, "\0").Split('\0');
      RegionCode code = RegionCode.Num;
      int address = -1;
      string ramstring = string.Empty;
      if (split.Length == 0)
        return null;
      else if (split.Length == 1)
      {
        if (!Int32.TryParse(split[0], System.Globalization.NumberStyles.HexNumber, null, out address))
          return null;
        code = RamRegion.ToRegionCode(address);
        ramstring = (address & 0xFFFF).ToString("X4");
      }
      else
      {
        // An unrecognised region text yields a placeholder cell "0000" at 0 rather than null.
        if (!RamRegion.TryGetRegionCode(split[0], out code))
          return new RamCell("0000", 0, RegionCode.Num);
        ramstring = split[1];
      }

      if (code.HasFlag(RegionCode.Clone))
      {
        // A "CPYCMD_" prefix is optional. Text that is not hex throws FormatException here,
        // because only InvalidOperationException is caught below.
        int cpyIndex = int.Parse(ramstring.ToUpper().Replace("CPYCMD_",""), System.Globalization.NumberStyles.HexNumber);
        return new RamCell($"CPYCMD_{cpyIndex:X4}", cpyIndex , code);
      }

      RegionCode datacode = RamRegion.ToDataCode(code);
      
      if (datacode == RegionCode.Num)
      {
        int num = int.Parse(ramstring, System.Globalization.NumberStyles.HexNumber);
        return new RamCell($"{num:X4}", num, code);
      }

      try
      {
        int addr;
        RamCell r = null;
        // Hex text is matched on the converted data address. Any other text is matched on exact
        // region and name. First throws InvalidOperationException when nothing matches, which
        // becomes null.
        if (Int32.TryParse(ramstring, System.Globalization.NumberStyles.HexNumber, null, out addr))
        {
          addr=RamRegion.ToDataAddress(datacode, addr);
          r = dictRam.Values.Where(x => x.DataAddress == addr).First();
        }
        else
          r = dictRam.Values.Where(x => x.Region == datacode && x.Name == ramstring).First();

        return new RamCell(r.Name,r.Address,code);
      }
      catch (InvalidOperationException)
      {
        return null;
      }
    }

    public static RamCell GetRamFromVaribleName(string input, RegionCode code = RegionCode.XData)
    {
      int ramaddress = 0;
      string ramstring = string.Empty;

      if (RamRegion.ToDataCode(code) == RegionCode.Num
        && Int32.TryParse(input, System.Globalization.NumberStyles.HexNumber, null, out ramaddress))
      {
        ramaddress = ramaddress & 0xFFFF;
        ramstring = ramaddress.ToString("X4");
        return new RamCell(ramstring, ramaddress, code);
      }

      // This runs for any region, so plain hex-looking names are taken as copy commands. For
      // example, "ABC" becomes CPYCMD_0ABC.
      if (Int32.TryParse(input.ToUpper().Replace("CPYCMD_", ""), System.Globalization.NumberStyles.HexNumber, null, out ramaddress))
      {
        return new RamCell($"CPYCMD_{ramaddress:X4}", ramaddress, code);
      }

      return dictName.ValueByKey(input);
    }


  }

  public class RamCell
  {
    public string Name { get; }
    public int Address { get; }
    public RegionCode Region { get; }
    public int DataAddress
    {
      get => RamRegion.ToDataAddress(Region, Address);
    }

    public override string ToString()
    {
      // Produces the "region # name" form that GetRamVarible(string) parses back.
      return RamRegion.ToString(this.Region) + RamMemory.Splitter + this.Name;
    }

    public string ToString(RegionCode region)
    {
      return RamRegion.ToString(region) + RamMemory.Splitter + this.Name;
    }

    public int TotalAddress
    {
      // The region's numeric value sits above the 16-bit address. For example, region value 2 with
      // address 0x1234 gives 0x21234.
      get => ((int)Region * 0x10000) + Address;
    }

    public RamCell(string name, int address, RegionCode region = RegionCode.XData)
    {
      Name = name;
      Address = address;
      Region = region;
    }
  }
}
