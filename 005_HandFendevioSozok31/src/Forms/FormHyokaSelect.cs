using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelect
{
	/// <summary>
	/// 評価明細書の選択画面。帳票キーの表（HTOTI11・HSYAK11・HNOUTI1・HEIGYO1・HHZ0101・HTEIKI1）の行を
	/// 一覧にし、選んだ明細書のキー C1 を返す。IsGroup_ は明細書の種類（1 土地 … 6 定期金）。
	/// </summary>
	public class FormHyokaSelect : FormSelectBase
	{
		public FormHyokaSelect(DataManager D_, string IsID_, int IsGroup_, int IsIndex_) : base(D_, IsID_, IsIndex_)
		{
			this.Text = "評価明細書の選択";
			SetList(IsID_ == "HHZ000" ? "HHZ0101" : IsID_ + "1", string.Empty, "C1", "C1", "C1", "№", "C11", "名称");
			// 土地・家屋・農地の明細は小規模宅地等の画面に使われる
			if (IsGroup_ >= 1 && IsGroup_ <= 3) SetCloseCases(35);
		}
	}
}
