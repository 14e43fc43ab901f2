using System;

namespace Hand.Fendevio.Lambda {
	public static partial class Utility {
		/// <summary>
		/// クラウドに送る生年月日（和暦）の確認。全部空（年号が空で年月日が0）なら日付なしで true（bir_ は MinValue）。
		/// 日付になれば bir_ に入れて true、日付にならなければ false
		/// </summary>
		public static bool WarekiCloudCheck(string gengo_, int year_, int month_, int day_, ref DateTime bir_) {
			bir_ = DateTime.MinValue;
			if (string.IsNullOrEmpty(gengo_) && year_ == 0 && month_ == 0 && day_ == 0) {
				return true;
			}
			bir_ = WarekiToDateTime(GengoNo(gengo_), year_, month_, day_);
			return bir_ != DateTime.MinValue;
		}
	}
}
