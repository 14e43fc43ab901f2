/*
 * Looks up dock panes of an UltraDockManager by fixed key and returns null when the manager is
 * null. The schema-check area lookup reuses GetSchemaCheckPane from the other part of this partial
 * class and returns the control hosted in that pane.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 親画面のドッキングペインのうち、帳票メニューのペインと、スキーマチェック結果の領域
	/// </summary>
	public static partial class UtilityDockMan
	{
		/// <summary>帳票メニューのペインのキー</summary>
		public const string TYOHYO_TREE_PANE_KEY = "TyohyoTree";

		/// <summary>帳票メニューのペイン（無ければ null）</summary>
		public static DockableControlPane GetTyohyoTreePane(UltraDockManager dockManager_)
		{
			return dockManager_ == null ? null : dockManager_.ControlPanes[TYOHYO_TREE_PANE_KEY];
		}

		/// <summary>スキーマチェック結果のペインが占める領域（大きさを変えると配置し直す。無ければ null）</summary>
		public static Control GetSchemaCheckDockAreaPane(UltraDockManager dockManager_)
		{
			DockableControlPane pane = GetSchemaCheckPane(dockManager_);
			return pane == null ? null : pane.Control;
		}
	}
}
