/*
 * Builds a document-selection dialog for one attachment key. The list is read from the table named
 * by the key plus "1", is numbered by C1 and shows C11 as the name.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelect
{
	/// <summary>
	/// 添付書類（遺産分割協議書・特別代理人選任届：KZDIRS1 など帳票キー＋"1" の表）の選択画面。
	/// 選んだ書類の C2（キー）を返す。コピー・貼付けは EventCopy・EventPaste で行う。
	/// </summary>
	public class FormSozokSelect : FormSelectBase
	{
		public FormSozokSelect(DataManager D_, string IsID_, int IsIndex_) : base(D_, IsID_, IsIndex_)
		{
			this.Text = "書類の選択";
			SetList(IsID_ + "1", string.Empty, "C1", "C2", "C1", "№", "C11", "名称");
			// 書類ごとの画面（Hantei_FormClose の組 10～15）
			switch (IsID_)
			{
				case "KZDIRS": SetCloseCases(10); break;
				case "KZTPS1": SetCloseCases(11); break;
				case "KZTPS2": SetCloseCases(12); break;
				case "KZDIRZ": SetCloseCases(13); break;
				case "KZTPZ1": SetCloseCases(14); break;
				case "KZTPZ2": SetCloseCases(15); break;
			}
		}
	}
}
