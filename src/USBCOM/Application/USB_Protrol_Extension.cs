/*
 * Gives each protocol interface a DoCommand overload that takes a channel index instead of a
 * driver. Every overload looks the driver up with USBDriver.GetDriver. If no driver exists for
 * that channel, it reports DriverNullErr and returns false. Otherwise it passes the driver and the
 * remaining arguments unchanged to the interface's own DoCommand and returns that call's result
 * and state. The wrapper classes in this namespace call these overloads, so the channel lookup
 * happens here on each call.
 */
using Fennovel.BP.SmartBattery.USBCOM.Driver;
using Fennovel.BP.SmartBattery.USBCOM.Protrol;

namespace Fennovel.BP.SmartBattery.USBCOM.Application
{
    public static class USB_Protrol_Extension
    {
        /// <summary>
        /// The out parameter must be assigned on every path, so the null-driver branch sets
        /// DriverNullErr before returning. When the driver exists, the state comes from the
        /// protocol.
        /// </summary>
        public static bool DoCommand(this IWrite_WriteU16_WriteByte instance, int channelIndex, ushort command, byte data, out USB_STATE usbState)
        {
            USBDriver driver = USBDriver.GetDriver(channelIndex);
            if (driver == null) { usbState = USB_STATE.DriverNullErr; return false; }
            return instance.DoCommand(driver, command, data, out usbState);
        }
        //------------------------------------------------------------------------------------
        public static bool DoCommand(this IWrite_WriteBuf instance, int channelIndex, byte[] data, out USB_STATE usbState)
        {
            USBDriver driver = USBDriver.GetDriver(channelIndex);
            if (driver == null) { usbState = USB_STATE.DriverNullErr; return false; }
            return instance.DoCommand(driver, data, out usbState);
        }
        public static bool DoCommand(this IWrite_WriteU16_WriteBuf instance, int channelIndex, ushort command, byte[] data, out USB_STATE usbState)
        {
            USBDriver driver = USBDriver.GetDriver(channelIndex);
            if (driver == null) { usbState = USB_STATE.DriverNullErr; return false; }
            return instance.DoCommand(driver, command, data, out usbState);
        }
        //------------------------------------------------------------------------------------
        public static bool DoCommand(this IWrite_WriteBytes_WriteBuf instance, int channelIndex, ushort classNo, byte writeLen, ushort startIndex, byte[] data, out USB_STATE usbState)
        {
            // classNo, writeLen and startIndex address a region of a flash class. They are
            // forwarded as given with no range check here, so a length of 0 or a start past the
            // class end is left to the protocol.
            USBDriver driver = USBDriver.GetDriver(channelIndex);
            if (driver == null) { usbState = USB_STATE.DriverNullErr; return false; }
            return instance.DoCommand(driver, classNo, writeLen, startIndex, data, out usbState);
        }
        //------------------------------------------------------------------------------------
        public static bool DoCommand(this IRead_WriteU16_ReadByte instance, int channelIndex, ushort command, ref byte data, out USB_STATE usbState)
        {
            // A failed lookup leaves data untouched, since the protocol is never reached.
            USBDriver driver = USBDriver.GetDriver(channelIndex);
            if (driver == null) { usbState = USB_STATE.DriverNullErr; return false; }
            return instance.DoCommand(driver, command, ref data, out usbState);
        }
        //------------------------------------------------------------------------------------
        public static bool DoCommand(this IRead_ReadBuf instance, int channelIndex, ref byte[] data, out USB_STATE usbState)
        {
            USBDriver driver = USBDriver.GetDriver(channelIndex);
            if (driver == null) { usbState = USB_STATE.DriverNullErr; return false; }
            return instance.DoCommand(driver, ref data, out usbState);
        }
        /// <summary>
        /// data is taken by ref and passed on by ref, so an array the protocol assigns reaches the
        /// original caller, as USB_Block.Read expects through its own ref parameter.
        /// </summary>
        public static bool DoCommand(this IRead_WriteU16_ReadBuf instance, int channelIndex, ushort command, ref byte[] data, out USB_STATE usbState)
        {
            USBDriver driver = USBDriver.GetDriver(channelIndex);
            if (driver == null) { usbState = USB_STATE.DriverNullErr; return false; }
            return instance.DoCommand(driver, command, ref data, out usbState);
        }
        //------------------------------------------------------------------------------------
        public static bool DoCommand(this IRead_WriteBytes_ReadBuf instance, int channelIndex, ushort classNo, byte readLen, ushort startIndex, ref byte[] data, out USB_STATE usbState)
        {
            USBDriver driver = USBDriver.GetDriver(channelIndex);
            if (driver == null) { usbState = USB_STATE.DriverNullErr; return false; }
            return instance.DoCommand(driver, classNo, readLen, startIndex, ref data, out usbState);
        }
        //------------------------------------------------------------------------------------
        public static bool DoCommand(this IRead_WriteBuf_ReadBuf instance, int channelIndex, byte[] command, ref byte[] data, out USB_STATE usbState)
        {
            // Unlike the other read overloads, this one takes the command as a byte array, so its
            // length and layout are set entirely by the caller.
            USBDriver driver = USBDriver.GetDriver(channelIndex);
            if (driver == null) { usbState = USB_STATE.DriverNullErr; return false; }
            return instance.DoCommand(driver, command, ref data, out usbState);
        }
    }
}
