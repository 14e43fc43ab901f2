using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelect
{
	/// <summary>
	/// 認定医療法人（S085A01）の一覧。
	/// 新規・変更・削除・上へ・下へはメイン画面が登録画面と S085A01 の書込みで行う。
	/// isData_ が false（対象の行が無い）なら一覧は空、isTarget_（帳票を直接開く設定）はメイン画面が使う。
	/// </summary>
	public class FormNinteiIryoHojinSelect : FormSelectBase
	{
		public FormNinteiIryoHojinSelect(DataManager D_, string IsID_, bool isData_, bool isTarget_) : base(D_, IsID_, 0)
		{
			this.Text = "認定医療法人の選択";
			SetList("S085A01", isData_ ? "C21<>0" : "1=0", "VIEWIDX", "C21", "C21", "№", "C22", "名称");
		}
	}
}
