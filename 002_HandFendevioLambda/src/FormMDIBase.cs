/*
 * Base class for entry screens. It finds every Row in the control tree and hooks their calculate,
 * move and enter events to virtual handlers. Each time D is assigned it pushes the DataManager,
 * calculation colour and owner into each row; this happens at OnLoad when the data came through
 * the constructor, and again on DBReDraw. It tracks the row holding the cursor and turns it into
 * row-edit, cell-edit, overwrite, list and page events for the main window. The key routing in
 * ProcessCmdKey and the deferred focus in OnShown, FocusActiveCell and OnFormClosed make sure grid
 * editors and MDI switching still deliver keys and the cursor to the right cell.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 記入画面（MDI子フォーム）の基本クラス。画面上の行（Row）に DataManager をつなぎ、
	/// 行の計算前・計算後・カーソル移動のイベントを画面の仮想メソッドに渡す。
	/// </summary>
	public class FormMDIBase : System.Windows.Forms.Form
	{
		private DataManager d;
		/// <summary>
		/// Set by FormMDIBase_EnterCell. It stays null until the cursor first enters a row, and the
		/// Row property then falls back to the first attached row.
		/// </summary>
		private Row activeRow;
		private LaColorIndex calcColor = LaColorIndex.LightGray;
		/// <summary>
		/// Rows whose events are already hooked. Assigning D again skips these rows, so handlers
		/// are never added twice.
		/// </summary>
		private List<Row> attachedRows = new List<Row>();

		public FormMDIBase()
		{
			// 欄で押したキー（F1 のヘルプなど）も画面の KeyDown に届ける
			this.KeyPreview = true;
		}

		public FormMDIBase(DataManager D_) : this()
		{
			this.d = D_;
		}

		/// <summary>表のセルを編集中に押した F1 も画面の KeyDown に届ける（編集の欄がキーを取り、KeyPreview には来ない）。F9 はメイン画面にも。Esc は編集をやめる</summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.F1 && Control.FromHandle(msg.HWnd) is IDataGridViewEditingControl)
			{
				// Returning true consumes the key, so the editing control does not also handle F1.
				OnKeyDown(new KeyEventArgs(keyData));
				return true;
			}
			// Esc は編集をやめ（セルは元の値のまま）、グリッドにフォーカスを返す（Mono のグリッドは編集の欄を外すだけで、どこにもフォーカスが無くなる）
			IDataGridViewEditingControl editing = Control.FromHandle(msg.HWnd) as IDataGridViewEditingControl;
			// CancelEdit puts the cell back to the value it had before editing, and focusing the
			// grid keeps the keyboard in it.
			if (keyData == Keys.Escape && editing != null && editing.EditingControlDataGridView != null)
			{
				editing.EditingControlDataGridView.CancelEdit();
				editing.EditingControlDataGridView.Focus();
				return true;
			}
			// F9（上書き）は画面とメイン画面の KeyPreview に渡す（グリッドの ProcessKeyPreview がそこで止める）
			if (keyData == Keys.F9 && editing != null)
			{
				// Sends the message through the screen's KeyPreview path and consumes it, so F9
				// acts as the overwrite toggle even while a cell is being edited.
				ProcessKeyPreview(ref msg);
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// 画面のデータ。設定すると画面上のすべての行にデータをつなぐ。
		/// </summary>
		public DataManager D
		{
			get { return d; }
			set
			{
				d = value;
				// Assigning null only clears the field. Rows stay hooked and keep the DataManager
				// they were given before.
				if (d == null) return;
				// Rows are found only at the moment D is assigned, so rows added to the form later
				// are picked up on the next assignment (for example through DBReDraw).
				foreach (Row row in GetRows(this.Controls))
				{
					if (!attachedRows.Contains(row))
					{
						row.BeforeCalculate += this.FormMDIBase_BeforeCalculate;
						row.CalculatedCell += this.FormMDIBase_CalculatedCell;
						row.MovingCell += this.FormMDIBase_MovingCell;
						row.EnterCell += this.FormMDIBase_EnterCell;
						attachedRows.Add(row);
					}
					row.MDI = this;
					row.CalcColor = calcColor;
					// The DataManager is assigned after MDI and CalcColor, so the row already
					// knows its owner and colour when the data arrives.
					row.DataManager = d;
					// A Rows placed inside a RowList also has the list's captions set from the
					// same DataSet.
					if (row is Rows && row.Parent is RowList) ((RowList)row.Parent).SetCaptions(d.DataSet);
					// 画面に置いたテキスト・リストの入力コントロールはセルに入るまで出さない
					foreach (Cell cell in row.Cells)
					{
						if (cell.ControlType != CellControl.TextBox && cell.ControlType != CellControl.ComboBox) continue;
						// Searches the whole form by the name in cell.Control and uses only the
						// first match. An input control whose parent is a Row stays visible.
						Control[] found = this.Controls.Find(cell.Control, true);
						if (found.Length > 0 && found[0] is IInputCompo && !(found[0].Parent is Row)) found[0].Visible = false;
					}
				}
			}
		}

		/// <summary>カーソルのある行（まだ入っていなければ最初の行）</summary>
		public Row Row
		{
			get
			{
				if (activeRow != null) return activeRow;
				// Example: before any cell has been entered, StateChange and GetActiveFldNo work
				// on attachedRows[0]. With no rows attached the result is null.
				return attachedRows.Count > 0 ? attachedRows[0] : null;
			}
			set { activeRow = value; }
		}

		/// <summary>デバッグ用：セルに値の代わりに項目名を表示する</summary>
		public bool IsDebugFieldNo { get; set; }

		/// <summary>計算セル・行の背景色</summary>
		public LaColorIndex CalcColor
		{
			get { return calcColor; }
			set
			{
				calcColor = value;
				// Only hooked rows are updated. Invalidate makes them repaint with the new colour
				// at once.
				foreach (Row row in attachedRows)
				{
					row.CalcColor = value;
					row.Invalidate();
				}
			}
		}

		/// <summary>
		/// Depth-first walk in control-collection order. A Row's children are not searched, so a
		/// Row nested inside another Row is not found.
		/// </summary>
		private static List<Row> GetRows(Control.ControlCollection controls_)
		{
			List<Row> rows = new List<Row>();
			foreach (Control control in controls_)
			{
				if (control is Row) rows.Add((Row)control);
				else if (control.HasChildren) rows.AddRange(GetRows(control.Controls));
			}
			return rows;
		}

		/// <summary>カーソルのあるセルの項目名（無ければ空）</summary>
		public string GetActiveFldNo()
		{
			Row row = this.Row;
			// Returns an empty string when there is no row, or when the row's editor is not an
			// IInputCompo (for example, while no cell is being edited).
			if (row == null || !(row.Editor is IInputCompo)) return string.Empty;
			return (row.Editor as IInputCompo).GetFldNo();
		}

		/// <summary>データを読み直して画面の行につなぎ直す（レコードの入替え・行の増減の後）</summary>
		public virtual void DBReDraw()
		{
			// Reassigning the same DataManager runs the D setter again. Already hooked rows get
			// their data pushed again, and newly added rows are hooked.
			this.D = d;
		}

		/// <summary>画面の行を描き直す（計算で変わった値・属性を表示する。保存の可否も案件に合わせる）</summary>
		public virtual void ReDraw()
		{
			// The save-state listener is told before the rows repaint.
			if (ChangeSaveState != null) ChangeSaveState();
			foreach (Row row in attachedRows)
			{
				row.CellReDraw();
				row.Invalidate();
			}
		}

		public delegate void InvokeChangeState(bool state_);
		public delegate void InvokeChangeSaveState();
		public delegate void InvokeChangePageState(PageState pageState_);
		/// <summary>カーソルのあるセルが上書き（F9）できるか変わったとき</summary>
		public event InvokeChangeState ChangeOverWriteState;
		/// <summary>カーソルのあるセルがリスト（F8）か変わったとき</summary>
		public event InvokeChangeState ChangeSelectComboBox;
		/// <summary>値を書いた（保存できる状態が変わった）とき</summary>
		public event InvokeChangeSaveState ChangeSaveState;
		/// <summary>明細のページ送りの状態が変わったとき（ページの無い画面は IsPageChange が false）</summary>
		public event InvokeChangePageState ChangePageState;

		/// <summary>ダイアログとして開いたときの呼出し元のメイン画面</summary>
		public FormMainBase DialogFormMainBase { get; set; }

		/// <summary>ダイアログとして開いている（呼出し元のメイン画面がある）</summary>
		public bool IsDialog
		{
			get { return DialogFormMainBase != null; }
		}

		/// <summary>画面のメッセージ</summary>
		public Hand.Fendevio.MahoujinCommon2.MessageManager MessageMan { get; set; }

		/// <summary>表示の前のスクロールの設定（スクロールする画面が上書きする）</summary>
		public virtual void ControlScroll()
		{
			this.AutoScroll = true;
		}

		/// <summary>画面の行の右クリックのメニュー</summary>
		public void SetContextMenuStrip(ContextMenuStrip menu_)
		{
			foreach (Row row in GetRows(this.Controls)) row.SetContextMenu(menu_);
		}

		/// <summary>項目にカーソルを置く（その項目を持つ行を探す）</summary>
		public void MoveFieldNo(string fno_)
		{
			foreach (Row row in GetRows(this.Controls))
			{
				if (row.GetCell(fno_) != null)
				{
					row.MoveFieldNo(fno_);
					return;
				}
			}
		}

		/// <summary>明細の項目にカーソルを置く（レコード rowIndex_ の）。カーソルのある明細に無ければ、その項目を持つ明細を探す</summary>
		public void MoveFieldNo(string fno_, int rowIndex_)
		{
			Rows rows = this.Row as Rows;
			if (rows == null || rows.GetCell(fno_) == null)
			{
				rows = null;
				foreach (Row row in GetRows(this.Controls))
				{
					if (row is Rows && row.GetCell(fno_) != null) { rows = (Rows)row; break; }
				}
			}
			if (rows != null) rows.MoveFieldNo(fno_, rowIndex_);
		}

		public delegate void InvokeChangeRowsEditState(RowEditState rowEditState_);
		public delegate void InvokeChangeCellEditState(CellEditState cellEditState_);
		/// <summary>行の編集でできることが変わったとき（メイン画面が行の編集メニューの有効・無効を変える）</summary>
		public event InvokeChangeRowsEditState ChangeRowEditState;
		/// <summary>セルの編集でできることが変わったとき（切り取り・コピー・貼り付け）</summary>
		public event InvokeChangeCellEditState ChangeCellEditState;

		/// <summary>いまの行・セルの編集状態をメイン画面に知らせる</summary>
		public void StateChange()
		{
			// Every listener is given the current state each time, so calling this after any
			// cursor move or data change brings the main window up to date.
			if (ChangeRowEditState != null) ChangeRowEditState(ChangeRowEditStateEx());
			if (ChangeCellEditState != null) ChangeCellEditState(ChangeCellEditStateEx());
			FieldAttribute attribute = GetActiveAttribute();
			// Only the two overwrite attributes enable F9; any other attribute, including デフォルト,
			// reports false.
			if (ChangeOverWriteState != null) ChangeOverWriteState(attribute == FieldAttribute.上書計算 || attribute == FieldAttribute.上書入力);
			if (ChangeSelectComboBox != null) ChangeSelectComboBox(this.Row != null && this.Row.Editor is laComboBox);
			// The page state is always sent as a new, default PageState.
			if (ChangePageState != null) ChangePageState(new PageState());
		}

		/// <summary>カーソルのあるセルの属性。明細の行（Rows）の項目はカーソルのレコードの "A_" 列（FormMainBase.IsOverWriteState と同じ。デフォルトならセルの属性：描くときと同じ）</summary>
		public virtual FieldAttribute GetActiveAttribute()
		{
			string fno = GetActiveFldNo();
			if (fno.Length == 0 || d == null) return FieldAttribute.デフォルト;
			Rows rows = this.Row as Rows;
			// On a detail Rows with a valid current record, the attribute comes from that record.
			// When the Rows has no current record (CurrentRowNum -1), the field's own attribute
			// d[fno].A is used instead.
			if (rows != null && rows.CurrentRowNum >= 0 && rows.CurrentRowNum < rows.RowsCount) return rows.GetAttribute(rows.GetCell(fno), rows.CurrentRowNum);
			return d[fno].A;
		}

		/// <summary>上書き（F9）：カーソルのあるセルの上書計算と上書入力を切り替える</summary>
		public virtual void ChangeOverWrite()
		{
			// IsAtrCalc is set on the row before it toggles the field.
			this.Row.IsAtrCalc = true;
			this.Row.ChangeOverWrite();
		}

		/// <summary>行の編集でいまできること。明細の行（Rows）の上なら行の挿入・削除・コピー・貼付けと、最初の行でなければ上へ、最後の行でなければ下への移動ができる</summary>
		protected virtual RowEditState ChangeRowEditStateEx()
		{
			RowEditState state = new RowEditState();
			if (this.Row is Rows && d != null && !d.IsReadOnly)
			{
				state.IsLength = true;
				state.IsInsert = true;
				state.IsDelete = true;
				state.IsCopy = true;
				state.IsPaste = true;
				// Example: with 3 records and the cursor on index 0, IsTop is false and IsBottom
				// is true; on index 2 it is the other way round.
				state.IsTop = !GetIsFirstRow();
				state.IsBottom = !GetIsFinalRow();
			}
			return state;
		}

		/// <summary>セルの編集でいまできること。入力できるセルの上なら切り取り・コピー・貼り付けができる</summary>
		protected virtual CellEditState ChangeCellEditStateEx()
		{
			CellEditState state = new CellEditState();
			bool isCell = GetActiveFldNo().Length > 0;
			state.IsCopy = isCell;
			// Copy needs only a cell. Cut and paste also need data that can be written, so both
			// are false on read-only data.
			state.IsCut = isCell && d != null && !d.IsReadOnly;
			state.IsPaste = state.IsCut;
			return state;
		}

		/// <summary>カーソルのある明細のレコード（明細の上でなければ null）</summary>
		public virtual DataRow GetActiveRow()
		{
			Rows rows = this.Row as Rows;
			// Guards the index so DataRows is read only in the range 0 to RowsCount-1.
			if (rows == null || rows.CurrentRowNum < 0 || rows.CurrentRowNum >= rows.RowsCount) return null;
			return rows.DataRows[rows.CurrentRowNum];
		}

		/// <summary>カーソルのある明細のレコード（GetActiveRow と同じ）</summary>
		public DataRow IsActiveRow
		{
			get { return GetActiveRow(); }
		}

		/// <summary>カーソルのある明細のレコードの位置（明細の上でなければ -1）</summary>
		public int GetActiveRowIndex()
		{
			Rows rows = this.Row as Rows;
			return rows == null ? -1 : rows.CurrentRowNum;
		}

		/// <summary>カーソルのある明細のレコードの位置</summary>
		public int IsActiveCurrentRowNum
		{
			get { return GetActiveRowIndex(); }
		}

		/// <summary>カーソルが明細の最初のレコードにある</summary>
		public bool GetIsFirstRow()
		{
			// Example: a detail with the cursor on record 0 gives true; any non-Rows row gives
			// false.
			return this.Row is Rows && GetActiveRowIndex() == 0;
		}

		/// <summary>カーソルが明細の最後のレコードにある</summary>
		public bool GetIsFinalRow()
		{
			Rows rows = this.Row as Rows;
			// Example: with RowsCount 5, the cursor on index 4 gives true.
			return rows != null && rows.CurrentRowNum == rows.RowsCount - 1;
		}

		/// <summary>カーソルのある行のテキストの入力コントロール</summary>
		public laTextBox IsActiveTextBox
		{
			// Never returns null: when nothing is found, it returns a new laTextBox that is not
			// placed on any form.
			get { return GetActiveInput<laTextBox>(CellControl.TextBox) ?? new laTextBox(); }
		}

		/// <summary>カーソルのある行のリストの入力コントロール</summary>
		public laComboBox IsActiveComboBox
		{
			get { return GetActiveInput<laComboBox>(CellControl.ComboBox) ?? new laComboBox(); }
		}

		private T GetActiveInput<T>(CellControl type_) where T : Control
		{
			Row row = this.Row;
			if (row == null) return null;
			// The row's current editor wins. Otherwise the first cell of the wanted control type
			// whose named control is found on the form is used.
			if (row.Editor is T) return (T)row.Editor;
			foreach (Cell cell in row.Cells)
			{
				if (cell.ControlType != type_) continue;
				Control[] found = this.Controls.Find(cell.Control, true);
				if (found.Length > 0 && found[0] is T) return (T)found[0];
			}
			return null;
		}

		/// <summary>
		/// 画面を離れる前の検証。編集中の入力を項目に書く。false を返すと画面に留まる。
		/// </summary>
		public virtual bool FormValidating()
		{
			Row row = this.Row;
			// Writes any input still being edited into its field before the screen is left. This
			// base version never keeps the user on the screen.
			if (row != null) row.ExecuteLeaveCell();
			return true;
		}

		/// <summary>値を書く前（e.Handled を true にすると書かない）</summary>
		public virtual void FormMDIBase_BeforeCalculate(CalcEventArgs e)
		{
		}

		/// <summary>値を書いて計算した後。計算で変わった値を表示し直す。</summary>
		public virtual void FormMDIBase_CalculatedCell(string fno_)
		{
			if (ChangeSaveState != null) ChangeSaveState();
			foreach (Row row in attachedRows)
			{
				// Only visible editors are refreshed. Every row is invalidated, so values changed
				// by the calculation in other rows are repainted too.
				if (row.Editor is IInputCompo && row.Editor is Control && (row.Editor as Control).Visible)
					(row.Editor as IInputCompo).RefreshCell();
				row.Invalidate();
			}
		}

		/// <summary>キーでカーソルを移動する前（e_.Handled を true にすると移動しない）</summary>
		public virtual void FormMDIBase_MovingCell(MoveEventArgs e_)
		{
		}

		/// <summary>画面がアクティブになった（メイン画面が子画面を切り替えたときにも呼ぶ）：メニューとボタンの状態をこの画面に合わせる</summary>
		public virtual void FormMDIBase_Activated(object sender, EventArgs e)
		{
			StateChange();
			// ChangeSaveState is raised here even when StateChange has no listeners for the other
			// events.
			if (ChangeSaveState != null) ChangeSaveState();
		}

		/// <summary>カーソルがセルに入った</summary>
		public virtual void FormMDIBase_EnterCell(object sender)
		{
			// A sender that is not a Row leaves activeRow unchanged, but the state is still sent.
			if (sender is Row) activeRow = (Row)sender;
			StateChange();
		}

		protected override void OnLoad(EventArgs e)
		{
			// コンストラクタで受けたデータを、デザイナが置いた行につなぐ
			if (d != null) this.D = d;
			// The data is pushed into the rows before base.OnLoad raises Load, so Load handlers
			// already see rows with their data.
			base.OnLoad(e);
		}

		protected override void OnShown(EventArgs e)
		{
			// base.OnShown runs first, so Shown handlers finish before the cursor is placed.
			base.OnShown(e);
			// 最初の入力できるセル（見えている行の）にカーソルを置く
			Control target = null;
			// Rows are tried in the order they were hooked. The first cell that IsMoveCell accepts
			// in the first visible row takes the cursor.
			foreach (Row row in attachedRows)
			{
				if (d == null || !row.Visible) continue;
				foreach (Cell cell in row.Cells)
				{
					if (row.IsMoveCell(cell.FieldName))
					{
						row.MoveFieldNo(cell.FieldName);
						target = row.Editor as Control;
						break;
					}
				}
				// Without this break the outer loop would move the cursor again in later rows.
				if (target != null) break;
			}
			// 入力できるセルが見えていなければ（表組の画面）、キーは見えているグリッドのいまのセルに
			if (target == null) target = VisibleGrid();
			// 開いた操作（ツリー・メニュー・開始画面）が終わってからキーをそのセルに（ダイアログで開いた画面も）
			if (target != null) BeginInvoke((MethodInvoker)delegate { if (this.MdiParent == null || this.MdiParent.ActiveMdiChild == this) target.Focus(); });
		}

		/// <summary>窓のタブ・ツリー・メニューでこの画面を選んだ（前の画面を閉じて前に出たときも、ツールの開いた窓が閉じたときも）：選んだ操作が終わってから、キーをカーソルのあるセル（表組の画面は見えているグリッドのいまのセル）に（Mono はタブか画面の最初の欄に置く）</summary>
		public void FocusActiveCell()
		{
			// Posted to the message queue so that it runs after the tab, tree or menu action that
			// activated this screen has finished.
			BeginInvoke((MethodInvoker)delegate
			{
				// Does nothing when this screen is not an MDI child, or when another child became
				// active before the posted call ran.
				if (this.MdiParent == null || this.MdiParent.ActiveMdiChild != this) return;
				// ほかの窓（開いているダイアログ）がキーを持てば取らない。どの窓も持たない（閉じたダイアログの後）か、隠れた窓（印刷の状況の窓）が持つときは取る
				if (!this.MdiParent.ContainsFocus) foreach (Form form in Application.OpenForms) if (form.Visible && form.ContainsFocus) return;
				// Uses the active row's editor when that row is visible; otherwise it uses the
				// first visible grid.
				Control target = (activeRow != null && activeRow.Visible) ? activeRow.Editor as Control : VisibleGrid();
				TextBoxBase text = target as TextBoxBase;
				// The selection is read before Focus, so it can be restored afterwards. For a
				// target that is not a text box both values are 0 and nothing is restored.
				int start = text == null ? 0 : text.SelectionStart, length = text == null ? 0 : text.SelectionLength;
				if (target != null) target.Focus();
				// カーソルは前の所に（Mono は、キーの無い間に文を入れ直したテキストボックスにキーが戻ると文全体を選び、打つと置き換わる）
				if (text != null) text.Select(start, length);
			});
		}

		/// <summary>閉じた：後ろから前に出た画面にキーを（Mono はこのとき MdiChildActivate を起こさない）</summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			Form parent = this.MdiParent;
			// The parent is kept in a local and the call is posted to it, so the check runs after
			// closing has finished and reads the child that is active then.
			if (parent != null) parent.BeginInvoke((MethodInvoker)delegate { if (parent.ActiveMdiChild is FormMDIBase) ((FormMDIBase)parent.ActiveMdiChild).FocusActiveCell(); });
		}

		/// <summary>見えているグリッド（表組の画面）</summary>
		private Control VisibleGrid()
		{
			// Walks controls in tab order, including controls inside containers, and returns the
			// first visible DataGridView.
			for (Control next = GetNextControl(this, true); next != null; next = GetNextControl(next, true))
				if (next is DataGridView && next.Visible) return next;
			return null;
		}
	}
}
