/*
 * One named, addressed flash value shown in a list and exposed to the ChemID loaders through
 * IGUI_ChemID. Text-to-byte conversion is delegated to the first normal flash item with the same
 * command address, and on success the stored text is replaced with that item's own formatting of
 * the bytes. Assigning Value runs this conversion and reports the outcome through a static
 * callback set with SetDelegate.
 */
using System;
using Fennovel.BP.SmartBattery.MetaData;
using System.Linq;

namespace Fennovel.BP.SmartBattery.Gauge
{
    /// <summary>
    /// Contract the ChemID loaders use to read each flash entry's text and convert it into bytes
    /// with a chosen check option and byte order.
    /// </summary>
    interface IGUI_ChemID
    {
        string Name { get; }
        /// <summary>
        /// 获取值
        /// </summary>
        /// <returns></returns>
        string GetValue();
        /// <summary>
        /// 获取命令,OCV,Ra, Rb
        /// </summary>
        /// <returns></returns>
        ushort GetCommand();

        /// <summary>
        /// 根据文本信息得到字节组
        /// </summary>
        /// <param name="value"></param>
        /// <param name="buffer"></param>
        /// <returns></returns>
        bool GetBufferFromString(string value, ref byte[] buffer, FlashCheckOption checkOption, ENDIAN endian);
    }

    public class GaugeListView : IGUI_ChemID
    {
        #region property
        /// <summary>
        /// 显示的名称
        /// </summary>
        public string Name
        {
            get;
            private set;
        }
        private string property_Value;
        /// <summary>
        /// 具体值，如果改变会改变对应value
        /// </summary>
        public string Value
        {
            get
            {
                return property_Value;
            }
            // The assigned text is never stored directly; it replaces the old value only through
            // GetBufferFromString, so rejected text leaves the previous value in place.
            set
            {
                bool result = true;
                string err_msg = string.Empty;
                try
                {
                    byte[] buffer = new byte[32];
                    result = GetBufferFromString(value, ref buffer, FlashCheckOption.CheckandWarn, Endian);
                    // Status becomes OK whenever no exception is thrown, even if the conversion
                    // returned false; that false result reaches only the callback.
                    valueStatus = FlashValueStatus.OK;
                }
                catch (Exception ex)
                {
                    err_msg = ex.Message;
                    valueStatus = FlashValueStatus.Err;
                }
                finally
                {
                    // The callback runs in every case, so SetDelegate must be called before any
                    // assignment, or this line throws NullReferenceException.
                    UpdateWinformGUI_FlashScan(result, err_msg);
                }
            }
        }
        private object object_Value;
        /// <summary>
        /// 具体单位
        /// </summary>
        public string Unit
        {
            get;
            private set;
        }
        private FlashValueStatus valueStatus = FlashValueStatus.OK;
        /// <summary>
        /// 地址号
        /// </summary>
        public readonly ushort Address;
        /// <summary>
        /// 大小端
        /// </summary>
        public readonly ENDIAN Endian;
        #endregion
        private GaugeListView(string name, string value, string unit, ushort address, ENDIAN endian)
        {
            this.Name = name;
            this.Unit = unit;
            this.property_Value = value;
            this.Address = address;
            this.Endian = endian;
            this.object_Value = null;
        }

        public static GaugeListView Create(string name, string value, string unit, ushort address, ENDIAN endian)
        {
            return new GaugeListView(name, value, unit, address, endian);
        }
        /// <summary>
        /// Shared by all instances and null until SetDelegate runs.
        /// </summary>
        private static Action<bool, string> UpdateWinformGUI_FlashScan = null;
        public static void SetDelegate(Action<bool, string> updateGUI)
        {
            UpdateWinformGUI_FlashScan = updateGUI;
        }
        public FlashValueStatus GetValueStatus()
        {
            return valueStatus;
        }

        private string GetStringFromValue()
        {
            return string.Empty;
        }
        /// <summary>
        /// 得到值
        /// </summary>
        /// <returns></returns>
        public string GetValue()
        {
            return property_Value;
        }

        /// <summary>
        /// The address also serves as the command used to find the matching flash item.
        /// </summary>
        public ushort GetCommand()
        {
            return Address;
        }
        public bool GetBufferFromString(string value, ref byte[] buffer, FlashCheckOption checkOption, ENDIAN endian)
        {
            // If several items share the address, only the first is used; if none does, an
            // ArgumentNullException naming the address in hex is thrown.
            var targetFlash = Data.GetInstance().EnumFlashListNormal()
                        .Where(x => x.GetCommand() == Address).ToList();
            if (targetFlash == null ||
                targetFlash.Count == 0)
                throw new ArgumentNullException("Flash Value at Address 0x" +
                    Address.ToString("X4") + "doesn't exist!");

            var currentFlash = targetFlash.ElementAt(0);
            if (!currentFlash.GetBufferFromString(value, ref buffer, checkOption, endian))
                return false;
            // Reading the buffer back in the same byte order normalises the stored text and
            // refreshes the cached object value.
            property_Value = currentFlash.GetStringFromBuffer(ref buffer, endian);
            object_Value = currentFlash.GetObjValue();
            return true;
        }
    }
}
