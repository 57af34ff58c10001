/*
 * Models the selectable rows of the MTools lists and the per-command configuration entries. FValue
 * rows are parsed from and written back to "Name=Value=Selected" text. Each new FValue joins one
 * shared static BindingList. A row can look up its flash class, offset and byte count through the
 * Data singleton to build a hub offset and a global enable-bit position. FClass keeps a similar
 * static list with one row per ClassID. CommandConfig stores limits as strings, tracks invalid
 * fields in a CheckFlagGroup bit set, and its static Create methods pick a subclass from the top
 * byte of a hub command.
 */
using ProjectBasement.MUI;
using Fennovel.BP.SmartBattery.BaseClasses;
using Fennovel.BP.SmartBattery.MetaData;
using Fennovel.BP.SmartBattery.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Policy;
using System.Text;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;

namespace Fennovel.BP.SmartBattery.MTools
{
	/// <summary>
	/// MTools中的列表的标题
	/// </summary>
	class FValue
	{
		#region Header
		/// <summary>
		/// Backing field that the header's setter writes directly on the other rows, so those rows
		/// don't cascade again.
		/// </summary>
		private bool _IsSelected;
		public readonly bool IsHeader;
		/// <summary>
		/// Called after a header row changes the selection of every row. It must be assigned before
		/// any header's IsSelected is set, because it is invoked without a null check.
		/// </summary>
		public static Action Refreah;
		/// <summary>
		/// Class_Offset均无效
		/// </summary>
		private const int num_invalid = -1;


		public string Name { get; set; }
		public string Value { get; set; }

		// Class ID
		// Offset
		// Length
		// Enable Bit Index

		public bool IsSelected
		{
			get
			{
				return _IsSelected;
			}
			set
			{
				_IsSelected = value;
				if (IsHeader)
				{
					// The lambda writes the field rather than the property, so other rows, even
					// other headers, don't repeat the cascade or call Refreah again. The header's
					// own field is also set here.
					list.ForEvery(f => f._IsSelected = value);
					Refreah();
				}
			}
		}

		/// <summary>
		/// A row counts as selected for output only if it is not a header, is selected, and its
		/// Name is not an AFI version header.
		/// </summary>
		public bool IsSelected_Valid()
		{
			return (!IsHeader && IsSelected && !Data.IsAFIVersionHeader(Name));
		}
		private int classID = -1;
		private int classOffset = -1;
		/// <summary>
		/// There are 32 * 8 = 256 enable bits reserved per flash class, so EnableLength_Int32 is
		/// 256 / 32 = 8 words.
		/// </summary>
		public static int EnableLength_Bitwise { get => 32 * 8; }
		public static int EnableLength_Int32 { get => EnableLength_Bitwise / 32; }
		private int enableOffset = -1;
		private int byteCount = -1;
		public int GetClassID() => classID;
		public int GetClassOffset() => classOffset;
		public int GetEnableOffset() => enableOffset;
		public int GetByteCount() => byteCount;
		/// <summary>
		/// The hub offset is HUB_Command.Flash OR'd with the class ID shifted into bits 8 and up
		/// and the class offset in the low bits. For example, class 3 at offset 0x10 gives Flash |
		/// 0x0310. An offset above 0xFF would overlap the class bits, and with -1 fields the casts
		/// set every bit, so call this only after IsValidFlashValue is true.
		/// </summary>
		public uint GetHubOffset() => HUB_Command.Flash | (uint)(classID << 8) | (uint)classOffset;

		/// <summary>
		/// All four fields start at -1 and are reset to -1 when UpdateClassInfo finds no match, so
		/// this is true only after a successful lookup.
		/// </summary>
		public bool IsValidFlashValue()
		{
			if (classID == num_invalid) return false;
			if (classOffset == num_invalid) return false;
			if (enableOffset == num_invalid) return false;
			if (byteCount == num_invalid) return false;
			return true;
		}

