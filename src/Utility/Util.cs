/*
 * Busy-wait delays that spin until enough wall-clock time has passed. The int overloads count
 * DateTime ticks of 100 ns each, so 10,000 ticks is 1 ms. The async wrappers run the same spin on
 * a thread-pool thread.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace Fennovel.BP.SmartBattery.Utility
{
    static class Util
    {

        public static void Delay(int ticks)
        {
            var startTime = DateTime.Now;
            while ((DateTime.Now.Ticks - startTime.Ticks) < ticks)
            {
            }
        }

        public static async Task DelayAsync(int ticks)
        {
           await Task.Run(() => Delay(ticks));
        }

        public static void Delay(TimeSpan span)
        {
            var startTime = DateTime.Now;
            var spanTicks = DateTime.Now - startTime;
            while (spanTicks.TotalMilliseconds<span.TotalMilliseconds)
            {
                // Handles pending window messages on each pass, so the waiting thread keeps
                // processing events until the span has elapsed.
                Application.DoEvents();
                spanTicks = DateTime.Now - startTime;
            }
        }

        public static async Task DelayAsync(TimeSpan span)
        {
            await Task.Run(() => Delay(span));
        }
    }
}
