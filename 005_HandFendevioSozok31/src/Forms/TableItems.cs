/*
 * Reads the item definitions from the embedded XML once and filters them by form key. It then
 * builds one Row with a label and a cell for each item, stacked one line apart. Every cell uses
 * one of two shared editors, chosen by the item type, and Enter and Tab links chain the cells from
 * top to bottom. AddTo places the row on a new item tab when table tabs already exist, and
 * otherwise on the given panel with the tab control hidden.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 帳票の画面の項目（表の行でない DataManager の項目）を1段に1項目、見出しとセルで並べた行（Row）を作って画面に置く。
	/// 帳票ごとの項目はプログラムの FormItems.xml（帳票キー・項目名・計算か入力か・値の種類・説明）。
	/// 見出しは説明（無ければ項目名）。計算の項目は表示だけで、ほかはセルの入力として書く（計算が走る）。
	/// </summary>
	public static class TableItems
	{
		/// <summary>
		/// Loaded on the first call to Items and then shared by every form for the rest of the
		/// process.
		/// </summary>
		private static DataTable items;

		/// <summary>帳票キー formId_ の項目（FormItems.xml の行、並びの順）</summary>
		public static List<DataRow> Items(string formId_)
		{
			if (items == null)
			{
				DataSet ds = new DataSet();
				ds.ReadXml(typeof(TableItems).Assembly.GetManifestResourceStream("Hand.Fendevio.Sozok31.FormItems.xml"));
				items = ds.Tables["Item"];
			}
			List<DataRow> list = new List<DataRow>();
			foreach (DataRow item in items.Rows)
			{
				// IDs must match exactly. An unknown key gives an empty list.
				if ((string)item["ID"] == formId_) list.Add(item);
			}
			return list;
		}

		/// <summary>帳票キー formId_ の項目の行を、表があれば表のタブに足した自分のタブに、無ければ panel_ 全体に置く</summary>
		public static void AddTo(string formId_, TabControl tab_, ScrollableControl panel_)
		{
			Row row = MakeRow(formId_);
			if (row == null) return;
			// When table tabs exist, panel_ is replaced by the new item tab, so the row goes on
			// that tab and not on the panel that was passed in.
			if (tab_.TabPages.Count > 0) tab_.TabPages.Add((TabPage)(panel_ = new TabPage("項目")));
			else tab_.Visible = false;
			panel_.AutoScroll = true;
			panel_.Controls.Add(row);
		}

		/// <summary>帳票キー formId_ の項目の行（項目の無い帳票は null）</summary>
		private static Row MakeRow(string formId_)
		{
			Row row = new Row();
			laTextBox text = new laTextBox();
			// Each row has one text box and one combo box, and the cells refer to them by Name
			// rather than owning editors of their own.
			laComboBox combo = new laComboBox();
			text.Name = "laTextBoxItem";
			combo.Name = "laComboBoxItem";
			row.Controls.Add(text);
			row.Controls.Add(combo);
			foreach (DataRow item in Items(formId_))
			{
				int y = row.Cells.Count;
				bool isNumber = (string)item["TYPE"] == "数値", isList = (string)item["TYPE"] == "リスト";
				FixedCell label = new FixedCell();
				label.Location = new Point(0, y);
				label.Size = new Size(36, 1);
				label.Text = item["CAPTION"].ToString().Length > 0 ? item["CAPTION"].ToString() : (string)item["NAME"];
				row.FixedCells.Add(label);
				Cell cell = new Cell();
				cell.FieldName = (string)item["NAME"];
				cell.Location = new Point(36, y);
				cell.Size = new Size(24, 1);
				cell.Attribute = (string)item["KIND"] == "計算" ? FieldAttribute.計算 : FieldAttribute.入力;
				cell.ControlType = isList ? CellControl.ComboBox : CellControl.TextBox;
				cell.Control = isList ? combo.Name : text.Name;
				cell.ValueType = isNumber ? Lambda.Controls.ValueType.数値 : Lambda.Controls.ValueType.文字列;
				cell.Alignment = isNumber ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
				// Enter・Tab は次の段の項目へ（入れない計算の項目は行が飛ばす）
				if (y > 0) { row.Cells[y - 1].MoveNext = cell.FieldName; cell.MovePrev = row.Cells[y - 1].FieldName; }
				row.Cells.Add(cell);
			}
			// A key with no items returns null, so AddTo adds no tab and leaves the tab control
			// visible.
			if (row.Cells.Count == 0) return null;
			row.Location = new Point(3, 3);
			row.Size = row.GetRowSize() + new Size(1, 1);
			return row;
		}
	}
}
