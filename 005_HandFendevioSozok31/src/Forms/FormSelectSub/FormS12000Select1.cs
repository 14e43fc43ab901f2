/*
 * Shows every WSELTB1 row in VIEWIDX order with the inherited choice column and adds no decision
 * logic. OK therefore only writes C2 and closes, and IsChange tells the caller whether anything
 * was altered.
 */
using System.Collections.Generic;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelectSub
{
	/// <summary>
	/// 特例農地等の選択（第12表、S12000S）。メイン画面が第12表の番号で作った作業表 WSELTB1 の財産を一覧にし、
	/// 選んだ財産を C2＝1 にする。閉じた後、メイン画面は IsChange のときだけ作業表を取得者の表に書き戻す
	/// （CalculateDefaultToTable.WSELTB1_TO_SZAKYO1_POST）。
	/// </summary>
	public class FormS12000Select1 : FormSelectSubBase
	{
		/// <summary>リストの項目の編集（メイン画面の FormMain_ButtonChangeClick が受ける。この画面の一覧にはリストの項目が無いので、この画面からは起こさない）</summary>
		public delegate void Event_ButtonChangeClick(string FildName_, List<string> NotDeleteItem, FormMDIBase Base_);
		public event Event_ButtonChangeClick ButtonChangeClick;

		public FormS12000Select1(DataManager D_) : base(D_)
		{
			this.Name = "FormS12000Select1";
			this.Text = "特例農地等の選択";
			SetSelectList("WSELTB1", string.Empty, "VIEWIDX");
		}
	}
}
