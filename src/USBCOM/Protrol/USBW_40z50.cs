/*
 * Numbers the four write operation kinds, using the same values as the read codes.
 */
namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    public enum USBW_40z50
    {
        NULL = 0,
        WriteSM = 1,
        WriteBlock = 2,
        WriteFlashClass = 3,
        WriteFlashValue = 4
    }
}