		/// <summary>
		/// 为了获取Offset需要的信息
		/// </summary>
		public bool UpdateClassInfo()
		{
			// Matches the AFI flash list by Name. When several entries share the name, only the
			// first is used.
			var infos = Data.GetInstance().EnumFlashListAFI().Where(x => x.Name == Name).ToList();
			if (infos.Count == 0)
			{
				classID = num_invalid;
				classOffset = num_invalid;
				byteCount = num_invalid;
				enableOffset = num_invalid;
				return false;
			}
			var info = infos.ElementAt(0);
			classID = info.GetClassID();
			classOffset = info.GetClassOffset();
			byteCount = info.GetByteCount();

			// The enable offset counts 256 bits for every flash class key that sorts below this
			// class ID, then adds the class offset. For example, with keys 0, 1 and 2, class 2 at
			// offset 5 gives 256 + 256 + 5 = 517. If the class ID is not among the keys, every key
			// is counted.
			enableOffset = 0;


			foreach (var item in FlashClass.EnumAllKeys().OrderBy(k => k))
			{
				if (item == classID)
				{
					break;
				}
				enableOffset += EnableLength_Bitwise;
			}
			enableOffset += classOffset;


			return true;
		}
		#endregion Header
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Name"></param>
		/// <param name="Value"></param>
		/// <param name="Selected"></param>
		/// <param name="IsHeader"></param>
		public FValue(string Name, string Value, bool Selected = false,
			bool IsHeader = false)
		{
			this.Name = Name;
			this.Value = Value;
			// IsHeader is still false here because it is assigned on the next line. The setter
			// therefore only stores the flag, never touches the list and never calls Refreah
			// during construction.
			this.IsSelected = Selected;
			this.IsHeader = IsHeader;

			// The list is created on first use. Every constructed row is appended, including
			// headers and rows built by Create and CreateSelected, and no duplicate check is made.
			if (list==null) list = new BindingList<FValue>();
			list.Add(this);
		}

		public static FValue Create(string Name, string Value, bool Selected = false,
			bool IsHeader = false)
		{
			return new FValue(Name, Value, Selected, IsHeader);
		}

		/// <summary>
		/// Splits on '=' and expects Name, Value and a bool in that order; any extra parts are
		/// ignored. It returns null for AFI version headers, for fewer than three parts, or when
		/// the third part is not a bool. For example, "Volt=3700=True" gives Name "Volt", Value
		/// "3700", selected.
		/// </summary>
		public static FValue Create(string input)
		{
			if(Data.IsAFIVersionHeader(input))return null;

			var strs = input.Split(new char[] { '=' });
			if (strs.Length < 3) return null;
			bool sel;
			if(!bool.TryParse(strs[2],out sel))return null;
			return new FValue(strs[0],strs[1],sel);
		}

		/// <summary>
		/// Parses like Create(string) but also returns null for unselected entries, so only
		/// selected rows are built and added to the shared list.
		/// </summary>
		public static FValue CreateSelected(string input)
		{
			if (Data.IsAFIVersionHeader(input)) return null;

			var strs = input.Split(new char[] { '=' });
			if (strs.Length < 3) return null;
			bool sel;
			if (!bool.TryParse(strs[2], out sel)) return null;
			if (sel) return new FValue(strs[0], strs[1], sel);
			return null;
		}

		/// <summary>
		/// Headers produce an empty string. Other rows produce the same three-part text that
		/// Create(string) reads back; bool formats as "True" or "False", which bool.TryParse
		/// accepts.
		/// </summary>
		public string Serialize()
		{
			if (IsHeader) return string.Empty;
			return string.Format("{0}={1}={2}",Name,Value,IsSelected);
		}

		#region For Click Event
		private static BindingList<FValue> list;

		/// <summary>
		/// Replaces the shared list with an empty one. Earlier rows drop out of it, and later rows
		/// go into the new list.
		/// </summary>
		public static void ListInit()
		{
			list = new BindingList<FValue>();
		}

		public static BindingList<FValue> GetList()
		{
			return list;
		} 
		#endregion

