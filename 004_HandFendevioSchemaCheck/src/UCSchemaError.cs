/*
 * Hosts the error list pane: a top panel with close and re-check buttons sits over an owner-drawn
 * TabControl, and each page holds one UCErrorList_Sozok. SetTabPageSetting_Sozok must run first to
 * build the pages. SetErrorList_Sozok then empties every list, routes each error to a page through
 * GetTabPageKey, and builds its display cells from the number, name and cell-value callbacks.
 * After that it rewrites the captions with counts and selects a tab. Row activation in any inner
 * list is relayed out through this control's own onTyohyoOpen_Sozok. Column widths persist in one
 * comma-separated file per tax kind in the application's startup folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// 電子申告データエラーチェックのエラー一覧（親画面の下にドッキングするペインの中身）。
    /// タブ（帳票のまとまり）ごとに UCErrorList_Sozok の表を持ち、行を選ぶと onTyohyoOpen_Sozok で帳票を開かせます。
    /// 列の幅は相続税・贈与税ごとに設定ファイルに残します。
    /// </summary>
    public class UCSchemaError : UserControl
    {
        /// <summary>一覧の列の値を製品が決める（空なら既定の値）</summary>
        public delegate string InvokeSetCellValue(string columnName_, string ID_, DataRow row_);
        /// <summary>帳票IDからタブのキー</summary>
        public delegate string InvokeGetTabPageKey(string ID_);
        /// <summary>一覧を閉じる</summary>
        public delegate void InvokeSchemaErrorDockClose();

        public event UCErrorList_Sozok.InvokeTyohyoOpen onTyohyoOpen_Sozok;
        public event UCErrorList_Sozok.InvokeGetName onGetName;
        /// <summary>
        /// Called with Key2 rather than Key1. Its result is shown in full-width brackets after the
        /// name.
        /// </summary>
        public event UCErrorList_Sozok.InvokeGetName onGetTName;
        public event UCErrorList_Sozok.InvokeGetNo onGetNo;
        /// <summary>
        /// A non-empty answer for the 氏名 column replaces the name built from the person keys.
        /// </summary>
        public event InvokeSetCellValue SetCellValue;
        /// <summary>
        /// Without a handler the key is empty, and every error lands on the first tab.
        /// </summary>
        public event InvokeGetTabPageKey GetTabPageKey;
        public event InvokeSchemaErrorDockClose SchemaErrorDockClose;

        /// <summary>製品（ヘルプのページを選ぶ）</summary>
        public ProductType camelProductType = ProductType.無し;

        private TabControl tabControl = new TabControl();
        private Panel panelTop = new Panel();
        private Button buttonReCheck = new Button();
        private Button buttonClose = new Button();
        private bool isReCheck;
        /// <summary>
        /// Remembered so that pages built later by SetTabPageSetting_Sozok get the current tooltip
        /// setting.
        /// </summary>
        private bool toolTipEnable = true;
        /// <summary>
        /// Gradient colour pairs for the tab headers. Each setter below invalidates the tab strip,
        /// so a change repaints at once.
        /// </summary>
        private Color activeBackColor = SystemColors.Control;
        private Color activeBackColor2 = SystemColors.Control;
        private Color backColor = SystemColors.Control;
        private Color backColor2 = SystemColors.Control;

        public UCSchemaError()
        {
            panelTop.Dock = DockStyle.Top;
            panelTop.Height = 28;
            buttonClose.Text = "閉じる";
            buttonClose.Dock = DockStyle.Right;
            buttonClose.Click += (s, e) => { if (SchemaErrorDockClose != null) SchemaErrorDockClose(); };
            buttonReCheck.Text = "再チェック";
            buttonReCheck.Dock = DockStyle.Right;
            buttonReCheck.Visible = false;
            // Does nothing until IkkatsuCheck is set. The button stays hidden until IsReCheck
            // turns it on.
            buttonReCheck.Click += (s, e) => { if (IkkatsuCheck != null) IkkatsuCheck.Execute(IsSozok, false); };
            panelTop.Controls.Add(buttonReCheck);
            // The close button is added last, so it docks first and takes the rightmost spot, with
            // re-check to its left.
            panelTop.Controls.Add(buttonClose);

            tabControl.Dock = DockStyle.Fill;
            // Owner drawing hands every tab header to tabControl_DrawItem.
            tabControl.DrawMode = TabDrawMode.OwnerDrawFixed;
            tabControl.DrawItem += tabControl_DrawItem;
            Controls.Add(tabControl);
            // The top panel is added after the fill-docked tab control, so it is laid out first
            // and the tabs fill only the space below it.
            Controls.Add(panelTop);
            HelpRequested += UCSchemaError_HelpRequested;
        }

        /// <summary>相続税の一覧か（false は贈与税）</summary>
        public bool IsSozok { get; set; }

        /// <summary>一覧から再チェック（差分のチェック）できるか</summary>
        public bool IsReCheck
        {
            get { return isReCheck; }
            set
            {
                isReCheck = value;
                buttonReCheck.Visible = value;
            }
        }

        /// <summary>メッセージ</summary>
        public MessageManager MessageMan { get; set; }

        /// <summary>再チェックに使う一括チェック</summary>
        public SchemaIkkatsuCheck IkkatsuCheck { get; set; }

        /// <summary>選んでいるタブの色（グラデーションの始め）</summary>
        public Color SetActiveTabAppearance_BackColor
        {
            set { activeBackColor = value; tabControl.Invalidate(); }
        }

        /// <summary>選んでいるタブの色（グラデーションの終わり）</summary>
        public Color SetActiveTabAppearance_BackColor2
        {
            set { activeBackColor2 = value; tabControl.Invalidate(); }
        }

        /// <summary>タブの色（グラデーションの始め）</summary>
        public Color SetAppearance_BackColor
        {
            set { backColor = value; tabControl.Invalidate(); }
        }

        /// <summary>タブの色（グラデーションの終わり）</summary>
        public Color SetAppearance_BackColor2
        {
            set { backColor2 = value; tabControl.Invalidate(); }
        }

        /// <summary>
        /// タブを作り直す（一覧は空になります）。列の幅は相続税・贈与税ごとの設定から戻します
        /// </summary>
        public void SetTabPageSetting_Sozok(TabPageSetting[] pages_, bool isSozok_)
        {
            // Set here so that the re-check button checks the same tax kind the pages were built
            // for.
            IsSozok = isSozok_;
            // Read once and shared by every new page. A null result (no file, or content that
            // cannot be read) makes each list use its default widths.
            int[] widths = LoadWidths(isSozok_);
            // Old pages and their lists are dropped, so any errors shown before are gone.
            tabControl.TabPages.Clear();
            foreach (TabPageSetting setting in pages_)
            {
                TabPage page = new TabPage(setting.Text);
                page.Name = setting.Key;
                // The setting is kept in Tag so that SetErrorList_Sozok can rebuild the caption
                // from the base text.
                page.Tag = setting;
                UCErrorList_Sozok list = new UCErrorList_Sozok();
                list.Dock = DockStyle.Fill;
                list.ColumnWidths = widths;
                list.ToolTipEnable = toolTipEnable;
                list.onTyohyoOpen_Sozok += list_onTyohyoOpen_Sozok;
                // Each page holds the list as its only control, which GetList relies on.
                page.Controls.Add(list);
                tabControl.TabPages.Add(page);
            }
        }

        /// <summary>
        /// チェックの結果を一覧に出す。帳票IDのタブ（無ければ最初のタブ）に入れ、最初にエラーがあるタブを選びます
        /// </summary>
        public void SetErrorList_Sozok(SchemaErrorClass[] errorList_)
        {
            foreach (TabPage page in tabControl.TabPages)
            {
                GetList(page).Clear();
            }
            // Without pages there is nowhere to put errors, so the new list is not shown.
            if (tabControl.TabPages.Count == 0)
            {
                return;
            }
            foreach (SchemaErrorClass error in errorList_)
            {
                string key = GetTabPageKey != null ? GetTabPageKey(error.ID) : "";
                // A key that matches no page name, including an empty key, sends the error to the
                // first tab.
                TabPage page = tabControl.TabPages.ContainsKey(key) ? tabControl.TabPages[key] : tabControl.TabPages[0];
                GetList(page).Add(error, GetCells(error));
            }
            TabPage selected = null;
            foreach (TabPage page in tabControl.TabPages)
            {
                int count = GetList(page).Count;
                // The caption is the base text plus the count in full-width brackets, so a tab
                // titled X with 3 errors reads X（3）. A tab with no errors shows only the bare
                // text.
                page.Text = ((TabPageSetting)page.Tag).Text + (count > 0 ? "（" + count + "）" : "");
                if (selected == null && count > 0)
                {
                    selected = page;
                }
            }
            // If no tab has errors, the current selection is kept.
            if (selected != null)
            {
                tabControl.SelectedTab = selected;
            }
        }

        /// <summary>
        /// 列の幅を設定ファイルに残す
        /// </summary>
        public void GridSettingSave_Sozok(bool isSozok_)
        {
            if (tabControl.TabPages.Count == 0)
            {
                return;
            }
            // All pages start from the same widths, but only the selected page's current widths
            // are saved (the first page's if none is selected).
            int[] widths = GetList(tabControl.SelectedTab ?? tabControl.TabPages[0]).ColumnWidths;
            // Written as comma-separated integers, such as 40,120,200,200,600 for the defaults.
            File.WriteAllText(SettingFileName(isSozok_), string.Join(",", Array.ConvertAll(widths, w => w.ToString())));
        }

        /// <summary>
        /// 残した列の幅を消す（次に作る一覧は初期の幅）
        /// </summary>
        public static void SettingReset_Sozok()
        {
            // Removes the files for both tax kinds. Lists that already exist keep their current
            // widths until the pages are rebuilt.
            foreach (bool isSozok in new bool[] { true, false })
            {
                if (File.Exists(SettingFileName(isSozok)))
                {
                    File.Delete(SettingFileName(isSozok));
                }
            }
        }

        /// <summary>
        /// セルのツールチップを出すか
        /// </summary>
        public void SetTooltipEnable(bool enable_)
        {
            toolTipEnable = enable_;
            foreach (TabPage page in tabControl.TabPages)
            {
                GetList(page).ToolTipEnable = enable_;
            }
        }

        private static string SettingFileName(bool isSozok_)
        {
            return Path.Combine(Application.StartupPath, isSozok_ ? "SchemaErrorSozok.setting" : "SchemaErrorZouyo.setting");
        }

        private static int[] LoadWidths(bool isSozok_)
        {
            try
            {
                if (File.Exists(SettingFileName(isSozok_)))
                {
                    // A non-numeric entry makes int.Parse throw; the catch then falls through to
                    // null, and the defaults are used. A file with fewer numbers sets only the
                    // leading columns.
                    return Array.ConvertAll(File.ReadAllText(SettingFileName(isSozok_)).Split(','), int.Parse);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        private static UCErrorList_Sozok GetList(TabPage page_)
        {
            // Casts the page's first control, as built by SetTabPageSetting_Sozok.
            return (UCErrorList_Sozok)page_.Controls[0];
        }

        /// <summary>
        /// 一覧の行の表示（No、氏名、帳票名、項目名、エラー内容）。氏名は製品が決めなければ人のキーから引きます
        /// </summary>
        private string[] GetCells(SchemaErrorClass error_)
        {
            string no = "";
            // A key of zero or less means no person. A non-positive number from onGetNo also
            // leaves the No cell blank.
            if (error_.Key1 > 0 && onGetNo != null)
            {
                int n = onGetNo(error_.Key1);
                no = n > 0 ? n.ToString() : "";
            }
            string name = SetCellValue != null ? SetCellValue("氏名", error_.ID, error_.Row) : "";
            if (string.IsNullOrEmpty(name))
            {
                // Null results become empty strings. A Key1 name A and a Key2 name B give A（B）;
                // with no Key1 name the result is just （B）.
                name = error_.Key1 > 0 && onGetName != null ? onGetName(error_.Key1) ?? "" : "";
                string tName = error_.Key2 > 0 && onGetTName != null ? onGetTName(error_.Key2) ?? "" : "";
                if (tName != "")
                {
                    name += "（" + tName + "）";
                }
            }
            // The order matches UCErrorList_Sozok.COLUMNS.
            return new string[] { no, name, error_.TyohyoName, error_.Mei, error_.Message };
        }

        private void list_onTyohyoOpen_Sozok(string ID_, string kubun_, string text_, string fieldNo_, int viewidx_, int Key1_, int Key2_, int SortNum_)
        {
            if (onTyohyoOpen_Sozok != null)
            {
                onTyohyoOpen_Sozok(ID_, kubun_, text_, fieldNo_, viewidx_, Key1_, Key2_, SortNum_);
            }
        }

        private void tabControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            bool active = e.Index == tabControl.SelectedIndex;
            // The selected tab uses the active colour pair and the others use the normal pair,
            // each as a top-to-bottom gradient over the tab bounds.
            using (LinearGradientBrush brush = new LinearGradientBrush(e.Bounds, active ? activeBackColor : backColor, active ? activeBackColor2 : backColor2, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            // The text is drawn with this control's font and fore colour.
            TextRenderer.DrawText(e.Graphics, tabControl.TabPages[e.Index].Text, Font, e.Bounds, ForeColor);
        }

        private void UCSchemaError_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Only the Sozoku product opens the PDF help. For any other product the event is left
            // unhandled.
            if (camelProductType == ProductType.Sozoku)
            {
                hlpevent.Handled = true;
                ShowHelp.ShowPDFHelp(LambdaHelp.HP_SOZOK_SCHEMAERRORLIST);
            }
        }
    }
}
