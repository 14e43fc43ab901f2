/*
 * Choices for handling a file that already exists at the backup or restore target.
 */
namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// バックアップ・リストア先に同じファイルがあるときの扱い
	/// </summary>
	public enum BackupType {
		常に上書きする,
		上書きしない,
		新しければ上書きする,
		毎回確認する,
	}
}
