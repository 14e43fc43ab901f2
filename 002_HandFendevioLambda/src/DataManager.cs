/*
 * Holds one case's data: table data in a DataSet exposed dynamically as T, and loose fields as
 * DataItem objects created on demand by name. Changes from DataItem or from table events flow
 * through InvokeCalculate into Calculate. Calculate raises DataChange and then the full or partial
 * calculation delegate, with InvokeEvent off so writes made by the calculation do not start it
 * again. Load and Save go through the storage objects, and Save stamps the program version into
 * X_Version and X_Ban. A version difference on load triggers the conversion hooks and a full
 * calculation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using Hand.Fendevio.FendevioCommon2;
using MessageManager = Hand.Fendevio.MahoujinCommon2.MessageManager;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 案件データの管理。表のデータは DataSet（T）に、表に属さない項目は名前で引く DataItem に持つ。
	/// 変更があると計算（calculateAllExecute）を呼び、読込・保存はストレージを通して行う。
	/// </summary>
	public partial class DataManager : Component {
		#region デリゲート
		public delegate string GetListNameProc(DataManager D, string fieldName_, DataRow row_, ref bool isDenshi_);
		public delegate string[,] GetDenshiListProc(DataManager D, string fieldName_, DataRow row_);
		public delegate string GetDenshiListViewProc(DataManager D, string fieldName_, DataRow row_);
		public delegate List<string> NotDeleteListItems(string fieldName_);
		public delegate bool ListDeleteClickAfter(DataManager D, string fieldName_, string deleteItem_);
		public delegate void CalculateAllExecute(DataManager D, EventArgs eventArgs_);
		public delegate void CalculatePartExecute(DataManager D, EventArgs eventArgs_);
		public delegate void InvokeChangeRecalcState(bool recalcButtonVisible_);
		public delegate void InvokeBeforeConvertProc(DataManager dataManager_, IDialogProgress dialog_, MessageManager messageMan_);
		public delegate void InvokeAfterCalculateCheckProc(DataManager dataManager_, IDialogProgress dialog_, MessageManager messageMan_);
		public delegate void AfterLoadProc(DataManager D);
		public delegate void InvokeDBChangeEventDelete(DataManager D);

		/// <summary>項目のリスト名を返す（電子申告用リストなら isDenshi_ を true にする）</summary>
		public GetListNameProc getListNameProc;
		public GetDenshiListProc getDenshiListProc;
		public GetDenshiListViewProc getDenshiListViewProc;
		public NotDeleteListItems notDeleteListItems;
		public ListDeleteClickAfter listDeleteClickAfter;
		/// <summary>データ変更時・強制再計算時の全計算</summary>
		public CalculateAllExecute calculateAllExecute;
		/// <summary>AllCalculate が false のときの部分計算</summary>
		public CalculatePartExecute calculatePartExecute;
		/// <summary>再計算ボタンの表示切替</summary>
		public InvokeChangeRecalcState ChangeRecalcState;
		/// <summary>版の違うデータを開いたとき、変換の前に呼ぶ</summary>
		public InvokeBeforeConvertProc BeforeConvertProc;
		/// <summary>版の違うデータを開いたとき、変換・計算の後に呼ぶ</summary>
		public InvokeAfterCalculateCheckProc AfterCalculateCheckProc;
		/// <summary>読込の後に呼ぶ（古い版のデータの変換）</summary>
		public AfterLoadProc afterLoadProc;
		#endregion

		#region イベント
		/// <summary>データ（表の値・項目）が変わったとき</summary>
		public event EventHandler<EventArgs> DataChange;
		/// <summary>表の変更イベントを外したとき（データセットの入替え・読込の前）</summary>
		public event InvokeDBChangeEventDelete ExecDBChangeEventDelete;
		#endregion

		#region フィールド
		private DataSet dataSet;
		private Dictionary<string, DataItem> items = new Dictionary<string, DataItem>();
		/// <summary>
		/// True while table handlers are attached; the DataSet setter and DBChangeEventDelete read
		/// it.
		/// </summary>
		private bool isDBChangeEventEntry = false;
		#endregion

		public DataManager() {
			// Events are on from the start, and calculation defaults to full with XML storage.
			InvokeEvent = true;
			AllCalculate = true;
			FilePath = string.Empty;
			Version = string.Empty;
			Ban = string.Empty;
			ProductID = string.Empty;
			LoadDBType = DBType.dbXML;
			SaveDBType = DBType.dbXML;
		}

		#region プロパティ
		/// <summary>
		/// 案件のデータセット。(D.T as DB).S040001 とも D.T.KZYUZO1 とも書けるよう dynamic で返す
		/// </summary>
		public dynamic T {
			get { return dataSet; }
		}

		/// <summary>
		/// 案件のデータセットを入れ替える。表の変更イベントは付け直す
		/// </summary>
		public DataSet DataSet {
			get { return dataSet; }
			set {
				// Remembers whether handlers were attached, so the new DataSet gets them back only
				// in that case; the old tables lose theirs either way.
				bool entry = isDBChangeEventEntry;
				DBChangeEventDelete();
				dataSet = value;
				if (entry) DBChangeEventEntry();
			}
		}

		/// <summary>
		/// 名前で項目を返す。無ければ作る
		/// </summary>
		public DataItem this[string fieldName_] {
			get {
				DataItem item;
				// Reading an unknown name adds an empty item, so lookups never return null and
				// every name read later appears in Items.
				if (!items.TryGetValue(fieldName_, out item)) {
					item = new DataItem(this, fieldName_);
					items.Add(fieldName_, item);
				}
				return item;
			}
		}

		/// <summary>false の間は変更イベント・計算を起こさない</summary>
		public bool InvokeEvent { get; set; }
		/// <summary>保存していない変更がある</summary>
		public bool Modified { get; set; }
		/// <summary>読み取り専用（項目の書込みを受け付けない）</summary>
		public bool IsReadOnly { get; set; }
		/// <summary>データを開いている（新規作成・読込の後）</summary>
		public bool IsDataAlive { get; set; }
		/// <summary>true なら全計算、false なら部分計算を呼ぶ</summary>
		public bool AllCalculate { get; set; }

		public ProductType Product { get; set; }
		public string ProductID { get; set; }
		public int Edition { get; set; }
		/// <summary>プログラムのデータの版（保存時に X_Version に書く）</summary>
		public string Version { get; set; }
		/// <summary>年版（保存時に X_Ban に書く）</summary>
		public string Ban { get; set; }

		/// <summary>開いているファイルのパス</summary>
		public string FilePath { get; set; }

		/// <summary>一時ファイルを置くフォルダ（ここのファイルは別名で保存させる）</summary>
		public string TempFilePath {
			// e.g. Product value 3 gives the system temp folder plus Fendevio3 and a trailing
			// separator.
			get { return Path.Combine(Path.GetTempPath(), "Fendevio" + ((int)Product).ToString()) + Path.DirectorySeparatorChar; }
		}

		/// <summary>計算を排他する名前付きミューテックスの名前</summary>
		public string MutexName {
			// Includes the process ID, so each running process gets its own name; e.g. Product 3
			// in process 1200 gives Hand.Fendevio.Lambda.Calc.3.1200.
			get { return "Hand.Fendevio.Lambda.Calc." + ((int)Product).ToString() + "." + System.Diagnostics.Process.GetCurrentProcess().Id.ToString(); }
		}

		public LambdaStorage StorageForLoad { get; set; }
		public LambdaStorage StorageForSave { get; set; }
		public DBType LoadDBType { get; set; }
		public DBType SaveDBType { get; set; }
		public FendevioOperationType Operation { get; set; }
		public CurrentDirecotryConfirmType IsSaveSameDirectory { get; set; }
		public MessageManager MessageMan { get; set; }
		/// <summary>製品ごとのメッセージ</summary>
		public MessageManager MessageManKobetu { get; set; }
		#endregion

		#region 項目
		/// <summary>
		/// DataItem から呼ばれる。InvokeEvent のときだけ計算を起こす
		/// </summary>
		public void OnDataItemChange(DataItem item_, DataItemEventArgs e_) {
			if (!InvokeEvent) return;
			InvokeCalculate(item_, e_);
		}

		/// <summary>
		/// 項目を消す（次に引いたときは空の項目になる）
		/// </summary>
		public void DeleteField(string fieldName_) {
			items.Remove(fieldName_);
		}

		/// <summary>
		/// いまある項目（保存用）
		/// </summary>
		public ICollection<DataItem> Items {
			// Live view of the dictionary: reading an unknown name through the indexer while
			// enumerating this adds an item and breaks the enumeration.
			get { return items.Values; }
		}

		internal void ClearItems() {
			items.Clear();
			// Uses the field, not CipherD, so clearing never creates the cipher data.
			if (cipherD != null) cipherD.Clear();
		}
		#endregion

		#region 表
		/// <summary>
		/// 表に（削除していない）行があるか
		/// </summary>
		public bool IsExistTableData(string tableName_) {
			// A missing table name gives null here, so the method returns false rather than
			// throwing.
			DataTable table = dataSet.Tables[tableName_];
			if (table == null) return false;
			foreach (DataRow row in table.Rows) {
				if (row.RowState != DataRowState.Deleted) return true;
			}
			return false;
		}

		/// <summary>
		/// 表の行が num_ 行に満たなければ空行を足す（行無しデータの時のデフォルト値）
		/// </summary>
		public void CreateInitDBRows(string tableName_, int num_) {
			DataTable table = dataSet.Tables[tableName_];
			// Events are suspended so added rows start no calculation, and the previous setting
			// comes back even on error.
			bool invoke = InvokeEvent;
			InvokeEvent = false;
			try {
				while (table.Rows.Count < num_) {
					DataRow row = table.NewRow();
					// 明細の表は表示順（VIEWIDX）を続き番号にして、いまある行の後に並べる
					if (table.Columns.Contains("VIEWIDX")) {
						object max = table.Compute("MAX(VIEWIDX)", null);
						// e.g. rows with VIEWIDX 1 and 2 and num_ 4 add rows numbered 3 and 4; an
						// empty table starts at 1.
						row["VIEWIDX"] = max is DBNull ? 1 : (int)max + 1;
					}
					table.Rows.Add(row);
				}
			} finally {
				InvokeEvent = invoke;
			}
		}

		/// <summary>
		/// いまある全ての表に変更イベントを付ける（後から足した表には付かない）
		/// </summary>
		public void DBChangeEventEntry() {
			// Detaching first prevents the handlers from being attached twice, and also raises
			// ExecDBChangeEventDelete when they were attached.
			DBChangeEventDelete();
			if (dataSet == null) return;
			foreach (DataTable table in dataSet.Tables) {
				table.ColumnChanged += Table_ColumnChanged;
				table.RowChanged += Table_RowChanged;
				table.RowDeleted += Table_RowDeleted;
			}
			isDBChangeEventEntry = true;
		}

		/// <summary>
		/// 表の変更イベントを外し、ExecDBChangeEventDelete を起こす
		/// </summary>
		public void DBChangeEventDelete() {
			if (dataSet != null) {
				foreach (DataTable table in dataSet.Tables) {
					table.ColumnChanged -= Table_ColumnChanged;
					table.RowChanged -= Table_RowChanged;
					table.RowDeleted -= Table_RowDeleted;
				}
			}
			// Listeners hear about the removal only when handlers were actually attached.
			if (isDBChangeEventEntry && ExecDBChangeEventDelete != null) ExecDBChangeEventDelete(this);
			isDBChangeEventEntry = false;
		}

		private void Table_ColumnChanged(object sender_, DataColumnChangeEventArgs e_) {
			if (!InvokeEvent) return;
			// Any column change while events are on marks the data as modified before calculating.
			Modified = true;
			InvokeCalculate(sender_, e_);
		}

		private void Table_RowChanged(object sender_, DataRowChangeEventArgs e_) {
			// 値の変更は ColumnChanged で扱うので、ここは行の追加だけ
			if (!InvokeEvent || e_.Action != DataRowAction.Add) return;
			Modified = true;
			InvokeCalculate(sender_, e_);
		}

		private void Table_RowDeleted(object sender_, DataRowChangeEventArgs e_) {
			if (!InvokeEvent) return;
			Modified = true;
			// 消した行は読めないので、表から除いてから、行ではなく表（表名）の計算とする（ForcedInvokeCalculate(tableName_) と同じ）
			if (e_.Row.RowState == DataRowState.Deleted) e_.Row.AcceptChanges();
			// The table name goes in as fieldName, with no previous value.
			InvokeCalculate(sender_, new DataItemEventArgs(EventType.値, ((DataTable)sender_).TableName, null));
		}
		#endregion

		#region 計算
		/// <summary>
		/// 変更を知らせて計算を呼ぶ。計算中の書込みで再び呼ばれないよう InvokeEvent を止める
		/// </summary>
		private void InvokeCalculate(object sender_, EventArgs e_) {
			// Callers reach this only while InvokeEvent is on, so setting it back to true in
			// finally restores the previous state.
			InvokeEvent = false;
			try {
				Calculate(sender_, e_);
			} finally {
				InvokeEvent = true;
			}
		}

		/// <summary>
		/// DataChange（CalcManager が受ける）と計算のデリゲートを呼ぶ。DataChange の受け手が InvokeEvent を
		/// 戻しても、計算のデリゲートは InvokeEvent を止めて呼ぶ。計算のエラーは CalcManager と同じく M79 で出す
		/// </summary>
		private void Calculate(object sender_, EventArgs e_) {
			if (DataChange != null) {
				DataChange(sender_, e_);
				InvokeEvent = false;
			}
			try {
				if (AllCalculate) {
					if (calculateAllExecute != null) calculateAllExecute(this, e_);
				} else {
					if (calculatePartExecute != null) calculatePartExecute(this, e_);
				}
			} catch (Exception ex) {
				// Thread aborts, and any error when no MessageMan is set, go to the caller. Other
				// errors become a LambdaException and are shown as message M79 with its text and
				// details, and the calculation then simply ends.
				if (MessageMan == null || ex is System.Threading.ThreadAbortException || ex.InnerException is System.Threading.ThreadAbortException) throw;
				LambdaException le = (ex as LambdaException) ?? new LambdaException("", ex);
				MessageMan.MessageShow("M79", new string[] { le.Message, le.GetExceptionDetailString() });
			}
		}

		/// <summary>
		/// InvokeEvent に関わらず計算し、再計算ボタンを消す
		/// </summary>
		public void ForcedInvokeCalculate() {
			// 項目 X_Calculate の変更として知らせる：計算（CalcManager）は待っている計算群を残して全計算する
			ForcedInvokeCalculate(new DataItemEventArgs(EventType.値, "X_Calculate", null));
		}

		/// <summary>
		/// 帳票（表名）を指定して計算する。計算には DataItemEventArgs で表名を渡す
		/// </summary>
		public void ForcedInvokeCalculate(string tableName_) {
			ForcedInvokeCalculate(new DataItemEventArgs(EventType.値, tableName_, null));
		}

		private void ForcedInvokeCalculate(EventArgs e_) {
			// The previous InvokeEvent is restored rather than forced on, so calls made while
			// events are off leave them off.
			bool invoke = InvokeEvent;
			InvokeEvent = false;
			try {
				Calculate(this, e_);
			} finally {
				InvokeEvent = invoke;
			}
			// Reached only when Calculate returns normally, including when it has shown an error
			// message.
			if (ChangeRecalcState != null) ChangeRecalcState(false);
		}
		#endregion

		#region 読込・保存
		/// <summary>
		/// ファイルを読む。版が違えば変換の前処理・全計算・後処理を行う
		/// </summary>
		public void Load(string filePath_, IDialogProgress dialog_) {
			if (StorageForLoad == null) throw new LambdaException("読込のストレージがありません");
			bool invoke = InvokeEvent;
			bool readOnly = IsReadOnly;
			InvokeEvent = false;
			// Read-only is lifted during loading so the storage and conversion steps can write
			// items, and is restored afterwards.
			IsReadOnly = false;
			try {
				StorageForLoad.Load(this, filePath_, LoadDBType);
				// Any difference from the program's Version runs the conversion path below.
				string fileVersion = this["X_Version"].S;
				if (fileVersion != Version && BeforeConvertProc != null) BeforeConvertProc(this, dialog_, MessageMan);
				// afterLoadProc runs on every load, between the pre-conversion hook and the
				// calculation.
				if (afterLoadProc != null) afterLoadProc(this);
				if (fileVersion != Version) {
					// Calculate is called directly with events already off; the changed field is
					// DifferentVersion and the data is the file's version.
					Calculate(this, new DataItemEventArgs(EventType.値, "DifferentVersion", fileVersion));
					if (AfterCalculateCheckProc != null) AfterCalculateCheckProc(this, dialog_, MessageMan);
				}
			} finally {
				IsReadOnly = readOnly;
				InvokeEvent = invoke;
			}
			// These are set only after a successful load; on an exception the path and Modified
			// stay as before.
			FilePath = filePath_;
			IsDataAlive = true;
			Modified = false;
		}

		/// <summary>
		/// ファイルに書く。項目 X_Version・X_Ban にプログラムの版を入れる
		/// </summary>
		public void Save(string filePath_) {
			if (StorageForSave == null) throw new LambdaException("保存のストレージがありません");
			// Written with ESS before the cipher data and the storage write, so the saved file
			// carries the current program version.
			this["X_Version"].ESS = Version;
			this["X_Ban"].ESS = Ban;
			SaveCipherData();
			StorageForSave.Save(this, filePath_, SaveDBType);
			FilePath = filePath_;
			// Modified is cleared only when the storage write returned without an exception.
			Modified = false;
		}
		#endregion
	}
}
