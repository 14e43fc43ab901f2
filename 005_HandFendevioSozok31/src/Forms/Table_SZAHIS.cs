/*
 * Shows four labelled numeric lines for one property's decedent share: numerator, denominator,
 * value and share-based value. Each line has a 16-unit label beside a 16-unit right-aligned cell.
 * Setting IsC1 copies C171, C172, C118, C173 and C173's attribute from that SZAIRI1 row into the
 * screen items SZAIRI_T_1_1_5, 6, 9 and 7, then redraws. Closing without OK assigns IsC1 to
 * itself, which copies the stored values back over whatever was typed.
 */
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 財産リスト-被相続人の持分の画面。財産の被相続人の持分（分子・分母）を画面の項目 SZAIRI_T_1_1_5・6 に入れると、
	/// 持分に応じた価額（SZAIRI_T_1_1_7 ＝ 価額 SZAIRI_T_1_1_9 × 持分。CalculateSZAIRI.Calculate_HISOZOK）を計算する
	/// </summary>
	public class Table_SZAHIS : FormMDIBaseSozokSubTable
	{
		private Row row1 = new Row();

		public Table_SZAHIS(DataManager D) : base(D, string.Empty)
		{
			laTextBox laTextBox1 = new laTextBox();
			laTextBox1.Name = "laTextBox1";
			row1.Name = "row1";
			row1.Controls.Add(laTextBox1);
			string[,] items = { { "持分（分子）", "SZAIRI_T_1_1_5" }, { "持分（分母）", "SZAIRI_T_1_1_6" }, { "価額", "SZAIRI_T_1_1_9" }, { "持分に応じた価額", "SZAIRI_T_1_1_7" } };
			for (int line = 0; line < items.GetLength(0); line++)
			{
				row1.FixedCells.Add(new FixedCell { Location = new Point(0, line), Size = new Size(16, 1), Text = items[line, 0] });
				Cell cell = new Cell { FieldName = items[line, 1], Control = "laTextBox1", Location = new Point(16, line), Size = new Size(16, 1),
					ValueType = Lambda.Controls.ValueType.数値, Alignment = ContentAlignment.MiddleRight,
					Attribute = line == 2 ? FieldAttribute.計算 : (line == 3 ? FieldAttribute.上書計算 : FieldAttribute.入力) };
				// Enter・Tab は次の段の項目へ（入れない価額は行が飛ばす）
				if (line > 0) { row1.Cells[line - 1].MoveNext = cell.FieldName; cell.MovePrev = row1.Cells[line - 1].FieldName; }
				row1.Cells.Add(cell);
			}
			ControlsManager cm = ControlsManager.GetInstance();
			row1.Location = new Point(3, 3);
			row1.Size = new Size((int)(32 * cm.AdjustmentWidth) + 1, (int)(4 * cm.AdjustmentHeight) + 1);
			this.panel1.Controls.Add(row1);
			// The window is at least 300 wide and leaves 50 below the row.
			this.ClientSize = new Size(System.Math.Max(row1.Right + 3, 300), row1.Bottom + 50);
			base.D = D;
		}

		private int camelC1;

		/// <summary>
		/// 被相続人の持分を入力する財産のキー（財産リストの C1）。入れると、その財産の持分（分子 C171・分母 C172）、
		/// 価額（C118）、持分に応じた価額（C173 と上書きの属性）を画面の項目 SZAIRI_T_1_1_5・6・9・7 に写す
		/// （OK で CalculateDefaultToTable.HISOZOK_POST が SZAIRI_T_1_1_1 の財産に書き戻す。キャンセルは財産の値を写し直す）
		/// </summary>
		public int IsC1
		{
			get { return camelC1; }
			set
			{
				camelC1 = value;
				System.Data.DataRow[] rows = (D.T as DB).SZAIRI1.Select("C1=" + value.ToString());
				// A key of 0, or a key with no SZAIRI1 row, is still stored, but the screen items
				// keep their old values.
				if (value == 0 || rows.Length == 0) return;
				DB.SZAIRI1Row row = rows[0] as DB.SZAIRI1Row;
				D["SZAIRI_T_1_1_1"].SS = value.ToString();
				D["SZAIRI_T_1_1_5"].SS = row.C171;
				D["SZAIRI_T_1_1_6"].SS = row.C172;
				D["SZAIRI_T_1_1_9"].SS = row.C118;
				D["SZAIRI_T_1_1_7"].A = (FieldAttribute)row.A_C173;
				D["SZAIRI_T_1_1_7"].SS = row.C173;
				ReDraw();
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (this.DialogResult != DialogResult.OK) IsC1 = IsC1;
			base.OnFormClosed(e);
		}
	}
}
