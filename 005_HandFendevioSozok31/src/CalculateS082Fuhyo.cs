/*
 * A shared base that keeps one appendix table in step with its company registration table and with
 * KSOZK11. The subclass passes in four names: the form name, the appendix table, the registration
 * table and the KSOZK11 column that marks applicants. A run goes in this order: move or remove
 * rows whose company registration changed, add rows for newly registered pairs, remove rows of
 * heirs who are not applicants, refresh each row's heir and company fields, and then renumber
 * VIEWIDX. The sort must run last because it reads the C10 and C20 values that the refresh writes.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Sozok31.DB;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 第８の２表の付表１～３（S082F11～S082F31）と第８の２の２表の付表１・２（S082211・S082221）の計算。
	/// 行は相続人（C11）と会社（C21、会社の登録表の C21）の組ごとにあり、S085F1 と同じく
	/// 納税猶予の適用者（KSOZK11 の適用欄が 0）でなくなった相続人の行と登録から消えた会社の行を削除し、相続人欄（C10～C12）と
	/// 会社欄（C20～C22）を引き直す。会社の登録表でこの付表に登録した組の行はここで足す。付表の金額はすべて入力値で、他の表から計算で求める欄はない。
	/// </summary>
	public abstract class CalculateS082Fuhyo : ICalculate
	{
		private string camelFormName;
		// 付表・会社の登録表・KSOZK11 の適用欄
		private string camelTableName;
		private string camelKaisyaTableName;
		private string camelTekiyoColumn;

		protected CalculateS082Fuhyo(string formName_, string tableName_, string kaisyaTableName_, string tekiyoColumn_)
		{
			camelFormName = formName_;
			camelTableName = tableName_;
			camelKaisyaTableName = kaisyaTableName_;
			camelTekiyoColumn = tekiyoColumn_;
		}

		/// <summary>会社の登録表の C57 に入る付表の名前（帳票IDの末尾の番号：S082F1・S08221 は付表１）</summary>
		private string FuhyoName
		{
			get
			{
				// Takes the last digit of the form name and makes it a full-width digit. For
				// example, "S082F1" ends in '1', so '０' + 1 gives '１' and the name is "付表１".
				return "付表" + (char)('０' + (camelFormName[camelFormName.Length - 1] - '0'));
			}
		}
		public string FormName
		{
			get
			{
				return camelFormName;
			}
		}

		/// <summary>登録 registered_ の相続人（C11）と会社（C21）の組で、付表 table_ にまだ行の無いものの行を表示順の最後に足す（第８の４表の付表も）</summary>
		internal static void AddRegisteredRows(DataTable table_, DataRow[] registered_)
		{
			foreach (DataRow item in registered_)
			{
				// The pair is checked against the table as it stands now, so a pair listed twice
				// in registered_ is added only once.
				if (table_.Select("C11=" + item["C11"].ToString() + " AND C21=" + item["C21"].ToString()).Length > 0) continue;
				DataRow row = table_.NewRow();
				// MAX is computed again for each new row, so rows added in the same call get
				// increasing VIEWIDX values; an empty table starts at 1.
				object max = table_.Compute("MAX(VIEWIDX)", null);
				row["VIEWIDX"] = max is DBNull ? 1 : (int)max + 1;
				row["C11"] = item["C11"];
				row["C21"] = item["C21"];
				table_.Rows.Add(row);
			}
		}

		/// <summary>
		/// 登録 registered_ から消えた会社（C21）の付表 table_ の行を削除する。登録の変更で相続人（C11）が替わった会社の行は、
		/// 新しい相続人にその会社の行がまだ無ければ打った金額ごと新しい相続人の行にし、あれば削除する（第８の４表の付表も）
		/// </summary>
		internal static void RemoveUnregisteredRows(DataTable table_, DataTable registered_)
		{
			foreach (DataRow item in table_.Select())
			{
				// Only the first registration row for a company is used to decide its heir.
				DataRow[] companies = registered_.Select("C21=" + item["C21"].ToString());
				// The row is kept as it is when the company is still registered to the same heir.
				if (companies.Length != 0 && object.Equals(companies[0]["C11"], item["C11"])) continue;
				// Example: company 7 moves from heir 3 to heir 5. If no (5, 7) row exists, the old
				// row is relabelled to heir 5 and keeps its amounts; otherwise it is removed so
				// the pair is never duplicated.
				if (companies.Length == 0 || table_.Select("C11=" + companies[0]["C11"].ToString() + " AND C21=" + item["C21"].ToString()).Length != 0) table_.Rows.Remove(item);
				else item["C11"] = companies[0]["C11"];
			}
		}

		/// <summary>付表 table_ の行の順（VIEWIDX）を相続人・会社の一覧の順（C10・C20）にする：一覧で会社を上へ・下へで動かすと付表の行も並び替わる（第８の４表の付表も）</summary>
		internal static void SortRows(DataTable table_)
		{
			// Ordering is by heir number and then by company number, and VIEWIDX is set to 1..n in
			// that order. Only values that differ are written.
			DataRow[] rows = table_.Select(string.Empty, "C10,C20");
			for (int i = 0; i < rows.Length; i++)
			{
				if ((int)rows[i]["VIEWIDX"] != i + 1) rows[i]["VIEWIDX"] = i + 1;
			}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			DataTable table = (D.T as DB).Tables[camelTableName];
			DataRow[] rows = null;
			string filter1 = string.Empty;
			try
			{
				// Builds one exclusion per applicant. For example, applicants with codes 4 and 9
				// give " AND C11<>4 AND C11<>9", so the Select below removes rows of every other
				// nonzero heir.
				foreach (DataRow item in (D.T as DB).KSOZK11.Select(camelTekiyoColumn + "=0", "C1"))
				{
					filter1 += " AND C11<>" + ((DB.KSOZK11Row)item).C2.ToString();
				}
				// 削除した会社の行は削除し、会社の登録表でこの付表（C57）に登録した相続人と会社の組で、まだ行の無いものの行を足す
				RemoveUnregisteredRows(table, (D.T as DB).Tables[camelKaisyaTableName]);
				AddRegisteredRows(table, (D.T as DB).Tables[camelKaisyaTableName].Select("C57='" + FuhyoName + "' AND C11<>0 AND C21<>0", "C11,C20"));
				// Rows whose C11 is 0 are never removed here.
				foreach (DataRow item in table.Select("C11<>0" + filter1))
				{
					table.Rows.Remove(item);
				}
				rows = table.Select(string.Empty, "VIEWIDX");
				for (int i = 0; i < rows.Length; i++)
				{
					// Calls the per-row overload by heir and company key, in display order.
					this.Calculate(D, eventArgs_, (int)rows[i]["C11"], (int)rows[i]["C21"]);
				}
				// Sorting comes after the refresh because it orders the rows by the C10 and C20
				// values just written.
				SortRows(table);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// 相続人 Key1_・会社 Key2_ の行の相続人欄と会社欄を引き直す
		/// </summary>
		public void Calculate(DataManager D, EventArgs eventArgs_, int Key1_, int Key2_)
		{
			DataRow[] rows = null;
			DataRow[] rowsWork = null;
			DataRow rowWork = null;
			DB.KSOZK11Row rowKSOZK11 = null;
			try
			{
				rows = (D.T as DB).Tables[camelTableName].Select("C11=" + Key1_.ToString() + " AND C21=" + Key2_.ToString());
				// Only a pair that matches exactly one row is refreshed. Zero or several matches
				// leave the table untouched.
				if (rows.Length != 1)
				{
					return;
				}
				rowKSOZK11 = CalculateCommon.IsKSOZK11Row(D, Key1_);
				// 会社は登録が１行だけのときに引く（CalculateCommon.IsS0822A1Row などと同じ）
				rowsWork = (D.T as DB).Tables[camelKaisyaTableName].Select("C21=" + Key2_.ToString());
				// If the company is registered zero times or more than once, the company fields
				// are cleared to 0 or empty.
				rowWork = rowsWork.Length == 1 ? rowsWork[0] : null;
				rows[0].BeginEdit();
				// If the heir is missing, the number is cleared to 0 and the name to empty. C11
				// itself is not changed here.
				rows[0]["C10"] = rowKSOZK11 != null ? rowKSOZK11.C1 : 0;
				rows[0]["C12"] = rowKSOZK11 != null ? rowKSOZK11.C11 : string.Empty;
				rows[0]["C20"] = rowWork != null ? rowWork["C20"] : 0;
				rows[0]["C22"] = rowWork != null ? rowWork["C22"] : string.Empty;
				rows[0].EndEdit();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
