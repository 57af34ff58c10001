/*
 * Holds capacity, energy and four Qmax readings, and derives unfiltered charge and energy
 * percentages through static helpers that callers can also use on their own.
 */
namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class StaticData_BQ40z50
    {
        public int RemainingCapacity { get; set; }
        public int FullChargeCapacity { get; set; }
        public int RemainingEnergy { get; set; }
        public int FullChargeEnergy { get; set; }

        public int UnfilSOC => GetSOC(RemainingCapacity, FullChargeCapacity);
        public int UnfilSOCW => GetSOC(RemainingEnergy, FullChargeEnergy);

        public int Qmax0 { get; set; }
        public int Qmax1 { get; set; }
        public int Qmax2 { get; set; }
        public int Qmax3 { get; set; }

        /// <summary>
        /// Convert PassedCharge to the value for DODCAL.
        /// </summary>
        /// <returns>0h ~ 4000h, or -1 when qmax is 0</returns>
        public static int GetDODCAL(int depthOfCharge, int passedCharge, int qmax)
        {
            if (qmax == 0)
                return -1;

            // Scales passed charge to a 0x4000 full scale of qmax, adds the starting value, then
            // clamps. For example, 500 of 2000 gives 0x1000, and adding 0x2000 gives 0x3000.
            int ResultNum = passedCharge * 0x4000 / qmax;
            ResultNum += depthOfCharge;

            if (ResultNum > 0x4000)
                return 0x4000;
            if (ResultNum < 0)
                return 0;

            return ResultNum;
        }

        public static int GetSOC(int remainCap, int fullCap)
        {
            if (fullCap == 0) return 0;
            if (remainCap == 0) return 0;

            // Rounds up any remainder: 1234 of 5000 gives 24 with a nonzero remainder, so 25. A
            // zero full or remaining value returns 0 before this step.
            int soc = remainCap * 100 / fullCap;
            if (remainCap * 100 % fullCap != 0) soc++;
            if (soc > 100) soc = 100;
            if (soc < 0) soc = 0;
            return soc;
        }
    }
}
