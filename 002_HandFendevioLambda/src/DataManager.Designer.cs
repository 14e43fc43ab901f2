using System.Collections.Generic;
using Hand.Fendevio.MahoujinCommon2;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 新しい版のデータを開いたとき、古い版のデータ（OldT）を残すかどうか
	/// </summary>
	public enum OldTSetVersionUpType {
		Confirm,
	}

	/// <summary>
	/// 製品のメイン画面（デザイナ）が設定する案件の状態と、ファイルを開くときのチェックの対象
	/// </summary>
	public partial class DataManager {
		/// <summary>ファイルを開くときのデータチェックの対象外にする表（画面表示にしか使わない表）</summary>
		public List<string> CheckSaveFileDBList { get; set; }
		/// <summary>ファイルを開くときにチェックするツリーの項目</summary>
		public List<string> CheckSaveFileTreeList { get; set; }
		/// <summary>開いているデータファイル</summary>
		public string DataFile { get; set; }
		/// <summary>再計算ボタンの状態を変えない変更</summary>
		public bool ExcludeReCalcChange { get; set; }
		/// <summary>開いたファイルの版</summary>
		public string FileEdition { get; set; }
		/// <summary>開いたファイルのバージョン</summary>
		public string FileVersion { get; set; }
		/// <summary>データを作ったときの申告区分</summary>
		public string InitialShinkokuKubun { get; set; }
		public bool IsCautionAccessAuthority { get; set; }
		public bool IsCautionCloudPrint { get; set; }
		public bool IsCautionCloudPrintPreview { get; set; }
		public bool IsCautionMynumberPreview { get; set; }
		public bool IsCautionMynumberPreview2 { get; set; }
		public bool IsCautionMynumberPrint { get; set; }
		public bool IsCautionMynumberPrint2 { get; set; }
		/// <summary>保存のときに圧縮する</summary>
		public bool IsCompress { get; set; }
		public bool IsExistCloudData { get; set; }
		/// <summary>前年度データの変換中</summary>
		public bool IsHenkanMode { get; set; }
		/// <summary>ほかで使用中のデータ</summary>
		public bool IsInUse { get; set; }
		/// <summary>古い版のデータ</summary>
		public bool IsOldEdition { get; set; }
		public bool IsOverUploadData { get; set; }
		public string ModeSettei { get; set; }
		public OldTSetVersionUpType OldTSetVersionUpType { get; set; }
		public DialogProgress2 ProgressDialog2 { get; set; }
		/// <summary>読み取り専用で開いた理由</summary>
		public Win32ErrorCode ReadOnlyErrorMode { get; set; }
		public bool RecalculateFlag { get; set; }
	}
}
