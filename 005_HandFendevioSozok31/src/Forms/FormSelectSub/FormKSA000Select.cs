/*
 * Shows the KSA000 type and item code list from the name master in a read-only grid where only one
 * row can be selected, and returns the picked code. OnLoad fetches the list for LIST_FIELD. If
 * IsC500 was set before the form is shown, OnLoad also moves the current cell to the matching row.
 * OK, Enter or a double-click on a data row all go to Decide, which writes IsC500 and closes with
 * OK. GetCodeName reads the same list on its own to turn a code back into its name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelectSub
{
	/// <summary>
	/// 種類・細目のコード一覧（贈与税 KSA000）。コードと名前の組は名称マスタ（ListManager）の、財産の明細のコード欄
	/// KSA010_D_2_C500 のリスト（[i,0] 種類・細目、[i,1] コード）で、その欄の「項目の編集」で直せる。
	/// 一覧から選んで OK（またはダブルクリック）で IsC500 にそのコードを入れて閉じる。IsC500 を入れて開くとその行を選んでおく
	/// </summary>
	public class FormKSA000Select : FormMDIBaseSozokSubForm
	{
		/// <summary>一覧を持つ名称マスタの項目</summary>
		public const string LIST_FIELD = "KSA010_D_2_C500";

		private DataGridView gridCode = new DataGridView();
		/// <summary>
		/// Starts empty so GetLength(0) works before loading. Its row order matches the grid rows,
		/// which lets Decide index it by the grid's row index.
		/// </summary>
		private string[,] list = new string[0, 2];

		public FormKSA000Select(DataManager D_) : base(D_)
		{
			this.Name = "FormKSA000Select";
			this.Text = "種類・細目のコード一覧";
			gridCode.Dock = DockStyle.Fill;
			gridCode.ReadOnly = true;
			gridCode.AllowUserToAddRows = false;
			gridCode.AllowUserToDeleteRows = false;
			gridCode.RowHeadersVisible = false;
			gridCode.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			gridCode.MultiSelect = false;
			gridCode.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Code", HeaderText = "コード", Width = 70 });
			gridCode.Columns.Add(new DataGridViewTextBoxColumn() { Name = "CodeName", HeaderText = "種類・細目", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
			// A header double-click arrives with RowIndex -1, so only data rows decide.
			gridCode.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Decide(); };
			FlowLayoutPanel buttons = new FlowLayoutPanel() { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
			Button buttonCancel = new Button() { Text = "キャンセル", Width = 90, DialogResult = DialogResult.Cancel };
			Button buttonOK = new Button() { Text = "OK", Width = 90 };
			buttonOK.Click += (s, e) => Decide();
			buttons.Controls.Add(buttonCancel);
			buttons.Controls.Add(buttonOK);
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.ClientSize = new Size(420, 360);
			this.Controls.Add(gridCode);
			this.Controls.Add(buttons);
		}

		/// <summary>選んだ（開くときは選んでおく）種類・細目のコード。0 は未選択</summary>
		public int IsC500 { get; set; }

		/// <summary>コードの種類・細目の名前。一覧に無いコードは空文字</summary>
		public static string GetCodeName(int c500_)
		{
			string[,] codes = ListManager.GetList(null, LIST_FIELD, string.Empty);
			for (int i = 0; i < codes.GetLength(0); i++)
			{
				// Codes are compared as strings, so code 12 matches only an entry whose code text
				// is exactly "12".
				if (codes[i, 1] == c500_.ToString()) return codes[i, 0];
			}
			return string.Empty;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			list = ListManager.GetList(D, LIST_FIELD, string.Empty);
			gridCode.Rows.Clear();
			for (int i = 0; i < list.GetLength(0); i++)
			{
				int index = gridCode.Rows.Add(list[i, 1], list[i, 0]);
				// Uses the same string comparison. With IsC500 = 0 nothing is preselected and the
				// grid keeps its default current row.
				if (IsC500 != 0 && list[i, 1] == IsC500.ToString()) gridCode.CurrentCell = gridCode.Rows[index].Cells[0];
			}
		}

		/// <summary>選んだ行のコードを IsC500 に入れて閉じる（コードが数でない行は選べない）</summary>
		private void Decide()
		{
			int code;
			// Returns without closing when no row is current, when the code text is not an
			// integer, or when it parses to 0, since 0 means unselected for IsC500.
			if (gridCode.CurrentRow == null || !int.TryParse(list[gridCode.CurrentRow.Index, 1], out code) || code == 0) return;
			IsC500 = code;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