		#region Extended function
		/// <summary>
		/// Runs the lookup on every row in the shared list, headers included. Rows whose Name is
		/// not found get all four fields set to -1. The list must exist first, either from a
		/// constructor or from ListInit.
		/// </summary>
		public static void UpdateClassInfo_All()
		{
			list.ForEvery(x=>x.UpdateClassInfo());
		}
		
		#endregion Extended function

	}

	/// <summary>
	/// Selectable flash-class row. All instances share ClassList, which holds at most one row per
	/// ClassID.
	/// </summary>
	class FClass
	{
		public readonly int ClassID;
		readonly string ClassName;
		bool IsSelected;
		public readonly bool IsHeader;
		public static Action Refreah;
		public bool IsOnchipClass() => FlashClass.IsOnchipClass(ClassID);
		public bool IsOnSBSClass() => FlashClass.IsOnSBSClass(ClassID);

		public static BindingList<FClass> ClassList;
		/// <summary>
		/// The setter discards writes, so the bound name always stays the one built in the
		/// constructor.
		/// </summary>
		public string Name { get => ClassName; set { } }
		public bool Selected {
			get
			{
				return IsSelected;
			}
			set
			{
				IsSelected = value;
				if (IsHeader)
				{
					// Writes the field rather than the property, so other rows don't cascade or
					// call Refreah again.
					ClassList.ForEvery(f => f.IsSelected = value);
					Refreah();
				}
			}
		}
		public FClass(int ClassID, bool Selected = false,
			bool IsHeader = false)
		{
			// A negative ClassID marks the "Select All" row; any other ID is labelled "Class "
			// plus the number.
			if (ClassID >= 0) ClassName = "Class " + ClassID;
			else ClassName = "Select All";
			this.ClassID = ClassID;
			// IsHeader is still false at this point, so setting Selected here never cascades or
			// calls Refreah.
			this.Selected = Selected;
			this.IsHeader = IsHeader;
			if (ClassList == null) ClassList = new BindingList<FClass>();
			// If a row with the same ClassID is already listed, this new object is not added.
			// Header cascades then never reach it.
			if (ClassList.FirstOrDefault(fc => fc.ClassID == ClassID) == null)
				ClassList.Add(this);
		}

		public static FClass Create(int ClassID, bool Selected = false,
			bool IsHeader = false)
		{
			return new FClass(ClassID, Selected, IsHeader);
		}
	}

	/// <summary>
	/// Base configuration entry for one command. It holds the name, command type, command word,
	/// comparison type, max/min/default value strings, an LCD index and an error code. Value
	/// validation and conversion are left to virtual members that subclasses supply.
	/// </summary>
	class CommandConfig
	{
		#region Standard
		/// <summary>
		/// 一个错误的下标，用于代表一个错误的CommandConfig实例
		/// </summary>
		const int errIndex = -1;
		/// <summary>
		/// 在检测参见有冲突的情况下，该值的置会代表该参数无效
		/// </summary>
		const ushort DefinateValue = 0;

		#region Field
		public readonly string Name;
		public readonly MCMDType CMDType;
		public readonly ushort Command;
		public bool Selected;

		/// <summary>
		/// Starts with the max, min, default, LCD and error-code bits set, so each field counts as
		/// invalid until its setter accepts a value.
		/// </summary>
		protected CheckFlagGroup _checkFlag = 0
			| CheckFlagGroup.MaxValueErr | CheckFlagGroup.MinValueErr
			| CheckFlagGroup.DefValueErr | CheckFlagGroup.LCDValueErr | CheckFlagGroup.ErrCodeErr;
		protected string _maxValue, _minValue, _defValue;
		private int _LCDIndex = -1, _errCode = -1;
		protected MCMPType _cmpType;

		#endregion Field

		public string CMPType
		{
			get { return _cmpType.DisplayString; }
			// The CMPTypeErr bit is raised before SetCMPType runs and cleared only if it returns.
			// If SetCMPType throws, as the base version does, the bit stays set.
			set { _checkFlag |= CheckFlagGroup.CMPTypeErr; SetCMPType(value); _checkFlag &= ~CheckFlagGroup.CMPTypeErr; }
		}

