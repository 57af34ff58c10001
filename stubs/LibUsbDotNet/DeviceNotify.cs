// Stand-in for LibUsbDotNet (not served by any registry): only the members that src/USBCOM/Driver/MassCOM uses, routed to the stand-in BSTools adapter in StandIn/.
// This file: namespace LibUsbDotNet.DeviceNotify. Mass_Base only opens a notifier and keeps it; it subscribes to nothing.

namespace LibUsbDotNet.DeviceNotify
{
    /// <summary>A source of plug/unplug notifications (the callers use no member of it).</summary>
    public interface IDeviceNotifier
    {
    }

    public static class DeviceNotifier
    {
        public static IDeviceNotifier OpenDeviceNotifier() => new StandInNotifier();

        private sealed class StandInNotifier : IDeviceNotifier
        {
        }
    }
}
