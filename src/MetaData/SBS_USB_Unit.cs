/*
 * Holds a private USB handle, a 32-byte buffer and a result flag that starts false.
 */
namespace Fennovel.BP.SmartBattery.MetaData
{
    public class SBS_USB_Unit
    {
        private USB usb { get; set; }
        private byte[] buffer { get; set; } = new byte[32];
        private bool result { get; set; } = false;
    }
}
