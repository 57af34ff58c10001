using System;
using System.Reflection;
using System.Windows.Forms;
using Fennovel.BP.SmartBattery;
using Fennovel.BP.SmartBattery.GUI;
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

        [Fact]
        public void LanguageMenuItem_SavesTheChoice_AndSetsThePagesTexts()
        {
            var mainForm = TestStart.Start();
            var menu = (ToolStripMenuItem)typeof(MainForm).GetField("toolStripMenuItem_Language", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mainForm);
            var scanAll = (Button)typeof(Form_SBS).GetField("button_ScanAll", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form_SBS.GetInstance(0));
            void Choose(int index) => typeof(MainForm).GetMethod("toolStripMenuItem_LanguageItem_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(mainForm, new object[] { menu.DropDownItems[index], EventArgs.Empty });
            try
            {
                Choose(1);
                Assert.Equal("简体中文", Program.GetConfigValue(LANG.ConfigTitle));
                Assert.Equal("全部扫描", scanAll.Text);
                Assert.True(((ToolStripMenuItem)menu.DropDownItems[1]).Checked);

                Choose(0);
                Assert.Equal("English", Program.GetConfigValue(LANG.ConfigTitle));
                Assert.Equal("Scan All", scanAll.Text);
            }
            finally
            {
                Program.SetConfigValue(LANG.ConfigTitle, null);
            }
        }
    }
}
