/*
 * Lets the user enter a My Number and a deletion date for each person, in a grid bound to an
 * UltraDataSource with six string columns. On load, LoadRows rebuilds the WSOZO1 person keys and
 * adds one row per WSOZO1 row in VIEWIDX order, prefilled from NUMBER1 where a record matches. OK
 * ends the grid edit and calls Commit. Commit validates every row, writes the access log, creates
 * or updates NUMBER1 records and attaches each key to people with the same name. A row that fails
 * validation brings up a warning and the dialog stays open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.FendevioCipher;
using Hand.Fendevio.Lambda;
using Infragistics.Win.UltraWinDataSource;
using MessageManager = Hand.Fendevio.MahoujinCommon2.MessageManager;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// マイナンバーの入力。相続人・承継相続人・受贈者を氏名ごとに1行（WSOZO1、主画面の SetMyNumberKey が作る）にして
    /// マイナンバーと削除予定日を入れてもらい、OK でマイナンバーのデータ（NUMBER1）と人の管理キーに書き、アクセスログに残す
    /// </summary>
    public class MyNumberInputDialog1 : FormMyNumberBase
    {
        /// <summary>
        /// All six columns are strings, which the casts in LoadRows, Commit and the rest of the
        /// class depend on.
        /// </summary>
        private readonly UltraDataSource uds = new UltraDataSource();
        private readonly DataGridView grid = new DataGridView();

        public MyNumberInputDialog1(DataManager D_, MessageManager messageManKobetu_, bool isDebug_)
            : base(D_, messageManKobetu_, isDebug_)
        {
            this.Name = "MyNumberInputDialog1";
            this.Text = "マイナンバー入力";
            this.Width = 640;
            this.Height = 400;
            this.StartPosition = FormStartPosition.CenterParent;
            foreach (string key in new string[] { "Key", "No", "TableName", "shimei", "Number", "DeleteDay" })
            {
                UltraDataColumn column = new UltraDataColumn(key);
                column.DataType = typeof(string);
                this.uds.Band.Columns.AddRange(new object[] { column });
            }
            this.grid.Dock = DockStyle.Fill;
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            // Captions and read-only flags are set after each binding, because the grid builds its
            // columns from the data source at bind time.
            this.grid.DataBindingComplete += this.grid_DataBindingComplete;
            Button ok = new Button();
            ok.Text = "OK";
            // OK has no DialogResult of its own, so the dialog closes only after buttonOK_Click
            // sees Commit succeed.
            ok.Click += this.buttonOK_Click;
            Button cancel = new Button();
            cancel.Text = "キャンセル";
            cancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.AutoSize = true;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            // With right-to-left flow, the first control added (Cancel) sits at the far right and
            // OK sits to its left.
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            this.Controls.Add(this.grid);
            this.Controls.Add(buttons);
            // Esc triggers Cancel, whose DialogResult closes the dialog without calling Commit.
            this.CancelButton = cancel;
            this.Load += this.MyNumberInputDialog1_Load;
        }

        /// <summary>入力の行（列 Key No TableName shimei Number DeleteDay）</summary>
        public UltraDataSource DataSource
        {
            get { return this.uds; }
        }

        private void MyNumberInputDialog1_Load(object sender, EventArgs e)
        {
            this.LoadRows();
            this.grid.DataSource = this.uds;
        }

        private void grid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            string[,] captions = { { "No", "No" }, { "TableName", "区分" }, { "shimei", "氏名" }, { "Number", "マイナンバー" }, { "DeleteDay", "削除予定日" } };
            for (int i = 0; i < captions.GetLength(0); i++)
            {
                this.grid.Columns[captions[i, 0]].HeaderText = captions[i, 1];
                this.grid.Columns[captions[i, 0]].ReadOnly = captions[i, 0] != "Number" && captions[i, 0] != "DeleteDay";
            }
            this.grid.Columns["Key"].Visible = false;
        }

        /// <summary>
        /// 管理キーを作り直して（WSOZO1）、1人1行にする。キーは新しく作ったもの（C101）があればそれ、無ければ今のキー（C100）。
        /// マイナンバーは今のキーで同じ氏名のものがマイナンバーのデータにあればそれ
        /// </summary>
        public void LoadRows()
        {
            this.OnClearMynumberKey(false, false);
            foreach (DataRow obj in ((DB)D.T).WSOZO1.Select(string.Empty, "VIEWIDX"))
            {
                DB.WSOZO1Row w = obj as DB.WSOZO1Row;
                DataRow number = null;
                // Quotes in the key are doubled so the filter string stays valid; e.g. a key O'K
                // becomes O''K.
                SozokMyNumberCls.IsNUMBEREnableName(string.Format("mynumber_id='{0}'", w.C100.Replace("'", "''")), w.C11, D, ref number);
                UltraDataRow row = this.uds.Rows.Add();
                row.SetCellValue("Key", w.C101 != string.Empty ? w.C101 : w.C100);
                row.SetCellValue("No", w.VIEWIDX.ToString());
                row.SetCellValue("TableName", w.C997);
                row.SetCellValue("shimei", w.C11);
                // When no record matches, both editable cells start empty; the casts expect
                // NUMBER1 to hold these values as strings.
                row.SetCellValue("Number", number == null ? string.Empty : (string)number["mynumber"]);
                row.SetCellValue("DeleteDay", number == null ? string.Empty : (string)number["deletedate"]);
            }
        }

        /// <summary>
        /// マイナンバーの形（12桁の数字で、最後の桁が検査用数字）
        /// </summary>
        public static bool IsMyNumber(string number_)
        {
            // Digits are read right to left from index 10. Positions n 1 to 6 are weighted 2 to 7,
            // and positions 7 to 11 are weighted 2 to 6. Any non-digit fails.
            if (number_ == null || number_.Length != 12) return false;
            int sum = 0;
            for (int n = 1; n <= 11; n++)
            {
                char c = number_[11 - n];
                if (c < '0' || c > '9') return false;
                sum += (c - '0') * (n <= 6 ? n + 1 : n - 5);
            }
            // A remainder of 0 or 1 gives check digit 0, and any other remainder gives 11 minus
            // it; e.g. sum 100 leaves 1 and gives 0, while sum 103 leaves 4 and gives 7.
            int check = sum % 11 <= 1 ? 0 : 11 - sum % 11;
            // The last character must equal that digit, so a non-digit in the last place fails as
            // well.
            return number_[11] == (char)('0' + check);
        }

        /// <summary>
        /// 入れた値を確かめてから、ログを書き（前の値と比べるので書く前）、マイナンバーのデータと人の管理キーに書く。
        /// 形の違うマイナンバー・日付にならない削除予定日があれば、その氏名を返して何もしない
        /// </summary>
        public string Commit()
        {
            DateTime date;
            // Every row is checked before anything is written, so one bad row leaves the log,
            // NUMBER1 and the keys untouched. An empty number or empty date passes, and dates are
            // parsed in the current culture.
            for (int i = 0; i < this.uds.Rows.Count; i++)
            {
                string number = (this.uds.Rows[i]["Number"] as string) ?? string.Empty;
                string deleteDay = (this.uds.Rows[i]["DeleteDay"] as string) ?? string.Empty;
                if ((number != string.Empty && !IsMyNumber(number)) || (deleteDay != string.Empty && !DateTime.TryParse(deleteDay, out date)))
                {
                    return (string)this.uds.Rows[i]["shimei"];
                }
            }
            // The data ID is created only on the first save, so the log and every NUMBER1 record
            // share it.
            if (D["X_DataID"].S == string.Empty)
            {
                D["X_DataID"].SS = CipherUtility.UuidCreate();
            }
            DataTable number1 = D.CipherD.T.Tables["NUMBER1"];
            SozokMyNumberLog.LogControl.ExecWriteMyNumberInputLog(number1, this.uds, SozokMyNumberLog.TABLE_NAME, D["X_DataID"].S, new string[] { SozokMyNumberLog.TABLE_NAME });
            for (int i = 0; i < this.uds.Rows.Count; i++)
            {
                UltraDataRow row = this.uds.Rows[i];
                string key = (string)row["Key"];
                string name = (string)row["shimei"];
                string number = (row["Number"] as string) ?? string.Empty;
                DataRow[] drs = number1.Select(string.Format("mynumber_id='{0}'", key.Replace("'", "''")));
                DataRow dr = drs.Length > 0 ? drs[0] : null;
                // A person with no stored record and no number entered is skipped, so blank rows
                // create no records.
                if (dr == null && number == string.Empty)
                {
                    continue;
                }
                if (dr == null)
                {
                    dr = number1.NewRow();
                    // The new record's VIEWIDX is the current maximum plus one, or 1 in an empty
                    // table; e.g. a maximum of 4 gives 5.
                    object max = number1.Compute("MAX(VIEWIDX)", string.Empty);
                    dr["VIEWIDX"] = max is DBNull ? 1 : (int)max + 1;
                    dr["mynumber_id"] = key;
                    number1.Rows.Add(dr);
                }
                dr["data_id"] = D["X_DataID"].S;
                dr["name"] = name;
                // If the user empties an existing record, that record stays in NUMBER1 with an
                // empty number.
                dr["mynumber"] = number;
                dr["deletedate"] = (row["DeleteDay"] as string) ?? string.Empty;
                // 同じ氏名の人（相続人・承継相続人・受贈者）にキーを付ける
                SozokMyNumberCls.SearchSameNameKeySetting(D, "KSOZK1_D_1_C1014", name, key, SozokMyNumberCls.MYNUBERKEYTYPE.None, string.Empty);
            }
            // Both stores are marked modified whenever validation passes, even if no row changed.
            D.CipherD.Modified = true;
            D.Modified = true;
            return null;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // EndEdit pushes the cell still being edited into uds so Commit sees its value.
            this.grid.EndEdit();
            string error = this.Commit();
            if (error != null)
            {
                Hand.Fendevio.MahoujinCommon2.MessageManager.SimpleMessageShow(this.Text, error + " のマイナンバーか削除予定日が正しくありません。", "マイナンバーは12桁の数字です。", string.Empty, Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning);
                // メッセージを閉じた後もキーは表のセルに
                this.grid.Focus();
                return;
            }
            // Setting DialogResult closes the modal dialog with OK.
            this.DialogResult = DialogResult.OK;
        }
    }
}
