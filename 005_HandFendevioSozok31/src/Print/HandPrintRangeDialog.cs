/*
 * A range dialog in which the caller sets StringItems and RangeItems, shows it, and after OK reads
 * RangeItems. Either property may be set first, because both setters re-apply the check marks over
 * the shorter of the two lengths. OK copies each list item's checked state into a new array the
 * same length as RangeItems; Cancel leaves the last assigned array unchanged.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Print
{
	/// <summary>
	/// 範囲印刷の選択画面：帳票の印刷対象（人・明細）の一覧にチェックを付け、OK で RangeItems に返す
	/// </summary>
	public class HandPrintRangeDialog : Form
	{
		private Label labelLetter = new Label();
		private CheckedListBox listItems = new CheckedListBox();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();
		/// <summary>
		/// The array is empty until assigned, so items listed before any RangeItems are set start
		/// unchecked.
		/// </summary>
		private bool[] rangeItems = new bool[0];

		public HandPrintRangeDialog()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(520, 360);
			labelLetter.SetBounds(12, 10, 496, 22);
			listItems.SetBounds(12, 36, 496, 270);
			listItems.CheckOnClick = true;
			listItems.Font = new Font(FontFamily.GenericMonospace, 9f);
			buttonOK.Text = "OK";
			buttonOK.SetBounds(330, 318, 85, 28);
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Click += new EventHandler(buttonOK_Click);
			buttonCancel.Text = "キャンセル";
			buttonCancel.SetBounds(423, 318, 85, 28);
			buttonCancel.DialogResult = DialogResult.Cancel;
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			Controls.AddRange(new Control[] { labelLetter, listItems, buttonOK, buttonCancel });
		}

		/// <summary>
		/// 帳票の ID
		/// </summary>
		public string ID { get; set; }

		/// <summary>
		/// 画面の表題（帳票名）
		/// </summary>
		public string Title
		{
			get { return Text; }
			set { Text = value; }
		}

		/// <summary>
		/// 一覧の上の案内文
		/// </summary>
		public string Letter
		{
			get { return labelLetter.Text; }
			set { labelLetter.Text = value; }
		}

		/// <summary>
		/// 一覧の各行を印刷するか（StringItems と同じ順）
		/// </summary>
		public bool[] RangeItems
		{
			get { return rangeItems; }
			set
			{
				// The array is cloned so that ticking boxes never writes into the caller's array.
				rangeItems = (bool[])value.Clone();
				for (int i = 0; i < listItems.Items.Count && i < rangeItems.Length; i++)
				{
					listItems.SetItemChecked(i, rangeItems[i]);
				}
			}
		}

		/// <summary>
		/// 一覧に出す文字列（設定した時点の内容を写す）
		/// </summary>
		public ArrayList StringItems
		{
			set
			{
				listItems.Items.Clear();
				// The list is rebuilt from the given items, so StringItems holds no live link to
				// the caller's ArrayList.
				foreach (object item in value)
				{
					listItems.Items.Add(item);
				}
				for (int i = 0; i < listItems.Items.Count && i < rangeItems.Length; i++)
				{
					listItems.SetItemChecked(i, rangeItems[i]);
				}
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// The result length follows the RangeItems array, not the list. Entries beyond the
			// list stay false, and list items beyond the array are dropped.
			bool[] items = new bool[rangeItems.Length];
			for (int i = 0; i < items.Length && i < listItems.Items.Count; i++)
			{
				items[i] = listItems.GetItemChecked(i);
			}
			// The array is replaced only on OK, because this handler runs from the OK button,
			// whose DialogResult then closes the form.
			rangeItems = items;
		}
	}
}
