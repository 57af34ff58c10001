using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Fennovel.BP.SmartBattery.GUI
{
    /// <summary>
    /// MTools页面的AFI Rewrite分页 (Smart Tools改写AFI); 此产品的Configure移除该分页, 这里只有Form_MTools所用的成员
    /// </summary>
    internal class Form_SmartToolsAFI : Form
    {
        public Form_SmartToolsAFI(Color backColor, bool option)
        {
            FormBorderStyle = FormBorderStyle.None;
            ControlBox = false;
            BackColor = backColor;
            UpdateLanguage();
        }

        public void UpdateLanguage() => Text = Configure.Text.MTools.SmartTools.StartDFU;

        private List<Action<bool>> listGUIEnabled;

        /// <summary>
        /// 改写期间需要禁用/启用的USB相关界面
        /// </summary>
        public void SetGUIEnabledList(List<Action<bool>> list) => listGUIEnabled = list;
    }
}
