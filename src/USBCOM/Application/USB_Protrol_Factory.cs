/*
 * Turns protocol codes from the 002 and 40z50 enums into protocol objects typed by the interface
 * each caller needs. Some methods switch on the code directly, returning null for NULL and
 * throwing for any code their switch does not list. The SBS and flash methods hand the code on to
 * USB_Read or USB_Write unchanged. Wrapper classes such as USB_Flash obtain their protocols from
 * here.
 */
using System;
using Fennovel.BP.SmartBattery.USBCOM.Protrol;

namespace Fennovel.BP.SmartBattery.USBCOM.Application
{
    public class USB_Protrol_Factory
    {
        /// <summary>
        /// Only ReadMultiByte builds a reader. Any other non-NULL code, including codes that the
        /// control reader accepts, falls out of the switch to the exception.
        /// </summary>
        public static IRead_WriteU16_ReadBuf Create_ReadBlock(USBR_002 type)
        {
            switch (type)
            {
                case USBR_002.NULL: return null;
                case USBR_002.ReadMultiByte: return new Protrol002_ReadMultiByte();
            }

            throw new Exception($"Wrong 002 Read Code: {type}");
        }
        //------------------------------------------------------------------------------------
        public static IRead_WriteU16_ReadBuf Create_SBS_Read(USBR_002 type)
        {
            return USB_Read.Create_IRead_WriteU16_ReadBuf(type);
        }
        /// <summary>
        /// Three status and control codes map to readers that take no command word, matching
        /// IRead_ReadBuf. For example, ReadWorkS yields Protrol002_ReadWorkStatus, while
        /// ReadMultiByte throws here.
        /// </summary>
        public static IRead_ReadBuf Create_Control_Read(USBR_002 type)
        {
            switch (type)
            {
                case USBR_002.NULL: return null;
                case USBR_002.ReadConStatus: return new Protrol002_ReadControlStatus();
                case USBR_002.ReadControl: return new Protrol002_ReadControlCMD();
                case USBR_002.ReadWorkS: return new Protrol002_ReadWorkStatus();
            }

            throw new Exception($"Wrong 002 Read Code: {type}");
        }
        public static IRead_WriteU16_ReadBuf Create_SBS_Read(USBR_40z50 type)
        {
            return USB_Read.Create_IRead_WriteU16_ReadBuf(type);
        }
        //------------------------------------------------------------------------------------
        public static IRead_WriteBytes_ReadBuf Create_Flash_Read(USBR_002 type)
        {
            return USB_Read.Create_IRead_WriteBytes_ReadBuf(type);
        }
        public static IRead_WriteBytes_ReadBuf Create_Flash_Read(USBR_40z50 type)
        {
            return USB_Read.Create_IRead_WriteBytes_ReadBuf(type);
        }

        public static IWrite_WriteU16_WriteBuf Create_WriteBlock(USBW_002 type)
        {
            switch (type)
            {
                case USBW_002.NULL: return null;
                case USBW_002.WriteMultiByte: return new Protrol002_WriteMultiByte();
            }

            throw new Exception($"Wrong 002 Write Code: {type}");
        }
        /// <summary>
        /// WriteControl is the only code that yields a writer sending a bare buffer without a
        /// command word.
        /// </summary>
        public static IWrite_WriteBuf Create_Control_Write(USBW_002 type)
        {
            switch (type)
            {
                case USBW_002.NULL: return null;
                case USBW_002.WriteControl: return new Protrol002_WriteControlCMD();
            }

            throw new Exception($"Wrong 002 Write Code: {type}");
        }
        public static IWrite_WriteU16_WriteBuf Create_SBS_Write(USBW_002 type)
        {
            return USB_Write.Create_IWrite_WriteU16_WriteBuf(type);
        }
        public static IWrite_WriteU16_WriteBuf Create_SBS_Write(USBW_40z50 type)
        {
            return USB_Write.Create_IWrite_WriteU16_WriteBuf(type);
        }
        //------------------------------------------------------------------------------------
        public static IWrite_WriteBytes_WriteBuf Create_Flash_Write(USBW_002 type)
        {
            return USB_Write.Create_IWrite_WriteBytes_WriteBuf(type);
        }
        public static IWrite_WriteBytes_WriteBuf Create_Flash_Write(USBW_40z50 type)
        {
            return USB_Write.Create_IWrite_WriteBytes_WriteBuf(type);
        }

        /// <summary>
        /// Three 40z50 codes share one return type here, so block writes and both flash-class
        /// writes are all exposed through the command-plus-buffer interface. Any other non-NULL
        /// code throws.
        /// </summary>
        public static IWrite_WriteU16_WriteBuf Create_WriteBlock(USBW_40z50 type)
        {
            switch (type)
            {
                case USBW_40z50.NULL: return null;
                case USBW_40z50.WriteBlock: return new Protrol40z50_WriteBlock();
                case USBW_40z50.WriteFlashClass: return new Protrol40z50_WriteFlashClass();
                case USBW_40z50.WriteFlashValue: return new Protrol40z50_WriteFlashValue();
            }

            throw new Exception($"Wrong 40z50 Write Code: {type}");
        }
    }
}
