/*
 * Extends the HID base driver for the TWI bus. It keeps one slave address and derives its write
 * and read forms from bit 0. It turns adapter status bytes into write and read error codes. After
 * each write it waits briefly, then reads the status back.
 */
using System.Threading;

namespace Fennovel.BP.SmartBattery.USBCOM.Driver.HIDCOM {
    abstract class HIDDriver_TWI : HIDDriver_Base {
        private byte TWIADR;
        protected bool bNACK;
        public override MODBUS Modbus => MODBUS.TWI;

        public override HUBType HubType => HUBType.SmartTools;

        public bool isFastMode { get; protected set; } = false;
        public override bool CanAlternateDetect => true;

        protected HIDDriver_TWI(int index)
            : base(index) {
            bNACK = false;
        }

        protected enum ErrCode_W {
            OK = 0,
            SlaveNack_ADR = 0x01,
            SlaveNack_Command = 0x02,
            SlaveNack_Data = 0x03,
            Unknown = 0x04,
        };

        protected enum ErrCode_R {
            OK = 0x00,
            Err = 0x01,
        };

        protected HIDDriver_TWI(int index, ushort PID)
            : base(index, PID) {
            bNACK = false;
        }

        /// <summary>
        /// Clears bit 0 for the write form and sets it for the read form, so a stored 0x20 or 0x21
        /// both give write 0x20 and read 0x21.
        /// </summary>
        protected byte TWIADR_W => (byte)(TWIADR & (~0x01));
        protected byte TWIADR_R => (byte)(TWIADR | 0x01);

        public override byte? SlaveAddress => TWIADR;
        public override byte? SlaveAddress_R => (byte)(TWIADR | 0x01);
        public override byte? SlaveAddress_W => (byte)(TWIADR & (~0x01));

        /// <summary>
        /// Status bytes 0 to 3 map to their named codes; any other byte, such as 0x04 or 0xFF,
        /// becomes Unknown.
        /// </summary>
        protected ErrCode_W TWIErr_W(byte input) {
            switch (input) {
                case (byte)ErrCode_W.OK:
                    return ErrCode_W.OK;
                case (byte)ErrCode_W.SlaveNack_ADR:
                    return ErrCode_W.SlaveNack_ADR;
                case (byte)ErrCode_W.SlaveNack_Command:
                    return ErrCode_W.SlaveNack_Command;
                case (byte)ErrCode_W.SlaveNack_Data:
                    return ErrCode_W.SlaveNack_Data;
                default:
                    return ErrCode_W.Unknown;
            }
        }

        /// <summary>
        /// Only 0x00 yields OK; the IsDefined check and the switch default both send every other
        /// byte to Err.
        /// </summary>
        protected ErrCode_R TWIErr_R(byte input) {
            if (!System.Enum.IsDefined(typeof(ErrCode_R), (int)input)) return ErrCode_R.Err;
            switch ((ErrCode_R)input) {
                case ErrCode_R.OK:
                    return ErrCode_R.OK;
                default:
                    return ErrCode_R.Err;
            }
        }

        public override bool SetSlaveAddress(byte adr) {
            TWIADR = adr;
            return true;
        }

        protected override bool Hid_WriteDataReadStatus(byte WriteLength, ref byte[] WriteBuffer, ref byte[] ReadBuffer) {
            // A failed write returns false at once, so neither the delay nor the status read
            // happens.
            if (!Hid_WriteOperation(WriteLength, WriteBuffer)) return false;

            // The wait depends on the last byte written: above 7 or below 5 it sleeps 4 ms, and 5,
            // 6 or 7 sleep 8 ms. WriteLength must be at least 1 for this index to be valid.
            if (WriteBuffer[WriteLength - 1] > 7)
                Thread.Sleep(4);
            else if (WriteBuffer[WriteLength - 1] < 5)
                Thread.Sleep(4);
            else
                Thread.Sleep(8);

            return Hid_ReadStatus(ref ReadBuffer);
        }
    }
}
