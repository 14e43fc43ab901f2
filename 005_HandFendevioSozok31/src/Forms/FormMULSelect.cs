/*
 * Selection dialog for the MUL0101 simulations: lists them by C1 with C11 as the name and returns
 * C2 as the key.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelect
{
	/// <summary>
	/// 二次相続のシミュレーション（MUL0101）の選択画面。選んだシミュレーションの C2（キー）を返す。
	/// </summary>
	public class FormMULSelect : FormSelectBase
	{
		public FormMULSelect(DataManager D_, int IsIndex_) : base(D_, "MUL010", IsIndex_)
		{
			this.Text = "二次相続の選択";
			SetList("MUL0101", string.Empty, "C1", "C2", "C1", "№", "C11", "名称");
		}
	}
}
