/*
 * Picker over the SELECT1 rows of one kind that reports the chosen C2 through IsNo. When IsEnable_
 * is false the list is disabled but OK stays enabled. Choosing then, or with an empty list, yields
 * "-99" instead of a row. New hands creation to the ButtonNewClick handler and closes with the
 * number it returns.
 */
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelect
{
	/// <summary>
	/// 第11表付表の対象の選択画面（小規模宅地等 1・一の宅地 2・特定森林 3）。SELECT1 の種類 IsC1_ の行を
	/// 一覧にし、選んだ対象の番号（C2）を IsNo に返す。対象が無い（IsEnable_ が false）ときに選択すると
	/// IsNo は "-99"（財産リストで財産を入力させる）。新規は ButtonNewClick で対象を作り、その番号を返す。
	/// </summary>
	public class FormZaisanSelect : FormSelectBase
	{
		public delegate string Event_ButtonNewClick(string IsID_, int IsC1_, bool NoSelect_);
		/// <summary>新規：メイン画面が対象を選ぶ画面を出して作り、その番号を返す（空なら作らなかった）</summary>
		public new event Event_ButtonNewClick ButtonNewClick;

		private int type;
		private bool isEnable;

		public FormZaisanSelect(DataManager D_, string IsID_, int IsC1_, bool IsEnable_, bool IsCheck_, int IsIndex_) : base(D_, IsID_, IsIndex_)
		{
			this.type = IsC1_;
			this.isEnable = IsEnable_;
			this.Text = "対象の選択";
			// Example: IsC1_ 2 gives the filter "C1=2". C2 serves as both order and key, and C116
			// and C117 supply the name and location columns.
			SetList("SELECT1", "C1=" + IsC1_.ToString(), "C2", "C2", "C2", "№", "C116", "名称", "C117", "所在");
		}

		/// <summary>選んだ対象の番号（対象が無いときは "-99"）</summary>
		public string IsNo { get; set; }

		protected override void ListReDraw(int index_)
		{
			base.ListReDraw(index_);
			gridList.Enabled = isEnable;
			// 対象が無くても選択（財産リストへ）は押せる
			buttonOK.Enabled = true;
		}

		protected override void SelectRow()
		{
			// Both the disabled case and an empty list close with OK and "-99", so the caller must
			// treat "-99" as "no row chosen".
			if (!isEnable || ListRows.Length == 0)
			{
				IsNo = "-99";
				this.DialogResult = DialogResult.OK;
				this.Close();
				return;
			}
			base.SelectRow();
		}

		protected override void SetSelectValue(DataRow row_)
		{
			base.SetSelectValue(row_);
			// GetInt's result is turned back into text, so a row whose C2 is 3 gives IsNo "3".
			IsNo = GetInt(row_, "C2").ToString();
		}

		protected override void NewRow()
		{
			// With no handler attached, New does nothing and the dialog stays open.
			if (ButtonNewClick == null) return;
			// 新規は新しい対象を作る（NoSelect_ false：メイン画面が選ぶ財産の作業表を作る。true は一の宅地選択が作業表を作ってから呼ぶとき）
			string no = ButtonNewClick(IsID, type, false);
			// A null or empty number means nothing was created: the list is redrawn at the current
			// index and the dialog stays open.
			if (string.IsNullOrEmpty(no))
			{
				ListReDraw(IsIndex);
				return;
			}
			IsNo = no;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
