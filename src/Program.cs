using System;
using System.Configuration;
using System.Security.Principal;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery
{
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            InitConfigure();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        /// <summary>
        /// 按本版本的晶片与已保存的语言初始化Configure (未保存时为English)
        /// </summary>
        public static void InitConfigure()
        {
            Configure.Init(Configure.DefaultID, LANG.GetLangure_Enum(GetConfigValue(LANG.ConfigTitle)));
        }

        /// <summary>
        /// 读取保存的设定 (exe.config appSettings), 未保存时返回null
        /// </summary>
        public static string GetConfigValue(string key)
        {
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[key]?.Value;
        }

        /// <summary>
        /// 保存设定, 重启后仍有效
        /// </summary>
        public static void SetConfigValue(string key, string value)
        {
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove(key);
            config.AppSettings.Settings.Add(key, value);
            config.Save(ConfigurationSaveMode.Modified);
        }

        public static bool IsAdministrator()
        {
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
