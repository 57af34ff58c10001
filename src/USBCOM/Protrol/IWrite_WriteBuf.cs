/*
 * Write contract that sends one buffer through a driver, reporting a USB_STATE.
 */
namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    public interface IWrite_WriteBuf
    {
        bool DoCommand(IUSBDriver driver, byte[] data, out USB_STATE usbState);
    }
}
