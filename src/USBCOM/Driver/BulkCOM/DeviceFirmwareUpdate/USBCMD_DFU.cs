/*
 * Builds the vendor bulk commands for a device firmware update: reading the firmware and boot
 * versions, erasing, programming and reading back flash, and finishing. Callers get a command
 * object from USBCMD_DFU.Create and call the StartInvoke overload that matches it. Each
 * StartInvoke runs the same inherited sequence: PrepareCmd, then patch any big-endian address into
 * m_cmdBuffer[2..5] and copy any 64-byte payload into m_dataBuffer, then StartInvoke1(true).
 * Results come back through m_dataBuffer and are copied into public fields or into the caller's
 * array. The STM32 address constants give callers the flash layout that these addresses are built
 * from.
 */
using Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM;
using System;

namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM.DeviceFirmwareUpdate
{
    /// <summary>
    /// Each subclass ORs its own sub-command code (0x80 to 0x85) into the inherited m_cmd in its
    /// constructor, and picks the block type and transfer direction the inherited transfer uses.
    /// </summary>
    internal class USBCMD_DFU : BulkCMD_Base
    {
        private const byte BaseCMD = 0xCB;

        /// <summary>
        /// STM32FlashOffset + STM32AppOffset = 0x08000000 + 0x00008000 = 0x08008000, the same value
        /// as Mass_Base.AppStartAddress.
        /// </summary>
        public const uint STM32FlashOffset = 0x08000000;
        public const uint STM32AppOffset = 0x00008000;

        public const uint STM32AFIStartAddr = 0x08075800;
        /// <summary>
        /// 2 * 1024 = 2048 bytes, so this region runs from 0x08075800 up to, but not including,
        /// 0x08076000.
        /// </summary>
        public const uint STM32AFILen = 2 * 1024;

        public const uint STM32_C51ISPAddr = 0x0806D000;

        public USBCMD_DFU():base(0){}

        /// <summary>
        /// Maps each supported BulkDFUCMD value to a new instance of its subclass, so every call
        /// returns a fresh object with its own buffers. Any other enum value throws
        /// InvalidOperationException instead of returning null.
        /// </summary>
        public static USBCMD_DFU Create(BulkDFUCMD cmdType)
        {
            switch (cmdType)
            {
                case BulkDFUCMD.ReadFWVer:return new USBDFU_ReadFWVer();
                case BulkDFUCMD.ReadBootVer: return new USBDFU_ReadBootVer();
                case BulkDFUCMD.FWErase: return new USBDFU_FWErase();
                case BulkDFUCMD.FWProgram: return new USBDFU_FWProgram();
                case BulkDFUCMD.FWRead: return new USBDFU_FWRead();
                case BulkDFUCMD.Done: return new USBDFU_Done();
                default:
                    throw new InvalidOperationException("This BulkDFUCMD " + cmdType.ToString() + " ain't supported!");
            }
        }

        /// <summary>
        /// Each overload throws unless a subclass overrides it. Calling a shape a command does not
        /// support fails at once. For example, USBDFU_FWErase overrides only StartInvoke(uint), so
        /// calling StartInvoke() on it throws.
        /// </summary>
        public virtual bool StartInvoke()
        {
            throw new InvalidOperationException("StartInvoke(): the caller ain't override this function!");
        }
        public virtual bool StartInvoke(UInt32 address)
        {
            throw new InvalidOperationException("StartInvoke(UInt32 address): the caller ain't override this function!");
        }
        public virtual bool StartInvoke(UInt32 address, byte[] DataIn, UInt32 Index)
        {
            throw new InvalidOperationException("StartInvoke(UInt32 address, byte[] DataIn, UInt32 Index): the caller ain't override this function!");
        }
        public virtual bool StartInvoke(UInt32 address, ref byte[] DataIn, UInt32 Index)
        {
            throw new InvalidOperationException("StartInvoke(UInt32 address, ref byte[] DataIn, UInt32 Index): the caller ain't override this function!");
        }
    }

    internal class USBDFU_ReadFWVer : USBCMD_DFU
    {
        private UInt16 FWVer = 0xFF_FF;
        public UInt16 FirmwareVersion { get { return FWVer; } }
        public USBDFU_ReadFWVer()
        {
            m_cmd |= 0x80;
            m_BlockType = Bulk_Driver.USBBlockType.USBCMD_TYPE_OUT16;
            m_DirectIn = Bulk_Driver.DirectInOut.DirectIn;
        }

        public override bool StartInvoke()
        {
            PrepareCmd();
            bool ret = StartInvoke1(true);
            // Success is judged by GetErrorCode() rather than by ret. The version is read
            // big-endian from data bytes 1 and 2: [1]=0x01 and [2]=0x23 give 0x0123. On any error
            // the field is reset to 0xFFFF, so a stale value from an earlier call never survives.
            if(GetErrorCode()==0) FWVer = (UInt16)(m_dataBuffer[1] << 8 | m_dataBuffer[2]);
            else FWVer = 0xFF_FF;
            return ret;
        }

    }

    internal class USBDFU_ReadBootVer: USBCMD_DFU
    {
        public UInt16 BootVer = 0xFF_FF;
        public USBDFU_ReadBootVer()
        {
            m_cmd |= 0x81;
            m_BlockType = Bulk_Driver.USBBlockType.USBCMD_TYPE_OUT16;
            m_DirectIn = Bulk_Driver.DirectInOut.DirectIn;
        }

        public override bool StartInvoke()
        {
            PrepareCmd();
            bool bRet = StartInvoke1(true);
            // Parsed the same way as the firmware version: big-endian from m_dataBuffer[1..2], and
            // 0xFFFF whenever the error code is non-zero.
            if (GetErrorCode() == 0) BootVer = (UInt16)(m_dataBuffer[1] << 8 | m_dataBuffer[2]);
            else  BootVer = 0xFF_FF;
            return bRet;
        }
    }

    internal class USBDFU_FWErase : USBCMD_DFU
    {
        public USBDFU_FWErase()
        {
            m_cmd |= 0x82;
            m_BlockType = Bulk_Driver.USBBlockType.USBCMD_TYPE_OUT16;
            m_DirectIn = Bulk_Driver.DirectInOut.DirectIn;
        }

        public override bool StartInvoke(uint address)
        {
            PrepareCmd();
            // Packs the address big-endian into command bytes 2 to 5: 0x08008000 becomes 08 00 80
            // 00. These bytes must be written after PrepareCmd so that it cannot overwrite them.
            m_cmdBuffer[2] = (byte)(address >> 24);
            m_cmdBuffer[3] = (byte)(address >> 16);
            m_cmdBuffer[4] = (byte)(address >> 8);
            m_cmdBuffer[5] = (byte)(address & 0xFF);
            bool ret = StartInvoke1(true);
            return ret;
        }
    }

    internal class USBDFU_FWProgram : USBCMD_DFU
    {
        public byte[] DataOut ;
        public USBDFU_FWProgram()
        {
            m_cmd |= 0x83;
            m_BlockType = Bulk_Driver.USBBlockType.USBCMD_TYPE_IN64;
            m_DirectIn = Bulk_Driver.DirectInOut.DirectOut;

            DataOut = new byte[64];
        }

        public override bool StartInvoke(uint address, byte[] DataIn, uint Index)
        {
            PrepareCmd();
            m_cmdBuffer[2] = (byte)(address >> 24);
            m_cmdBuffer[3] = (byte)(address >> 16);
            m_cmdBuffer[4] = (byte)(address >> 8);
            m_cmdBuffer[5] = (byte)(address & 0xFF);
            // Clearing first means that if m_dataBuffer is longer than 64 bytes, everything after
            // the copied block is sent as zero rather than left over from an earlier call.
            Array.Clear(m_dataBuffer, 0, m_dataBuffer.Length);
            // Sends exactly the 64 bytes from DataIn[Index] to DataIn[Index+63]. DataIn must hold
            // at least Index + 64 bytes or Array.Copy throws. DataOut keeps a copy of the block
            // that was sent.
            Array.Copy(DataIn, Index, m_dataBuffer, 0, 64);
            Array.Copy(DataIn, Index, DataOut, 0, 64);

            bool ret = StartInvoke1(true);
            return ret;
        }
    }


    internal class USBDFU_FWRead : USBCMD_DFU
    {
        public byte[] DataOut;
        public USBDFU_FWRead()
        {
            m_cmd |= 0x84;
            m_BlockType = Bulk_Driver.USBBlockType.USBCMD_TYPE_OUT64;
            m_DirectIn = Bulk_Driver.DirectInOut.DirectIn;

            DataOut = new byte[64];
        }

        public override bool StartInvoke(uint address, ref byte[] DataIn, uint Index)
        {
            PrepareCmd();
            m_cmdBuffer[2] = (byte)(address >> 24);
            m_cmdBuffer[3] = (byte)(address >> 16);
            m_cmdBuffer[4] = (byte)(address >> 8);
            m_cmdBuffer[5] = (byte)(address & 0xFF);

            // The target window in DataIn and all of DataOut are zeroed before the transfer. If
            // the read fails, the caller sees zeros there instead of old data. Index + 64 must lie
            // within DataIn or Array.Clear throws.
            Array.Clear(DataIn, (int)Index, 64);
            Array.Clear(DataOut, 0, DataOut.Length);
            bool ret = StartInvoke1(true);
            // Data is copied out only when StartInvoke1 reports success, so a failed read leaves
            // the zeroed window in place.
            if (ret)
            { 
                Array.Copy(m_dataBuffer, 0, DataIn, Index, 64);
                Array.Copy(m_dataBuffer, 0, DataOut, 0, 64);
            }
            return ret;
        }
    }

    internal class USBDFU_Done : USBCMD_DFU
    {
        public USBDFU_Done()
        {
            // Sends sub-command 0x85 with no address or payload. Only the result of StartInvoke1
            // is returned.
            m_cmd |= 0x85;
            m_BlockType = Bulk_Driver.USBBlockType.USBCMD_TYPE_OUT16;
            m_DirectIn = Bulk_Driver.DirectInOut.DirectIn;
        }

        public override bool StartInvoke()
        {
            PrepareCmd();
            bool ret = StartInvoke1(true);
            return ret;
        }
    }

}
