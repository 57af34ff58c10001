namespace Fennovel.BP.SmartBattery.USBCOM
{
    /// <summary>
    /// 协议层所用的驱动操作 (USBDriver实现)
    /// </summary>
    public interface IUSBDriver
    {
        bool LockUSB();
        bool UnlockUSB();
        bool LinkDrive();
        bool SetSlaveAddress(byte adr);

        byte? SlaveAddress { get; }
        byte? SlaveAddress_R { get; }
        byte? SlaveAddress_W { get; }

        bool WriteSingleByte(byte Command, byte Data);
        bool WriteDualByte(byte Command, byte[] Data);
        bool WriteMultiByte_CmdInc(byte Command, byte[] Data);
        bool WriteMultiByte_CmdIncFU(byte Command, byte[] Data);
        bool WriteMultiByte_NoInc(byte Command, byte[] Data);
        bool WriteMultiByte_Speical(byte Command, byte[] Data);

        bool ReadSingleByte(byte Command, ref byte Data);
        bool ReadDualByte(byte Command, ref byte[] Data);
        bool ReadMultiByte_CmdInc(byte Command, ref byte[] Data);
        bool ReadMultiByte_CmdIncFU(byte Command, ref byte[] Data);
        bool ReadMultiByte_NoInc(byte Command, ref byte[] Data);
        bool ReadMultiByte_Speical(byte Command, ref byte[] Data);

        bool WriteMultiReadMulti(byte[] Command, ref byte[] Data);
    }
}
