/*
 * Builds and runs the calibration items for SH366003-type devices. Create picks a subclass per
 * CaliCMD. Factory registers one item per command for a channel, plus two parasite items when
 * enabled. The two lookup overrides turn an integer row key into the stored Calibration item or
 * SBS data item. Voltage-style items encode a signed 16-bit integer, temperature items encode
 * tenths of a kelvin, and board-offset items send zeros. Depending on the form's static
 * caliType_pub, DoCalibrate either writes two bytes to address 0x0000 over USB or stores them in
 * the form's shared Calibrate_v_t_buf, so the form must set that state before calling.
 */
using System;
using System.Linq;
using System.Text;

using Fennovel.BP.SmartBattery.Utility;

namespace Fennovel.BP.SmartBattery.MetaData
{
    /// <summary>
    /// 从原有210重构
    /// 现在更一致，更直观
    /// </summary>
    class Calibration_SH366003 : Calibration
    {
        public Calibration_SH366003(int channelIndex, DEVICE_ID deviceID, string format, ENDIAN endian, CaliCMD caliType, USB usb)
            : base(channelIndex, deviceID, format, endian, caliType, usb)
        {
        }

        /// <summary>
        /// Maps each supported CaliCMD to the subclass that owns its byte encoding. Current and
        /// every voltage command share the signed 16-bit integer class, the four temperature
        /// commands share the kelvin class, and the parasite commands go to the
        /// Calibration_Parasite classes. Every item gets format "D", so voltage parsing stays
        /// decimal. Any other command throws ArgumentException.
        /// </summary>
        public static Calibration Create(int channelIndex, DEVICE_ID deviceID, ENDIAN endian, CaliCMD caliCMD, USB usb)
        {
            switch (caliCMD)
            {
                case CaliCMD.Board:
                    return new Calibration_SH366003_BoardOffset(channelIndex, deviceID, "D", endian, caliCMD, usb);
                case CaliCMD.Current:
                case CaliCMD.Voltage:
                case CaliCMD.Cell1Voltage:
                case CaliCMD.Cell2Voltage:
                case CaliCMD.BatteryVoltage:
                case CaliCMD.PackVoltage:
                        return new Calibration_SH366003_Voltage(channelIndex, deviceID, "D", endian, caliCMD, usb);
                case CaliCMD.IntTemper:
                case CaliCMD.ExtTemper:
                case CaliCMD.InternalTemper:
                case CaliCMD.TS1Temper:
                        return new Calibration_SH366003_Temperature(channelIndex, deviceID, "D", endian, caliCMD, usb);

                case CaliCMD.Parasite_Board:
                        return new Calibration_Parasite_BoardOffset(channelIndex, deviceID, "D", endian, caliCMD, usb);
                case CaliCMD.Parasite_Current:
                        return new Calibration_Parasite_Current(channelIndex, deviceID, "D", endian, caliCMD, usb);
                default:
                    throw new ArgumentException("This CaliCMD " + caliCMD.ToString() + " doesn't support!");
            }
        }

