/*
 * Lists unprocessed WSELTB1 rows with a choice column and a category combo, and on 作成 turns the
 * chosen rows into selection entries through ButtonMakeClick, one call at a time. Each call
 * handles the first chosen unprocessed row, so OnDecide marks that row processed before asking
 * again, and keeps the first number returned in IsNo. Preview first writes the grid back to the
 * work table so its handler sees the current choices.
 */
using System;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelectSub
{
	/// <summary>
	/// 小規模宅地等の選択（第11表付表2の1の2、S11F20S）。メイン画面が作った作業表 WSELTB1 の未処理の財産（C4＝false）を
	/// 一覧にし、選んだ財産（C2＝1）から作成（ButtonMakeClick → CalculateCommon.F11MakeButtonClick）で１件ずつ選択の行を作る。
	/// F11MakeButtonClick は未処理で選ばれた最初の行（C4＝false AND C2＝1）から１件作って番号を返すので、作るたびにその行を処理済み（C4）にする。
	/// 最初に作った番号を IsNo に返す。プレビューは一覧の選択と区分を作業表に書いてから ButtonPreviewClick（様式 IsType）。
	/// </summary>
	public class FormS11F21Select1 : FormSelectSubBase
	{
		public delegate int Event_FSelect_ButtonMakeClick(SozokCommonCls.ZaisanSelectFormType Type_);
		public delegate void Event_FSelect_ButtonPreviewClick(SozokCommonCls.ZaisanSelectFormType Type_);
		public event Event_FSelect_ButtonMakeClick ButtonMakeClick;
		public event Event_FSelect_ButtonPreviewClick ButtonPreviewClick;

		/// <summary>作る選択の様式</summary>
		protected SozokCommonCls.ZaisanSelectFormType IsType = SozokCommonCls.ZaisanSelectFormType.第11表付表2の1の2;

		public FormS11F21Select1(DataManager D_) : base(D_)
		{
			this.Name = "FormS11F21Select1";
			this.Text = "小規模宅地等の選択";
			// Rows already made (C4 true) are left out of the list.
			SetSelectList("WSELTB1", "C4=false", "VIEWIDX");
			// 宅地の小規模宅地等の区分（作業表の C202。作成が財産リストに写し、CalculateSZAIRI がこの名前で限度面積を決める。プレビューは区分のある宅地を印刷する）
			DataGridViewComboBoxColumn kubun = new DataGridViewComboBoxColumn() { Name = "C202", HeaderText = "区分", Width = 200 };
			// The empty first item lets a lot have no category.
			kubun.Items.AddRange(string.Empty, "80％特定事業用宅地等", "80％特定同族会社事業用宅地等", "80％特定居住用宅地等", "50％貸付事業用宅地等");
			gridSelect.Columns.Add(kubun);
			buttonOK.Text = "作成(&M)";
			Button buttonPreview = AddButton("プレビュー(&P)");
			buttonPreview.Click += (s, e) => { WriteChecks(); if (ButtonPreviewClick != null) ButtonPreviewClick(IsType); };
		}

		/// <summary>作った選択の番号（作らなければ空）</summary>
		public string IsNo { get; protected set; } = string.Empty;

		/// <summary>作成のイベントを起こし、作った番号を返す（つながっていなければ 0）</summary>
		protected int RaiseMake()
		{
			// With no subscriber this gives 0, which OnDecide treats as nothing made and stops.
			return (ButtonMakeClick == null) ? 0 : ButtonMakeClick(IsType);
		}

		protected override bool OnDecide()
		{
			System.Data.DataTable table = D.DataSet.Tables["WSELTB1"];
			while (true)
			{
				// Queries again on each pass because setting C4 below drops the row from this
				// filter. The loop ends when no rows remain or a make returns 0 or less. Example:
				// with three chosen rows and makes returning 7, 8 and 9, IsNo becomes "7".
				System.Data.DataRow[] rows = table.Select("C4=false AND C2=1");
				if (rows.Length == 0) break;
				int no = RaiseMake();
				if (no <= 0) break;
				rows[0]["C4"] = true;
				if (IsNo.Length == 0) IsNo = no.ToString();
			}
			// The form closes only if at least one entry was made.
			return IsNo.Length > 0;
		}
	}
}
