using System;
using System.Collections;
using System.Runtime.InteropServices;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.MetaData
{
    public enum ENDIAN
    {
        Little,
        Big,
    }

    /// <summary>
    /// 参数写入时的范围检查: Check 检查, Warn 超出范围时抛出异常
    /// </summary>
    [Flags]
    public enum FlashCheckOption
    {
        NULL = 0,
        Check = 1,
        Warn = 2,
        CheckandWarn = Check | Warn,
    }

    public enum FlashValueStatus
    {
        NULL,
        OK,
        Err,
    }

    public enum FlashUpdateStatus
    {
        Normal,
        OutRange,
        ValueChangeFail,
    }

    [Flags]
    public enum ACCESS
    {
        Read = 1,
        Write = 2,
        Parasite = 4,
    }

    [Flags]
    public enum SignedFlag
    {
        Signed = 1,
        Unsigned = 2,
        Unsupported = 4,
    }

    [Flags]
    public enum ClassTypes
    {
        Normal = 1,
        Sealed002 = 2,
        Unsealed002 = 4,
        NormalAndAFI = Normal | Sealed002,
        All003 = Normal | Sealed002 | Unsealed002,
    }

    /// <summary>
    /// Onchip/OnSBS 区的class写入前须整区擦除 (IsEraseAll)
    /// </summary>
    [Flags]
    public enum ClassRegion
    {
        Normal = 0,
        EraseAll = 0x100,
        Onchip = EraseAll | 0x01,
        OnSBS = EraseAll | 0x02,
    }

    public enum ClassStatus
    {
        NULL,
        Selected,
        Cleared,
        Updated,
    }

    /// <summary>
    /// RAM地址的区域码 (24位地址的最高字节), 与固件的CONFLG_*相同
    /// </summary>
    [Flags]
    public enum RegionCode
    {
        Num = 0x00,
        Data = 0x01,
        XData = 0x02,
        Flash = 0x08,
        E2ROM = 0x09,
        Endiness = 0x10,
        Clone = 0x20,
        Seal = 0x40,
        Onchip = 0x80,
    }

    public enum FlagBitState
    {
        Normal,
        Reserved,
    }

    public enum FlashConEnum
    {
        Code = 0,
        主空间 = Code,
        E2Rom = 1,
    }

    public enum Flash_TYPE
    {
        NULL,
        Int8, Int16, Int32, UInt8, UInt16, UInt32, Float, ANSII, UANSII,
        Temper, Temper002, Temper003, Temper003_2,
        ManufDate, CCDandband, CCDandband003, CCGain002, CCGain003, PackGain002, PackGain003,
        Password, Password003, STRING, STRING003, AFI, AFI003, AFIEnd, AFIEnd003,
        OnchipSBS, OnchipSBS003, OnchipManu, OnchipManu003,
        Int8_4050, Int16_4050, Int32_4050, UInt8_4050, UInt16_4050, UInt32_4050, Temper_4050,
    }

    public enum SBS_TYPE
    {
        NULL,
        SBS_Control, SBS_Int16, SBS_UInt16, SBS_Temperature,
        SBS_ControlCMD, SBS_ControlCMD2, SBS_ControlCMD3, SBS_ControlCMD_Super, SBS_Control_Temperature, SBS_CellVotage,
        Parasite_Int16, Parasite_UInt16, ParasiteCRC_Int16, ParasiteCRC_UInt16, Parasite_Control,
        SBS002RamRead, SBS002RamRead_RotSeal, SBS002_GroupRa,
        SBS002_Group9, SBS002_Group12, SBS002_Group15, SBS002_Group20, SBS002_Group23, SBS002_Group30,
        SBS002_Group37, SBS002_Group38, SBS002_Group39, SBS002_Group43, SBS002_Group46,
        SBS002_GaugeBlock0xE3, SBS002_GaugeBlock0xE4, SBS002_GaugeBlock0xE5, SBS002_GaugeBlock0xE6, SBS002_GaugeBlock0xE7,
        SBS003RamRead, SBS003RamRead_RotSeal, SBS003_GroupRa,
        SBS003_Group9, SBS003_Group12, SBS003_Group15, SBS003_Group20, SBS003_Group23, SBS003_Group30,
        SBS003_Group37, SBS003_Group38, SBS003_Group43, SBS003_Group46,
        SBS003_GaugeBlock0xE3, SBS003_GaugeBlock0xE4, SBS003_GaugeBlock0xE5, SBS003_GaugeBlock0xE6, SBS003_GaugeBlock0xE7,
        SBS003_Guage001, SBS003_Guage002, SBS003_Guage003, SBS003_Guage004, SBS003_Guage005, SBS003_Guage006,
        SBS003_Guage_Ram, SBS003_Guage_Ram0, SBS003_Guage_Ram1, SBS003_Guage_RamBlock0x1C, SBS003_Guage_RamBlock0x24,
        SBS40z50_Block, SBS40z50_BlockStatus, SBS40z50_CBStatus, SBS40z50_DAStatus1, SBS40z50_DAStatus2,
        SBS40z50_FilterCap, SBS40z50_GaugeStatus1, SBS40z50_GaugeStatus2, SBS40z50_GaugeStatus3, SBS40z50_GaugingStatus,
        SBS40z50_Qmax, SBS40z50_Ra, SBS40z50_SOH,
        SBS542_ClassQmax, SBS542_ClassRa,
    }

    /// <summary>
    /// 位图更新通知 (FlagBitGroup.SetBitArray)
    /// </summary>
    public delegate void SETBITARRAY(BitArray bits, string value);

    /// <summary>
    /// 位图写回晶片 (FlashDataListItem.WriteBitToData)
    /// </summary>
    public delegate void WRITEBitTData(ref BitArray bits);

    public delegate void LabelTextNotify(string text);

    /// <summary>
    /// 进度通知: 每完成一步, Index前进并通知Probar
    /// </summary>
    public class ProgressNotify
    {
        public int Index;
        public int Length;
        public ProgressBarDelegate<long> Probar;

        public void SetProgress(int step)
        {
            Index += step;
            Probar?.Invoke(Index, Length);
        }
    }

    /// <summary>
    /// 4字节与int/float共用
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct Uion
    {
        [FieldOffset(0)] public byte b0;
        [FieldOffset(1)] public byte b1;
        [FieldOffset(2)] public byte b2;
        [FieldOffset(3)] public byte b3;
        [FieldOffset(0)] public int i;
        [FieldOffset(0)] public float f;
    }
}
