/*
 * Reports license status as one fixed text; nothing is read or stored, so it never changes.
 */
namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// ライセンスの情報（バージョン情報の画面が表示する）。ライセンスの登録・解除は行わず、
	/// 登録の無いこの環境では常に未登録を返す
	/// </summary>
	public class LicenseDataManager {
		/// <summary>ライセンスの状態の表示</summary>
		public string StatusText {
			get { return "ライセンスは登録されていません"; }
		}
	}
}
