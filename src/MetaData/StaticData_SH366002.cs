/*
 * Holds one snapshot of gauge readings: raw, filtered and EQU capacity and energy pairs, status
 * words, counters, JEITA charge limits, power values, and voltage, current and temperature. The
 * five SOC properties are computed on every read from their pair through the same rounding-up
 * percentage, so they follow any later change made through the setters.
 */
namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class StaticData_SH366002
    {
        public int FilteredRC { get; set; }
        public int FilteredFCC { get; set; }
        public int RemainingCapacity { get; set; }
        public int FullChargeCapacity { get; set; }

        public int FilteredRE { get; set; }
        public int FilteredFCE { get; set; }
        public int RemainingEnergy { get; set; }
        public int FullChargeEnergy { get; set; }

        public int RemainingCapacityEQU { get; set; }
        public int FullChargeCapacityEQU { get; set; }

        public ushort WorkStatus { get; set; }
        public ushort Flags { get; set; }
        public ushort ControlStatus { get; set; }
        public ushort ShutdownFlag { get; set; }
        public ushort BTPFlag { get; set; }
        public ushort CycleCount { get; set; }
        public ushort RaCyCnt { get; set; }
        public ushort SELog { get; set; }
        public ushort LifeTimeEn { get; set; }
        public ushort LTTimer { get; set; }

        public ushort JeitaCHGVOL { get; set; }
        public ushort JeitaCHGCUR { get; set; }

        public ushort AvailablePower { get; set; }
        public ushort TTConstantPower { get; set; }

        public int Voltage { get; set; }
        public int Current { get; set; }
        public double Temperature { get; set; }

        /// <summary>
        /// Gives a ceiling percentage clamped to 0..100. For example, 499 of 1000 gives 49 with a
        /// remainder, so 50. A negative remaining value truncates toward zero and is clamped to 0.
        /// </summary>
        private int SOCCalculate(int remainCap, int fullCap)
        {
            if (fullCap == 0) return 0;
            if (remainCap == 0) return 0;

            int soc = remainCap * 100 / fullCap;
            if (remainCap * 100 % fullCap != 0) soc++;
            if (soc > 100) soc = 100;
            if (soc < 0) soc = 0;
            return soc;
        }

        public int UnfilSOC => SOCCalculate(RemainingCapacity, FullChargeCapacity);

        public int UnfilSOCW => SOCCalculate(RemainingEnergy, FullChargeEnergy);

        /// <summary>
        /// Filtered SOC uses FilteredRC over FilteredFCC, while UnfilSOC uses the plain
        /// RemainingCapacity pair.
        /// </summary>
        public int FilSOC => SOCCalculate(FilteredRC, FilteredFCC);

        public int FilSOCW => SOCCalculate(FilteredRE, FilteredFCE);

        public int EQUSOC => SOCCalculate(RemainingCapacityEQU, FullChargeCapacityEQU);
    }
}
