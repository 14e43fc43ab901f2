using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelectSub
{
	/// <summary>
	/// 第11の2表（相続時精算課税適用財産）の財産の選択（S11200S）。メイン画面の子画面の作成（FormMain.MdiFactory の "S11200S"）が作る。
	/// 他の選択画面と同じく、作業表 WSELTB1 の財産を一覧にして選んだ財産を C2＝1 にする（いまこの画面を開く処理は無い）
	/// </summary>
	public class FormS11200Select : FormSelectSubBase
	{
		public FormS11200Select(DataManager D_) : base(D_)
		{
			this.Name = "FormS11200Select";
			this.Text = "相続時精算課税適用財産の選択";
			SetSelectList("WSELTB1", string.Empty, "VIEWIDX");
		}
	}
}
