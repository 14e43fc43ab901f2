/*
 * Dialog base for entering work tables in grids, closed with OK or Cancel. OnLoad records
 * D.Modified and calls AcceptChanges on every work table, so their state at opening becomes the
 * baseline. On any close other than OK, OnFormClosed calls RejectChanges on those tables and
 * restores the recorded flag, with events off during the rollback. The OK button closes only when
 * FormValidating succeeds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 記入画面からダイアログで開き、作業表（帳票キー formId_ に数字1文字を足した表）を表組で入力して、OK・キャンセルで閉じる画面の基本クラス。
	/// 呼出し元は閉じた後に作業表を書き戻して計算する。キャンセルは開いてからの作業表の変更と、案件の変更の有無（保存の可否）を戻す
	/// （戻した作業表を書き戻しても何も変わらない）
	/// </summary>
	public class FormMDIBaseSozokSubTable : FormMDIBaseSozokSubForm
	{
		private TableGrids grids;
		private string formId;
		/// <summary>開いたときの案件の変更の有無（作業表に打つと変更ありになる）</summary>
		private bool modified;

		/// <summary>formId_ が空なら表組を置かない（画面の項目を行で置く画面）</summary>
		public FormMDIBaseSozokSubTable(DataManager D_, string formId_) : base(D_)
		{
			this.formId = formId_;
			Button buttonOK = new Button();
			buttonOK.Text = "OK";
			// DialogResult is set only after a successful commit and check, so a failed one keeps
			// the dialog open.
			buttonOK.Click += (s, e) => { if (FormValidating()) this.DialogResult = DialogResult.OK; };
			Button buttonCancel = new Button();
			buttonCancel.Text = "キャンセル";
			// The Cancel button and, through CancelButton, the Esc key both close with Cancel,
			// which triggers the rollback.
			buttonCancel.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			// With right-to-left flow and Cancel added first, Cancel sits at the right edge and OK
			// just to its left.
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.AutoSize = true;
			buttons.Controls.Add(buttonCancel);
			buttons.Controls.Add(buttonOK);
			this.Controls.Add(buttons);
			this.CancelButton = buttonCancel;
			this.panel1.Dock = DockStyle.Fill;
			this.ClientSize = new System.Drawing.Size(640, 300);
			if (formId_.Length > 0)
			{
				TabControl tabTables = new TabControl();
				tabTables.Dock = DockStyle.Fill;
				this.panel1.Controls.Add(tabTables);
				this.grids = new TableGrids(D_, tabTables, formId_, string.Empty, 0);
				// 行は作業表を作る処理が用意する（共有分割財産は相続人の数まで、共有一括入力は財産ごと）：表組では行を足さない
				foreach (DataGridView grid in this.grids.Grids) grid.AllowUserToAddRows = false;
				// Any grid edit redraws the screen, and entering a grid updates the state the main
				// screen shows.
				this.grids.Edited += (s, e) => ReDraw();
				this.grids.GridEnter += (s, e) => StateChange();
			}
			base.D = D_;
		}

		/// <summary>作業表ごとのグリッド（表組を置かない画面は空）</summary>
		protected List<DataGridView> Grids
		{
			get { return grids == null ? new List<DataGridView>() : grids.Grids; }
		}

		/// <summary>開いたときの作業表と案件の変更の有無を覚える（作業表は開く直前に作られることもある）</summary>
		protected override void OnLoad(EventArgs e)
		{
			this.modified = D.Modified;
			// Taking the current values as the baseline makes RejectChanges on Cancel return to
			// this moment rather than to the last save, including tables created just before
			// opening.
			foreach (string name in TableGrids.GetTableNames(D.DataSet, formId)) D.DataSet.Tables[name].AcceptChanges();
			base.OnLoad(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Any result other than OK rolls back: the Cancel button, Esc, or the window's close
			// box.
			if (this.DialogResult != DialogResult.OK)
			{
				bool invoke = D.InvokeEvent;
				D.InvokeEvent = false;
				try
				{
					foreach (string name in TableGrids.GetTableNames(D.DataSet, formId)) D.DataSet.Tables[name].RejectChanges();
					// Typing into a work table marks the case modified, so the flag recorded at
					// load is put back; a case that was unmodified before opening stays
					// unmodified.
					D.Modified = this.modified;
				}
				finally
				{
					D.InvokeEvent = invoke;
				}
				// 戻した保存の可否を親画面に（ReDraw が知らせる。打ったときに画面が知らせている）
				ReDraw();
			}
			base.OnFormClosed(e);
		}

		/// <summary>画面はスクロールしない（表組は自分でスクロールする。スクロールするとボタンが隠れる）</summary>
		public override void ControlScroll()
		{
			// Auto-scroll is forced off so the buttons docked at the bottom stay in view.
			this.AutoScroll = false;
		}

		/// <summary>入力中のグリッドの値を確定する</summary>
		public override bool FormValidating()
		{
			// The grid edit is committed first, and base validation runs only when that commit
			// succeeds.
			return (grids == null || grids.EndEdit()) && base.FormValidating();
		}
	}
}
