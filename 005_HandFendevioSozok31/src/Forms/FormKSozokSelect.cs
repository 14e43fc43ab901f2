/*
 * Selects an heir from KSOZK11 (rows whose C1 is not 0) or, for KZYUZO, a legatee from KZYUZO1.
 * Both lists are ordered by C1, return C2 as the key, and name the screens that must close before
 * rows are deleted or moved.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelect
{
	/// <summary>
	/// 相続人（KSOZK1：KSOZK11 の C1≠0 の行）・受遺者（KZYUZO：KZYUZO1）の選択画面。
	/// 選んだ人の C1（順番）・C2（キー）・C11（相続人の氏名。受遺者の C11 は提出先税務署で、氏名は C17）を返す。
	/// </summary>
	public class FormKSozokSelect : FormSelectBase
	{
		public FormKSozokSelect(DataManager D_, string IsID_, int IsIndex_) : base(D_, IsID_, IsIndex_)
		{
			switch (IsID_)
			{
				case "KZYUZO":
					this.Text = "受遺者の選択";
					SetList("KZYUZO1", string.Empty, "C1", "C2", "C1", "№", "C17", "氏名");
					// 受遺者の画面と遺産分割協議書（配偶者あり）・特別代理人の画面
					SetCloseCases(22, 23);
					break;
				default:
					this.Text = "相続人の選択";
					SetList("KSOZK11", "C1<>0", "C1", "C2", "C1", "№", "C11", "氏名");
					// 相続人の画面と相続人を表示する画面
					SetCloseCases(16, 21, 24, 25);
					break;
			}
		}
	}
}