		/// <summary>
		/// LCD获取参数，只进行MaxValue的设置前检测
		/// </summary>
		public string LCDString
		{
			get { return _LCDIndex == errIndex ? "" : _LCDIndex.ToString(); }
			set
			{
				// The LCD error bit is set when GetIndex returns -1 and cleared for any other
				// index.
				_LCDIndex = LCDErrGroup.GetIndex(value);
				if (_LCDIndex == errIndex)
				{
					_checkFlag |= CheckFlagGroup.LCDValueErr;
				}
				else
				{
					_checkFlag &= ~CheckFlagGroup.LCDValueErr;
				}
			}
		}
		public string ErrCode
		{
			get
			{
				return _errCode == errIndex ? "" : _errCode.ToString();
			}
			set
			{
				// An empty string maps to -1 and sets the error bit. Other text goes through
				// int.Parse, which throws on non-numeric input, and "-1" also counts as an error.
				_errCode = value == "" ? errIndex : int.Parse(value);
				if (_errCode == errIndex)
				{
					_checkFlag |= CheckFlagGroup.ErrCodeErr;
				}
				else
				{
					_checkFlag &= ~CheckFlagGroup.ErrCodeErr;
				}
			}

		}
		public string MaxValue { get => _maxValue; set => SetMaxValue(value); }

		public string MinValue { get => _minValue; set => SetMinValue(value); }

		public string DefValue { get => _defValue; set => SetDefValue(value); }

		public string OutputPrint => this._cmpType.ToString(Name, _maxValue, _minValue, _defValue);


		/// <summary>
		/// The base class rejects every value here. Subclasses override this to validate input
		/// without throwing.
		/// </summary>
		public virtual bool TryInputValidCheck(string value)
		{
			return false;
		}

		/// <summary>
		/// The base version throws, so setting MaxValue, MinValue or DefValue to a non-empty string
		/// on a base-typed instance fails. Subclasses must override it.
		/// </summary>
		public virtual bool InputValidCheck(string value)
		{
			throw new Exception("Wrong InputValidCheck Function Called!");
		} 
		#endregion Standard

		#region For Flash
		public static int ErrCode_Flash { get => 0x0a; }
		public static int LCDIndex_Flash { get => 0x0a; }
		#endregion For Flash

		#region Functions
		#region Type Check Fuctions
		public bool HasType_SBS() => CMDCategory() == MCMDType.SBS;
		public bool HasType_Control() => CMDCategory() == MCMDType.Control;
		public bool HasType_Flash() => CMDCategory() == MCMDType.Flash;
		/// <summary>
		/// Para_Control counts as Control and Flash as Flash. Every other type, including SBS,
		/// Parasite and Para_CRC, falls into SBS.
		/// </summary>
		private MCMDType CMDCategory()
		{
			switch (CMDType)
			{
				case MCMDType.Control:
				case MCMDType.Para_Control:
					return MCMDType.Control;
				case MCMDType.Flash:
					return MCMDType.Flash;
				default:
					return MCMDType.SBS;
			}
		}
		/// <summary>
		/// Puts the command type in the top byte and the 16-bit command in the low bits, the
		/// reverse of the decoding in Create. For example, a type whose value is 2 with command
		/// 0x0016 gives 0x02000016.
		/// </summary>
		public uint GetHubCommand() => (uint)this.CMDType << 24 | Command;
		#endregion Type Check Functions

		#region Core Value Set
		protected void SetMaxValue(string value)
		{
			// The error bit is set first and cleared only on success. An empty or rejected value
			// keeps the previous string but leaves it flagged invalid.
			_checkFlag |= CheckFlagGroup.MaxValueErr;
			if (value == "") return;
			if (InputValidCheck(value))
			{
				_maxValue = value;
				_checkFlag &= ~CheckFlagGroup.MaxValueErr;
			}
		}

