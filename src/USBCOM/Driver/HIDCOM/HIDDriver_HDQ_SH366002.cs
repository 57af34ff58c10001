/*
 * Drives a battery gauge over HDQ through a USB HID adapter, carrying each transfer in feature
 * reports. Every register read or write goes through ReadSingleByte or WriteSingleByte, which
 * build an 8-byte request and retry up to five times; the dual-byte and multi-byte methods loop
 * over them, either advancing the register or holding it. Those two methods take the Monitor_HID
 * monitor with a timeout, and the composite methods take it again around their loops, which is
 * allowed because Monitor is re-entrant for the same thread. Hid_ReadOperation performs the
 * low-level set-feature, wait and get-feature exchange under lock_HID and records the outcome in
 * DriverState.LinkState, while the single-byte methods update the USB status bar text.
 */
using System;
using System.Runtime.InteropServices;

namespace Fennovel.BP.SmartBattery.USBCOM.Driver.HIDCOM
{
    internal class HIDDriver_HDQ_SH366002 : HIDDriver_Base
    {
        /// <summary>
        /// This value is both the retry pause in milliseconds and, in Hid_ReadOperation, the
        /// attempt limit, so changing it changes both: at 10, each feature-report call is tried up
        /// to 10 times, 10 ms apart on the set side.
        /// </summary>
        private const int delay_ms = 10;
        /// <summary>
        /// Holds the Win32 error code captured after the latest HidD_GetFeature attempt in
        /// Hid_ReadOperation; every attempt overwrites it, including a successful one.
        /// </summary>
        int Err = 0;

        /// <summary>
        /// Status values for the byte the adapter returns after the data byte of a read; only OK
        /// counts as success.
        /// </summary>
        private enum ErrCode_R
        {
            OK = 0,
            Err = 0x01,
        }

        /// <summary>
        /// Always throws, so any path that reaches it for an HDQ write aborts with an exception
        /// instead of producing an error byte; writes in this class are judged only by whether the
        /// report was sent.
        /// </summary>
        private byte HDQErr_W(ErrCode_W code)
        {
            throw new System.Exception("HDQErr_W: HDQ doesn't have any Error Code!");
        }

        /// <summary>
        /// Maps a raw status byte to ErrCode_R: 0 gives OK, while 1 and every undefined value from
        /// 2 to 255 give Err, so a status byte still holding the 0xFF marker planted by
        /// Hid_ReadOperation counts as a failure.
        /// </summary>
        private ErrCode_R HDQErr_R(byte input)
        {
            // The int cast is required because the enum's underlying type is int, and
            // Enum.IsDefined throws when handed a boxed byte.
            if (!Enum.IsDefined(typeof(ErrCode_R), (int)input)) return ErrCode_R.Err;
            switch ((ErrCode_R)input)
            {
                case ErrCode_R.OK:
                    return ErrCode_R.OK;
                default:
                    return ErrCode_R.Err;
            }
        }

        public HIDDriver_HDQ_SH366002(int index) : base(index)
        {
        }

        public HIDDriver_HDQ_SH366002(UInt16 PID) : base(PID)
        {
        }



        public override bool CanDFU { get { return false; } }

        public override bool CanIAP { get { return false; } }

        public override bool IsTWIMode { get { return false; } }

