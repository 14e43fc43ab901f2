/*
 * Extends the small-lot selection form for the 第11表付表2の3 grouping, with two modes chosen by IsC1.
 * With IsC1 zero, one make call builds a single group from all chosen unprocessed rows. With IsC1
 * set, the form lists the C5=2 rows sorted by C211 and hands IsC1 and IsC232 to
 * ButtonMakeClick_Reset. Both modes raise DBRowEdit_Recalculation with "S11F23" after success. The
 * 利用区分 button passes the current row's C1 and its asset's C233 to ButtonKubunClick, then
 * recalculates and rebuilds the list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelectSub
{
	/// <summary>
	/// 一の宅地等の選択（第11表付表2の3、S11F23S）。作業表 WSELTB1 の宅地を一覧にし、一の宅地にまとめる宅地を選ぶ（C2＝1）。
	/// ・新しく作るとき：未処理の宅地（C4＝false）を並べ、作成で ButtonMakeClick（F11MakeButtonClick → F23MakeButtonClick が
	///   選んだ宅地をまとめて一つの一の宅地を作り番号を返す）。
	/// ・一の宅地 IsC1（番号 IsC232）を直すとき（メイン画面が IsC1 を入れて ButtonMakeClick_Reset だけをつなぐ）：その宅地（C5＝2）を並べ、
	///   作成で ButtonMakeClick_Reset(IsC1, IsC232)（C2＝1 の宅地を組に入れ、ほかを外す）。
	/// 作った・直した番号を IsNo に返す。利用区分のボタンは選んでいる宅地の C1 と属する一の宅地（SZAIRI1.C233）で ButtonKubunClick。
	/// </summary>
	public class FormS11F23Select : FormS11F21Select1
	{
		public delegate void Event_FSelect_ButtonMakeClick_Reset(int C1_, int C232_);
		public delegate void Event_ButtonKubunClick(int C1_, int C233_);
		public delegate void Event_DBRowEditRecalculation(string IsID);
		public delegate void Event_RecalculationProc();
		public event Event_FSelect_ButtonMakeClick_Reset ButtonMakeClick_Reset;
		public event Event_ButtonKubunClick ButtonKubunClick;
		public event Event_DBRowEditRecalculation DBRowEdit_Recalculation;
		public event Event_RecalculationProc RecalculationProc;

		public FormS11F23Select(DataManager D_) : base(D_)
		{
			this.Name = "FormS11F23Select";
			this.Text = "一の宅地等の選択";
			IsType = SozokCommonCls.ZaisanSelectFormType.第11表付表2の3;
			Button buttonKubun = AddButton("利用区分(&K)");
			buttonKubun.Click += new EventHandler(buttonKubun_Click);
		}

		/// <summary>直す一の宅地（0 なら新しく作る）</summary>
		public int IsC1 { get; set; }
		/// <summary>直す一の宅地の番号</summary>
		public int IsC232 { get; set; }

		protected override void OnLoad(EventArgs e)
		{
			// Must run before base.OnLoad, which builds the list from the filter set here.
			if (IsC1 != 0) SetSelectList("WSELTB1", "C5=2", "C211");
			base.OnLoad(e);
		}

		protected override bool OnDecide()
		{
			if (IsC1 != 0)
			{
				// Without a handler the form stays open.
				if (ButtonMakeClick_Reset == null) return false;
				ButtonMakeClick_Reset(IsC1, IsC232);
				IsNo = IsC232.ToString();
			}
			else
			{
				// 一の宅地は選んだ宅地をまとめて一つ作る（F23MakeButtonClick が未処理で選ばれた宅地を全部使う）
				DataRow[] rows = D.DataSet.Tables["WSELTB1"].Select("C4=false AND C2=1");
				// Unlike the inherited loop, one make call covers every chosen row, so all of them
				// are marked processed together.
				int no = (rows.Length == 0) ? 0 : RaiseMake();
				if (no <= 0) return false;
				foreach (DataRow row in rows) row["C4"] = true;
				IsNo = no.ToString();
			}
			if (DBRowEdit_Recalculation != null) DBRowEdit_Recalculation("S11F23");
			return true;
		}

		private void buttonKubun_Click(object sender, EventArgs e)
		{
			DataRow row = CurrentRow;
			if (row == null || ButtonKubunClick == null) return;
			DataRow zaisan = FindZaisan(row);
			// An asset missing from SZAIRI1 sends 0 as the group.
			ButtonKubunClick(Convert.ToInt32(row["C1"]), zaisan == null ? 0 : Convert.ToInt32(zaisan["C233"]));
			if (RecalculationProc != null) RecalculationProc();
			// Rebuilds from the work table, so check marks not yet written to C2 are replaced by
			// the table's values.
			ListReDraw();
		}
	}
}
