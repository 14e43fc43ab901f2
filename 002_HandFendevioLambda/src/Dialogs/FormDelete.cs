/*
 * A FormSearch variant whose OK button deletes the selected data files. ExecuteSelected asks for
 * confirmation with No as the default. It then deletes each file independently and reports the
 * failures through ErrorListShow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// データの削除。選んだ案件データのファイルを消す
	/// </summary>
	public class FormDelete : FormSearch
	{
		public FormDelete()
		{
			this.Text = "削除";
			this.buttonOK.Text = "削除";
		}

		/// <summary>
		/// 選んだデータを消す。消せなかったファイルとその理由を返す
		/// </summary>
		public Dictionary<string, string> DeleteDatas(List<string> datas_)
		{
			Dictionary<string, string> errors = new Dictionary<string, string>();
			foreach (string data in datas_)
			{
				try
				{
					File.Delete(data);
				}
				catch (Exception ex)
				{
					// One failure does not stop the rest. Paths are the keys, so a path listed
					// twice keeps only its last message.
					errors[data] = ex.Message;
				}
			}
			return errors;
		}

		protected override bool ExecuteSelected()
		{
			List<string> datas = this.SelectDatas;
			if (MessageBox.Show(this, "選択した " + datas.Count.ToString() + " 件のデータを削除します。よろしいですか？", this.Text,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return false;
			Dictionary<string, string> errors = this.DeleteDatas(datas);
			ErrorListShow(this, this.Text, "削除できなかったデータがあります。", errors);
			// Returns true once the user has confirmed, whether or not every file was deleted.
			return true;
		}
	}
}
