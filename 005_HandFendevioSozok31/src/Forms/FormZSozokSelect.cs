/*
 * Picker for gift-tax returns, fixed to key Z00000. It lists every KSA0101 row with C1 as № and
 * C17 as name, closes with group 22, and hides add, delete, up and down.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelect
{
	/// <summary>
	/// 贈与税の申告書（受贈者ごとの KSA0101）の選択画面。選んだ申告書の C1（順番）・C2（キー）を返す。
	/// </summary>
	public class FormZSozokSelect : FormSelectBase
	{
		public FormZSozokSelect(DataManager D_, int IsIndex_) : base(D_, "Z00000", IsIndex_)
		{
			this.Text = "贈与税の申告書の選択";
			SetList("KSA0101", string.Empty, "C1", "C2", "C1", "№", "C17", "氏名");
			// 贈与税の画面
			SetCloseCases(22);
			// 申告書は受贈者（受遺者の選択で足す・消す・動かす）ごとに計算が作り、順も受贈者に倣うので、ここでは足さず、消さず、動かさない
			buttonNew.Visible = false;
			buttonDelete.Visible = buttonUp.Visible = buttonDown.Visible = false;
		}
	}
}
