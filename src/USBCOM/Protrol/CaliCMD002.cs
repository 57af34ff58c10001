/*
 * Calibrates the battery chip over the USB link. Each calibration class enters calibration mode,
 * checks the control status register, sends a calibration command and waits for a status bit to
 * clear. Once calibration mode has been entered, it sends the exit command whatever the outcome
 * before releasing the USB lock. CaliCMD002 holds the two-byte command payloads, the status-bit
 * masks and the shared DoCalibrate sequence. The current, voltage and temperature classes only
 * choose which command DoCalibrate sends, while the board-offset class runs its own variant with
 * longer waits and a stricter status check.
 */
using System;
using System.Linq;
using Fennovel.BP.SmartBattery.Utility;
using Fennovel.BP.SmartBattery.USBCOM.Driver;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    /// <summary>
    /// The command arrays are two-byte payloads written through Protrol002_WriteControlCMD. 0x00 |
    /// 129 evaluates to 129 (0x81), so the whole code sits in the second byte and the first byte is
    /// always 0x00.
    /// </summary>
    internal class CaliCMD002 : USBWrite
    {
        /// <summary>
        /// 进入校准模式命令
        /// </summary>
        public static readonly byte[] CMD_EnterCalibrate = new byte[] { 0x00, 0x00 | 129 };

        /// <summary>
        /// 退出校准模式命令
        /// </summary>
        public static readonly byte[] CMD_ExitCalibrate = new byte[] { 0x00, 0x00 | 128 };

        //for 单片机
        /// <summary>
        /// 板载电阻自动匹配校准命令
        /// </summary>
        public static readonly byte[] CMD_BoardOffsetCalibrate = new byte[] { 0x00, 0x00 | 97 };

        /// <summary>
        /// 电流校准
        /// </summary>
        public static readonly byte[] CMD_CurrentCalibrate = new byte[] { 0x00, 0x00 | 98 };

        /// <summary>
        /// 电压校准
        /// </summary>
        public static readonly byte[] CMD_VoltageCalibrate = new byte[] { 0x00, 0x00 | 99 };

        /// <summary>
        /// 外部温度校准命令
        /// </summary>
        public static readonly byte[] CMD_ExtTemperCalibrate = new byte[] { 0x00, 0x00 | 100 };

        /// <summary>
        /// 内部温度校准命令
        /// </summary>
        public static readonly byte[] CMD_IntTemperCalibrate = new byte[] { 0x00, 0x00 | 101 };

        /// <summary>
        /// 充放电电流校准
        /// </summary>
        public const ushort CCA = 0x0800;

        /// <summary>
        /// 板载电阻自动匹配校准
        /// </summary>
        public const ushort BCA = 0x0400;

        /// <summary>
        /// True when bit 11 (mask 0x0800) of the control status word is set. DoCalibrate polls
        /// until this bit clears to decide that a calibration step has finished.
        /// </summary>
        public static bool hasCCA(ushort ControlStatus) =>
            ((ushort)(ControlStatus & CCA)) == 0x0800;

        /// <summary>
        /// True when bit 10 (mask 0x0400) is set. The board-offset calibration polls until this bit
        /// clears.
        /// </summary>
        public static bool hasBCA(ushort ControlStatus) =>
            ((ushort)(ControlStatus & BCA)) == 0x0400;

        /// <summary>
        /// for SH370x
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <param name="data"></param>
        /// <param name="caliCMD"></param>
        /// <returns></returns>
        protected USB_STATE DoCalibrate<T>(T t, byte[] data, byte[] caliCMD) where T : IUSBDriver
        {
            // The finally block reads state to decide whether the lock was taken, so every return
            // path sets it first.
            USB_STATE state = USB_STATE.Undefined;
            try
            {
                // A null driver returns before any lock is taken, and t?.UnlockUSB() in finally
                // then does nothing.
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                    return state;
                }

                // EnterLockErr tells the finally block not to unlock a lock this call never
                // obtained.
                if (false == t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                    return state;
                }

                if (false == LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    return state;
                }

                USBRead protrolReadControlStatus = new Protrol002_ReadControlStatus();
                USBWrite protrolWrite = new Protrol002_WriteControlCMD();

                // From here on the chip is in calibration mode. Later failures therefore break out
                // of the do-while instead of returning, so the exit command below is still sent.
                state = protrolWrite.DoCommand1(t, CMD_EnterCalibrate);
                if (state != USB_STATE.OK)
                    return state;
                // Gives the chip 50 ms to switch modes before the status register is read.
                System.Threading.Thread.Sleep(50); // 50ms

                // do { } while (false) runs exactly once and serves as a block that break can
                // leave early.
                do
                {
                    var dataReceive = new byte[2];
                    state = protrolReadControlStatus.DoCommand1(t, ref dataReceive);
                    if (state != USB_STATE.OK)
                        break;

                    // The received bytes are reversed before BitConverter, so on a little-endian
                    // host dataReceive[0] becomes the high byte. For example, {0x08, 0x00} reads
                    // as 0x0800, which has CCA set.
                    ushort CS = BitConverter.ToUInt16(dataReceive.Reverse().ToArray(), 0);
                    // Calibration goes on only if at least one of BCA or CCA is set after entering
                    // calibration mode. With both clear, the chip is treated as not having
                    // responded.
                    if (false == hasBCA(CS) && false == hasCCA(CS))
                    {
                        state = USB_STATE.ICRespondErr;
                        break;
                    }

                    int retry = 5;
                    bool calibrated = false;
                    // Allows up to five attempts. On success, calibrated short-circuits the
                    // condition before retry is decremented, leaving retry at 0 or more. Five
                    // attempts without success leave retry at -1.
                    while (!calibrated && retry-- > 0)
                    {

                        // Each attempt writes the calibration command, waits 20 ms, then writes
                        // the caller's data payload.
                        state = protrolWrite.DoCommand1(t, caliCMD);
                        if (state != USB_STATE.OK)
                            break;
                        System.Threading.Thread.Sleep(20); // 20ms

                        state = protrolWrite.DoCommand1(t, data);
                        if (state != USB_STATE.OK)
                            break;

                        // Polls the status up to five times, 200 ms apart, so each attempt waits
                        // about one second. Only the CCA bit is tested, whichever calibration
                        // command was sent.
                        for (int i = 0; i < 5; i++)
                        {
                            System.Threading.Thread.Sleep(200); // 200ms

                            protrolReadControlStatus.DoCommand1(t, ref dataReceive);
                            CS = BitConverter.ToUInt16(dataReceive.Reverse().ToArray(), 0);
                            if (false == hasCCA(CS))
                            {
                                calibrated = true;
                                break;
                            }
                        }
                    }

                    // retry is negative only when all five attempts ran without CCA clearing. A
                    // write failure breaks out with retry still at 0 or more and keeps its own
                    // error state.
                    if (retry < 0)
                    {
                        state = USB_STATE.ICRespondErr;
                    }
                } while (false);

                // The exit result replaces state only when everything before it succeeded, so the
                // caller sees the first error that occurred.
                USB_STATE exitState = protrolWrite.DoCommand1(t, CMD_ExitCalibrate);
                if (state == USB_STATE.OK)
                    state = exitState;

                // Waits 120 ms after leaving calibration mode before returning.
                System.Threading.Thread.Sleep(120);

                return state;
            }
            finally
            {
                // Unlocks on every exit path except the one where LockUSB itself failed.
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
        }
    }


    /// <summary>
    /// 自动校准电阻
    /// </summary>
    internal class Protrol002_CalibrateBoardOffset : CaliCMD002
    {
        /// <summary>
        /// Runs board-offset calibration as a fixed sequence. It mirrors DoCalibrate but requires
        /// both status bits, writes no payload, and polls BCA instead of CCA.
        /// </summary>
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                    return state;
                }

                if (false == t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                    return state;
                }

                if (false == LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    return state;
                }

                USBRead protrolReadControlStatus = new Protrol002_ReadControlStatus();
                USBWrite protrolWrite = new Protrol002_WriteControlCMD();

                state = protrolWrite.DoCommand1(t, CMD_EnterCalibrate);
                if (state != USB_STATE.OK)
                    return state;
                System.Threading.Thread.Sleep(50); // 50ms

                do
                {
                    var dataReceive = new byte[2];
                    state = protrolReadControlStatus.DoCommand1(t, ref dataReceive);
                    if (state != USB_STATE.OK)
                        break;

                    ushort CS = BitConverter.ToUInt16(dataReceive.Reverse().ToArray(), 0);
                    // Unlike DoCalibrate, both BCA and CCA must be set here. If either is clear,
                    // the method ends with ICRespondErr.
                    if (false == hasBCA(CS) || false == hasCCA(CS))
                    {
                        state = USB_STATE.ICRespondErr;
                        break;
                    }

                    int retry = 5;
                    // Each attempt sends CMD_BoardOffsetCalibrate, waits 2.3 s and reads the
                    // status once, so five failed attempts take at least 11.5 s. BCA clearing
                    // breaks out with retry at 0 or more.
                    while (retry-- > 0)
                    {
                        state = protrolWrite.DoCommand1(t, CMD_BoardOffsetCalibrate);
                        if (state != USB_STATE.OK)
                            break;
                        System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(2300)); // 2300ms

                        protrolReadControlStatus.DoCommand1(t, ref dataReceive);
                        CS = BitConverter.ToUInt16(dataReceive.Reverse().ToArray(), 0);
                        if (false == hasBCA(CS))
                            break;
                    }

                    // retry reaches -1 only after five attempts with BCA still set.
                    if (retry < 0)
                    {
                        state = USB_STATE.ICRespondErr;
                    }
                } while (false);

                USB_STATE exitState = protrolWrite.DoCommand1(t, CMD_ExitCalibrate);
                if (state == USB_STATE.OK)
                    state = exitState;

                System.Threading.Thread.Sleep(120);
            }
            finally
            {
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
            return state;
        }
    }

    /// <summary>
    /// 典型流程：
    /// start 写EC
    /// start 写C0 + data
    /// 【延时20ms】
    /// start 写C0 + 0000
    /// start 写C0 + 授权数据
    /// 【循环读CS寄存器6秒，直到CCA位为0】
    /// start 写CS
    /// 【延时60ms】
    /// 校准电流
    /// </summary>
    internal class Protrol002_CalibrateCurrent : CaliCMD002
    {
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            // Current calibration runs DoCalibrate with CMD_CurrentCalibrate, and data is the
            // payload written after the command on each attempt.
            return this.DoCalibrate(t, data, CMD_CurrentCalibrate);
        }
    }

    internal class Protrol002_CalibrateVoltage : CaliCMD002
    {
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            // Voltage calibration follows the same DoCalibrate sequence with CMD_VoltageCalibrate.
            return this.DoCalibrate(t, data, CMD_VoltageCalibrate);
        }
    }

    internal class Protrol002_CalibrateIntTemper : CaliCMD002
    {
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            // Internal temperature calibration follows the same DoCalibrate sequence with
            // CMD_IntTemperCalibrate.
            return this.DoCalibrate(t, data, CMD_IntTemperCalibrate);
        }
    }

    internal class Protrol002_CalibrateExtTemper : CaliCMD002
    {
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            // External temperature calibration follows the same DoCalibrate sequence with
            // CMD_ExtTemperCalibrate.
            return this.DoCalibrate(t, data, CMD_ExtTemperCalibrate);
        }
    }
}
