
/*
 * Supplies the BQ40z50 settings to the shared Configure base: device ID, log value, which menus
 * and buttons appear, localized flash tab titles and ChemID start addresses. Every AFI menu entry,
 * the unseal-all-RAM entry and every main button except Gauge are hidden. Tab titles follow the
 * static Configure.Language and return Simplified or Traditional Chinese text, or English for any
 * other value.
 */
namespace Fennovel.BP.SmartBattery
{
    /// <summary>
    /// Consists only of overrides and keeps no state of its own, so every instance reports the same
    /// values.
    /// </summary>
    class Configure_BQ40z50 : Configure
    {
        public Configure_BQ40z50()
        {
        }
        /// <summary>
        /// Hands the fixed value 2 to the base class through GetLogElasp.
        /// </summary>
        protected override int GetLogElasp() { return 2; }
        protected override DEVICE_ID GetDeviceID()
        {
            return DEVICE_ID.BQ40z50;
        }

        #region MenuStrip_AFIPlatformFound_Visible
        protected override bool _is_MenuStrip_OpenAFI_Visible()         => false;
        protected override bool _is_MenuStrip_SaveAFI_Visible()         => false;
        protected override bool _is_MenuStrip_OldAFI2New_Visible()      => false;
        protected override bool _is_MenuStrip_NewAFI2Old_Visible()      => false;
        protected override bool _is_MenuStrip_AFI2UFI_Visible()         => false;
        protected override bool _is_MenuStrip_UFI2AFI_Visible()         => false;
        #endregion

        #region MenuStrip_AFIPlatformRom_Visible
        protected override bool _is_MenuStrip_UnsealAllRam_Visible()    => false;
        #endregion

        #region Main_Button_UI_Visbie
        protected override bool _is_MenuButton_Monitor_Visible()        => false;
        protected override bool _is_MenuButton_Calibrate_Visible()      => false;
        protected override bool _is_MenuButton_FWUpdate_Visible()       => false;
        /// <summary>
        /// Gauge is the only main button left visible for this device.
        /// </summary>
        protected override bool _is_MenuButton_Gauge_Visible()          => true;
        protected override bool _is_MenuButton_Others_Visible()         => false;
        #endregion
        
        #region tabFlash_Title
        /// <summary>
        /// Languages other than the two Chinese variants fall through the switch to the English
        /// title, and all five tab getters follow this pattern.
        /// </summary>
        protected override string GetText_Flash_Tab1()
        {
            switch (Configure.Language) {
                case LANGUAGE.SimpleChinese: return "设置";
                case LANGUAGE.TraditionChinese: return "設置";
            }
            return "Configuration";
        }
        protected override string GetText_Flash_Tab2()
        {
            switch (Configure.Language) {
                case LANGUAGE.SimpleChinese: return "保护";
                case LANGUAGE.TraditionChinese: return "保護";
            }
            return "Protection";
        }
        protected override string GetText_Flash_Tab3()
        {
            switch (Configure.Language) {
                // Both Chinese variants share one title here, as they do in tabs 4 and 5.
                case LANGUAGE.SimpleChinese: return "黑匣子";
                case LANGUAGE.TraditionChinese: return "黑匣子";
            }
            return "Black Box";
        }
        protected override string GetText_Flash_Tab4()
        {
            switch (Configure.Language)
            {
                case LANGUAGE.SimpleChinese: return "容量";
                case LANGUAGE.TraditionChinese: return "容量";
            }
            return "Gauge";
        }
        protected override string GetText_Flash_Tab5()
        {
            switch (Configure.Language)
            {
                case LANGUAGE.SimpleChinese: return "內阻表";
                case LANGUAGE.TraditionChinese: return "內阻表";
            }
            return "Ra Table";
        }
        #endregion

        #region ChemID
        /// <summary>
        /// 依IC型號填入測試Cell的照錢FW填入的Value值
        /// 0x0082 - (Cell Mode) Cell1 [17986], QmaxCell0 [18070]
        /// 0x0061 - Cell3                       [16642]
        /// 0x007C - Qmax_Parallel               [18150]
        /// 0x0084 - Ra_Parallel                 [18180]
        /// </summary>
        protected override Gauge.ChemIDBase GetStartAddress_ChemID()
        {
            // The arguments follow the order of the summary list: cell-mode Cell1, QmaxCell0,
            // Cell3, Qmax_Parallel and Ra_Parallel, each as the decimal value shown there.
            return new Gauge.ChemIDBase(17986, 18070, 16642, 18150, 18180);
        }
        #endregion
    }
}