		protected void SetMinValue(string value)
		{
			_checkFlag |= CheckFlagGroup.MinValueErr;
			if (value == "") return;
			if (InputValidCheck(value))
			{
				_minValue = value;
				_checkFlag &= ~CheckFlagGroup.MinValueErr;
			}
		}
		protected void SetDefValue(string value)
		{
			_checkFlag |= CheckFlagGroup.DefValueErr;
			if (value == "") return;
			if (InputValidCheck(value))
			{
				_defValue = value;
				_checkFlag &= ~CheckFlagGroup.DefValueErr;
			}
		}

		protected virtual void SetCMPType(string value)
		{
			throw new ArgumentException("Wrong Function: SetCMPType Called!");
		}

		#endregion Core Value Set

		#region Value GET
		public MCMPType GetValue_CMPType()
		{
			return _cmpType;
		}

		public ushort GetValue_MaxValue()
		{
			// The base GetValueFromDataList returns null, so the base class always yields 0 here.
			return GetValueFromDataList(_maxValue) ?? DefinateValue;
		}
		public ushort GetValue_MinValue()
		{
			return GetValueFromDataList(_minValue) ?? DefinateValue;
		}
		public ushort GetValue_DefValue()
		{
			return GetValueFromDataList(_defValue) ?? DefinateValue;
		}
		public ushort GetValue_ErrCode()
		{
			// Returns 0 when the error-code bit is set, otherwise the stored code cast to ushort.
			if (_checkFlag.HasFlag(CheckFlagGroup.ErrCodeErr)) return DefinateValue;
			else return (ushort)_errCode;
		}
		public ushort GetValue_LCDString()
		{
			if (_checkFlag.HasFlag(CheckFlagGroup.LCDValueErr)) return DefinateValue;
			else return (ushort)_LCDIndex;
		}

		protected virtual ushort? GetValueFromDataList(string value)
		{
			return null;
		}

		public virtual List<MCMPType> GetCMPList()
		{
			return null;
		}
		#endregion Value GET

		#region CheckFlagGroup
		public CheckFlagGroup CheckFlag { get => GetCheckFlag(); }
		public CheckFlagGroup GetCheckFlag()
		{
			// Removes the max, min and default error bits, then adds back every error bit that is
			// also set in the comparison type's checkFlag. A limit error is reported only when the
			// comparison type uses that limit.
			CheckFlagGroup flag = this._checkFlag
				& ~(CheckFlagGroup.MaxValueErr | CheckFlagGroup.MinValueErr | CheckFlagGroup.DefValueErr);
			flag |= _checkFlag & _cmpType.checkFlag;
			return flag;
		} 
		#endregion CheckFlagGroup

		#region Index Getter And Setter
		/// <summary>
		/// Overrides the creation-order index assigned in the constructor.
		/// </summary>
		public void SetIndex(int index) { _Index = index; }
		#endregion Index Getter And Setter

