/*
 * One user-related log record: an action type number from MahoujinActionType, the time the action
 * was done, and ten detail strings that the writer fills as it needs.
 */
using System;

namespace Hand.Fendevio.MahoujinLog
{
	/// <summary>
	/// 利用者に関するログの１件
	/// </summary>
	public class CsvLogObjctClass
	{
		/// <summary>操作種別（MahoujinActionType の値）</summary>
		public int camelActionType;
		/// <summary>実施日時</summary>
		public DateTime camelExecDateTime;
		public string camelDetail1;
		public string camelDetail2;
		public string camelDetail3;
		public string camelDetail4;
		public string camelDetail5;
		public string camelDetail6;
		public string camelDetail7;
		public string camelDetail8;
		public string camelDetail9;
		public string camelDetail10;
	}
}
