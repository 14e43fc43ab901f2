/*
 * Asks for confirmation in print preview when a print-setting change turns on printing of masked
 * characters for a report that needs a caution. Returns true to redraw in every other case, and
 * false to close the preview.
 */
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 親画面の基本クラスのうち、印刷プレビューから呼ばれる処理
	/// </summary>
	public partial class FormMainBase
	{
		/// <summary>
		/// 印刷プレビューで印字設定を変えたときの注意。注意を出す帳票（MessageShowCautionJyoken）で、
		/// 印字設定を変えて（isInjiSettingChange_）伏せた文字を印刷する設定（GetMynumberMaskIsPrint）になったときだけ確かめる。
		/// 続けるなら true（プレビューを描き直す）、やめるなら false（プレビューを閉じる）
		/// </summary>
		public bool MessageShowCautionPrintPreview(string id_, string tyohyoN_, int rowIndex_, bool isPrint_, bool isInjiSettingChange_)
		{
			// Any one of these skips the question: no setting change, a report without the caution
			// condition, or masked printing off.
			if (!isInjiSettingChange_ || !this.MessageShowCautionJyoken(id_, tyohyoN_, true) || !this.GetMynumberMaskIsPrint(id_))
			{
				return true;
			}
			return MessageBox.Show(this,
				string.Format("「{0}」に伏せた文字を印刷する設定にしました。このまま表示しますか。", tyohyoN_),
				"印刷プレビュー", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK;
		}
	}
}
