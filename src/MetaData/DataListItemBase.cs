/*
 * Base for data list items, holding a USB handle and a BasicTuple passed in through the
 * constructors; its virtual operations report failure (false or null) until a subclass overrides
 * them.
 */
using System.Collections;


namespace Fennovel.BP.SmartBattery.MetaData
{
    internal class DataListItemBase
    {
        protected USB usb;
        protected BasicTuple basicTuple;

        public virtual bool SetInnerData(string str)
        {
            return false;
        }

        public virtual bool GetListFromInnerData()
        {
            return false;
        }

        public virtual BitArray GetInnerDataBitwise()
        {
            return null;
        }

        /// <summary>
        /// Leaves both fields null.
        /// </summary>
        public DataListItemBase() : this(null, null)
        {
        }

        public DataListItemBase(USB usb)
        {
            this.usb = usb;
        }

        public DataListItemBase(USB usb, BasicTuple data)
        {
            this.usb = usb;
            this.basicTuple = data;
        }
    }
}
