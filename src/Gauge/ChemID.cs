/*
 * Holds a battery gauge's chemistry tables: 40 OCVA points with their OCVB temperature
 * coefficients over a fixed DOD grid, plus 15-entry Ra, RbH and RbL tables. The constructor's
 * defaults are used until RefreshChemID reloads all five tables from flash items whose class ID
 * matches each configured start address. DOD2OCV and OCV2DOD first correct every OCVA point for
 * temperature, then interpolate between the two neighbouring grid points, doing the arithmetic
 * through the shared IAUX registers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Fennovel.BP.SmartBattery.MetaData;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.Gauge
{
    class ChemID
    {
        /// <summary>
        /// Ascending grid with one DOD point per OCVA and OCVB entry. DOD2OCV searches it, and
        /// OCV2DOD returns values taken from it.
        /// </summary>
        public static readonly short[] OCV_DODGrid = new short[] { 0, 420, 840, 1260, 1680, 2101, 2521, 2941, 3361, 3781, 4201, 4621, 5041, 5461, 5882,
        6302, 6722, 7142, 7562, 7982, 8402, 8822, 9242, 9662, 10083, 10503, 10923, 11343, 11763, 12183, 12603,
        13023, 13443, 13863, 14284, 14704, 15124, 15544, 15964, 16384 };//最大值0x4000
        /// <summary>
        /// Fifteen ascending points, matching the length of the Ra, RbH and RbL tables; after 12742
        /// the spacing narrows to about 520.
        /// </summary>
        public static readonly short[] Ra_DODGrid = new short[] { 0, 1820, 3640, 5460, 7281, 9101, 10921, 12742, 13262,
             13782, 14303, 14823, 15343, 15864, 16384};
        /// <summary>
        /// Scales a temperature by ten and truncates it, so 25.3 becomes 253.
        /// </summary>
        Func<double, ushort> TempK = x => (ushort)(x * 10);
        short[] OCVA = null;
        short[] OCVB = null;
        /// <summary>
        /// Ra, RbH and RbL stay null until RefreshChemID or their public loaders run.
        /// </summary>
        short[] Ra = null;
        short[] RbH = null;
        short[] RbL = null;

        public ChemID()
        {
            OCVA = new short[] { 4360, 4324, 4289, 4257, 4224, 4194, 4165, 4135, 4106, 4079, 4054, 4027, 4003, 3980, 3960, 3935, 3908, 3889, 3864, 3845, 3833,
            3819, 3809, 3799, 3793, 3786, 3780, 3777, 3774, 3772, 3765, 3750, 3733, 3705, 3691, 3677, 3668, 3624, 3435, 2923};
            OCVB = new short[] { -3444, -3144, -2874, -2738, -2467, -2482, -2514, -2405, -2190, -2159, -2120, -1828, -1558, -1369, -1250, -523, 145, -38, -575,
            -656, -966, -667, -730, -510, -685, -631, -687, -890, -1078, -1620, -1579, -1591, -1108, -1350, -1536, -1173, -1428, 2154, 9332, 12024 };
        }

        /// <summary>
        /// 根据当前OCV温度对OCVA数组（40个电压DOD点值）的点值修正
        /// </summary>
        /// <param name="index">OCVA[index]</param>
        /// <param name="temperature">OCV温度</param>
        /// <returns></returns>
        public short OCVTemper(int index, double temperature)
        {
            // The bits of OCVB[index] go in as an unsigned word, and the scaled temperature after
            // ShiftLeft(1) is the other operand. The product is read back from AB, which is raised
            // by one when the top bit of C is set, then added to OCVA[index].
            IAUX.AB = (ushort)OCVB[index];
            IAUX.C = 0;
            IAUX.DE = TempK(temperature).ShiftLeft(1);
            IAUX.F = 0;
            IAUX.Calculate(IAUXTYPE.MUL_INT24);
            Console.WriteLine(((short)(OCVA[index] + IAUX.AB)).ToString() + " " + IAUX.C);
            if ((IAUX.C & 0x80) != 0) IAUX.AB += (ushort)1;
            return (short)(OCVA[index] + (short)IAUX.AB);
        }

        /// <summary>
        /// Recomputed on every conversion call, so changes to OCVA or OCVB take effect on the next
        /// call.
        /// </summary>
        private short[] GetOCVT(double temperature)
        {
            short[] result = new short[40];
            for (int i = 0; i < 40; i++)
                result[i] = OCVTemper(i, temperature);
            return result;
        }

        public short DOD2OCV(short dod, double temperature)
        {
            short[] OCVT = GetOCVT(temperature);
            // Finds the first grid point at or above dod. A dod at or below 0 gives index 0 and
            // the first voltage, and a dod above 16384 gives -1 and the last voltage.
            int index = OCV_DODGrid.FirstIndex(x => x >= dod);
            if (index == 0)
                return OCVT[0];
            else if (index == -1)
                return OCVT[39];
            // Example: dod 500 lands on index 2, so AB is 80 (500 - 420), EF is 420 (840 - 420)
            // and CD is twice the voltage step OCVT[2] - OCVT[1].
            IAUX.AB = (ushort)(dod - OCV_DODGrid[index - 1]);
            IAUX.CD = (ushort)(OCVT[index] - OCVT[index - 1] << 1);
            IAUX.EF = (ushort)(OCV_DODGrid[index] - OCV_DODGrid[index - 1]);
            IAUX.Calculate(IAUXTYPE.MULDIV_INT16);
            int flag = 0;
            // flag is -1 or +1 only when the top bits of C and A differ. It is added after
            // ShiftRight(1) on the whole ABCD value, which pairs with the doubled step, and CD
            // then holds the offset added to the lower voltage.
            if(((IAUX.C & 0x80) ^ (IAUX.A & 0x80)) != 0 )
            {
                if ((IAUX.A & 0x80) != 0)
                    flag = -1;
                else
                    flag = 1;
            }
            IAUX.ABCD = (uint)(((int)IAUX.ABCD).ShiftRight(1) + flag);
            return (short)(OCVT[index - 1] + (short)IAUX.CD);
        }

        public short OCV2DOD(short voltage, double temperature)
        {
            short[] OCVT = GetOCVT(temperature);
            // The search takes the first point at or below voltage, which relies on corrected
            // voltages falling as the index rises. A voltage at or above the first point gives DOD
            // 0, and one below every point gives 16384.
            int index = OCVT.FirstIndex(x => x <= voltage);
            if (index == 0)
                return 0;
            else if (index == -1)
                return OCV_DODGrid[39];
            // AB is the rise above the lower voltage point, CD is the DOD step between the two
            // points (negative, carried as an unsigned word) and EF is the voltage step. The
            // offset from CD is added to the DOD at index.
            IAUX.AB = (ushort)(voltage - OCVT[index]);
            IAUX.CD = ((ushort)(OCV_DODGrid[index - 1] - OCV_DODGrid[index])).ShiftLeft(0);
            IAUX.EF = (ushort)(OCVT[index - 1] - OCVT[index]);
            IAUX.Calculate(IAUXTYPE.MULDIV_INT16);
            int flag = 0;
            Console.WriteLine(OCVT[index - 1].ToString());
            Console.WriteLine(OCVT[index].ToString());
            IAUX.ABCD = (uint)(flag + ((int)IAUX.ABCD).ShiftRight(0));
            return (short)(OCV_DODGrid[index] + (short)IAUX.CD);
        }

        /// <summary>
        /// Fills OCVA in enumeration order: more than 40 items throw IndexOutOfRangeException, and
        /// fewer leave trailing zeros. Each item turns its own text into two little-endian bytes,
        /// and the method returns true in every case that completes.
        /// </summary>
        public bool GetOCVAFromData(IEnumerable<IGUI_ChemID> collect)
        {
            OCVA = new short[40];
            int i = 0;
            foreach(var item in collect)
            {
                byte[] buffer = new byte[2];
                item.GetBufferFromString(item.GetValue(), ref buffer, FlashCheckOption.NULL, ENDIAN.Little);
                OCVA[i] = BitConverter.ToInt16(buffer, 0);
                i++;
            }
            return true;
        }

        private bool GetOCVAFromData()
        {
            // The class ID comes from the configured OCVA start address via the first page-1 item.
            // The AFI list is then narrowed to that class, dropping items whose names contain chem
            // in any letter case.
            Collection<FlashDataListItem> value = Data.GetInstance().FlashPage1_0;
            ushort page = value[0].GetClassID(Configure.ChemID.StartAddress.OCVA.StartAddr);
            var collect = Data.GetInstance().EnumFlashListAFI()
                .Where(x => x.GetClassID() == page)
                .Where(x => x.Name.ToLower().IndexOf("chem") == -1);
            return GetOCVAFromData(collect);
        }

        public bool GetOCVBFromData(IEnumerable<IGUI_ChemID> collect)
        {
            OCVB = new short[40];
            int i = 0;
            foreach (var item in collect)
            {
                byte[] buffer = new byte[2];
                // Unlike the other loaders, OCVB values are converted with CheckandWarn instead of
                // NULL.
                item.GetBufferFromString(item.GetValue(), ref buffer, FlashCheckOption.CheckandWarn, ENDIAN.Little);
                OCVB[i] = BitConverter.ToInt16(buffer, 0);
                i++;
            }
            return true;
        }

        private bool GetOCVBFromData()
        {
            Collection<FlashDataListItem> value = Data.GetInstance().FlashPage1_0;
            ushort page = value[0].GetClassID(Configure.ChemID.StartAddress.OCVB.StartAddr);
            var collect = Data.GetInstance().EnumFlashListAFI()
                .Where(x => x.GetClassID() == page);
            return GetOCVBFromData(collect);
        }

        public bool GetRaFromData(IEnumerable<IGUI_ChemID> collect)
        {
            Ra = new short[15];
            int i = 0;
            foreach (var item in collect)
            {
                byte[] buffer = new byte[2];
                item.GetBufferFromString(item.GetValue(), ref buffer, FlashCheckOption.NULL, ENDIAN.Little);
                Ra[i] = BitConverter.ToInt16(buffer, 0);
                i++;
            }
            return true;
        }

        private bool GetRaFromData()
        {
            Collection<FlashDataListItem> value = Data.GetInstance().FlashPage1_0;
            ushort page = value[0].GetClassID(Configure.ChemID.StartAddress.Ra.StartAddr);
            var collect = Data.GetInstance().EnumFlashListAFI()
                .Where(x => x.GetClassID() == page)
                .Where(x => x.Name.ToLower().IndexOf("flag") == -1);
            return GetRaFromData(collect);
        }

        public bool GetRbLFromData(IEnumerable<IGUI_ChemID> collect)
        {
            RbL = new short[15];
            int i = 0;
            foreach (var item in collect)
            {
                byte[] buffer = new byte[2];
                item.GetBufferFromString(item.GetValue(), ref buffer, FlashCheckOption.NULL, ENDIAN.Little);
                RbL[i] = BitConverter.ToInt16(buffer, 0);
                i++;
            }
            return true;
        }

        private bool GetRbLFromData()
        {
            Collection<FlashDataListItem> value = Data.GetInstance().FlashPage1_0;
            ushort page = value[0].GetClassID(Configure.ChemID.StartAddress.RbL.StartAddr);
            var collect = Data.GetInstance().EnumFlashListAFI()
                .Where(x => x.GetClassID() == page);
            return GetRbLFromData(collect);
        }

        public bool GetRbHFromData(IEnumerable<IGUI_ChemID> collect)
        {
            RbH = new short[15];
            int i = 0;
            foreach (var item in collect)
            {
                byte[] buffer = new byte[2];
                item.GetBufferFromString(item.GetValue(), ref buffer, FlashCheckOption.NULL, ENDIAN.Little);
                RbH[i] = BitConverter.ToInt16(buffer, 0);
                i++;
            }
            return true;
        }

        private bool GetRbHFromData()
        {
            Collection<FlashDataListItem> value = Data.GetInstance().FlashPage1_0;
            ushort page = value[0].GetClassID(Configure.ChemID.StartAddress.RbH.StartAddr);
            var collect = Data.GetInstance().EnumFlashListAFI()
                .Where(x => x.GetClassID() == page);
            return GetRbHFromData(collect);
        }
        /// <summary>
        /// &amp;= doesn't short-circuit, so all five tables are reloaded even after one loader
        /// returns false; the result is true only if every loader returned true.
        /// </summary>
        public bool RefreshChemID()
        {
            bool result = GetOCVAFromData();
            result &= GetOCVBFromData();
            result &= GetRaFromData();
            result &= GetRbHFromData();
            result &= GetRbLFromData();
            return result;
        }
    }
}
