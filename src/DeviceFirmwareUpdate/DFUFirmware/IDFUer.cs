/*
 * Common contract for firmware updaters: check the USB link, enter DFU, erase, program at
 * addresses, exit DFU, and expose the last error code and a per-device program length.
 */
using Fennovel.BP.SmartBattery.USBCOM.Driver.MTools_BSTools;

namespace Fennovel.BP.SmartBattery.DeviceFirmwareUpdate.DFUFirmware
{
    interface IDFUer
    {
        DFU_BSTools.ERRORCODE errorCode
        {
            get;
        }

        uint ProgramLen
        {
            get;
        }

        bool IsUSBConnectionOK();

        bool EnterDFU();

        void ExitDFU();

        bool Erase(uint address);

        bool Program(uint address, byte[] firmware);
    }
}
