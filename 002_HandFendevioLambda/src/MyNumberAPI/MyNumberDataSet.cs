/*
 * Defines the mynumber table that LinkDataManager fills and reads; its text columns default to an
 * empty string.
 */
using System;
using System.Data;

namespace Hand.Fendevio.MyNumberAPI {
	/// <summary>
	/// クラウドとやりとりする個人の情報の表（mynumber）。
	/// 送るとき（UPDATA）は1人1行で氏名・住所・生年月日・マイナンバーとそのID、受けるとき（REMOTE）はクラウドのIDだけの行
	/// </summary>
	public class MyNumberDataSet : DataSet {
		public MyNumberDataSet() : base("mynumberT") {
			DataTable t = Tables.Add("mynumber");
			foreach (string c in new string[] { "name", "name_kn", "address", "mynumber_id", "mynumber_id_cloud", "customer_id", "mynumber" }) {
				t.Columns.Add(c, typeof(string)).DefaultValue = string.Empty;
			}
			// The date columns get no default, so unset cells hold DBNull.
			t.Columns.Add("birth", typeof(DateTime));
			t.Columns.Add("deletedate", typeof(DateTime));
		}

		public DataTable mynumber {
			get { return Tables["mynumber"]; }
		}
	}
}
