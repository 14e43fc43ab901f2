/*
 * Base class for entry screens that show one record of a list table and edit detail rows.
 * SetSelectTable or the Is* properties name the table, key column, filter and sort. GetSelectRows
 * rereads that list on every call and GetKeyIndex finds IsKey in it; the navigation methods and
 * IsFirst to IsLast all work from that position rather than from IsIndex. Row-editing methods keep
 * a detail table's VIEWIDX column as its display order, rerun that table's calculation through
 * ForcedInvokeCalculate with the id from GetFormId, and then redraw. Copy and paste share one
 * static buffer across all screens, matched by table name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 相続税の記入画面の基本クラス。1件のレコード（キー IsKey）を表示する画面では、
	/// レコードの一覧表（SetSelectTable で指定）の中で最初・前へ・次へ・最後の移動をする。
	/// スクロール範囲はダミーのコントロール（DummyScrollControl）の位置で決める。
	/// </summary>
	public class FormDataSelectBase : FormMDIBase
	{
		#region フィールド
		/// <summary>スクロール範囲を決めるダミーのコントロール（画面の右下に置く）</summary>
		protected Label DummyScrollControl;
		private string selectTableName = string.Empty;
		/// <summary>
		/// The key column is C1 until SetSelectTable or IsFieldName changes it.
		/// </summary>
		private string selectKeyColumn = "C1";
		private string selectFilter = string.Empty;
		private string selectSort = string.Empty;
		/// <summary>貼り付けで上書きしない列（キー・順番の列）</summary>
		private List<string> noPasteField = new List<string>();
		/// <summary>行のコピーで覚えた値（列名と値）</summary>
		private static Dictionary<string, object> copyValues;
		/// <summary>
		/// Both copy fields are static, so a row copied on one screen can be pasted on another
		/// screen showing the same table, even after the first screen closes; the buffer keeps
		/// every column, including keys and VIEWIDX, and paste filters those out.
		/// </summary>
		private static string copyTableName = string.Empty;
		#endregion

		public FormDataSelectBase()
		{
			// Both constructors share this setup, so the dummy control and the event handlers
			// exist whether or not D is given.
			InitDummyScrollControl();
		}

		public FormDataSelectBase(DataManager D_) : base(D_)
		{
			InitDummyScrollControl();
		}

		private void InitDummyScrollControl()
		{
			DummyScrollControl = new Label();
			DummyScrollControl.Name = "DummyScrollControl";
			// With AutoScroll on, the position of this empty 1x1 label stretches the scrollable
			// area to the bottom-right corner where MDIScrollControl places it.
			DummyScrollControl.Size = new Size(1, 1);
			DummyScrollControl.Text = string.Empty;
			this.Controls.Add(DummyScrollControl);
			this.AutoScroll = true;
			this.Activated += new EventHandler(Table_Active);
			this.FormClosing += new FormClosingEventHandler(Form_FormClosing);
		}

		/// <summary>画面がアクティブになった。編集状態をメイン画面に知らせる</summary>
		protected virtual void Table_Active(object sender, EventArgs e)
		{
			StateChange();
		}

		/// <summary>画面を閉じる前。入力中の値を確定できなければ閉じない</summary>
		protected virtual void Form_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only a close by the user is checked, so closes from code or by Windows skip
			// validation; setting IsShow to false skips it too.
			if (IsShow && e.CloseReason == CloseReason.UserClosing && !FormValidating()) e.Cancel = true;
		}

		#region プロパティ
		/// <summary>表示するレコードのキー（一覧表のキー列の値）</summary>
		public int IsKey { get; set; }

		/// <summary>表示するレコードの一覧表の中の位置</summary>
		public int IsIndex { get; set; }

		/// <summary>画面を表示している。false にすると閉じるときに入力を検証しない（画面を開き直すとき）</summary>
		public bool IsShow { get; set; } = true;

		/// <summary>画面を開いたとき最初にカーソルを置く項目</summary>
		public string IsFirstFieldNo { get; set; }

		/// <summary>貼り付けで上書きしない列</summary>
		public List<string> NoPasteField
		{
			get { return noPasteField; }
		}

		/// <summary>前のレコードがある（「最初」を押せる）</summary>
		public bool IsFirst
		{
			// GetKeyIndex returns -1 when IsKey is not in the list, so both this property and
			// IsBefore are false then, as they are on the first row.
			get { return GetKeyIndex() > 0; }
		}

		/// <summary>前のレコードがある（「前へ」を押せる）</summary>
		public bool IsBefore
		{
			get { return GetKeyIndex() > 0; }
		}

		/// <summary>次のレコードがある（「次へ」を押せる）</summary>
		public bool IsNext
		{
			get
			{
				int index = GetKeyIndex();
				// Example: with 3 rows, index 1 gives true and index 2 gives false; a missing key
				// (-1) also gives false.
				return index >= 0 && index < GetSelectRows().Length - 1;
			}
		}

		/// <summary>次のレコードがある（「最後」を押せる）</summary>
		public bool IsLast
		{
			get { return IsNext; }
		}
		#endregion

		#region レコードの移動
		/// <summary>
		/// レコードを選ぶ一覧表を指定する。キー列の値が IsKey になる。filter_ は一覧に入れる行の条件、sort_ は並び順
		/// </summary>
		protected void SetSelectTable(string tableName_, string keyColumn_, string filter_, string sort_)
		{
			selectTableName = tableName_;
			selectKeyColumn = keyColumn_;
			// A null filter or sort becomes empty, which DataTable.Select treats as no condition
			// and default order.
			selectFilter = filter_ ?? string.Empty;
			selectSort = sort_ ?? string.Empty;
		}

		/// <summary>一覧表の行（並び順）。一覧表が無ければ空</summary>
		protected DataRow[] GetSelectRows()
		{
			// Any missing piece (no data, no table name, an unknown table or an unknown key
			// column) gives an empty list, so navigation does nothing instead of throwing.
			if (this.D == null || this.D.DataSet == null || selectTableName.Length == 0 || !this.D.DataSet.Tables.Contains(selectTableName)
				|| !this.D.DataSet.Tables[selectTableName].Columns.Contains(selectKeyColumn))
				return new DataRow[0];
			// Select runs again on each call, so the list follows rows added, deleted or
			// refiltered since the last call; every navigation property pays for this query.
			return this.D.DataSet.Tables[selectTableName].Select(selectFilter, selectSort);
		}

		/// <summary>画面の帳票ID</summary>
		public string IsId { get; set; }

		/// <summary>レコードの一覧表（SetSelectTable の表名）</summary>
		protected string IsTableName
		{
			get { return selectTableName; }
			set { selectTableName = value ?? string.Empty; }
		}

		/// <summary>一覧に入れる行の条件</summary>
		protected string IsWhere
		{
			get { return selectFilter; }
			set { selectFilter = value ?? string.Empty; }
		}

		/// <summary>一覧の並び順</summary>
		protected string IsSort
		{
			get { return selectSort; }
			set { selectSort = value ?? string.Empty; }
		}

		/// <summary>一覧のキー列（値が IsKey になる）</summary>
		protected string IsFieldName
		{
			get { return selectKeyColumn; }
			set { selectKeyColumn = value; }
		}

		/// <summary>一覧表の設定（IsTableName など）の後、いまのレコード（IsKey）の位置を IsIndex にする</summary>
		protected void KeyListSetting()
		{
			int index = GetKeyIndex();
			// If IsKey is not found, IsIndex keeps its previous value.
			if (index >= 0) IsIndex = index;
		}

		/// <summary>最初・前へ・次へ・最後を押せるかをメイン画面に知らせる</summary>
		protected void ChangeIndex_EnableButton()
		{
			StateChange();
		}

		/// <summary>いまのレコードの一覧表の中の位置（無ければ -1）</summary>
		private int GetKeyIndex()
		{
			DataRow[] rows = GetSelectRows();
			for (int i = 0; i < rows.Length; i++)
			{
				// Keys are compared as int and the first match wins, so when keys are duplicated a
				// later row with the same key is never found.
				if (Convert.ToInt32(rows[i][selectKeyColumn]) == IsKey) return i;
			}
			return -1;
		}

		public void ButtonFirst()
		{
			ChangeIndex(0);
		}

		public void ButtonBefore()
		{
			// From a key that is not in the list this asks for -2, which ChangeIndex ignores.
			ChangeIndex(GetKeyIndex() - 1);
		}

		public void ButtonNext()
		{
			// From a key that is not in the list, -1 + 1 moves to the first row.
			ChangeIndex(GetKeyIndex() + 1);
		}

		public void ButtonLast()
		{
			// On an empty list the target is -1, which ChangeIndex ignores.
			ChangeIndex(GetSelectRows().Length - 1);
		}

		/// <summary>
		/// 一覧表の index_ 番目のレコードを表示する。入力中の値を確定できないときは移動しない
		/// </summary>
		private void ChangeIndex(int index_)
		{
			DataRow[] rows = GetSelectRows();
			// The range is checked before validation, so pressing a button with nowhere to go
			// never triggers Before_ChangeKey.
			if (index_ < 0 || index_ >= rows.Length) return;
			// If validation fails, IsKey and IsIndex stay unchanged and nothing is redrawn.
			if (!Before_ChangeKey(false)) return;
			IsIndex = index_;
			// After this the key, not the index, identifies the record; the redraw steps run once
			// both are set, and StateChange runs last so the button states reflect the new
			// position.
			IsKey = Convert.ToInt32(rows[index_][selectKeyColumn]);
			DBReDraw();
			ReDraw();
			TargetReflesh();
			ChangeIndex_MoveFirstField();
			StateChange();
		}

		/// <summary>
		/// レコードを替える前（別の画面を開く前も）。入力中の値を確定する。false なら替えない
		/// </summary>
		/// <param name="isOpen_">別の画面を開くために呼ばれた</param>
		public virtual bool Before_ChangeKey(bool isOpen_)
		{
			return FormValidating();
		}

		/// <summary>レコードを替えた後、データを表示するコントロールを描き直す</summary>
		protected virtual void TargetReflesh()
		{
			this.Refresh();
		}

		/// <summary>レコードを替えた後、最初の項目にカーソルを置く</summary>
		protected virtual void ChangeIndex_MoveFirstField()
		{
			// The cursor moves only when a subclass has set IsFirstFieldNo.
			if (!string.IsNullOrEmpty(IsFirstFieldNo)) MoveFieldNo(IsFirstFieldNo);
		}
		#endregion

		#region 表示
		/// <summary>再表示して、カーソルのあるセルの値を検証し直す（リストの項目を編集した後など）</summary>
		public virtual void ReDrawReflesh()
		{
			ReDraw();
			FormMDIBase_CalculatedCell(GetActiveFldNo());
			StateChange();
		}

		/// <summary>明細 meisai_ だけ描き直して、カーソルのあるセルの値を表示し直す（明細の計算の後）</summary>
		public void MeisaiReDrawReflesh(Rows meisai_)
		{
			meisai_.Invalidate();
			// The cell is refreshed only when the editor implements IInputCompo.
			if (meisai_.Editor is IInputCompo) (meisai_.Editor as IInputCompo).RefreshCell();
			StateChange();
		}

		/// <summary>表示の前のスクロールの設定。ダミーのコントロールでスクロールの範囲を決める</summary>
		public override void ControlScroll()
		{
			base.ControlScroll();
			// The base scroll setup runs first, and then the dummy is moved to the new extent.
			MDIScrollControl();
		}

		/// <summary>dpi が変わったときの配置の直し。スクロール範囲を置き直す</summary>
		public virtual void DPISizeChange()
		{
			MDIScrollControl();
		}

		/// <summary>ダミーのコントロールを画面の右下に置き、スクロールの範囲にする</summary>
		protected virtual void MDIScrollControl()
		{
			int right = 0, bottom = 0;
			foreach (Control control in this.Controls)
			{
				// Docked controls follow the form's edges rather than the content's size, and the
				// dummy is skipped so its old position cannot stop the range from shrinking.
				if (control == DummyScrollControl || control.Dock != DockStyle.None) continue;
				right = Math.Max(right, control.Right);
				bottom = Math.Max(bottom, control.Bottom);
			}
			// Example: controls ending at Right 600 and Bottom 900 put the dummy at (600, 900), so
			// the form scrolls just far enough to show them.
			DummyScrollControl.Location = new Point(right, bottom);
			DummyScrollControl.SendToBack();
		}

		protected override void OnLoad(EventArgs e)
		{
			// This runs before base.OnLoad, which raises Load, so Load handlers see the subclass's
			// settings; DPISizeChange then places the dummy, and DBReDraw runs only when D is set.
			BeforeLoadFormSetting();
			base.OnLoad(e);
			DPISizeChange();
			if (this.D != null) DBReDraw();
		}

		/// <summary>表示の前の画面の設定（大きさなど）</summary>
		protected virtual void BeforeLoadFormSetting()
		{
		}

		/// <summary>一覧の中の項目にカーソルを置く。isFocus_ なら一覧にフォーカスを移してから。一覧にその項目もレコードも無ければ動かない（false）</summary>
		public bool MoveFieldNo(RowList rowList_, string fno_, bool isFocus_)
		{
			Row row = FindRow(rowList_.Controls, fno_);
			// A detail list (Rows) with no data rows has no cell to land on, so this returns false
			// before any focus change.
			if (row == null || row is Rows && ((Rows)row).DataRows.Length == 0) return false;
			if (isFocus_) rowList_.Focus();
			row.MoveFieldNo(fno_);
			return true;
		}

		private static Row FindRow(Control.ControlCollection controls_, string fno_)
		{
			foreach (Control control in controls_)
			{
				// The search is depth-first: the first Row in control order with a cell fno_ wins,
				// including rows nested inside containers.
				if (control is Row && (control as Row).GetCell(fno_) != null) return (Row)control;
				if (control.HasChildren)
				{
					Row row = FindRow(control.Controls, fno_);
					if (row != null) return row;
				}
			}
			return null;
		}

		/// <summary>入力中の値を確定する</summary>
		public void LeaveCell()
		{
			if (this.Row != null) this.Row.ExecuteLeaveCell();
		}
		#endregion

		#region 明細の行の編集
		/// <summary>
		/// 明細に行を足す（index_ の位置に）。VIEWIDX の列がある表では後ろの行を1つずつずらす
		/// </summary>
		public virtual void RowAdd(int index_, string tableId_, string fieldNo_)
		{
			DataTable table = this.D.DataSet.Tables[tableId_];
			DataRow row = table.NewRow();
			if (table.Columns.Contains("VIEWIDX"))
			{
				// Rows at or after index_ move down first, so the new row takes index_ without a
				// duplicate; for example, VIEWIDX 1,2,3 with index_ 2 become 1,3,4 and the new row
				// gets 2.
				foreach (DataRow r in table.Select("VIEWIDX>=" + index_.ToString()))
					r["VIEWIDX"] = (int)r["VIEWIDX"] + 1;
				row["VIEWIDX"] = index_;
			}
			table.Rows.Add(row);
			// RowAdd does not run the calculation; EditInsert runs it after this call.
			DBReDraw();
		}

		/// <summary>明細の行に入力があるか（キー・順番・属性の列のほかに値があるか）</summary>
		public virtual bool IsEnableInputData(DataManager D, DataRow ActiveRow_)
		{
			if (ActiveRow_ == null) return false;
			foreach (DataColumn column in ActiveRow_.Table.Columns)
			{
				// Skipped columns hold keys, order and attributes that a fresh row may already
				// have filled, so they do not count as input.
				if (noPasteField.Contains(column.ColumnName) || column.ColumnName == "VIEWIDX" || column.ColumnName.StartsWith("A_")) continue;
				object value = ActiveRow_[column];
				if (value == DBNull.Value) continue;
				if (value is string && ((string)value).Length == 0) continue;
				// A numeric zero of any type counts as no input; bool is excluded here and handled
				// on the next line.
				if (!(value is string) && !(value is bool) && Convert.ToDecimal(value) == 0) continue;
				if (value is bool && !(bool)value) continue;
				return true;
			}
			return false;
		}

		/// <summary>
		/// 表の最後に行を足す（VIEWIDX は最大＋1）。足す間は計算を止め、足した後にその表の計算をする
		/// </summary>
		public virtual void INSERT_NEW(DataManager D, FormMDIBase mdi_, string TableName_)
		{
			// The previous InvokeEvent is restored in finally, so an exception while adding cannot
			// leave it false; the form's calculation then runs once, after the row is in place.
			bool invokeEvent = D.InvokeEvent;
			DataTable table = D.DataSet.Tables[TableName_];
			try
			{
				D.InvokeEvent = false;
				DataRow row = table.NewRow();
				if (table.Columns.Contains("VIEWIDX"))
				{
					object max = table.Compute("MAX(VIEWIDX)", string.Empty);
					// MAX over a table with no VIEWIDX values returns DBNull, so the first row
					// gets 1; when the maximum is 5 the new row gets 6.
					row["VIEWIDX"] = (max is DBNull) ? 1 : Convert.ToInt32(max) + 1;
				}
				table.Rows.Add(row);
			}
			finally
			{
				D.InvokeEvent = invokeEvent;
			}
			D.ForcedInvokeCalculate(GetFormId(TableName_));
			DBReDraw();
		}

		/// <summary>カーソルのある明細の行の前に行を挿入する</summary>
		public virtual void EditInsert(DataManager D, FormMDIBase mdi_)
		{
			DataRow row = mdi_.GetActiveRow();
			if (row == null) return;
			// The new row takes the active row's VIEWIDX, so it lands just before the active row,
			// which moves down one.
			int index = row.Table.Columns.Contains("VIEWIDX") ? (int)row["VIEWIDX"] : row.Table.Rows.IndexOf(row);
			RowAdd(index, row.Table.TableName, mdi_.GetActiveFldNo());
			D.ForcedInvokeCalculate(GetFormId(row.Table.TableName));
		}

		/// <summary>カーソルのある明細の行を消し、後ろの行の VIEWIDX を詰める</summary>
		public virtual void EditDelete(DataManager D, FormMDIBase mdi_)
		{
			DataRow row = mdi_.GetActiveRow();
			if (row == null) return;
			DataTable table = row.Table;
			// VIEWIDX is read before Delete because the current values of a deleted row can no
			// longer be read.
			int index = table.Columns.Contains("VIEWIDX") ? (int)row["VIEWIDX"] : -1;
			row.Delete();
			// AcceptChanges removes the deleted row from Rows and also commits every other pending
			// change in the table.
			table.AcceptChanges();
			if (index >= 0)
			{
				// Rows after the gap move up one: deleting 2 from 1,2,3,4 leaves 1,2,3.
				foreach (DataRow r in table.Select("VIEWIDX>" + index.ToString()))
					r["VIEWIDX"] = (int)r["VIEWIDX"] - 1;
			}
			D.ForcedInvokeCalculate(GetFormId(table.TableName));
			DBReDraw();
			ReDraw();
		}

		/// <summary>明細の行の最大数（行の追加・複製の上限）</summary>
		protected int cameMaxData;

		/// <summary>表の where_ の行の数（VIEWIDX の数）</summary>
		protected int IsCOUNTVIEWIDX(DataManager D, string tableName_, string where_)
		{
			// COUNT(VIEWIDX) counts rows matching where_ that have a non-null VIEWIDX; the DBNull
			// case gives 0.
			object count = D.DataSet.Tables[tableName_].Compute("COUNT(VIEWIDX)", where_);
			return (count is DBNull) ? 0 : Convert.ToInt32(count);
		}

		/// <summary>表の where_ の行が最大数（cameMaxData）に達している</summary>
		protected bool IsMaxDataHantei(DataManager D, string tableName_, string where_)
		{
			// cameMaxData is 0 until a subclass sets it, so until then only an empty set of rows
			// counts as full.
			return IsCOUNTVIEWIDX(D, tableName_, where_) == cameMaxData;
		}

		/// <summary>表の where_ の行のうち、列 orderColumn_ が最大の行（最後の行。無ければ null）</summary>
		protected DataRow IsFinalDataRow(DataManager D, string tableName_, string orderColumn_, string where_)
		{
			// Sorting in descending order and taking the first row gives the row with the largest
			// value of orderColumn_.
			DataRow[] rows = D.DataSet.Tables[tableName_].Select(where_, orderColumn_ + " DESC");
			return rows.Length == 0 ? null : rows[0];
		}

		/// <summary>覚えた行をカーソルのある明細の行に貼り付けられるか（同じ表の行を覚えているとき）</summary>
		protected void ChangeRowEditState_IsPaste(ref RowEditState state_)
		{
			DataRow row = GetActiveRow();
			// Paste is enabled only with a filled buffer, the same table name and writable data.
			state_.IsPaste = row != null && copyValues != null && copyTableName == row.Table.TableName && !this.D.IsReadOnly;
		}

		/// <summary>行を消した後、消した位置（最後を消したならその前）の同じ項目にカーソルを置く</summary>
		protected void AfterDeleteRow(DataManager D, FormMDIBase mdi_, int rowIndex_)
		{
			Rows rows = mdi_.Row as Rows;
			if (rows == null) return;
			// The field number is read before the redraw so the cursor can return to the same item
			// afterwards.
			string fno = mdi_.GetActiveFldNo();
			DBReDraw();
			ReDraw();
			if (rows.RowsCount == 0 || fno.Length == 0) return;
			// Example: after deleting index 4 of 5 rows, 4 rows remain and the cursor goes to
			// index 3; deleting index 1 keeps index 1, which is now the following row.
			mdi_.MoveFieldNo(fno, Math.Min(rowIndex_, rows.RowsCount - 1));
			StateChange();
		}

		/// <summary>
		/// 一覧 rowList_ の行を消した後、表示し直して、消した位置（最後を消したならその前）の項目 fno_ にカーソルを置く。
		/// 行が残っていなければカーソルは置かない。id_ は行を消した帳票
		/// </summary>
		protected void AfterDeleteRow(DataManager D, FormMDIBase mdi_, RowList rowList_, int rowIndex_, string fno_, string id_)
		{
			MoveAfterRowEdit(rowList_, rowIndex_, fno_);
		}

		/// <summary>一覧 rowList_ の行を挿入した後、挿入した行（位置 rowIndex_）の項目 fno_ にカーソルを置く</summary>
		protected void AfterInsertRow(DataManager D, FormMDIBase mdi_, RowList rowList_, int rowIndex_, string fno_, string id_)
		{
			MoveAfterRowEdit(rowList_, rowIndex_, fno_);
		}

		/// <summary>一覧 rowList_ の位置 rowIndex_ の行を上へ移した後、移した行（1つ上）の項目 fno_ にカーソルを置く</summary>
		protected void AfterUpRow(DataManager D, FormMDIBase mdi_, RowList rowList_, int rowIndex_, string fno_, string id_)
		{
			MoveAfterRowEdit(rowList_, rowIndex_ - 1, fno_);
		}

		/// <summary>一覧 rowList_ の位置 rowIndex_ の行を下へ移した後、移した行（1つ下）の項目 fno_ にカーソルを置く</summary>
		protected void AfterDownRow(DataManager D, FormMDIBase mdi_, RowList rowList_, int rowIndex_, string fno_, string id_)
		{
			MoveAfterRowEdit(rowList_, rowIndex_ + 1, fno_);
		}

		/// <summary>表示し直して、一覧の行 rowIndex_（範囲の中に収める）の項目 fno_ にカーソルを置く</summary>
		private void MoveAfterRowEdit(RowList rowList_, int rowIndex_, string fno_)
		{
			DBReDraw();
			ReDraw();
			if (rowList_ == null || rowList_.meisai.RowsCount == 0 || string.IsNullOrEmpty(fno_)) return;
			// The index is clamped at both ends, so AfterUpRow from index 0 asks for -1 and lands
			// on 0, and AfterDownRow from the last row stays on it.
			rowList_.meisai.MoveFieldNo(fno_, Math.Min(Math.Max(rowIndex_, 0), rowList_.meisai.RowsCount - 1));
			StateChange();
		}

		/// <summary>表名の帳票の部分（先頭6文字。"HHZ0502" なら "HHZ050"）。計算はこの名前で呼ぶ</summary>
		protected static string GetFormId(string tableName_)
		{
			// Names of six characters or fewer are returned unchanged.
			return tableName_.Length > 6 ? tableName_.Substring(0, 6) : tableName_;
		}

		/// <summary>カーソルのある明細の行の値を覚える</summary>
		public virtual void EditCopy(DataManager D, FormMDIBase mdi_)
		{
			DataRow row = mdi_.GetActiveRow();
			if (row == null) return;
			copyValues = new Dictionary<string, object>();
			// Every column is copied, keys and VIEWIDX included; the paste methods decide which
			// ones to skip.
			foreach (DataColumn column in row.Table.Columns) copyValues[column.ColumnName] = row[column];
			copyTableName = row.Table.TableName;
		}

		/// <summary>
		/// 覚えた行の値をカーソルのある明細の行に貼り付ける（VIEWIDX と NoPasteField の列は除く）。
		/// 入力中のセルは貼り付けた値を出し直す（前の値を書き戻さない）
		/// </summary>
		public virtual void EditPaste(DataManager D, FormMDIBase mdi_)
		{
			DataRow row = mdi_.GetActiveRow();
			if (row == null || copyValues == null || copyTableName != row.Table.TableName) return;
			// VIEWIDX is passed as the column to skip, so the target row keeps its place in the
			// list.
			PasteValues(row, "VIEWIDX");
			D.ForcedInvokeCalculate(GetFormId(row.Table.TableName));
			ReDrawReflesh();
		}

		/// <summary>
		/// 覚えた行の値を、where_ の行の中のカーソルのある行に貼り付ける。順番の列 orderColumn_ は貼り付けない
		/// </summary>
		public virtual void EditPaste(DataManager D, FormMDIBase mdi_, string orderColumn_, string where_)
		{
			DataRow row = mdi_.GetActiveRow();
			if (row == null || copyValues == null || copyTableName != row.Table.TableName) return;
			// Array.IndexOf compares by reference, so the active row itself must be one of the
			// where_ rows; otherwise nothing is pasted.
			if (Array.IndexOf(row.Table.Select(where_), row) < 0) return;
			PasteValues(row, orderColumn_);
			D.ForcedInvokeCalculate(GetFormId(row.Table.TableName));
			ReDrawReflesh();
		}

		private void PasteValues(DataRow row_, string orderColumn_)
		{
			foreach (KeyValuePair<string, object> pair in copyValues)
			{
				// Columns are addressed by name; the buffer comes from a table with the same name,
				// so the names line up.
				if (pair.Key == orderColumn_ || noPasteField.Contains(pair.Key)) continue;
				row_[pair.Key] = pair.Value;
			}
		}

		/// <summary>カーソルのある明細の行を1つ上へ（VIEWIDX を前の行と入れ替える）</summary>
		public virtual void EditUp(DataManager D, FormMDIBase mdi_)
		{
			SwapViewIndex(D, mdi_, -1);
		}

		/// <summary>カーソルのある明細の行を1つ下へ</summary>
		public virtual void EditDown(DataManager D, FormMDIBase mdi_)
		{
			SwapViewIndex(D, mdi_, 1);
		}

		private void SwapViewIndex(DataManager D, FormMDIBase mdi_, int step_)
		{
			DataRow row = mdi_.GetActiveRow();
			if (row == null || !row.Table.Columns.Contains("VIEWIDX")) return;
			int index = (int)row["VIEWIDX"];
			DataRow[] other = row.Table.Select("VIEWIDX=" + (index + step_).ToString());
			// Exactly one neighbour is needed, so the top row moving up or the bottom row moving
			// down finds none and nothing changes; for example, moving row 3 up gives 3 to the old
			// row 2 and 2 to this row.
			if (other.Length != 1) return;
			other[0]["VIEWIDX"] = index;
			row["VIEWIDX"] = index + step_;
			// The order changes before the calculation and the redraw, so both see the new order.
			D.ForcedInvokeCalculate(GetFormId(row.Table.TableName));
			DBReDraw();
			ReDraw();
		}
		#endregion
	}
}
