/*
 * Selection list over table S082A01 that keeps only rows whose C21 is nonzero. It shows C20 as the
 * № column and C22 as the name, and its starting index is always 0.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelect
{
	/// <summary>
	/// 相続時精算課税・納税猶予の認定承継会社（S082A01）の一覧。
	/// 新規・変更・削除・上へ・下へはメイン画面が登録画面と S082A01 の書込みで行う。
	/// 一覧は登録したものすべて（開いている間に新規で足したものも）。isData_（帳票の対象の行が有るか）・isTarget_（帳票を直接開く設定）は一覧に使わない。
	/// </summary>
	public class FormSyokeKaisyaSelect : FormSelectBase
	{
		public FormSyokeKaisyaSelect(DataManager D_, string IsID_, bool isData_, bool isTarget_) : base(D_, IsID_, 0)
		{
			this.Text = "認定承継会社の選択";
			SetList("S082A01", "C21<>0", "C20", "C21", "C20", "№", "C22", "名称");
		}
	}
}
