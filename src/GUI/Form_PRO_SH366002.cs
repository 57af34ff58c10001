namespace Fennovel.BP.SmartBattery.GUI
{
	/// <summary>
	/// SH366002系列与BQ27542的Advanced Comm页面: 与BQ40z50的相同 (Communicator与SHA-1鉴权), 晶片的差别在MetaData.Communicator
	/// </summary>
	internal class Form_PRO_SH366002 : Form_PRO_BQ40z50 { }
}
