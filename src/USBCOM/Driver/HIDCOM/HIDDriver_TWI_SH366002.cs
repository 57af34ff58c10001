/*
 * Drives a battery gauge over TWI through a USB HID adapter, addressing the slave with TWIADR_R or
 * TWIADR_W and moving multi-byte blocks in one transaction instead of one register at a time. Each
 * read builds a request report, fetches the reply through Hid_ReadOperation, and accepts the data
 * only when a status byte in the reply decodes to OK. Each write sends a header report, optionally
 * the data, then checks a status reply, and sets bNACK when that status is SlaveNack_Command.
 * Transfers retry up to five times and then set the USB status bar to connected or target error.
 * Most methods serialise on Monitor_HID taken with a timeout, but ReadSingleByte, ReadDualByte and
 * LinkDrive take no lock, and LinkDrive caches its success.
 */
using System;
using System.Threading;

namespace Fennovel.BP.SmartBattery.USBCOM.Driver.HIDCOM
{
    internal class HIDDriver_TWI_SH366002 : HIDDriver_TWI
    {
        /// <summary>
        /// A fixed 10 ms pause used between ReadSingleByte retries; the other methods call
        /// Thread.Sleep(10) directly for the same gap.
        /// </summary>
        private Action WaitGap = () => System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(10));

        /// <summary>
        /// Stores the fast-mode flag that LinkDrive later sends in byte 3 of its setup report, then
        /// applies the default slave address and calls SetHDQ with MODBUS.NULL.
        /// </summary>
        public HIDDriver_TWI_SH366002(int index, bool isFastMode = false) : base(index)
        {
            this.isFastMode = isFastMode;
            // Default Setting
            SetSlaveAddress(InitSlaveAddress);
            SetHDQ(MODBUS.NULL);
        }

        /// <summary>
        /// Unlike the other constructor, this one leaves isFastMode at its inherited value, so
        /// LinkDrive sends whatever that value is.
        /// </summary>
        public HIDDriver_TWI_SH366002(int index, UInt16 PID) : base(index, PID)
        {
            // Default Setting
            SetSlaveAddress(InitSlaveAddress);
            SetHDQ(MODBUS.NULL);
        }



        /// <summary>
        /// Set by LinkDrive; once it is true, LinkDrive returns at once without contacting the
        /// adapter, and nothing in this class sets it back to false.
        /// </summary>
        bool IsLinked = false;
        public override bool CanDFU { get { return false; } }

        public override bool CanIAP { get { return true; } }

        public override bool IsTWIMode { get { return true; } }

        /// <summary>
        /// Reads one register in a single request carrying address TWIADR_R, read length 1 and
        /// command length 2 (address plus register), with up to five attempts. The first byte of
        /// the reply gives the index of its status byte, and on OK the value is taken from
        /// ReadCmd[1]. The method takes no Monitor_HID lock, and its finally block is empty.
        /// </summary>
        public override bool ReadSingleByte(byte cmd, ref byte data)
        {
            bool bReturn = false;
            try
            {
                // Zeroing data first means a failed read reports 0.
                data = 0;
                bReturn = true;

                //Read Operation
                if (bReturn)
                {
                    bReturn = false;
                    int k = 0;
                    while (k < 5)
                    {
                        byte[] WriteCmd = new byte[8];
                        Array.Clear(WriteCmd, 0, WriteCmd.Length);

                        byte[] ReadCmd = new byte[8];
                        Array.Clear(ReadCmd, 0, ReadCmd.Length);

                        WriteCmd[0] = 1;  //mode
                        WriteCmd[1] = TWIADR_R;  //addr;
                        WriteCmd[2] = cmd; //cmdcode;
                        WriteCmd[3] = 0;
                        WriteCmd[4] = 0;
                        WriteCmd[5] = 0;
                        WriteCmd[6] = 1; //readlen;
                        WriteCmd[7] = 2;//cmdlen;
                        // ReadLength 2 covers the data byte plus the status byte.
                        if (!Hid_ReadOperation(8, WriteCmd, 2, ref ReadCmd))
                        {
                            WaitGap();
                        }
                        else
                        {
                            // The status position comes from the reply rather than a fixed offset:
                            // if ReadCmd[0] is 2, the status is ReadCmd[2].
                            byte rtn = ReadCmd[0];

                            // Any result other than OK waits 10 ms and retries, so data stays 0 if
                            // all five attempts fail.
                            if (TWIErr_R(ReadCmd[rtn]) != ErrCode_R.OK)
                            {   //error code check
                                Thread.Sleep(10);
                            }
                            else
                            {
                                data = ReadCmd[1];
                                // Pauses 1 ms after a good read before returning.
                                Thread.Sleep(1);
                                bReturn = true;
                                break;
                            }
                        }

                        k++;
                    }

                    if (bReturn) SetUSBStatus(Configure.Text.StatusBar.USB_Connected);
                    else SetUSBStatus(Configure.Text.StatusBar.USB_Connected_TargetERROR);
                }
            }
            finally
            {
            }

            return bReturn;
        }

