namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 相続税の表組の画面（明細の行の編集をメイン画面のメニューから受ける画面）。
	/// 行の挿入・削除・コピー・貼付け・移動は FormDataSelectBase の Edit* が行う。
	/// 表組の画面は FormMDIBaseSozok3 の帳票（遺産分割シートなど：FormMain.RowEdit）にもなる
	/// </summary>
	public class FormMDIBaseSozok1 : FormMDIBaseSozok3
	{
		public FormMDIBaseSozok1()
		{
		}

		public FormMDIBaseSozok1(DataManager D_) : base(D_)
		{
		}
	}
}
