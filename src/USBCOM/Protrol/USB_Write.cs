/*
 * Maps protocol write codes to concrete write objects, with one static factory per write interface
 * and separate overloads for USBW_002 and USBW_40z50 chosen by the enum type passed. Every factory
 * returns null for NULL, so a caller holding the result must check it, and throws an Exception
 * naming the code for anything it does not list. Several codes are listed in more than one
 * factory, which means the same class implements each of those interfaces.
 */
using System;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{

    /// <summary>
    /// Abstract with only static members, so it serves as a holder of factory methods and cannot be
    /// instantiated itself.
    /// </summary>
    abstract class USB_Write {

        /// <summary>
        /// For Write Functions
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IWrite_WriteU16_WriteByte Create_IWrite_WriteU16_WriteByte(USBW_002 type) {
            // Only WriteByte builds an object; it yields Protrol002_WriteByte, which locks, links
            // and writes one byte.
            switch (type) {
                case USBW_002.NULL:
                    return null;
                case USBW_002.WriteByte:
                    return new Protrol002_WriteByte();
                default:
                    // The message uses the enum member name, for example "Wrong 002 Write Code:
                    // WriteSM" when WriteSM is passed.
                    throw new Exception(string.Format("Wrong 002 Write Code: {0}", type));
            }
        }

        /// <summary>
        /// For Write Functions
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IWrite_WriteBuf Create_IWrite_WriteBuf(USBW_002 type) {
            // WriteControl is accepted here and also by Create_IWrite_WriteU16_WriteBuf, so
            // Protrol002_WriteControlCMD implements both interfaces.
            switch (type) {
                case USBW_002.NULL:
                    return null;
                case USBW_002.WriteControl:
                    return new Protrol002_WriteControlCMD();

                default:
                    throw new Exception(string.Format("Wrong 002 Write Code: {0}", type));
            }
        }

        /// <summary>
        /// For Write Functions
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IWrite_WriteU16_WriteBuf Create_IWrite_WriteU16_WriteBuf(USBW_002 type) {
            // This is the broadest 002 write factory and includes the Para_WriteSM and
            // Para_WriteSMCRC8 variants; flash codes and WriteByte are not listed and throw.
            switch (type) {
                case USBW_002.NULL:
                    return null;
                case USBW_002.WriteSM:
                    return new Protrol002_WriteSMData();
                case USBW_002.WriteControl:
                    return new Protrol002_WriteControlCMD();
                case USBW_002.WriteMultiByte:
                    return new Protrol002_WriteMultiByte();
                case USBW_002.WriteMultiByte_NoInc:
                    return new Protrol002_WriteMultiByteNoInc();
                case USBW_002.WriteMultiByte_Special:
                    return new Protrol002_WriteMultiByteSep();
                case USBW_002.Para_WriteSM:
                    return new Protrol002_Parasite_WriteSM();
                case USBW_002.Para_WriteSMCRC8:
                    return new Protrol002_Parasite_WriteSMDataCRC();

                default:
                    throw new Exception(string.Format("Wrong 002 Write Code: {0}", type));
            }
        }

        /// <summary>
        /// For Write Functions
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IWrite_WriteBytes_WriteBuf Create_IWrite_WriteBytes_WriteBuf(USBW_002 type) {
            // Flash writes only; WriteSM or WriteByte passed here throw.
            switch (type) {
                case USBW_002.NULL:
                    return null;
                case USBW_002.WriteFlashValue:
                    return new Protrol002_WriteFlashValue();
                case USBW_002.WriteFlashClass:
                    return new Protrol002_WriteFlashClass();

                default:
                    throw new Exception(string.Format("Wrong 002 Write Code: {0}", type));
            }
        }



        /// <summary>
        /// For Write Functions
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IWrite_WriteU16_WriteBuf Create_IWrite_WriteU16_WriteBuf(USBW_40z50 type) {
            // USBW_40z50 overload: the flash class and value codes are shared with the bytes-write
            // factory below, alongside WriteSM and WriteBlock.
            switch (type) {
                case USBW_40z50.NULL:
                    return null;
                case USBW_40z50.WriteSM:
                    return new Protrol40z50_WriteSMData();
                case USBW_40z50.WriteBlock:
                    return new Protrol40z50_WriteBlock();
                case USBW_40z50.WriteFlashClass:
                    return new Protrol40z50_WriteFlashClass();
                case USBW_40z50.WriteFlashValue:
                    return new Protrol40z50_WriteFlashValue();

                default:
                    throw new Exception(string.Format("Wrong 40z50 Write Code: {0}", type));
            }
        }



        /// <summary>
        /// For Write Functions
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IWrite_WriteBytes_WriteBuf Create_IWrite_WriteBytes_WriteBuf(USBW_40z50 type) {
            // These are the same two flash classes as above, returned here through the
            // IWrite_WriteBytes_WriteBuf interface.
            switch (type) {
                case USBW_40z50.NULL:
                    return null;
                case USBW_40z50.WriteFlashClass:
                    return new Protrol40z50_WriteFlashClass();
                case USBW_40z50.WriteFlashValue:
                    return new Protrol40z50_WriteFlashValue();

                default:
                    throw new Exception(string.Format("Wrong 40z50 Write Code: {0}", type));
            }
        }





        /// <summary>
        /// For Write Functions
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static IWrite_WriteU16_WriteByte Create_WriteByte(USBW_002 type) {
            // Gives the same result as Create_IWrite_WriteU16_WriteByte for every USBW_002 code,
            // since both switches list only NULL and WriteByte.
            switch (type) {
                case USBW_002.NULL:
                    return null;
                case USBW_002.WriteByte:
                    return new Protrol002_WriteByte();
                default:
                    throw new Exception(string.Format("Wrong 002 Write Code: {0}", type));
            }
        }

    }
}
