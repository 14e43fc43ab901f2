/*
 * Settings read by the main screen, as part of the XML-saved ConfigSerializeClass. Each
 * initializer supplies the value when the file lacks that element.
 */
using System.Collections.Generic;
using Hand.Fendevio.FendevioCommon2;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// プログラムの設定のうち、主画面が読むもの
	/// </summary>
	public partial class ConfigSerializeClass {
		/// <summary>起動したとき開始画面を出す</summary>
		public bool IsStartPageShow { get; set; } = true;
		/// <summary>説明（ツールチップ）を出す</summary>
		public bool IsTooltipShow { get; set; } = true;
		/// <summary>帳票メニューのツリーを出す</summary>
		public bool IsTyouhyouTreeUse { get; set; } = true;
		/// <summary>この設定で使った項目のリストの版（プログラムの版と違えばリストを直す）</summary>
		public string ListVersion { get; set; } = "";
		/// <summary>帳票の画面の大きさ</summary>
		public List<FormSettingItem> FormSettings { get; set; } = new List<FormSettingItem>();
		/// <summary>相続税の印字の設定</summary>
		public ConfigSettingSozok SozokSetting { get; set; } = new ConfigSettingSozok();

		/// <summary>
		/// 前の版の設定を引き継ぐとき、この版で形の変わった帳票の画面の大きさを捨てる
		/// </summary>
		public void OldConfigFix() {
			// Every saved form size is dropped, and the recent-file list is cut down to files that
			// still exist.
			FormSettings.Clear();
			OpenFileLogListUp();
		}
	}
}
