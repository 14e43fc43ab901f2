/*
 * Adds no behaviour of its own: the constructor passes KSB010 and the index to FormSelectBase and
 * only sets the title, the list and the close cases.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelect
{
	/// <summary>
	/// 贈与税の特例の計算明細（KSB0101）の選択画面。選んだ明細の C1（順番）・C2（キー）を返す。
	/// </summary>
	public class FormBSozokSelect : FormSelectBase
	{
		public FormBSozokSelect(DataManager D_, int IsIndex_) : base(D_, "KSB010", IsIndex_)
		{
			this.Text = "贈与財産の明細の選択";
			SetList("KSB0101", string.Empty, "C1", "C2", "C1", "№", "C11", "氏名");
			// 贈与財産の画面
			SetCloseCases(34);
		}
	}
}
