/*
 * Each button is wired once in the constructor through Add. Add reads the button's own event
 * through a getter when the click happens instead of capturing it, so handlers subscribed after
 * construction still run. The row-dependent enabling is in EnableButtons, which runs at
 * construction and on every IsDataRow change.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 財産リストのタブごとのボタンの並び（共有一括入力・共有・被相続人の持分・預貯金）。
	/// ボタンを押すと onButtonClickBefore、そのボタンのイベント、onButtonClickAfter の順に起こす。
	/// 財産（IsDataRow）が選ばれていないときは、行を選ぶボタン（共有・被相続人の持分）は押せない。
	/// </summary>
	public class ButtonList : UserControl
	{
		private readonly FlowLayoutPanel panel = new FlowLayoutPanel();
		private readonly Button buttonKyoIkkatu = new Button();
		private readonly Button buttonKyoyu = new Button();
		private readonly Button buttonHisozok = new Button();
		private readonly Button buttonKinyu = new Button();
		private DataRow dataRow;

		public event EventHandler onButtonClickBefore;
		public event EventHandler onButtonClickAfter;
		/// <summary>共有財産の一括登録・更新</summary>
		public event EventHandler onKyoIkkatuClick;
		/// <summary>選んだ財産の共有者</summary>
		public event EventHandler onKyoyuClick;
		/// <summary>選んだ財産の被相続人の持分</summary>
		public event EventHandler onHisozokClick;
		/// <summary>預貯金の金融機関</summary>
		public event EventHandler onKinyuClick;

		public ButtonList()
		{
			panel.Dock = DockStyle.Fill;
			// With wrapping off, the buttons stay on one line, and any that do not fit are
			// clipped.
			panel.WrapContents = false;
			Add(buttonKyoIkkatu, "共有一括入力", () => onKyoIkkatuClick);
			Add(buttonKyoyu, "共有", () => onKyoyuClick);
			Add(buttonHisozok, "被相続人の持分", () => onHisozokClick);
			Add(buttonKinyu, "預貯金", () => onKinyuClick);
			Controls.Add(panel);
			// The control starts with no row selected, so the row-dependent buttons begin
			// disabled.
			EnableButtons();
		}

		private void Add(Button button_, string text_, Func<EventHandler> handler_)
		{
			button_.Text = text_;
			button_.AutoSize = true;
			button_.Click += (s, e) =>
			{
				// The before and after hooks, like the button's own event, receive this control as
				// the sender, not the button.
				if (onButtonClickBefore != null) onButtonClickBefore(this, e);
				// The handler is read at click time. Taking the event's value inside Add would
				// freeze the handlers present at construction, which is none.
				EventHandler handler = handler_();
				if (handler != null) handler(this, e);
				if (onButtonClickAfter != null) onButtonClickAfter(this, e);
			};
			panel.Controls.Add(button_);
		}

		/// <summary>案件のデータ</summary>
		public DataManager IsDataManager { get; set; }

		/// <summary>選んでいる財産のキー（選んでいなければ -1）</summary>
		public int IsC1 { get; set; }

		/// <summary>選んでいる財産の行（選んでいなければ null）</summary>
		public DataRow IsDataRow
		{
			get { return dataRow; }
			set { dataRow = value; EnableButtons(); }
		}

		private void EnableButtons()
		{
			// Only the co-owner and decedent-share buttons depend on a row; the bulk-entry and
			// deposit buttons stay enabled.
			buttonKyoyu.Enabled = dataRow != null;
			buttonHisozok.Enabled = dataRow != null;
		}
	}
}
