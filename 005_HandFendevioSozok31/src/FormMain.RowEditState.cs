/*
 * Keeps the main window's toolbar, menu-bar and context-menu items in step with the active MDI
 * child. ChangeRowEditState uses the first six characters of the child's Name to choose one of
 * three results: the base row/column edit state, everything disabled, or the base state with some
 * items disabled. ChangeRowEditState_データ選択ツールバー then sets the first/previous/next/last items from
 * the child's FormDataSelectBase flags. SozokDataListEdit sends list and navigation commands to
 * the child and refreshes those same items afterwards. F1 help is routed by splitting the child's
 * Name on '_', and the remaining overrides wrap base calls with extra menu or recalculation-button
 * updates.
 */
using System;
using System.Windows.Forms;

using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    ///     本画面クラスを提供します。
    ///     <para>クラス階層：Object-ControlBase-UserControlBase-FormMainBase-FormMain</para>
    /// </summary>
    public partial class FormMain : FormMainBase
  {
    #region メンバー変数、プロパティー

    // camelItiranClick, camelShowSubForm, Is再計算ボタンVisible: FormMain.cs
    #endregion

    #region メニューイベント制御

    // MenuStrip_一覧 … MenuStrip_最後: FormMain.cs

    /// <summary>
    ///     ツールバー、メニューバー、コンテキストメニューのToolTopTextを入力データの内容により切り替える処理
    /// </summary>
    private void CHANGE_ToolTipText()
    {
      // Both buffers start empty, so a caption matching no case sets an empty tooltip rather than
      // keeping the old one.
      string buf1_ = string.Empty;
      string buf2_ = string.Empty;
      try
      {
        // The caption currently shown on the Tデータ受入 toolbar tool decides the text, and the same
        // text goes to the toolbar (T) and menu (M) tools. Any exception, such as a missing tool
        // key, lands in the empty catch; if the second block throws, the first block's tooltips
        // stay applied.
        switch (Toolbars.Tools["Tデータ受入"].SharedProps.Caption)
        {
          case "データ受入(&T)":
            buf1_ = "データの受入を行います";
            break;
          case "一の宅地選択(&T)":
            buf1_ = "一の宅地等の選択画面を表示します";
            break;
          case "特例農地選択(&T)":
            buf1_ = "特例農地等の選択画面を表示します";
            break;
        }
        Toolbars.Tools["Tデータ受入"].SharedProps.ToolTipText = buf1_;
        Toolbars.Tools["Mデータ受入"].SharedProps.ToolTipText = buf1_;

        // Same caption-to-tooltip mapping for the テキスト出力 pair, chosen independently of the first
        // switch.
        switch (Toolbars.Tools["Tテキスト出力"].SharedProps.Caption)
        {
          case "テキスト出力(&X)":
            buf2_ = "テキストファイルとして出力を行います";
            break;
          case "（C1）判定(&X)":
            buf2_ = "(C1)判定のプレビュー画面を表示します";
            break;
          case "相続税の総額(&X)":
            buf2_ = "相続税の総額の計算書（第５表の付表用）の画面を表示します";
            break;
          case "認定承継会社(&X)":
            buf2_ = "認定承継会社等の画面を表示します";
            break;
          case "認定医療法人(&X)":
            buf2_ = "認定医療法人の画面を表示します";
            break;
        }
        Toolbars.Tools["Tテキスト出力"].SharedProps.ToolTipText = buf2_;
        Toolbars.Tools["Mテキスト出力"].SharedProps.ToolTipText = buf2_;
      }
      catch
      {
      }

    }

    /// <summary>
    ///     対象画面で「F1」を押した時、ヘルプ画面を開く処理を行います。
    /// </summary>
    /// <param name="sender">イベントを発生させたオブジェクト（子画面サイド）。</param>
    /// <param name="e">発生イベント情報（参照用を流用）。</param>
    private void mdi_KeyDown(object sender, KeyEventArgs e)
    {
      string[] help_Files_ = null;
      int resultState_ = 0;

      try
      {
        // Only F1 is handled, and only when the sender derives from FormMDIBase; every other key
        // passes through untouched.
        if (e.KeyCode == Keys.F1 && sender is FormMDIBase)
        {
          // The child's Name is split on '_'; for a name such as "KSOZK1_01" this gives ["KSOZK1",
          // "01"], passed as the first two help arguments.
          help_Files_ = ((Control)(sender as FormMDIBase)).Name.Split(new char[] { '_' });

          // Names with no underscore or more than one underscore give a length other than 2, so no
          // help opens.
          if (help_Files_.Length == 2)
          {
            // For these prefixes the tab index comes from FormSozokReCalculateBase.IsSelectTab; if
            // the sender is not that type, the as-cast yields null and the access throws into the
            // empty catch, so no help opens. All other prefixes pass 0.
            switch (help_Files_[0])
            {
              case "KSOZK1":
              case "KSOZK2":
              case "HHZ000":
              case "TEZ000":
              case "Z00000":
                resultState_ = (sender as FormSozokReCalculateBase).IsSelectTab;
                break;
            }
            SozokHelp.HelpMain(help_Files_[0], help_Files_[1], resultState_);
          }
        }
      }
      catch { }
    }

    #endregion

    #region UltraSettingReset()

    /// <summary>
    ///     Infragistics GridReset を初期化し、基本ユーザ設定を適用します。
    /// </summary>
    /// <returns>初期化されたかを返します（true:初期化済み）。</returns>
    protected override bool UltraSettingReset()
    {
      // Base reset runs first, and its result is returned unchanged to the caller.
      bool buf = base.UltraSettingReset();

      // The dialog is created only to reset its own settings file and is disposed straight away
      // without being shown.
      using (FormBackupLog dlg_ = new FormBackupLog())
      {
        dlg_.SettingFileReset();
      }
      // Menu enable states are reapplied only when the base reports that a reset happened.
      if (buf) MenuEnableSet();

      return buf;
    }

    #endregion

    #region OldListMove()

    /// <summary>
    ///     [最近使ったファイル]の一覧内容を順番に挿入または、追加を行います。
    /// </summary>
    protected override void OldListMove()
    {
      // Any exception from the base list update is swallowed, so a failure there never reaches the
      // caller.
      try
      {
        base.OldListMove();
      }
      catch (System.Exception) { }
    }

    #endregion
    #region 情報バーイベント

    /// <summary>
    ///     情報バーの変更時、再計算対象があれば再計算ボタンを表示状態にします。
    /// </summary>
    /// <param name="sender_">起動元オブジェクト。</param>
    /// <param name="eventArgs_">要求情報。</param>
    protected override void JohoBarChange(object sender_, EventArgs eventArgs_)
    {
      // Base handling runs first; the recalculation button is then shown when
      // CalculateMain.IsCalculateGroup is non-zero. This method never hides it.
      base.JohoBarChange(sender_, eventArgs_);

      if (CalculateMain.IsCalculateGroup != 0 && Is再計算ボタンVisible == false)
      {
        Is再計算ボタンVisible = true;
      }
    }

    #endregion

    #region メニュー、ツールバーイベント

    /// <summary>
    ///     メニュー列行編集の状態を指定した状態へ切替を行います。
    /// </summary>
    /// <param name="rowEditState_">指定状態を指します。</param>
    protected override void ChangeRowEditState(RowEditState rowEditState_)
    {
      try
      {
        // While camelShowSubForm is true, all fourteen row/column items are disabled whatever
        // child is active, and the navigation items are left as they were.
        if (camelShowSubForm == true)
        {
          MenuEnableSetSub("列の編集", false);
          MenuEnableSetSub("列の挿入", false);
          MenuEnableSetSub("列の削除", false);
          MenuEnableSetSub("列のコピー", false);
          MenuEnableSetSub("列の貼付け", false);
          MenuEnableSetSub("左へ移動", false);
          MenuEnableSetSub("右へ移動", false);
          MenuEnableSetSub("行の編集", false);
          MenuEnableSetSub("行の挿入", false);
          MenuEnableSetSub("行の削除", false);
          MenuEnableSetSub("行のコピー", false);
          MenuEnableSetSub("行の貼付け", false);
          MenuEnableSetSub("上へ移動", false);
          MenuEnableSetSub("下へ移動", false);
          MenuEnableControl(-1);
          return;
        }

        // The six-character prefix of the active child's Name selects the case. A name shorter
        // than six characters throws in Substring and the empty catch leaves the menus partly
        // updated.
        if (ActiveMdiChild != null)
        {
          switch (ActiveMdiChild.Name.Substring(0, 6))
          {
            // Only the NORMAL_FORM type of either SZAIRI table gets the base state; any other form
            // type disables everything. A SZAIRI-prefixed child that is neither table type changes
            // nothing.
            case "SZAIRI":
              CalculateSZAIRI.FormType formType_;
              if (ActiveMdiChild is Table_SZAIRI)
              {
                formType_ = (ActiveMdiChild as Table_SZAIRI).IsFormType;
                if (formType_ == CalculateSZAIRI.FormType.NORMAL_FORM)
                {
                  base.ChangeRowEditState(rowEditState_);
                }
                else
                {
                  MenuEnableSetSub("列の編集", false);
                  MenuEnableSetSub("列の挿入", false);
                  MenuEnableSetSub("列の削除", false);
                  MenuEnableSetSub("列のコピー", false);
                  MenuEnableSetSub("列の貼付け", false);
                  MenuEnableSetSub("左へ移動", false);
                  MenuEnableSetSub("右へ移動", false);
                  MenuEnableSetSub("行の編集", false);
                  MenuEnableSetSub("行の挿入", false);
                  MenuEnableSetSub("行の削除", false);
                  MenuEnableSetSub("行のコピー", false);
                  MenuEnableSetSub("行の貼付け", false);
                  MenuEnableSetSub("上へ移動", false);
                  MenuEnableSetSub("下へ移動", false);
                  MenuEnableControl(-1);
                }
              }
              else if (ActiveMdiChild is Table_SZAIRI_1)
              {
                formType_ = (ActiveMdiChild as Table_SZAIRI_1).IsFormType;
                if (formType_ == CalculateSZAIRI.FormType.NORMAL_FORM)
                {
                  base.ChangeRowEditState(rowEditState_);
                }
                else
                {
                  MenuEnableSetSub("列の編集", false);
                  MenuEnableSetSub("列の挿入", false);
                  MenuEnableSetSub("列の削除", false);
                  MenuEnableSetSub("列のコピー", false);
                  MenuEnableSetSub("列の貼付け", false);
                  MenuEnableSetSub("左へ移動", false);
                  MenuEnableSetSub("右へ移動", false);
                  MenuEnableSetSub("行の編集", false);
                  MenuEnableSetSub("行の挿入", false);
                  MenuEnableSetSub("行の削除", false);
                  MenuEnableSetSub("行のコピー", false);
                  MenuEnableSetSub("行の貼付け", false);
                  MenuEnableSetSub("上へ移動", false);
                  MenuEnableSetSub("下へ移動", false);
                  MenuEnableControl(-1);
                }
              }
              break;
            // These prefixes get the base state and also have their navigation items refreshed
            // from the child.
            case "KZYUZO":
              base.ChangeRowEditState(rowEditState_);
              ChangeRowEditState_データ選択ツールバー(ActiveMdiChild as FormMDIBase);
              break;
            // These prefixes get the base state only; their navigation items keep whatever state
            // they last had.
            case "S04020":
            case "S08000":
            case "S080S0":
            case "S084F1":
            case "S09000":
            case "S10000":
            case "S11200":
            case "S11F30":
            case "S11F41":
            case "S13000":
            case "S14000":
            case "HZYOZY":
            case "HTENTO":
            case "HYOKIN":
            case "HSANRI":
            case "ISANBU":
            case "S010F1":
            case "S010F2":
            case "TEA068":
              base.ChangeRowEditState(rowEditState_);
              break;
            case "HHZ000":
            case "MUL010":
              base.ChangeRowEditState(rowEditState_);
              ChangeRowEditState_データ選択ツールバー(ActiveMdiChild as FormMDIBase);
              break;
            // The copy/paste disables come after the base call so that the base state cannot
            // re-enable them.
            case "S06000":
              base.ChangeRowEditState(rowEditState_);
              MenuEnableSetSub("列のコピー", false);
              MenuEnableSetSub("列の貼付け", false);
              MenuEnableSetSub("行のコピー", false);
              MenuEnableSetSub("行の貼付け", false);
              break;
            case "Z00000":
              base.ChangeRowEditState(rowEditState_);
              ChangeRowEditState_データ選択ツールバー(ActiveMdiChild as FormMDIBase);
              break;
            // Unlisted prefixes get all edit items disabled but still refresh navigation. For
            // example, KSOZK1 lands here yet is in the navigation list, so its
            // first/previous/next/last items can stay enabled.
            default:
              MenuEnableSetSub("列の編集", false);
              MenuEnableSetSub("列の挿入", false);
              MenuEnableSetSub("列の削除", false);
              MenuEnableSetSub("列のコピー", false);
              MenuEnableSetSub("列の貼付け", false);
              MenuEnableSetSub("左へ移動", false);
              MenuEnableSetSub("右へ移動", false);
              MenuEnableSetSub("行の編集", false);
              MenuEnableSetSub("行の挿入", false);
              MenuEnableSetSub("行の削除", false);
              MenuEnableSetSub("行のコピー", false);
              MenuEnableSetSub("行の貼付け", false);
              MenuEnableSetSub("上へ移動", false);
              MenuEnableSetSub("下へ移動", false);
              ChangeRowEditState_データ選択ツールバー(ActiveMdiChild as FormMDIBase);
              break;
          }
        }
        else
        {
          // With no active child, the base state is applied and all navigation items are cleared.
          base.ChangeRowEditState(rowEditState_);
          ChangeRowEditState_データ選択ツールバー(null);
          MenuEnableControl(-1);
        }
      }
      catch
      {
      }
    }
    /// <summary>
    ///     データ一覧選択用メニュー列行編集（最初、前へ、次へ、最後）の状態切替を行います。
    /// </summary>
    /// <param name="mdi_">起動編集対象画面を指します。</param>
    private void ChangeRowEditState_データ選択ツールバー(FormMDIBase mdi_)
    {
      // The context-menu entry whose dropdown items are indexed by the MenuStrip_ fields; each
      // navigation command is mirrored in three places: toolbar T tool, menu-bar M tool and this
      // dropdown.
      ToolStripMenuItem menu = contextMenuStrip1.Items["Toolデータ選択"] as ToolStripMenuItem;

      // A null screen disables all four navigation commands in all three places, plus the list
      // item.
      if (mdi_ == null)
      {
        MenuEnableSetSub("T最初", false);
        MenuEnableSetSub("M最初", false);
        menu.DropDownItems[MenuStrip_最初].Enabled = false;
        MenuEnableSetSub("T前へ", false);
        MenuEnableSetSub("M前へ", false);
        menu.DropDownItems[MenuStrip_前へ].Enabled = false;
        MenuEnableSetSub("T次へ", false);
        MenuEnableSetSub("M次へ", false);
        menu.DropDownItems[MenuStrip_次へ].Enabled = false;
        MenuEnableSetSub("T最後", false);
        MenuEnableSetSub("M最後", false);
        menu.DropDownItems[MenuStrip_最後].Enabled = false;
        menu.DropDownItems[MenuStrip_一覧].Enabled = false;
      }
      else
      {
        // Only these prefixes support navigation. A listed prefix whose form is not
        // FormDataSelectBase leaves the items exactly as they were.
        switch (((Control)mdi_).Name.Substring(0, 6))
        {
          case "KSOZK1":
          case "KZYUZO":
          case "KZDIRS":
          case "KZDIRZ":
          case "KZTPS1":
          case "KZTPS2":
          case "KZTPZ1":
          case "KZTPZ2":
          case "HTOTI1":
          case "HSYAK1":
          case "HNOUTI":
          case "HEIGYO":
          case "HHZ000":
          case "HTEIKI":
          case "S11F21":
          case "S11F23":
          case "S11F40":
          case "Z00000":
          case "KSB010":
          case "MUL010":
            // Each flag (IsFirst, IsBefore, IsNext, IsLast) drives its command in all three
            // places. The list item is always enabled here.
            if (mdi_ is FormDataSelectBase)
            {
              MenuEnableSetSub("T最初", (mdi_ as FormDataSelectBase).IsFirst);
              MenuEnableSetSub("M最初", (mdi_ as FormDataSelectBase).IsFirst);
              menu.DropDownItems[MenuStrip_最初].Enabled = (mdi_ as FormDataSelectBase).IsFirst;
              MenuEnableSetSub("T前へ", (mdi_ as FormDataSelectBase).IsBefore);
              MenuEnableSetSub("M前へ", (mdi_ as FormDataSelectBase).IsBefore);
              menu.DropDownItems[MenuStrip_前へ].Enabled = (mdi_ as FormDataSelectBase).IsBefore;
              MenuEnableSetSub("T次へ", (mdi_ as FormDataSelectBase).IsNext);
              MenuEnableSetSub("M次へ", (mdi_ as FormDataSelectBase).IsNext);
              menu.DropDownItems[MenuStrip_次へ].Enabled = (mdi_ as FormDataSelectBase).IsNext;
              MenuEnableSetSub("T最後", (mdi_ as FormDataSelectBase).IsLast);
              MenuEnableSetSub("M最後", (mdi_ as FormDataSelectBase).IsLast);
              menu.DropDownItems[MenuStrip_最後].Enabled = (mdi_ as FormDataSelectBase).IsLast;
              menu.DropDownItems[MenuStrip_一覧].Enabled = true;
            }
            break;
          // Any other prefix disables navigation just as the null case does.
          default:
            MenuEnableSetSub("T最初", false);
            MenuEnableSetSub("M最初", false);
            menu.DropDownItems[MenuStrip_最初].Enabled = false;
            MenuEnableSetSub("T前へ", false);
            MenuEnableSetSub("M前へ", false);
            menu.DropDownItems[MenuStrip_前へ].Enabled = false;
            MenuEnableSetSub("T次へ", false);
            MenuEnableSetSub("M次へ", false);
            menu.DropDownItems[MenuStrip_次へ].Enabled = false;
            MenuEnableSetSub("T最後", false);
            MenuEnableSetSub("M最後", false);
            menu.DropDownItems[MenuStrip_最後].Enabled = false;
            menu.DropDownItems[MenuStrip_一覧].Enabled = false;
            break;
        }
      }
    }

    /// <summary>
    ///     データ一覧選択画面等へ制御メッセージを送ります。
    /// </summary>
    /// <param name="mdi_">対象画面を指します。</param>
    /// <param name="type_">編集種別を指します。</param>
    private void SozokDataListEdit(FormMDIBase mdi_, SozokCommonCls.SOZOKEditType type_)
    {
      try
      {
        // The list command closes the current child and, for navigable prefixes, reopens it
        // through TyouhyouShow.
        if (type_ == SozokCommonCls.SOZOKEditType.データ一覧)
        {
          string selectName_ = string.Empty;
          string selectText_ = string.Empty;
          try
          {
            // camelItiranClick stays true across the close and reopen. The finally block resets it
            // and calls ChangeMenuList(true) even if closing or reopening throws.
            camelItiranClick = true;

            // Name and caption are read before ChildFormClose, so the reopen uses values taken
            // while the child was still open.
            selectName_ = ((Control)mdi_).Name;
            selectText_ = ((Control)mdi_).Text;

            base.ChildFormClose(((Control)mdi_).Name);

            // Only these prefixes are reopened; any other child simply stays closed.
            switch (selectName_.Substring(0, 6))
            {
              case "KSOZK1":
              case "KZYUZO":
              case "KZDIRS":
              case "KZDIRZ":
              case "KZTPS1":
              case "KZTPS2":
              case "KZTPZ1":
              case "KZTPZ2":
              case "HTOTI1":
              case "HSYAK1":
              case "HNOUTI":
              case "HEIGYO":
              case "HHZ000":
              case "HTEIKI":
              case "S11F21":
              case "S11F23":
              case "S11F40":
              case "Z00000":
              case "KSB010":
              case "MUL010":
                TyouhyouShow(selectName_, selectText_);
                break;
            }
          }
          catch { }
          finally
          {
            camelItiranClick = false;
            ChangeMenuList(true);
          }
        }
        else if (type_ == SozokCommonCls.SOZOKEditType.財産リスト)
        {
          // The property-list command is routed through the toolbar click handler as a simulated
          // SZAIRI_SHINK tool click with a null sender.
          this.ultraToolbarsManager1_ToolClick(null, new Infragistics.Win.UltraWinToolbars.ToolClickEventArgs(GetTool("SZAIRI_SHINK"), null));
        }
        else
        {
          // Navigation reaches only FormDataSelectBase children with a listed prefix. This list is
          // wider than the one that enables the items: for example, S08000 moves, but the refresh
          // afterwards falls to the default case and disables its navigation items.
          if (mdi_ is FormDataSelectBase)
          {
            switch (((Control)mdi_).Name.Substring(0, 6))
            {
              case "KSOZK1":
              case "KZYUZO":
              case "KZDIRS":
              case "KZDIRZ":
              case "KZTPS1":
              case "KZTPS2":
              case "KZTPZ1":
              case "KZTPZ2":
              case "HTOTI1":
              case "HSYAK1":
              case "HNOUTI":
              case "HEIGYO":
              case "HHZ000":
              case "HTEIKI":
              case "S010S0":
              case "S030S0":
              case "S08000":
              case "S08200":
              case "S082S0":
              case "S082F1":
              case "S082F2":
              case "S082F3":
              case "S08400":
              case "S084S0":
              case "S11F21":
              case "S11F23":
              case "S11F40":
              case "S12000":
              case "CRZ310":
              case "CRZ160":
              case "TEZ000":
              case "Z00000":
              case "KSB010":
              case "MUL010":
                // Edit types other than these four move nothing, but the navigation items are
                // still refreshed below.
                switch (type_)
                {
                  case SozokCommonCls.SOZOKEditType.最初:
                    (mdi_ as FormDataSelectBase).ButtonFirst();
                    break;
                  case SozokCommonCls.SOZOKEditType.前へ:
                    (mdi_ as FormDataSelectBase).ButtonBefore();
                    break;
                  case SozokCommonCls.SOZOKEditType.次へ:
                    (mdi_ as FormDataSelectBase).ButtonNext();
                    break;
                  case SozokCommonCls.SOZOKEditType.最後:
                    (mdi_ as FormDataSelectBase).ButtonLast();
                    break;
                }
                // The refresh runs after the move so that the enabled states reflect the child's
                // new position flags.
                ChangeRowEditState_データ選択ツールバー(mdi_);
                break;
            }
          }
        }
      }
      catch
      {
      }
    }
    #endregion
  }
}