        /// <summary>
        /// 工厂方法, 请注意调用顺序
        /// 选择了调试的channel:CurrentChannel
        /// 加入此channel的各个Item
        /// </summary>
        /// <param name="index"></param>
        /// <param name="deviceID"></param>
        public static void Factory(int index, DEVICE_ID deviceID)
        {
            // Set before any AddItem_Calibrate call, keeping the order the summary asks for. Each
            // item below also gets its own USB object created for the same command.
            CurrentChannel = index;
            AddItem_Calibrate(
                index, Create(index, deviceID, ENDIAN.Little, CaliCMD.Board, USB.Create(CaliCMD.Board, deviceID))
                );
            AddItem_Calibrate(
                index, Create(index, deviceID, ENDIAN.Little, CaliCMD.Voltage, USB.Create(CaliCMD.Voltage, deviceID))
                );
            AddItem_Calibrate(
                index, Create(index, deviceID, ENDIAN.Little, CaliCMD.ExtTemper, USB.Create(CaliCMD.ExtTemper, deviceID))
                );
            AddItem_Calibrate(
                index, Create(index, deviceID, ENDIAN.Little, CaliCMD.IntTemper, USB.Create(CaliCMD.IntTemper, deviceID))
                );

            AddItem_Calibrate(
                index, Create(index, deviceID, ENDIAN.Little, CaliCMD.Current, USB.Create(CaliCMD.Current, deviceID))
                );
            AddItem_Calibrate(
                index, Create(index, deviceID, ENDIAN.Little, CaliCMD.Cell1Voltage, USB.Create(CaliCMD.Cell1Voltage, deviceID))
                );
            AddItem_Calibrate(
                index, Create(index, deviceID, ENDIAN.Little, CaliCMD.Cell2Voltage, USB.Create(CaliCMD.Cell2Voltage, deviceID))
                );
            AddItem_Calibrate(
                index, Create(index, deviceID, ENDIAN.Little, CaliCMD.BatteryVoltage, USB.Create(CaliCMD.BatteryVoltage, deviceID))
                );
            AddItem_Calibrate(
                index, Create(index, deviceID, ENDIAN.Little, CaliCMD.PackVoltage, USB.Create(CaliCMD.PackVoltage, deviceID))
                );
            AddItem_Calibrate(
                index, Create(index, deviceID, ENDIAN.Little, CaliCMD.InternalTemper, USB.Create(CaliCMD.InternalTemper, deviceID))
                );
            AddItem_Calibrate(
                index, Create(index, deviceID, ENDIAN.Little, CaliCMD.TS1Temper, USB.Create(CaliCMD.TS1Temper, deviceID))
                );

            // Parasite items are added only when the configuration enables them. Otherwise eleven
            // items are added and GetCalibration keys 5 and 6 name entries that were never added.
            if (Configure.IsParasiteEnable)
            {
                AddItem_Calibrate(
                    index, Create(index, deviceID, ENDIAN.Little, CaliCMD.Parasite_Board, USB.Create(
                        CaliCMD.Parasite_Board, deviceID))
                    );

                AddItem_Calibrate(
                    index, Create(index, deviceID, ENDIAN.Little, CaliCMD.Parasite_Current, USB.Create(
                        CaliCMD.Parasite_Current, deviceID))
                    );
            }

        }

        /// <summary>
        /// 根据行名找到Dictionary种类
        /// </summary>
        /// <param name="channelIndex"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        protected override Calibration GetCalibration(int channelIndex, int key)
        {
            // Row keys are fixed integers unrelated to CaliCMD order. 0–4 are voltage, external
            // temperature, internal temperature, current and board; 5 and 6 are parasite current
            // and parasite board; 7–12 are cell 1, cell 2, battery, pack, internal and TS1. Any
            // other key returns null.
            switch (key)
            {
                case 4: //"Board Offset:";
                    return GetCaliCMDDict(channelIndex)[CaliCMD.Board];
                case 0: //"Voltage Offset:";
                    return GetCaliCMDDict(channelIndex)[CaliCMD.Voltage];
                case 3: //"Current:";
                    return GetCaliCMDDict(channelIndex)[CaliCMD.Current];
                case 1: //"External Temperature Offset:";
                    return GetCaliCMDDict(channelIndex)[CaliCMD.ExtTemper];
                case 2: //"Internal Temperature Offset:";
                    return GetCaliCMDDict(channelIndex)[CaliCMD.IntTemper];
                case 7: //"Cell1 Voltage";
                    return GetCaliCMDDict(channelIndex)[CaliCMD.Cell1Voltage];
                case 8: //"Cell2 Voltage";
                    return GetCaliCMDDict(channelIndex)[CaliCMD.Cell2Voltage];
                case 9: //"BatteryVoltage";
                    return GetCaliCMDDict(channelIndex)[CaliCMD.BatteryVoltage];
                case 10: //"PackVoltage";
                    return GetCaliCMDDict(channelIndex)[CaliCMD.PackVoltage];
                case 11: //"InternalTemperature";
                    return GetCaliCMDDict(channelIndex)[CaliCMD.InternalTemper];
                case 12: //"TS1Temperature";
                    return GetCaliCMDDict(channelIndex)[CaliCMD.TS1Temper];
                case 6: //"Parasite Offset:";
                    return GetCaliCMDDict(channelIndex)[CaliCMD.Parasite_Board];
                case 5: //"Parasite Current:";
                    return GetCaliCMDDict(channelIndex)[CaliCMD.Parasite_Current];
                default:
                    return null;
            }
        }

