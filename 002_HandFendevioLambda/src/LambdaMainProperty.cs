/*
 * Holds static, process-wide captions and settings that the product replaces at start-up, and
 * formats the filing category and the fiscal year for display. Both fiscal-year overloads turn
 * their source into a name-to-string lookup, so one formatter reads the era, year, month and day
 * fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.FendevioCommon2;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 製品ごとに違う主画面の表示（情報バーの見出し、名前の項目、申告区分・年度の文字列）。
	/// 既定は法人の製品のもので、製品が起動時に置き換える
	/// </summary>
	public static class LambdaMainProperty {
		/// <summary>和暦の元号（era の値 1～5）</summary>
		private static readonly string[] GENGO = { "", "明治", "大正", "昭和", "平成", "令和" };

		public static ProductType ProductType { get; set; }

		public static string NumberCaption { get; set; } = "法人No";
		public static string NameCaption { get; set; } = "法人名";
		public static string SinkokuKubunCaption { get; set; } = "区分";
		public static string SinkokuKindCaption { get; set; } = "申告の種類";
		public static string JigyoNendoCaption { get; set; } = "事業年度";
		/// <summary>名前を持つ項目</summary>
		public static string NameField { get; set; } = "X_Name";

		private static Icon programIcon;
		/// <summary>プログラムのアイコン（他の画面に渡す）</summary>
		public static Icon ProgramIcon {
			get {
				if (programIcon == null) {
					try {
						// Falls back to the generic application icon if extraction throws; once
						// set, the icon is cached in programIcon.
						programIcon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
					} catch (Exception) {
						programIcon = SystemIcons.Application;
					}
				}
				return programIcon;
			}
			set { programIcon = value; }
		}

		/// <summary>
		/// 申告区分コード（X_SHINKOKUKBNkubunCD）の表示。1 確定、2 中間、3 修正、他はコードのまま
		/// </summary>
		public static string ShinkokuKubunString(int kubunCD_) {
			switch (kubunCD_) {
				case 1: return "確定";
				case 2: return "中間";
				case 3: return "修正";
				// Unknown codes show as the number itself; for example, 4 gives "4".
				default: return kubunCD_.ToString();
			}
		}

		public static string ShinkokuKubunString(string kubunCD_) {
			int cd;
			// Non-numeric text gives an empty string rather than the raw text, so a blank item
			// shows nothing.
			return int.TryParse(kubunCD_, out cd) ? ShinkokuKubunString(cd) : string.Empty;
		}

		/// <summary>
		/// 事業年度（X_JIGYONENDOFROM/TO の era・yy・mm・dd）を「令和2年4月1日～令和3年3月31日」の形にする
		/// </summary>
		public static string JigyoNendoFormatedString(DataManager D) {
			Func<string, string> get = name => D[name].S;
			return JigyoNendoFormatedString(get);
		}

		public static string JigyoNendoFormatedString(MahoujinData mahoujin_) {
			// Missing keys read as empty, which the formatter treats as an unset date.
			Func<string, string> get = name => mahoujin_.ItItems.ContainsKey(name) ? mahoujin_.ItItems[name] : string.Empty;
			return JigyoNendoFormatedString(get);
		}

		private static string JigyoNendoFormatedString(Func<string, string> get_) {
			string from = WarekiString(get_, "X_JIGYONENDOFROM");
			string to = WarekiString(get_, "X_JIGYONENDOTO");
			// Only when both halves are empty is the result empty; otherwise the tilde stays, so a
			// start date alone gives 令和2年4月1日～.
			return (from.Length == 0 && to.Length == 0) ? string.Empty : from + "～" + to;
		}

		private static string WarekiString(Func<string, string> get_, string prefix_) {
			int era, yy, mm, dd;
			// era must index a name in GENGO from 1 upward, and all four fields must parse;
			// otherwise the date counts as unset. Month and day are not range-checked.
			if (!int.TryParse(get_(prefix_ + "era"), out era) || era < 1 || era >= GENGO.Length
				|| !int.TryParse(get_(prefix_ + "yy"), out yy) || !int.TryParse(get_(prefix_ + "mm"), out mm) || !int.TryParse(get_(prefix_ + "dd"), out dd)) {
				return string.Empty;
			}
			// Year 1 is written as 元; for example, era 5, yy 1, mm 5, dd 1 gives 令和元年5月1日.
			return GENGO[era] + (yy == 1 ? "元" : yy.ToString()) + "年" + mm.ToString() + "月" + dd.ToString() + "日";
		}
	}
}
