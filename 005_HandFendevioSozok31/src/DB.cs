/*
 * Adds compile-time string constants to the partial DB class, so that form IDs and item names used
 * as keys elsewhere are spelled in one place. Because they are const, the values are copied into
 * every assembly that uses them, and a changed value reaches those assemblies only when they are
 * rebuilt.
 */
namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 相続税データ (型付き DataSet。本体は Sozok2019.xsd からビルド時に生成) の帳票IDと項目名の定数。
	/// 値は名前そのもの。KZTS1 などは印刷プレビューの頁IDの頭 (KZTS1 + 頁番号 = KZTS12)。
	/// </summary>
	public partial class DB
	{
		//帳票ID
		public const string HHZ000 = "HHZ000";
		public const string HHZ010 = "HHZ010";
		public const string HHZ012 = "HHZ012";
		public const string HHZ020 = "HHZ020";
		public const string HHZ030 = "HHZ030";
		public const string HHZ040 = "HHZ040";
		public const string HHZ050 = "HHZ050";
		public const string HHZ060 = "HHZ060";
		public const string HHZ070 = "HHZ070";
		public const string HHZ080 = "HHZ080";
		public const string KSA010 = "KSA010";
		public const string KSA011 = "KSA011";
		public const string KSA020 = "KSA020";
		public const string KSA030 = "KSA030";
		public const string KSB010 = "KSB010";
		public const string KZDIRZ = "KZDIRZ";
		public const string KZTPS1 = "KZTPS1";
		public const string KZTPS2 = "KZTPS2";
		public const string KZTPZ1 = "KZTPZ1";
		public const string KZTPZ2 = "KZTPZ2";
		public const string KZTS1 = "KZTS1";
		public const string KZTS2 = "KZTS2";
		public const string KZTZ1 = "KZTZ1";
		public const string KZTZ2 = "KZTZ2";
		public const string KZYUZO = "KZYUZO";
		public const string S11F21 = "S11F21";
		public const string S11F2S = "S11F2S";
		public const string S15000 = "S15000";
		public const string S150S0 = "S150S0";
		public const string Z00000 = "Z00000";

		//項目名
		public const string X_SHINKOKUKUBUN = "X_SHINKOKUKUBUN";
		/// <summary>
		/// Item names start with the form ID they belong to and continue with _T_ and three
		/// numbers, for example S11F21_T_1_1_2 under S11F21. S11F30 has an item name here but no
		/// form-ID constant.
		/// </summary>
		public const string S11F21_T_1_1_2 = "S11F21_T_1_1_2";
		public const string S11F21_T_1_1_6 = "S11F21_T_1_1_6";
		public const string S11F21_T_1_1_8 = "S11F21_T_1_1_8";
		public const string S11F21_T_2_1_1 = "S11F21_T_2_1_1";
		public const string S11F30_T_1_2_1 = "S11F30_T_1_2_1";
	}
}
