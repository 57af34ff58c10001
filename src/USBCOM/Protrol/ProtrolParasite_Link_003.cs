/*
 * Implements board-offset and current calibration for the parasite variant through shared-memory
 * reads and CRC writes. Each public DoCommand1 picks a path by Configure.SWVersion: at 355 or
 * above a short path writes one word to 0x00AB and waits 250 ms; otherwise a longer sequence saves
 * the words at 0x00A3 and 0x00A4, writes temporary values, reads 0x0004, writes a computed word,
 * restores the saved words and sends FF 55 to 0x00A0 through the plain write command. Every step
 * checks its state and jumps to End on failure, and the lock is released in finally unless locking
 * failed.
 */
using System;
using System.Linq;

using System.Text;
using System.Threading;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    class ProtrolParasite_CalibrateBoardOffset_003 : CaliCMD003
    {
        /// <summary>
        /// Short path: after the guard it writes one word to 0x00AB with the CRC writer and waits
        /// 250 ms; command and data are not used.
        /// </summary>
        private USB_STATE DoCommand_163<T>(T t, ushort command, byte[] data) where T : IUSBDriver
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
                Protrol003_Parasite_WriteSMDataCRC writeSMDataCRC = new Protrol003_Parasite_WriteSMDataCRC();
                Protrol003_Parasite_WriteSM writeSMcommand = new Protrol003_Parasite_WriteSM();
                // A new byte array is zero-filled, so the 0x00AB write sends 00 00.
                byte[] buffer = new byte[2];
                //零点校准
                state = writeSMDataCRC.DoCommand1<T>(t, 0x00AB, buffer);
                if (state != USB_STATE.OK) { goto End; }
                Thread.Sleep(250);
            /*************************零点校准 End*********************************/
            End:
                ret = state;
            }
            finally
            {
                if (state != USB_STATE.EnterLockErr)
                    t.UnlockUSB();
            }
            return ret;
        }
        /// <summary>
        /// Versions 355 and up return DoCommand_163's state directly, so none of the code below
        /// runs for them.
        /// </summary>
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            if (Configure.SWVersion >= 355) return DoCommand_163(t, command, data);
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
                Protrol003_Parasite_ReadSMData readSMm = new Protrol003_Parasite_ReadSMData();
                Protrol003_Parasite_WriteSMDataCRC writeSMDataCRC = new Protrol003_Parasite_WriteSMDataCRC();
                Protrol003_Parasite_WriteSM writeSMcommand = new Protrol003_Parasite_WriteSM();
                byte[] buffer = new byte[2];
                // Saves the current words at 0x00A3 (in buffer) and 0x00A4 (in
                // ShuntResistorbuffer) so they can be written back later.
                state = readSMm.DoCommand1<T>(t, 0x00A3, ref buffer);
                if (state != USB_STATE.OK) { goto End; }
                byte[] ShuntResistorbuffer = new byte[2];
                System.Diagnostics.Debug.WriteLine($"页：0x00A3读：{BitConverter.ToString(buffer)}");
                state = readSMm.DoCommand1<T>(t, 0x00A4, ref ShuntResistorbuffer);
                if (state != USB_STATE.OK) { goto End; }
                System.Diagnostics.Debug.WriteLine($"页：0x00A3,读：{BitConverter.ToString(buffer)}");
                System.Diagnostics.Debug.WriteLine($"页：0x00A4,读：{BitConverter.ToString(ShuntResistorbuffer)}");
                //零点校准
                System.Diagnostics.Debug.WriteLine($"写前台：地址{0x00A3 },数据：03E8");
                // Temporary values are written big-endian: 1000 goes out as 03 E8 and 16384 as 40
                // 00, and the 250 ms pause follows both writes before 0x0004 is read.
                var TempShuntResistorbufferbyte = BitConverter.GetBytes((ushort)1000).Reverse().ToArray();
                state = writeSMDataCRC.DoCommand1<T>(t, 0x00A3, TempShuntResistorbufferbyte);
                if (state != USB_STATE.OK) { goto End; }
                System.Diagnostics.Debug.WriteLine($"写前台：地址{0x00A4 }数据：4000");
                TempShuntResistorbufferbyte = BitConverter.GetBytes((ushort)16384).Reverse().ToArray();
                state = writeSMDataCRC.DoCommand1<T>(t, 0x00A4, TempShuntResistorbufferbyte);
                if (state != USB_STATE.OK) { goto End; }
                Thread.Sleep(250);
            /*************************零点校准 End*********************************/
                /*************************DFC检测 Start***********************************/
                System.Diagnostics.Debug.WriteLine($"读：地址{0x0004}");
                // The read reuses TempShuntResistorbufferbyte, overwriting the temporary bytes it
                // held.
                state = readSMm.DoCommand1<T>(t, 0x0004, ref TempShuntResistorbufferbyte);
                if (state != USB_STATE.OK) { goto End; }
                System.Diagnostics.Debug.WriteLine($"数据：{BitConverter.ToString(TempShuntResistorbufferbyte)} ");
                // ToInt16 then GetBytes().Reverse() amounts to a byte swap: on a little-endian
                // machine a read of 12 34 becomes 0x3412 and is written to 0x00A5 as 34 12.
                var TempShuntResistor = BitConverter.ToInt16(TempShuntResistorbufferbyte, 0);
                System.Diagnostics.Debug.WriteLine($"写：地址{0x00A5}");
                //清除BIT
                var TempShuntResistorClearBit = BitConverter.GetBytes(TempShuntResistor).Reverse().ToArray();
                System.Diagnostics.Debug.WriteLine($"清零：地址{0x00A5},数据： {BitConverter.ToString(TempShuntResistorClearBit)}");
                state = writeSMDataCRC.DoCommand1<T>(t, 0x00A5, TempShuntResistorClearBit);
                if (state != USB_STATE.OK) { goto End; }
                /*************************DFC检测  End********************************/

                /*************************恢复地址**********************************/
                //恢复0号地址0-2字节
                System.Diagnostics.Debug.WriteLine($"恢复0号地址0-2字节");
                // The saved 0x00A3 and 0x00A4 words are written back only after 0x00A5 succeeds,
                // then FF 55 goes to 0x00A0 through the plain write command and a 250 ms pause
                // follows; any earlier failure jumps to End, so the temporary 1000 and 16384
                // values remain.
                state = writeSMDataCRC.DoCommand1<T>(t, 0x00A3, buffer);
                if (state != USB_STATE.OK) { goto End; }
                System.Diagnostics.Debug.WriteLine($"恢复0号地址3-4字节");
                state = writeSMDataCRC.DoCommand1<T>(t, 0x00A4, ShuntResistorbuffer);
                if (state != USB_STATE.OK) { goto End; }
                //保存到Flash
                state = writeSMcommand.DoCommand1<T>(t, 0x00A0, new byte[] { 0xFF, 0x55 });
                if (state != USB_STATE.OK) { goto End; }
                Thread.Sleep(250);
            /*************************恢复地址**********************************/
            End:
                ret = state;
            }
            finally
            {
                if (state != USB_STATE.EnterLockErr)
                    t.UnlockUSB();
            }
            return ret;
        }
    }

    class ProtrolParasite_CalibrateCurrent_003 : CaliCMD003
    {
        /// <summary>
        /// Short path: writes the caller's data unchanged to 0x00AB with the CRC writer and waits
        /// 250 ms; command is unused.
        /// </summary>
        private USB_STATE DoCommand_163<T>(T t, ushort command, byte[] data) where T : IUSBDriver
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
                Protrol003_Parasite_WriteSMDataCRC writeSMDataCRC = new Protrol003_Parasite_WriteSMDataCRC();
                Protrol003_Parasite_WriteSM writeSMcommand = new Protrol003_Parasite_WriteSM();
                state = writeSMDataCRC.DoCommand1<T>(t, 0x00AB, data);
                if (state != USB_STATE.OK) { goto End; }
                Thread.Sleep(250);
            End:
                ret = state;
            }
            finally
            {
                if (state != USB_STATE.EnterLockErr)
                    t.UnlockUSB();
            }
            return ret;
        }
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            // Same version switch as board offset: 355 and above returns DoCommand_163's result.
            if (Configure.SWVersion >= 355) return DoCommand_163(t, command, data);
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
                // data is read as a big-endian signed 16-bit value: Reverse then ToInt16 on a
                // little-endian machine turns 01 F4 into 500. With more than two bytes only the
                // last two count; fewer than two makes ToInt16 throw, and finally still releases
                // the lock.
                short IShuntCurrent = BitConverter.ToInt16(data.Reverse().ToArray(), 0);
                Protrol003_Parasite_ReadSMData readSMm = new Protrol003_Parasite_ReadSMData();
                Protrol003_Parasite_WriteSMDataCRC writeSMDataCRC = new Protrol003_Parasite_WriteSMDataCRC();
                Protrol003_Parasite_WriteSM writeSMcommand = new Protrol003_Parasite_WriteSM();
                //读0x3话号地址6,7字节并保存
                byte[] buffer = BitConverter.GetBytes((ushort)0x03E8).Reverse().ToArray();
                byte[] ShuntResistorbuffer = new byte[2];
                state = readSMm.DoCommand1<T>(t, 0x00A3, ref ShuntResistorbuffer);
                if (state != USB_STATE.OK) { goto End; }
                //写0x3话号地址6,7字节=1000
                state = writeSMDataCRC.DoCommand1<T>(t, 0x00A3, buffer);
                if (state != USB_STATE.OK) { goto End; }
                Thread.Sleep(250);//写后延时
                //读取0x3话号地址6,7字节
                byte[] ShuntCurrentbuffer = new byte[2];
                state = readSMm.DoCommand1<T>(t, 0x00A4, ref ShuntCurrentbuffer);
                if (state != USB_STATE.OK) { goto End; }
                // The 0x00A4 word is decoded big-endian like data, while the 0x0004 word below is
                // decoded without reversing, in machine byte order.
                short IShuntResistor = BitConverter.ToInt16(ShuntCurrentbuffer.Reverse().ToArray(), 0);
                //DFC ID 读
                byte[] DFCbuffer = new byte[2];
                state = readSMm.DoCommand1<T>(t, 0x0004, ref DFCbuffer);
                if (state != USB_STATE.OK) { goto End; }
                short DFCID = BitConverter.ToInt16(DFCbuffer, 0);
                // A zero divisor returns ICRespondErr before the division, which would otherwise
                // throw DivideByZeroException.
                if (DFCID == 0)
                {
                    state = USB_STATE.ICRespondErr;
                    goto End;
                }
                //计算和校准
                short IShuntResistorCaliratShuntResistor = (short)(IShuntCurrent * IShuntResistor / DFCID);
                var IShuntResistorCaliratShuntResistorbyte = BitConverter.GetBytes(IShuntResistorCaliratShuntResistor).Reverse().ToArray();
                state = writeSMDataCRC.DoCommand1<T>(t, 0x00A4, IShuntResistorCaliratShuntResistorbyte);
                // 0x00A3 is restored from ShuntResistorbuffer and FF 55 sent to 0x00A0 only after
                // the new 0x00A4 value is accepted; an earlier failure leaves 1000 at 0x00A3.
                if (state != USB_STATE.OK) { goto End; }
                //恢复0号地址6-7字节
                state = writeSMDataCRC.DoCommand1<T>(t, 0x00A3, ShuntResistorbuffer);
                if (state != USB_STATE.OK) { goto End; }
                //保存到Flash
                state = writeSMcommand.DoCommand1<T>(t, 0x00A0, new byte[] { 0xFF, 0x55 });
                if (state != USB_STATE.OK) { goto End; }
                Thread.Sleep(250);
            End:
                ret = state;
            }
            finally
            {
                if (state != USB_STATE.EnterLockErr)
                    t.UnlockUSB();
            }
            return ret;
        }
    }
}
