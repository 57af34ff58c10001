/*
 * Pairs one x value with an array of y values; the private constructor makes Create the only way
 * to build an instance, and it stores the array reference as passed.
 */
namespace Fennovel.BP.SmartBattery.Tools
{
    internal class ChartTuple
    {
        public readonly double x;
        public readonly double[] y;

        private ChartTuple(double x, double[] y1)
        {
            this.x = x;
            this.y = y1;
        }

        public static ChartTuple Create(double x, double[] y1)
        {
            return new ChartTuple(x, y1);
        }
    }
}
