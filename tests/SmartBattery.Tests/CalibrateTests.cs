using System;
using System.Linq;
using Fennovel.BP.SmartBattery.MetaData;
using LibUsbDotNet.StandIn;
using Xunit;

namespace SmartBattery.Tests
{
    public class CalibrateTests
    {
        public CalibrateTests() => TestStart.Start();

        /// <summary>Selects the given calibrations with their targets (as Form_Calibrate does), runs Calibration.Start(0), clears the selection.</summary>
        static bool Calibrate(params (Calibration.Func key, string target)[] items)
        {
            Assert.True(TestStart.WaitFor(() => items.All(i => Calibration.GetString(0, (int)i.key) != string.Empty)));
            using (TestStart.PauseScan())
            try
            {
                TestStart.Gauge.SubCommandLog.Clear();
                foreach (var (key, target) in items)
                {
                    Calibration.SetDelegate(0, (int)key, () => target);
                    Calibration.SetSelection(0, (int)key, true);
                }
                return Calibration.Start(0);
            }
            finally
            {
                foreach (var (key, _) in items) Calibration.SetSelection(0, (int)key, false);
            }
        }

        [Fact]
        public void BoardOffset_SendsEnterAndBoardOffsetCommands()
        {
            using (TestStart.PauseScan())
            {
                TestStart.Gauge.SubCommandLog.Clear();
                Assert.True(Calibration.Start(0, (int)Calibration.Func.Command_0x90));
            }
            Assert.Equal(new ushort[] { SH366003Gauge.SubCalibrationEnter, SH366003Gauge.SubCalibrateBoardOffset }, TestStart.Gauge.SubCommandLog.Select(x => x.Command));
        }

        [Fact]
        public void VoltageAndTemperature_SendOneVoltageCommandWithBothTargets()
        {
            Assert.True(Calibrate((Calibration.Func.Delegate_TargetCell1Voltage, "3700"), (Calibration.Func.Delegate_TargetTemper_Ext, "25")));

            var (command, data) = TestStart.Gauge.SubCommandLog.Last();
            Assert.Equal(SH366003Gauge.SubCalibrateVoltage, command);
            Assert.Equal(13, data.Length);
            Assert.Equal(3700, BitConverter.ToInt16(data, 3));
            Assert.Equal(2981, BitConverter.ToUInt16(data, 9));

            // one item started alone, before any full run has set the calibration type: the battery voltage goes out with the voltage command
            Assert.True(TestStart.WaitFor(() => Calibration.GetString(0, Calibration.CaliIndex.BatteryVoltage) != string.Empty));
            Fennovel.BP.SmartBattery.GUI.Form_Calibrate.caliType_pub = 0;
            Calibration.SetDelegate(0, Calibration.CaliIndex.BatteryVoltage, () => "3650");
            using (TestStart.PauseScan())
                Assert.True(Calibration.Start(0, Calibration.CaliIndex.BatteryVoltage));
            (command, data) = TestStart.Gauge.SubCommandLog.Last();
            Assert.Equal(SH366003Gauge.SubCalibrateVoltage, command);
            Assert.Equal(3650, BitConverter.ToInt16(data, 0));
        }

        [Fact]
        public void Current_SendsTheCurrentCommandWithItsTarget()
        {
            Assert.True(Calibrate((Calibration.Func.Delegate_TargetMainCurrent, "-1000")));

            var (command, data) = TestStart.Gauge.SubCommandLog.Last();
            Assert.Equal(SH366003Gauge.SubCalibrateCurrent, command);
            Assert.Equal(-1000, BitConverter.ToInt16(data, 0));
            Assert.DoesNotContain(TestStart.Gauge.SubCommandLog, x => x.Command == SH366003Gauge.SubCalibrateVoltage);
        }
    
        [Fact]
        public void Texts_NameTheInternalTemperatureAndTheCurrentCalibration()
        {
            Assert.Equal("Int Temper Calibration Err Input!", Fennovel.BP.SmartBattery.Configure.Text.Calibrate.Temperature.InputError2);
            Assert.Equal("Current Calibration", Fennovel.BP.SmartBattery.Configure.Text.Calibrate.Current.Title);
        }
    }
}
