using System;

namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    #region SH366003与SH366002相同的命令
    class Protrol003_ReadSMData : Protrol002_ReadSMData { }
    class Protrol003_WriteSMData : Protrol002_WriteSMData { }
    class Protrol003_ReadCMD : Protrol002_ReadCMD { }
    class Protrol003_WriteCMD : Protrol002_WriteCMD { }
    class Protrol003_ReadMultiByte : Protrol002_ReadMultiByte { }
    class Protrol003_WriteMultiByte : Protrol002_WriteMultiByte { }
    class Protrol003_ReadMultiByteNoInc : Protrol002_ReadMultiByteNoInc { }
    class Protrol003_WriteMultiByteNoInc : Protrol002_WriteMultiByteNoInc { }
    class Protrol003_WriteMultiByteSep : Protrol002_WriteMultiByteSep { }
    class Protrol003_WriteMultiReadMulti : Protrol002_WriteMultiReadMulti { }
    class Protrol003_Parasite_ReadSMData : Protrol002_Parasite_ReadSMData { }
    class Protrol003_Parasite_WriteSM : Protrol002_Parasite_WriteSM { }
    class Protrol003_Parasite_WriteSMDataCRC : Protrol002_Parasite_WriteSMDataCRC { }
    class Protrol003_ReadFlashClass : Protrol002_ReadFlashClass { }
    class Protrol003_WriteFlashClass : Protrol002_WriteFlashClass { }
    class Protrol003_ReadFlashValue : Protrol002_ReadFlashValue { }
    class Protrol003_WriteFlashValue : Protrol002_WriteFlashValue { }
    class Protrol003_ReadManufactureBlock : Protrol002_ReadManufactureBlock { }
    #endregion

    #region SH366003控制命令: 子命令写入0x00/0x3E, 结果在0x40
    class Protrol003_WriteControl : Protrol003_WriteControlCMD { }

    /// <summary>
    /// 读控制状态 (0x00)
    /// </summary>
    class Protrol003_ReadControlStatus : Protrol003_ReadControlCMD2 { }

    /// <summary>
    /// 写子命令后读回0x40的结果
    /// </summary>
    class Protrol003_AtomReadWriteControlStatus : Protrol003_ReadControlCMD { }

    /// <summary>
    /// 写子命令后由0x40读回多个字节
    /// </summary>
    class Protrol003_ReadControlCMD3 : Protrol003_ReadControlCMD2 { }
    class Protrol003_ReadRam32byte : Protrol003_ReadControlCMD2 { }
    class Protrol003_ReadGauge32byte : Protrol003_ReadControlCMD2 { }
    class Protrol003_ReadRam : Protrol003_ReadControlCMD2 { }
    #endregion

    #region IAP用的多字节读写
    /// <summary>
    /// 固件更新用的多字节读取 (ReadMultiByte_CmdIncFU)
    /// </summary>
    class Protrol003_ReadMultiByteFU : USBRead
    {
        public override USB_STATE DoCommand1<T>(T t, ushort Command, ref byte[] data)
        {
            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                    return state;
                }
                if (!t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                    return state;
                }
                if (!LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    return state;
                }
                if (!t.ReadMultiByte_CmdIncFU((byte)Command, ref data))
                {
                    state = USB_STATE.ReadErr;
                    return state;
                }

                state = USB_STATE.OK;
                return state;
            }
            finally
            {
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
        }
    }

    /// <summary>
    /// 固件更新用的多字节写入 (WriteMultiByte_CmdIncFU)
    /// </summary>
    class Protrol003_WriteMultiByteFU : USBWrite
    {
        public override USB_STATE DoCommand1<T>(T t, ushort command, byte[] data)
        {
            USB_STATE state = USB_STATE.Undefined;
            try
            {
                if (t == null)
                {
                    state = USB_STATE.DriverNullErr;
                    return state;
                }
                if (!t.LockUSB())
                {
                    state = USB_STATE.EnterLockErr;
                    return state;
                }
                if (!LinkDrive.DoCommand(t))
                {
                    state = USB_STATE.LinkErr;
                    return state;
                }
                if (!t.WriteMultiByte_CmdIncFU((byte)command, data))
                {
                    state = USB_STATE.WriteErr;
                    return state;
                }

                state = USB_STATE.OK;
                return state;
            }
            finally
            {
                if (state != USB_STATE.EnterLockErr)
                    t?.UnlockUSB();
            }
        }
    }
    #endregion
}
