using Hand.Fendevio.MahoujinCommon2;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 時間のかかる処理（読込・変換・バックアップ）の進捗ダイアログ
	/// </summary>
	public interface IDialogProgress {
		/// <summary>進捗（0～100）</summary>
		void SetPosition(int position_);
		/// <summary>処理中のファイルの表示</summary>
		void SetFileName(string fileName_);
		/// <summary>処理の途中でメッセージを出し、押されたボタンの ID を返す</summary>
		string MessageShow(MessageManager MessageMan_, string ID_, string[] Argument_);
	}
}
