/*
 * Base for screens that show a form's tables directly in grids, one tab per table named formId_
 * plus a digit. The constructor builds the tab control and, when a key column is given, registers
 * it for record navigation. It then creates TableGrids filtered by that key and hooks edits to
 * redraw and report. The overrides send redraw, validation, attribute lookup, F9 and the active
 * row to the grids when a grid has focus, and to the base screen otherwise.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 帳票の表をそのまま表組（TableGrids）で見せて入力させる画面の基本クラス。キーの列を指定した画面は
	/// IsKey のレコードの行だけを表示し、最初・前へ・次へ・最後でレコードを替える。
	/// </summary>
	public class FormMDIBaseTable : FormMDIBaseSozokNeedCheck
	{
		private string formId = string.Empty;
		private TabControl tabTables;
		private TableGrids grids;

		public FormMDIBaseTable()
		{
		}

		/// <summary>帳票キー formId_ の表を全部の行で表示する画面</summary>
		public FormMDIBaseTable(DataManager D_, string formId_, string text_) : this(D_, formId_, text_, string.Empty, 0)
		{
		}

		/// <summary>帳票キー formId_ の表を、キーの列 keyColumn_ が key_ の行で表示する画面</summary>
		public FormMDIBaseTable(DataManager D_, string formId_, string text_, string keyColumn_, int key_) : base(D_)
		{
			this.formId = formId_;
			this.IsKey = key_;
			this.Text = text_;
			this.tabTables = CreateTabControl();
			this.tabTables.Dock = DockStyle.Fill;
			// A subclass's CreateTabControl may return a control it has already placed, so only
			// one without a parent is added to panel1.
			if (this.tabTables.Parent == null) this.panel1.Controls.Add(this.tabTables);
			this.panel1.Dock = DockStyle.Fill;
			this.ClientSize = new System.Drawing.Size(640, 400);
			// Record navigation is set up only when a key column is given and at least one
			// matching table exists.
			if (keyColumn_.Length > 0 && TableNames.Count > 0)
			{
				// レコードの順は最初の表の表示順（無ければ C1、それも無ければキー）
				DataTable first = D_.DataSet.Tables[TableNames[0]];
				SetSelectTable(first.TableName, keyColumn_, string.Empty, first.Columns.Contains("VIEWIDX") ? "VIEWIDX" : (first.Columns.Contains("C1") ? "C1" : keyColumn_));
			}
			// The grids are created after navigation is set up, with the same key column and the
			// starting key.
			this.grids = new TableGrids(D_, this.tabTables, formId_, keyColumn_, key_);
			// 値を書いた後：表示し直し、保存できる状態をメイン画面に知らせる（セルの入力の FormMDIBase_CalculatedCell と同じ）
			this.grids.Edited += (s, e) => { ReDraw(); FormMDIBase_CalculatedCell(string.Empty); };
			this.grids.GridEnter += (s, e) => StateChange();
			// 帳票の項目（FormItems.xml）：表があれば自分のタブに、無ければ画面全体に置く
			TableItems.AddTo(formId_, this.tabTables, this.panel1);
			this.D = D_;
		}

		/// <summary>表のタブを置くコントロールを作る（画面の名前で呼ばれるタブを持つ画面が上書きする）</summary>
		protected virtual TabControl CreateTabControl()
		{
			return new TabControl();
		}

		/// <summary>表ごとのグリッド</summary>
		protected List<DataGridView> Grids
		{
			get { return grids.Grids; }
		}

		/// <summary>選んでいる表のタブの番号（メイン画面がタブに合わせてメニューを変える）</summary>
		public override int IsSelectTab
		{
			get { return tabTables.SelectedIndex; }
			set { tabTables.SelectedIndex = value; }
		}

		/// <summary>帳票キーに1文字（数字）を足した名前の表（名前の順）</summary>
		public List<string> TableNames
		{
			get { return TableGrids.GetTableNames(D == null ? null : D.DataSet, formId); }
		}

		/// <summary>表のグリッドをいまのキーで絞り直す</summary>
		public override void DBReDraw()
		{
			base.DBReDraw();
			if (grids == null) return;
			// After the base has reloaded for the current IsKey, the grids take that key and
			// re-filter, so moving to another record shows only its rows.
			grids.Key = IsKey;
			grids.ReFilter();
		}

		public override void ReDraw()
		{
			base.ReDraw();
			if (grids != null) grids.Invalidate();
		}

		/// <summary>入力中のグリッドの値を確定する</summary>
		public override bool FormValidating()
		{
			// A failed grid commit stops validation before base.FormValidating runs.
			if (grids != null && !grids.EndEdit()) return false;
			return base.FormValidating();
		}

		/// <summary>カーソルのあるセルの属性（グリッドにカーソルがあればそのセルの A_ 列）</summary>
		public override FieldAttribute GetActiveAttribute()
		{
			// The grid's cell attribute is used only when the active control belongs to the grids;
			// otherwise the base screen's field attribute is used.
			if (grids != null && grids.IsActive(this.ActiveControl)) return grids.GetActiveAttribute();
			return base.GetActiveAttribute();
		}

		/// <summary>上書き（F9）：グリッドにカーソルがあればそのセルの上書計算と上書入力を切り替える</summary>
		public override void ChangeOverWrite()
		{
			if (grids != null && grids.IsActive(this.ActiveControl)) grids.ChangeOverWrite();
			else base.ChangeOverWrite();
		}

		/// <summary>カーソルのあるグリッドの行</summary>
		public override DataRow GetActiveRow()
		{
			// Only grid rows count here; with no grids the result is null.
			return grids == null ? null : grids.GetActiveRow();
		}
	}
}
