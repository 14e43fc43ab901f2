/*
 * Record selection dialog base. SetList names the table, filter, order column, key column and
 * shown columns. ListRows reads the matching rows sorted by the order column, and ListReDraw
 * copies them into a read-only grid, so a grid row index equals a ListRows position. Each button
 * either edits the table here, or, when the main screen has subscribed to the matching
 * ButtonXxxClick event, passes the selected row's C21 and C20 to it. Edits made here close
 * dependent screens first and end with RaiseDBRowEdit. SelectRow copies the chosen values into the
 * Is* properties and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelect
{
	/// <summary>
	/// レコード選択画面の基本クラス。表（SetList で指定）の行を順番の列の順に一覧にし、選んだ行を返す。
	/// 一覧の行の新規・削除・上へ・下へ・コピー・貼付けもここで行い、その前後をメイン画面にイベントで知らせる
	/// （画面を閉じる・再計算する）。
	/// </summary>
	public class FormSelectBase : FormDialogBase
	{
		#region デリゲート・イベント
		public delegate void Event_Hantei_FormClose(int Case_);
		public delegate void Event_RecalculationProc();
		public delegate void Event_RecalculationProcs(bool isLastMessageShow_);
		public delegate void Event_DBRowEditRecalculation(string IsID);
		public delegate void Event_Before_Delete(string IsID, string[] values_);
		public delegate void Event_After_Delete(string IsID, string[] values_);
		public delegate void Event_After_Delete_Zuzo();
		public delegate void Event_Before_UpDown(string IsID_);
		public delegate void Event_TyouhyouShow(string name_, string text_);
		public delegate void Event_SchemaCheckPaneForceOpenClose(string FormName_, bool Open_, bool Try_);
		/// <summary>
		/// The returned bool becomes the enabled state of the paste button.
		/// </summary>
		public delegate bool ExecCopy(DataManager D, int C2_, string TableName_);
		public delegate void Event_ButtonNewClick(string FormName_);
		public delegate void Event_ButtonChangeClick(string FormName_, int C21_, int C20_);
		public delegate void Event_ButtonDeleteClick(string FormName_, int C21_, int C20_);
		public delegate void Event_ButtonUpClick(string FormName_, int C21_, int C20_);
		public delegate void Event_ButtonDownClick(string FormName_, int C21_, int C20_);
		/// <summary>
		/// A result of 0 or more counts as a successful paste, which is followed by recalculation
		/// and a redraw; a negative result leaves the list as it was.
		/// </summary>
		public delegate int ExecPaste(DataManager D, int C2_, string TableName_, string FormName_, Hand.Fendevio.FendevioCommon2.MessageManager message_);

		/// <summary>一覧の行を消す・動かす前に、その行を表示している画面を閉じる（Case_ は閉じる画面の組）</summary>
		public event Event_Hantei_FormClose Hantei_FormClose;
		/// <summary>
		/// This and RecalculationProcs are used only as fallbacks in RaiseDBRowEdit when
		/// DBRowEdit_Recalculation has no subscriber.
		/// </summary>
		public event Event_RecalculationProc RecalculationProc;
		public event Event_RecalculationProcs RecalculationProcs;
		/// <summary>一覧の行を足した・消した・動かした（再計算が要る）</summary>
		public event Event_DBRowEditRecalculation DBRowEdit_Recalculation;
		/// <summary>
		/// Receives the row's order and key as strings before the row is removed; After_Delete
		/// receives the same values after renumbering.
		/// </summary>
		public event Event_Before_Delete Before_Delete;
		public event Event_After_Delete After_Delete;
		public event Event_After_Delete_Zuzo After_Delete_Zuzo;
		/// <summary>
		/// Raised after dependent screens have closed and before the order values are swapped.
		/// </summary>
		public event Event_Before_UpDown Before_UpDown;
		/// <summary>選択画面から別の帳票を開く（帳票のキーと表示名）</summary>
		public event Event_TyouhyouShow TyouhyouShow;
		/// <summary>
		/// Called with Open false after a delete made here.
		/// </summary>
		public event Event_SchemaCheckPaneForceOpenClose SchemaCheckPaneForceOpenClose;
		/// <summary>
		/// 新規・変更・削除・上へ・下へをメイン画面が行う一覧（登録画面で入力する表）。設定すれば
		/// ボタンはこれらを呼び（変更のボタンも出す）、この画面では表を編集しない
		/// </summary>
		public event Event_ButtonNewClick ButtonNewClick;
		public event Event_ButtonChangeClick ButtonChangeClick;
		public event Event_ButtonDeleteClick ButtonDeleteClick;
		public event Event_ButtonUpClick ButtonUpClick;
		public event Event_ButtonDownClick ButtonDownClick;
		/// <summary>行のコピー（設定すればコピー・貼付けのボタンを出す）</summary>
		public ExecCopy EventCopy;
		/// <summary>行の貼付け（コピーした行の値を選んだ行に書く）</summary>
		public ExecPaste EventPaste;
		#endregion

		#region フィールド
		protected DataManager D;
		/// <summary>帳票のキー（"KSOZK1" など）</summary>
		protected string IsID;
		protected DataGridView gridList;
		protected Button buttonOK;
		protected Button buttonCancel;
		protected Button buttonNew;
		protected Button buttonDelete;
		protected Button buttonUp;
		protected Button buttonDown;
		protected Button buttonChange;
		protected Button buttonCopy;
		protected Button buttonPaste;
		/// <summary>
		/// Until SetList runs, the empty table name makes ListTable null and the list empty. C1 and
		/// C2 are the default order and key columns.
		/// </summary>
		private string tableName = string.Empty;
		private string filter = string.Empty;
		private string orderColumn = "C1";
		private string keyColumn = "C2";
		/// <summary>
		/// Each entry is a column name paired with its header text.
		/// </summary>
		private List<string[]> columns = new List<string[]>();
		/// <summary>行を消す・動かす前に閉じる画面の組（Hantei_FormClose に渡す）</summary>
		private int[] closeCases = new int[0];
		#endregion

		public FormSelectBase()
		{
			InitializeComponent();
		}

		public FormSelectBase(DataManager D_, string IsID_, int IsIndex_)
		{
			InitializeComponent();
			this.D = D_;
			this.IsID = IsID_;
			// IsIndex_ is the row to select on load; ListReDraw clamps it into range.
			this.IsIndex = IsIndex_;
		}

		#region プロパティ（選んだ行）
		/// <summary>選んだ行の一覧の中の位置</summary>
		public int IsIndex { get; set; }
		/// <summary>選んだ行の順番（C1）</summary>
		public int IsC1 { get; set; }
		/// <summary>選んだ行のキー（C2）</summary>
		public int IsC2 { get; set; }
		/// <summary>選んだ行の氏名（C11）</summary>
		public string IsC11 { get; set; }
		#endregion

		/// <summary>
		/// Builds the list grid and the button column. The grid is read-only and cannot add or
		/// delete rows, so every edit goes through a button. Double-clicking a data row (not the
		/// header, whose RowIndex is -1) acts as Select. Enter selects and Esc cancels through
		/// AcceptButton and CancelButton, which keeps FormDialogBase's own Esc handling out of the
		/// way.
		/// </summary>
		private void InitializeComponent()
		{
			this.gridList = new DataGridView();
			this.buttonOK = NewButton("選択(&S)");
			this.buttonCancel = NewButton("キャンセル");
			this.buttonNew = NewButton("新規(&N)");
			this.buttonChange = NewButton("変更(&E)");
			this.buttonDelete = NewButton("削除(&D)");
			this.buttonUp = NewButton("上へ(&U)");
			this.buttonDown = NewButton("下へ(&W)");
			this.buttonCopy = NewButton("コピー(&C)");
			this.buttonPaste = NewButton("貼付け(&V)");
			FlowLayoutPanel panel = new FlowLayoutPanel();
			panel.Dock = DockStyle.Right;
			panel.FlowDirection = FlowDirection.TopDown;
			panel.Width = 100;
			panel.Controls.AddRange(new Control[] { buttonOK, buttonCancel, buttonNew, buttonChange, buttonDelete, buttonUp, buttonDown, buttonCopy, buttonPaste });
			this.gridList.Dock = DockStyle.Fill;
			this.gridList.ReadOnly = true;
			this.gridList.AllowUserToAddRows = false;
			this.gridList.AllowUserToDeleteRows = false;
			this.gridList.RowHeadersVisible = false;
			this.gridList.MultiSelect = false;
			this.gridList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.gridList.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) buttonOK.PerformClick(); };
			this.buttonOK.Click += (s, e) => SelectRow();
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonNew.Click += (s, e) => { if (ButtonNewClick != null) { ButtonNewClick(IsID); ListReDraw(ListRows.Length - 1); } else NewRow(); };
			this.buttonChange.Click += (s, e) => RaiseKeyEvent(ButtonChangeClick);
			this.buttonDelete.Click += (s, e) => { if (ButtonDeleteClick == null) DeleteRow(); else if (DeleteConfirmed()) RaiseKeyEvent(ButtonDeleteClick); };
			this.buttonUp.Click += (s, e) => { if (ButtonUpClick != null) RaiseKeyEvent(ButtonUpClick, -1); else MoveRow(-1); };
			this.buttonDown.Click += (s, e) => { if (ButtonDownClick != null) RaiseKeyEvent(ButtonDownClick, 1); else MoveRow(1); };
			this.buttonCopy.Click += (s, e) => CopyRow();
			this.buttonPaste.Click += (s, e) => PasteRow();
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.ClientSize = new Size(480, 300);
			this.Controls.Add(this.gridList);
			this.Controls.Add(panel);
			this.Text = "選択";
		}

		private static Button NewButton(string text_)
		{
			Button button = new Button();
			button.Text = text_;
			// A width of 90 fits the 100-wide button panel.
			button.Width = 90;
			return button;
		}

		#region 一覧
		/// <summary>
		/// 一覧にする表を決める。filter_ は行の条件、orderColumn_ は順番の列、keyColumn_ はキーの列。
		/// columns_ は表示する列名と見出しを交互に並べる（"C1", "№", "C11", "氏名"）
		/// </summary>
		protected void SetList(string tableName_, string filter_, string orderColumn_, string keyColumn_, params string[] columns_)
		{
			tableName = tableName_;
			filter = filter_ ?? string.Empty;
			orderColumn = orderColumn_;
			keyColumn = keyColumn_;
			columns.Clear();
			// Names and headers are taken in pairs. "C1", "№", "C11", "氏名" gives two columns, and
			// a trailing name without a header is dropped.
			for (int i = 0; i + 1 < columns_.Length; i += 2) columns.Add(new string[] { columns_[i], columns_[i + 1] });
		}

		/// <summary>行を消す・動かす前に閉じる画面の組</summary>
		protected void SetCloseCases(params int[] cases_)
		{
			// Each call replaces the whole set from the previous call.
			closeCases = cases_;
		}

		protected DataTable ListTable
		{
			// The result is null when there is no DataManager, no DataSet, or no table with that
			// name.
			get { return (D == null || D.DataSet == null || !D.DataSet.Tables.Contains(tableName)) ? null : D.DataSet.Tables[tableName]; }
		}

		/// <summary>一覧の行（順番の列の順）</summary>
		public DataRow[] ListRows
		{
			get
			{
				DataTable table = ListTable;
				// Without the key column the list is empty. An empty filter selects all current
				// rows, and when the order column is missing the rows are sorted by VIEWIDX.
				if (table == null || !table.Columns.Contains(keyColumn)) return new DataRow[0];
				return table.Select(filter, table.Columns.Contains(orderColumn) ? orderColumn : "VIEWIDX");
			}
		}

		/// <summary>
		/// 順番を変えられる（順番の列があり、キーの列と別）。順番の列がキーのときは、ほかの表がキーで
		/// つながっているので、消した後に詰めず、上へ・下へもしない
		/// </summary>
		private bool IsOrderEdit
		{
			// For example, KSOZK11 orders by C1 with key C2, so its order can be edited. HTEIKI1
			// uses VIEWIDX for both, so it cannot.
			get { return ListTable != null && ListTable.Columns.Contains(orderColumn) && orderColumn != keyColumn; }
		}

		/// <summary>一覧で選んでいる行（無ければ null）</summary>
		protected DataRow SelectedRow
		{
			get
			{
				DataRow[] rows = ListRows;
				int index = (gridList.CurrentRow == null) ? -1 : gridList.CurrentRow.Index;
				// The grid position indexes ListRows directly. With no current row, or a position
				// past the end, the result is null.
				return (index >= 0 && index < rows.Length) ? rows[index] : null;
			}
		}

		/// <summary>一覧を表から作り直し、index_ 番目の行を選ぶ</summary>
		protected virtual void ListReDraw(int index_)
		{
			gridList.Rows.Clear();
			// Columns are rebuilt only when their count differs from the settings.
			if (gridList.Columns.Count != columns.Count)
			{
				gridList.Columns.Clear();
				// 見出しのクリックで並べ替えない（選んだ行は一覧の順番 ListRows の位置で読む）
				foreach (string[] column in columns) gridList.Columns[gridList.Columns.Add(column[0], column[1])].SortMode = DataGridViewColumnSortMode.NotSortable;
				// The last column stretches to fill the remaining width.
				if (gridList.Columns.Count > 0) gridList.Columns[gridList.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			}
			foreach (DataRow row in ListRows)
			{
				object[] values = new object[columns.Count];
				for (int i = 0; i < columns.Count; i++)
					values[i] = row.Table.Columns.Contains(columns[i][0]) ? row[columns[i][0]] : null;
				gridList.Rows.Add(values);
			}
			if (gridList.Rows.Count > 0)
			{
				// The selection is clamped: 10 with four rows selects row 3, and -1 selects row 0.
				int index = Math.Max(0, Math.Min(index_, gridList.Rows.Count - 1));
				gridList.CurrentCell = gridList.Rows[index].Cells[0];
			}
			buttonOK.Enabled = gridList.Rows.Count > 0;
			// Delete, change and copy need at least one row and writable data. Up and down also
			// need an editable order or a main-screen handler. Paste starts with the same state as
			// copy, and CopyRow may change it later.
			buttonDelete.Enabled = buttonChange.Enabled = buttonCopy.Enabled = gridList.Rows.Count > 0 && !D.IsReadOnly;
			buttonUp.Enabled = buttonDown.Enabled = buttonDelete.Enabled && (IsOrderEdit || ButtonUpClick != null);
			buttonNew.Enabled = !D.IsReadOnly;
			buttonPaste.Enabled = buttonCopy.Enabled;
		}

		protected override void OnLoad(EventArgs e)
		{
			// Button visibility is decided from the subscribers present at load, so events must be
			// attached before the dialog is shown.
			base.OnLoad(e);
			buttonCopy.Visible = buttonPaste.Visible = (EventCopy != null && EventPaste != null);
			buttonChange.Visible = ButtonChangeClick != null;
			ListReDraw(IsIndex);
		}
		#endregion

		#region ボタン
		/// <summary>選んだ行の値を Is* に入れて OK で閉じる</summary>
		protected virtual void SelectRow()
		{
			DataRow row = SelectedRow;
			if (row == null) return;
			// IsIndex is updated so the caller can reopen the dialog at the same position.
			IsIndex = gridList.CurrentRow.Index;
			SetSelectValue(row);
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>選んだ行から返す値を取る</summary>
		protected virtual void SetSelectValue(DataRow row_)
		{
			// IsC1 is always read from C1, even when the order column is a different one. A
			// missing column or a DBNull value gives 0.
			IsC1 = GetInt(row_, "C1");
			IsC2 = GetInt(row_, keyColumn);
			IsC11 = row_.Table.Columns.Contains("C11") ? Convert.ToString(row_["C11"]) : string.Empty;
		}

		protected static int GetInt(DataRow row_, string column_)
		{
			return (row_.Table.Columns.Contains(column_) && row_[column_] != DBNull.Value) ? Convert.ToInt32(row_[column_]) : 0;
		}

		/// <summary>表の列の最大値＋1（行が無ければ 1）</summary>
		private int NextValue(string column_)
		{
			object max = ListTable.Compute("MAX(" + column_ + ")", string.Empty);
			return (max is DBNull) ? 1 : Convert.ToInt32(max) + 1;
		}

		/// <summary>一覧の最後に行を足す（順番・キー・VIEWIDX は最大＋1）</summary>
		protected virtual void NewRow()
		{
			DataTable table = ListTable;
			if (table == null || !table.Columns.Contains(keyColumn)) return;
			DataRow row = table.NewRow();
			// Numbering runs after InitNewRow, so any values a subclass puts in the order, key or
			// VIEWIDX column are replaced.
			InitNewRow(row);
			// For example, maxima of 3 in C1, 8 in C2 and 3 in VIEWIDX give the new row 4, 9 and
			// 4. When the order and key columns are the same, one value serves both.
			if (table.Columns.Contains(orderColumn)) row[orderColumn] = NextValue(orderColumn);
			if (keyColumn != orderColumn) row[keyColumn] = NextValue(keyColumn);
			if (table.Columns.Contains("VIEWIDX") && orderColumn != "VIEWIDX") row["VIEWIDX"] = NextValue("VIEWIDX");
			table.Rows.Add(row);
			RaiseDBRowEdit();
			ListReDraw(ListRows.Length - 1);
		}

		/// <summary>足す行の初めの値（表の既定値のほかに要るもの）</summary>
		protected virtual void InitNewRow(DataRow row_)
		{
		}

		/// <summary>選んだ行を消し、後ろの行の順番を詰める</summary>
		protected virtual void DeleteRow()
		{
			DataRow row = SelectedRow;
			if (row == null) return;
			// The position is kept so the redraw selects the same slot, which the following row
			// moves into.
			int index = gridList.CurrentRow.Index;
			if (!DeleteConfirmed()) return;
			// Order and key are captured before the row is deleted, for the before- and
			// after-delete events.
			string[] values = new string[] { GetInt(row, orderColumn).ToString(), GetInt(row, keyColumn).ToString() };
			CloseForms();
			if (Before_Delete != null) Before_Delete(IsID, values);
			int order = GetInt(row, orderColumn);
			DataTable table = row.Table;
			row.Delete();
			// AcceptChanges makes the deletion final in the table before the remaining rows are
			// renumbered.
			table.AcceptChanges();
			if (IsOrderEdit)
			{
				// Only rows after the deleted one within the same filter are shifted. Deleting
				// order 2 from 1 to 4 turns 3 into 2 and 4 into 3.
				foreach (DataRow r in table.Select(orderColumn + ">" + order.ToString() + (filter.Length > 0 ? " AND " + filter : string.Empty)))
					r[orderColumn] = GetInt(r, orderColumn) - 1;
			}
			if (After_Delete != null) After_Delete(IsID, values);
			if (After_Delete_Zuzo != null) After_Delete_Zuzo();
			if (SchemaCheckPaneForceOpenClose != null) SchemaCheckPaneForceOpenClose(IsID, false, false);
			RaiseDBRowEdit();
			ListReDraw(index);
		}

		/// <summary>削除の確認（相続税のメッセージ SOZOKI001。メッセージが無ければ標準のメッセージボックス）</summary>
		private bool DeleteConfirmed()
		{
			// A case message is confirmed only when its result is "OK"; otherwise a standard
			// OK/Cancel box is shown.
			return (D.MessageManKobetu != null)
				? D.MessageManKobetu.MessageShow("SOZOKI001") == "OK"
				: MessageBox.Show(this, "選択した行を削除します。よろしいですか？", this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
		}

		/// <summary>選んだ行を step_（-1 上へ、1 下へ）動かす（順番の列を隣の行と入れ替える）</summary>
		protected virtual void MoveRow(int step_)
		{
			DataRow[] rows = ListRows;
			int index = (gridList.CurrentRow == null) ? -1 : gridList.CurrentRow.Index;
			// Nothing happens at the top or bottom edge, with no selection, or when the order
			// cannot be edited.
			if (!IsOrderEdit || index < 0 || index + step_ < 0 || index + step_ >= rows.Length) return;
			CloseForms();
			if (Before_UpDown != null) Before_UpDown(IsID);
			object order = rows[index][orderColumn];
			// 入れ替えの途中（同じ順番が二つある間）は計算しない
			bool invoke = D.InvokeEvent;
			D.InvokeEvent = false;
			rows[index][orderColumn] = rows[index + step_][orderColumn];
			D.InvokeEvent = invoke;
			rows[index + step_][orderColumn] = order;
			RaiseDBRowEdit();
			ListReDraw(index + step_);
		}

		/// <summary>選んだ行のキー（C21・C20）でメイン画面のイベントを呼び、一覧を作り直す（上へ・下へは動かした行 step_ を選ぶ）</summary>
		private void RaiseKeyEvent(Delegate event_, int step_ = 0)
		{
			DataRow row = SelectedRow;
			if (row == null || event_ == null) return;
			int index = gridList.CurrentRow.Index;
			// Arguments follow the delegate order: form ID, C21, C20. Missing columns give 0.
			event_.DynamicInvoke(IsID, GetInt(row, "C21"), GetInt(row, "C20"));
			// ListReDraw clamps index plus step_, so the row that was moved stays selected.
			ListReDraw(index + step_);
		}

		private void CopyRow()
		{
			DataRow row = SelectedRow;
			// Paste becomes available only when EventCopy reports success.
			if (row != null && EventCopy != null) buttonPaste.Enabled = EventCopy(D, GetInt(row, keyColumn), tableName);
		}

		private void PasteRow()
		{
			DataRow row = SelectedRow;
			if (row == null || EventPaste == null) return;
			int index = gridList.CurrentRow.Index;
			CloseForms();
			// The message manager is passed through an as-cast, so it arrives as null when
			// D.MessageMan is not that type.
			if (EventPaste(D, GetInt(row, keyColumn), tableName, IsID, D.MessageMan as Hand.Fendevio.FendevioCommon2.MessageManager) >= 0)
			{
				RaiseDBRowEdit();
				ListReDraw(index);
			}
		}

		private void CloseForms()
		{
			if (Hantei_FormClose == null) return;
			// Each registered case is raised in order; with no subscriber, no screen is closed.
			foreach (int c in closeCases) Hantei_FormClose(c);
		}

		/// <summary>行を編集したので再計算が要ると知らせる。知らせる先が無ければここで計算する</summary>
		protected void RaiseDBRowEdit()
		{
			// Only one path runs, in this precedence: the row-edit event, the plain recalculation
			// event, the recalculation event with a message flag, and finally a forced calculation
			// for IsID.
			if (DBRowEdit_Recalculation != null) DBRowEdit_Recalculation(IsID);
			else if (RecalculationProc != null) RecalculationProc();
			else if (RecalculationProcs != null) RecalculationProcs(false);
			else D.ForcedInvokeCalculate(IsID);
		}
		#endregion
	}
}
