using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Sozok31.Print
{
	/// <summary>
	/// 相続税の帳票の描画クラス（書式 ID 毎）。描画は DrawClass が行う。
	/// </summary>
	public class SozokuDrawClass : DrawClass
	{
		/// <summary>
		/// 派生クラスの "HANTEI" 項目が決める印字パターン（"PATTERN1"… の項目が参照する）
		/// </summary>
		protected int camelPatternNum;

		public SozokuDrawClass(string id_, string printdll_, DataManager dm_)
			: base(id_, printdll_, dm_)
		{
		}

		/// <summary>
		/// 評価明細書の印字パターン（camelPatternNum）を決める：評価する会社（HHZ0101 の C10 が key_ の行）の
		/// C42 が 1 なら 2、それ以外は 1
		/// </summary>
		protected void HyokaPatternHantei(decimal key_)
		{
			camelPatternNum = 1;
			System.Data.DataTable table = ((System.Data.DataSet)DataManager.T).Tables["HHZ0101"];
			if (table == null || !table.Columns.Contains("C42") || !table.Columns.Contains("C10")) return;
			foreach (System.Data.DataRow row in table.Select("C10=" + key_.ToString()))
			{
				camelPatternNum = System.Convert.ToInt32(row["C42"]) == 1 ? 2 : 1;
			}
		}

		/// <summary>
		/// 頁内の行番号を DataRows の行番号にする：表の項目は（頁-1）×頁内行数＋行、
		/// 見出し（表以外）の項目は頁に1行として（頁-1）。
		/// </summary>
		protected int GetDataRowNo(FieldNameClass fieldname_, int lineno_)
		{
			int k;
			if (fieldname_._データ種類 != DataKind.Table || !int.TryParse(fieldname_.要素１, out k) || k < 1 || k > DataRows.Length || DataRows[k - 1] == null)
			{
				return CurPageNo - 1;
			}
			int perPage = (DataRows[k - 1].Length + MaxPageNo - 1) / System.Math.Max(MaxPageNo, 1);
			return (CurPageNo - 1) * perPage + lineno_;
		}
	}
}