        protected override SBSDataListItem GetSBS(int channelIndex, int key)
        {
            // Uses the same keys as GetCalibration but not always the same item. Keys 3 and 4 both
            // read the Current value, keys 5 and 6 both read Parasite_Current, and keys 2 and 11
            // both read the InternalTemper entry. The null-conditional yields null when the
            // channel has no SBS list.
            switch (key)
            {
                case 0: //"Voltage Offset:";
                    return GetSBSListDict(channelIndex)?.ValueByKey(CaliCMD.Voltage);
                case 3:
                case 4: //"Current:";
                    return GetSBSListDict(channelIndex)?.ValueByKey(CaliCMD.Current);
                case 1: //"External Temperature Offset:";
                    return GetSBSListDict(channelIndex)?.ValueByKey(CaliCMD.ExtTemper);
                case 2: //"Internal Temperature Offset:";
                    return GetSBSListDict(channelIndex)?.ValueByKey(CaliCMD.InternalTemper);
                case 7: //"Cell1 Voltage";
                    return GetSBSListDict(channelIndex)?.ValueByKey(CaliCMD.Cell1Voltage);
                case 8: //"Cell2 Voltage";
                    return GetSBSListDict(channelIndex)?.ValueByKey(CaliCMD.Cell2Voltage);
                case 9: //"BatteryVoltage";
                    return GetSBSListDict(channelIndex)?.ValueByKey(CaliCMD.BatteryVoltage);
                case 10: //"PackVoltage";
                    return GetSBSListDict(channelIndex)?.ValueByKey(CaliCMD.PackVoltage);
                case 11: //"InternalTemperature";
                    return GetSBSListDict(channelIndex)?.ValueByKey(CaliCMD.InternalTemper);
                case 12: //"TS1Temperature";
                    return GetSBSListDict(channelIndex)?.ValueByKey(CaliCMD.TS1Temper);
                case 5:
                case 6: //"Parasite Current:";
                    return GetSBSListDict(channelIndex)?.ValueByKey(CaliCMD.Parasite_Current);
                default:
                    return null;
            }
        }

    }

    /// <summary>
    /// Encodes its value as a signed 16-bit integer; Create uses it for current and all voltage
    /// commands.
    /// </summary>
    class Calibration_SH366003_Voltage : Calibration_SH366003
    {
        public Calibration_SH366003_Voltage(int channelIndex, DEVICE_ID deviceID, string format, ENDIAN endian, CaliCMD caliType, USB usb)
: base(channelIndex, deviceID, format, endian, caliType, usb)
        {
        }

        public override bool GetBufferFromString(string value, string format, ENDIAN endian, ref byte[] buf)
        {
            System.Globalization.NumberStyles style = System.Globalization.NumberStyles.Integer;
            // Any "x" in the format, in either case, switches to hex parsing; the "D" supplied by
            // Create keeps it decimal.
            if (format.ToLower().IndexOf("x") != -1)
                style = System.Globalization.NumberStyles.HexNumber;
            if (short.TryParse(value, style, null, out short val))
            {
                // The buffer passed in is replaced, not filled. BitConverter uses the host byte
                // order, little-endian on usual hosts, so "1000" (0x03E8) gives [0xE8, 0x03] and
                // "-5" gives [0xFB, 0xFF]; Big reverses the pair. Text outside -32768..32767 fails
                // TryParse and returns false.
                buf = BitConverter.GetBytes(val);
                if (endian == ENDIAN.Big)
                    buf = buf.Reverse().ToArray();
                return true;
            }
            else
                return false;
        }

        public override bool DoCalibrate(string chipValue, string inputValue)
        {
            // The chip value is parsed only so that an unparsable chip string returns false before
            // anything is written; its bytes are never sent.
            byte[] chipBuff = new byte[2];
            if (!GetBufferFromString(chipValue, format, endian, ref chipBuff))
                return false;

            byte[] inputBuff = new byte[2];
            if (!GetBufferFromString(inputValue, format, endian, ref inputBuff))
                return false;

            // Sends only the two input bytes, to address 0x0000 on this channel, and passes the
            // USB result back.
            return m_usb.Write(channelIndex, 0x0000, inputBuff);
        }

        public override bool DoCalibrate(string chipValue, string inputValue, int key)
        {
            byte[] chipBuff = new byte[2];
            if (!GetBufferFromString(chipValue, format, endian, ref chipBuff))
                return false;

            byte[] inputBuff = new byte[2];
            if (!GetBufferFromString(inputValue, format, endian, ref inputBuff))
                return false;

            // Branches on the form's static caliType_pub, not on any argument. Types 2, 12 and 13
            // store the encoded pair in fixed slots 3–4, 5–6 and 7–8 of the shared buffer and
            // return true with no USB traffic. Any other type writes directly to address 0x0000.
            if (GUI.Form_Calibrate.caliType_pub == 2)
            {
                GUI.Form_Calibrate.Calibrate_v_t_buf[3] = inputBuff[0];
                GUI.Form_Calibrate.Calibrate_v_t_buf[4] = inputBuff[1];
            }
            else if (GUI.Form_Calibrate.caliType_pub == 12)
            {
                GUI.Form_Calibrate.Calibrate_v_t_buf[5] = inputBuff[0];
                GUI.Form_Calibrate.Calibrate_v_t_buf[6] = inputBuff[1];
            }
            else if (GUI.Form_Calibrate.caliType_pub == 13)
            {
                GUI.Form_Calibrate.Calibrate_v_t_buf[7] = inputBuff[0];
                GUI.Form_Calibrate.Calibrate_v_t_buf[8] = inputBuff[1];
            }
            else
            {
                return m_usb.Write(channelIndex, 0x0000, inputBuff);
            }
            return true;
        }

    }

