/*
 * Maps protocol read codes to concrete protocol objects, with one static factory per read
 * interface. Overloads taking USBR_002 build Protrol002 objects and those taking USBR_40z50 build
 * Protrol40z50 objects, and the compiler picks the overload from the enum type passed. Every
 * factory except Create_IRead_WriteBuf_ReadBuf returns null for NULL rather than an object, so
 * callers must check the result before use. Any code a factory does not list throws an Exception
 * naming that code.
 */
using System;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    /// <summary>
    /// USB IO portocol
    /// </summary>

    abstract class USB_Read {

        /// <summary>
        /// For Read Functions
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IRead_WriteU16_ReadByte Create_IRead_WriteU16_ReadByte(USBR_002 type) {
            // The same enum value can map to different interfaces depending on which factory is
            // called; ReadByte and UnsealChip are the only non-NULL codes accepted here.
            switch (type) {
                case USBR_002.NULL:
                    return null;
                case USBR_002.ReadByte:
                    return new Protrol002_ReadByte();
                // UnsealChip is built through this read interface, so Protrol002_UnsealChip must
                // implement IRead_WriteU16_ReadByte.
                case USBR_002.UnsealChip:
                    return new Protrol002_UnsealChip();

                // Codes meant for other factories, such as ReadSM, land here and throw instead of
                // returning null.
                default:
                    // string.Format prints the enum member name in the message, or its number for
                    // a value outside the enum.
                    throw new Exception(string.Format("Wrong 002 Read Code: {0}", type));
            }
        }

        /// <summary>
        /// For Read Functions
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IRead_ReadBuf Create_IRead_ReadBuf(USBR_002 type) {
            // ReadConStatus, ReadControl and ReadWorkS are also accepted by
            // Create_IRead_WriteU16_ReadBuf, so these three classes implement both buffer-read
            // interfaces.
            switch (type) {
                case USBR_002.NULL:
                    return null;
                case USBR_002.ReadConStatus:
                    return new Protrol002_ReadControlStatus();
                case USBR_002.ReadControl:
                    return new Protrol002_ReadControlCMD();
                case USBR_002.ReadWorkS:
                    return new Protrol002_ReadWorkStatus();

                default:
                    throw new Exception(string.Format("Wrong 002 Read Code: {0}", type));
            }
        }

        /// <summary>
        /// For Read Functions
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IRead_WriteU16_ReadBuf Create_IRead_WriteU16_ReadBuf(USBR_002 type) {
            // This factory covers the widest set of 002 read codes, including the Para_ReadSM
            // variant and ReadFlashClass.
            switch (type) {
                case USBR_002.NULL:
                    return null;
                case USBR_002.ReadSM:
                    return new Protrol002_ReadSMData();
                case USBR_002.ReadConStatus:
                    return new Protrol002_ReadControlStatus();
                case USBR_002.ReadControl:
                    return new Protrol002_ReadControlCMD();
                case USBR_002.ReadWorkS:
                    return new Protrol002_ReadWorkStatus();
                case USBR_002.ReadMultiByte:
                    return new Protrol002_ReadMultiByte();
                case USBR_002.ReadMultiByte_NoInc:
                    return new Protrol002_ReadMultiByteNoInc();
                case USBR_002.ReadMultiByte_Special:
                    return new Protrol002_ReadMultiByteSep();
                case USBR_002.ReadRam32Byte:
                    return new Protrol002_ReadRam32byte();
                case USBR_002.ReadManuBlock:
                    return new Protrol002_ReadManufactureBlock();
                case USBR_002.ReadGauge32Byte:
                    return new Protrol002_ReadGauge32byte();
                // ReadFlashClass is also accepted by Create_IRead_WriteBytes_ReadBuf, so
                // Protrol002_ReadFlashClass must implement both interfaces.
                case USBR_002.ReadFlashClass:
                    return new Protrol002_ReadFlashClass();

                case USBR_002.Para_ReadSM:
                    return new Protrol002_Parasite_ReadSMData();

                default:
                    throw new Exception(string.Format("Wrong 002 Read Code: {0}", type));
            }
        }

        /// <summary>
        /// For Read Functions
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IRead_WriteBuf_ReadBuf Create_IRead_WriteBuf_ReadBuf(USBR_002 type) {
            // Unlike the other factories this switch has no NULL case, so passing USBR_002.NULL
            // throws rather than returning null.
            switch (type) {
                case USBR_002.WriteMultiReadMulti:
                    return new Protrol002_WriteMultiReadMulti();

                default:
                    throw new Exception(string.Format("Wrong 002 Read Code: {0}", type));
            }
        }



        /// <summary>
        /// For Read Functions
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IRead_WriteBytes_ReadBuf Create_IRead_WriteBytes_ReadBuf(USBR_002 type) {
            // Only the two flash codes and NULL are valid here; ReadByte or ReadSM would throw.
            switch (type) {
                case USBR_002.NULL:
                    return null;
                case USBR_002.ReadFlashValue:
                    return new Protrol002_ReadFlashValue();
                case USBR_002.ReadFlashClass:
                    return new Protrol002_ReadFlashClass();
                default:
                    throw new Exception(string.Format("Wrong 002 Read Code: {0}", type));
            }
        }

        /// <summary>
        /// For Read Functions
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IRead_WriteBytes_ReadBuf Create_IRead_WriteBytes_ReadBuf(USBR_40z50 type) {
            // USBR_40z50 overload: it takes the same flash codes as the 002 version but builds
            // them from the Protrol40z50 classes.
            switch (type) {
                case USBR_40z50.NULL:
                    return null;
                case USBR_40z50.ReadFlashClass:
                    return new Protrol40z50_ReadFlashClass();
                case USBR_40z50.ReadFlashValue:
                    return new Protrol40z50_ReadFlashValue();

                default:
                    throw new Exception(string.Format("Wrong 40z50 Read Code: {0}", type));
            }
        }

        /// <summary>
        /// For Read Functions
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IRead_WriteU16_ReadBuf Create_IRead_WriteU16_ReadBuf(USBR_40z50 type) {
            // ReadFlashClass and ReadFlashValue appear here as well as in the bytes-write factory
            // above, so each 40z50 flash class serves both interfaces.
            switch (type) {
                case USBR_40z50.NULL:
                    return null;
                case USBR_40z50.ReadSM:
                    return new Protrol40z50_ReadSMData();
                case USBR_40z50.ReadBlock:
                    return new Protrol40z50_ReadBlock();
                case USBR_40z50.ReadFlashClass:
                    return new Protrol40z50_ReadFlashClass();
                case USBR_40z50.ReadFlashValue:
                    return new Protrol40z50_ReadFlashValue();

                default:
                    throw new Exception(string.Format("Wrong 40z50 Read Code: {0}", type));
            }
        }





        /// <summary>
        /// For Read Functions
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IRead_WriteU16_ReadByte Create_ReadByte(USBR_002 type) {
            // Accepts a narrower set than Create_IRead_WriteU16_ReadByte: UnsealChip is not listed
            // here, so it throws.
            switch (type) {
                case USBR_002.NULL:
                    return null;
                case USBR_002.ReadByte:
                    return new Protrol002_ReadByte();

                default:
                    throw new Exception(string.Format("Wrong 002 Read Code: {0}", type));
            }
        }
    }
}
