using System.ComponentModel;
using Hand.Fendevio.MahoujinCommon2;

namespace Hand.Fendevio.MahoujinCipher {
	/// <summary>
	/// 暗号化したマイナンバーのデータファイルの状態（案件のデータに添える）
	/// </summary>
	public class CipherDataManager : Component {
		/// <summary>読み込んだファイルの中身</summary>
		public object DataFile { get; set; }
		public string FilePath { get; set; } = string.Empty;
		public string FileVersion { get; set; } = string.Empty;
		/// <summary>他で使用中のため読み取り専用で開いた</summary>
		public bool IsInUse { get; set; }
		/// <summary>管理ツールから開いた</summary>
		public bool IsKanriTool { get; set; }
		public bool IsReadOnly { get; set; }
		public bool Modified { get; set; }
		/// <summary>製品（名前は呼び出し側の綴りのまま）</summary>
		public ProductType Procuct { get; set; }
		/// <summary>読み取り専用になった理由</summary>
		public Win32ErrorCode ReadOnlyErrorMode { get; set; }
	}
}
