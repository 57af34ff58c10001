using System;
using System.Linq;
using System.Threading;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    /// <summary>
    /// SH366003校准命令: 命令与数据经0x3E/0x60子命令块送出 (同Protrol003_CalibrateCurrent)
    /// </summary>
    internal class CaliCMD003 : USBWrite
    {
        /// <summary>
        /// 进入校准模式命令
        /// </summary>
        public static readonly byte[] CMD_EnterCalibrate = new byte[] { 0x00, 0x00 | 129 };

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
        /// 进入校准模式, 再以 0x3E ← [cmd lo, cmd hi, data…], 0x60 ← [0xFF-Σ, len+2] 送出校准命令与数据
        /// </summary>
        protected USB_STATE DoCalibrate<T>(T t, byte[] data, byte[] caliCMD) where T : IUSBDriver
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

                USBWrite write = USBWrite.Create(ProtW_003.WriteMultiByte);
                Protrol003_WriteControlCMD writecontrol = new Protrol003_WriteControlCMD();

                state = writecontrol.DoCommand1(t, CMD_EnterCalibrate);
                if (state != USB_STATE.OK)
                    return state;
                Thread.Sleep(50);

                byte[] buffer = new byte[data.Length + 2];
                Array.Copy(data, 0, buffer, 2, data.Length);
                buffer[0] = caliCMD[1];
                buffer[1] = caliCMD[0];

                state = write.DoCommand1(t, 0x003E, buffer);
                if (state != USB_STATE.OK)
                    return state;
                byte sum = (byte)(0xFF - (byte)(buffer.Sum(x => x)));
                ushort cmd = (ushort)((sum << 8) + (buffer.Length + 2));
                state = write.DoCommand1(t, 0x0060, BitConverter.GetBytes(cmd).Reverse().ToArray());

                Thread.Sleep(120);
                return state;
            }
            finally
            {
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
        }
    }
}
