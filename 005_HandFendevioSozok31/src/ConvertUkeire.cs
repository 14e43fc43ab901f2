using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// データ受入の変換処理
	/// </summary>
	public static class ConvertUkeire
	{
		/// <summary>
		/// 受入範囲の指定（FormUkeireHani）で選んだ受入の有無（一覧の C1）を、作業表 WUKETB1 の区分 Kubun_（C104）の
		/// 同じ行（C103）に書き戻す
		/// </summary>
		/// <param name="D"></param>
		/// <param name="Kubun_">区分（タブの順に 1～11）</param>
		/// <param name="dataSource_">そのタブの一覧のデータ（列 C1・C103）</param>
		public static void HaniChange(DataManager D, int Kubun_, IListSource dataSource_)
		{
			try
			{
				IList list = ListBindingHelper.GetList(dataSource_) as IList;
				PropertyDescriptorCollection props = ListBindingHelper.GetListItemProperties(list);
				foreach (object item in list)
				{
					object key = props["C103"].GetValue(item);
					object check = props["C1"].GetValue(item);
					if (key == null || key is DBNull) continue;
					foreach (DB.WUKETB1Row row in ((DB)D.T).WUKETB1.Rows)
					{
						if (row.RowState == System.Data.DataRowState.Deleted) continue;
						if (row.C104 == Kubun_ && row.C103 == Convert.ToInt32(key))
						{
							row.C1 = (check is bool) && (bool)check;
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>受入範囲の区分（WUKETB1.C104・SZAIRI1.C104、FormUkeireHani のタブの順）の名前。財産リストの細目 C101 にもする</summary>
		private static readonly string[] KubunName = { "土地等", "定期借地権", "市街地農地", "営業権", "上場株式", "店頭銘柄", "取引相場のない株式", "定期金", "預金", "林地", "立木" };

		/// <summary>
		/// 区分ごとの財産リストの種類（SZAIRI1.C2：1 土地 2 家屋 3 事業用財産 4 有価証券 5 現金預貯金 6 家庭用財産 7 その他）。
		/// 上場株式 4・店頭銘柄 4・預金 5・林地 1・立木 7 は CalculateCommon.IsSZAIRI1Row の組のとおり。ほかは明細書の財産の種類
		/// （土地等・定期借地権・市街地農地は土地、営業権は事業用財産、取引相場のない株式は有価証券、定期金はその他）
		/// </summary>
		private static readonly int[] KubunSyurui = { 1, 1, 1, 3, 4, 4, 4, 7, 5, 1, 7 };

		/// <summary>
		/// 評価明細書の記録を作業表 WUKETB1 に１件１行で作り直し、区分（1～11）ごとに行があるかを返す（FormUkeireHani のタブの表示）。
		/// 列：C104 区分、C103 明細書のキー、C102 区分の中の順、C3・C4 名称、C1 受け入れる（財産リストにまだ無い記録は受け入れる）。
		/// ・評価明細書の一覧 HTOTIK1（C1 キー、C2 順、C3 明細書の種類、C4・C5 名称。PrintHakushiDialog・Table_HHZ000・CalculateHHZ000 から）
		///   の C3＝1 土地・2 定期借地権・3 農地・4 営業権・5 取引相場のない株式・6 定期金 を区分 1・2・3・4・7・8 に。
		/// ・行の表 HZYOZY1（上場株式 5）・HTENTO1（店頭銘柄 6）・HYOKIN1（預金 9）の C10＞＝1 の行、HSANRI1 の C9＞＝1 の行（林地 10）と
		///   C10＞＝1 の行（立木 11）（PrintHakushiDialog が記入のある明細をこの条件で数える）。これらの表にはキーの列が無いので、
		///   キーは行の VIEWIDX。名称は HYOKIN1 は C15、ほかは区分の名前と番号
		/// </summary>
		public static bool[] MakeWorkTable_WUKETB1(DataManager D)
		{
			bool[] ret = new bool[11];
			try
			{
				DB db = (DB)D.T;
				db.WUKETB1.Clear();
				int[] htotik = { 1, 2, 3, 4, 7, 8 };
				foreach (DB.HTOTIK1Row row in db.HTOTIK1.Select(string.Empty, "C2"))
				{
					if (row.C3 >= 1 && row.C3 <= 6) AddWUKETB1(D, htotik[row.C3 - 1], (int)row.C1, row.C4, row.C5, ret);
				}
				foreach (DB.HZYOZY1Row row in db.HZYOZY1.Select(string.Empty, "VIEWIDX"))
				{
					if (row.C10 >= 1) AddWUKETB1(D, 5, row.VIEWIDX, null, string.Empty, ret);
				}
				foreach (DB.HTENTO1Row row in db.HTENTO1.Select(string.Empty, "VIEWIDX"))
				{
					if (row.C10 >= 1) AddWUKETB1(D, 6, row.VIEWIDX, null, string.Empty, ret);
				}
				foreach (DB.HYOKIN1Row row in db.HYOKIN1.Select(string.Empty, "VIEWIDX"))
				{
					if (row.C10 >= 1) AddWUKETB1(D, 9, row.VIEWIDX, row.C15, string.Empty, ret);
				}
				foreach (DB.HSANRI1Row row in db.HSANRI1.Select(string.Empty, "VIEWIDX"))
				{
					if (row.C9 >= 1) AddWUKETB1(D, 10, row.VIEWIDX, null, string.Empty, ret);
					if (row.C10 >= 1) AddWUKETB1(D, 11, row.VIEWIDX, null, string.Empty, ret);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ret;
		}

		private static void AddWUKETB1(DataManager D, int kubun_, int key_, string name_, string name2_, bool[] exists_)
		{
			DB.WUKETB1DataTable table = ((DB)D.T).WUKETB1;
			int order = 0;
			foreach (DB.WUKETB1Row r in table.Rows) if (r.C104 == kubun_) order++;
			DB.WUKETB1Row row = table.NewWUKETB1Row();
			row.VIEWIDX = table.Rows.Count + 1;
			row.C104 = kubun_;
			row.C103 = key_;
			row.C102 = order + 1;
			row.C3 = string.IsNullOrEmpty(name_) ? KubunName[kubun_ - 1] + " " + (order + 1).ToString() : name_;
			row.C4 = name2_ ?? string.Empty;
			row.C5 = string.Empty;
			row.C1 = FindSZAIRI1(D, kubun_, key_) == null;
			table.AddWUKETB1Row(row);
			exists_[kubun_ - 1] = true;
		}

		/// <summary>評価明細書の記録（区分 C104・キー C103）を受け入れた財産リストの行（無ければ null）</summary>
		private static DB.SZAIRI1Row FindSZAIRI1(DataManager D, int kubun_, int key_)
		{
			foreach (DB.SZAIRI1Row row in ((DB)D.T).SZAIRI1.Rows)
			{
				if (row.RowState != System.Data.DataRowState.Deleted && row.C104 == kubun_ && row.C103 == key_) return row;
			}
			return null;
		}

		/// <summary>
		/// WUKETB1 の受け入れる行（C1）を財産リスト SZAIRI1 に書き、書いた行の数を返す。
		/// 受入済みの記録（同じ C104・C103 の行がある）は名称 C111 だけ書き直す。新しい行は
		/// C1 キー（最大＋1）、VIEWIDX（最大＋1）、C2 種類（KubunSyurui）、C3 種類の中の順（最大＋1）、C101 細目（区分の名前）、
		/// C111 名称（WUKETB1.C3。財産リストで細目の次の欄、Table_SZAIRI が株式・預金のタブで最初に入る欄）、
		/// C103・C104 明細書とのつながり（CalculateCommon.IsSZAIRI1Row がこの組で明細書の行を引く）。
		/// 価額 C118 は書かない：明細書のどの列が評価額かはコードから決められない（CalculateH* の要約のとおり）
		/// </summary>
		public static int Ukeire(DataManager D)
		{
			int count = 0;
			try
			{
				DB db = (DB)D.T;
				foreach (DB.WUKETB1Row w in db.WUKETB1.Select("C1=true", "C104,C102"))
				{
					int kubun = (int)w.C104;
					DB.SZAIRI1Row row = FindSZAIRI1(D, kubun, w.C103);
					if (row == null)
					{
						row = db.SZAIRI1.NewSZAIRI1Row();
						row.C1 = NextValue(db.SZAIRI1, "C1", string.Empty);
						row.VIEWIDX = NextValue(db.SZAIRI1, "VIEWIDX", string.Empty);
						row.C2 = KubunSyurui[kubun - 1];
						row.C3 = NextValue(db.SZAIRI1, "C3", "C2=" + row.C2.ToString());
						row.C101 = KubunName[kubun - 1];
						row.C103 = w.C103;
						row.C104 = kubun;
						db.SZAIRI1.AddSZAIRI1Row(row);
					}
					row.C111 = w.C3;
					count++;
				}
				if (count > 0) D.Modified = true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return count;
		}

		private static int NextValue(System.Data.DataTable table_, string column_, string filter_)
		{
			object max = table_.Compute("MAX(" + column_ + ")", filter_);
			return (max is DBNull) ? 1 : Convert.ToInt32(max) + 1;
		}

		/// <summary>
		/// 特例施業対象山林の転記（第８表の付表 S084F1）の候補を作業表 WUKETB1 に作る（FormS084F0Select1 が一覧にする）。
		/// 候補は財産リスト SZAIRI1 の山林の財産：山林の評価明細書から受け入れた行（C104＝10 林地・11 立木）と、細目 C101 が
		/// 「山林」「林地」「立木」の行。列：C104 区分（立木は 11、ほかは 10）、C103 財産の内部コード（SZAIRI1.C1）、
		/// C3 名称（細目 C101 と C111）、C4 価額（財産の金額 C124）、C1 転記する（まだ S084F11 に無い財産）。
		/// 第８表の付表のどの欄に何を書くかはコードから決められないので、転記先は財産のキー・名称・価額を持つ明細 S084F11（C1・C3・C4）
		/// </summary>
		public static void MakeConvertDefultDataS084F(DataManager D)
		{
			try
			{
				DB db = (DB)D.T;
				db.WUKETB1.Clear();
				foreach (DB.SZAIRI1Row z in db.SZAIRI1.Select(string.Empty, "C2,C3"))
				{
					string name = SozokuUtility.SuperTrim(z.C101);
					if (z.C104 != 10 && z.C104 != 11 && name != "山林" && name != "林地" && name != "立木") continue;
					bool done = false;
					foreach (DB.S084F11Row s in db.S084F11.Rows) if (s.RowState != System.Data.DataRowState.Deleted && s.C1 == z.C1) done = true;
					DB.WUKETB1Row row = db.WUKETB1.NewWUKETB1Row();
					row.VIEWIDX = db.WUKETB1.Rows.Count + 1;
					row.C104 = (z.C104 == 11 || name == "立木") ? 11 : 10;
					row.C103 = z.C1;
					row.C102 = row.VIEWIDX;
					row.C3 = (z.C101 + " " + z.C111).Trim();
					row.C4 = z.C124.ToString("#,##0");
					row.C5 = string.Empty;
					row.C1 = !done;
					db.WUKETB1.AddWUKETB1Row(row);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// 二次相続のシミュレーション Key_（MUL0101 の C2）に、この相続の相続人の表 KSOZK11 を受け入れる。
		/// MUL010 は相続人の表と同じ番号の欄（C1011・C3001・C10031・C10204 など、PrintMUL010 は第１表と同じ按分割合の規則で印刷する）を
		/// 持つので、名前の同じ列を写す：合計の行（KSOZK11 の C1＝0）→ MUL0101 の C2＝Key_ の行、相続人の行（C1≧1、C1 の順）→
		/// MUL0102 の C2＝Key_ の明細（C5＝1,2,3…）。キーの列（VIEWIDX・C1・C2・C5）は写さない。明細の前の内容は消す（FormUkeireQuestion の確認のとおり）。
		/// </summary>
		public static void Nijisouzoku_Ukeire(DataManager D, int Key_)
		{
			try
			{
				DB db = (DB)D.T;
				System.Data.DataRow total = null;
				foreach (System.Data.DataRow r in db.MUL0101.Rows)
					if (r.RowState != System.Data.DataRowState.Deleted && Convert.ToInt32(r["C2"]) == Key_) total = r;
				if (total == null) return;
				foreach (DB.KSOZK11Row r in db.KSOZK11.Select(string.Empty, "C1"))
				{
					if (r.C1 == 0) CopySameColumns(r, total);
				}
				foreach (System.Data.DataRow r in db.MUL0102.Select())
					if (Convert.ToInt32(r["C2"]) == Key_) r.Delete();
				db.MUL0102.AcceptChanges();
				int c5 = 0;
				foreach (DB.KSOZK11Row r in db.KSOZK11.Select(string.Empty, "C1"))
				{
					if (r.C1 == 0) continue;
					System.Data.DataRow row = db.MUL0102.NewRow();
					CopySameColumns(r, row);
					object max = db.MUL0102.Compute("MAX(VIEWIDX)", string.Empty);
					row["VIEWIDX"] = (max is DBNull) ? 1 : Convert.ToInt32(max) + 1;
					row["C2"] = Key_;
					row["C5"] = ++c5;
					db.MUL0102.Rows.Add(row);
				}
				D.Modified = true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>名前の同じ列（キーの列 VIEWIDX・C1・C2・C5 を除く）を写す</summary>
		private static void CopySameColumns(System.Data.DataRow from_, System.Data.DataRow to_)
		{
			foreach (System.Data.DataColumn column in to_.Table.Columns)
			{
				string name = column.ColumnName;
				if (name == "VIEWIDX" || name == "C1" || name == "C2" || name == "C5" || !from_.Table.Columns.Contains(name)) continue;
				try
				{
					to_[name] = Convert.ChangeType(from_[name], column.DataType);
				}
				catch (InvalidCastException)
				{
				}
				catch (FormatException)
				{
				}
			}
		}
	}
}
