/*
 * Numbers the four read operation kinds from 1, with zero meaning none.
 */
namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    public enum USBR_40z50
    {
        NULL = 0,
        ReadSM = 1,
        ReadBlock = 2,
        ReadFlashClass = 3,
        ReadFlashValue = 4
    }
}
