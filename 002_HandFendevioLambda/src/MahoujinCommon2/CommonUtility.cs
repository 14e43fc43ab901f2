using Hand.Fendevio.MahoujinCommon2;

namespace Mahoujin.MahoujinCommon2 {
	/// <summary>
	/// 版の表示（旧名前空間のまま呼ばれる）
	/// </summary>
	public static class CommonUtility {
		/// <summary>
		/// 年版（和暦の年、"31" など）を短い表示にする。31 以上は平成（"H31"）、30 以下は令和（"R02"）。
		/// 数でなければそのまま返す
		/// </summary>
		public static string GetBanShortString(string ban_, ProductType productType_) {
			int year;
			if (!int.TryParse(ban_, out year)) return ban_;
			return (year >= 31 ? "H" : "R") + year.ToString("00");
		}
	}
}
