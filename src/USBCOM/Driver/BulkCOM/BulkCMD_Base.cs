/*
 * Defines the byte codes for the USB bulk protocol: firmware, SPI flash and hub bus operations.
 * Also provides a factory that turns a BulkCMDType into a concrete hub command object bound to a
 * sub-channel. GetCOMStatus builds a ReadStatus command through that factory and runs it on the
 * same sub-channel. It succeeds only when both the invoke and the command's error code report
 * success.
 */
using Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM.Bulk_Command;
using System;

namespace Fennovel.BP.SmartBattery.USBCOM.Driver.BulkCOM
{
    internal class BulkCMD_Base : Bulk_Driver
    {
        const byte BaseCMD = 0xCB;
        public const byte USBCOM_BasicCMD = BaseCMD;
        public const byte USBCOM_READFWVER = 0x80;
        public const byte USBCOM_READBOOTVER = 0x81;
        public const byte USBCOM_FWERASE = 0x82;
        public const byte USBCOM_FWPROGRAM = 0x83;
        public const byte USBCOM_FWREAD = 0x84;
        public const byte USBCOM_DONE = 0x85;
        public const byte USBCOM_SPIREADVER = 0xC0;
        public const byte USBCOM_SPIERASE = 0xC1;
        public const byte USBCOM_SPIPROGRAM = 0xC2;
        public const byte USBCOM_SPIREAD = 0xC3;
        public const byte USBCOM_SPIDONE = 0xC4;
        //USB HUB总线判断常量
        public const byte USB_HUB_READSTATUS = 0x10;   //读USB HUB状态
        public const byte USB_HUB_SETMODBUS = 0x11;    //设置SDQ的通信方式
        public const byte USB_HUB_COMWRITE = 0x12;     //启动调试器通信方式写字
        public const byte USB_HUB_COMWRITEBUF = 0x13;  //缓冲器写
        public const byte USB_HUB_COMREAD = 0x14;      //启动调试器通信方式读字
        public const byte USB_HUB_COMREADBUF = 0x15;   //缓冲器读
        public const byte USB_HUB_READBUF = 0x16;      //读数据缓冲器

        public BulkCMD_Base(byte SubChannel) : base(SubChannel)
        {
            // The high byte 0xCB equals BaseCMD, and the low byte starts at zero.
            m_cmd = 0xCB00;//default command type.
        }

        /// <summary>
        /// Virtual, so derived command classes can override it; the base returns 0x00.
        /// </summary>
        public virtual byte getBulkCMD()
        {
            return 0x00;//define for bulk base command.
        }

        public static BulkCMD_Base Create(BulkCMDType cmd)
        {
            return Create(0, cmd);
        }

        /// <summary>
        /// SubChan is truncated to a byte for the command object, so 257 becomes 1.
        /// </summary>
        public static BulkCMD_Base Create(int SubChan, BulkCMDType cmd)
        {
            byte b = (byte)SubChan;
            switch (cmd)
            {
                case BulkCMDType.ReadStatus:
                    return new BulkCMD_Hub_ReadStatus(b);
                case BulkCMDType.SetModbus:
                    return new BulkCMD_Hub_Configure(b);
                case BulkCMDType.ReadSpoolerBuf:
                    return new BulkCMD_Hub_Buffer(b);
                case BulkCMDType.ReadByte:
                    return new BulkCMD_HUB_ReadByte(b);
                case BulkCMDType.ReadWord:
                    return new BulkCMD_HUB_ReadWord(b);
                case BulkCMDType.ReadBufInc:
                    return new BulkCMD_HUB_ReadBufIncADR(b);
                case BulkCMDType.ReadBufNoInc:
                    return new BulkCMD_HUB_ReadBufNoADR(b);
                case BulkCMDType.ReadBufIncNoCMD:
                    return new BulkCMD_HUB_ReadBufIncADRNoCMD(b);
                case BulkCMDType.ReadBufNoIncNoCMD:
                    return new BulkCMD_HUB_ReadBufNoADRNoCMD(b);
                case BulkCMDType.WriteByte:
                    return new BulkCMD_HUB_WriteByte(b);
                case BulkCMDType.WriteWord:
                    return new BulkCMD_HUB_WriteWord(b);
                case BulkCMDType.WriteBufInc:
                    return new BulkCMD_HUB_WriteBufIncADR(b);
                case BulkCMDType.WriteBufNoInc:
                    return new BulkCMD_HUB_WriteBufNOADR(b);
            }
            // Any BulkCMDType not listed above yields null, so callers must check the result
            // before use.
            return null;
        }

        public static bool GetCOMStatus(int subindex, out bool status)
        {
            // The 32-byte buffer goes by ref, so the invoke may fill or replace it.
            byte[] buf = new byte[32];
            bool result = GetCOMStatus(subindex, ref buf);
            // The status is set to false first so it has a defined value when the command fails.
            status = false;
            if (result)
            {
                // Bytes 2 to 5 are read as one UInt32 in the machine's byte order. On a
                // little-endian machine, 01 00 00 00 gives 1, so the status is true; any other
                // value gives false.
                status = BitConverter.ToUInt32(buf, 2) == 1;
            }
            return result;
        }
        public static bool GetCOMStatus(int subindex, ref byte[] buf)
        {
            bool b = false;
            BulkCMD_Base bCmd = Create(subindex, BulkCMDType.ReadStatus);
            // The channel is passed as a ushort here, while Create narrowed the same index to a
            // byte.
            b = bCmd.StartInvoke((ushort)subindex, ref buf);//HUB 通道.
            // A true return with a nonzero error code still counts as failure.
            if (b && bCmd.GetErrorCode() == 0)
                b = true;
            else
                b = false;
            return b;
        }
    }
}
