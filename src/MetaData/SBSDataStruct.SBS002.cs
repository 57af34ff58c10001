/*
 * Decodes a fixed 32-byte SBS block into one text row and copies most of the decoded values into
 * the per-channel StaticValue record. The constructor allocates the buffer and adjusts
 * HubOffsetInit for this block's size. GetStringFromValue first points nValue at the buffer, then
 * reads big-endian 16-bit words at the even offsets 2 through 30. Each word is printed
 * right-aligned to five characters with a trailing space. GetBufferFromString performs no
 * conversion and returns the current buffer as it is.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using System.Text;

#pragma warning disable 0414

namespace Fennovel.BP.SmartBattery.MetaData
{
    class SBS002Group_Tout : SBSDataStruct
    {
        #region Member variable

        #endregion


        #region Constructor

        public SBS002Group_Tout(SBSDataStruct data1)
            : base(data1)
        {
            // 根据SBS手册，定义占用字节数
            // SBS块对应占用字节数
            this.buffer = new byte[32];
            // Adds the difference between this block's 32 bytes and the base class's byte count,
            // so the running offset reflects this block's real size; if the base also reports 32,
            // nothing is added.
            HubOffsetInit += GetByteCount() - base.GetByteCount();
        }

        #endregion


        #region Method

        /// <summary>
        /// SBS块对应字节数
        /// </summary>
        /// <returns></returns>
        public override int GetByteCount()
        {
            // Must match the buffer length set in the constructor, since GetStringFromValue reads
            // up to index 31.
            return 32;
        }

        /// <summary>
        /// SBS块对应故控制码
        /// </summary>
        /// <returns></returns>
        public override uint GetHUBCommand()
        {
            // Bitwise OR merges the block flag with the per-instance Command bits into a single
            // control code.
            return HUB_Command.Block002 | Command;
        }

        /// <summary>
        /// SBS块对应SBS类型
        /// </summary>
        /// <returns></returns>
        public override SBS_TYPE GetSBSType()
        {
            return SBS_TYPE.SBS002_Group43;
        }

        /// <summary>
        /// 从Buffer中获取值
        /// </summary>
        public override void GetDataFromBuffer()
        {
            // Arrays are reference types, so nValue shares the same array as buffer rather than
            // holding a copy.
            nValue = buffer;
        }

        /// <summary>
        /// 从Value转换为String
        /// </summary>
        /// <returns></returns>
        public override string GetStringFromValue()
        {
            GetDataFromBuffer();
            StringBuilder str = new StringBuilder();

            {
                // Bytes 0 and 1 are never read; the word at offset 2 is shown but not stored. For
                // example, bytes 0xFF 0x38 give 65336 as ushort, which the Int16 cast turns into
                // -200, printed as " -200".
                int i = 2;
                // The high byte times 256 plus the low byte reaches at most 65535, so the ushort
                // never wraps.
                ushort num = (System.UInt16)(buffer[i] * 256);
                num += buffer[i + 1];
                str.Append(System.Convert.ToString((Int16)num).PadLeft(5, ' ') + " ");
            }

            {
                int i = 4;
                ushort num = (System.UInt16)(buffer[i] * 256);
                num += buffer[i + 1];
                // Values are stored per channel, so channelIndex must be a valid index into
                // StaticValue before this runs.
                StaticValue[channelIndex].RemainingCapacityEQU = (Int16)num;
                str.Append(System.Convert.ToString((Int16)num).PadLeft(5, ' ') + " ");
            }

            {
                int i = 6;
                ushort num = (System.UInt16)(buffer[i] * 256);
                num += buffer[i + 1];
                StaticValue[channelIndex].FullChargeCapacityEQU = (Int16)num;
                str.Append(System.Convert.ToString((Int16)num).PadLeft(5, ' ') + " ");
            }

            {
                int i = 8;
                ushort num = (System.UInt16)(buffer[i] * 256);
                num += buffer[i + 1];
                StaticValue[channelIndex].FilteredRC = (Int16)num;
                str.Append(System.Convert.ToString((Int16)num).PadLeft(5, ' ') + " ");
            }

            {
                int i = 10;
                ushort num = (System.UInt16)(buffer[i] * 256);
                num += buffer[i + 1];
                StaticValue[channelIndex].FilteredFCC = (Int16)num;
                str.Append(System.Convert.ToString((Int16)num).PadLeft(5, ' ') + " ");
            }


            {
                int i = 12;
                ushort num = (System.UInt16)(buffer[i] * 256);
                num += buffer[i + 1];
                StaticValue[channelIndex].RemainingCapacity = (Int16)num;
                str.Append(System.Convert.ToString((Int16)num).PadLeft(5, ' ') + " ");
            }

            {
                int i = 14;
                ushort num = (System.UInt16)(buffer[i] * 256);
                num += buffer[i + 1];
                StaticValue[channelIndex].FullChargeCapacity = (Int16)num;
                str.Append(System.Convert.ToString((Int16)num).PadLeft(5, ' ') + " ");
            }


            {
                int i = 16;
                ushort num = (System.UInt16)(buffer[i] * 256);
                num += buffer[i + 1];
                StaticValue[channelIndex].FilteredRE = (Int16)num;
                str.Append(System.Convert.ToString((Int16)num).PadLeft(5, ' ') + " ");
            }

            {
                int i = 18;
                ushort num = (System.UInt16)(buffer[i] * 256);
                num += buffer[i + 1];
                StaticValue[channelIndex].FilteredFCE = (Int16)num;
                str.Append(System.Convert.ToString((Int16)num).PadLeft(5, ' ') + " ");
            }

            {
                int i = 20;
                ushort num = (System.UInt16)(buffer[i] * 256);
                num += buffer[i + 1];
                StaticValue[channelIndex].RemainingEnergy = (Int16)num;
                str.Append(System.Convert.ToString((Int16)num).PadLeft(5, ' ') + " ");
            }

            {
                int i = 22;
                ushort num = (System.UInt16)(buffer[i] * 256);
                num += buffer[i + 1];
                StaticValue[channelIndex].FullChargeEnergy = (Int16)num;
                str.Append(System.Convert.ToString((Int16)num).PadLeft(5, ' ') + " ");
            }

            // Like offset 2, the word at 24 is displayed as signed but not saved to StaticValue.
            int j = 24;
            ushort l = (System.UInt16)(buffer[j] * 256);
            l += buffer[j + 1];
            str.Append(System.Convert.ToString((Int16)l).PadLeft(5, ' ') + " ");


            j = 26;
            l = (System.UInt16)(buffer[j] * 256);
            l += buffer[j + 1];
            // The last three words are printed unsigned, so 0xFF38 shows as 65336. PadLeft never
            // truncates, so a value longer than five digits would widen the column.
            str.Append(System.Convert.ToString(l).PadLeft(5, ' ') + " ");

            j = 28;
            l = (System.UInt16)(buffer[j] * 256);
            l += buffer[j + 1];
            str.Append(System.Convert.ToString(l).PadLeft(5, ' ') + " ");

            j = 30;
            l = (System.UInt16)(buffer[j] * 256);
            l += buffer[j + 1];
            str.Append(System.Convert.ToString(l).PadLeft(5, ' ') + " ");

            // Returns 15 fields, each at least five characters wide and followed by a space, which
            // leaves a trailing space at the end of the row.
            return str.ToString();



        }

        /// <summary>
        /// 从String转换为Buffer
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public override byte[] GetBufferFromString(string str)
        {
            // 下位机不会对SBS块进行写操作，因此不需要转换
            return this.buffer;
        }


        #endregion
    }
}
