/*
 * Holds the port's link state and the bus busy state in volatile fields behind plain properties,
 * and derives IsLinkError, IsBusy and CanDetect from them. CanDetect is true only when the link is
 * not in error and the bus is not busy.
 */
namespace Fennovel.BP.SmartBattery.USBCOM
{
    public class DriverState
    {
        //实际值
        private volatile LinkState _LinkState = LinkState.NotImplement;

        /// <summary>
        /// 所使用端口的状态
        /// </summary>
        public LinkState LinkState
        {
            get { return this._LinkState; }
            set
            {
                // Volatile makes each write visible to other threads at once, but nothing ties the
                // two states together, so a reader may see one updated before the other.
                this._LinkState = value;
            }
        }

        //实际值
        private volatile Busy _Busy = Busy.Idle;

        /// <summary>
        /// 总线忙状态
        /// </summary>
        public Busy Busy
        {
            get { return this._Busy; }
            set
            {
                this._Busy = value;
            }
        }

        /// <summary>
        /// 当前正在使用的总线是否不可用
        /// </summary>
        public bool IsLinkError { get { return this.LinkState == LinkState.Error; } }

        /// <summary>
        /// 当前正在使用的总线是否忙
        /// </summary>
        public bool IsBusy { get { return this.Busy == Busy.Busy; } }

        /// <summary>
        /// 能否进行扫描
        /// </summary>
        public bool CanDetect { get { return this.LinkState != LinkState.Error && !this.IsBusy; } }
    }
}
