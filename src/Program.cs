using System;
using System.Configuration;
using System.Windows.Forms;
using Fennovel.BP.SmartBattery.MetaData;
using Fennovel.BP.SmartBattery.USBCOM;

namespace Fennovel.BP.SmartBattery
{
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            InitConfigure();
            InitDevice();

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
        /// 设定各通道的USB驱动, 建立通道0的晶片数据模型
        /// </summary>
        public static void InitDevice()
        {
            USB_Configuration.Initial(Configure.MaxChannel);
            Data.Create(0);
        }

        /// <summary>
        /// 读取保存的设定 (exe.config appSettings), 未保存时返回空字符串
        /// </summary>
        public static string GetConfigValue(string key)
        {
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[key]?.Value ?? string.Empty;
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
    }
}
