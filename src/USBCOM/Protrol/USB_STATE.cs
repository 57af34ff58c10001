/*
 * Result codes for USB operations, with OK as zero. The values are sequential rather than single
 * bits, so ReadErr (5) also contains the LinkErr (4) bit; compare codes by equality.
 */
using System;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    /// <summary>
    /// USB操作反馈状态
    /// </summary>
    [Flags]
    public enum USB_STATE
    {
        OK = 0,
        Undefined = 1,
        DriverNullErr = 2,
        EnterLockErr = 3,
        LinkErr = 4,
        ReadErr = 5,
        WriteErr = 6,
        ICRespondErr = 7,
        WrongModbus = 8,
        BufferErr = 9,
    }
}
