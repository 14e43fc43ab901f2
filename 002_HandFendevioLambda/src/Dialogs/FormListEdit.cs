/*
 * A dialog that edits a field's drop-down choices as pairs of display text and internal value.
 * ListData copies a two-column array in and out of the items list. Every edit changes items and
 * then rebuilds the list box through ListRedraw. The resulting selection change refreshes the text
 * box and button states through ItemSelected. When the list starts with a blank header row, index
 * 0 is excluded from editing, deleting and moving. Deletion can also be vetoed by the
 * DataManager's listDeleteClickAfter callback.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.MahoujinCommon2;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 項目の編集。項目のプルダウンの選択肢（[i,0] 表示、[i,1] 内部値）を追加・変更・削除・並べ替えする。
	/// 見出しの空白行（ListManager.HasHeadEmpty）は動かさない。
	/// </summary>
	public class FormListEdit : Form
	{
		private DataManager dataManager;
		private string fieldName;
		private string listName;
		/// <summary>
		/// This is computed once in the constructor from the field and list names, so it does not
		/// follow later changes.
		/// </summary>
		private bool hasHeadEmpty;
		/// <summary>編集中の選択肢（表示、内部値）</summary>
		private List<string[]> items = new List<string[]>();

		private ListBox listBoxItems = new ListBox();
		private TextBox textBoxItem = new TextBox();
		private Button buttonAdd = new Button();
		private Button buttonChange = new Button();
		private Button buttonDelete = new Button();
		private Button buttonUp = new Button();
		private Button buttonDown = new Button();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();

		public FormListEdit(DataManager dataManager_, string fieldName_) : this(dataManager_, fieldName_, string.Empty)
		{
		}

		public FormListEdit(DataManager dataManager_, string fieldName_, string listName_)
		{
			this.dataManager = dataManager_;
			this.fieldName = fieldName_;
			this.listName = listName_ ?? string.Empty;
			this.hasHeadEmpty = ListManager.HasHeadEmpty(fieldName_, this.listName);
			// By default deleting and sorting are allowed and no item is protected. Callers change
			// these before showing the dialog.
			this.CanDelete = true;
			this.CanSort = true;
			this.NotDeleteItems = new List<string>();

			this.Text = "項目の編集";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(400, 340);
			this.textBoxItem.SetBounds(12, 12, 280, 23);
			this.listBoxItems.SetBounds(12, 44, 280, 250);
			this.listBoxItems.SelectedIndexChanged += (s, e) => this.ItemSelected();
			// The lambdas pass SelectedIndex, which is -1 when nothing is selected, and the
			// methods reject that through IsEditable.
			SetButton(this.buttonAdd, "追加", 11, (s, e) => this.AddItem(this.textBoxItem.Text));
			SetButton(this.buttonChange, "変更", 43, (s, e) => this.ChangeItem(this.listBoxItems.SelectedIndex, this.textBoxItem.Text));
			SetButton(this.buttonDelete, "削除", 75, (s, e) => this.DeleteItem(this.listBoxItems.SelectedIndex));
			SetButton(this.buttonUp, "上へ", 123, (s, e) => this.MoveItem(this.listBoxItems.SelectedIndex, -1));
			SetButton(this.buttonDown, "下へ", 155, (s, e) => this.MoveItem(this.listBoxItems.SelectedIndex, 1));
			this.buttonOK.Text = "OK";
			this.buttonOK.SetBounds(204, 304, 88, 26);
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.SetBounds(300, 304, 88, 26);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.Controls.AddRange(new Control[] { this.textBoxItem, this.listBoxItems, this.buttonAdd, this.buttonChange, this.buttonDelete,
				this.buttonUp, this.buttonDown, this.buttonOK, this.buttonCancel });
		}

		private void SetButton(Button button_, string text_, int top_, EventHandler click_)
		{
			button_.Text = text_;
			button_.SetBounds(300, top_, 88, 26);
			button_.Click += click_;
		}

		/// <summary>読み取り専用（変えられない）</summary>
		public bool IsReadOnly { get; set; }
		/// <summary>選択肢を削除できるか</summary>
		public bool CanDelete { get; set; }
		/// <summary>選択肢を並べ替えられるか</summary>
		public bool CanSort { get; set; }
		/// <summary>削除できない選択肢（表示の文字）</summary>
		public List<string> NotDeleteItems { get; set; }
		/// <summary>メッセージ</summary>
		public MessageManager MessageMan { get; set; }

		/// <summary>選択肢（[i,0] 表示、[i,1] 内部値）</summary>
		public string[,] ListData
		{
			get
			{
				string[,] list = new string[this.items.Count, 2];
				for (int i = 0; i < this.items.Count; i++)
				{
					list[i, 0] = this.items[i][0];
					list[i, 1] = this.items[i][1];
				}
				return list;
			}
			set
			{
				this.items.Clear();
				if (value != null)
				{
					// Only columns 0 and 1 are copied. Each row becomes its own array, so edits
					// never reach the caller's array.
					for (int i = 0; i < value.GetLength(0); i++) this.items.Add(new string[] { value[i, 0], value[i, 1] });
				}
				// Passing -1 leaves nothing selected after the reload.
				this.ListRedraw(-1);
			}
		}

		/// <summary>最初の編集できる選択肢の位置（見出しの空白行は除く）</summary>
		private int FirstIndex
		{
			// With a header and five items, editing starts at index 1. An empty list starts at 0
			// even when a header is expected.
			get { return (this.hasHeadEmpty && this.items.Count > 0) ? 1 : 0; }
		}

		private bool IsEditable(int index_)
		{
			// Read-only blocks every edit, and index -1 from no selection fails the range check.
			return !this.IsReadOnly && index_ >= this.FirstIndex && index_ < this.items.Count;
		}

		/// <summary>選択肢を末尾に加える（内部値は表示と同じ）</summary>
		public bool AddItem(string text_)
		{
			// Duplicates are checked by exact display text. The added item is selected after the
			// redraw.
			if (this.IsReadOnly || string.IsNullOrEmpty(text_) || this.items.Exists(i => i[0] == text_)) return false;
			this.items.Add(new string[] { text_, text_ });
			this.ListRedraw(this.items.Count - 1);
			return true;
		}

		/// <summary>選択肢の表示を変える。内部値が表示と同じだった選択肢は内部値も変える</summary>
		public bool ChangeItem(int index_, string text_)
		{
			// Protected items, matched by display text, cannot be renamed either.
			if (!this.IsEditable(index_) || string.IsNullOrEmpty(text_) || this.NotDeleteItems.Contains(this.items[index_][0])) return false;
			string[] item = this.items[index_];
			// For example, {A, A} renamed to B becomes {B, B}, while {A, 01} becomes {B, 01}.
			if (item[1] == item[0]) item[1] = text_;
			item[0] = text_;
			this.ListRedraw(index_);
			return true;
		}

		/// <summary>選択肢を消す（削除できない選択肢と、製品が断った選択肢は消さない）</summary>
		public bool DeleteItem(int index_)
		{
			if (!this.CanDelete || !this.IsEditable(index_) || this.NotDeleteItems.Contains(this.items[index_][0])) return false;
			// The callback receives the DataManager, the field name and the display text. If it
			// returns false, the item stays.
			if (this.dataManager != null && this.dataManager.listDeleteClickAfter != null
				&& !this.dataManager.listDeleteClickAfter(this.dataManager, this.fieldName, this.items[index_][0])) return false;
			this.items.RemoveAt(index_);
			// The item that took its place is selected, or the new last item. If no items are
			// left, the index is -1 and nothing is selected.
			this.ListRedraw(Math.Min(index_, this.items.Count - 1));
			return true;
		}

		/// <summary>選択肢を上（-1）・下（1）に動かす</summary>
		public bool MoveItem(int index_, int direction_)
		{
			int to = index_ + direction_;
			// Both the item and its target must be editable, so nothing moves into the header row
			// or past either end. With a header, index 1 cannot move up to 0.
			if (!this.CanSort || !this.IsEditable(index_) || !this.IsEditable(to)) return false;
			string[] item = this.items[index_];
			this.items.RemoveAt(index_);
			// Because the target is one step away, removing first and then inserting at to swaps
			// the two neighbours in either direction.
			this.items.Insert(to, item);
			this.ListRedraw(to);
			return true;
		}

		private void ListRedraw(int selected_)
		{
			this.listBoxItems.BeginUpdate();
			this.listBoxItems.Items.Clear();
			foreach (string[] item in this.items) this.listBoxItems.Items.Add(item[0]);
			this.listBoxItems.EndUpdate();
			// Setting SelectedIndex raises SelectedIndexChanged, which runs ItemSelected and
			// refreshes the buttons for the new selection.
			if (selected_ >= 0 && selected_ < this.items.Count) this.listBoxItems.SelectedIndex = selected_;
		}

		private void ItemSelected()
		{
			int index = this.listBoxItems.SelectedIndex;
			// With no selection, the text box keeps its text so it can be used for the next add.
			if (index >= 0) this.textBoxItem.Text = this.items[index][0];
			bool editable = this.IsEditable(index);
			// Protected items can still be moved; only rename and delete are blocked for them.
			bool fixedItem = index >= 0 && this.NotDeleteItems.Contains(this.items[index][0]);
			this.buttonAdd.Enabled = !this.IsReadOnly;
			this.buttonChange.Enabled = editable && !fixedItem;
			this.buttonDelete.Enabled = editable && !fixedItem && this.CanDelete;
			// Up also needs the item above to be editable, so it stays disabled for the row just
			// under the header.
			this.buttonUp.Enabled = editable && this.CanSort && this.IsEditable(index - 1);
			this.buttonDown.Enabled = editable && this.CanSort && this.IsEditable(index + 1);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// This sets the button states before the user sees them. With nothing selected,
			// Change, Delete and the move buttons start disabled.
			this.ItemSelected();
		}
	}
}
