/*
 * Adapts the base Configure to the BQ27542 gauge by overriding its hooks: the device ID, a
 * GetLogElasp value of 2, which menu entries and buttons are shown, two flash tab captions and the
 * chem ID start addresses.
 */
using Fennovel.BP.SmartBattery.Gauge;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery
{
    class Configure_BQ27542 : Configure
    {
		public Configure_BQ27542() : base() {}

		protected override int GetLogElasp()
		{
			return 2;
		}
		protected override DEVICE_ID GetDeviceID() { return DEVICE_ID.BQ27542; }

		/// <summary>
		/// Of the menu strip entries, only Save AFI is shown.
		/// </summary>
		protected override bool _is_MenuStrip_OpenAFI_Visible() { return false; }
		protected override bool _is_MenuStrip_SaveAFI_Visible() { return true; }

		protected override bool _is_MenuStrip_OldAFI2New_Visible() { return false; }
		protected override bool _is_MenuStrip_NewAFI2Old_Visible() { return false; }
		protected override bool _is_MenuStrip_AFI2UFI_Visible() { return false; }
		protected override bool _is_MenuStrip_UFI2AFI_Visible() { return false; }
		protected override bool _is_MenuStrip_UnsealAllRam_Visible() { return false; }

		/// <summary>
		/// Only the Gauge and Others buttons are shown.
		/// </summary>
		protected override bool _is_MenuButton_Monitor_Visible() { return false; }
		protected override bool _is_MenuButton_Calibrate_Visible() { return false; }
		protected override bool _is_MenuButton_FWUpdate_Visible() { return false; }
		protected override bool _is_MenuButton_Gauge_Visible() { return true; }
		protected override bool _is_MenuButton_Others_Visible() { return true; }

		/// <summary>
		/// Language is read, but both tab captions are fixed and do not change with it.
		/// </summary>
		protected override string GetText_Flash_Tab4() { LANGUAGE language = Language; return "OCV"; }
		protected override string GetText_Flash_Tab5() { LANGUAGE language = Language; return "Ra Table"; }

		protected override ChemIDBase GetStartAddress_ChemID()
		{
			// Each call builds a new ChemIDBase from five fixed hexadecimal addresses.
			return new ChemIDBase(0x5302, 0x5400, 0x5802, 0x5500, 0x6c00);
		}

	}
}
