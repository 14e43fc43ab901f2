/*
 * Base for screens that must pass validation before the user leaves them. IsNeedCheck returns true
 * when FormValidating fails. The deactivate variant uses the same check unless a subclass
 * overrides it. OnDeactivate flags that a check is pending.
 */
using System;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 離れる前に入力の検証が要る画面の基本クラス。メイン画面は画面を替える・閉じる前に
	/// IsNeedCheck（離れるとき IsNeedCheck_Deactivate）を呼び、true（誤りあり）なら留まる。
	/// 明細の行の編集もメイン画面のメニューから受ける（FormMain.RowEdit は表組の画面を FormMDIBaseSozok1 として扱う）。
	/// </summary>
	public class FormMDIBaseSozokNeedCheck : FormMDIBaseSozok1
	{
		/// <summary>画面が非アクティブになり、検証がまだ済んでいない</summary>
		public bool deactiveCheck;

		public FormMDIBaseSozokNeedCheck()
		{
		}

		public FormMDIBaseSozokNeedCheck(DataManager D_) : base(D_)
		{
		}

		/// <summary>1 なら画面を開き直す（判定で表示する項目が変わった）</summary>
		public int IsHanteiFlg { get; set; }

		/// <summary>画面を替える・閉じる前の検証。true なら誤りがあり画面に留まる</summary>
		public virtual bool IsNeedCheck()
		{
			return !FormValidating();
		}

		/// <summary>画面が非アクティブになるときの検証。true なら誤りがあり画面に留まる</summary>
		public virtual bool IsNeedCheck_Deactivate()
		{
			return IsNeedCheck();
		}

		protected override void OnDeactivate(EventArgs e)
		{
			// The flag is set before the base handler runs, so Deactivate handlers already see it.
			deactiveCheck = true;
			base.OnDeactivate(e);
		}
	}
}
