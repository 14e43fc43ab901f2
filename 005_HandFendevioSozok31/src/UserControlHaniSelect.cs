/*
 * Marks the items of the list bound to IsUltraGrid by a range of C102 values, setting C1 true
 * inside the range and false outside it. The owner sets IsUltraGrid, calls EventSetting once, and
 * calls IsButton whenever the rows change. IsButton and the button both go through SelectHani.
 * Every walk over the items goes through ForEachRow, which reads the data source's list by
 * property descriptor rather than the grid's rows.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Hand.Fendevio.Sozok31.FormSelect
{
	/// <summary>
	/// 受入範囲の指定（FormUkeireHani）のタブごとの範囲選択。評価№の範囲を入れて「範囲選択」を押すと、
	/// 結び付けた一覧（IsUltraGrid のデータ）のうち評価№（C102）がその範囲の行だけを受け入れる（C1 を true）にする
	/// </summary>
	public class UserControlHaniSelect : UserControl
	{
		private const string sCHECK = "C1";
		private const string sHYOKANO = "C102";

		private Label labelHani = new Label();
		private NumericUpDown numericFrom = new NumericUpDown();
		private Label labelKara = new Label();
		private NumericUpDown numericTo = new NumericUpDown();
		public Button btnSelect = new Button();

		public UserControlHaniSelect()
		{
			labelHani.Text = "評価№";
			labelHani.SetBounds(12, 16, 50, 20);
			numericFrom.SetBounds(64, 13, 70, 22);
			labelKara.Text = "～";
			labelKara.SetBounds(138, 16, 20, 20);
			numericTo.SetBounds(160, 13, 70, 22);
			// NumericUpDown's default Maximum is 100, and assigning a Value above Maximum throws,
			// so the limit is raised to cover any int.
			numericFrom.Maximum = numericTo.Maximum = int.MaxValue;
			btnSelect.Text = "範囲選択";
			btnSelect.SetBounds(240, 12, 90, 24);
			this.Controls.AddRange(new Control[] { labelHani, numericFrom, labelKara, numericTo, btnSelect });
		}

		/// <summary>
		/// 範囲を選ぶ一覧
		/// </summary>
		[DefaultValue(null)]
		public UltraGrid IsUltraGrid { get; set; }

		/// <summary>
		/// 範囲選択のボタンを付ける
		/// </summary>
		public void EventSetting()
		{
			// Removing the handler first keeps a single handler if EventSetting runs twice, so one
			// click runs SelectHani once.
			btnSelect.Click -= new EventHandler(btnSelect_Click);
			btnSelect.Click += new EventHandler(btnSelect_Click);
		}

		/// <summary>
		/// 行の数 rowCount_ に合わせて範囲の入力とボタンを使えるようにし、範囲に評価№の最小～最大を入れる。
		/// 受け入れる行が一つも無かったとき（isChecked_ が false）は全ての行を受け入れる行にする
		/// </summary>
		public void IsButton(int rowCount_, bool isChecked_)
		{
			bool enabled = rowCount_ > 0;
			numericFrom.Enabled = numericTo.Enabled = btnSelect.Enabled = enabled;
			if (!enabled) return;

			int min = int.MaxValue;
			int max = 0;
			ForEachRow(delegate (object item_, PropertyDescriptorCollection props_)
			{
				int no = HyokaNo(item_, props_);
				min = Math.Min(min, no);
				max = Math.Max(max, no);
			});
			// When no item was visited, min is still int.MaxValue, so both boxes fall back to max,
			// which is 0.
			if (min > max) min = max;
			numericFrom.Value = min;
			numericTo.Value = max;
			if (!isChecked_)
			{
				SelectHani(min, max);
			}
		}

		private void btnSelect_Click(object sender, EventArgs e)
		{
			int from = (int)numericFrom.Value;
			int to = (int)numericTo.Value;
			// 逆に入れた範囲も受け付ける
			SelectHani(Math.Min(from, to), Math.Max(from, to));
		}

		/// <summary>
		/// 評価№が from_～to_ の行を受け入れる行に、他の行を受け入れない行にする
		/// </summary>
		private void SelectHani(int from_, int to_)
		{
			ForEachRow(delegate (object item_, PropertyDescriptorCollection props_)
			{
				int no = HyokaNo(item_, props_);
				// Items outside the range get false, so a new range replaces the old selection
				// instead of adding to it; for example, range 3..5 over C102 values 2, 4, 6 gives
				// false, true, false.
				props_[sCHECK].SetValue(item_, from_ <= no && no <= to_);
			});
			if (IsUltraGrid != null) IsUltraGrid.Refresh();
		}

		private static int HyokaNo(object item_, PropertyDescriptorCollection props_)
		{
			object value = props_[sHYOKANO].GetValue(item_);
			// A missing value counts as 0, so that item falls inside any range that contains 0.
			return (value == null || value is DBNull) ? 0 : Convert.ToInt32(value);
		}

		private void ForEachRow(Action<object, PropertyDescriptorCollection> action_)
		{
			if (IsUltraGrid == null || IsUltraGrid.DataSource == null) return;
			IList list = ListBindingHelper.GetList(IsUltraGrid.DataSource) as IList;
			if (list == null) return;
			PropertyDescriptorCollection props = ListBindingHelper.GetListItemProperties(list);
			// Without a list, or without either the C1 or the C102 column, nothing is visited, and
			// callers then change nothing.
			if (props[sCHECK] == null || props[sHYOKANO] == null) return;
			foreach (object item in list)
			{
				action_(item, props);
			}
		}
	}
}
