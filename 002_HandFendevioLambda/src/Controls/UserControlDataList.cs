/*
 * Shows a grid of data files, either from the open-file log in the settings or from a search
 * result given to SetDatas. The grid is rebuilt every time the control becomes visible. ListUp
 * builds the table and the paths list together, so a grid row index is also an index into paths.
 * SelectDatas and CheckedDatas use this to map rows back to full paths. With CheckUse set, a
 * leading boolean column can be toggled by clicking a row or pressing Space, or set for every row
 * with CheckAll.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 最近開いたデータの一覧。表示されるたびに設定の記録（新しい順のフルパス）から一覧を作り直す。
    /// </summary>
    public partial class UserControlDataList : UserControl
    {
        public UltraGrid ultraGridDataList;
        /// <summary>
        /// Full paths in the same order as the table rows. ListUp clears and refills this list
        /// together with the table.
        /// </summary>
        private List<string> paths = new List<string>();

        public UserControlDataList()
        {
            this.ultraGridDataList = new UltraGrid();
            this.ultraGridDataList.Dock = DockStyle.Fill;
            this.Controls.Add(this.ultraGridDataList);
            this.Size = new System.Drawing.Size(500, 300);
            // 行の上のクリックだけ（見出しのクリックは並べ替え）
            this.ultraGridDataList.MouseClick += (s, e) => { if (this.ultraGridDataList.DisplayLayout.UIElement.ElementFromPoint(e.Location) is RowUIElement) this.ToggleCheck(); };
            this.ultraGridDataList.KeyDown += (s, e) => { if (e.KeyCode == Keys.Space) this.ToggleCheck(); };
        }

        /// <summary>一覧に出すデータ（検索の結果）。null なら最近開いたデータの記録を出す</summary>
        private List<string> searchDatas;

        /// <summary>一覧の先頭に選択欄を出す（クリックかスペースで切り替える）</summary>
        public bool CheckUse { get; set; }

        /// <summary>選ばれているデータのフルパス</summary>
        public string[] SelectDatas
        {
            get
            {
                List<string> list = new List<string>();
                UltraGridRow row = this.ultraGridDataList.ActiveRow;
                // Only the active row counts, and only when it is also selected. Otherwise the
                // array is empty.
                if (row != null && row.Selected && row.Index >= 0 && row.Index < paths.Count) list.Add(paths[row.Index]);
                return list.ToArray();
            }
        }

        /// <summary>選択欄にチェックのあるデータのフルパス</summary>
        public List<string> CheckedDatas
        {
            get
            {
                List<string> list = new List<string>();
                DataTable table = this.ultraGridDataList.DataSource as DataTable;
                if (table == null || !table.Columns.Contains(CHECK)) return list;
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // Table row i matches paths[i], because ListUp adds them in step.
                    if ((bool)table.Rows[i][CHECK]) list.Add(paths[i]);
                }
                return list;
            }
        }

        /// <summary>選択欄をすべて付ける・外す</summary>
        public void CheckAll(bool check_)
        {
            DataTable table = this.ultraGridDataList.DataSource as DataTable;
            if (table == null || !table.Columns.Contains(CHECK)) return;
            foreach (DataRow row in table.Rows) row[CHECK] = check_;
        }

        /// <summary>
        /// 検索したデータの一覧を出す（ファイルの見出しから番号・名前・区分・年度を読む）
        /// </summary>
        public void SetDatas(IEnumerable<string> paths_)
        {
            // Copies the sequence, so later changes to the caller's collection have no effect.
            // From then on, ListUp lists these paths instead of the log.
            this.searchDatas = new List<string>(paths_);
            this.ListUp();
        }

        private const string CHECK = "選択";

        /// <summary>一覧を記録（または検索の結果）から作り直す</summary>
        private void ListUp()
        {
            DataTable table = new DataTable();
            // The check column is added first, so it is the leftmost column.
            if (this.CheckUse) table.Columns.Add(CHECK, typeof(bool));
            if (this.searchDatas != null)
            {
                // Header columns exist only for search results, since only those files are read
                // for their header items.
                table.Columns.Add(LambdaMainProperty.NumberCaption);
                table.Columns.Add(LambdaMainProperty.NameCaption);
                table.Columns.Add(LambdaMainProperty.SinkokuKubunCaption);
                table.Columns.Add(LambdaMainProperty.JigyoNendoCaption);
            }
            table.Columns.Add("ファイル名");
            table.Columns.Add("場所");
            table.Columns.Add("更新日時");
            paths.Clear();
            if (this.searchDatas != null)
            {
                foreach (string path in this.searchDatas)
                {
                    MahoujinData mahoujin = new MahoujinData();
                    mahoujin.SetFileInfo(new FileInfo(path));
                    string kubun;
                    // A missing key leaves kubun null, which becomes an empty cell.
                    mahoujin.ItItems.TryGetValue("X_SHINKOKUKBNkubunCD", out kubun);
                    DataRow row = table.NewRow();
                    if (this.CheckUse) row[CHECK] = false;
                    row[LambdaMainProperty.NumberCaption] = mahoujin.ItItems.ContainsKey("X_Number") ? mahoujin.ItItems["X_Number"] : string.Empty;
                    row[LambdaMainProperty.NameCaption] = mahoujin.ItItems.ContainsKey(LambdaMainProperty.NameField) ? Utility.RemoveAttentionString(mahoujin.ItItems[LambdaMainProperty.NameField]) : string.Empty;
                    row[LambdaMainProperty.SinkokuKubunCaption] = string.IsNullOrEmpty(kubun) ? string.Empty : LambdaMainProperty.ShinkokuKubunString(kubun);
                    // A format set in JigyoNendo takes precedence over the default year text.
                    row[LambdaMainProperty.JigyoNendoCaption] = this.JigyoNendo.Format != null ? this.JigyoNendo.FormatItems(mahoujin.ItItems) : LambdaMainProperty.JigyoNendoFormatedString(mahoujin);
                    row["ファイル名"] = Path.GetFileName(path);
                    row["場所"] = Path.GetDirectoryName(path);
                    row["更新日時"] = File.GetLastWriteTime(path).ToString("yyyy/MM/dd HH:mm");
                    table.Rows.Add(row);
                    paths.Add(path);
                }
            }
            else
            {
                ConfigSerializeClass setting = ConfigManager.GetInstance().Setting;
                if (setting != null && setting.OpenFileLog != null)
                {
                    // Each log entry is added to paths and to the table together, in stored order.
                    foreach (string path in setting.OpenFileLog)
                    {
                        paths.Add(path);
                        // Log entries whose file no longer exists get an empty date instead of a
                        // time.
                        table.Rows.Add(Path.GetFileName(path), Path.GetDirectoryName(path),
                            File.Exists(path) ? File.GetLastWriteTime(path).ToString("yyyy/MM/dd HH:mm") : string.Empty);
                    }
                }
            }
            // Replacing the DataSource gives the grid a new table, so earlier checks are lost on
            // each rebuild.
            this.ultraGridDataList.DataSource = table;
        }

        /// <summary>選択欄のある一覧で、今の行の選択を切り替える</summary>
        private void ToggleCheck()
        {
            DataTable table = this.ultraGridDataList.DataSource as DataTable;
            UltraGridRow row = this.ultraGridDataList.ActiveRow;
            // Does nothing unless the list has a check column and the active row is bound to a
            // DataRowView.
            if (!this.CheckUse || table == null || row == null || !(row.ListObject is DataRowView)) return;
            DataRow data = (row.ListObject as DataRowView).Row;
            data[CHECK] = !(bool)data[CHECK];
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Rebuilds only on becoming visible; hiding the control leaves the old table in place.
            if (this.Visible) this.ListUp();
        }
    }
}
