// Stand-in for LibUsbDotNet (not served by any registry): only the members that src/USBCOM/Driver/MassCOM uses, routed to the stand-in BSTools adapter in StandIn/.
// This file: namespace LibUsbDotNet (the device list, a registry entry, an opened device).

using System.Collections.Generic;
using LibUsbDotNet.Main;
using LibUsbDotNet.StandIn;

namespace LibUsbDotNet
{
    /// <summary>A device whose configuration and interface are chosen by the caller before use.</summary>
    public interface IUsbDevice
    {
        bool SetConfiguration(byte config);
        bool ClaimInterface(int interfaceID);
    }

    /// <summary>An opened device: a handle on the stand-in BSTools adapter.</summary>
    public class UsbDevice : IUsbDevice
    {
        // The reply to the last request written, waiting for the next read (one 64-byte packet).
        private byte[] pendingReply;
        private readonly object sync = new object();

        internal UsbDevice() { }

        /// <summary>The devices attached now (the stand-in adapter, unless a test has unplugged it).</summary>
        public static UsbRegDeviceList AllDevices
        {
            get
            {
                var list = new List<UsbRegistry>();
                if (BSToolsAdapter.Attached)
                    list.Add(new UsbRegistry(BSToolsAdapter.VendorId, BSToolsAdapter.ProductId, BSToolsAdapter.SerialNumber));
                return new UsbRegDeviceList(list);
            }
        }

        private bool isOpen = true;

        public bool Close()
        {
            lock (sync)
            {
                isOpen = false;
                pendingReply = null;
            }
            return true;
        }

        public bool SetConfiguration(byte config) => isOpen && BSToolsAdapter.Attached;

        public bool ClaimInterface(int interfaceID) => isOpen && BSToolsAdapter.Attached;

        public UsbEndpointWriter OpenEndpointWriter(WriteEndpointID writeEndpointID) => new UsbEndpointWriter(this);

        public UsbEndpointReader OpenEndpointReader(ReadEndpointID readEndpointID) => new UsbEndpointReader(this);

        // OUT transfer: hand the request to the adapter; its reply waits for the next read.
        internal ErrorCode Send(byte[] buffer, out int transferLength)
        {
            transferLength = 0;
            if (buffer == null) return ErrorCode.UserAborted;
            lock (sync)
            {
                if (!isOpen || !BSToolsAdapter.Attached)
                {
                    pendingReply = null;
                    return ErrorCode.IoSyncFailed;
                }
                pendingReply = BSToolsAdapter.Transfer(buffer);
                transferLength = buffer.Length < BSToolsAdapter.PacketSize ? buffer.Length : BSToolsAdapter.PacketSize;
                return ErrorCode.None;
            }
        }

        // IN transfer: take the waiting reply.
        internal ErrorCode Receive(byte[] buffer, out int transferLength)
        {
            transferLength = 0;
            if (buffer == null) return ErrorCode.UserAborted;
            lock (sync)
            {
                if (!isOpen || !BSToolsAdapter.Attached || pendingReply == null)
                {
                    pendingReply = null;
                    return ErrorCode.IoSyncFailed;
                }
                int n = buffer.Length < pendingReply.Length ? buffer.Length : pendingReply.Length;
                System.Array.Copy(pendingReply, buffer, n);
                pendingReply = null;
                transferLength = n;
                return ErrorCode.None;
            }
        }

        internal bool Discard()
        {
            lock (sync)
            {
                pendingReply = null;
                return isOpen && BSToolsAdapter.Attached;
            }
        }
    }

    /// <summary>The list that UsbDevice.AllDevices gives.</summary>
    public class UsbRegDeviceList
    {
        private readonly List<UsbRegistry> entries;

        internal UsbRegDeviceList(List<UsbRegistry> entries) { this.entries = entries; }

        /// <summary>The first attached device that matches, or null.</summary>
        public UsbRegistry Find(UsbDeviceFinder usbDeviceFinder)
        {
            if (usbDeviceFinder == null) return null;
            foreach (var entry in entries)
                if (usbDeviceFinder.Check(entry.Vid, entry.Pid, entry.SerialNumber))
                    return entry;
            return null;
        }
    }

    /// <summary>An attached device as listed; Open gives a handle on it.</summary>
    public class UsbRegistry
    {
        internal UsbRegistry(int vid, int pid, string serialNumber)
        {
            Vid = vid;
            Pid = pid;
            SerialNumber = serialNumber;
        }

        internal int Vid { get; }
        internal int Pid { get; }
        internal string SerialNumber { get; }

        /// <summary>Opens the device; false (and null) when it is no longer attached.</summary>
        public bool Open(out UsbDevice usbDevice)
        {
            usbDevice = null;
            if (!BSToolsAdapter.Attached) return false;
            usbDevice = new UsbDevice();
            return true;
        }
    }
}