        /// <summary>
        /// Reads two bytes from cmd in one request with read length 2, using the same status-index
        /// rule as ReadSingleByte. The bytes arrive in ReadCmd[1] and ReadCmd[2] and are stored
        /// swapped, so the first received byte ends up in data[1]. data needs at least two bytes,
        /// is cleared first, and no lock is taken.
        /// </summary>
        public override bool ReadDualByte(byte cmd, ref byte[] data)
        {
            bool bReturn = false;
            try
            {
                Array.Clear(data, 0, data.Length);
                bReturn = true;

                //Read Operation
                if (bReturn)
                {
                    bReturn = false;
                    int k = 0;
                    while (k < 5)
                    {
                        byte[] WriteCmd = new byte[8];
                        Array.Clear(WriteCmd, 0, WriteCmd.Length);

                        byte[] ReadCmd = new byte[8];
                        Array.Clear(ReadCmd, 0, ReadCmd.Length);

                        WriteCmd[0] = 1;  //mode
                        WriteCmd[1] = TWIADR_R;  //addr;
                        WriteCmd[2] = cmd; //cmdcode;
                        WriteCmd[3] = 0;
                        WriteCmd[4] = 0;
                        WriteCmd[5] = 0;
                        WriteCmd[6] = 2; //readlen;
                        WriteCmd[7] = 2;// cmdlen;

                        // ReadLength 3 covers two data bytes plus the status byte.
                        if (!Hid_ReadOperation(8, WriteCmd, 3, ref ReadCmd))
                        {
                            Thread.Sleep(10);
                        }
                        else
                        {
                            byte rtn = ReadCmd[0];

                            if (TWIErr_R(ReadCmd[rtn]) != ErrCode_R.OK)
                            {   //error code check
                                Thread.Sleep(10);
                            }
                            else
                            {
                                data[0] = ReadCmd[2];
                                data[1] = ReadCmd[1];

                                bReturn = true;
                                break;
                            }
                        }

                        k++;
                    }

                    if (bReturn) SetUSBStatus(Configure.Text.StatusBar.USB_Connected);
                    else SetUSBStatus(Configure.Text.StatusBar.USB_Connected_TargetERROR);
                }
            }
            finally
            {
            }

            return bReturn;
        }

        /// <summary>
        /// Reads n = data.Length bytes starting at cmd in one TWI transaction under Monitor_HID.
        /// The payload comes back in ReadCmd[1..n] with the status right after it at ReadCmd[n+1];
        /// on OK the payload is copied into data, otherwise the request is retried up to five
        /// times. data is cleared both before and after the lock is taken, so it is zero even when
        /// the lock times out.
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
                    Array.Clear(data, 0, data.Length);
                    bReturn = true;

