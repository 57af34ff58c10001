using System;

namespace Fennovel.BP.SmartBattery.Utility.Temperature
{
        public static class Parse
        {
            /// <summary>
            /// Kelvin t0 Celsius
            /// </summary>
            public static Double KelvinToCelsius(this ushort kelvinTemper)
            {
                return ((kelvinTemper - 2731) / 10.0);
            }
            /// <summary>
            /// Celsius to Kelvin
            /// </summary>
            public static int CelsiusToKelvin(this double celsiusTemper)
            {
                return (int)((celsiusTemper + 273.1) * 10);
            }

            /// <summary>
            /// Temperature Celsius Unit: C/10
            /// </summary>
            public static double Celsius10ToCelsius(this short celsius10Temper)
            {
                return celsius10Temper / 10.0;
            }

            /// <summary>
            /// Temperature Celsius to Unit : C/10 (摄氏度/10)
            /// </summary>
            public static int CelsiusToCelsius10(this double celsiusTemper)
            {
                double tmp = celsiusTemper * 10;
                short rst = (short)tmp;

                //已转换的小数点部分大于0.5则进位
                if ((tmp - rst) > 0.5)
                    rst++;
                else if ((tmp - rst) < -0.5)
                    rst--;

                return rst;
            }
        }
}
