/*
 * Holds one TWI register transfer: a command byte and a 16-bit value, packed into a three-byte
 * buffer in either byte order and unpacked from one. It also holds the value read back, which can
 * be compared with an expected word.
 */
using Fennovel.BP.SmartBattery.MetaData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fennovel.BP.SmartBattery.UnitTest
{
	/// <summary>
	/// SBSContent和SBSUnit的主要区别：
	/// SBSUnit是针对具体命令而言的时候使用的命令；
	/// SBSContent是将很多个命令放在一起的，CommandConfig的命令存储在其中
	/// </summary>
	class SBSUnit
	{
		#region 读写特定寄存器
		/// <summary>
		/// TWI命令
		/// </summary>
		public int TWICMD { get; set; } = 0;
		/// <summary>
		/// TWI写入值
		/// </summary>
		public int TWIContent { get; set; } = 0;
		/// <summary>
		/// TWI读出值
		/// </summary>
		public int TWIData { get; set; } = 0;
		
		/// <summary>
		/// 设备的芯片号
		/// </summary>
		public int ChipAddress { get; }
		/// <summary>
		/// 执行对象
		/// </summary>
		public ushort Command { get; }
		/// <summary>
		/// 该命令是否是密封命令
		/// </summary>
		public bool IsSealedCMD { get => SH366002_OnchipSBS.GetPriority(TWICMD) == 64; }
		/// <summary>
		/// 判断传出数据是否与传入数据一致
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public bool IsDataCorrect(ushort data)
		{
			// Compares only the low two bytes of TWIData with the expected word, so higher bits of
			// TWIData are ignored.
			if ((byte)TWIData != (byte)data) return false;
			if ((byte)(TWIData >> 8) != (byte)(data >> 8)) return false;
			return true;
		}
		/// <summary>
		/// 从传输数据中截取出指令和数据
		/// </summary>
		/// <param name="srcbuf"></param>
		/// <param name="startIndex"></param>
		/// <param name="endian"></param>
		public void GetUnitFromBytes(Byte[] srcbuf, int startIndex, MetaData.ENDIAN endian = ENDIAN.Big)
		{
			// The big-endian layout is [command, high, low] and the little-endian layout is [low,
			// high, command]. For example, big-endian bytes 09 0E 74 give command 0x09 and content
			// 0x0E74. The range from startIndex to startIndex + 2 must lie within the buffer.
			if (endian == ENDIAN.Big)
			{
				TWICMD = srcbuf[startIndex];
				TWIContent = (srcbuf[startIndex + 1] << 8) + srcbuf[startIndex + 2];
			}
			else
			{
				TWICMD = srcbuf[startIndex + 2];
				TWIContent = (srcbuf[startIndex + 1] << 8) + srcbuf[startIndex];
			}
			
		}

		/// <summary>
		/// 获取传输的数据
		/// </summary>
		/// <returns></returns>
		public Byte[] GetBuffer(ENDIAN endian = ENDIAN.Big)
		{
			// This is the reverse of GetUnitFromBytes. Only the low byte of TWICMD and the low 16
			// bits of TWIContent are kept.
			var res = new byte[3];
			if (endian == ENDIAN.Big)
			{
				res[0] = (byte)TWICMD;
				res[1] = (byte)(TWIContent >> 8);
				res[2] = (byte)TWIContent;
			}
			else
			{
				res[2] = (byte)TWICMD;
				res[1] = (byte)(TWIContent >> 8);
				res[0] = (byte)TWIContent;
			}
			return res;
		}

		#region constructor
		public SBSUnit(int ChipAddress, int Command)
		{
			this.ChipAddress = ChipAddress;
			this.Command = (ushort)Command;
		}
		#endregion
		#endregion
	}
	static class SH366002_OnchipSBS_Extend
	{
		private static Random rand = new Random();
		/// <summary>
		/// Picks a key at random through one shared Random. An empty dictionary makes ElementAt(0)
		/// throw ArgumentOutOfRangeException.
		/// </summary>
		public static TKey GetRandomKey<TKey, TValue>(this Dictionary<TKey, TValue> dict)
		{
			return dict.Keys.ElementAt(rand.Next(dict.Count));
		}
	}
	class SH366002_ParasiteTest
	{
	}


}
