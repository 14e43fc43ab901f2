/*
 * Base for row-editing screens that are checked only when the user leaves. The constructors add
 * C1, C2 and C3 to NoPasteField so pasted rows keep their identifying values. The IsEnable*
 * properties let the main screen enable its row buttons from the active row, the read-only flag
 * and the paste state.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 画面を離れるときだけ検証する、明細の行を編集する画面（財産リストなど）の基本クラス。メイン画面は画面を替える・
	/// 閉じる前に入力を確定し、IsNeedCheck_Deactivate が true（誤りあり）なら留まる。
	/// </summary>
	public class FormMDIBaseSozokNeedCheck1 : FormMDIBaseSozok1
	{
		public FormMDIBaseSozokNeedCheck1()
		{
			SetNoPasteField();
		}

		public FormMDIBaseSozokNeedCheck1(DataManager D_) : base(D_)
		{
			SetNoPasteField();
		}

		/// <summary>行の貼付けは財産の番号（C1、ほかの表がつながるキー）・種類（C2）・順番（C3）を上書きしない</summary>
		private void SetNoPasteField()
		{
			NoPasteField.AddRange(new string[] { "C1", "C2", "C3" });
		}

		/// <summary>明細の行をコピーできる（カーソルのある行がある）</summary>
		public bool IsEnableCopyButton
		{
			get { return GetActiveRow() != null; }
		}

		/// <summary>明細の行を消せる（カーソルのある行があり、読み取り専用でない）</summary>
		public bool IsEnableDeleteButton
		{
			get { return GetActiveRow() != null && !this.D.IsReadOnly; }
		}

		/// <summary>覚えた行を明細の行に貼り付けられる</summary>
		public bool IsEnablePasteButton
		{
			get
			{
				RowEditState state = new RowEditState();
				// A fresh RowEditState is filled by ChangeRowEditState_IsPaste, and only its
				// IsPaste is used.
				ChangeRowEditState_IsPaste(ref state);
				return state.IsPaste;
			}
		}

		/// <summary>画面を離れるときの検証。true なら誤りがあり画面に留まる</summary>
		public virtual bool IsNeedCheck_Deactivate()
		{
			return !FormValidating();
		}
	}
}
