/*
 * Sets the status item of each checked case file to the value chosen in a drop-down that sits in
 * the search dialog's option panel. On OK, ExecuteSelected runs StatusChange on the checked files
 * and then reports any failures.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// ステータス変更。選んだ案件データの状態（項目 X_STATUS）を書き換える
	/// </summary>
	public class FormStatusEdit : FormSearch
	{
		private Label labelStatus = new Label();
		private ComboBox comboBoxStatus = new ComboBox();

		public FormStatusEdit()
		{
			this.Text = "ステータス変更";
			this.buttonOK.Text = "変更";
			this.labelStatus.Text = "ステータス";
			this.labelStatus.SetBounds(0, 10, 80, 20);
			this.comboBoxStatus.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxStatus.SetBounds(84, 6, 200, 23);
			foreach (DataStatusType status in Enum.GetValues(typeof(DataStatusType))) this.comboBoxStatus.Items.Add(status);
			this.comboBoxStatus.SelectedItem = DataStatusType.データ入力中;
			this.panelOption.Controls.Add(this.labelStatus);
			this.panelOption.Controls.Add(this.comboBoxStatus);
		}

		/// <summary>変更後のステータス</summary>
		public DataStatusType Status
		{
			get { return (DataStatusType)this.comboBoxStatus.SelectedItem; }
			set { this.comboBoxStatus.SelectedItem = value; }
		}

		/// <summary>
		/// 選んだデータのステータスを書き換えて保存する。変えられなかったファイルとその理由を返す
		/// </summary>
		public Dictionary<string, string> StatusChange(List<string> datas_)
		{
			Dictionary<string, string> errors = new Dictionary<string, string>();
			foreach (string data in datas_)
			{
				try
				{
					// Stores the enum member's name as text. No main_ is passed, so no
					// recalculation runs and the file's other data is saved as it was loaded.
					SetItems(data, new Dictionary<string, string> { { "X_STATUS", this.Status.ToString() } });
				}
				catch (Exception ex)
				{
					// A failing file does not stop the rest; if a path appears twice, the later
					// message for it is kept.
					errors[data] = ex.Message;
				}
			}
			return errors;
		}

		protected override bool ExecuteSelected()
		{
			Dictionary<string, string> errors = this.StatusChange(this.SelectDatas);
			ErrorListShow(this, this.Text, "ステータスを変更できなかったデータがあります。", errors);
			// Returns true even after failures, so the dialog closes once the errors have been
			// shown.
			return true;
		}
	}
}
