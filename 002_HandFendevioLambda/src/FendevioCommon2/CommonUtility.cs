namespace Hand.Fendevio.FendevioCommon2 {
	/// <summary>
	/// 製品の版の表示
	/// </summary>
	public static class CommonUtility {
		/// <summary>
		/// 年版（"31" など）をその年の元号の表示にする。10 以上は平成の年として西暦にし、2019 年以降は令和にする
		/// （"30" は "平成30"、"31" は "令和元"）。10 未満は令和の年（"02" は "令和2"）。数でなければそのまま返す
		/// </summary>
		public static string GetBanString(string ban_, ProductType productType_) {
			int year;
			if (!int.TryParse(ban_, out year)) return ban_;
			if (year >= 10 && year + 1988 < 2019) return "平成" + year.ToString();
			int reiwa = (year >= 10) ? year + 1988 - 2018 : year;
			return "令和" + (reiwa == 1 ? "元" : reiwa.ToString());
		}
	}
}
