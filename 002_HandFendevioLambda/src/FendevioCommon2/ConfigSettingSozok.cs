/*
 * Holds the inheritance-tax print options as settable properties. All flags start false except the
 * TEZ020 phone-number flag; the preview selection starts empty and both print patterns start at 1.
 * Nothing here keeps the pattern numbers within 1 to 4.
 */
namespace Hand.Fendevio.FendevioCommon2 {
	/// <summary>
	/// 相続税の印字の設定（印字設定の画面で変え、プログラムの設定に保存する）。
	/// 名前は「TP」＋表・項目の番号、「_T_P_」の付くものは伏せた個人番号を印刷するか
	/// </summary>
	public class ConfigSettingSozok {
		/// <summary>第1表（続）の印字の設定 1-1-1</summary>
		public bool IsTP1_1_1 { get; set; }
		/// <summary>第1表の印字の設定 1-1-2</summary>
		public bool IsTP1_1_2 { get; set; }
		/// <summary>第3表の印字の設定 3-1-1</summary>
		public bool IsTP3_1_1 { get; set; }
		/// <summary>第15表の印字の設定 15-1-1</summary>
		public bool IsTP15_1_1 { get; set; }
		/// <summary>TEZ020（相続税の申告のお知らせ）の印字の設定 1-2-2～1-2-4</summary>
		public bool IsTP1_2_2 { get; set; }
		/// <summary>
		/// Two more flags of the same TEZ020 notice, 1-2-3 and 1-2-4; both start off.
		/// </summary>
		public bool IsTP1_2_3 { get; set; }
		public bool IsTP1_2_4 { get; set; }
		/// <summary>TEZ020：税理士の電話番号を印字する</summary>
		public bool IsTP1_2_5 { get; set; } = true;
		/// <summary>第11表：持分割合を数量の欄に印字する</summary>
		public bool IsTP11_1_1 { get; set; }
		/// <summary>第11表：持分（持分1/2）を印字する</summary>
		public bool IsTP11_1_2 { get; set; }
		/// <summary>第11表：明細を別に付けた財産に「～のとおり」を印字する</summary>
		public bool IsTP11_1_3 { get; set; }
		/// <summary>贈与税の印字の設定 1-1-2</summary>
		public bool IsTPZ1_1_2 { get; set; }
		/// <summary>一括印刷：税理士情報の帳票を依頼者（相続人・受贈者）毎に並べる</summary>
		public bool IsPrintZeirishiSortByIraisha { get; set; }
		/// <summary>一括印刷：相続税申告書の一覧で財産リストを印刷しない</summary>
		public bool IsPrintSinExceptZaisan { get; set; }
		/// <summary>一括印刷：相続税申告書の控用（第1表・第8の8表・第11表付表1・第15表・財産リスト）を印刷しない</summary>
		public bool IsPrintSinExceptHikae { get; set; }
		/// <summary>一括印刷：贈与税の帳票を受贈者毎に並べる</summary>
		public bool IsPrintZouyoSortByZyuzosha { get; set; }
		/// <summary>遺産分割協議書の表題を左に寄せる</summary>
		public bool IsPrintIsanbuTitleLeft { get; set; }
		/// <summary>印刷プレビューで選んでいた帳票</summary>
		public string PreviewComboBoxSelectedValue { get; set; } = string.Empty;
		/// <summary>
		/// Per-form flags named by form code and setting number, all off by default.
		/// </summary>
		public bool IsS01000_T_P_2_1 { get; set; }
		public bool IsS010S0_T_P_2_1 { get; set; }
		public bool IsS010F1_T_P_2_1 { get; set; }
		/// <summary>TEZ020・TEZ000 で使う</summary>
		public bool IsTEZ020_T_P_1_1 { get; set; }
		/// <summary>
		/// The same kind of flag for the KSA010 form, also off by default.
		/// </summary>
		public bool IsKSA010_T_P_3_1 { get; set; }
		/// <summary>相続税の帳票の税理士欄の印字パターン（1～4。帳票の項目は「税理士パターン12」のように印字するパターンを持つ）</summary>
		public int ZeirishiPrintPattern { get; set; } = 1;
		/// <summary>贈与税の帳票の税理士欄の印字パターン（1～4）</summary>
		public int ZeirishiPrintPatternZouyo { get; set; } = 1;
	}
}
