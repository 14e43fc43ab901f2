/*
 * Fills tables of the DataManager's DataSet with generated test data, through one of two paths
 * chosen by the selected tab when button1 is pressed. The normal path asks the DataManager to
 * create rows in one table and then writes a wrapping counter, formatted or raw, into one chosen
 * column of every row. The other path clears KSYAIN1 and KOBETU6, adds a given number of paired
 * rows, then walks character codes upward from a hex start code and packs runs of characters into
 * fixed KOBETU6 text columns. It tags each KSYAIN1 row with the code range its record covers. Both
 * paths set D.InvokeEvent to false while writing rows and set it back to true in a finally block.
 * The second path runs inside a DialogProgress1 Worker delegate, then reports where it stopped and
 * copies the next start code to the clipboard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

using System.Threading;
using System.Globalization;
using System.Text;

namespace Hand.Fendevio.Lambda.Controls
{
    public class DebugDataCreateForm : Form
    {
        /// <summary>
        /// Every data path reads D.T, and only the constructor taking a DataManager assigns this;
        /// the parameterless constructor leaves it unset.
        /// </summary>
        DataManager D;

        //-------------------------
        //ここから、フォーム生成用
        //-------------------------
        private Label label1;
        private Label label2;
        /// <summary>
        /// Row count passed to CreateInitDBRows in the normal path; its designer default is 1000.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditor1;
        private Label label3;
        private Panel panel1;
        private Button button2;
        private Button button1;
        private System.ComponentModel.IContainer components;
        private Label label4;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private Label label6;
        private TextBox textBox1;
        private Label label5;
        /// <summary>
        /// First counter value written; its designer default is 1.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditor2;
        /// <summary>
        /// Counter value after which the counter wraps back to the start value; its designer
        /// default is 10000.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditor3;
        private Label label7;
        private TabControl tabControl1;
        private TabPage tabPageNormal;
        private TabPage tabPageDenshi;
        private Panel panel3;
        private RadioButton radioButtonKokuzei;
        private RadioButton radioButtonTihozei;
        private RadioButton radioButtonTihozeiError;
        private Label label9;
        /// <summary>
        /// Start code, parsed as hexadecimal, for the character-run path.
        /// </summary>
        private TextBox textBoxStartCodeNo;
        private Label label8;
        /// <summary>
        /// Number of record pairs to create, parsed as decimal.
        /// </summary>
        private TextBox textBoxRecordNum;

        /// <summary>
        /// Used by the designer; D stays unset here.
        /// </summary>
        public DebugDataCreateForm()
        {
            InitializeComponent();
        }
        //-------------------------
        //ここまで、フォーム生成用
        //-------------------------

        public DebugDataCreateForm(DataManager D_)
        {
            InitializeComponent();
            this.D = D_;

            // Lists every table name; choosing one fires comboBox1_SelectedIndexChanged, which
            // loads that table's columns into comboBox2.
            foreach (DataTable dt in D.T.Tables)
            {
                comboBox1.Items.Add(dt.TableName);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Dispatches on the selected tab; with neither tab selected, nothing runs.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if(this.tabControl1.SelectedTab == this.tabPageNormal)
            {
                this.NormalMakeData();
            }
            else if(this.tabControl1.SelectedTab == this.tabPageDenshi)
            {
                this.DenshiDataCheckDataMake();
            }
        }

        /// <summary>
        /// Writes a counter into one column of every row of the chosen table, wrapping the counter
        /// between the start and loop-end values. Any exception in the outer block is reported with
        /// the same table/column message.
        /// </summary>
        private void NormalMakeData()
        {
            try
            {
                string tableName = this.comboBox1.Text;
                string columnName = this.comboBox2.Text;
                // An empty format falls back to "{0}", so the bare counter is written.
                string fmtStr = this.textBox1.Text == "" ? "{0}" : this.textBox1.Text;

                if (tableName == "" || columnName == "")
                {
                    MessageBox.Show("テーブル名、カラム名を選択してください。");
                    return;
                }

                int num = 0;
                int cntStart = 1;
                int cnt = 1;
                int cntEnd = int.MaxValue;
                if (!int.TryParse(this.ultraNumericEditor1.Value.ToString(), out num)
                    || !int.TryParse(this.ultraNumericEditor2.Value.ToString(), out cntStart)
                    || !int.TryParse(this.ultraNumericEditor3.Value.ToString(), out cntEnd))
                {
                    MessageBox.Show("件数orカウンタスタートがおかしいです");
                    return;
                }
                // The counter always begins at the start value, whatever rows the table already
                // held.
                cnt = cntStart;

                // The column's type decides between a formatted string and a raw integer.
                bool isString = D.T.Tables[tableName].Columns[columnName].DataType == Type.GetType("System.String");

                //指定件数の空行を作成
                D.CreateInitDBRows(tableName, num);

                //行への代入処理ではイベントを起こさない
                D.InvokeEvent = false;

                try
                {
                    // Select() with no filter yields every row in the table after
                    // CreateInitDBRows, not only rows it may have added.
                    foreach (DataRow row in D.T.Tables[tableName].Select())
                    {
                        if (isString)
                        {
                            // When the format has "{0}", the counter is formatted into it:
                            // "EMP{0:D4}" with cnt 7 gives "EMP0007". Without "{0}", every row
                            // gets the same literal text.
                            row[columnName] = fmtStr.IndexOf("{0}") >= 0 ? string.Format(fmtStr, cnt) : fmtStr;
                        }
                        else
                        {
                            // For non-string columns, a format containing "{0}" writes the counter
                            // itself; otherwise the text must parse as an integer and is written
                            // as a constant. Non-numeric text throws, and the outer catch handles
                            // it.
                            row[columnName] = fmtStr.IndexOf("{0}") >= 0 ? cnt : Convert.ToInt32(fmtStr);
                        }
                        // Wraps the counter: start 1 and end 3 give 1,2,3,1,2,3. If end is below
                        // start, such as start 5 and end 3, the reset then increment leaves every
                        // row at 5.
                        if (cnt >= cntEnd)
                        {
                            cnt = cntStart - 1;
                        }
                        cnt++;
                    }
                }
                finally
                {
                    // Restores event raising even if an assignment throws partway through the
                    // rows.
                    D.InvokeEvent = true;
                }

                MessageBox.Show("処理完了");
            }
            catch
            {
                MessageBox.Show("実行エラー(テーブル名又はカラム名の指定が不正です。)");
            }
        }

        /// <summary>
        /// Builds character-coverage records. Each KOBETU6 row takes consecutive codes into up to
        /// five fields of at most 32 UTF-16 units each. A record ends early when the next code
        /// starts a block listed in IsCodeBlockFirst, so each listed block begins on a fresh
        /// record.
        /// </summary>
        private void DenshiDataCheckDataMake()
        {
            DataRow _syainRow;
            DataRow _kobetu6Row;

            bool _isKokuzeiMode = radioButtonKokuzei.Checked;
            bool _isTihozeiErrorMode = radioButtonTihozeiError.Checked;
            bool _isTihozeiMode = radioButtonTihozei.Checked;
            int _codeNo = 0;
            int _length = 0;
            string _fieldString = "";

            // Codes D800 to DFFF are surrogate values, which Char.ConvertFromUtf32 rejects. Codes
            // from 0x10000 up take two UTF-16 chars.
            int _surrogateStart = Convert.ToInt32("D800", 16);
            int _surrogateEnd = Convert.ToInt32("DFFF", 16);
            int _surrogate = Convert.ToInt32("10000", 16);

            // Both Unicode modes walk up to the last code point, 0x10FFFF. Shift-JIS mode treats
            // codes as two-byte values and stops past 0xEEFC.
            int _codeEnd = Convert.ToInt32(((_isKokuzeiMode || _isTihozeiErrorMode) ? "10FFFF" : "eefc"), 16);
            int _numOfRecord = Convert.ToInt32(textBoxRecordNum.Text);

            _codeNo = Convert.ToInt32(textBoxStartCodeNo.Text, 16);

            DataTable _syainTable = D.T.Tables["KSYAIN1"];
            DataTable _kobetu6Table = D.T.Tables["KOBETU6"];
            // Maps VIEWIDX to its KSYAIN1 row so the second pass can find the partner of each
            // KOBETU6 row.
            Dictionary<int, DataRow> _syainDictionary = new Dictionary<int, DataRow>();

            bool _nextBlock = false;

            // National mode fills five columns per record; both other modes fill only C1125.
            string[] _fieldNos = new string[] { "C1120", "C1121", "C1122", "C1158", "C1159" };
            if (!_isKokuzeiMode)
            {
                _fieldNos = new string[] { "C1125" };
            }

            // ここから、実行抑止ダイアログ（DialogProgress1）生成＆表示に関するロジック
            //
            using (DialogProgress1 _dialog = new DialogProgress1())
            {
                // Progress text shows the current and end codes in decimal.
                _dialog.SetCopySize(_codeNo.ToString() + "/" + _codeEnd.ToString());
                _dialog.SetCancelButtonVisible(true);
                _dialog.Text = "DBデータ作成中";

                // The delegate captures _codeNo. After ShowDialog returns, _codeNo tells how far
                // the walk got.
                _dialog.Worker = delegate(object e)
                {
                    // Dataset未更新化
                    //
                    D.InvokeEvent = false;

                    // アプリケーション例外捕捉用
                    //
                    try
                    {
                        //テーブルクリア
                        //
                        _syainTable.Clear();
                        // Clearing first keeps VIEWIDX values 1..N unique, so they match the
                        // dictionary keys added below.
                        _kobetu6Table.Clear();
                        
                        //行数作成
                        //
                        for(int i = 0; i < _numOfRecord; i++)
                        {
                            // Each index i gets a KSYAIN1 row with VIEWIDX and C1 set to i+1 and
                            // C2 set to 1, plus a KOBETU6 row with the same VIEWIDX.
                            _syainRow = _syainTable.NewRow();
                            _syainRow.BeginEdit();
                            _syainRow["VIEWIDX"] = i + 1;
                            _syainRow["C1"] = i + 1;
                            _syainRow["C2"] = 1;
                            _syainRow.EndEdit();

                            //従業員１テーブルに行を追加
                            //
                            _syainTable.Rows.Add(_syainRow);

                            //従業員１テーブルの辞書にレコードを追加
                            //
                            _syainDictionary.Add(i + 1, _syainRow);

                            //振込先テーブルに行を追加
                            //
                            _kobetu6Row = _kobetu6Table.NewRow();
                            _kobetu6Row.BeginEdit();
                            _kobetu6Row["VIEWIDX"] = i + 1;
                            _kobetu6Row["C1062"] = 0;

                            foreach (string fieldNo in _fieldNos)
                            {
                                // Sets the "A_" column paired with every field that may receive
                                // text to byte 3.
                                _kobetu6Row["A_" + fieldNo] = (byte)3;
                            }
                            _kobetu6Row.EndEdit();

                            _kobetu6Table.Rows.Add(_kobetu6Row);
                        }


                        // 行数作成後からの処理では、表示レコードから、名前等の文字を作成する。
                        //
                        foreach (DataRow row in _kobetu6Table.Rows)
                        {
                            // ダイアログの進行度Lengthを設定
                            //
                            _dialog.SetCopySize(_codeNo.ToString() + "/" + _codeEnd.ToString());

                            // ループの初期化
                            //
                            _nextBlock = false;

                            // 従業員テーブルの作成
                            //
                            _syainDictionary.TryGetValue(Convert.ToInt32(row["VIEWIDX"]), out _syainRow);
                            // Starts the range label with the first code in hex; after the fields
                            // are filled, the code before the next one is appended, giving for
                            // example "3040 - 305f".
                            _syainRow["C14"] = Convert.ToString(_codeNo, 16) + " - ";


                            // DataRow編集開始
                            //
                            row.BeginEdit();

                            // フィールドループ
                            //
                            foreach (string fieldNo in _fieldNos)
                            {
                                // Each field starts empty. _length counts UTF-16 units, not
                                // characters.
                                _fieldString = "";
                                _length = 0;

                                // 文字列編集ループ
                                //
                                while(true)
                                {
                                    try
                                    {
                                        //-----------------------------------------------------
                                        // 非シフトＪＩＳコードなUnicodeのみで作成する場合
                                        //-----------------------------------------------------
                                        if (_isTihozeiErrorMode)
                                        {
                                            // In the non-Shift-JIS mode, codes for which
                                            // Utility.IsConvertEncoding returns true for shift-jis
                                            // are passed over without counting toward the length.
                                            string str = System.Char.ConvertFromUtf32(_codeNo);
                                            byte[] retByte = null;
                                            if (Utility.IsConvertEncoding(str, "shift-jis", out retByte))
                                            {
                                                // シフトＪＩＳに変換できる場合は次の文字へ
                                                _codeNo++;
                                                continue;
                                            }
                                        }

                                        // 文字数
                                        _length += (_codeNo >= _surrogate ? 2 : 1);     //サロゲートペア文字のため、文字列は２文字になる

                                        //現在のデータをクリアして、次のフィールドへ移行する。
                                        if (_length > 32)
                                        {
                                            // The code that overflowed is neither appended nor
                                            // advanced, so it opens the next field. If it starts a
                                            // listed block, it opens the next record instead.
                                            _nextBlock = this.IsCodeBlockFirst(_codeNo, _isKokuzeiMode || _isTihozeiErrorMode);
                                            break;
                                        }

                                        //半角の制御文字コードは飛ばして次コードへ
                                        if ((_isKokuzeiMode || _isTihozeiErrorMode) || _codeNo < 0x00e0)    //Unicode出力の場合はすべて処理。シフトＪＩＳの場合は半角カタカナまでをチェック
                                        {
                                            if (System.Char.GetUnicodeCategory(System.Char.ConvertFromUtf32(_codeNo), 0) == System.Globalization.UnicodeCategory.Control)
                                            {
                                                _codeNo++;
                                                continue;
                                            }
                                        }

                                        // Post-increment appends the current code's text and then
                                        // moves to the next code. An empty result still consumes
                                        // the code.
                                        _fieldString += this.GetStringbyCode(_codeNo++, _isKokuzeiMode, _isTihozeiErrorMode);

                                        // コード番号オーバー
                                        if(_codeNo > _codeEnd)
                                        {
                                            break;
                                        }


                                        // コード番号スキップ
                                        //
                                        if (_isKokuzeiMode || _isTihozeiErrorMode)     //Unicodeの場合
                                        {
                                            // Jumps straight from D800 to E000 so ConvertFromUtf32
                                            // never sees a surrogate value; for example, appending
                                            // D7FF leads next to E000.
                                            if (_surrogateStart <= _codeNo && _codeNo <= _surrogateEnd)  //UTF16論理文字のサロゲートペア(D800からDFFF)はスキップ
                                                _codeNo = _surrogateEnd + 1;
                                        }
                                        else                                            //Shift_JISの場合
                                        {
                                            // Moves the code past byte values and ranges that
                                            // SkipCodeNo treats as unused in Shift-JIS.
                                            _codeNo = this.SkipCodeNo(_codeNo);
                                        }

                                        // Tested after the skip, so the record ends exactly where
                                        // the next code begins a listed block.
                                        _nextBlock = this.IsCodeBlockFirst(_codeNo, _isKokuzeiMode || _isTihozeiErrorMode);

                                        if (_nextBlock)
                                        {
                                            break;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                // The field is written even when empty or cut short.
                                row[fieldNo] = _fieldString;

                                // On a block start or past the end, this record's later fields are
                                // left unassigned.
                                if (_nextBlock || _codeNo > _codeEnd)
                                {
                                    break;
                                }
                            }
                            row.EndEdit();

                            // コード番号表示
                            //
                            _syainRow["C14"] = (string)_syainRow["C14"] + Convert.ToString(_codeNo - 1, 16);

                            // Once past the end, the remaining KOBETU6 rows get no text.
                            if (_codeNo > _codeEnd)
                            {
                                break;
                            }

                            // ダイアログの進行度Valueを設定
                            _dialog.SetPosition(_codeNo * 100 / _codeEnd);

                        }

                        // ダイアログの進行度Valueを設定
                        _dialog.SetPosition(100);

                        // レコードデータ作成完成
                        _dialog.DialogResult = DialogResult.OK;
                       

                    }
                    catch (ThreadAbortException)
                    {
                        // A ThreadAbortException marks the dialog Cancel; the records written so
                        // far stay in the tables.
                        _dialog.DialogResult = DialogResult.Cancel;
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // Dataset未更新化終了
                        //
                        D.InvokeEvent = true;
                    }

                };

                // Returns once the dialog closes. Both the message and the clipboard read the
                // _codeNo the worker left behind.
                _dialog.ShowDialog();

                // Reports the code before the stop point and the next code to start from, both in
                // hex.
                MessageBox.Show("Code No. " + Convert.ToString(_codeNo - 1, 16) + "　で終了しました。" + Environment.NewLine + "次は" + Convert.ToString(_codeNo, 16) + " から開始して下さい。");

                // Puts the next start code on the clipboard in the hex form textBoxStartCodeNo
                // expects, so the next run can resume there.
                Clipboard.SetText(Convert.ToString(_codeNo, 16));
            }

            
        }

        /// <summary>
        /// Reloads the column list for the chosen table. Any error is swallowed, leaving comboBox2
        /// empty.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.comboBox2.Items.Clear();

                foreach (DataColumn dc in D.T.Tables[this.comboBox1.Text].Columns)
                {
                    this.comboBox2.Items.Add(dc.ColumnName);
                }
                
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the text for one code. National mode returns the code point itself. The
        /// non-Shift-JIS mode returns it only when Shift-JIS cannot represent it, and "" otherwise.
        /// Shift-JIS mode splits the code into high and low bytes and decodes them, returning ""
        /// when decoding produces a replacement marker.
        /// </summary>
        private string GetStringbyCode(int codeNo_, bool isKokuzei_, bool isTihozeiError_)
        {
            if(isKokuzei_)
                return System.Char.ConvertFromUtf32(codeNo_);
            if (isTihozeiError_)
            { 
                string str = System.Char.ConvertFromUtf32(codeNo_);
                byte[] retByte = null;
                if (Utility.IsConvertEncoding(str, "shift-jis", out retByte))
                {
                    // シフトＪＩＳに変換できる場合は次の文字へ
                    str = "";
                }
                return str;
            }
            else
            {
                Encoding enc = Encoding.GetEncoding("shift-jis",
                        new EncoderReplacementFallback("(unknown)"),
                        new DecoderReplacementFallback("(error)"));

                byte[] bs = new byte[2];
                // 0x8140 splits into bytes 81 and 40. A code below 0x100, such as 0x41, gives
                // bytes 00 and 41, which decode to "\0A".
                bs[0] = (byte)(((int)codeNo_ & 0xff00) >> 8);
                bs[1] = (byte)((int)codeNo_ & 0xff);

                string len = enc.GetString(bs);

                if (!len.Contains("(unknown)") && !len.Contains("(error)"))
                    return len.Trim('\0');
                return "";
            }
        }

        /// <summary>
        /// Returns true only when the code equals a listed value exactly. A code stepped over by a
        /// skip never matches.
        /// </summary>
        private bool IsCodeBlockFirst(int codeNo_, bool isKokuzei_)
        {

            if (isKokuzei_)
            {
                int[] kokuzeiUblockCodeNos = {0x0000, 0x0080, 0x0100, 0x0180, 0x0250, 0x02b0, 0x0300, 0x0370, 0x0400, 0x0500
                    , 0x0530, 0x0590, 0x0600, 0x0700, 0x0750, 0x0780, 0x07c0, 0x0800, 0x0840, 0x08a0, 0x0900, 0x0980, 0x0a00, 0x0a80
                    , 0x0b00, 0x0b80, 0x0c00, 0x0c80, 0x0d00, 0x0d80, 0x0e00, 0x0e80, 0x0f00, 0x1000, 0x10a0, 0x1100, 0x1200, 0x1380
                    , 0x13a0, 0x1400, 0x1680, 0x16a0, 0x1700, 0x1720, 0x1740, 0x1760, 0x1780, 0x1800, 0x18b0, 0x1900, 0x1950, 0x1980
                    , 0x19e0, 0x1a00, 0x1a20, 0x1b00, 0x1b80, 0x1bc0, 0x1c00, 0x1c50, 0x1cc0, 0x1cd0, 0x1d00, 0x1d80, 0x1dc0, 0x1e00
                    , 0x1f00, 0x2000, 0x2070, 0x20a0, 0x20d0, 0x2100, 0x2150, 0x2190, 0x2200, 0x2300, 0x2400, 0x2440, 0x2460, 0x2500
                    , 0x2580, 0x25a0, 0x2600, 0x2700, 0x27c0, 0x27f0, 0x2800, 0x2900, 0x2980, 0x2a00, 0x2b00, 0x2c00, 0x2c60, 0x2c80
                    , 0x2d00, 0x2d30, 0x2d80, 0x2de0, 0x2e00, 0x2e80, 0x2f00, 0x2ff0, 0x3000, 0x3040, 0x30a0, 0x3100, 0x3130, 0x3190, 0x31a0
                    , 0x31c0, 0x31f0, 0x3200, 0x3300, 0x3400, 0x4dc0, 0x4e00, 0xa000, 0xa490, 0xa4d0, 0xa500, 0xa640, 0xa6a0, 0xa700, 0xa720
                    , 0xa800, 0xa830, 0xa840, 0xa880, 0xa8e0, 0xa900, 0xa930, 0xa960, 0xa980, 0xaa00, 0xaa60, 0xaa80, 0xaae0, 0xab00
                    , 0xabc0, 0xac00, 0xd7b0, 0xd800, 0xdb80, 0xdc00, 0xe000, 0xf900, 0xfb00, 0xfb50, 0xfe00, 0xfe10, 0xfe20, 0xfe30, 0xfe50
                    , 0xfe70, 0xff00, 0xfff0, 0x10000, 0x10080, 0x10100, 0x10140, 0x10190, 0x101d0, 0x10280, 0x102a0, 0x10300, 0x10330, 0x10380
                    , 0x103a0, 0x10400, 0x10450, 0x10480, 0x10800, 0x10840, 0x10900, 0x10920, 0x10980, 0x109a0, 0x10a00, 0x10a60, 0x10b00, 0x10b40, 0x10b60, 0x10c00, 0x10e60
                    , 0x11000, 0x11080, 0x110d0, 0x11100, 0x11180, 0x11680, 0x12000, 0x12400, 0x13000, 0x16800, 0x16f00, 0x1b000, 0x1d000, 0x1d100, 0x1d200, 0x1d300
                    , 0x1d360, 0x1d400, 0x1ee00, 0x1f000, 0x1f030, 0x1f0a0, 0x1f100, 0x1f200, 0x1f300, 0x1f600, 0x1f680, 0x1f700, 0x20000, 0x2a700, 0x2b740, 0x2f800
                    , 0xe0000, 0xe0100, 0xf0000, 0x100000 };
                

                foreach (int code in kokuzeiUblockCodeNos)
                {
                    if (codeNo_ == code)
                    {
                        return true;
                    }
                }
            }
            else
            {
                int[] tihozeiJblockCodeNos = { 0x0, 0xa0, 0x8140, 0x8250, 0x829f, 0x8340, 0x8740, 0xfa40, 0x875f, 0x877e
                        , 0x839f, 0x8440, 0x849f, 0x889f, 0x989f };

                foreach (int code in tihozeiJblockCodeNos)
                {
                    if (codeNo_ == code)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Moves a Shift-JIS code forward past unused values. It first fixes the trail byte: below
        /// 0x40 goes to lead:40, above 0xFC goes to the next lead's 0x40, and 0x7F goes to 0x80. It
        /// then jumps gaps in ascending order, so one step's result can be moved again: 0x81FD
        /// becomes 0x8240, then 0x824F.
        /// </summary>
        private int SkipCodeNo(int codeNo_)
        {
            byte[] bs = new byte[2];
            bs[0] = (byte)(((int)codeNo_ & 0xff00) >> 8);
            bs[1] = (byte)((int)codeNo_ & 0xff);

            // Trail-byte checks apply only to two-byte codes with a lead byte of at least 0x81.
            if (bs[0] >= 0x81)
            {
                if (bs[1] < 0x40)
                    codeNo_ = (codeNo_ & 0xff00) + 0x40;

                else if (bs[1] > 0xfc)
                    codeNo_ = (codeNo_ & 0xff00) + 0x140;

                else if (bs[1] == 0x7f)
                    ++codeNo_;
            }

            // After the single-byte codes below 0xE0, the walk continues at 0x8140.
            if (0xe0 <= codeNo_ && codeNo_ < 0x8140)
                codeNo_ = 0x8140;

            if (0x81ad <= codeNo_ && codeNo_ < 0x81b8)
                codeNo_ = 0x81b8;

            if (0x81c0 <= codeNo_ && codeNo_ < 0x81c8)
                codeNo_ = 0x81c8;
            
            if (0x81cf <= codeNo_ && codeNo_ < 0x81da)
                codeNo_ = 0x81da;

            if (0x81e9 <= codeNo_ && codeNo_ < 0x81f0)
                codeNo_ = 0x81f0;

            if (0x81f8 <= codeNo_ && codeNo_ < 0x81fc)
                codeNo_ = 0x81fc;

            if (0x8240 <= codeNo_ && codeNo_ < 0x824f)
                codeNo_ = 0x824f;

            if (0x8259 <= codeNo_ && codeNo_ < 0x8260)
                codeNo_ = 0x8260;

            if (0x827a <= codeNo_ && codeNo_ < 0x8281)
                codeNo_ = 0x8281;

            if (0x829b <= codeNo_ && codeNo_ < 0x829f)
                codeNo_ = 0x829f;

            if (0x82f2 <= codeNo_ && codeNo_ < 0x8340)
                codeNo_ = 0x8340;

            if (0x8397 <= codeNo_ && codeNo_ < 0x839f)
                codeNo_ = 0x839f;

            if (0x83b7 <= codeNo_ && codeNo_ < 0x83bf)
                codeNo_ = 0x83bf;

            if (0x83d7 <= codeNo_ && codeNo_ < 0x8440)
                codeNo_ = 0x8440;

            if (0x8461 <= codeNo_ && codeNo_ < 0x8470)
                codeNo_ = 0x8470;

            if (0x8492 <= codeNo_ && codeNo_ < 0x849f)
                codeNo_ = 0x849f;

            if (0x84bf <= codeNo_ && codeNo_ < 0x8740)
                codeNo_ = 0x8740;

            if (0x8776 <= codeNo_ && codeNo_ < 0x877e)
                codeNo_ = 0x877e;

            // Skips the single code 0x877F, moving to 0x8780.
            if (codeNo_ == 0x877f)
                ++codeNo_;

            if (0x879d <= codeNo_ && codeNo_ < 0x889f)
                codeNo_ = 0x889f;

            if (0x9873 <= codeNo_ && codeNo_ < 0x989f)
                codeNo_ = 0x989f;

            if (0x9ffd <= codeNo_ && codeNo_ < 0xe040)
                codeNo_ = 0xe040;

            if (0xeaa5 <= codeNo_ && codeNo_ < 0xed40)
                codeNo_ = 0xed40;

            if (0xeeed <= codeNo_ && codeNo_ < 0xeeef)
                codeNo_ = 0xeeef;

            return codeNo_;
        }

        //-----------------------------------
        // ここからフォーム生成用プログラム
        //-----------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only on an explicit dispose, not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 設計者サポートに必要なメソッドです。このメソッドの内容は、
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ultraNumericEditor1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ultraNumericEditor2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraNumericEditor3 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label7 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageNormal = new System.Windows.Forms.TabPage();
            this.tabPageDenshi = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioButtonKokuzei = new System.Windows.Forms.RadioButton();
            this.radioButtonTihozei = new System.Windows.Forms.RadioButton();
            this.radioButtonTihozeiError = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxStartCodeNo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxRecordNum = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor3)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageNormal.SuspendLayout();
            this.tabPageDenshi.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 26);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "テーブル名";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 86);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(145, 46);
            this.label2.TabIndex = 2;
            this.label2.Text = "データ件数（総計）\r\n(件数は減りません)";
            // 
            // ultraNumericEditor1
            // 
            this.ultraNumericEditor1.Location = new System.Drawing.Point(330, 93);
            this.ultraNumericEditor1.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.ultraNumericEditor1.MinValue = 0;
            this.ultraNumericEditor1.Name = "ultraNumericEditor1";
            this.ultraNumericEditor1.PromptChar = ' ';
            this.ultraNumericEditor1.Size = new System.Drawing.Size(370, 32);
            this.ultraNumericEditor1.TabIndex = 0;
            this.ultraNumericEditor1.Value = 1000;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 156);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(175, 46);
            this.label3.TabIndex = 4;
            this.label3.Text = "インクリメントカラム名\r\n(例：C1)";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 517);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(999, 81);
            this.panel1.TabIndex = 2;
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(206, 27);
            this.button2.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(105, 30);
            this.button2.TabIndex = 1;
            this.button2.Text = "終了";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(542, 6);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(430, 69);
            this.label4.TabIndex = 7;
            this.label4.Text = "このツールでデータを作成した場合、\r\nそれぞれのデータの最初の描画が普段より時間がかかります。\r\n（初回だけです）";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(81, 27);
            this.button1.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(105, 30);
            this.button1.TabIndex = 0;
            this.button1.Text = "実行";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(330, 23);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(282, 31);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(330, 164);
            this.comboBox2.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(370, 31);
            this.comboBox2.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(24, 226);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(292, 46);
            this.label6.TabIndex = 4;
            this.label6.Text = "書式文字列（文字列用）\r\n（{0}にインクリメントカウンタが入る）";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(330, 234);
            this.textBox1.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(370, 30);
            this.textBox1.TabIndex = 2;
            this.textBox1.Text = "{0}";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 308);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(150, 23);
            this.label5.TabIndex = 4;
            this.label5.Text = "カウンタスタートNo";
            // 
            // ultraNumericEditor2
            // 
            this.ultraNumericEditor2.Location = new System.Drawing.Point(330, 303);
            this.ultraNumericEditor2.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.ultraNumericEditor2.MinValue = 0;
            this.ultraNumericEditor2.Name = "ultraNumericEditor2";
            this.ultraNumericEditor2.PromptChar = ' ';
            this.ultraNumericEditor2.Size = new System.Drawing.Size(370, 32);
            this.ultraNumericEditor2.TabIndex = 3;
            this.ultraNumericEditor2.Value = 1;
            // 
            // ultraNumericEditor3
            // 
            this.ultraNumericEditor3.Location = new System.Drawing.Point(330, 374);
            this.ultraNumericEditor3.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.ultraNumericEditor3.MinValue = 0;
            this.ultraNumericEditor3.Name = "ultraNumericEditor3";
            this.ultraNumericEditor3.PromptChar = ' ';
            this.ultraNumericEditor3.Size = new System.Drawing.Size(370, 32);
            this.ultraNumericEditor3.TabIndex = 4;
            this.ultraNumericEditor3.Value = 10000;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(24, 379);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(132, 23);
            this.label7.TabIndex = 4;
            this.label7.Text = "カウンタLoopEnd";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageNormal);
            this.tabControl1.Controls.Add(this.tabPageDenshi);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(999, 517);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPageNormal
            // 
            this.tabPageNormal.Controls.Add(this.label1);
            this.tabPageNormal.Controls.Add(this.comboBox1);
            this.tabPageNormal.Controls.Add(this.label2);
            this.tabPageNormal.Controls.Add(this.textBox1);
            this.tabPageNormal.Controls.Add(this.ultraNumericEditor1);
            this.tabPageNormal.Controls.Add(this.comboBox2);
            this.tabPageNormal.Controls.Add(this.ultraNumericEditor2);
            this.tabPageNormal.Controls.Add(this.ultraNumericEditor3);
            this.tabPageNormal.Controls.Add(this.label3);
            this.tabPageNormal.Controls.Add(this.label7);
            this.tabPageNormal.Controls.Add(this.label6);
            this.tabPageNormal.Controls.Add(this.label5);
            this.tabPageNormal.Location = new System.Drawing.Point(4, 32);
            this.tabPageNormal.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.tabPageNormal.Name = "tabPageNormal";
            this.tabPageNormal.Padding = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.tabPageNormal.Size = new System.Drawing.Size(991, 481);
            this.tabPageNormal.TabIndex = 0;
            this.tabPageNormal.Text = "通常";
            this.tabPageNormal.UseVisualStyleBackColor = true;
            // 
            // tabPageDenshi
            // 
            this.tabPageDenshi.Controls.Add(this.panel3);
            this.tabPageDenshi.Location = new System.Drawing.Point(4, 32);
            this.tabPageDenshi.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.tabPageDenshi.Name = "tabPageDenshi";
            this.tabPageDenshi.Padding = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.tabPageDenshi.Size = new System.Drawing.Size(991, 481);
            this.tabPageDenshi.TabIndex = 1;
            this.tabPageDenshi.Text = "電子申告データチェック用";
            this.tabPageDenshi.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.textBoxStartCodeNo);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.textBoxRecordNum);
            this.panel3.Controls.Add(this.radioButtonKokuzei);
            this.panel3.Controls.Add(this.radioButtonTihozei);
            this.panel3.Controls.Add(this.radioButtonTihozeiError);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(4, 6);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(983, 155);
            this.panel3.TabIndex = 1;
            // 
            // radioButtonKokuzei
            // 
            this.radioButtonKokuzei.AutoSize = true;
            this.radioButtonKokuzei.Checked = true;
            this.radioButtonKokuzei.Location = new System.Drawing.Point(21, 15);
            this.radioButtonKokuzei.Name = "radioButtonKokuzei";
            this.radioButtonKokuzei.Size = new System.Drawing.Size(191, 27);
            this.radioButtonKokuzei.TabIndex = 0;
            this.radioButtonKokuzei.TabStop = true;
            this.radioButtonKokuzei.Text = "全Unicode出力(国税用)";
            this.radioButtonKokuzei.UseVisualStyleBackColor = true;
            // 
            // radioButtonTihozei
            // 
            this.radioButtonTihozei.AutoSize = true;
            this.radioButtonTihozei.Location = new System.Drawing.Point(20, 81);
            this.radioButtonTihozei.Name = "radioButtonTihozei";
            this.radioButtonTihozei.Size = new System.Drawing.Size(255, 27);
            this.radioButtonTihozei.TabIndex = 0;
            this.radioButtonTihozei.TabStop = true;
            this.radioButtonTihozei.Text = "全Shift-JISコード出力(地方税用)";
            this.radioButtonTihozei.UseVisualStyleBackColor = true;
            // 
            // radioButtonTihozeiError
            // 
            this.radioButtonTihozeiError.AutoSize = true;
            this.radioButtonTihozeiError.Location = new System.Drawing.Point(21, 48);
            this.radioButtonTihozeiError.Name = "radioButtonTihozeiError";
            this.radioButtonTihozeiError.Size = new System.Drawing.Size(344, 27);
            this.radioButtonTihozeiError.TabIndex = 0;
            this.radioButtonTihozeiError.TabStop = true;
            this.radioButtonTihozeiError.Text = "非Shift-JISコードなUnicodeを出力(地方税用)";
            this.radioButtonTihozeiError.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(422, 53);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(110, 23);
            this.label9.TabIndex = 2;
            this.label9.Text = "開始コードNo.";
            // 
            // textBoxStartCodeNo
            // 
            this.textBoxStartCodeNo.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.textBoxStartCodeNo.Location = new System.Drawing.Point(538, 50);
            this.textBoxStartCodeNo.Name = "textBoxStartCodeNo";
            this.textBoxStartCodeNo.Size = new System.Drawing.Size(100, 30);
            this.textBoxStartCodeNo.TabIndex = 1;
            this.textBoxStartCodeNo.Text = "0";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(422, 18);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(85, 23);
            this.label8.TabIndex = 2;
            this.label8.Text = "レコード数";
            // 
            // textBoxRecordNum
            // 
            this.textBoxRecordNum.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.textBoxRecordNum.Location = new System.Drawing.Point(538, 15);
            this.textBoxRecordNum.Name = "textBoxRecordNum";
            this.textBoxRecordNum.Size = new System.Drawing.Size(100, 30);
            this.textBoxRecordNum.TabIndex = 1;
            this.textBoxRecordNum.Text = "0";
            // 
            // DebugDataCreateForm
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 23F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(999, 598);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.Name = "DebugDataCreateForm";
            this.Text = "デバッグデータ作成";
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor3)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageNormal.ResumeLayout(false);
            this.tabPageNormal.PerformLayout();
            this.tabPageDenshi.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
