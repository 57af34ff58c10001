using System.Drawing;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery.SubForm
{
    /// <summary>
    /// MTools页面的Convert AFI分页; 此产品的Configure移除该分页, 这里只有Form_MTools所用的成员
    /// </summary>
    internal class Form_AFIConvert : Form
    {
        public Form_AFIConvert(Color backColor, bool option)
        {
            FormBorderStyle = FormBorderStyle.None;
            ControlBox = false;
            BackColor = backColor;
            UpdateLanguage();
        }

        public void UpdateLanguage() => Text = Configure.Text.FWUpdate.Tab3.Button.Convert;
    }
}
