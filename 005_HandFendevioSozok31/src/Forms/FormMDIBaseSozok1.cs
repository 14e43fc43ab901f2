namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 相続税の表組の画面（明細の行の編集をメイン画面のメニューから受ける画面）。
	/// 行の挿入・削除・コピー・貼付け・移動は FormDataSelectBase の Edit* が行う
	/// </summary>
	public class FormMDIBaseSozok1 : FormMDIBaseSozokBase
	{
		public FormMDIBaseSozok1()
		{
		}

		public FormMDIBaseSozok1(DataManager D_) : base(D_)
		{
		}
	}
}
