
namespace Fennovel.BP.SmartBattery
{
    internal class Configure_SH366002_V0162 : Configure
    {
		public Configure_SH366002_V0162() : base() {}
		protected override DEVICE_ID GetDeviceID() { return DEVICE_ID.SH366002_V0162; }

		protected override bool _is_AFIConvert_Visible() { return true; }
    }

	internal class Configure_SH366002_V0163 : Configure
	{
		public Configure_SH366002_V0163() : base() { }
		protected override DEVICE_ID GetDeviceID() { return DEVICE_ID.SH366002_V0163; }
		
		protected override bool _is_AFIConvert_Visible() { return true; }
	}
}