                    //Read Operation
                    if (bReturn)
                    {
                        bReturn = false;
                        int k = 0;
                        while (k < 5)
                        {
                            byte[] WriteCmd = new byte[8];
                            Array.Clear(WriteCmd, 0, WriteCmd.Length);

                            // Payload and status must both fit in this 48-byte buffer, which
                            // indexes 1 to n+1, so n can be at most 46.
                            byte[] ReadCmd = new byte[48];
                            Array.Clear(ReadCmd, 0, ReadCmd.Length);

                            WriteCmd[0] = 1;  //mode
                            WriteCmd[1] = TWIADR_R;  //addr;
                            WriteCmd[2] = cmd; //cmdcode;
                            WriteCmd[3] = 0;
                            // The read length is data.Length truncated to a byte; for n = 32 the
                            // request asks for 33 bytes and the status is checked at ReadCmd[33].
                            WriteCmd[6] = (byte)(data.Length); //write byte
                            WriteCmd[7] = 2;
                            if (!Hid_ReadOperation(8, WriteCmd, (byte)(WriteCmd[6] + 1), ref ReadCmd))
                            {
                                Thread.Sleep(TimeSpan.FromMilliseconds(10));
                            }
                            else
                            {
                                byte rtn = (byte)(data.Length);

                                if (TWIErr_R(ReadCmd[rtn + 1]) != ErrCode_R.OK)
                                {   //error code check
                                    Thread.Sleep(TimeSpan.FromMilliseconds(10));
                                }
                                else
                                {
                                    // The copy starts at ReadCmd[1], so the first reply byte never
                                    // reaches data.
                                    Array.Copy(ReadCmd, 1, data, 0, data.Length);

                                    bReturn = true;
                                    break;
                                }
                            }

                            k++;
                        }

                        if (bReturn) SetUSBStatus(Configure.Text.StatusBar.USB_Connected);
                        else SetUSBStatus(Configure.Text.StatusBar.USB_Connected_TargetERROR);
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
        /// Uses the same request, status rule and retries as ReadMultiByte_CmdInc, but the exchange
        /// goes through Hid_ReadOperationFU instead of Hid_ReadOperation.
        /// </summary>
        public override bool ReadMultiByte_CmdIncFU(byte cmd, ref byte[] data)
        {
            Array.Clear(data, 0, data.Length);

            lockTaken = false;
            System.Threading.Monitor.TryEnter(Monitor_HID, lock_HIDtimeout, ref lockTaken);

            bool bReturn = false;

            if (lockTaken)
            {
                try
                {
                    Array.Clear(data, 0, data.Length);
                    bReturn = true;

                    //Read Operation
                    if (bReturn)
                    {
                        bReturn = false;
                        int k = 0;
                        while (k < 5)
                        {
                            byte[] WriteCmd = new byte[8];
                            Array.Clear(WriteCmd, 0, WriteCmd.Length);

                            byte[] ReadCmd = new byte[48];
                            Array.Clear(ReadCmd, 0, ReadCmd.Length);

                            WriteCmd[0] = 1;  //mode
                            WriteCmd[1] = TWIADR_R;  //addr;
                            WriteCmd[2] = cmd; //cmdcode;
                            WriteCmd[3] = 0;
                            WriteCmd[6] = (byte)(data.Length); //write byte
                            WriteCmd[7] = 2;
                            if (!Hid_ReadOperationFU(8, WriteCmd, (byte)(WriteCmd[6] + 1), ref ReadCmd))
                            {
                                Thread.Sleep(TimeSpan.FromMilliseconds(10));
                            }
                            else
                            {
                                byte rtn = (byte)(data.Length);

                                if (TWIErr_R(ReadCmd[rtn + 1]) != ErrCode_R.OK)
                                {   //error code check
                                    Thread.Sleep(TimeSpan.FromMilliseconds(10));
                                }
                                else
                                {
                                    Array.Copy(ReadCmd, 1, data, 0, data.Length);

                                    bReturn = true;
                                    break;
                                }
                            }

                            k++;
                        }

                        if (bReturn) SetUSBStatus(Configure.Text.StatusBar.USB_Connected);
                        else SetUSBStatus(Configure.Text.StatusBar.USB_Connected_TargetERROR);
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
        /// Delegates to ReadMultiByte_CmdInc, so both read forms send the identical block request
        /// starting at cmd.
        /// </summary>
        public override bool ReadMultiByte_NoInc(byte cmd, ref byte[] data)
        {
            return ReadMultiByte_CmdInc(cmd, ref data);
        }

        /// <summary>
        /// Sends a command of up to 12 bytes and reads back a block in one mode-2 transaction,
        /// using a 16-byte request report. The read length is data.Length capped at 32 and the
        /// status sits right after the payload; on OK that many bytes are copied into data, and
        /// anything past 32 stays 0.
        /// </summary>
        public override bool WriteMultiReadMulti(byte[] cmd, ref byte[] data)
        {
            Array.Clear(data, 0, data.Length);

            lockTaken = false;
            System.Threading.Monitor.TryEnter(Monitor_HID, lock_HIDtimeout, ref lockTaken);

            bool bReturn = false;

            if (lockTaken)
            {
                try
                {
                    Array.Clear(data, 0, data.Length);

                    // A longer command would run past bytes 2 to 13 of the request. Returning here
                    // still releases the monitor through finally, and it reports false without
                    // touching the status bar.
                    if (cmd.Length > 12) return false;

                    bReturn = true;

                    //Read Operation
                    if (bReturn)
                    {
                        bReturn = false;
                        int k = 0;
                        while (k < 5)
                        {
                            byte[] WriteCmd = new byte[16];
                            Array.Clear(WriteCmd, 0, WriteCmd.Length);

                            byte[] ReadCmd = new byte[48];
                            Array.Clear(ReadCmd, 0, ReadCmd.Length);

                            WriteCmd[0] = 2;  //mode
                            WriteCmd[1] = TWIADR_R;  //addr;
                            Array.Copy(cmd, 0, WriteCmd, 2, cmd.Length);
                            // For example, a 40-byte data array asks for 32 bytes, so ReadLength
                            // is 33, the status is read from ReadCmd[33], and data[32..39] stay 0.
                            WriteCmd[14] = (byte)(data.Length);

                            if (WriteCmd[14] > 32) WriteCmd[14] = 32;

                            // The command length counts the slave address byte plus the command
                            // bytes, so a 3-byte cmd gives 4.
                            WriteCmd[15] = (byte)(cmd.Length + 1);
                            if (!Hid_ReadOperation(16, WriteCmd, (byte)(WriteCmd[14] + 1), ref ReadCmd))
                            {
                                Thread.Sleep(10);
                            }
                            else
                            {
                                // Uses the capped length, so the status index and the copy size
                                // follow the request that was actually sent.
                                byte rtn = WriteCmd[14];

                                if (TWIErr_R(ReadCmd[rtn + 1]) != ErrCode_R.OK)
                                {   //error code check
                                    Thread.Sleep(10);
                                }
                                else
                                {
                                    Array.Copy(ReadCmd, 1, data, 0, rtn);

                                    Thread.Sleep(1);

                                    bReturn = true;
                                    break;
                                }
                            }

                            k++;
                        }

                        if (bReturn) SetUSBStatus(Configure.Text.StatusBar.USB_Connected);
                        else SetUSBStatus(Configure.Text.StatusBar.USB_Connected_TargetERROR);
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
        /// Writes one byte: a report carrying address TWIADR_W, the register and the value (command
        /// length 3) goes through Hid_WriteDataReadStatus, and the status in ReadCmd[1] is decoded
        /// with TWIErr_W. There are up to five attempts, and only an OK status ends the loop with
        /// success.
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
                    bReturn = true;

                    //Write Operation
                    if (bReturn)
                    {
                        bReturn = false;
                        int k = 0;
                        while (k < 5)
                        {
                            byte[] WriteCmd = new byte[8];
                            Array.Clear(WriteCmd, 0, WriteCmd.Length);

                            byte[] ReadCmd = new byte[8];
                            Array.Clear(ReadCmd, 0, ReadCmd.Length);

                            // bNACK is reset at the start of each attempt, so after five failures
                            // it reflects only the last one: true when that status was
                            // SlaveNack_Command, false for any other error or a transport failure.
                            bNACK = false;

                            WriteCmd[0] = 1;  //mode
                            WriteCmd[1] = TWIADR_W;  //addr;
                            WriteCmd[2] = cmd; //cmdcode;
                            WriteCmd[3] = data; //writebyte;
                            WriteCmd[6] = 0; //writelen
                            WriteCmd[7] = 3;//cmdlen

                            if (!Hid_WriteDataReadStatus(8, ref WriteCmd, ref ReadCmd))
                            {
                                Thread.Sleep(10);
                            }
                            else
                            {
                                ErrCode_W rtn = TWIErr_W(ReadCmd[1]);
                                if (rtn == ErrCode_W.OK)
                                {
                                    bReturn = true;
                                    bNACK = false;

                                    break;
                                }
                                else
                                {
                                    if (rtn == ErrCode_W.SlaveNack_Command) bNACK = true;

                                    Thread.Sleep(10);
                                }
                            }

                            k++;
                        }

                        if (bReturn) SetUSBStatus(Configure.Text.StatusBar.USB_Connected);
                        else SetUSBStatus(Configure.Text.StatusBar.USB_Connected_TargetERROR);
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
        /// Writes two bytes to cmd in one transaction with command length 4, sending data[1] before
        /// data[0]; this matches ReadDualByte, which puts the first received byte in data[1].
        /// Retries, status and bNACK are handled as in WriteSingleByte.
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
                    bReturn = true;

                    //Write Operation
                    if (bReturn)
                    {
                        bReturn = false;
                        int k = 0;
                        while (k < 5)
                        {
                            byte[] WriteCmd = new byte[8];
                            Array.Clear(WriteCmd, 0, WriteCmd.Length);

                            byte[] ReadCmd = new byte[8];
                            Array.Clear(ReadCmd, 0, ReadCmd.Length);

                            bNACK = false;

                            WriteCmd[0] = 1;  //mode
                            WriteCmd[1] = TWIADR_W;  //addr;
                            WriteCmd[2] = cmd; //cmdcode;
                            WriteCmd[3] = data[1]; //writebyte;
                            WriteCmd[4] = data[0]; //writebyte;
                            WriteCmd[6] = 0; //writelen
                            WriteCmd[7] = 4;//cmdlen

                            if (!Hid_WriteDataReadStatus(8, ref WriteCmd, ref ReadCmd))
                            {
                                Thread.Sleep(10);
                            }
                            else
                            {
                                ErrCode_W rtn = TWIErr_W(ReadCmd[1]);
                                if (rtn == ErrCode_W.OK)
                                {
                                    bReturn = true;
                                    bNACK = false;

                                    break;
                                }
                                else
                                {
                                    if (rtn == ErrCode_W.SlaveNack_Command) bNACK = true;

                                    Thread.Sleep(10);
                                }
                            }

                            k++;
                        }

                        if (bReturn) SetUSBStatus(Configure.Text.StatusBar.USB_Connected);
                        else SetUSBStatus(Configure.Text.StatusBar.USB_Connected_TargetERROR);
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
        /// Writes a block to cmd in three steps per attempt: a header report giving the length, the
        /// data itself through Hid_WriteData, then, after 20 ms, a status read whose ReadCmd[1] is
        /// decoded with TWIErr_W. There are up to five attempts under Monitor_HID; bNACK is not
        /// reset per attempt here, so it changes only when a status is decoded.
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
                    bReturn = true;

                    //Write Operation
                    if (bReturn)
                    {
                        bReturn = false;
                        int k = 0;
                        while (k < 5)
                        {
                            byte[] WriteCmd = new byte[8];
                            Array.Clear(WriteCmd, 0, WriteCmd.Length);

                            byte[] ReadCmd = new byte[48];
                            Array.Clear(ReadCmd, 0, ReadCmd.Length);

                            // data.Length is truncated to a byte, and the copy into the 48-byte
                            // buffer below throws ArgumentException when this length is above 48.
                            byte DataLen = (byte)(data.Length);

                            WriteCmd[0] = 1;  //mode
                            WriteCmd[1] = TWIADR_W;  //addr;
                            WriteCmd[2] = cmd; //cmdcode;
                            WriteCmd[6] = DataLen; //writed byte
                            WriteCmd[7] = 2; //cmdlen;

                            if (!Hid_WriteOperation(8, WriteCmd))
                            {
                                Thread.Sleep(10);
                            }
                            else
                            {
                                // The data is staged in ReadCmd, and the same buffer is then
                                // passed to Hid_ReadStatus to receive the status.
                                Array.Copy(data, 0, ReadCmd, 0, DataLen);
                                if (!Hid_WriteData(DataLen, ReadCmd))
                                {
                                    Thread.Sleep(10);
                                }
                                else
                                {
                                    //wait some time to write flash
                                    Thread.Sleep(20);
                                    // The status request follows a fixed 20 ms wait after the data
                                    // is sent.
                                    if (!Hid_ReadStatus(ref ReadCmd))
                                    {
                                        Thread.Sleep(10);
                                    }
                                    else
                                    {
                                        ErrCode_W rtn = TWIErr_W(ReadCmd[1]);
                                        if (rtn == ErrCode_W.OK)
                                        {
                                            bReturn = true;
                                            bNACK = false;
                                            break;
                                        }
                                        else
                                        {
                                            if (rtn == ErrCode_W.SlaveNack_Command) bNACK = true;

                                            Thread.Sleep(10);
                                        }
                                    }
                                }
                            }

                            k++;
                        }

                        if (bReturn) SetUSBStatus(Configure.Text.StatusBar.USB_Connected);
                        else SetUSBStatus(Configure.Text.StatusBar.USB_Connected_TargetERROR);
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
        /// Writes up to 41 bytes starting at cmd in one transaction: a header report with the
        /// length, the data through Hid_WriteData, then an immediate status read with no 20 ms
        /// pause, unlike WriteMultiByte_NoInc. Retries and bNACK are handled as in that method.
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
                    //Write Operation
                    bReturn = true;
                    // Computed once before the retry loop; bytes beyond 41 are dropped, so a
                    // 50-byte array sends only data[0..40].
                    byte DataLen = (byte)Math.Min(41, data.Length);
                    if (bReturn)
                    {
                        bReturn = false;
                        int k = 0;
                        while (k < 5)
                        {
                            byte[] WriteCmd = new byte[8];
                            Array.Clear(WriteCmd, 0, WriteCmd.Length);

                            byte[] ReadCmd = new byte[8];
                            Array.Clear(ReadCmd, 0, ReadCmd.Length);

                            WriteCmd[0] = 1;  //mode
                            WriteCmd[1] = TWIADR_W;  //addr;
                            WriteCmd[2] = cmd; //cmdcode;
                            WriteCmd[6] = DataLen; //writed byte
                            WriteCmd[7] = 2; //cmdlen;

                            if (!Hid_WriteOperation(8, WriteCmd))
                            {
                                Thread.Sleep(10);
                            }
                            else if (!Hid_WriteData(DataLen, data))
                            {
                                Thread.Sleep(10);
                            }
                            else if (!Hid_ReadStatus(ref ReadCmd))
                            {
                                Thread.Sleep(10);
                            }
                            else
                            {
                                ErrCode_W rtn = TWIErr_W(ReadCmd[1]);
                                if (rtn == ErrCode_W.OK)
                                {
                                    bReturn = true;
                                    bNACK = false;
                                    break;
                                }
                                else
                                {
                                    if (rtn == ErrCode_W.SlaveNack_Command) bNACK = true;

                                    Thread.Sleep(10);
                                }
                            }

                            k++;
                        }

                        if (bReturn) SetUSBStatus(Configure.Text.StatusBar.USB_Connected);
                        else SetUSBStatus(Configure.Text.StatusBar.USB_Connected_TargetERROR);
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
        /// The body is identical to WriteMultiByte_CmdInc, including its Hid_WriteOperation and
        /// Hid_WriteData calls, so it performs the same transaction.
        /// </summary>
        public override bool WriteMultiByte_CmdIncFU(byte cmd, byte[] data)
        {
            lockTaken = false;
            System.Threading.Monitor.TryEnter(Monitor_HID, lock_HIDtimeout, ref lockTaken);

            bool bReturn = false;

            if (lockTaken)
            {
                try
                {
                    //Write Operation
                    bReturn = true;
                    byte DataLen = (byte)Math.Min(41, data.Length);
                    if (bReturn)
                    {
                        bReturn = false;
                        int k = 0;
                        while (k < 5)
                        {
                            byte[] WriteCmd = new byte[8];
                            Array.Clear(WriteCmd, 0, WriteCmd.Length);

                            byte[] ReadCmd = new byte[8];
                            Array.Clear(ReadCmd, 0, ReadCmd.Length);

                            WriteCmd[0] = 1;  //mode
                            WriteCmd[1] = TWIADR_W;  //addr;
                            WriteCmd[2] = cmd; //cmdcode;
                            WriteCmd[6] = DataLen; //writed byte
                            WriteCmd[7] = 2; //cmdlen;

                            if (!Hid_WriteOperation(8, WriteCmd))
                            {
                                Thread.Sleep(10);
                            }
                            else if (!Hid_WriteData(DataLen, data))
                            {
                                Thread.Sleep(10);
                            }
                            else if (!Hid_ReadStatus(ref ReadCmd))
                            {
                                Thread.Sleep(10);
                            }
                            else
                            {
                                ErrCode_W rtn = TWIErr_W(ReadCmd[1]);
                                if (rtn == ErrCode_W.OK)
                                {
                                    bReturn = true;
                                    bNACK = false;
                                    break;
                                }
                                else
                                {
                                    if (rtn == ErrCode_W.SlaveNack_Command) bNACK = true;

                                    Thread.Sleep(10);
                                }
                            }

                            k++;
                        }

                        if (bReturn) SetUSBStatus(Configure.Text.StatusBar.USB_Connected);
                        else SetUSBStatus(Configure.Text.StatusBar.USB_Connected_TargetERROR);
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
        /// Sends the special block write to WriteMultiByte_NoInc, including its 20 ms wait before
        /// the status read.
        /// </summary>
        public override bool WriteMultiByte_Speical(byte cmd, byte[] data)
        {
            return WriteMultiByte_NoInc(cmd, data);
        }

        /// <summary>
        /// Sends a setup report with ID 9 carrying the fast-mode flag in byte 3, then a one-byte
        /// query with ID 10, and counts the link as up when the reply byte temp3[1] is 0. It runs
        /// without any lock, records the result in IsLinked and sets the status bar to disconnected
        /// on failure.
        /// </summary>
        public override bool LinkDrive()
        {
            if (IsLinked) return true;

            bool bReturn = false;
            byte[] temp2 = new byte[8];
            byte[] temp3 = new byte[8];

            temp2[0] = 9;
            temp2[1] = 254;
            temp2[2] = 0;
            temp2[3] = (byte)(isFastMode ? 1 : 0);
            temp2[6] = 0;
            temp2[7] = 03;

            if (Hid_WriteOperation(8, temp2))
            {
                Thread.Sleep(1);
                // The query reuses temp2, so bytes 3 to 7 still hold the setup values, including
                // the fast-mode flag and the 3 in byte 7.
                temp2[0] = 10;
                temp2[1] = 255;
                temp2[2] = 3;
                if (Hid_ReadOperation(8, temp2, 1, ref temp3))
                {
                    if (temp3[1] != 0)
                    {
                        bReturn = false;
                    }
                    else
                    {
                        bReturn = true;
                    }
                }
            }
            if (!bReturn)
            {
                SetUSBStatus(Configure.Text.StatusBar.USB_Disconnected);
            }

            // The result is stored even on failure, so a later call tries again; after a success,
            // every further call returns true at once.
            IsLinked = bReturn;
            return bReturn; ;
        }
    }
}
