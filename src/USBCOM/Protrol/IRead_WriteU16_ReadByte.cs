/*
 * Sends a 16-bit command and receives one byte, with USB status out.
 */
namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    public interface IRead_WriteU16_ReadByte
    {
        bool DoCommand(IUSBDriver driver, ushort command, ref byte data, out USB_STATE usbState);
    }
}
