/*
 * Represents one named row of the AFI configuration table, holding its text value, unit and
 * background color. Assigning Value validates the text through SetValue against the matching flash
 * item of data instance 0. Any error is shown in a message box, and then the static delegate set
 * by SetDelegate is called so the form repaints. Bulk loading can call SetValue directly with
 * another check option.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fennovel.BP.SmartBattery.MetaData;

namespace Fennovel.BP.SmartBattery.GUI
{

    /// <summary>
    /// 用于AFIConfig窗口中的自定义数据栏
    /// </summary>
    class AFIConfig_DataCell
    {
        /// <summary>
        /// 报错背景颜色
        /// </summary>
        public static readonly Color errColor = Color.Red;
        /// <summary>
        /// 正常背景颜色
        /// </summary>
        public static readonly Color normalColor = Color.FromKnownColor(KnownColor.Window);

        public string Name { get; private set; }

        private string value;
        /// <summary>
        /// 用于属性表中的编辑框的背景颜色
        /// </summary>
        private Color cellColor;

        /// <summary>
        /// 属性表中编辑框的Value
        /// 在赋值时会对该属性操作
        /// set操作以FlashCheckOption.CheckandWarn选项进行赋值
        /// </summary>
        public string Value
        {
            get { return value; }
            set
            {
                try
                {
                    // Errors from SetValue, including the invalid-value exception raised under the
                    // Warn flag, are shown rather than passed on, and the color refresh runs
                    // either way.
                    SetValue(value, FlashCheckOption.CheckandWarn);
                }
                catch (Exception ex) { MessageBox.Show(ex.Message); }
                finally { UpdateBackgroundColor(); }
            }
        }
        public string Unit { get; private set; }

        /// <summary>
        /// 用于Updatebackgroundcolor中
        /// </summary>
        public Color GetCellColor()
        {
            return cellColor;

        }

        /// <summary>
        /// 用于无效数据检测
        /// </summary>
        private static Action UpdateBackgroundColor;
        public static void SetDelegate(Action action)
        {
            UpdateBackgroundColor = action;
        }

        /// <summary>
        /// 在Configure文件夹下的AFIConfig.cs以一次性传入数据的情况下调用
        /// </summary>
        public bool SetValue(string value, FlashCheckOption option)
        {
            // Uses the first flash item whose name equals this cell's Name; ElementAt(0) throws if
            // none matches.
            var item = Data.GetInstance(0).EnumFlashListAFI().Where(f => f.Name == Name).ElementAt(0);
            byte[] buffer = new byte[32];
            bool ret = true;
            // The converted buffer itself is discarded; only whether the text converts, big-endian
            // into 32 bytes, decides the outcome.
            ret = item.GetBufferFromString(value, ref buffer, option, MetaData.ENDIAN.Big);

            if (ret)
            {
                this.value = value;
                this.cellColor = normalColor;
            }
            else
            {
                if (option.HasFlag(FlashCheckOption.Warn))
                    throw new Exception(Configure.Text.AFIConfig.InvalidValue);
                cellColor = errColor;
            }
            return ret;
        }
        /// <summary>
        /// cellColor is not set here, so GetCellColor returns the default Color until SetValue
        /// first runs.
        /// </summary>
        private AFIConfig_DataCell(string name, string value, string unit)
        {
            Name = name;
            this.value = value;
            Unit = unit;
        }
        public static AFIConfig_DataCell Create(string name, string value, string unit) { return new AFIConfig_DataCell(name, value, unit); }
    }
}
