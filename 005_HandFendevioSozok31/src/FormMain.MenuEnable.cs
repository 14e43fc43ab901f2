// ---------------------------------------------------------------------------
// フォーム
// ---------------------------------------------------------------------------
using System.Windows.Forms;

using Hand;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;


namespace Hand.Fendevio.Sozok31 {
    public partial class FormMain : Hand.Fendevio.Lambda.FormMainBase {
        // ---------------------------------------------------------------------------
        /// <summary>
        /// メニューコントロールを初期化する
        /// </summary>
        /// -------------------------------------------------------------------------------
        public void MenuEnableControl(int Type_) {
            // Looks up the three context-menu entries by key once, before the switch, so every
            // case works on the same three references. The `as` cast yields null if a key is
            // absent or names an item that is not a ToolStripMenuItem. The first statement in a
            // case that touches that variable would then throw NullReferenceException, so these
            // keys must stay in step with the item names on contextMenuStrip1.
            ToolStripMenuItem imMItem01 = this.contextMenuStrip1.Items["Toolデータ処理"] as ToolStripMenuItem;
            // imMItem02's children are addressed through the MenuStrip_ members rather than
            // literal positions, so those members must resolve to children that actually exist
            // under this item.
            ToolStripMenuItem imMItem02 = this.contextMenuStrip1.Items["Toolデータ選択"] as ToolStripMenuItem;
            // imMItem03 is handled as a single entry and none of its children are touched. It is
            // the only control that every case from -2 to 15 writes: it is disabled in -2, -1 and
            // 1 and enabled in all other cases.
            ToolStripMenuItem imMItem03 = this.contextMenuStrip1.Items["財産リスト"] as ToolStripMenuItem;
            // Type_ selects a screen state, and each case assigns fixed Enabled, Caption and Text
            // values rather than toggling them, so repeating a call with the same Type_ and the
            // same IsReadOnly re-applies the same values. Cases differ in which controls they
            // write, and any control a case leaves out keeps the value from the previous call. A
            // value outside -2..15 matches no case, changes nothing and goes straight to the
            // tooltip call below.
            switch( Type_ ) {
            // -2 disables every control this method knows about, including imMItem03, but writes
            // no Caption or Text. Labels set by an earlier call therefore survive this state until
            // a later case rewrites them.
            case -2:
                // システム初期化後
                // ツールボタン
                Toolbars.Tools["Mデータ処理"].SharedProps.Enabled = false;
                // Each toolbar tool is written as a pair whose keys differ only in the leading T
                // or M, and both members always get the same value. A change to one key in any
                // case should be mirrored in its partner, or the two will show different states.
                Toolbars.Tools["Tデータ受入"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ受入"].SharedProps.Enabled = false;
                Toolbars.Tools["Tテキスト出力"].SharedProps.Enabled = false;
                Toolbars.Tools["Mテキスト出力"].SharedProps.Enabled = false;
                // The children of imMItem01 carry their own Enabled flags apart from the parent,
                // so they are written explicitly here rather than relying on the disabled parent
                // to hide them.
                imMItem01.Enabled = false;
                // imMItem01's children are addressed by position. As the Text assignments in later
                // cases show, index 0 pairs with the データ受入 tools and index 1 with the テキスト出力
                // tools. Reordering that dropdown would swap which entry each case enables, and a
                // dropdown with fewer than two children would throw ArgumentOutOfRangeException.
                imMItem01.DropDownItems[ 0 ].Enabled = false;
                imMItem01.DropDownItems[ 1 ].Enabled = false;
                // Mデータ選択 and the 最初, 前へ, 次へ and 最後 pairs are only ever set to false in this
                // method; nothing here enables them. Cases 2, 7, 9, 11, 12, 14 and 15 do not write
                // them at all, so in those states they keep the previous call's value.
                Toolbars.Tools["Mデータ選択"].SharedProps.Enabled = false;
                Toolbars.Tools["T最初"].SharedProps.Enabled = false;
                Toolbars.Tools["M最初"].SharedProps.Enabled = false;
                Toolbars.Tools["T前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T最後"].SharedProps.Enabled = false;
                Toolbars.Tools["M最後"].SharedProps.Enabled = false;
                // The データ一覧 pair is the one list-related control that some cases turn on. It is
                // enabled in cases 2, 7, 9, 12, 14 and 15, always together with imMItem02 and its
                // 一覧 child.
                Toolbars.Tools["Tデータ一覧"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ一覧"].SharedProps.Enabled = false;
                // Disabling imMItem02 still leaves each child written one by one below, so the
                // child flags are already false when a later case enables the parent and writes
                // only 一覧.
                imMItem02.Enabled = false;
                // The five MenuStrip_ children mirror the toolbar pairs above that share their
                // word: 最初, 前へ, 次へ, 最後 and 一覧.
                imMItem02.DropDownItems[ MenuStrip_最初 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_前へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_次へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最後 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_一覧 ].Enabled = false;
                // With imMItem03 also off, every context-menu entry this method handles ends
                // disabled in this state.
                imMItem03.Enabled = false;
                break;
            // -1 writes the same Enabled values as -2 but also restores the default captions on
            // the two toolbar pairs. It does not reset imMItem01's dropdown Text. An entry
            // relabelled by case 5, 7 or similar keeps that text while it is disabled, until a
            // case that writes Text runs.
            case -1:
                // データ処理
                Toolbars.Tools["Mデータ処理"].SharedProps.Enabled = false;
                ( Toolbars.Tools["Tデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                ( Toolbars.Tools["Mデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                // Both import tools are forced off here whatever IsReadOnly is; the read-only
                // check is only made in the cases that can enable them.
                Toolbars.Tools["Tデータ受入"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ受入"].SharedProps.Enabled = false;
                ( Toolbars.Tools["Tテキスト出力"].SharedProps ).Caption = "テキスト出力(&X)";
                ( Toolbars.Tools["Mテキスト出力"].SharedProps ).Caption = "テキスト出力(&X)";
                Toolbars.Tools["Tテキスト出力"].SharedProps.Enabled = false;
                Toolbars.Tools["Mテキスト出力"].SharedProps.Enabled = false;
                // Only the Enabled flags of the two dropdown entries are written in this case;
                // their Text is left as it was.
                imMItem01.Enabled = false;
                imMItem01.DropDownItems[ 0 ].Enabled = false;
                imMItem01.DropDownItems[ 1 ].Enabled = false;
                Toolbars.Tools["Mデータ選択"].SharedProps.Enabled = false;
                Toolbars.Tools["T最初"].SharedProps.Enabled = false;
                Toolbars.Tools["M最初"].SharedProps.Enabled = false;
                Toolbars.Tools["T前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T最後"].SharedProps.Enabled = false;
                Toolbars.Tools["M最後"].SharedProps.Enabled = false;
                Toolbars.Tools["Tデータ一覧"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ一覧"].SharedProps.Enabled = false;
                imMItem02.Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最初 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_前へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_次へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最後 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_一覧 ].Enabled = false;
                // This false is the only line in which -1 differs from case 0.
                imMItem03.Enabled = false;
                break;
            // Case 0 matches -1 line for line except that imMItem03 is enabled. The default
            // captions are restored and all data and navigation tools are off, so the context menu
            // offers only that one entry.
            case 0:
                // Load_メイン後
                // データ処理
                Toolbars.Tools["Mデータ処理"].SharedProps.Enabled = false;
                ( Toolbars.Tools["Tデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                ( Toolbars.Tools["Mデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                Toolbars.Tools["Tデータ受入"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ受入"].SharedProps.Enabled = false;
                ( Toolbars.Tools["Tテキスト出力"].SharedProps ).Caption = "テキスト出力(&X)";
                ( Toolbars.Tools["Mテキスト出力"].SharedProps ).Caption = "テキスト出力(&X)";
                Toolbars.Tools["Tテキスト出力"].SharedProps.Enabled = false;
                Toolbars.Tools["Mテキスト出力"].SharedProps.Enabled = false;
                imMItem01.Enabled = false;
                imMItem01.DropDownItems[ 0 ].Enabled = false;
                imMItem01.DropDownItems[ 1 ].Enabled = false;
                Toolbars.Tools["Mデータ選択"].SharedProps.Enabled = false;
                Toolbars.Tools["T最初"].SharedProps.Enabled = false;
                Toolbars.Tools["M最初"].SharedProps.Enabled = false;
                Toolbars.Tools["T前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T最後"].SharedProps.Enabled = false;
                Toolbars.Tools["M最後"].SharedProps.Enabled = false;
                Toolbars.Tools["Tデータ一覧"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ一覧"].SharedProps.Enabled = false;
                imMItem02.Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最初 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_前へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_次へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最後 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_一覧 ].Enabled = false;
                // This is the single enabled entry in state 0.
                imMItem03.Enabled = true;
                break;
            // Case 1 is the first case to consult _dataManager.IsReadOnly. Unlike -2, -1, 0 and 2,
            // it does not write Mデータ処理, so that tool keeps whatever the previous call set. Those
            // four cases are the only ones that write it, and they always set it to false.
            case 1:
                // 相続明細起動後
                // データ処理
                ( Toolbars.Tools["Tデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                ( Toolbars.Tools["Mデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                // The import pair is enabled exactly when the data manager is not read-only: with
                // IsReadOnly true the value is !true, that is false. The property is read at call
                // time, so a later change to IsReadOnly is reflected only when this method runs
                // again.
                Toolbars.Tools["Tデータ受入"].SharedProps.Enabled = !_dataManager.IsReadOnly;
                Toolbars.Tools["Mデータ受入"].SharedProps.Enabled = !_dataManager.IsReadOnly;
                ( Toolbars.Tools["Tテキスト出力"].SharedProps ).Caption = "テキスト出力(&X)";
                ( Toolbars.Tools["Mテキスト出力"].SharedProps ).Caption = "テキスト出力(&X)";
                Toolbars.Tools["Tテキスト出力"].SharedProps.Enabled = false;
                Toolbars.Tools["Mテキスト出力"].SharedProps.Enabled = false;
                // The parent is enabled unconditionally. With IsReadOnly true the submenu still
                // opens, but both children are disabled: index 0 gets !true = false and index 1 is
                // hard-coded to false.
                imMItem01.Enabled = true;
                // The dropdown Text is set to the same string as the toolbar caption for the
                // matching slot, so the context menu and the toolbars show one label. Each case
                // that changes a caption repeats that string here.
                imMItem01.DropDownItems[ 0 ].Text = "データ受入(&T)";
                imMItem01.DropDownItems[ 0 ].Enabled = !_dataManager.IsReadOnly;
                imMItem01.DropDownItems[ 1 ].Text = "テキスト出力(&X)";
                imMItem01.DropDownItems[ 1 ].Enabled = false;
                // Navigation and list controls are all written as false in case 1, so no selection
                // or list entry is usable in this state.
                Toolbars.Tools["Mデータ選択"].SharedProps.Enabled = false;
                Toolbars.Tools["T最初"].SharedProps.Enabled = false;
                Toolbars.Tools["M最初"].SharedProps.Enabled = false;
                Toolbars.Tools["T前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T最後"].SharedProps.Enabled = false;
                Toolbars.Tools["M最後"].SharedProps.Enabled = false;
                Toolbars.Tools["Tデータ一覧"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ一覧"].SharedProps.Enabled = false;
                imMItem02.Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最初 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_前へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_次へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最後 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_一覧 ].Enabled = false;
                imMItem03.Enabled = false;
                break;
            // Case 2 opens only the list: both データ一覧 tools, imMItem02 and its 一覧 child are
            // enabled. The 最初, 前へ, 次へ and 最後 tools and children are not written and come from the
            // previous call; after -2, for example, they stay disabled while the list entry is
            // usable.
            case 2:
                // 相続集計起動後
                // データ処理
                Toolbars.Tools["Mデータ処理"].SharedProps.Enabled = false;
                ( Toolbars.Tools["Tデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                ( Toolbars.Tools["Mデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                // Import and text output are both forced off here whatever IsReadOnly is.
                Toolbars.Tools["Tデータ受入"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ受入"].SharedProps.Enabled = false;
                ( Toolbars.Tools["Tテキスト出力"].SharedProps ).Caption = "テキスト出力(&X)";
                ( Toolbars.Tools["Mテキスト出力"].SharedProps ).Caption = "テキスト出力(&X)";
                Toolbars.Tools["Tテキスト出力"].SharedProps.Enabled = false;
                Toolbars.Tools["Mテキスト出力"].SharedProps.Enabled = false;
                // Unlike case 1, the parent imMItem01 is disabled here, yet its children's Text is
                // still reset to the default labels.
                imMItem01.Enabled = false;
                imMItem01.DropDownItems[ 0 ].Text = "データ受入(&T)";
                imMItem01.DropDownItems[ 0 ].Enabled = false;
                imMItem01.DropDownItems[ 1 ].Text = "テキスト出力(&X)";
                imMItem01.DropDownItems[ 1 ].Enabled = false;
                // Here the list pair is enabled unconditionally; the list entries are never gated
                // on IsReadOnly in any case.
                Toolbars.Tools["Tデータ一覧"].SharedProps.Enabled = true;
                Toolbars.Tools["Mデータ一覧"].SharedProps.Enabled = true;
                // Enabling imMItem02 while writing only its 一覧 child leaves the other four
                // children at whatever Enabled value they last had.
                imMItem02.Enabled = true;
                imMItem02.DropDownItems[ MenuStrip_一覧 ].Enabled = true;
                imMItem03.Enabled = true;
                break;
            // Case 3 is identical to case 1 except that imMItem03 is enabled here.
            case 3:
                // 相続遺言起動後
                // データ処理
                ( Toolbars.Tools["Tデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                ( Toolbars.Tools["Mデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                // The same read-only gate as case 1: with IsReadOnly false both import tools
                // become enabled.
                Toolbars.Tools["Tデータ受入"].SharedProps.Enabled = !_dataManager.IsReadOnly;
                Toolbars.Tools["Mデータ受入"].SharedProps.Enabled = !_dataManager.IsReadOnly;
                ( Toolbars.Tools["Tテキスト出力"].SharedProps ).Caption = "テキスト出力(&X)";
                ( Toolbars.Tools["Mテキスト出力"].SharedProps ).Caption = "テキスト出力(&X)";
                Toolbars.Tools["Tテキスト出力"].SharedProps.Enabled = false;
                Toolbars.Tools["Mテキスト出力"].SharedProps.Enabled = false;
                imMItem01.Enabled = true;
                imMItem01.DropDownItems[ 0 ].Text = "データ受入(&T)";
                imMItem01.DropDownItems[ 0 ].Enabled = !_dataManager.IsReadOnly;
                imMItem01.DropDownItems[ 1 ].Text = "テキスト出力(&X)";
                imMItem01.DropDownItems[ 1 ].Enabled = false;
                Toolbars.Tools["Mデータ選択"].SharedProps.Enabled = false;
                Toolbars.Tools["T最初"].SharedProps.Enabled = false;
                Toolbars.Tools["M最初"].SharedProps.Enabled = false;
                Toolbars.Tools["T前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T最後"].SharedProps.Enabled = false;
                Toolbars.Tools["M最後"].SharedProps.Enabled = false;
                Toolbars.Tools["Tデータ一覧"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ一覧"].SharedProps.Enabled = false;
                imMItem02.Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最初 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_前へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_次へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最後 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_一覧 ].Enabled = false;
                imMItem03.Enabled = true;
                break;
            // Case 4 differs from case 3 only in the text output pair and dropdown index 1. Those
            // are enabled unconditionally, not gated by IsReadOnly, while import stays gated.
            case 4:
                // 納税猶予起動後
                // データ処理
                ( Toolbars.Tools["Tデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                ( Toolbars.Tools["Mデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                Toolbars.Tools["Tデータ受入"].SharedProps.Enabled = !_dataManager.IsReadOnly;
                Toolbars.Tools["Mデータ受入"].SharedProps.Enabled = !_dataManager.IsReadOnly;
                ( Toolbars.Tools["Tテキスト出力"].SharedProps ).Caption = "テキスト出力(&X)";
                ( Toolbars.Tools["Mテキスト出力"].SharedProps ).Caption = "テキスト出力(&X)";
                // Hard-coded true, so text output is available even when the data manager is
                // read-only.
                Toolbars.Tools["Tテキスト出力"].SharedProps.Enabled = true;
                Toolbars.Tools["Mテキスト出力"].SharedProps.Enabled = true;
                imMItem01.Enabled = true;
                imMItem01.DropDownItems[ 0 ].Text = "データ受入(&T)";
                imMItem01.DropDownItems[ 0 ].Enabled = !_dataManager.IsReadOnly;
                imMItem01.DropDownItems[ 1 ].Text = "テキスト出力(&X)";
                // Dropdown index 1 follows the toolbar output pair: enabled regardless of
                // IsReadOnly.
                imMItem01.DropDownItems[ 1 ].Enabled = true;
                Toolbars.Tools["Mデータ選択"].SharedProps.Enabled = false;
                Toolbars.Tools["T最初"].SharedProps.Enabled = false;
                Toolbars.Tools["M最初"].SharedProps.Enabled = false;
                Toolbars.Tools["T前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T最後"].SharedProps.Enabled = false;
                Toolbars.Tools["M最後"].SharedProps.Enabled = false;
                Toolbars.Tools["Tデータ一覧"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ一覧"].SharedProps.Enabled = false;
                imMItem02.Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最初 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_前へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_次へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最後 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_一覧 ].Enabled = false;
                imMItem03.Enabled = true;
                break;
            // Case 5 relabels the text output slot as 相続税の総額 and enables it regardless of
            // IsReadOnly, while import is off. The tool keys stay the same across cases; only the
            // visible caption changes. In this method a tool is therefore identified by its key,
            // not by the label the user sees.
            case 5:
                // 相続税の総額
                // データ処理
                ( Toolbars.Tools["Tデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                ( Toolbars.Tools["Mデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                Toolbars.Tools["Tデータ受入"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ受入"].SharedProps.Enabled = false;
                ( Toolbars.Tools["Tテキスト出力"].SharedProps ).Caption = "相続税の総額(&X)";
                ( Toolbars.Tools["Mテキスト出力"].SharedProps ).Caption = "相続税の総額(&X)";
                // Unconditional true, as in case 4.
                Toolbars.Tools["Tテキスト出力"].SharedProps.Enabled = true;
                Toolbars.Tools["Mテキスト出力"].SharedProps.Enabled = true;
                imMItem01.Enabled = true;
                imMItem01.DropDownItems[ 0 ].Text = "データ受入(&T)";
                imMItem01.DropDownItems[ 0 ].Enabled = false;
                // The dropdown label is changed in step with the toolbar caption set above, so all
                // three show 相続税の総額.
                imMItem01.DropDownItems[ 1 ].Text = "相続税の総額(&X)";
                imMItem01.DropDownItems[ 1 ].Enabled = true;
                Toolbars.Tools["Mデータ選択"].SharedProps.Enabled = false;
                Toolbars.Tools["T最初"].SharedProps.Enabled = false;
                Toolbars.Tools["M最初"].SharedProps.Enabled = false;
                Toolbars.Tools["T前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T最後"].SharedProps.Enabled = false;
                Toolbars.Tools["M最後"].SharedProps.Enabled = false;
                Toolbars.Tools["Tデータ一覧"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ一覧"].SharedProps.Enabled = false;
                imMItem02.Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最初 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_前へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_次へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最後 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_一覧 ].Enabled = false;
                imMItem03.Enabled = true;
                break;
            // Case 6 labels the output slot 認定承継会社 and gates it on !IsReadOnly, unlike case 5's
            // hard-coded true. Import is off and the list is closed.
            case 6:
                // 認定承継会社
                // データ処理
                ( Toolbars.Tools["Tデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                ( Toolbars.Tools["Mデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                Toolbars.Tools["Tデータ受入"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ受入"].SharedProps.Enabled = false;
                ( Toolbars.Tools["Tテキスト出力"].SharedProps ).Caption = "認定承継会社(&X)";
                ( Toolbars.Tools["Mテキスト出力"].SharedProps ).Caption = "認定承継会社(&X)";
                // With IsReadOnly false this evaluates to true and the 認定承継会社 tools are usable;
                // with IsReadOnly true both are disabled.
                Toolbars.Tools["Tテキスト出力"].SharedProps.Enabled = !_dataManager.IsReadOnly;
                Toolbars.Tools["Mテキスト出力"].SharedProps.Enabled = !_dataManager.IsReadOnly;
                imMItem01.Enabled = true;
                imMItem01.DropDownItems[ 0 ].Text = "データ受入(&T)";
                imMItem01.DropDownItems[ 0 ].Enabled = false;
                imMItem01.DropDownItems[ 1 ].Text = "認定承継会社(&X)";
                // Dropdown index 1 uses the same gate as the toolbar pair, so the three entries
                // agree.
                imMItem01.DropDownItems[ 1 ].Enabled = !_dataManager.IsReadOnly;
                Toolbars.Tools["Mデータ選択"].SharedProps.Enabled = false;
                Toolbars.Tools["T最初"].SharedProps.Enabled = false;
                Toolbars.Tools["M最初"].SharedProps.Enabled = false;
                Toolbars.Tools["T前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T最後"].SharedProps.Enabled = false;
                Toolbars.Tools["M最後"].SharedProps.Enabled = false;
                Toolbars.Tools["Tデータ一覧"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ一覧"].SharedProps.Enabled = false;
                imMItem02.Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最初 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_前へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_次へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最後 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_一覧 ].Enabled = false;
                imMItem03.Enabled = true;
                break;
            // Case 7 relabels the import slot as 一の宅地選択 and gates it on IsReadOnly. Like case 2 it
            // also opens the list entries, and it leaves the navigation tools and Mデータ選択
            // unwritten.
            case 7:
                // 相続申告書起動後
                // データ処理
                ( Toolbars.Tools["Tデータ受入"].SharedProps ).Caption = "一の宅地選択(&T)";
                ( Toolbars.Tools["Mデータ受入"].SharedProps ).Caption = "一の宅地選択(&T)";
                // The gate follows the same rule as the default-labelled import in cases 1 and 3;
                // only the caption differs.
                Toolbars.Tools["Tデータ受入"].SharedProps.Enabled = !_dataManager.IsReadOnly;
                Toolbars.Tools["Mデータ受入"].SharedProps.Enabled = !_dataManager.IsReadOnly;
                ( Toolbars.Tools["Tテキスト出力"].SharedProps ).Caption = "テキスト出力(&X)";
                ( Toolbars.Tools["Mテキスト出力"].SharedProps ).Caption = "テキスト出力(&X)";
                Toolbars.Tools["Tテキスト出力"].SharedProps.Enabled = false;
                Toolbars.Tools["Mテキスト出力"].SharedProps.Enabled = false;
                imMItem01.Enabled = true;
                // The first dropdown entry takes the same relabelled text. Later cases that write
                // Text restore データ受入(&T), but -2, -1, 0 and 11 do not.
                imMItem01.DropDownItems[ 0 ].Text = "一の宅地選択(&T)";
                imMItem01.DropDownItems[ 0 ].Enabled = !_dataManager.IsReadOnly;
                imMItem01.DropDownItems[ 1 ].Text = "テキスト出力(&X)";
                imMItem01.DropDownItems[ 1 ].Enabled = false;
                // The list entries are opened here alongside the relabelled import slot.
                Toolbars.Tools["Tデータ一覧"].SharedProps.Enabled = true;
                Toolbars.Tools["Mデータ一覧"].SharedProps.Enabled = true;
                imMItem02.Enabled = true;
                imMItem02.DropDownItems[ MenuStrip_一覧 ].Enabled = true;
                imMItem03.Enabled = true;
                break;
            // Case 8 is case 3 with the import caption 特例農地選択: same read-only gate, output off,
            // list closed, imMItem03 on.
            case 8:
                // 相続特例起動後
                // データ処理
                ( Toolbars.Tools["Tデータ受入"].SharedProps ).Caption = "特例農地選択(&T)";
                ( Toolbars.Tools["Mデータ受入"].SharedProps ).Caption = "特例農地選択(&T)";
                Toolbars.Tools["Tデータ受入"].SharedProps.Enabled = !_dataManager.IsReadOnly;
                Toolbars.Tools["Mデータ受入"].SharedProps.Enabled = !_dataManager.IsReadOnly;
                ( Toolbars.Tools["Tテキスト出力"].SharedProps ).Caption = "テキスト出力(&X)";
                ( Toolbars.Tools["Mテキスト出力"].SharedProps ).Caption = "テキスト出力(&X)";
                Toolbars.Tools["Tテキスト出力"].SharedProps.Enabled = false;
                Toolbars.Tools["Mテキスト出力"].SharedProps.Enabled = false;
                imMItem01.Enabled = true;
                // The dropdown label matches the toolbar caption 特例農地選択.
                imMItem01.DropDownItems[ 0 ].Text = "特例農地選択(&T)";
                imMItem01.DropDownItems[ 0 ].Enabled = !_dataManager.IsReadOnly;
                imMItem01.DropDownItems[ 1 ].Text = "テキスト出力(&X)";
                imMItem01.DropDownItems[ 1 ].Enabled = false;
                Toolbars.Tools["Mデータ選択"].SharedProps.Enabled = false;
                Toolbars.Tools["T最初"].SharedProps.Enabled = false;
                Toolbars.Tools["M最初"].SharedProps.Enabled = false;
                Toolbars.Tools["T前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T最後"].SharedProps.Enabled = false;
                Toolbars.Tools["M最後"].SharedProps.Enabled = false;
                Toolbars.Tools["Tデータ一覧"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ一覧"].SharedProps.Enabled = false;
                imMItem02.Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最初 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_前へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_次へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最後 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_一覧 ].Enabled = false;
                imMItem03.Enabled = true;
                break;
            // Case 9 labels the output slot （C1）判定 and enables it unconditionally. Import is off
            // and the list is open, as in case 2, with navigation left unwritten.
            case 9:
                // 相続Ｃ１起動後
                // データ処理
                ( Toolbars.Tools["Tデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                ( Toolbars.Tools["Mデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                Toolbars.Tools["Tデータ受入"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ受入"].SharedProps.Enabled = false;
                ( Toolbars.Tools["Tテキスト出力"].SharedProps ).Caption = "（C1）判定(&X)";
                ( Toolbars.Tools["Mテキスト出力"].SharedProps ).Caption = "（C1）判定(&X)";
                // Not gated on IsReadOnly, so the （C1）判定 entry is available in read-only mode too.
                Toolbars.Tools["Tテキスト出力"].SharedProps.Enabled = true;
                Toolbars.Tools["Mテキスト出力"].SharedProps.Enabled = true;
                imMItem01.Enabled = true;
                imMItem01.DropDownItems[ 0 ].Text = "データ受入(&T)";
                imMItem01.DropDownItems[ 0 ].Enabled = false;
                imMItem01.DropDownItems[ 1 ].Text = "（C1）判定(&X)";
                imMItem01.DropDownItems[ 1 ].Enabled = true;
                // The list is opened as in cases 2, 7, 12, 14 and 15.
                Toolbars.Tools["Tデータ一覧"].SharedProps.Enabled = true;
                Toolbars.Tools["Mデータ一覧"].SharedProps.Enabled = true;
                imMItem02.Enabled = true;
                imMItem02.DropDownItems[ MenuStrip_一覧 ].Enabled = true;
                imMItem03.Enabled = true;
                break;
            // Case 10 shows the 認定承継会社 caption as in case 6 but leaves it disabled whatever
            // IsReadOnly is. Everything else is off except imMItem03, so the label is visible
            // while no data command is usable.
            case 10:
                // 相続申告書
                // データ処理
                ( Toolbars.Tools["Tデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                ( Toolbars.Tools["Mデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                Toolbars.Tools["Tデータ受入"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ受入"].SharedProps.Enabled = false;
                ( Toolbars.Tools["Tテキスト出力"].SharedProps ).Caption = "認定承継会社(&X)";
                ( Toolbars.Tools["Mテキスト出力"].SharedProps ).Caption = "認定承継会社(&X)";
                // Hard-coded false, in contrast with the !IsReadOnly gate of case 6.
                Toolbars.Tools["Tテキスト出力"].SharedProps.Enabled = false;
                Toolbars.Tools["Mテキスト出力"].SharedProps.Enabled = false;
                imMItem01.Enabled = true;
                imMItem01.DropDownItems[ 0 ].Text = "データ受入(&T)";
                imMItem01.DropDownItems[ 0 ].Enabled = false;
                imMItem01.DropDownItems[ 1 ].Text = "認定承継会社(&X)";
                imMItem01.DropDownItems[ 1 ].Enabled = false;
                Toolbars.Tools["Mデータ選択"].SharedProps.Enabled = false;
                Toolbars.Tools["T最初"].SharedProps.Enabled = false;
                Toolbars.Tools["M最初"].SharedProps.Enabled = false;
                Toolbars.Tools["T前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T最後"].SharedProps.Enabled = false;
                Toolbars.Tools["M最後"].SharedProps.Enabled = false;
                Toolbars.Tools["Tデータ一覧"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ一覧"].SharedProps.Enabled = false;
                imMItem02.Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最初 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_前へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_次へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最後 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_一覧 ].Enabled = false;
                imMItem03.Enabled = true;
                break;
            // Case 11 writes only imMItem03. Every other tool, caption and Text keeps what the
            // previous call left. For example, after 7 and then 11, the import tools still read
            // 一の宅地選択 and the list entries stay enabled.
            case 11:
                // 遺贈者等に関する明細書
                imMItem03.Enabled = true;
                break;
            // Case 12 matches case 9 in captions and list entries. The two differ only in the
            // Enabled value of the （C1）判定 output pair and dropdown index 1, which are false here.
            case 12:
                // （C1）判定
                // データ処理
                ( Toolbars.Tools["Tデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                ( Toolbars.Tools["Mデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                Toolbars.Tools["Tデータ受入"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ受入"].SharedProps.Enabled = false;
                ( Toolbars.Tools["Tテキスト出力"].SharedProps ).Caption = "（C1）判定(&X)";
                ( Toolbars.Tools["Mテキスト出力"].SharedProps ).Caption = "（C1）判定(&X)";
                // The output is forced off here, while case 9 forces the same tools on.
                Toolbars.Tools["Tテキスト出力"].SharedProps.Enabled = false;
                Toolbars.Tools["Mテキスト出力"].SharedProps.Enabled = false;
                imMItem01.Enabled = true;
                imMItem01.DropDownItems[ 0 ].Text = "データ受入(&T)";
                imMItem01.DropDownItems[ 0 ].Enabled = false;
                imMItem01.DropDownItems[ 1 ].Text = "（C1）判定(&X)";
                imMItem01.DropDownItems[ 1 ].Enabled = false;
                Toolbars.Tools["Tデータ一覧"].SharedProps.Enabled = true;
                Toolbars.Tools["Mデータ一覧"].SharedProps.Enabled = true;
                imMItem02.Enabled = true;
                imMItem02.DropDownItems[ MenuStrip_一覧 ].Enabled = true;
                imMItem03.Enabled = true;
                break;
            // Case 13 is case 6 with the caption 認定医療法人: import off, output gated on !IsReadOnly,
            // list closed.
            case 13:
                // 認定医療法人
                // データ処理
                ( Toolbars.Tools["Tデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                ( Toolbars.Tools["Mデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                Toolbars.Tools["Tデータ受入"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ受入"].SharedProps.Enabled = false;
                ( Toolbars.Tools["Tテキスト出力"].SharedProps ).Caption = "認定医療法人(&X)";
                ( Toolbars.Tools["Mテキスト出力"].SharedProps ).Caption = "認定医療法人(&X)";
                // For example, with IsReadOnly true both tools are disabled while still showing
                // the 認定医療法人 label.
                Toolbars.Tools["Tテキスト出力"].SharedProps.Enabled = !_dataManager.IsReadOnly;
                Toolbars.Tools["Mテキスト出力"].SharedProps.Enabled = !_dataManager.IsReadOnly;
                imMItem01.Enabled = true;
                imMItem01.DropDownItems[ 0 ].Text = "データ受入(&T)";
                imMItem01.DropDownItems[ 0 ].Enabled = false;
                imMItem01.DropDownItems[ 1 ].Text = "認定医療法人(&X)";
                imMItem01.DropDownItems[ 1 ].Enabled = !_dataManager.IsReadOnly;
                Toolbars.Tools["Mデータ選択"].SharedProps.Enabled = false;
                Toolbars.Tools["T最初"].SharedProps.Enabled = false;
                Toolbars.Tools["M最初"].SharedProps.Enabled = false;
                Toolbars.Tools["T前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M前へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["M次へ"].SharedProps.Enabled = false;
                Toolbars.Tools["T最後"].SharedProps.Enabled = false;
                Toolbars.Tools["M最後"].SharedProps.Enabled = false;
                Toolbars.Tools["Tデータ一覧"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ一覧"].SharedProps.Enabled = false;
                imMItem02.Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最初 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_前へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_次へ ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_最後 ].Enabled = false;
                imMItem02.DropDownItems[ MenuStrip_一覧 ].Enabled = false;
                imMItem03.Enabled = true;
                break;
            // Case 14 combines the gated default import slot of case 3 with the open list of case
            // 2. Output is off and navigation is not written.
            case 14:
                // 特別受贈者
                // データ処理
                ( Toolbars.Tools["Tデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                ( Toolbars.Tools["Mデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                // Import is gated on IsReadOnly, as in cases 1, 3 and 4.
                Toolbars.Tools["Tデータ受入"].SharedProps.Enabled = !_dataManager.IsReadOnly;
                Toolbars.Tools["Mデータ受入"].SharedProps.Enabled = !_dataManager.IsReadOnly;
                ( Toolbars.Tools["Tテキスト出力"].SharedProps ).Caption = "テキスト出力(&X)";
                ( Toolbars.Tools["Mテキスト出力"].SharedProps ).Caption = "テキスト出力(&X)";
                Toolbars.Tools["Tテキスト出力"].SharedProps.Enabled = false;
                Toolbars.Tools["Mテキスト出力"].SharedProps.Enabled = false;
                imMItem01.Enabled = true;
                imMItem01.DropDownItems[ 0 ].Text = "データ受入(&T)";
                imMItem01.DropDownItems[ 0 ].Enabled = !_dataManager.IsReadOnly;
                imMItem01.DropDownItems[ 1 ].Text = "テキスト出力(&X)";
                imMItem01.DropDownItems[ 1 ].Enabled = false;
                // The list is enabled here even when import is disabled by read-only mode.
                Toolbars.Tools["Tデータ一覧"].SharedProps.Enabled = true;
                Toolbars.Tools["Mデータ一覧"].SharedProps.Enabled = true;
                imMItem02.Enabled = true;
                imMItem02.DropDownItems[ MenuStrip_一覧 ].Enabled = true;
                imMItem03.Enabled = true;
                break;
            // Case 15 has no gated entries: both slots are off with default captions, only the
            // list and imMItem03 are enabled, and IsReadOnly is not read. It equals case 12 apart
            // from the output caption and dropdown Text.
            case 15:
                // 特例適用要件等確認コーナー画面
                ( Toolbars.Tools["Tデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                ( Toolbars.Tools["Mデータ受入"].SharedProps ).Caption = "データ受入(&T)";
                // Both data slots are forced off regardless of IsReadOnly.
                Toolbars.Tools["Tデータ受入"].SharedProps.Enabled = false;
                Toolbars.Tools["Mデータ受入"].SharedProps.Enabled = false;
                ( Toolbars.Tools["Tテキスト出力"].SharedProps ).Caption = "テキスト出力(&X)";
                ( Toolbars.Tools["Mテキスト出力"].SharedProps ).Caption = "テキスト出力(&X)";
                Toolbars.Tools["Tテキスト出力"].SharedProps.Enabled = false;
                Toolbars.Tools["Mテキスト出力"].SharedProps.Enabled = false;
                imMItem01.Enabled = true;
                imMItem01.DropDownItems[ 0 ].Text = "データ受入(&T)";
                imMItem01.DropDownItems[ 0 ].Enabled = false;
                imMItem01.DropDownItems[ 1 ].Text = "テキスト出力(&X)";
                imMItem01.DropDownItems[ 1 ].Enabled = false;
                // The list is the only data-related entry left usable in this state.
                Toolbars.Tools["Tデータ一覧"].SharedProps.Enabled = true;
                Toolbars.Tools["Mデータ一覧"].SharedProps.Enabled = true;
                imMItem02.Enabled = true;
                imMItem02.DropDownItems[ MenuStrip_一覧 ].Enabled = true;
                imMItem03.Enabled = true;
                break;
            }
            // CHANGE_ToolTipText runs once after the switch on every path, including values of
            // Type_ that no case matches. It is therefore reached only after all Enabled, Caption
            // and Text writes for the chosen case are complete.
            CHANGE_ToolTipText();
        }
    }
}
