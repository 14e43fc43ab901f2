/*
 * Edits the two land-use categories C113 and C114 of the SZAIRI1 asset whose C1 equals IsC1.
 * OnLoad finds that asset and fills the label, combo and text box from it. OK writes the values
 * back and sets IsChange only when one of them differs from the stored text, then closes with OK
 * either way. Cancel leaves the row untouched.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelectSub
{
	/// <summary>
	/// 一の宅地等の利用区分（S11F23R）。財産リストの財産 IsC1（SZAIRI1.C1）の利用区分 C113・C114 を変える
	/// （ConvertHenkan が土地の利用区分を CalculateCommon.HanteiRiyokubunName(D, C101, C113, C114) で引く欄）。
	/// OK で値が変わっていれば IsChange。メイン画面はそのとき一の宅地（または財産）を計算し直す。
	/// </summary>
	public class FormS11F23KubunSelect : FormMDIBaseSozokSubForm
	{
		private ComboBox comboKubun1 = new ComboBox();
		private TextBox textKubun2 = new TextBox();
		private Label labelZaisan = new Label();

		public FormS11F23KubunSelect(DataManager D_) : base(D_)
		{
			this.Name = "FormS11F23KubunSelect";
			this.Text = "一の宅地等利用区分";
			this.ClientSize = new Size(360, 140);
			labelZaisan.SetBounds(16, 12, 328, 20);
			Label label1 = new Label() { Text = "利用区分１", Bounds = new Rectangle(16, 42, 80, 20) };
			Label label2 = new Label() { Text = "利用区分２", Bounds = new Rectangle(16, 72, 80, 20) };
			comboKubun1.SetBounds(100, 40, 244, 22);
			// The combo keeps its default editable style, so typed text that is not in this list
			// is also stored in C113.
			comboKubun1.Items.AddRange(new object[] { "自用地", "貸宅地", "貸家建付地", "借地権", "貸付地", "雑種地" });
			textKubun2.SetBounds(100, 70, 244, 22);
			Button buttonOK = new Button() { Text = "OK", Bounds = new Rectangle(180, 104, 80, 26) };
			Button buttonCancel = new Button() { Text = "キャンセル", Bounds = new Rectangle(268, 104, 80, 26), DialogResult = DialogResult.Cancel };
			buttonOK.Click += new EventHandler(buttonOK_Click);
			this.Controls.AddRange(new Control[] { labelZaisan, label1, label2, comboKubun1, textKubun2, buttonOK, buttonCancel });
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
		}

		/// <summary>財産の内部コード（SZAIRI1.C1）</summary>
		public int IsC1 { get; set; }

		/// <summary>OK で利用区分を変えたか</summary>
		public bool IsChange { get; private set; }

		/// <summary>
		/// Scans the table each time it is read. Deleted rows are skipped because reading their
		/// fields throws. Gives null when no live row has C1 equal to IsC1.
		/// </summary>
		private DataRow Zaisan
		{
			get
			{
				foreach (DataRow row in D.DataSet.Tables["SZAIRI1"].Rows)
					if (row.RowState != DataRowState.Deleted && Convert.ToInt32(row["C1"]) == IsC1) return row;
				return null;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			DataRow row = Zaisan;
			// With no matching asset the controls stay empty.
			if (row == null) return;
			// Trim drops the joining space when either part is empty.
			labelZaisan.Text = (row["C101"] + " " + row["C111"]).Trim();
			comboKubun1.Text = Convert.ToString(row["C113"]);
			textKubun2.Text = Convert.ToString(row["C114"]);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			DataRow row = Zaisan;
			// Compares as text through Convert.ToString, so a DBNull field and an empty box count
			// as equal and nothing is written.
			if (row != null && (comboKubun1.Text != Convert.ToString(row["C113"]) || textKubun2.Text != Convert.ToString(row["C114"])))
			{
				row["C113"] = comboKubun1.Text;
				row["C114"] = textKubun2.Text;
				IsChange = true;
			}
			// Closes with OK even when the asset is missing or nothing changed; the caller tells
			// these cases apart by IsChange.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
