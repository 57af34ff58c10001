/*
 * Holds an enabled flag whose disable calls nest: each disable raises a counter and each enable
 * lowers it, so the flag turns on again only after the matching enables.
 */
namespace Fennovel.BP.SmartBattery.Utility
{
    public class Enabler
    {
        private volatile bool _IsEnabled = true;
        public bool IsEnabled { get => _IsEnabled; }

        private volatile int enabledCounter = 0;

        public Enabler(bool initialIsEnabled = true)
        {
            _IsEnabled = initialIsEnabled;
            enabledCounter = 0;
        }

        /// <summary>
        /// Returns true only when the flag actually changes. For example, the calls disable,
        /// disable, enable move the counter to 1, 2, 1 and return true, false, false. A second
        /// enable brings the counter to 0 and returns true. Extra enables at zero are clamped and
        /// change nothing.
        /// </summary>
        public bool IsEnabledChanged(bool isEnabled)
        {
            if (isEnabled == false)
            {
                if (enabledCounter++ > 0)
                    return false;
            }
            else
            {
                enabledCounter--;
                if (enabledCounter < 0)
                    enabledCounter = 0;
                else if (enabledCounter > 0)
                    return false;
            }
            var r = _IsEnabled != isEnabled;
            _IsEnabled = isEnabled;
            return r;
        }
    }
}
