namespace Fennovel.BP.SmartBattery.GUI
{
	/// <summary>
	/// SH366003 (此版本的晶片)的Advanced Comm页面: 与BQ40z50的相同 (Communicator与SHA-1鉴权), 晶片的差别在MetaData.Communicator
	/// </summary>
	internal class Form_PRO_SH366003 : Form_PRO_BQ40z50 { }
}