        /// <summary>
        /// Reads one register in up to five attempts, accepting a reply only when its status byte
        /// ReadCmd[2] decodes to OK; the value is then taken from ReadCmd[1]. If the monitor cannot
        /// be taken within lock_HIDtimeout, the method returns false and leaves both data and the
        /// status bar untouched.
        /// </summary>
        public override bool ReadSingleByte(byte cmd, ref byte data)
        {
            lockTaken = false;
            System.Threading.Monitor.TryEnter(Monitor_HID, lock_HIDtimeout, ref lockTaken);

            bool bReturn = false;

            if (lockTaken)
            {
                try
                {
                    // Zeroing data first means a failed read leaves 0 instead of the caller's old
                    // value.
                    data = 0;
                    bReturn = true;

                    int k = 0;
                    while (k < 5)
                    {
                        byte[] WriteCmd = new byte[8];
                        Array.Clear(WriteCmd, 0, WriteCmd.Length);

                        byte[] ReadCmd = new byte[8];
                        Array.Clear(ReadCmd, 0, ReadCmd.Length);

                        // The request holds the mode in byte 0 and the register in byte 1, with
                        // 255 and 1 in bytes 6 and 7; Hid_ReadOperation reads those last two bytes
                        // to choose its wait, and with 1 in byte 7 and a read length of 2 it waits
                        // 8 ms.
                        WriteCmd[0] = 1;  //mode
                        WriteCmd[1] = cmd; //cmdcode;
                        WriteCmd[6] = 255;
                        WriteCmd[7] = 1;

                        // With ReadLength 2, Hid_ReadOperation uses the 8-byte report and plants
                        // 0xFF at ReadCmd[2], so the status check below fails unless the adapter
                        // overwrites that byte.
                        bReturn = Hid_ReadOperation(8, WriteCmd, 2, ref ReadCmd);

                        if (!bReturn)
                        {
                            // On a transport failure the loop pauses delay_ms and retries; after
                            // the fifth failure bReturn stays false.
                            System.Threading.Thread.Sleep(delay_ms);
                        }
                        else
                        {
                            ErrCode_R rtn = HDQErr_R(ReadCmd[2]);
                            if (rtn != ErrCode_R.OK)
                            {   //error code check
                                bReturn = false;
                                System.Threading.Thread.Sleep(delay_ms);
                            }
                            else
                            {
                                data = ReadCmd[1];

                                bReturn = true;
                                break;
                            }
                        }

                        k++;
                    }

                    // After the attempts the status bar is set to connected on success, or to a
                    // target error when all five attempts failed.
                    if (bReturn) SetUSBStatus(Configure.Text.StatusBar.USB_Connected);
                    else SetUSBStatus(Configure.Text.StatusBar.USB_Connected_TargetERROR);
                }
                finally
                {
                    System.Threading.Monitor.Exit(Monitor_HID);
                }
            }

            return bReturn;
        }

        /// <summary>
        /// Builds a 16-bit value from two single-byte reads: register cmd goes into data[1] and
        /// cmd+1 into data[0], so data[0] holds the byte from the higher register. data needs at
        /// least two bytes; if the first read fails, the second is skipped and both slots become 0.
        /// </summary>
        public override bool ReadDualByte(byte cmd, ref byte[] data)
        {
            lockTaken = false;
            System.Threading.Monitor.TryEnter(Monitor_HID, lock_HIDtimeout, ref lockTaken);

            bool bReturn = false;

            if (lockTaken)
            {
                try
                {
                    Array.Clear(data, 0, data.Length);

                    byte data_h = 0;
                    byte data_l = 0;

                    bReturn = ReadSingleByte(cmd, ref data_l);
                    // The byte cast wraps, so cmd 0xFF is paired with register 0x00.
                    if (bReturn) bReturn = ReadSingleByte((byte)(cmd + 1), ref data_h);
                    data[0] = data_h;
                    data[1] = data_l;
                }
                finally
                {
                    System.Threading.Monitor.Exit(Monitor_HID);
                }
            }

            return bReturn;
        }

