/*
 * Write contract sending a buffer tagged with a 16-bit command code.
 */
namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    public interface IWrite_WriteU16_WriteBuf
    {
        bool DoCommand(IUSBDriver driver, ushort command, byte[] data, out USB_STATE usbState);
    }
}
