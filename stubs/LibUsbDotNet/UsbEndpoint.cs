// Stand-in for LibUsbDotNet (not served by any registry): only the members that src/USBCOM/Driver/MassCOM uses, routed to the stand-in BSTools adapter in StandIn/.
// This file: namespace LibUsbDotNet (the endpoint writer and reader of an opened device).

using System;
using LibUsbDotNet.Main;

namespace LibUsbDotNet
{
    /// <summary>The OUT endpoint: a write hands one 64-byte request to the adapter.</summary>
    public class UsbEndpointWriter : IDisposable
    {
        private readonly UsbDevice device;

        internal UsbEndpointWriter(UsbDevice device) { this.device = device; }

        public ErrorCode Write(byte[] buffer, int timeout, out int transferLength)
            => device.Send(buffer, out transferLength);

        public void Dispose() { }
    }

    /// <summary>The IN endpoint: a read returns the adapter's reply to the last request.</summary>
    public class UsbEndpointReader : IDisposable
    {
        private readonly UsbDevice device;

        internal UsbEndpointReader(UsbDevice device) { this.device = device; }

        public ErrorCode Read(byte[] buffer, int timeout, out int transferLength)
            => device.Receive(buffer, out transferLength);

        /// <summary>Drops any reply still waiting; false when the device is gone or closed.</summary>
        public bool Flush() => device.Discard();

        public void Dispose() { }
    }
}
