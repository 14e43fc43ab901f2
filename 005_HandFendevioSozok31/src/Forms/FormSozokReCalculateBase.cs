/*
 * Base for the tabbed inheritance-tax entry forms. On top of FormDataSelectBase it adds only a
 * settable, overridable number for the selected tab.
 */
namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 相続税の入力画面（相続人・評価明細・贈与税などタブのある画面）の共通の基本クラス。
	/// 選んでいるタブの番号を持ち、メイン画面がメニューとヘルプのページをそのタブに合わせる
	/// </summary>
	public class FormSozokReCalculateBase : FormDataSelectBase
	{
		public FormSozokReCalculateBase()
		{
		}

		public FormSozokReCalculateBase(DataManager D_) : base(D_)
		{
		}

		/// <summary>選んでいるタブの番号（タブのある画面がタブを替えたときに覚える。メイン画面がメニューを合わせる）</summary>
		public virtual int IsSelectTab { get; set; }
	}
}
