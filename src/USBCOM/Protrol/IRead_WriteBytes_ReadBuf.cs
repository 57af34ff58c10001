/*
 * Read contract addressed by class number and start index, fetching readLen bytes into data.
 */
namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    public interface IRead_WriteBytes_ReadBuf
    {
        bool DoCommand(IUSBDriver driver, ushort classNo, byte readLen, ushort startIndex, ref byte[] data, out USB_STATE usbState);
    }
}
