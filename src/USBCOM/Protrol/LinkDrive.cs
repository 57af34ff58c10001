/*
 * Routes a link request to the driver's own LinkDrive and returns its result.
 */
namespace Fennovel.BP.SmartBattery.USBCOM.Protrol {
    class LinkDrive {
        public static bool DoCommand<T>(T t) where T : IUSBDriver
            => t.LinkDrive();
    }
}
