/*
 * Base for table screens that work person by person. InitSideList builds a hidden person list on
 * the left and an input panel to its right. OnLoad runs the list settings, tab setup, base load,
 * footer redraw and first-cell move in that order. Selecting in the list calls ChangeCodeRow,
 * which switches IsCode and reloads and redraws the data. The list's key and mouse handlers share
 * isListKey: arrow-key browsing keeps focus in the list, while Enter and row clicks send it to the
 * first input cell.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda.Controls;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 相続税の表組（RowList）の画面の基本クラス。開くとき一覧グリッド・タブの設定、表の読込、
	/// 最初のセルへの移動をこの順に行う。IsCode は画面が表示している人（相続人など）のコード。
	/// 人ごとの画面は左の一覧（ultraGrid1）で人を選び、入力の表組は右のパネル（panel1）に置く。
	/// </summary>
	public partial class FormMDIBaseSozokBase : FormSozokReCalculateBase
	{
		/// <summary>人の一覧（一覧を持つ画面が設定して表示する）</summary>
		protected UltraGrid ultraGrid1;
		/// <summary>入力の表組を置くパネル（一覧の右）</summary>
		protected Panel panel1;
		/// <summary>人の一覧のデータ（デザイナがバンドの名前を付ける）</summary>
		protected UltraDataSource ultraDataSource1;

		public FormMDIBaseSozokBase()
		{
			InitSideList();
		}

		public FormMDIBaseSozokBase(DataManager D_) : base(D_)
		{
			InitSideList();
		}

		private void InitSideList()
		{
			this.ultraDataSource1 = new UltraDataSource();
			this.panel1 = new Panel();
			this.panel1.Name = "panel1";
			this.panel1.AutoScroll = true;
			this.panel1.Location = new Point(160, 0);
			this.ultraGrid1 = new UltraGrid();
			this.ultraGrid1.Name = "ultraGrid1";
			this.ultraGrid1.Location = new Point(0, 0);
			// The height comes from the client size at construction time, and the top and bottom
			// anchoring makes the list follow later height changes.
			this.ultraGrid1.Size = new Size(160, this.ClientSize.Height);
			this.ultraGrid1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			// The list stays hidden until UltraDataGridInit shows it, so screens that never
			// configure a list do not show it.
			this.ultraGrid1.Visible = false;
			// 一覧で印の付いた人（クリックでも矢印キーでも替わる）を画面に出す
			this.ultraGrid1.AfterSelectChange += (s, e) => ChangeCodeRow();
			// 矢印キーで替えた人ではキーを一覧に残す（クリック・Enter で替えたときは画面の最初のセルへ）
			this.ultraGrid1.KeyDown += (s, e) => { isListKey = e.KeyCode != Keys.Enter; if (!isListKey) BeginInvoke((MethodInvoker)MoveFirstFromList); };
			// Only a click on a row sends focus to the input. Clicks on headers or empty space
			// keep focus in the list.
			this.ultraGrid1.MouseDown += (s, e) => { isListKey = false; if (ultraGrid1.DisplayLayout.UIElement.ElementFromPoint(e.Location) is RowUIElement) BeginInvoke((MethodInvoker)MoveFirstFromList); };
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.ultraGrid1);
		}

		/// <summary>一覧で最後に押したのが矢印キーなど（Enter でない）キーか（クリックで false）</summary>
		private bool isListKey;

		/// <summary>
		/// 一覧で選んだ人（行の C2）を表示する。入力中の値を確定できないときは替えない。
		/// 一覧のキーで替えたときは、画面の最初のセルに移った後でキーを一覧に戻す（続けて矢印キーで人を替えられる）
		/// </summary>
		private void ChangeCodeRow()
		{
			UltraGridRow row = ultraGrid1.ActiveRow;
			DataRowView view = (row == null) ? null : row.ListObject as DataRowView;
			if (view == null || !view.Row.Table.Columns.Contains("C2")) return;
			int code = Convert.ToInt32(view.Row["C2"]);
			// Nothing happens when the same person is chosen again. When Before_ChangeKey fails
			// because the current input cannot be committed, the displayed person stays as it was.
			if (code == IsCode || !Before_ChangeKey(false)) return;
			// This is read before MoveFirst takes focus out of the list.
			bool listKey = isListKey && ultraGrid1.ContainsFocus;
			// IsCode is set before DBReDraw so the reload reads the newly chosen person.
			// Redrawing, moving to the first cell and reporting state follow in that order.
			IsIndex = row.Index;
			IsCode = code;
			DBReDraw();
			ReDraw();
			MoveFirst();
			StateChange();
			// 各人の明細は一覧の後の処理でタブを替えてセルに移すので、その後で
			if (listKey) BeginInvoke((MethodInvoker)delegate { ultraGrid1.Focus(); });
		}

		/// <summary>
		/// Enter・クリックで人が替わらなかった（最後の人で Enter・表示中の人をクリック）ときも、キーを画面の最初のセルへ移す
		/// （人が替わったときは ChangeCodeRow がキーを画面に移している）
		/// </summary>
		private void MoveFirstFromList()
		{
			// This runs only if focus is still in the list; when ChangeCodeRow has already moved
			// it, nothing is done.
			if (ultraGrid1.ContainsFocus) MoveFirst();
		}

		/// <summary>選んでいるタブのキー</summary>
		public string IsSelectTabKey { get; set; }

		/// <summary>画面が表示している人のコード（0 なら選ばれていない）</summary>
		public int IsCode { get; set; }

		/// <summary>カーソルのある表組（カーソルのある行を持つ RowList。無ければ null）</summary>
		public virtual RowList IsActiveRowList
		{
			get
			{
				// Starts at the Row control and walks up through its parents to the nearest
				// RowList. The result is null when there is no Row or no RowList above it.
				Control control = this.Row;
				while (control != null && !(control is RowList)) control = control.Parent;
				return control as RowList;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			// 表組を置かない画面では入力のパネルを出さない
			if (panel1.Controls.Count == 0) panel1.Visible = false;
			// Subclass list and tab setup run before base.OnLoad; the footer and the first-cell
			// move come after the base has loaded and shown the data.
			Load_SozokUltraGridSetting();
			TabControl();
			base.OnLoad(e);
			FooterSettingReDraw();
			MoveFirst();
		}

		/// <summary>一覧グリッドの設定（一覧を持つ画面が表・条件・列を決める）</summary>
		protected virtual void Load_SozokUltraGridSetting()
		{
		}

		/// <summary>タブのある画面のタブの設定</summary>
		protected virtual void TabControl()
		{
		}

		/// <summary>表組の合計欄など、引数（IsCode・IsKey）につながる項目の再表示</summary>
		protected virtual void FooterSettingReDraw()
		{
		}

		/// <summary>最初の入力セルにカーソルを置く</summary>
		public virtual void MoveFirst()
		{
			ChangeIndex_MoveFirstField();
		}
	}
}
