/*
 * Selects the data rows for one inheritance-tax form and hands them to every registered draw
 * class. Each SetSelectedItems overload builds a DataTable.Select filter from column and value
 * pairs and runs it on the DBID table in DataManager.T, sorted by SortCol or a given order. It
 * then optionally trims empty rows, stores the result as DataRows[0] and sets the page count from
 * its length. Derived classes can add row sets from secondary tables with SetSelectedItems_Append,
 * so DBID, SortCol and EmptyRowExclusion must be set before selecting, and appends must follow a
 * selection.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Sozok31.Print
{
	/// <summary>
	/// 相続税の帳票1種類の印刷クラス。派生クラス（Print＜ID＞）が描画クラスを登録し、
	/// SetSelectedItems で印刷するデータ行（DBID の表を SortCol 順）を描画クラスに渡す。
	/// 既定では1行1頁（描画クラスの SetMaxPageNo）。
	/// </summary>
	public class SozokuPrintClass : PrintClass
	{
		/// <summary>
		/// 帳票定義の名前
		/// </summary>
		protected readonly string SozokPrn31dll = "SozokPrn31.dll";

		public SozokuPrintClass(string id_, DataManager dm_)
			: base(id_, dm_)
		{
		}

		/// <summary>
		/// 印刷するデータ行の表名
		/// </summary>
		public string DBID { get; set; }

		/// <summary>
		/// データ行の並び順の列
		/// </summary>
		public string SortCol { get; set; }

		/// <summary>
		/// null でなければ、この列と VIEWIDX の他に値の無い行は印刷しない
		/// </summary>
		public string[] EmptyRowExclusion { get; set; }

		/// <summary>
		/// 印刷の種類
		/// </summary>
		public PrintByFormType PrintBy { get; set; }

		#region 印刷データの選択
		/// <summary>
		/// DBID の表の全行を印刷する
		/// </summary>
		public virtual void SetSelectedItems()
		{
			// An empty filter lets Select return every row of the DBID table.
			SetRows(string.Empty, SortCol);
		}

		/// <summary>
		/// columnName_（「C2=」のように比較を含む列名）が value_ の行を印刷する
		/// </summary>
		public virtual void SetSelectedItems(string columnName_, int value_)
		{
			SetRows(Condition(columnName_, value_), SortCol);
		}

		/// <summary>
		/// 列と値の組のどれかに合う行を印刷する
		/// </summary>
		public virtual void SetSelectedItems(List<string> columnNameList_, List<int> valueList_)
		{
			// Empty lists build an empty filter, which selects every row rather than none.
			SetRows(MakeConditionStringFromList(columnNameList_, valueList_), SortCol);
		}

		public virtual void SetSelectedItems(List<string> columnNameList_, List<int> valueList_, string sort_)
		{
			SetRows(MakeConditionStringFromList(columnNameList_, valueList_), sort_);
		}

		/// <summary>
		/// DBID の表（DB1）の行を1組目の条件で、同じ帳票の2番目の表（DB2：DBID の末尾を 2 にした表）の行を
		/// 2組目の条件で選び、どちらも sort_ 順に DataRows[0]・[1] とする。頁数は DB1 の行数による。
		/// </summary>
		public void SetSelectedItems(List<string> columnNameList1_, List<int> valueList1_, List<string> columnNameList2_, List<int> valueList2_, string sort_)
		{
			DataSet ds = (DataSet)DataManager.T;
			// The second table's name is DBID with its last character replaced by 2, so a DBID of
			// "T1" gives "T2".
			string db2 = DBID.Substring(0, DBID.Length - 1) + "2";
			foreach (DrawClass dc in drawClasses)
			{
				dc.DataRows = new DataRow[2][];
				dc.DataRows[0] = ds.Tables[DBID].Select(MakeConditionStringFromList(columnNameList1_, valueList1_), sort_);
				// When that table does not exist, DataRows[1] is an empty array, so draw classes
				// can still index it.
				dc.DataRows[1] = ds.Tables.Contains(db2) ? ds.Tables[db2].Select(MakeConditionStringFromList(columnNameList2_, valueList2_), sort_) : new DataRow[0];
				// Only the DB1 rows decide the page count.
				dc.SetMaxPageNo(dc.DataRows[0].Length);
			}
		}

		/// <summary>
		/// 従たる表 table_ の columnName_ が value_ の行（sortCol_ 順）を、描画クラスの次の DataRows に加える
		/// </summary>
		protected void SetSelectedItems_Append(string columnName_, int value_, string sortCol_, string table_, SozokuDrawClass drawClass_)
		{
			Append(Condition(columnName_, value_), sortCol_, table_, drawClass_);
		}

		protected void SetSelectedItems_Append(List<string> columnNameList_, List<int> valueList_, string sortCol_, string table_, SozokuDrawClass drawClass_)
		{
			Append(MakeConditionStringFromList(columnNameList_, valueList_), sortCol_, table_, drawClass_);
		}

		/// <summary>
		/// 列と値の組から「C2=1 OR C2=3」の条件文を作る（列名は「C2=」のように比較を含む。値は整数）
		/// </summary>
		protected string MakeConditionStringFromList(List<string> columnNameList_, List<int> valueList_)
		{
			StringBuilder sb = new StringBuilder();
			// Pairs are joined with OR, and a null or empty column list gives an empty string.
			// valueList_ is indexed in step with columnNameList_, so it must be at least as long.
			for (int i = 0; columnNameList_ != null && i < columnNameList_.Count; i++)
			{
				if (sb.Length != 0) sb.Append(" OR ");
				sb.Append(Condition(columnNameList_[i], valueList_[i]));
			}
			return sb.ToString();
		}

		/// <summary>
		/// 「C2=」と 3 から「C2=3」を作る（比較の無い列名には = を補う）
		/// </summary>
		private static string Condition(string columnName_, int value_)
		{
			// A column name that already ends in =, < or > keeps its operator, so "C2>" and 3 give
			// "C2>3". A bare "C2" gets "=" added, giving "C2=3".
			string op = "=<>".IndexOf(columnName_[columnName_.Length - 1]) >= 0 ? string.Empty : "=";
			return columnName_ + op + value_.ToString();
		}

		/// <summary>
		/// 表 table_ の行のうち、columns_ の列（null なら VIEWIDX 以外の全列）に値のある最後の行の VIEWIDX。
		/// その VIEWIDX までを印刷するのに使う。値のある行が無ければ 0。
		/// </summary>
		protected int HanteiVIEWIDX(string table_, string[] columns_)
		{
			int max = 0;
			DataTable table = ((DataSet)DataManager.T).Tables[table_];
			foreach (DataRow row in table.Rows)
			{
				// Deleted rows are skipped because reading their current values throws.
				if (row.RowState == DataRowState.Deleted) continue;
				foreach (DataColumn col in table.Columns)
				{
					if (col.ColumnName == "VIEWIDX" || (columns_ != null && System.Array.IndexOf(columns_, col.ColumnName) < 0)) continue;
					object v = row[col];
					// A value counts as present unless it is null, DBNull, empty or "0" as text,
					// or false.
					bool has = !(v == null || v is System.DBNull || v.ToString() == string.Empty || v.ToString() == "0" || (v is bool && !(bool)v));
					if (has)
					{
						// One present column is enough for a row. max keeps the largest VIEWIDX
						// seen, so the order of rows in the table does not matter.
						max = System.Math.Max(max, System.Convert.ToInt32(row["VIEWIDX"]));
						break;
					}
				}
			}
			return max;
		}

		/// <summary>
		/// 派生クラスが使う作業用 DataTable を作る
		/// </summary>
		protected virtual void MakeDataTable()
		{
		}
		#endregion

		private void SetRows(string condition_, string sort_)
		{
			foreach (DrawClass dc in drawClasses)
			{
				// Without a DBID, every draw class gets no row sets and zero pages.
				if (string.IsNullOrEmpty(DBID))
				{
					dc.DataRows = new DataRow[0][];
					dc.SetMaxPageNo(0);
					continue;
				}
				dc.DataRows = new DataRow[1][];
				// A null sort becomes empty, so Select applies no sort.
				dc.DataRows[0] = ((DataSet)DataManager.T).Tables[DBID].Select(condition_, sort_ ?? string.Empty);
				// Trimming happens before the page count is set, so empty rows never produce
				// pages.
				if (EmptyRowExclusion != null) PrintSozokuCommonCls.TrimEmptyRow(ref dc.DataRows[0], ((DataSet)DataManager.T).Tables[DBID], EmptyRowExclusion);
				dc.SetMaxPageNo(dc.DataRows[0].Length);
			}
		}

		private void Append(string condition_, string sortCol_, string table_, SozokuDrawClass drawClass_)
		{
			// DataRows grows by one slot and the new selection goes last, so row sets keep the
			// order of the Append calls. DataRows must already have been set by a selection.
			DataRow[][] rows = new DataRow[drawClass_.DataRows.Length + 1][];
			drawClass_.DataRows.CopyTo(rows, 0);
			rows[rows.Length - 1] = ((DataSet)DataManager.T).Tables[table_].Select(condition_, sortCol_);
			drawClass_.DataRows = rows;
		}
	}
}