		#region Static Factory Method
		/// <summary>
		/// 创建CommandConfig的静态工厂方法
		/// </summary>
		/// <param name="name"></param>
		/// <param name="hubCommand"></param>
		/// <param name="cmpType"></param>
		/// <param name="maxValue"></param>
		/// <param name="minValue"></param>
		/// <param name="defValue"></param>
		/// <param name="lcdDisplay"></param>
		/// <param name="checkError"></param>
		/// <returns></returns>
		public static CommandConfig Create(string name, uint hubCommand, MCMPType cmpType,
			string maxValue, string minValue, string defValue, int lcdDisplay = errIndex,
			int checkError = errIndex)
		{
			// Takes the command from the low 16 bits and the type from the top byte; bits 16 to 23
			// are ignored. An unknown type falls out of the switch and returns null.
			ushort command = (ushort)(hubCommand & 0xffff);
			switch ((MCMDType)(hubCommand >> 24))
			{
				case MCMDType.Control:
					return new CommandConfig_Control(name, command, cmpType, maxValue, minValue, defValue, lcdDisplay, checkError);
				case MCMDType.Flash:
					return new CommandConfig_Flash(name, command, cmpType, maxValue, minValue, defValue, lcdDisplay, checkError);
				case MCMDType.SBS:
					return new CommandConfig_SBS(name, command, cmpType, maxValue, minValue, defValue, lcdDisplay, checkError);
				case MCMDType.Parasite:
					return new CommandConfig_Parasite(name, command, cmpType, maxValue, minValue, defValue, lcdDisplay, checkError);
				case MCMDType.Para_Control:
					return new CommandConfig_ParasiteControl(name, command, cmpType, maxValue, minValue, defValue, lcdDisplay, checkError);
				case MCMDType.Para_CRC:
					return new CommandConfig_ParasiteCRC(name, command, cmpType, maxValue, minValue, defValue, lcdDisplay, checkError);
			}
			return null;
		}
		public static CommandConfig Create(FactoryData factory)
		{
			// Unlike the other Create overload, an unknown type here throws
			// InvalidEnumArgumentException instead of returning null.
			var type = (MCMDType)(factory.data.HubCommand >> 24);
			switch (type)
			{
				case MCMDType.Control:
					return new CommandConfig_Control(factory);
				case MCMDType.Flash:
					return new CommandConfig_Flash(factory);
				case MCMDType.SBS:
					return new CommandConfig_SBS(factory);
				case MCMDType.Parasite:
					return new CommandConfig_Parasite(factory);
				case MCMDType.Para_Control:
					return new CommandConfig_ParasiteControl(factory);
				case MCMDType.Para_CRC:
					return new CommandConfig_ParasiteCRC(factory);
				default:
					throw new InvalidEnumArgumentException("The " + type + " in MCMDType is undefined");
			}

		}
		#endregion Static Factory Method
		#endregion Functions

		#region Constructors
		public CommandConfig(string name, MCMDType cmdType, ushort command, MCMPType cmpType,
			string maxValue, string minValue, string defValue, int lcdDisplay = errIndex, int checkError = errIndex)
		{
			Selected = false;
			Name = name;
			CMDType = cmdType;
			Command = command;
			_cmpType = cmpType;
			_maxValue = maxValue;
			_minValue = minValue;
			_defValue = defValue;
			// The LCD index, error code and value strings are stored directly, without the
			// property setters. Their check-flag bits keep the initial error state.
			_LCDIndex = lcdDisplay;
			_errCode = checkError;
			// Each new instance takes the next static counter value, giving creation-order
			// indexes. SetStaticIndex restarts the count.
			_Index = staticIndex++;
		} 
		protected virtual string GetCommandName(uint Command)
		{
			return "";
		}
		/// <summary>
		/// 直接从工厂参数构造对象
		/// </summary>
		/// <param name="factory"></param>
		/// <param name="CMDType"></param>
		public CommandConfig(FactoryData factory, MCMDType CMDType)
		{
			Selected = false;
			this.CMDType = CMDType;
			this._cmpType = MCMPType.GetCMPType(factory.data.CMPTypeID);
			// Only the low 16 bits of the hub command are kept.
			Command = (ushort)factory.data.HubCommand;
			// This virtual call runs a subclass override before that subclass's constructor body
			// has run; the base version returns an empty string.
			Name = GetCommandName(factory.data.HubCommand);
			_maxValue = factory.data.MaxValue.ToString();
			_minValue = factory.data.MinValue.ToString();
			_defValue = factory.data.DefValue.ToString();
			this._LCDIndex = factory.data.LCDDisplay;
			this._errCode = factory.data.CheckError;
			_Index = staticIndex++;
		}

		#endregion Constructors

		#region Order the Command
		private int _Index;
		private static int staticIndex;

		/// <summary>
		/// for sorted display purpose
		/// </summary>
		/// <returns></returns>
		public int GetIndex() => _Index;
		public static void SetStaticIndex(int index = 0)
		{
			staticIndex = index;
		} 
		#endregion

	}

