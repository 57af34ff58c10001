using System.Drawing;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery.GUI
{
    /// <summary>
    /// MTools页面的"MTools: IAP"分页; 此产品的Configure移除该分页, 这里只有Form_MTools所用的成员
    /// </summary>
    internal class Form_MToolsIAP : Form
    {
        public Form_MToolsIAP(Color backColor)
        {
            FormBorderStyle = FormBorderStyle.None;
            ControlBox = false;
            BackColor = backColor;
            UpdateLanguage();
        }

        public void UpdateLanguage() => Text = Configure.Text.MTools.Tab7;
    }
}
