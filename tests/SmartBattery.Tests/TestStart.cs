using System;
using System.Threading;
using Fennovel.BP.SmartBattery;
using LibUsbDotNet.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SmartBattery.Tests
{
    /// <summary>
    /// Starts the program once, as Program.Main does, against the stand-in adapter and gauge.
    /// </summary>
    static class TestStart
    {
        static MainForm mainForm;

        public static MainForm Start()
        {
            if (mainForm == null)
            {
                Program.InitConfigure();
                Program.InitDevice();
                mainForm = new MainForm();
            }
            return mainForm;
        }

        public static SH366003Gauge Gauge => BSToolsAdapter.Gauge;

        /// <summary>Stops the register scan, as the pages do before they talk to the gauge (MainForm.IsScaningCurrent).</summary>
        public static IDisposable PauseScan()
        {
            MainForm.IsScaningCurrent = false;
            Thread.Sleep(300);
            return new Resume();
        }

        class Resume : IDisposable
        {
            public void Dispose() => MainForm.IsScaningCurrent = true;
        }

        /// <summary>Waits until the condition holds, at most the given time.</summary>
        public static bool WaitFor(Func<bool> condition, double seconds = 10)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(50);
            }
            return true;
        }
    }
}
