using System.Drawing;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery.GUI
{
    /// <summary>
    /// MTools页面的USB Hub分页; 此产品的Configure移除该分页, 这里只有Form_MTools所用的成员
    /// </summary>
    internal class Form_MToolsHub : Form
    {
        public Form_MToolsHub(Color backColor)
        {
            FormBorderStyle = FormBorderStyle.None;
            ControlBox = false;
            BackColor = backColor;
            UpdateLanguage();
        }

        public void UpdateLanguage() => Text = Configure.Text.MTools.Tab4;

        public bool IsEnabled { set => Enabled = value; }
    }
}
