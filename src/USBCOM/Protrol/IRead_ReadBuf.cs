/*
 * Read contract that fills a caller buffer through a driver, reporting a USB_STATE.
 */
namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    public interface IRead_ReadBuf
    {
        bool DoCommand(IUSBDriver driver, ref byte[] data, out USB_STATE usbState);
    }
}
