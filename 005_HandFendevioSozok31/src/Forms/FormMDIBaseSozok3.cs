/*
 * Table screen base whose EditDelete removes the active detail row through the inherited
 * EditDelete(D, mdi_). It then adjusts the property list SZAIRI1 so its links into that detail
 * table still point at the right rows.
 */
using System;
using System.Data;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 相続税の表組の画面（明細の行の編集をメイン画面のメニューから受ける画面）。
	/// 行の挿入・削除・コピー・貼付け・移動は FormDataSelectBase の Edit* が行う
	/// </summary>
	public class FormMDIBaseSozok3 : FormMDIBaseSozokBase
	{
		public FormMDIBaseSozok3()
		{
		}

		public FormMDIBaseSozok3(DataManager D_) : base(D_)
		{
		}

		/// <summary>
		/// 評価明細書の行の表（上場株式 HZYOZY1・店頭銘柄 HTENTO1・預金 HYOKIN1・山林 HSANRI1）の行を消す。
		/// 財産リストに受け入れた行（SZAIRI1 の C104＝受入の区分、C103＝明細書の行の VIEWIDX。ConvertUkeire.Ukeire）との
		/// つながりを保つため、消した行を指す財産はつながりを外し（C103・C104 を 0。財産の行は残る）、後ろの行を指す財産の C103 を１つ詰める。
		/// configManager_ はメイン画面が渡す設定（この削除では読む設定は無い）
		/// </summary>
		public void EditDelete(DataManager D, FormMDIBase mdi_, ConfigManager configManager_)
		{
			// The row's table name and VIEWIDX are read here, before the inherited delete runs.
			DataRow row = mdi_.GetActiveRow();
			if (row == null || !row.Table.Columns.Contains("VIEWIDX")) return;
			int index = (int)row["VIEWIDX"];
			int[] kubun;
			switch (row.Table.TableName)
			{
				// kubun holds the C104 values that mark a property as linked to this table. Any
				// other table gives an empty set, so no property row is changed.
				case "HZYOZY1": kubun = new int[] { 5 }; break;
				case "HTENTO1": kubun = new int[] { 6 }; break;
				case "HYOKIN1": kubun = new int[] { 9 }; break;
				case "HSANRI1": kubun = new int[] { 10, 11 }; break;
				default: kubun = new int[0]; break;
			}
			EditDelete(D, mdi_);
			DataTable zaisan = D.DataSet.Tables["SZAIRI1"];
			if (zaisan == null || !zaisan.Columns.Contains("C104")) return;
			foreach (DataRow z in zaisan.Rows)
			{
				// Rows already deleted are skipped, as are properties whose C104 names a different
				// table.
				if (z.RowState == DataRowState.Deleted || Array.IndexOf(kubun, Convert.ToInt32(z["C104"])) < 0) continue;
				int key = Convert.ToInt32(z["C103"]);
				// For example, deleting VIEWIDX 3 unlinks properties with C103 3, renumbers 4 to 3
				// and 5 to 4, and leaves 1 and 2 as they were.
				if (key == index)
				{
					z["C103"] = 0;
					z["C104"] = 0;
				}
				else if (key > index)
				{
					z["C103"] = key - 1;
				}
			}
		}
	}
}
