/*
 * Two calibration commands program the device's calibration registers and choose their path by
 * Configure.SWVersion. From firmware 0x163 on, each makes a single write to register 0xAB through
 * Protrol002_Parasite_WriteSMDataCRC and pauses. Below that version, each locks the driver, links,
 * saves registers 0xA3/0xA4 and writes temporary reference values. It then reads register 0x04,
 * writes a derived value to 0xA4 or 0xA5, restores the saved registers and finally writes a
 * pattern to 0xA0. Any failing step returns its USB_STATE at once, so later writes, restores
 * included, do not happen.
 */
using System;
using System.Linq;
using Fennovel.BP.SmartBattery.USBCOM.Driver;
using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    /// <summary>
    /// 校准冲放电电流 小于163固件
    /// </summary>
    internal class ProtrolParasite_CalibrateCurrent : CaliCMD002
    {
        /// <summary>
        /// Firmware 0x163 and later: the caller's data goes to register 0xAB in one call, so the
        /// target-current arithmetic of the older path does not run here.
        /// </summary>
        private USB_STATE DoCommand_163<T>(T t, ushort command, byte[] data) where T : IUSBDriver
        {
            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                    return state;
                }

                if (!t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                    return state;
                }

                if (false == LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    return state;
                }

                USBWrite protrolwritesmcrc = new Protrol002_Parasite_WriteSMDataCRC();
                USBWrite protrolwritesm = new Protrol002_Parasite_WriteSM();

                // A non-OK result is returned as is and skips the pause.
                state = protrolwritesmcrc.DoCommand1(t,(ushort)0xAB, data);
                if (state != USB_STATE.OK) return state;
                System.Threading.Thread.Sleep(250);

                return state;
            }
            finally
            {
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
        }

        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            // SWVersion is compared with the hex literal 0x163, so 0x163 and above take the
            // single-write path and anything lower runs the sequence below.
            if (Configure.SWVersion >= 0x163) return DoCommand_163<T>(t, command, data);

            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                    return state;
                }

                if (!t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                    return state;
                }

                if (false == LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    return state;
                }

                // data carries the target current high byte first: {0x07,0xD0} is reversed to
                // {0xD0,0x07} and reads as 2000 on a little-endian host. data needs at least two
                // bytes or ToInt16 throws.
                short current = BitConverter.ToInt16(data.Reverse().ToArray(), 0);     //目标电流

                var protrolParasitReadSmData = new Protrol002_Parasite_ReadSMData();
                var protrolwritesmcrc = new Protrol002_Parasite_WriteSMDataCRC();
                var protrolwritesm = new Protrol002_Parasite_WriteSM();

                byte[] dataGet = new byte[2];
                // Saves the present 0xA3 contents so they can be written back once the calibration
                // value is in place.
                state = protrolParasitReadSmData.DoCommand1(t, (ushort)0XA3, ref dataGet);
                if (state != USB_STATE.OK) return state;

                // Temporarily sets 0xA3 to 1000, sent high byte first as {0x03,0xE8}.
                var dataSet = BitConverter.GetBytes((ushort)1000).Reverse().ToArray();  //充放电电流校准值
                state = protrolwritesmcrc.DoCommand1(t, (ushort)0XA3, dataSet);         //CHCalDataL
                if (state != USB_STATE.OK) return state;

                System.Threading.Thread.Sleep(250);

                // dataSet is reused as the read buffer; the 0xA4 value is decoded high byte first
                // as calData.
                state = protrolParasitReadSmData.DoCommand1(t, (ushort)0XA4, ref dataSet);  //DISCalDataL
                if (state != USB_STATE.OK) return state;
                short calData = BitConverter.ToInt16(dataSet.Reverse().ToArray(), 0);

                state = protrolParasitReadSmData.DoCommand1(t, (ushort)0X04, ref dataSet);
                if (state != USB_STATE.OK) return state;
                // Unlike the other values, register 0x04 is decoded without reversal, in host byte
                // order.
                short AdcCurrent = BitConverter.ToInt16(dataSet, 0);                    //checked
                // A zero reading would make the division below throw DivideByZeroException, so it
                // is reported as ICRespondErr instead.
                if (AdcCurrent == 0)
                {
                    state = USB_STATE.ICRespondErr;
                    return state;
                }

                // New 0xA4 value = current * calData / AdcCurrent, computed in int so the product
                // cannot overflow, truncated toward zero, then cast to short, where out-of-range
                // results wrap. Example: current 2000, calData 1000 and AdcCurrent 500 give 4000,
                // sent as {0x0F,0xA0}.
                dataSet = BitConverter.GetBytes((short)(current * calData / AdcCurrent)).Reverse().ToArray();
                state = protrolwritesmcrc.DoCommand1(t, (ushort)0XA4, dataSet);         //write current
                if (state != USB_STATE.OK) return state;

                // Writes back the 0xA3 value saved at the start; any earlier failure returns
                // before this point and leaves 0xA3 at 1000.
                state = protrolwritesmcrc.DoCommand1(t, (ushort)0XA3, dataGet);         //rest data retrive
                if (state != USB_STATE.OK) return state;

                // dataSet is two bytes long here, so overwriting both elements reuses it as the
                // 0xA0 payload, which goes through the plain WriteSM class rather than the CRC
                // one.
                dataSet[0] = 0xFF;//ACCAL0t_DATA 充放电电流校准使能
                dataSet[1] = 0x55;//ACCAL1t_DATA 
                state = protrolwritesm.DoCommand1(t, (ushort)0XA0, dataSet);
                if (state != USB_STATE.OK) return state;
                System.Threading.Thread.Sleep(250);
                return state;
            }
            finally
            {
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
        }
    }

    /// <summary>
    /// 校准板载电阻 小于163固件
    /// </summary>
    internal class ProtrolParasite_CalibrateBoardOffset : CaliCMD002
    {
        /// <summary>
        /// Firmware 0x163 and later: writes a newly allocated two-byte buffer to 0xAB in place of
        /// the caller's data.
        /// </summary>
        private USB_STATE DoCommand_163<T>(T t, ushort command, byte[] data) where T : IUSBDriver
        {
            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                    return state;
                }

                if (!t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                    return state;
                }

                if (false == LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    return state;
                }

                USBWrite protrolwritesmcrc = new Protrol002_Parasite_WriteSMDataCRC();
                USBWrite protrolwritesm = new Protrol002_Parasite_WriteSM();

                byte[] dataSet = new byte[2];

                state = protrolwritesmcrc.DoCommand1(t, (ushort)0xAB, dataSet);
                if (state != USB_STATE.OK) return state;
                System.Threading.Thread.Sleep(250);

                return state;
            }
            finally
            {
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
        }
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            // Same version split as the current calibration: 0x163 and above take the single
            // write.
            if (Configure.SWVersion >= 0x163) return DoCommand_163<T>(t, command, data);

            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                    return state;
                }

                if (!t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                    return state;
                }

                if (false == LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    return state;
                }

                byte[] dataGet = new byte[2];
                byte[] dataGetDis = new byte[2];

                var protrolParasitReadSmData = new Protrol002_Parasite_ReadSMData();
                var protrolwritesmcrc = new Protrol002_Parasite_WriteSMDataCRC();
                var protrolwritesm = new Protrol002_Parasite_WriteSM();

                // Saves both 0xA3 and 0xA4 before either is overwritten, so both can be restored
                // afterwards.
                state = protrolParasitReadSmData.DoCommand1(t, (ushort)0xA3, ref dataGet);
                if (state != USB_STATE.OK) return state;
                state = protrolParasitReadSmData.DoCommand1(t, (ushort)0xA4, ref dataGetDis);
                if (state != USB_STATE.OK) return state;

                // CHCalDataL 充放电电流校准值
                var dataSet = BitConverter.GetBytes((ushort)1000).Reverse().ToArray();       
                // Temporary value 1000 goes to 0xA3 as {0x03,0xE8}, high byte first.
                state = protrolwritesmcrc.DoCommand1(t, (ushort)0xA3, dataSet);
                if (state != USB_STATE.OK) return state;
                //DISCalDataL 放电电流校准值
                dataSet = BitConverter.GetBytes((ushort)0x4000).Reverse().ToArray();      
                // Temporary value 0x4000 goes to 0xA4 as {0x40,0x00}.
                state = protrolwritesmcrc.DoCommand1(t, (ushort)0xA4, dataSet);             
                if (state != USB_STATE.OK) return state;

                System.Threading.Thread.Sleep(250);
                // 读内部电阻参考电压值
                state = protrolParasitReadSmData.DoCommand1(t, (ushort)0x04, ref dataSet);  
                if (state != USB_STATE.OK) return state;
                // Decoded in host byte order; there is no zero check here because nothing divides
                // by this value.
                short AdcVoltage = BitConverter.ToInt16(dataSet, 0);                        

                //write Voltage current
                dataSet = BitConverter.GetBytes(AdcVoltage).Reverse().ToArray();            
                // The value was decoded without reversal and is re-encoded with reversal, so the
                // two bytes from 0x04 reach 0xA5 swapped on a little-endian host: {0x12,0x34} is
                // written as {0x34,0x12}.
                state = protrolwritesmcrc.DoCommand1(t, (ushort)0xA5, dataSet);
                if (state != USB_STATE.OK) return state;

                // Restores 0xA3 and then 0xA4; a failure on the first leaves 0xA4 at 0x4000.
                state = protrolwritesmcrc.DoCommand1(t, (ushort)0xA3, dataGet);             //rest data retrive
                if (state != USB_STATE.OK) return state;
                state = protrolwritesmcrc.DoCommand1(t, (ushort)0xA4, dataGetDis);          //rest data retrive
                if (state != USB_STATE.OK) return state;

                dataSet[0] = 0xFF;// ACCAL0t_DATA 充放电电流校准使能
                dataSet[1] = 0x55;// ACCAL1t_DATA 
                // The pattern goes to 0xA0 through the plain WriteSM class, reusing the two-byte
                // dataSet.
                state = protrolwritesm.DoCommand1(t, (ushort)0xA0, dataSet);
                if (state != USB_STATE.OK) return state;
                System.Threading.Thread.Sleep(250);
                return state;
            }
            finally
            {
                // Releases the lock on every exit except a failed LockUSB.
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
        }
    }
}
