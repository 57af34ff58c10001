/*
 * Read contract that sends a command buffer and fills a reply buffer.
 */
namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    public interface IRead_WriteBuf_ReadBuf
    {
        bool DoCommand(IUSBDriver driver, byte[] command, ref byte[] data, out USB_STATE usbState);
    }
}
