namespace Fennovel.BP.SmartBattery.USBCOM.Protrol
{
    /// <summary>
    /// 写控制命令 (0x0000)
    /// </summary>
    internal class Protrol002_WriteControl : Protrol002_WriteControlCMD { }

    /// <summary>
    /// 读控制状态 (0x0000)
    /// </summary>
    internal class Protrol002_ReadControlStatus : Protrol002_ReadControlCMD { }

    /// <summary>
    /// 写控制命令后立即读回 (0x0000)
    /// </summary>
    internal class Protrol002_AtomReadWriteControlStatus : Protrol002_ReadControlCMD { }

    /// <summary>
    /// 写子命令后由0x40读回32个字节
    /// </summary>
    internal class Protrol002_ReadRam32byte : Protrol003_ReadControlCMD2 { }
    internal class Protrol002_ReadGauge32byte : Protrol003_ReadControlCMD2 { }

    internal class Protrol002_ReadWorkStatus : Protrol002_ReadControlCMD
    {
        /// <summary>
        /// 读工作状态: 控制命令0x0006 (SBSDataStruct.SetStaticVariables的WorkStatus)
        /// </summary>
        public override USB_STATE DoCommand1<T>(T t, ref byte[] data) => DoCommand1(t, 0x0006, ref data);
    }

    /// <summary>
    /// 第二套接口的工厂(USB_Read)所列的解封读取; 它发给芯片的命令不在src/中, 所以DoCommand返回USB_STATE.Undefined
    /// </summary>
    internal class Protrol002_UnsealChip : USBRead { }
}
