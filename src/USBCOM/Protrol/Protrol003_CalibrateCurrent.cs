/*
 * Calibrates current by sending a framed command in two register writes. After the null, lock and
 * link checks and the enter-calibrate command, it builds a buffer of the two CMD_CurrentCalibrate
 * bytes in swapped order followed by the caller's data, writes it to 0x003E, then writes a
 * checksum-and-length word to 0x0060 and waits about 2.1 s.
 */
using System;
using System.IO;
using System.Linq;

using System.Text;
using System.Threading;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    class Protrol003_CalibrateCurrent : CaliCMD003
    {

        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            USB_STATE state = USB_STATE.Undefined;
            USB_STATE ret = state;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                    goto End;
                }

                else if (!t.LockUSB()) { state = USB_STATE.EnterLockErr; goto End; }

                else if (!LinkDrive.DoCommand<T>(t)) { state = USB_STATE.LinkErr; goto End; }

                    USBWrite write = USBWrite.Create(ProtW_003.WriteMultiByte);
                Protrol003_ReadControlStatus statue = new Protrol003_ReadControlStatus();
                Protrol003_WriteControlCMD writecontrol = new Protrol003_WriteControlCMD();

                state = writecontrol.DoCommand1(t, CaliCMD003.CMD_EnterCalibrate);
                if (state != USB_STATE.OK) { goto End; }
                Thread.Sleep(50);

                //拷贝一质后再发送
                byte[] buffer = new byte[data.Length + 2];
                // A null data throws at data.Length; finally still releases the lock.
                Array.Clear(buffer, 0, buffer.Length);
                Array.Copy(data, 0, buffer, 2, data.Length);

                buffer[0] = CaliCMD003.CMD_CurrentCalibrate[1];
                buffer[1] = CaliCMD003.CMD_CurrentCalibrate[0];

                write.DoCommand1(t, 0x003E, buffer);
                // The int sum of every buffer byte is cut to its low byte and subtracted from
                // 0xFF; a sum of 0x133 gives 0xFF - 0x33 = 0xCC.
                byte sum = (byte)(0xFF - (byte)(buffer.Sum(x => x)));//生成校验
                // Checksum in the high byte, buffer length plus 2 in the low byte, sent high byte
                // first: a 4-byte buffer with checksum 0xCC gives 0xCC06, sent as CC 06.
                ushort cmd = (ushort)((sum << 8) + (buffer.Length + 2));//命令+校验
                state = write.DoCommand1(t, 0x0060, BitConverter.GetBytes(cmd).Reverse().ToArray());
                Thread.Sleep(2000);

                Thread.Sleep(120);
            End:
                ret = state;
            }
            finally
            {
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
            return ret;
        }

    }
}
