using System;

namespace Hand.Fendevio.MahoujinLog
{
	/// <summary>
	/// マイナンバーログの１件（CSVの１行）
	/// </summary>
	public class CsvLogMyNumberObjctClass
	{
		/// <summary>ログ種別（MahoujinMyNumberLogType の値）</summary>
		public int camelMahoujinMyNumberLogType;
		/// <summary>データID</summary>
		public string camelDataID;
		/// <summary>実施日時</summary>
		public DateTime camelExecDateTime;
		/// <summary>詳細（１要素が１列）</summary>
		public string[] camelDatails;
	}
}
