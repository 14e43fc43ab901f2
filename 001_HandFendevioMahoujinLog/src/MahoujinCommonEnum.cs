/*
 * Numbered kinds of log entry. MahoujinMyNumberLog writes the number of a MahoujinMyNumberLogType
 * into each CSV row, and also its name when that number is defined.
 */
namespace Hand.Fendevio.MahoujinCommon2
{
	/// <summary>
	/// マイナンバーログの種別（ログの種別列に数値で書き込まれます）
	/// </summary>
	public enum MahoujinMyNumberLogType
	{
		共通＿CSVデータをクラウドへ送る = 101,
		共通＿CSVデータをローカルへ送る = 102,
		共通＿入力データをクラウドへ送る = 103,
		共通＿入力データをローカルへ送る = 104,
		共通＿CSVデータをクラウドへ送る_印刷 = 105,
		共通＿CSVデータをローカルへ送る_印刷 = 106,
		マイナンバー入力＿新規 = 201,
		マイナンバー入力＿更新 = 202,
		初期設定＿バックアップ実施 = 301,
		初期設定＿リストア実施 = 302,
	}

	/// <summary>
	/// 利用者に関するログの種別（ExecWriteLog の ActionType_）
	/// </summary>
	public enum MahoujinActionType
	{
	}
}
