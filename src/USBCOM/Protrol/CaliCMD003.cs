using System;
using System.Linq;
using System.Threading;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    /// <summary>
    /// SH366003校准命令: 命令码与CaliCMD002相同, 命令与数据经0x3E/0x60子命令块送出 (同Protrol003_CalibrateCurrent)
    /// </summary>
    internal class CaliCMD003 : USBWrite
    {
        /// <summary>
        /// 进入校准模式命令
        /// </summary>
        public static readonly byte[] CMD_EnterCalibrate = CaliCMD002.CMD_EnterCalibrate;

        /// <summary>
        /// 板载电阻自动匹配校准命令
        /// </summary>
        public static readonly byte[] CMD_BoardOffsetCalibrate = CaliCMD002.CMD_BoardOffsetCalibrate;

        /// <summary>
        /// 电流校准
        /// </summary>
        public static readonly byte[] CMD_CurrentCalibrate = CaliCMD002.CMD_CurrentCalibrate;

        /// <summary>
        /// 电压校准
        /// </summary>
        public static readonly byte[] CMD_VoltageCalibrate = CaliCMD002.CMD_VoltageCalibrate;

        /// <summary>
        /// 外部温度校准命令
        /// </summary>
        public static readonly byte[] CMD_ExtTemperCalibrate = CaliCMD002.CMD_ExtTemperCalibrate;

        /// <summary>
        /// 内部温度校准命令
        /// </summary>
        public static readonly byte[] CMD_IntTemperCalibrate = CaliCMD002.CMD_IntTemperCalibrate;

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