    /// <summary>
    /// Encodes a temperature as an unsigned count of tenths of a kelvin, from a value taken as
    /// degrees Celsius.
    /// </summary>
    class Calibration_SH366003_Temperature : Calibration_SH366003
    {
        public Calibration_SH366003_Temperature(int channelIndex, DEVICE_ID deviceID, string format, ENDIAN endian, CaliCMD caliType, USB usb)
: base(channelIndex, deviceID, format, endian, caliType, usb)
        {
        }

        public override bool GetBufferFromString(string value, string format, ENDIAN endian, ref byte[] buf)
        {
            // Parses a decimal number with the current culture; of the other arguments, only
            // endian changes the result.
            if (double.TryParse(value, out double val))
            {
                // Adds 273.1 and scales by ten, and the cast drops any fraction. For example,
                // 25.06 gives about 2981.6, stored as 2981 (0x0BA5), which is [0xA5, 0x0B] on a
                // little-endian host.
                ushort result = (ushort)((val + 273.1) * 10);
                buf = BitConverter.GetBytes(result);
                if (endian == ENDIAN.Big)
                    buf = BitConverter.GetBytes((short)(result << 8 | result >> 8));
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Same flow as the voltage class: the chip value is only validated, and the Kelvin-encoded
        /// input is written to address 0x0000.
        /// </summary>
        public override bool DoCalibrate(string chipValue, string inputValue)
        {
            byte[] chipBuff = new byte[2];
            if (!GetBufferFromString(chipValue, format, endian, ref chipBuff))
                return false;

            byte[] inputBuff = new byte[2];
            if (!GetBufferFromString(inputValue, format, endian, ref inputBuff))
                return false;

            return m_usb.Write(channelIndex, 0x0000, inputBuff);
        }

        public override bool DoCalibrate(string chipValue, string inputValue, int key)
        {
            byte[] chipBuff = new byte[2];
            if (!GetBufferFromString(chipValue, format, endian, ref chipBuff))
                return false;

            byte[] inputBuff = new byte[2];
            if (!GetBufferFromString(inputValue, format, endian, ref inputBuff))
                return false;


            // Never writes to USB once both strings parse. Type 4 stores the pair in slots 9–10 of
            // the shared buffer, every other type uses slots 11–12, and true is returned.
            if (GUI.Form_Calibrate.caliType_pub == 4)
            {
                GUI.Form_Calibrate.Calibrate_v_t_buf[9] = inputBuff[0];
                GUI.Form_Calibrate.Calibrate_v_t_buf[10] = inputBuff[1];
            }
            else
            {
                GUI.Form_Calibrate.Calibrate_v_t_buf[11] = inputBuff[0];
                GUI.Form_Calibrate.Calibrate_v_t_buf[12] = inputBuff[1];
            }

            return true;
        }

    }

    /// <summary>
    /// 独有的Board Offset命令
    /// </summary>
    class Calibration_SH366003_BoardOffset : Calibration_SH366003
    {
        public Calibration_SH366003_BoardOffset(int channelIndex, DEVICE_ID deviceID, string format, ENDIAN endian, CaliCMD caliType, USB usb)
: base(channelIndex, deviceID, format, endian, caliType, usb)
        {
        }
        /// <summary>
        /// Ignores both strings and writes two zero bytes to address 0x0000, so a board-offset
        /// calibration needs no user value and cannot fail on parsing.
        /// </summary>
        public override bool DoCalibrate(string chipValue, string inputValue)
        {
            byte[] chipBuff = new byte[2];
            return m_usb.Write((int)channelIndex, 0x0000, chipBuff);
        }

        /// <summary>
        /// Performs the same zero write as the two-argument form; unlike the voltage and
        /// temperature classes, it does not consult caliType_pub or the shared buffer.
        /// </summary>
        public override bool DoCalibrate(string chipValue, string inputValue, int key)
        {
            byte[] chipBuff = new byte[2];
            return m_usb.Write(channelIndex, 0x0000, chipBuff);
        }
    }

}
