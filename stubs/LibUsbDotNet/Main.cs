// Stand-in for LibUsbDotNet (not served by any registry): only the members that src/USBCOM/Driver/MassCOM uses, routed to the stand-in BSTools adapter in StandIn/.
// This file: namespace LibUsbDotNet.Main (transfer result codes, endpoint ids, the device finder).

namespace LibUsbDotNet.Main
{
    /// <summary>Result of an endpoint transfer. mass.cs tests it against None (and against 0).</summary>
    public enum ErrorCode
    {
        None = 0,
        /// <summary>The transfer did not complete: the device is gone, the handle is closed, or no reply is waiting.</summary>
        IoSyncFailed = -1,
        /// <summary>The transfer was given up by the caller.</summary>
        UserAborted = -2,
    }

    /// <summary>OUT endpoints (host to device).</summary>
    public enum WriteEndpointID : byte
    {
        Ep01 = 0x01,
    }

    /// <summary>IN endpoints (device to host).</summary>
    public enum ReadEndpointID : byte
    {
        Ep01 = 0x81,
    }

    /// <summary>What a device must match to be found: vendor id, product id and serial number.</summary>
    public class UsbDeviceFinder
    {
        public UsbDeviceFinder(int vid, int pid, string serialNumber)
        {
            Vid = vid;
            Pid = pid;
            SerialNumber = serialNumber ?? "";
        }

        internal int Vid { get; }
        internal int Pid { get; }
        internal string SerialNumber { get; }

        /// <summary>True when the given device matches all three.</summary>
        internal bool Check(int vid, int pid, string serialNumber)
            => vid == Vid && pid == Pid && SerialNumber == serialNumber;
    }
}
