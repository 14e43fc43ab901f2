/*
 * Implements the FormMainBase hooks for this product. Form creation goes through MakeMdiBase and
 * then SettingMdi. A person-specific request that MakeMdiBase cannot satisfy falls back to the
 * ordinary path. Rebuilding the menu first creates the calculation groups when data is open.
 */
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 親画面の基本クラス（FormMainBase）が帳票を出す・帳票メニューを作る・新しいデータの初期値を入れる・バックアップ・リストアをしたときに、
	/// この製品の処理（MakeMdiBase・SettingMdi・MenuItemSet・Make_CalculateGroup・DefaultValueSetProc・SozokMyNumberLog）を呼ぶつなぎ
	/// </summary>
	public partial class FormMain : FormMainBase
	{
		/// <summary>帳票のツール・ツリーのキー（"ID_区分"）の帳票を出す</summary>
		protected override void TyouhyouShow(string key_, string text_)
		{
			// Splitting at the last underscore keeps underscores that are part of the ID. For
			// example, "A_B_1" gives the ID "A_B" and the 区分 "1".
			int index = key_.LastIndexOf('_');
			// An index of -1 means there is no underscore and 0 means the key starts with one;
			// both cases are handed to the base class.
			if (index <= 0)
			{
				base.TyouhyouShow(key_, text_);
				return;
			}
			MakeMdiChild(key_.Substring(0, index), key_.Substring(index + 1), text_);
		}

		/// <summary>帳票の画面を作って表示する（作らなかったときは null）</summary>
		protected override FormMDIBase CreateMdiChild(string id_, string kubun_, string text_)
		{
			string id = id_;
			// MakeMdiBase takes the ID by reference and may change it, so SettingMdi receives the
			// possibly changed id rather than id_.
			FormMDIBase mdi = MakeMdiBase(ref id);
			if (mdi != null)
			{
				SettingMdi(mdi, id, kubun_, text_);
			}
			return mdi;
		}

		/// <summary>人（key1_：相続人・受遺者・受贈者の C2）の決まった帳票の画面（エラーから開くとき）：人を選ぶ画面を出さない</summary>
		protected override FormMDIBase CreateMdiChild(string id_, string kubun_, string text_, int viewidx_, int key1_, int key2_)
		{
			BeforeSubFormShow();
			FormMDIBase mdi = MakeMdiBase(id_, viewidx_, key1_, key2_);
			// When no form is made for this person, the ordinary path is used, and viewidx_, key1_
			// and key2_ are dropped.
			if (mdi == null) return CreateMdiChild(id_, kubun_, text_);
			SettingMdi(mdi, id_, kubun_, text_);
			return mdi;
		}

		/// <summary>帳票メニューをデータに合わせて作り直す（新規作成・読込の後）。再計算の計算群もこのデータに作る</summary>
		protected override void MenuListSet()
		{
			// Calculation groups are built only when data is open; the menu is rebuilt in either
			// case.
			if (_dataManager.IsDataAlive) CalculateMain.Make_CalculateGroup(_dataManager);
			MenuItemInit();
			MenuItemSet();
		}

		/// <summary>バックアップ・リストアしたデータをマイナンバーのログに書く</summary>
		protected override void AfterBackupRestore(FormBackup formBackup_)
		{
			SozokMyNumberLog.WriteBackupRestoreLog(formBackup_);
		}

		/// <summary>新しいデータに、表示する帳票の初期値を入れる</summary>
		protected override void DefaultValueSet(DataTable newMenu_, DataTable oldMenu_)
		{
			if (newMenu_ != null)
			{
				DefaultValueSetProc(_dataManager, newMenu_, oldMenu_, false);
			}
		}
	}
}
