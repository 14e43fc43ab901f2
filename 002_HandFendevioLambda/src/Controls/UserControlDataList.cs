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
    public class UserControlDataList : UserControl
    {
        public UltraGrid ultraGridDataList;
        private List<string> paths = new List<string>();

        public UserControlDataList()
        {
            this.ultraGridDataList = new UltraGrid();
            this.ultraGridDataList.Dock = DockStyle.Fill;
            this.Controls.Add(this.ultraGridDataList);
            this.Size = new System.Drawing.Size(500, 300);
        }

        /// <summary>選ばれているデータのフルパス</summary>
        public string[] SelectDatas
        {
            get
            {
                List<string> list = new List<string>();
                UltraGridRow row = this.ultraGridDataList.ActiveRow;
                if (row != null && row.Selected && row.Index >= 0 && row.Index < paths.Count) list.Add(paths[row.Index]);
                return list.ToArray();
            }
        }

        /// <summary>一覧を記録から作り直す</summary>
        private void ListUp()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ファイル名");
            table.Columns.Add("場所");
            table.Columns.Add("更新日時");
            paths.Clear();
            ConfigSerializeClass setting = ConfigManager.GetInstance().Setting;
            if (setting != null && setting.OpenFileLog != null)
            {
                foreach (string path in setting.OpenFileLog)
                {
                    paths.Add(path);
                    table.Rows.Add(Path.GetFileName(path), Path.GetDirectoryName(path),
                        File.Exists(path) ? File.GetLastWriteTime(path).ToString("yyyy/MM/dd HH:mm") : string.Empty);
                }
            }
            this.ultraGridDataList.DataSource = table;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible) this.ListUp();
        }
    }
}
