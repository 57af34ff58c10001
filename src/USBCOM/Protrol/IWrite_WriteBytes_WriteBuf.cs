/*
 * Write contract addressed by class number and start index, sending writeLen bytes from data.
 */
namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    public interface IWrite_WriteBytes_WriteBuf
    {
        bool DoCommand(IUSBDriver driver, ushort classNo, byte writeLen, ushort startIndex, byte[] data, out USB_STATE usbState);
    }
}
