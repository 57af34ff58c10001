using Fennovel.BP.SmartBattery;
using Xunit;

namespace SmartBattery.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_GivesSH366003InSavedLanguage_EnglishWhereNoneIsSaved()
        {
            Program.SetConfigValue(LANG.ConfigTitle, LANG.GetLangure_String(LANGUAGE.SimpleChinese));
            Program.InitConfigure();
            Assert.Equal(DEVICE_ID.SH366003, Configure.DeviceID);
            Assert.Equal(LANGUAGE.SimpleChinese, Configure.Language);
            Assert.Equal("简体中文", Program.GetConfigValue(LANG.ConfigTitle));

            Program.SetConfigValue(LANG.ConfigTitle, null);
            Program.InitConfigure();
            Assert.Equal(DEVICE_ID.SH366003, Configure.DeviceID);
            Assert.Equal(LANGUAGE.English, Configure.Language);
        }
    }
}
