using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.MahoujinCommon2 {
	/// <summary>
	/// ID で登録したメッセージを表示し、押されたボタンの ID を返す
	/// </summary>
	public class MessageManager : Component {
		private List<MessageSetting> messageSettings = new List<MessageSetting>();
		private List<MessageButton> messageButtons = new List<MessageButton>();

		public List<MessageSetting> MessageSettings {
			get { return messageSettings; }
		}

		public List<MessageButton> MessageButtons {
			get { return messageButtons; }
		}

		/// <summary>
		/// true なら詳細（MessageDetail）も表示する
		/// </summary>
		public bool IsDetailMessageDisp { get; set; }

		public string MessageShow(string ID_, params string[] Argument_) {
			return MessageShow(ID_, Argument_, null);
		}

		public string MessageShow(string ID_, string[] Argument_, IWin32Window owner_) {
			MessageSetting setting = messageSettings.Find(s => s.ID == ID_);
			if (setting == null) {
				throw new ArgumentException("メッセージ " + ID_ + " が登録されていません");
			}
			string main = Format(setting.MessageMain, Argument_);
			string detail = Format(setting.MessageDetail, Argument_);
			return Show(setting, main, IsDetailMessageDisp ? detail : string.Empty, owner_);
		}

		/// <summary>
		/// 登録の無いメッセージを OK ボタンだけで出す（詳細は常に表示）
		/// </summary>
		public static void SimpleMessageShow(string title_, string messageMain_, string messageDetail_ = "", string ID_ = "", MessageIconType iconType_ = MessageIconType.Information) {
			MessageSetting setting = new MessageSetting();
			setting.ID = ID_;
			setting.Title = title_;
			setting.IconType = iconType_;
			setting.AcceptButton = "OK";
			setting.CancelButton = "OK";
			new MessageManager().Show(setting, messageMain_, messageDetail_, null);
		}

		private string Show(MessageSetting setting_, string main_, string detail_, IWin32Window owner_) {
			using (Form f = MakeForm(setting_, main_, detail_)) {
				f.ShowDialog(owner_);
				return (f.Tag as string) ?? setting_.CancelButton;
			}
		}

		/// <summary>
		/// 引数を埋め込む。書式が合わないときは元の文字列のまま
		/// </summary>
		private static string Format(string text_, string[] args_) {
			if (string.IsNullOrEmpty(text_) || args_ == null || args_.Length == 0) return text_ ?? string.Empty;
			try {
				return string.Format(text_, args_);
			} catch (FormatException) {
				return text_;
			}
		}

		private Form MakeForm(MessageSetting setting_, string main_, string detail_) {
			Form f = new Form();
			f.Text = setting_.Title;
			f.FormBorderStyle = FormBorderStyle.FixedDialog;
			f.StartPosition = FormStartPosition.CenterParent;
			f.MinimizeBox = false;
			f.MaximizeBox = false;
			f.ShowInTaskbar = false;
			f.ClientSize = new Size(420, string.IsNullOrEmpty(detail_) ? 140 : 260);

			Label label = new Label();
			label.Text = main_;
			label.SetBounds(12, 12, 396, 80);
			f.Controls.Add(label);
			if (!string.IsNullOrEmpty(detail_)) {
				TextBox detail = new TextBox();
				detail.Multiline = true;
				detail.ReadOnly = true;
				detail.ScrollBars = ScrollBars.Vertical;
				detail.Text = detail_;
				detail.SetBounds(12, 96, 396, 116);
				f.Controls.Add(detail);
			}

			List<string> ids = (setting_.Button != null && setting_.Button.Count > 0) ? setting_.Button : new List<string> { "OK" };
			int x = f.ClientSize.Width - 12 - ids.Count * 96;
			foreach (string id in ids) {
				MessageButton def = messageButtons.Find(b => b.ID == id);
				Button button = new Button();
				button.Text = (def != null) ? def.Text : id;
				button.SetBounds(x, f.ClientSize.Height - 36, 88, 26);
				string result = id;
				button.Click += (s, e) => { f.Tag = result; f.Close(); };
				f.Controls.Add(button);
				if (id == setting_.AcceptButton) f.AcceptButton = button;
				x += 96;
			}
			return f;
		}
	}
}