	/// <summary>
	/// Parasite command entry. It reuses the SBS subclass with the Parasite command type, and its
	/// factory constructor rebuilds the limit strings from the matching SBS list entry.
	/// </summary>
	class CommandConfig_Parasite : CommandConfig_SBS
	{
		#region Constructors
		/// <summary>
		/// Create CommandConfig for Constructor
		/// </summary>
		/// <param name="Name"></param>
		/// <param name="CMD"></param>
		/// <param name="CMPType"></param>
		/// <param name="MaxValue"></param>
		/// <param name="MinValue"></param>
		/// <param name="DefValue"></param>
		/// <param name="LCDDisplay"></param>
		/// <param name="CheckError"></param>
		public CommandConfig_Parasite(string Name, ushort CMD, MCMPType CMPType,
			string MaxValue, string MinValue, string DefValue, int LCDDisplay = -1, int CheckError = -1) :
			base(Name, MCMDType.Parasite, CMD, CMPType, MaxValue, MinValue, DefValue, LCDDisplay, CheckError)
		{
		}
		/// <summary>
		/// Create CommandConfig for factory
		/// </summary>
		/// <param name="factory"></param>
		public CommandConfig_Parasite(FactoryData factory) : base(factory, MCMDType.Parasite)
		{
			// Finds the SBS entry whose name equals the one from GetCommandName. ElementAt(0)
			// throws ArgumentOutOfRangeException when there is no match.
			var item = Data.GetInstance().EnumSBSList().Where(x => x.Name == Name).ElementAt(0);

			// The raw value's bytes are reversed, so on a little-endian machine the most
			// significant byte comes first. The matching SBS entry turns them into text, and
			// assigning through the property runs the subclass validation and updates the check
			// flags.
			MaxValue = (item.GetStringFromBuffer(BitConverter.GetBytes(factory.data.MaxValue).Reverse().ToArray()));
			MinValue = (item.GetStringFromBuffer(BitConverter.GetBytes(factory.data.MinValue).Reverse().ToArray()));
			DefValue = (item.GetStringFromBuffer(BitConverter.GetBytes(factory.data.DefValue).Reverse().ToArray()));
		}

		#endregion
	}

	/// <summary>
	/// Parasite CRC entry built on the SBS subclass. Its factory constructor finds the matching SBS
	/// entry by hub command instead of by name.
	/// </summary>
	class CommandConfig_ParasiteCRC : CommandConfig_SBS
	{
		#region Constructors
		/// <summary>
		/// Create CommandConfig for Constructor
		/// </summary>
		/// <param name="Name"></param>
		/// <param name="CMD"></param>
		/// <param name="CMPType"></param>
		/// <param name="MaxValue"></param>
		/// <param name="MinValue"></param>
		/// <param name="DefValue"></param>
		/// <param name="LCDDisplay"></param>
		/// <param name="CheckError"></param>
		public CommandConfig_ParasiteCRC(string Name, ushort CMD, MCMPType CMPType,
			string MaxValue, string MinValue, string DefValue, int LCDDisplay = -1, int CheckError = -1) :
			base(Name, MCMDType.Para_CRC, CMD, CMPType, MaxValue, MinValue, DefValue, LCDDisplay, CheckError)
		{
		}
		/// <summary>
		/// Create CommandConfig_SBS for factory
		/// </summary>
		/// <param name="factory"></param>
		public CommandConfig_ParasiteCRC(FactoryData factory) : base(factory, MCMDType.Para_CRC)
		{
			// extract things not included in factory file
			// MaxValue,MinValue,DefValue
			var item = Data.GetInstance().EnumSBSList().Where(x => x.GetHubCommand() == GetHubCommand()).ElementAt(0);

			// Converts each raw limit the same way as CommandConfig_Parasite, reversing its bytes
			// and formatting them through the matching SBS entry, and applies it through the
			// validating property setter.
			MaxValue = (item.GetStringFromBuffer(BitConverter.GetBytes(factory.data.MaxValue).Reverse().ToArray()));
			MinValue = (item.GetStringFromBuffer(BitConverter.GetBytes(factory.data.MinValue).Reverse().ToArray()));
			DefValue = (item.GetStringFromBuffer(BitConverter.GetBytes(factory.data.DefValue).Reverse().ToArray()));
		}

		#endregion
	}
}