        /// <summary>
        /// Reads up to 32 consecutive registers from cmd, one ReadSingleByte per byte with a 10 ms
        /// pause after each, and stops at the first failure. data is cleared before the lock is
        /// tried, so it is zeroed even when the lock times out; bytes after a failed one stay 0,
        /// and an empty array returns false because the loop never runs.
        /// </summary>
        public override bool ReadMultiByte_CmdInc(byte cmd, ref byte[] data)
        {
            Array.Clear(data, 0, data.Length);

            lockTaken = false;
            System.Threading.Monitor.TryEnter(Monitor_HID, lock_HIDtimeout, ref lockTaken);

            bool bReturn = false;

            if (lockTaken)
            {
                try
                {
                    // Caps the transfer at 0x20 bytes: with a 40-byte array only data[0..31] are
                    // filled and the rest stay 0.
                    int LimitLength = Math.Min(0x20, data.Length);

                    for (int i = 0; i < LimitLength; i++)
                    {
                        // cmd + i is truncated to a byte, so a read starting at 0xF0 wraps from
                        // 0xFF to 0x00 after 16 bytes.
                        bReturn = ReadSingleByte((byte)(cmd + i), ref data[i]);

                        System.Threading.Thread.Sleep(delay_ms);

                        if (!bReturn)
                        {
                            break;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(Monitor_HID);
                }
            }

            return bReturn;
        }

        /// <summary>
        /// Works like ReadMultiByte_CmdInc, except every byte is read from the same register cmd.
        /// </summary>
        public override bool ReadMultiByte_NoInc(byte cmd, ref byte[] data)
        {
            Array.Clear(data, 0, data.Length);

            lockTaken = false;
            System.Threading.Monitor.TryEnter(Monitor_HID, lock_HIDtimeout, ref lockTaken);

            bool bReturn = false;

            if (lockTaken)
            {
                try
                {
                    int LimitLength = Math.Min(0x20, data.Length);

                    for (int i = 0; i < LimitLength; i++)
                    {
                        bReturn = ReadSingleByte(cmd, ref data[i]);

                        System.Threading.Thread.Sleep(delay_ms);

                        if (!bReturn)
                        {
                            break;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(Monitor_HID);
                }
            }

            return bReturn;
        }

        /// <summary>
        /// Writes one register by sending a single report with bit 7 of the command set, retrying
        /// up to five times on transport failure. Success only means the report was sent, because
        /// no status is read back as the read path does.
        /// </summary>
        public override bool WriteSingleByte(byte cmd, byte data)
        {
            lockTaken = false;
            System.Threading.Monitor.TryEnter(Monitor_HID, lock_HIDtimeout, ref lockTaken);

            bool bReturn = false;

            if (lockTaken)
            {
                try
                {
                    // Forcing bReturn to true means the following block always runs.
                    bReturn = true;

                    if (bReturn)
                    {
                        int k = 0;
                        while (k < 5)
                        {
                            byte[] WriteCmd = new byte[8];
                            Array.Clear(WriteCmd, 0, WriteCmd.Length);

                            byte[] ReadCmd = new byte[8];
                            Array.Clear(ReadCmd, 0, ReadCmd.Length);

                            WriteCmd[0] = 1;  //mode
                            // OR-ing in 0x80 separates the write from the read form sent by
                            // ReadSingleByte, so 0x05 goes out as 0x85; a register already at 0x80
                            // or above is sent unchanged.
                            WriteCmd[1] = (byte)(cmd | 0x80); //cmdcode;
                            WriteCmd[2] = data;
                            WriteCmd[6] = 0; //writelen
                            WriteCmd[7] = 1;

                            bReturn = Hid_WriteOperation(8, WriteCmd);
                            if (!bReturn)
                            {
                                System.Threading.Thread.Sleep(delay_ms);
                            }
                            else
                            {
                                // The fixed 2 ms pause after a sent write spaces it from the next
                                // transfer before the loop exits.
                                System.Threading.Thread.Sleep(2); //write need to slow down
                                break;
                            }

                            k++;
                        }
                    }

                    if (bReturn) SetUSBStatus(Configure.Text.StatusBar.USB_Connected);
                    else SetUSBStatus(Configure.Text.StatusBar.USB_Connected_TargetERROR);
                }
                finally
                {
                    System.Threading.Monitor.Exit(Monitor_HID);
                }
            }

            return bReturn;
        }

        /// <summary>
        /// Writes a 16-bit value in the same order ReadDualByte reads it: data[1] goes to cmd, then
        /// data[0] to cmd+1, and the second write is skipped if the first fails. data needs at
        /// least two bytes.
        /// </summary>
        public override bool WriteDualByte(byte cmd, byte[] data)
        {
            lockTaken = false;
            System.Threading.Monitor.TryEnter(Monitor_HID, lock_HIDtimeout, ref lockTaken);

            bool bReturn = false;

            if (lockTaken)
            {
                try
                {
                    bReturn = WriteSingleByte(cmd, data[1]);
                    if (bReturn) bReturn = WriteSingleByte((byte)(cmd + 1), data[0]);
                }
                finally
                {
                    System.Threading.Monitor.Exit(Monitor_HID);
                }
            }

            return bReturn;
        }

        /// <summary>
        /// Sends the special multi-byte write to the incrementing variant, so it behaves exactly
        /// like WriteMultiByte_CmdInc.
        /// </summary>
        public override bool WriteMultiByte_Speical(byte Command, byte[] Data)
        {
            return WriteMultiByte_CmdInc(Command, Data);
        }

        /// <summary>
        /// Writes up to 32 bytes to consecutive registers from cmd, one WriteSingleByte per byte
        /// with a 10 ms pause after each, and stops at the first failure with the earlier bytes
        /// already written. An empty array returns false.
        /// </summary>
        public override bool WriteMultiByte_CmdInc(byte cmd, byte[] data)
        {
            lockTaken = false;
            System.Threading.Monitor.TryEnter(Monitor_HID, lock_HIDtimeout, ref lockTaken);

            bool bReturn = false;

            if (lockTaken)
            {
                try
                {
                    int LimitLength = Math.Min(0x20, data.Length);//32
                    for (int i = 0; i < LimitLength; i++)
                    {
                        bReturn = WriteSingleByte((byte)(cmd + i), data[i]);

                        System.Threading.Thread.Sleep(delay_ms);
                        if (!bReturn)
                        {
                            break;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(Monitor_HID);
                }
            }

            return bReturn;
        }

        /// <summary>
        /// Works like WriteMultiByte_CmdInc, but every byte is sent to register cmd.
        /// </summary>
        public override bool WriteMultiByte_NoInc(byte cmd, byte[] data)
        {

            lockTaken = false;
            System.Threading.Monitor.TryEnter(Monitor_HID, lock_HIDtimeout, ref lockTaken);

            bool bReturn = false;

            if (lockTaken)
            {
                try
                {
                    int LimitLength = Math.Min(0x20, data.Length);//32
                    for (int i = 0; i < LimitLength; i++)
                    {
                        bReturn = WriteSingleByte(cmd, data[i]);

                        System.Threading.Thread.Sleep(delay_ms);
                        if (!bReturn)
                        {
                            break;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(Monitor_HID);
                }
            }


            return bReturn;
        }

        /// <summary>
        /// Checks whether the adapter answers: it sends a setup report with ID 9, then a one-byte
        /// query with ID 10, and treats a nonzero reply byte temp3[1] as linked. It locks lock_HID
        /// rather than Monitor_HID and changes the status bar only on failure, setting it to
        /// disconnected.
        /// </summary>
        public override bool LinkDrive()
        {
            lock (lock_HID)
            {
                bool bReturn = false;
                byte[] temp2 = new byte[8];
                byte[] temp3 = new byte[8];


                temp2[0] = 9;
                temp2[1] = 254;
                temp2[2] = 1;
                temp2[6] = 0;
                temp2[7] = 2;

                if (Hid_WriteOperation(8, temp2))
                {
                    System.Threading.Thread.Sleep(1);
                    // The query reuses the same buffer, so bytes 3 to 7 keep their setup values;
                    // byte 7 still holds 2, which with a read length of 1 gives the 8 ms wait in
                    // Hid_ReadOperation.
                    temp2[0] = 10;
                    temp2[1] = 255;
                    temp2[2] = 3;
                    if (Hid_ReadOperation(8, temp2, 1, ref temp3))
                    {
                        if (temp3[1] != 0)
                        {
                            bReturn = true;
                        }
                        else
                        {
                            bReturn = false;
                        }
                    }
                }
                if (!bReturn)
                {
                    SetUSBStatus(Configure.Text.StatusBar.USB_Disconnected);
                }
                return bReturn; ;
            }
        }

        /// <summary>
        /// Sends WriteBuffer as a feature report to the sub-device selected by its first byte,
        /// waits for the adapter, then reads into ReadBuffer a feature report whose size and ID
        /// depend on ReadLength. Each transfer is tried up to delay_ms times, and the result sets
        /// DriverState.LinkState. ReadBuffer must be at least as long as the chosen report.
        /// </summary>
        protected override bool Hid_ReadOperation(byte WriteLength, byte[] WriteBuffer, byte ReadLength, ref byte[] ReadBuffer)
        {
            lock (lock_HID)
            {
                bool blReturn = OpenHidSubDevice(WriteBuffer[0]);

                if (blReturn)
                {
                    //Write Feature Report
                    int k = 0;
                    while (k < delay_ms)
                    {
                        blReturn = HidD_SetFeature(m_handleDev, WriteBuffer, WriteLength);
                        if (blReturn)
                        {
                            break;
                        }

                        System.Threading.Thread.Sleep(delay_ms);
                        k++;
                    }

                    // After a successful set, the wait depends on the last two request bytes. If
                    // the last byte exceeds 3 or ReadLength exceeds 5, a 255 in the second-to-last
                    // byte gives 25 ms, a sum above 28 gives 30 ms, and anything else gives 20 ms;
                    // otherwise the wait is 8 ms. For example, 20 and 10 in bytes 6 and 7 give 30
                    // ms.
                    if (blReturn)
                    {
                        //wait some time to read signal
                        if (WriteBuffer[WriteLength - 1] > 3 || ReadLength > 5)
                        {
                            if (WriteBuffer[WriteLength - 2] == 255)
                                System.Threading.Thread.Sleep(25);
                            else if (WriteBuffer[WriteLength - 2] + WriteBuffer[WriteLength - 1] > 4 * 7)
                                System.Threading.Thread.Sleep(30);
                            else
                                System.Threading.Thread.Sleep(20);
                        }
                        else
                            System.Threading.Thread.Sleep(8);

                        //Read Feature Report
                        byte ReportLength;
                        // Chooses the smallest report that fits: a ReadLength of 32 or more gives
                        // 48 bytes with ID 6, 16 to 31 gives 32 bytes with ID 5, 8 to 15 gives 16
                        // bytes with ID 4, and up to 7 gives 8 bytes with ID 3. The ID goes in
                        // ReadBuffer[0] because HidD_GetFeature takes the report ID from the first
                        // byte.
                        if (ReadLength > 31)
                        {
                            ReportLength = 48;
                            ReadBuffer[0] = 6;
                        }
                        else if (ReadLength > 15)
                        {
                            ReportLength = 32;
                            ReadBuffer[0] = 5;
                        }
                        else if (ReadLength > 7)
                        {
                            ReportLength = 16;
                            ReadBuffer[0] = 4;
                        }
                        else
                        {
                            ReportLength = 8;
                            ReadBuffer[0] = 3;
                        }

                        // Marks the byte just after the expected payload with 0xFF; callers read
                        // their status from this position, so it reads as success only if the
                        // device overwrites it.
                        ReadBuffer[ReadLength] = 0xFF;

                        blReturn = OpenHidSubDevice(ReadBuffer[0]);
                        if (blReturn)
                        {
                            k = 0;
                            while (k < delay_ms)
                            {
                                blReturn = HidD_GetFeature(m_handleDev, ReadBuffer, ReportLength);
                                // The error is captured immediately after each call, before any
                                // other call can replace the thread's last error.
                                this.Err = Marshal.GetLastWin32Error();

                                if (blReturn)
                                {
                                    break;
                                }
                                k++;
                                System.Threading.Thread.Sleep(5);
                            }
                            //disconnect, because not break
                            if (!blReturn) m_handleDev = -1;
                        }
                    }
                }

                // LinkState is written on every call, so a failed open or a failed set-feature
                // step also records Error.
                if (blReturn)
                    DriverState.LinkState = LinkState.OK;
                else
                    DriverState.LinkState = LinkState.Error;

                return blReturn;
            }
        }

        /// <summary>
        /// Sends a write report, waits according to the value n in its last byte, then reads the
        /// adapter's status into ReadBuffer. The wait is 5 + 9 × n ms for n up to 31 and a flat 300
        /// ms above that, so n = 4 waits 41 ms and n = 31 waits 284 ms. A failed send returns false
        /// without reading.
        /// </summary>
        protected override bool Hid_WriteDataReadStatus(byte WriteLength, ref byte[] WriteBuffer, ref byte[] ReadBuffer)
        {
            bool bReturn;

            //Write Data to Battery       
            bReturn = Hid_WriteOperation(WriteLength, WriteBuffer);
            if (!bReturn) return false;

            if (WriteBuffer[WriteLength - 1] > 31)
                System.Threading.Thread.Sleep(300);
            else
                System.Threading.Thread.Sleep(5 + 9 * WriteBuffer[WriteLength - 1]);

            //Read Status from Battery   
            return Hid_ReadStatus(ref ReadBuffer);

        }
    }
}
