/*
 * Calibrates the pack voltage offset. After EnterCaliMode it collects four fresh raw voltage
 * samples through GetRawData and averages them. It then subtracts that average from the reference
 * value passed in data and writes the one-byte difference to PackVOffset in class classID.
 */
using System;
using System.Linq;
using Fennovel.BP.SmartBattery.MetaData;
using Fennovel.BP.SmartBattery.USBCOM.Driver;
using Fennovel.BP.SmartBattery.USBCOM.Protrol;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    /// <summary>
    /// PackV校准专用
    /// 进入CaliMode,读4次，取平均后与参数做差，等于电池电压偏差量（修正的减法值）
    /// 将此偏差量写入相应BIT
    /// </summary>
    class ProtrolBQ27542_CaliVoltage : CaliCMD27542
    {
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            USB_STATE usbState = EnterCaliMode(t);
            if (usbState != USB_STATE.OK) return usbState;

            byte rawCount = 0;
            int sum = 0;
            for (int i = 0; i < 4; i++)
            {
                byte rawCountBuffer = rawCount;
                short rawValue = 0;
                usbState = GetRawData(t, CaliCMD.Voltage, out rawCount, out rawValue);
                if (usbState != USB_STATE.OK) return usbState;
                // An unchanged rawCount means no new sample yet, so the code waits 200 ms and
                // repeats this pass without counting it. rawCount starts at 0, so a device that
                // first reports 0 also causes a wait.
                if (rawCount == rawCountBuffer)
                {
                    System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(200));
                    i--;
                }
                else
                {
                    sum += rawValue;
                }
            }

            // Integer division truncates toward zero; for example, a sum of 15961 gives 3990.
            short average = (short)(sum / 4);

            short cmd21Data = BitConverter.ToInt16(data.Reverse().ToArray(), 0);
            // Only the low byte of the difference is kept, so differences outside -128..127 wrap.
            // For example, the reference 4000 from data {0x0F, 0xA0} minus an average of 3990
            // writes 10.
            sbyte setData = (sbyte)(cmd21Data - average);
            var protrol_Cmd20 = new Protrol002_WriteFlashValue();
            var buffer20 = new byte[] { (byte)setData };
            usbState = protrol_Cmd20.DoCommand1<T>(t, classID, PackVOffset.length, PackVOffset.startIndex, ref buffer20);
            return usbState;
        }
    }
}
