/*
 * Reuses the small-lot selection flow unchanged and only switches the form type passed to the make
 * and preview events to 第11表付表4.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelectSub
{
	/// <summary>
	/// 特定計画山林の選択（第11表付表4、S11F40S）。小規模宅地等の選択と同じく、選んだ財産から１件ずつ選択の行を作る
	/// （F11MakeButtonClick が第11表付表4 の組を作る）。
	/// </summary>
	public class FormS11F40Select1 : FormS11F21Select1
	{
		public FormS11F40Select1(DataManager D_) : base(D_)
		{
			this.Name = "FormS11F40Select1";
			this.Text = "特定計画山林の選択";
			IsType = SozokCommonCls.ZaisanSelectFormType.第11表付表4;
		}
	}
}
