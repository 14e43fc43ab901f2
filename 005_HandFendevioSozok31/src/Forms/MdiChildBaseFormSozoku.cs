/*
 * Base for registration dialogs. It binds a TableGrids instance to the shared working tables in
 * CalculateDefault.WorkTables, not to the case data, and adds an item tab from TableItems. The
 * constructor records each item value and the modified flag. Closing without OK clears the working
 * tables and restores both, while OK leaves them for the caller to write back. On every close the
 * grids are unbound from their views. The item-list button builds a field name from the selected
 * tab and cell and hands it to the ButtonChangeClick handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 記入画面から開く登録のダイアログ（認定承継会社・特例認定承継会社・認定医療法人の登録）の基本クラス。
	/// 帳票キーの表を表組で入力させ、OK（登録）で DialogResult.OK、キャンセルで閉じる。メイン画面は OK のときだけ
	/// 登録の内容を本表に書き戻す。リストの項目の編集はメイン画面に ButtonChangeClick で頼む。
	/// </summary>
	public class MdiChildBaseFormSozoku : FormMDIBaseSozokSubForm
	{
		/// <summary>リストの項目の編集（メイン画面の FormMain_ButtonChangeClick が受ける）</summary>
		public delegate void Event_ButtonChangeClick(string FildName_, List<string> NotDeleteItem, FormMDIBase Base_);
		/// <summary>
		/// Raised by the item-list button with the built field name, an empty list and this form.
		/// With no handler attached the button does nothing.
		/// </summary>
		public event Event_ButtonChangeClick ButtonChangeClick;

		private TabControl tabTables;
		private TableGrids grids;
		/// <summary>登録画面を開いたときの項目の値と保存の状態（キャンセルで戻す）</summary>
		private Dictionary<string, string> keptItems = new Dictionary<string, string>();
		/// <summary>
		/// Value of D.Modified when the dialog opened. It is written back on a non-OK close, so a
		/// cancelled edit does not leave the case marked as changed.
		/// </summary>
		private bool keptModified;

		public MdiChildBaseFormSozoku()
		{
		}

		public MdiChildBaseFormSozoku(DataManager D, string formId_, string text_) : base(D)
		{
			this.tabTables = new TabControl();
			this.tabTables.Dock = DockStyle.Fill;
			Button buttonOK = new Button() { Text = "登録(&O)", AutoSize = true };
			// The dialog closes with OK only when every pending grid edit commits and the base
			// validation passes. Otherwise it stays open.
			buttonOK.Click += (s, e) => { if (FormValidating()) { this.DialogResult = DialogResult.OK; this.Close(); } };
			Button buttonCancel = new Button() { Text = "キャンセル", AutoSize = true, DialogResult = DialogResult.Cancel };
			Button buttonList = new Button() { Text = "項目の編集(&E)", AutoSize = true };
			buttonList.Click += new EventHandler(buttonList_Click);
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.AutoSize = true;
			// With right-to-left flow this places Cancel at the far right, then OK, then the
			// item-list button.
			buttons.Controls.AddRange(new Control[] { buttonCancel, buttonOK, buttonList });
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Controls.Add(this.tabTables);
			this.Controls.Add(buttons);
			this.CancelButton = buttonCancel;
			this.ClientSize = new System.Drawing.Size(640, 400);
			this.Text = text_;
			// 選択画面の新規・変更から開いた登録画面は作業表（CalculateDefault.MakeWorkTable_*）の会社1件を入力する（本表に書くのは登録のときだけ）
			this.grids = new TableGrids(D, this.tabTables, formId_, string.Empty, 0, CalculateDefault.WorkTables);
			// 会社は選択画面の新規（登録で相続人とキーを振る）で足す：新しい行の入力は出さない
			foreach (DataGridView grid in this.grids.Grids) grid.AllowUserToAddRows = false;
			// Items are keyed by NAME through the indexer, so a name repeated in the item list
			// keeps only its last read value. That is harmless because every copy reads the same D
			// value.
			foreach (DataRow item in TableItems.Items(formId_)) keptItems[(string)item["NAME"]] = D[(string)item["NAME"]].S;
			keptModified = D.Modified;
			// 打った値は記入画面の表組と同じく保存の状態に出す
			this.grids.Edited += (s, e) => { ReDraw(); FormMDIBase_CalculatedCell(string.Empty); };
			this.grids.GridEnter += (s, e) => StateChange();
			// This handler is attached after the ones TableGrids attached, so it runs after them
			// and its hiding and reordering of columns win.
			foreach (DataGridView grid in this.grids.Grids) grid.DataBindingComplete += (s, e) => SetColumns((DataGridView)s);
			// The item tab is added after the table tabs, so tab indexes 0..n-1 still match the
			// grid list.
			TableItems.AddTo(formId_, this.tabTables, this.panel1);
			base.D = D;
		}

		/// <summary>カーソルのある欄（表の名前と列名）のリストを編集する。項目名は「帳票キー_D_表の番号_列名」（SZAIRI1 の C111 なら SZAIRI_D_1_C111）</summary>
		private void buttonList_Click(object sender, EventArgs e)
		{
			DataGridView grid = tabTables.SelectedTab == null ? null : FindGrid(tabTables.SelectedTab);
			if (grid == null || grid.CurrentCell == null || ButtonChangeClick == null) return;
			string table = tabTables.SelectedTab.Text;
			// Example: tab "S082A01" with cursor column C22 gives "S082A0_D_1_C22". On the item
			// tab FindGrid finds no grid, so the method has already returned.
			string field = table.Substring(0, table.Length - 1) + "_D_" + table.Substring(table.Length - 1) + "_" + grid.Columns[grid.CurrentCell.ColumnIndex].DataPropertyName;
			ButtonChangeClick(field, new List<string>(), this);
			ReDraw();
		}

		/// <summary>
		/// 相続人（№ C10・内部コード C11・氏名 C12。登録で、項目で選んだ相続人が入る）と会社の順（C20）・キー（C21。登録で振る）は見せず、打たせない。
		/// 名称（C22）を最初の列にする
		/// </summary>
		private static void SetColumns(DataGridView grid_)
		{
			foreach (string key in new string[] { "C10", "C11", "C12", "C20", "C21" })
			{
				if (grid_.Columns.Contains(key)) grid_.Columns[key].Visible = false;
			}
			if (grid_.Columns.Contains("C22")) grid_.Columns["C22"].HeaderText = "名称";
			// Removing and re-inserting the column puts it at index 0. Setting DisplayIndex as
			// well keeps the shown order in step with the index.
			if (grid_.Columns.Contains("C22") && grid_.Columns["C22"].Index > 0)
			{
				DataGridViewColumn name = grid_.Columns["C22"];
				grid_.Columns.Remove(name);
				grid_.Columns.Insert(0, name);
				name.DisplayIndex = 0;
			}
		}

		private static DataGridView FindGrid(Control parent_)
		{
			// Depth-first search that returns the first DataGridView met in control order, or null
			// when the subtree holds none.
			foreach (Control c in parent_.Controls)
			{
				if (c is DataGridView) return (DataGridView)c;
				DataGridView grid = FindGrid(c);
				if (grid != null) return grid;
			}
			return null;
		}

		public override void ReDraw()
		{
			base.ReDraw();
			// grids is null when the parameterless constructor was used, so each override here
			// guards against that.
			if (grids != null) grids.Invalidate();
		}

		/// <summary>入力中のグリッドの値を確定する</summary>
		public override bool FormValidating()
		{
			return (grids == null || grids.EndEdit()) && base.FormValidating();
		}

		/// <summary>
		/// 閉じたダイアログは表を追わない：グリッドは表を離す（ダイアログは閉じても破棄されず、計算が消す行にグリッドのカーソルがあると、
		/// Mono のグリッドが行の削除の中で例外を出し、消しかけの行が表に残って保存できなくなる）
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// キャンセルした登録画面の作業表は捨て、項目（相続人）と保存の状態を戻し、戻した保存の状態をメイン画面に出す（登録なら *_POST が本表に書き戻してから捨てる）
			if (this.DialogResult != DialogResult.OK)
			{
				// This clears every table in the shared working DataSet, not just this form's
				// tables.
				CalculateDefault.WorkTables.Tables.Clear();
				// Written through SS, so the restore goes through the same setter that editing
				// uses.
				foreach (KeyValuePair<string, string> item in keptItems) D[item.Key].SS = item.Value;
				D.Modified = keptModified;
				// The empty cell name asks the main form to refresh its saved-state display after
				// the restore.
				FormMDIBase_CalculatedCell(string.Empty);
			}
			if (grids != null)
			{
				foreach (DataGridView grid in grids.Grids)
				{
					DataView view = grid.DataSource as DataView;
					// The grid is unbound before the view is disposed, so it never reads from a
					// disposed view.
					grid.DataSource = null;
					if (view != null) view.Dispose();
				}
			}
			base.OnFormClosed(e);
		}

		public override DataRow GetActiveRow()
		{
			return grids == null ? null : grids.GetActiveRow();
		}
	}
}
