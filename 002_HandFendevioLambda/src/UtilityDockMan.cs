using Infragistics.Win.UltraWinDock;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 親画面のドッキングペイン（帳票メニュー、スキーマチェック結果）の操作
	/// </summary>
	public static class UtilityDockMan
	{
		/// <summary>スキーマチェック結果のペインのキー</summary>
		public const string SCHEMA_CHECK_PANE_KEY = "SchemaCheck";

		/// <summary>スキーマチェック結果のペイン（無ければ null）</summary>
		public static DockableControlPane GetSchemaCheckPane(UltraDockManager dockManager_)
		{
			return dockManager_ == null ? null : dockManager_.ControlPanes[SCHEMA_CHECK_PANE_KEY];
		}

		/// <summary>
		/// スキーマチェック結果のペインを開く（isOpen_ = true）、または閉じる。ペインが無ければ何もしない。
		/// </summary>
		public static void SchemaCheckPaneForceOpenClose(UltraDockManager dockManager_, bool isOpen_)
		{
			DockableControlPane pane = GetSchemaCheckPane(dockManager_);
			if (pane != null) pane.Closed = !isOpen_;
		}
	}
}
