/*
 * Base for calibration commands: it moves a gauge into or out of calibration mode and reads one
 * raw measurement at a time. EnterCaliMode and ExitCaliMode each send a two-byte control word and
 * wait 20 ms. They then write a status request, read back two bytes and test the calibration bit,
 * so a subclass must call EnterCaliMode before sampling with GetRawData. GetRawData reads a
 * one-byte counter register and then a two-byte signed value from the register chosen by the
 * CaliCMD. The classID and TempUnion fields give the class number and byte positions a subclass
 * uses when writing a computed offset to flash.
 */
using System;
using System.Linq;
using Fennovel.BP.SmartBattery.USBCOM.Driver;
using Fennovel.BP.SmartBattery.USBCOM.Protrol;
using Fennovel.BP.SmartBattery.MetaData;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    class CaliCMD27542 : USBWrite
    {
        /// <summary>
        /// Passed as the class number together with a TempUnion's offset and length. The five
        /// offset fields below occupy consecutive bytes 8 to 13 of this class: CC takes 8 and 9,
        /// then board, internal temperature, external temperature and pack voltage take one byte
        /// each.
        /// </summary>
        public readonly ushort classID = 104;


        /// <summary>
        /// 电池包电压偏差量
        /// </summary>
        public readonly TempUnion PackVOffset = new TempUnion
        {
            startIndex = 13,
            length = 1
        };
        /// <summary>
        /// 内部温度偏差量
        /// </summary>
        public readonly TempUnion IntTempOffset = new TempUnion
        {
            startIndex = 11,
            length = 1
        };
        /// <summary>
        /// 外部温度偏差量
        /// </summary>
        public readonly TempUnion ExtTempOffset = new TempUnion
        {
            startIndex = 12,
            length = 1
        };
        /// <summary>
        /// CC电流偏差量
        /// </summary>
        public readonly TempUnion CCOffset = new TempUnion
        {
            startIndex = 8,
            length = 2
        };
        /// <summary>
        /// 1C电流偏差量
        /// </summary>
        public readonly TempUnion BoardOffset = new TempUnion
        {
            startIndex = 10,
            length = 1
        };

        /// <summary>
        /// Exposes single bits of the first byte of a status buffer read back after a control
        /// write. Only value[0] is read, so the buffer needs at least one byte.
        /// </summary>
        protected class ControlStatus
        {
            private readonly byte[] value;
            public ControlStatus(byte[] value)
            {
                this.value = value;
            }
            //0x0010
            public bool CALMODE => (value[0] & 0x10) != 0;
            //0x0008
            public bool CCA => (value[0] & 0x08) != 0;
            //0x0004
            public bool BCA => (value[0] & 0x04) != 0;
        }

        /// <summary>
        /// Locates a field inside a flash class: startIndex is its byte offset and length its byte
        /// count.
        /// </summary>
        public struct TempUnion
        {
            public ushort startIndex;
            public byte length;
        }

        public USB_STATE EnterCaliMode<T>(T t) where T : IUSBDriver
        {

            Protrol002_WriteControlCMD protrol_Write = new Protrol002_WriteControlCMD();
            Protrol002_ReadControlCMD protrol_Read = new Protrol002_ReadControlCMD();

            #region Setp1 进入模式
            byte[] data = new byte[] { 0x00, 0x81 };
            USB_STATE usbState = protrol_Write.DoCommand1<T>(t, data);
            if (usbState != USB_STATE.OK) return usbState;
            #endregion

            System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(20));//此处需要20ms的延时

            #region Setp2 读取状态，如果确实是Soft_RESET进入校准模式，进入EnterCalibMode
            // The write of two zero bytes must come before the two-byte read; the reply lands in
            // bufferRead, whose first byte is tested below.
            byte[] bufferRead = new byte[2];
            byte[] bufferWrite = new byte[2];
            usbState = protrol_Write.DoCommand1<T>(t, bufferWrite);//这个命令为READ STATUS CMD(0x00,0x00)
            if (usbState != USB_STATE.OK) return usbState;
            usbState = protrol_Read.DoCommand1<T>(t, ref bufferRead);
            if (usbState != USB_STATE.OK) return usbState;

            ControlStatus status = new ControlStatus(bufferRead);
            // The transfer itself succeeded, but the calibration bit (0x10 of byte 0) is still
            // clear, so the gauge did not switch; this is reported as ICRespondErr.
            if (!status.CALMODE) return USB_STATE.ICRespondErr;
            #endregion

            return USB_STATE.OK;
        }

        public USB_STATE ExitCaliMode<T>(T t) where T : IUSBDriver
        {

            Protrol002_WriteControlCMD protrol_Write = new Protrol002_WriteControlCMD();
            Protrol002_ReadControlCMD protrol_Read = new Protrol002_ReadControlCMD();

            #region Setp1 进入模式
            // 0x80 in the second byte, against 0x81 in EnterCaliMode, asks to leave calibration
            // mode; the same 20 ms wait and status read follow.
            byte[] data = new byte[] { 0x00, 0x80 };
            USB_STATE usbState = protrol_Write.DoCommand1<T>(t, data);
            if (usbState != USB_STATE.OK) return usbState;
            #endregion

            System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(20));//此处需要20ms的延时

            #region Setp2 读取状态，如果确实是Soft_RESET进入非校准模式，进入ExitCalibMode
            byte[] bufferRead = new byte[2];
            byte[] bufferWrite = new byte[2];
            usbState = protrol_Write.DoCommand1<T>(t, bufferWrite);
            if (usbState != USB_STATE.OK) return usbState;
            usbState = protrol_Read.DoCommand1<T>(t, ref bufferRead);
            if (usbState != USB_STATE.OK) return usbState;
            ControlStatus status = new ControlStatus(bufferRead);
            // The check is the reverse of EnterCaliMode: the bit must now be clear, otherwise
            // ICRespondErr.
            if (status.CALMODE) return USB_STATE.ICRespondErr;
            #endregion

            return USB_STATE.OK;
        }

        /// <summary>
        /// If a transfer fails, its USB_STATE is returned at once, and the out values keep whatever
        /// was set before the failing step.
        /// </summary>
        public USB_STATE GetRawData<T>(T t, CaliCMD caliCMD, out byte rawCount, out short rawData) where T : IUSBDriver
        {
            rawData = 0;
            byte readSwapCMD = 0;//它并不是cmdID而是swap CMD的LSB
            // Current and Voltage each have their own register, while both temperature choices
            // read the same one. Any other CaliCMD throws ArgumentException instead of returning a
            // USB_STATE.
            switch (caliCMD)
            {
                case CaliCMD.Current:
                    readSwapCMD = 0x7A;
                    break;
                case CaliCMD.Voltage:
                    readSwapCMD = 0x7C;
                    break;
                case CaliCMD.IntTemper: //都是读7Ebit[0]
                case CaliCMD.ExtTemper:
                    readSwapCMD = 0x7E;
                    break;
                default:
                    throw new ArgumentException("Invalid CaliCMD: " + caliCMD.ToString());
            }
            Protrol002_ReadCMD protrol_Read_Raw = new Protrol002_ReadCMD();
            Protrol002_ReadSMData protrol_Read = new Protrol002_ReadSMData();
            rawCount = 0;
            rawData = 0;

            #region Setp3 单独去读空24
            // The single byte at 0x79 comes back as rawCount. ProtrolBQ27542_CaliVoltage compares
            // successive counts to tell whether a fresh sample has arrived.
            USB_STATE usbState = protrol_Read_Raw.DoCommand1<T>(t, 0x79, ref rawCount);
            if (usbState != USB_STATE.OK) return usbState;
            #endregion

            #region Setp4 读CC raw值
            byte[] bufferRIntRead = new byte[2];
            // The two bytes are reversed before BitConverter.ToInt16, so on a little-endian host
            // byte 0 is the high byte: {0x0F, 0xA0} gives 4000 and {0xFF, 0xFE} gives -2.
            usbState = protrol_Read.DoCommand1<T>(t, readSwapCMD, ref bufferRIntRead);
            if (usbState != USB_STATE.OK) return usbState;
            //将此BUFFER换成short值
            rawData = BitConverter.ToInt16(bufferRIntRead.Reverse().ToArray(), 0);
            #endregion

            return USB_STATE.OK;
        }
    }
}
