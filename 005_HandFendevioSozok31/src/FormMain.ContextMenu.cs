/*
 * Builds the form's context menu and routes its clicks to record editing, record navigation and
 * list display on the active MDI child. It also shows the opening dialog that picks a file or a
 * new one, and decides whether a toolbar click must be abandoned. Most menu handlers follow one
 * pattern: require an active child derived from Lambda.FormMDIBase, run IsNeedCheckProc where a
 * pre-check applies, call RowEditorLeaveCell, then pass an edit type to SozokDataListEdit or
 * SozokDataSelectEdit. The flags isTyohyoShowing, isItiranClick and IsDataSelecting are raised
 * around list display and file-level toolbar actions, and the properties here expose them.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;

namespace Hand.Fendevio.Sozok31
{
    public partial class FormMain : Lambda.FormMainBase
    {
        // コンテキストメニューストリップの作成
        private void contextMenuStripSetting()
        {
            // Any exception while building the menu is swallowed, so a failure part way through
            // leaves the entries added before it in place and does not stop form setup.
            try
            {
                ToolStripMenuItem _Item1 = new ToolStripMenuItem();
                _Item1.Name = "Toolデータ処理";
                _Item1.Text = "相続税個別処理(&E)";
                // The handlers below switch on each item's exact Text, access-key marker included,
                // so a caption changed here must also be changed in the matching case or the click
                // will do nothing.
                _Item1.DropDownItems.Add("データ受入(&T)");
                _Item1.DropDownItems.Add("テキスト出力(&X)");
                _Item1.DropDownItemClicked += new ToolStripItemClickedEventHandler(_Item1_DropDownItemClicked);

                // Each group is preceded by its own separator, so three separators and three
                // entries are appended after whatever the strip already holds.
                contextMenuStrip1.Items.Add(new ToolStripSeparator());
                contextMenuStrip1.Items.Add(_Item1);

                ToolStripMenuItem _Item2 = new ToolStripMenuItem();
                _Item2.Name = "Toolデータ選択";
                _Item2.Text = "レコード選択(&S)";
                // The Ctrl key names are only part of the caption text; no ShortcutKeys are
                // assigned to these items here.
                _Item2.DropDownItems.Add("データ一覧(Ctrl+I)");
                _Item2.DropDownItems.Add("最初(Ctrl+K)");
                _Item2.DropDownItems.Add("前へ(Ctrl+L)");
                _Item2.DropDownItems.Add("次へ(Ctrl+M)");
                _Item2.DropDownItems.Add("最後(Ctrl+R)");
                _Item2.DropDownItemClicked += new ToolStripItemClickedEventHandler(_Item2_DropDownItemClicked);

                contextMenuStrip1.Items.Add(new ToolStripSeparator());
                contextMenuStrip1.Items.Add(_Item2);

                // 2017/12/18
                ToolStripMenuItem _Item3 = new ToolStripMenuItem();
                _Item3.Name = "財産リスト";
                _Item3.Text = "財産リスト(&F5)";
                // This entry has no drop-down, so it uses Click rather than DropDownItemClicked
                // like the two groups above.
                _Item3.Click += new EventHandler(_Item3_Click);

                contextMenuStrip1.Items.Add(new ToolStripSeparator());
                contextMenuStrip1.Items.Add(_Item3);
            }
            catch
            {
            }
        }

        // 2017/12/18 財産リスト
        void _Item3_Click(object sender, EventArgs e)
        {
            // RowEditorLeaveCell runs first, as in the other edit paths here; null is passed in
            // place of a child form, so unlike the other handlers this one does not require an
            // active MDI child.
            RowEditorLeaveCell();
            SozokDataListEdit(null, SozokCommonCls.SOZOKEditType.財産リスト);
        }
        void _Item2_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            Lambda.FormMDIBase frmActiveChild = null;

            // Clicks are ignored when there is no active child or it does not derive from
            // Lambda.FormMDIBase, because every case passes that child on.
            if (this.ActiveMdiChild is Lambda.FormMDIBase)
                frmActiveChild = (Lambda.FormMDIBase)ActiveMdiChild; // 2015/01/27
            else
                return;
            string strItem = e.ClickedItem.Text;
            switch (strItem)
            {
                // The four navigation cases share one sequence: pre-check with all options false
                // and stop if it reports a problem, then leave the cell, move through
                // SozokDataListEdit and refresh the data-selection toolbar for the child.
                case "最初(Ctrl+K)":
                    // チェック
                    if (IsNeedCheckProc(this.ActiveMdiChild, false, false, false, false)) // 2017/02/28
                        return;

                    RowEditorLeaveCell();
                    SozokDataListEdit(frmActiveChild, SozokCommonCls.SOZOKEditType.最初);
                    ChangeRowEditState_データ選択ツールバー(frmActiveChild);
                    break;
                case "前へ(Ctrl+L)":
                    // チェック
                    if (IsNeedCheckProc(this.ActiveMdiChild, false, false, false, false)) // 2017/02/28
                        return;

                    RowEditorLeaveCell();
                    SozokDataListEdit(frmActiveChild, SozokCommonCls.SOZOKEditType.前へ);
                    ChangeRowEditState_データ選択ツールバー(frmActiveChild);
                    break;
                case "次へ(Ctrl+M)":
                    // チェック
                    if (IsNeedCheckProc(this.ActiveMdiChild, false, false, false, false)) // 2017/02/28
                        return;

                    RowEditorLeaveCell();
                    SozokDataListEdit(frmActiveChild, SozokCommonCls.SOZOKEditType.次へ);
                    ChangeRowEditState_データ選択ツールバー(frmActiveChild);
                    break;
                case "最後(Ctrl+R)":
                    // チェック
                    if (IsNeedCheckProc(this.ActiveMdiChild, false, false, false, false)) // 2017/02/28
                        return;

                    RowEditorLeaveCell();
                    SozokDataListEdit(frmActiveChild, SozokCommonCls.SOZOKEditType.最後);
                    ChangeRowEditState_データ選択ツールバー(frmActiveChild);
                    break;
                case "データ一覧(Ctrl+I)":
                    // isTyohyoShowing and isItiranClick are raised before the check so they are
                    // already set while IsNeedCheckProc runs; the finally block lowers them on
                    // every exit path.
                    this.isTyohyoShowing = true;
                    this.isItiranClick = true;  // 2017/06/11
                    try
                    {
                        // 画面の表示以外のチェック
                        if (IsNeedCheckProc(this.ActiveMdiChild, true, false, true, false)) // 2017/02/28
                        {
                            // FormMdiでは画面を閉じていても、画面が閉じられていくと
                            // 終了時には、残ったチェック行が最後の画面のチェック行としてセットされてしまうので
                            // 画面を閉じるときにもリセットする 2017/06/07
                            MdiChildAfterCloseProc();

                            // This return still passes through the finally block, so all three
                            // flags end false.
                            return;
                        }

                        this.isTyohyoShowing = true;
                        // IsDataSelecting is raised only after the check passes, so it is true
                        // just for the list edit and the toolbar refresh.
                        this.IsDataSelecting = true;  // データ選択しているかどうか
                        RowEditorLeaveCell();
                        SozokDataListEdit(frmActiveChild, SozokCommonCls.SOZOKEditType.データ一覧);
                        ChangeRowEditState_データ選択ツールバー(frmActiveChild);
                    }
                    finally
                    {
                        this.isTyohyoShowing = false;
                        this.IsDataSelecting = false;
                        this.isItiranClick = false;  // 2017/06/11
                    }
                    break;
            }
        }

        // 相続税個別処理のメニューが選択されたとき
        void _Item1_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            Lambda.FormMDIBase frmActiveChild = null;

            if (this.ActiveMdiChild is Lambda.FormMDIBase)
                frmActiveChild = (Lambda.FormMDIBase)ActiveMdiChild; // 2015/01/27
            else
                return;
            string strItem = e.ClickedItem.Text;
            // Unlike the navigation menu, none of these cases runs an IsNeedCheckProc pre-check;
            // each leaves the cell and passes the matching edit type to SozokDataSelectEdit.
            switch (strItem)
            {
                case "データ受入(&T)":
                    RowEditorLeaveCell();
                    SozokDataSelectEdit(frmActiveChild, SozokCommonCls.SOZOKEditType.データ受入);
                    break;
                case "一の宅地選択(&T)":
                    RowEditorLeaveCell();
                    SozokDataSelectEdit(frmActiveChild, SozokCommonCls.SOZOKEditType.一の宅地選択);
                    break;
                case "特例農地選択(&T)":
                    RowEditorLeaveCell();
                    SozokDataSelectEdit(frmActiveChild, SozokCommonCls.SOZOKEditType.特例農地選択);
                    break;
                case "テキスト出力(&X)":
                    RowEditorLeaveCell();
                    SozokDataSelectEdit(frmActiveChild, SozokCommonCls.SOZOKEditType.テキスト出力);
                    break;
                case "相続税の総額(&X)":
                    RowEditorLeaveCell();
                    SozokDataSelectEdit(frmActiveChild, SozokCommonCls.SOZOKEditType.相続税の総額);
                    break;
                // 2018/07/26
                case "認定承継会社(&X)":
                    RowEditorLeaveCell();
                    SozokDataSelectEdit(frmActiveChild, SozokCommonCls.SOZOKEditType.認定承継会社);
                    break;
                // 2020/01/20
                case "認定医療法人(&X)":
                    RowEditorLeaveCell();
                    SozokDataSelectEdit(frmActiveChild, SozokCommonCls.SOZOKEditType.認定医療法人);
                    break;
                // 2020/07/09
                case "（C1）判定(&X)":
                    RowEditorLeaveCell();
                    SozokDataSelectEdit(frmActiveChild, SozokCommonCls.SOZOKEditType.判定);
                    break;
            }

        }
        /// <summary>
        /// Shows the opening dialog only when no file path is registered yet; its FileName then
        /// chooses between creating a new file, opening the chosen file, or doing nothing when it
        /// is empty.
        /// </summary>
        private void OpeningPageShow()
        {
            // 開くファイルが登録されていれば何もしない
            if (!String.IsNullOrEmpty(this._dataManager.FilePath)) return;
            // Exceptions from the dialog or from opening the file are swallowed, so this method
            // shows no message on failure.
            try
            {
                using (FormOpening frm = new FormOpening())
                {
                    // The storage is set on the data manager before the dialog receives the
                    // manager, so loading started from the dialog goes through lambdaStorage.
                    this._dataManager.StorageForLoad = this.lambdaStorage; // ver2
                    frm.DataManager = this._dataManager;
                    frm.ShowDialog();
                    // テンプレートから新規作成する場合
                    if (frm.FileName == "New")
                    {
                        // The literal "New" is handled by replaying a click on the 新規作成 toolbar
                        // tool through the normal toolbar handler instead of a separate creation
                        // path.
                        this.ultraToolbarsManager1_ToolClick(this, new ToolClickEventArgs(Toolbars.Tools["新規作成"], null));
                    }
                    else if (frm.FileName != "")
                    {
                        // Before_Open runs after FileOpenProc, once the modal dialog has already
                        // closed.
                        this.FileOpenProc(frm.FileName);  // 2017/07/18
                        // ここにはMDIが表示されていないとき：登録データからのファイルの設定
                        // オープニングが閉じてからの処理
                        this.Before_Open();  // 2017/07/18 
                    }
                }
            }
            catch (Exception)
            {
                // キャンセルとかの場合
            }
        }
        /// <summary>
        /// 現在データ選択しているかどうかのプロパティ
        /// </summary>
        public bool IsDataSelecting
        {
            // Plain accessor over isDataSelecting, which the list-display case in this file sets
            // true only around the list edit.
            get { return this.isDataSelecting; }
            set { this.isDataSelecting = value; }
        }
        /// <summary>
        /// 現在一覧ボタンをクリックされているかどうかのプロパティ 2017/06/11
        /// </summary>
        public bool IsItiranClick
        {
            get { return this.isItiranClick; }
            set { this.isItiranClick = value; }
        }
        /// <summary>
        /// 現在MDIが閉じられ中かどうかのプロパティ 2017/06/11
        /// </summary>
        public bool IsMDIClosing
        {
            get
            {
                return isMDIClosing;
            }
        }
        /// <summary>
        /// 現在帳票印刷中かどうかのプロパティ
        /// </summary>
        public bool IsTyohyoShowing
        {
            get
            {
                // Read-only from outside; in this file isTyohyoShowing is raised by the
                // list-display paths and by the file-level toolbar keys.
                return this.isTyohyoShowing;
            }
        }

        /// <summary>
        /// クリックしたとき処理を抜けるかどうかのチェックを行う
        /// </summary>
        /// <param name="Key_"></param>
        /// <returns></returns>
        private bool ultraToolbarsManager1_ToolClick_Check(string Key_)  // ★ツールバーボタンをクリックしたときのチェック
        {
            // Returns true when the caller should abandon the toolbar action; any exception is
            // swallowed and the method then returns false.
            try
            {
                // Table_HKIHON and Table_HKIHON_1 use their own short key list and never reach the
                // general list below: with Table_HKIHON active, key "保存" runs the check and
                // returns false if it passes, while key "新規作成" is not listed there and returns
                // false with no check at all.
                if (ActiveMdiChild is Table_HKIHON || ActiveMdiChild is Table_HKIHON_1)  // 2020/06/02
                {
                    switch (Key_)
                    {
                        case "開く":
                        case "保存":
                        case "印刷プレビュー":
                        case "設定":  // 2015/09/29挿入
                        case "白紙印刷":  // 2015/09/30
                        case "OCR印刷（相続税）":  // 2016/03/18
                        case "OCR印刷（贈与税）":  // 2016/08/22
                        case "遺産分割協議書印刷":   // 2016/08/23
                        case "再計算":  // 2017/08/08
                        case "メモ":  // 2020/06/02
                        case "別名で保存する":  // 2020/06/09
                        case "DCHECK":

                            // 画面の表示以外のチェック
                            if (IsNeedCheckProc(this.ActiveMdiChild, true, false, false, true)) // 2017/02/28
                                // 最後にオープニングが表示されるオプションの場合、これがないので追加する
                                return true;

                            break;
                    }
                    return false;
                }

                switch (Key_)
                {
                    case "新規作成":
                    case "開く":
                    case "データを閉じる":
                    case "データ変換":
                    case "修正申告データ作成":
                    case "印刷プレビュー":
                    case "閉じる":
                    case "バックアップ":
                    case "リストア":
                    case "削除":
                    case "ステータス変更":
                    case "税理士基本情報一括変更":
                    case "白紙印刷":
                    case "OCR印刷（相続税）":
                    case "OCR印刷（贈与税）":
                    case "遺産分割協議書印刷":

                        // isTyohyoShowing is set before the check and is not lowered anywhere in
                        // this method, so it is still true when the method returns, whether the
                        // check fails or passes.
                        this.isTyohyoShowing = true;  // 2014/09/08 画面チェックが不要なものは省く
                        // An exception from the check or from MdiChildAfterCloseProc is swallowed
                        // and the key falls through to return false, so the action goes ahead.
                        try
                        {
                            // 画面の表示以外のチェック
                            if (IsNeedCheckProc(this.ActiveMdiChild, true, false, false, true)) // 2019/09/19
                            {
                                MdiChildAfterCloseProc();

                                return true;
                            }
                        }
                        catch
                        {
                        }

                        break;
                    case "Mデータ一覧":
                    case "Tデータ一覧":
                        // These two list keys mirror the context menu's list case, with the same
                        // check options and the same MdiChildAfterCloseProc reset on failure, but
                        // only isItiranClick is lowered in the finally block.
                        this.isTyohyoShowing = true;
                        this.isItiranClick = true;  // 2017/06/11
                        try
                        {
                            try
                            {

                                // 画面の表示以外のチェック
                                if (IsNeedCheckProc(this.ActiveMdiChild, true, false, true, false)) // 2017/02/28
                                {
                                    // FormMdiでは画面を閉じていても、画面が閉じられていくと
                                    // 終了時には、残ったチェック行が最後の画面のチェック行としてセットされてしまうので
                                    // 画面を閉じるときにもリセットする 2017/06/07
                                    MdiChildAfterCloseProc();

                                    return true;
                                }
                            }
                            catch
                            {
                            }
                        }
                        finally
                        {
                            // 例外が発生したときも値をリセットする
                            this.isItiranClick = false;  // 2017/06/11
                        }
                        break;
                }

            }
            catch
            {
            }
            // Reached for unlisted keys, for checks that pass and after swallowed exceptions;
            // false lets the toolbar action continue.
            return false;
        }
    }
}
