/*
 * Recalculates, for the form HHZ000, every record keyed by C1 across a set of typed tables held in
 * the DataManager's DataSet (D.T cast to DB). Calculate walks the HHZ0KN1 rows in C10 order and
 * runs RowCalculate for each key. Each Calculate_NODATABASE method first copies screen values from
 * D into one HHZ0101 or HHZ0501 row and then runs RowCalculate for the key held in HHZ010_T_0_0_0.
 * RowCalculate finds one row per table for the key and pads the detail tables HHZ0102, HHZ0502 and
 * HHZ0503. It then calls the per-table calculations in a fixed order, several of them twice with a
 * pass number of 1 and then 2. All results are written in place into the shared DataSet rows, so a
 * later step sees what an earlier step wrote.
 */
using System;
using System.Data;

namespace Hand.Fendevio.Sozok31
{
    public partial class CalculateHHZ000 : Hand.Fendevio.Lambda.ICalculate
    {
        /// <summary>
        /// 計算対象となるフォーム名を返します。
        /// </summary>
        public string FormName
        {
            get
            {
                // A constant name with no lookup: the same string is returned on every call.
                return "HHZ000";
            }
        }

        #region ICalculate メンバ
        /// <summary>
        /// この計算プラグインを使用する画面がアクティブになった際に自動的に実行されます
        /// </summary>
        /// <param name="D">データマネージャ</param>
        /// <param name="eventArgs_">イベントarg</param>
        public void Calculate(Lambda.DataManager D, EventArgs eventArgs_)
        {
            // Any exception ends the loop and is discarded, so keys after the failing one are not
            // recalculated and the caller gets no error, unlike the other public methods, which
            // pass exceptions on.
            try
            {
                // An empty filter selects every HHZ0KN1 row and the sort argument orders them by
                // C10, so keys are recalculated in C10 order rather than in table order.
                foreach (DB.HHZ0KN1Row _HHZ0KN1Row in ((DB)D.T).HHZ0KN1.Select(string.Empty, "C10"))
                {
                    this.RowCalculate(D, eventArgs_, _HHZ0KN1Row.C1);
                }
            }
            catch { }
        }
        #endregion ICalculate メンバ
        /// <summary>
        /// 非連動確認用、1-2-1_評価会社の判定_基礎データ
        /// </summary>
        /// <param name="D">ライブラリ内データマネージャ</param>
        /// <param name="eventArgs_">たぶん、イベント</param>
        public void Calculate_NODATABASE_HHZ0101(Lambda.DataManager D, EventArgs eventArgs_)
        {
            DataRow[] _DataRowArray = null;
            try
            {
                // The key comes from the screen value HHZ010_T_0_0_0 as a string and is spliced
                // into the filter expression, so it has to read as a literal that matches the C1
                // column.
                _DataRowArray = ((DB)D.T).HHZ0101.Select("C1=" + D["HHZ010_T_0_0_0"].S);
                // When no HHZ0101 row has this key, nothing is copied and RowCalculate is not run.
                if (_DataRowArray.Length > 0)
                {
                    #region データの更新
                    // Only the first match is edited, which relies on C1 identifying at most one
                    // HHZ0101 row.
                    DB.HHZ0101Row _HHZ0101row = _DataRowArray[0] as DB.HHZ0101Row;
                    // BeginEdit holds back row change events and constraint checks until EndEdit,
                    // so the whole set of values is applied as one edit.
                    _HHZ0101row.BeginEdit();
                    _HHZ0101row.C71 = (string)D["HHZ010_T_1_1_1"].S;
                    _HHZ0101row.C81 = (decimal)D["HHZ010_T_1_1_2"].C;
                    // The A value is converted to int and then narrowed to byte. In the default
                    // unchecked context a value above 255 keeps only its low 8 bits, so 256 would
                    // be stored as 0.
                    _HHZ0101row.A_C101 = (byte)(int)D["HHZ010_T_1_1_3"].A;
                    _HHZ0101row.A_C103 = (byte)(int)D["HHZ010_T_1_1_5"].A;
                    _HHZ0101row.A_C104 = (byte)(int)D["HHZ010_T_1_1_6"].A;
                    // The screen fields _3, _5 and _6 each feed two columns: their A part goes to
                    // an A_ column above and their C part to the matching C column here.
                    _HHZ0101row.C101 = (decimal)D["HHZ010_T_1_1_3"].C;
                    _HHZ0101row.C103 = (decimal)D["HHZ010_T_1_1_5"].C;
                    _HHZ0101row.C104 = (decimal)D["HHZ010_T_1_1_6"].C;
                    _HHZ0101row.EndEdit();
                    #endregion
                    // The same key is read as an integer through I, so the row just edited is part
                    // of the recalculation that follows.
                    RowCalculate(D, eventArgs_, (int)D["HHZ010_T_0_0_0"].I);
                }
            }
            catch (Exception _E)
            {
                // Errors from the lookup, the casts or RowCalculate go back to the caller instead
                // of being swallowed as in Calculate.
                throw _E;
            }
        }
        /// <summary>
        /// 非連動確認用、1-2-2-2_所有物件の状況_土地（体裁）
        /// </summary>
        /// <param name="D">ライブラリ内データマネージャ</param>
        /// <param name="eventArgs_">たぶん、イベント</param>
        public void Calculate_NODATABASE_HHZ0501(Lambda.DataManager D, EventArgs eventArgs_)
        {
            DataRow[] _DataRowArray = null;
            try
            {
                // Like the HHZ0101 variant, the key comes from the HHZ010 screen field, even
                // though the copied values come from HHZ050 fields.
                _DataRowArray = ((DB)D.T).HHZ0501.Select("C1=" + D["HHZ010_T_0_0_0"].S);
                if (_DataRowArray.Length > 0)
                {
                    #region データの更新
                    DB.HHZ0501Row _HHZ0501row = _DataRowArray[0] as DB.HHZ0501Row;
                    _HHZ0501row.BeginEdit();
                    // Each screen field fills a pair of columns: its A part goes to the A_ column
                    // and its value to the column of the same number. The value is taken from C
                    // for most fields and from S for C104, C304, C314, C324 and C204.
                    _HHZ0501row.A_C102 = (byte)(int)D["HHZ050_T_1_1_1"].A;
                    _HHZ0501row.C102 = D["HHZ050_T_1_1_1"].C;
                    _HHZ0501row.A_C103 = (byte)(int)D["HHZ050_T_1_1_2"].A;
                    _HHZ0501row.C103 = D["HHZ050_T_1_1_2"].C;
                    _HHZ0501row.A_C104 = (byte)(int)D["HHZ050_T_1_1_3"].A;
                    _HHZ0501row.C104 = D["HHZ050_T_1_1_3"].S;
                    _HHZ0501row.A_C302 = (byte)(int)D["HHZ050_T_1_1_4"].A;
                    _HHZ0501row.C302 = D["HHZ050_T_1_1_4"].C;
                    _HHZ0501row.A_C303 = (byte)(int)D["HHZ050_T_1_1_5"].A;
                    _HHZ0501row.C303 = D["HHZ050_T_1_1_5"].C;
                    _HHZ0501row.A_C304 = (byte)(int)D["HHZ050_T_1_1_6"].A;
                    _HHZ0501row.C304 = D["HHZ050_T_1_1_6"].S;
                    _HHZ0501row.A_C312 = (byte)(int)D["HHZ050_T_1_1_7"].A;
                    _HHZ0501row.C312 = D["HHZ050_T_1_1_7"].C;
                    _HHZ0501row.A_C314 = (byte)(int)D["HHZ050_T_1_1_8"].A;
                    _HHZ0501row.C314 = D["HHZ050_T_1_1_8"].S;
                    _HHZ0501row.A_C322 = (byte)(int)D["HHZ050_T_1_1_9"].A;
                    _HHZ0501row.C322 = D["HHZ050_T_1_1_9"].C;
                    _HHZ0501row.A_C323 = (byte)(int)D["HHZ050_T_1_1_10"].A;
                    _HHZ0501row.C323 = D["HHZ050_T_1_1_10"].C;
                    _HHZ0501row.A_C324 = (byte)(int)D["HHZ050_T_1_1_11"].A;
                    _HHZ0501row.C324 = D["HHZ050_T_1_1_11"].S;
                    // Fields from section 2_1 of the screen go to the C2xx column pairs, while
                    // section 1_1 fills the C1xx and C3xx pairs.
                    _HHZ0501row.A_C202 = (byte)(int)D["HHZ050_T_2_1_1"].A;
                    _HHZ0501row.C202 = D["HHZ050_T_2_1_1"].C;
                    _HHZ0501row.A_C203 = (byte)(int)D["HHZ050_T_2_1_2"].A;
                    _HHZ0501row.C203 = D["HHZ050_T_2_1_2"].C;
                    _HHZ0501row.A_C204 = (byte)(int)D["HHZ050_T_2_1_3"].A;
                    _HHZ0501row.C204 = D["HHZ050_T_2_1_3"].S;
                    _HHZ0501row.EndEdit();
                    #endregion
                    // The recalculation covers the row just edited, so values derived from these
                    // inputs are refreshed at once.
                    RowCalculate(D, eventArgs_, (int)D["HHZ010_T_0_0_0"].I);
                }
            }
            catch (Exception _E)
            {
                throw _E;
            }
        }
        /// <summary>
        /// 行計算を行います。
        /// </summary>
        /// <param name="D">データマネージャー</param>
        /// <param name="eventArgs_">イベント</param>
        /// <param name="Key_">計算を行いたい行のKey</param>
        public void RowCalculate(Lambda.DataManager D, EventArgs eventArgs_, int Key_)
        {
            DataRow[] _DataRowArray = null;
            DB.HTOTIK1Row _HTOTIK1row = null;
            DB.HHZ0KN1Row _HHZ0KN1row = null;
            DB.HHZ0101Row _HHZ0101row = null;
            DB.HHZ0121Row _HHZ0121row = null;
            DB.HHZ0201Row _HHZ0201row = null;
            DB.HHZ0301Row _HHZ0301row = null;
            DB.HHZ0401Row _HHZ0401row = null;
            DB.HHZ0501Row _HHZ0501row = null;
            DB.HHZ0601Row _HHZ0601row = null;
            DB.HHZ0701Row _HHZ0701row = null;
            DB.HHZ0801Row _HHZ0801row = null;
            try
            {
                // Each table is searched by C1 for this key, and only the first match is kept.
                // When a table has no row for the key its variable stays null, and every step
                // guarded by that variable is skipped.
                _DataRowArray = ((DB)D.T).HHZ0KN1.Select("C1=" + Key_.ToString());
                if (_DataRowArray.Length > 0)
                {
                    _HHZ0KN1row = _DataRowArray[0] as DB.HHZ0KN1Row;
                }
                _DataRowArray = ((DB)D.T).HTOTIK1.Select("C1=" + Key_.ToString());
                if (_DataRowArray.Length > 0)
                {
                    _HTOTIK1row = _DataRowArray[0] as DB.HTOTIK1Row;
                }
                _DataRowArray = ((DB)D.T).HHZ0101.Select("C1=" + Key_.ToString());
                if (_DataRowArray.Length > 0)
                {
                    _HHZ0101row = _DataRowArray[0] as DB.HHZ0101Row;
                }
                _DataRowArray = ((DB)D.T).HHZ0121.Select("C1=" + Key_.ToString());
                if (_DataRowArray.Length > 0)
                {
                    _HHZ0121row = _DataRowArray[0] as DB.HHZ0121Row;
                }
                _DataRowArray = ((DB)D.T).HHZ0201.Select("C1=" + Key_.ToString());
                if (_DataRowArray.Length > 0)
                {
                    _HHZ0201row = _DataRowArray[0] as DB.HHZ0201Row;
                }
                _DataRowArray = ((DB)D.T).HHZ0301.Select("C1=" + Key_.ToString());
                if (_DataRowArray.Length > 0)
                {
                    _HHZ0301row = _DataRowArray[0] as DB.HHZ0301Row;
                }
                _DataRowArray = ((DB)D.T).HHZ0401.Select("C1=" + Key_.ToString());
                if (_DataRowArray.Length > 0)
                {
                    _HHZ0401row = _DataRowArray[0] as DB.HHZ0401Row;
                }
                _DataRowArray = ((DB)D.T).HHZ0501.Select("C1=" + Key_.ToString());
                if (_DataRowArray.Length > 0)
                {
                    _HHZ0501row = _DataRowArray[0] as DB.HHZ0501Row;
                }
                _DataRowArray = ((DB)D.T).HHZ0601.Select("C1=" + Key_.ToString());
                if (_DataRowArray.Length > 0)
                {
                    _HHZ0601row = _DataRowArray[0] as DB.HHZ0601Row;
                }
                _DataRowArray = ((DB)D.T).HHZ0701.Select("C1=" + Key_.ToString());
                if (_DataRowArray.Length > 0)
                {
                    _HHZ0701row = _DataRowArray[0] as DB.HHZ0701Row;
                }
                _DataRowArray = ((DB)D.T).HHZ0801.Select("C1=" + Key_.ToString());
                if (_DataRowArray.Length > 0)
                {
                    _HHZ0801row = _DataRowArray[0] as DB.HHZ0801Row;
                }
                #region 明細お初期化な感じです
                // The padding runs after the lookups. It touches only HHZ0102, HHZ0502 and
                // HHZ0503, so the row variables found above stay valid. Because it runs before the
                // header step, HHZ0102 has a renumbered row with C3=1 when the lookup below looks
                // for it.
                this.MakeDefult_HHZ0121Row(D, Key_);
                this.MakeDefult_HHZ050Row(D, Key_);
                #endregion
                #region 計算
                //◆◆総則シート
                if (_HTOTIK1row != null)
                {
                    #region 対象会社
                    // The HTOTIK1 header row is written only when an HHZ0101 row exists for the
                    // same key.
                    if (_HHZ0101row != null)
                    {
                        _HTOTIK1row.C4 = _HHZ0101row.C15 + _HHZ0101row.C16;
                    }
                    #endregion
                    #region 事業種目_VALUE
                    if (_HHZ0101row != null)
                    {
                        // The HHZ0102 detail row with C3=1 for this key supplies C11. The string
                        // cast throws if C11 holds DBNull, and that exception is passed on by
                        // RowCalculate.
                        _DataRowArray = ((DB)D.T).HHZ0102.Select("C1=" + _HHZ0101row.C1.ToString() + " AND C3=1");
                        if (_DataRowArray.Length > 0)
                        {
                            _HTOTIK1row.C5 = (string)_DataRowArray[0]["C11"];
                        }
                    }
                    #endregion
                }
                #endregion
                #region 各シート
                //------------------------------------------
                // HHZ0101_1_評価会社の判定_基礎データの計算
                //------------------------------------------
                if (_HHZ0101row != null)
                {
                    // Pass 1 of HHZ0101. Its pass 2 runs last of all, after every other table has
                    // been recalculated.
                    this.RowCalculate_HHZ0101Row(D, _HHZ0101row, _HHZ0201row, _HHZ0301row, _HHZ0601row, 1);
                }
                //------------------------------------------
                // 1-2-1_評価会社の判定㈵（３年以内新設会社等に該当する場合)の計算
                //------------------------------------------
                if (_HHZ0121row != null)
                {
                    //--------------------------------------
                    // HHZ0121_1_評価会社の判定㈵（３年以内新設会社等に該当する場合の区分に係る判定）
                    //--------------------------------------
                    this.RowCalculate_HHZ0121Row(D, _HHZ0121row);
                }
                //------------------------------------------
                // HHZ0401_1_類似業種比準価額等の計算（☆）
                //------------------------------------------
                if (_HHZ0401row != null)
                {
                    // Pass 1 of HHZ0401 runs before pass 1 of HHZ0501 and HHZ0201, and the second
                    // passes of HHZ0401 and HHZ0201 follow. This interleaving lets each pass read
                    // what the other tables' preceding pass wrote.
                    this.RowCalculate_HHZ0401Row(D, _HHZ0101row, _HHZ0121row, _HHZ0201row, _HHZ0401row, _HHZ0501row, 1);
                }
                //------------------------------------------
                // 1-2-2-2_所有物件の状況_土地（体裁）の計算
                //------------------------------------------
                if (_HHZ0501row != null)
                {
                    this.RowCalculate_HHZ0501Row(D, _HHZ0101row, _HHZ0121row, _HHZ0201row, _HHZ0301row, _HHZ0401row, _HHZ0501row, 1);
                }
                //------------------------------------------
                // HHZ0201_1_評価会社の判定(3割要素の判定)の計算（☆）
                //------------------------------------------
                if (_HHZ0201row != null)
                {
                    // Runs after the first HHZ0401 and HHZ0501 passes, both of whose rows it
                    // receives.
                    this.RowCalculate_HHZ0201Row(D, _HHZ0101row, _HHZ0121row, _HHZ0201row, _HHZ0401row, _HHZ0501row, 1);
                }
                //------------------------------------------
                // HHZ0401_1_類似業種比準価額等の計算（★）
                //------------------------------------------
                if (_HHZ0401row != null)
                {
                    this.RowCalculate_HHZ0401Row(D, _HHZ0101row, _HHZ0121row, _HHZ0201row, _HHZ0401row, _HHZ0501row, 2);
                }
                //------------------------------------------
                // HHZ0201_1_評価会社の判定(3割要素の判定)の計算（★）
                //------------------------------------------
                if (_HHZ0201row != null)
                {
                    // After this second pass the HHZ0201 row holds its final C800 value, which the
                    // output flags below depend on.
                    this.RowCalculate_HHZ0201Row(D, _HHZ0101row, _HHZ0121row, _HHZ0201row, _HHZ0401row, _HHZ0501row, 2);
                }
                //------------------------------------------
                // HHZ0KN1_1_出力欄制御列の計算
                //------------------------------------------
                if (_HHZ0KN1row != null)
                {
                    // Needs an HHZ0201 row for this key as well, because every flag it sets reads
                    // HHZ0201's C800.
                    this.RowCalculate_HHZ0KN1(D, _HHZ0KN1row, _HHZ0201row);
                }
                //------------------------------------------
                // 1-2-2-2_所有物件の状況_土地（体裁）の計算
                //------------------------------------------
                if (_HHZ0501row != null)
                {
                    // Pass 2 of HHZ0501 runs only after both HHZ0201 passes and the output flags.
                    this.RowCalculate_HHZ0501Row(D, _HHZ0101row, _HHZ0121row, _HHZ0201row, _HHZ0301row, _HHZ0401row, _HHZ0501row, 2);
                }
                //------------------------------------------
                // HHZ0301_1_純資産価額による評価額の計算
                //------------------------------------------
                if (_HHZ0301row != null)
                {
                    // HHZ0301 is calculated once, after both passes of HHZ0401, HHZ0201 and
                    // HHZ0501.
                    this.RowCalculate_HHZ0301Row(D, _HHZ0101row, _HHZ0121row, _HHZ0201row, _HHZ0301row, _HHZ0401row, _HHZ0501row);
                }
                //------------------------------------------
                // HHZ0601_1_類似業種比準価額等の計算
                //------------------------------------------
                if (_HHZ0601row != null)
                {
                    // Pass 1 of HHZ0601 runs before HHZ0701 and HHZ0801, and pass 2 runs after
                    // them. Each of those steps receives the rows of all the others.
                    this.RowCalculate_HHZ0601Row(D, _HHZ0101row, _HHZ0121row, _HHZ0201row, _HHZ0301row, _HHZ0401row, _HHZ0501row, _HHZ0601row, _HHZ0701row, _HHZ0801row, 1);
                }
                #region _HHZ0701row
                if (_HHZ0701row != null)
                {
                    this.RowCalculate_HHZ0701Row(D, _HHZ0101row, _HHZ0121row, _HHZ0201row, _HHZ0301row, _HHZ0401row, _HHZ0501row, _HHZ0601row, _HHZ0701row);
                }
                #endregion
                #region _HHZ0801row
                if (_HHZ0801row != null)
                {
                    this.RowCalculate_HHZ0801Row(D, _HHZ0101row, _HHZ0121row, _HHZ0201row, _HHZ0301row, _HHZ0401row, _HHZ0501row, _HHZ0601row, _HHZ0701row, _HHZ0801row);
                }
                #endregion
                //------------------------------------------
                // HHZ0601_1_類似業種比準価額等の計算
                //------------------------------------------
                if (_HHZ0601row != null)
                {
                    this.RowCalculate_HHZ0601Row(D, _HHZ0101row, _HHZ0121row, _HHZ0201row, _HHZ0301row, _HHZ0401row, _HHZ0501row, _HHZ0601row, _HHZ0701row, _HHZ0801row, 2);
                }
                //------------------------------------------
                // HHZ0101_1_評価会社の判定_基礎データの計算
                //------------------------------------------
                if (_HHZ0101row != null)
                {
                    this.RowCalculate_HHZ0101Row(D, _HHZ0101row, _HHZ0201row, _HHZ0301row, _HHZ0601row, 2);
                }
                #endregion
            }
            catch (Exception _E)
            {
                // Exceptions from any lookup or per-table step reach the caller. When called from
                // Calculate, they end its loop there.
                throw _E;
            }
        }
        /// <summary>
        /// 行計算をHHZ0KN1_1_出力欄制御列のカーソル行に対して行います。
        /// </summary>
        /// <param name="D">ライブラリ内データマネージャ</param>
        /// <param name="_HHZ0KN1Row">HHZ0KN1_1_出力欄制御列のカーソル行</param>
        /// <param name="_HHZ0201Row">HHZ0201_1_評価会社の判定(3割要素の判定)のカーソル行</param>
        private void RowCalculate_HHZ0KN1(Lambda.DataManager D, DB.HHZ0KN1Row _HHZ0KN1Row, DB.HHZ0201Row _HHZ0201Row)
        {
            try
            {
                // Sets the output flags as bytes, 1 or 0, from the company category text in C800.
                // C21 to C23 are always 1.
                _HHZ0KN1Row.BeginEdit();
                _HHZ0KN1Row.C21 = 1;
                _HHZ0KN1Row.C22 = 1;
                _HHZ0KN1Row.C23 = 1;
                // The comparisons are exact string matches. For example, "一般の評価会社" gives C24=1,
                // C25=1, C26=1, C27=0, C28=0 and C29=0.
                _HHZ0KN1Row.C24 = _HHZ0201Row.C800 == "一般の評価会社" ? (byte)1 : (byte)0;
                // "清算中の会社" gives 0 for C24 through C29. "株式等保有特定会社" gives C24=0 and 1 for C25
                // through C29.
                _HHZ0KN1Row.C25 = _HHZ0201Row.C800 == "清算中の会社" || _HHZ0201Row.C800 == "開業前又は休業中の会社" || _HHZ0201Row.C800 == "開業後３年未満の会社" ? (byte)0 : (byte)1;
                _HHZ0KN1Row.C26 = _HHZ0201Row.C800 == "清算中の会社" ? (byte)0 : (byte)1;
                // A C800 text that matches none of the listed strings gives C24=0, C25=1, C26=1,
                // C27=1, C28=0 and C29=0.
                _HHZ0KN1Row.C27 = _HHZ0201Row.C800 == "清算中の会社" || _HHZ0201Row.C800 == "一般の評価会社" ? (byte)0 : (byte)1;
                _HHZ0KN1Row.C28 = _HHZ0201Row.C800 == "株式等保有特定会社" ? (byte)1 : (byte)0;
                _HHZ0KN1Row.C29 = _HHZ0201Row.C800 == "株式等保有特定会社" ? (byte)1 : (byte)0;
                _HHZ0KN1Row.EndEdit();
            }
            catch (Exception _E)
            {
                throw _E;
            }
        }
        #region HHZ0121Row
        /// <summary>
        /// 11個デフォにするだけ
        /// </summary>
        /// <param name="D"></param>
        /// <param name="C1_"></param>
        private void MakeDefult_HHZ0121Row(Lambda.DataManager D, int C1_)
        {
            // Pads HHZ0102 (not HHZ0121) so that the key C1_ has at least 11 detail rows, then
            // renumbers their C3 values.
            object _O = null;
            DB.HHZ0102DataTable _HHZ0102dt = null;
            DB.HHZ0102Row _HHZ0102row = null;
            DataRow[] _DataRowArray = null;
            int _YIMS = 1;
            try
            {
                _HHZ0102dt = ((DB)D.T).HHZ0102;
                _DataRowArray = _HHZ0102dt.Select("C1=" + C1_.ToString());
                // With exactly 11 rows nothing changes. With more than 11, say 13, the loop adds
                // nothing but the rows are still renumbered 1 to 13.
                if (_DataRowArray.Length != 11)
                {
                    for (int _Loop = _DataRowArray.Length; _Loop < 11; _Loop++)
                    {
                        _HHZ0102row = _HHZ0102dt.NewHHZ0102Row();
                        // VIEWIDX is the maximum over the whole table plus one, so it stays unique
                        // across keys. It is recomputed on each pass because every added row
                        // raises the maximum. An empty table gives DBNull, so the first row gets
                        // 1.
                        _O = ((DB)D.T).HHZ0102.Compute("MAX(VIEWIDX)", string.Empty);
                        _HHZ0102row.VIEWIDX = _O is DBNull ? 1 : (int)_O + 1;
                        _HHZ0102row.C1 = C1_;
                        _O = ((DB)D.T).HHZ0102.Compute("MAX(C3)", "C1=" + C1_.ToString());
                        // C3 is the maximum within this key plus one, so new rows come after the
                        // existing ones before renumbering.
                        _HHZ0102row.C3 = _O is DBNull ? 1 : (int)_O + 1;
                        _HHZ0102dt.AddHHZ0102Row(_HHZ0102row);
                    }
                    // Renumbering in C3 order closes the gaps. For example, existing C3 values 2,
                    // 5 and 9 plus eight new rows 10 to 17 become 1 to 11, so the row with C3=1 is
                    // the lowest one that existed before.
                    _DataRowArray = _HHZ0102dt.Select("C1=" + C1_.ToString(), "C3");
                    for (int _Loop = 0; _Loop < _DataRowArray.Length; _Loop++)
                    {
                        _DataRowArray[_Loop]["C3"] = _YIMS;
                        _YIMS++;
                    }
                }
            }
            catch { }
        }
        #endregion
        #region HHZ050Row
        /// <summary>
        /// 20行になるようにします
        /// 同時にタブインデックスなどを振っています
        /// お初期化もいれています
        /// </summary>
        /// <param name="C1_">鍵</param>
        private void MakeDefult_HHZ050Row(Lambda.DataManager D, int C1_)
        {
            // Pads each table in the list to at least 20 rows for the key C1_, using the same
            // VIEWIDX and C3 rules as the HHZ0102 padding.
            object _O = null;
            string[] _TableNameArray = { "HHZ0502", "HHZ0503" };
            DataRow _DataRow = null;
            DataRow[] _DataRowArray = null;
            int _YIMS = 1;
            try
            {
                foreach (string _TableName in _TableNameArray)
                {
                    // The counter is reset for each table, so the C3 numbering of each table
                    // starts at 1.
                    _YIMS = 1;
                    // The tables are reached by name through the untyped DataSet, so the column
                    // names VIEWIDX, C1 and C3 must exist in both tables.
                    _DataRowArray = D.T.Tables[_TableName].Select("C1=" + C1_.ToString());
                    if (_DataRowArray.Length != 20)
                    {
                        for (int _Loop = _DataRowArray.Length; _Loop < 20; _Loop++)
                        {
                            _DataRow = D.T.Tables[_TableName].NewRow();
                            _O = D.T.Tables[_TableName].Compute("MAX(VIEWIDX)", string.Empty);
                            // The Compute result is cast to int, which assumes the VIEWIDX column
                            // holds Int32 values. The result is DBNull only when the table is
                            // empty.
                            _DataRow["VIEWIDX"] = _O is DBNull ? 1 : (int)_O + 1;
                            _DataRow["C1"] = C1_;
                            _O = D.T.Tables[_TableName].Compute("MAX(C3)", "C1=" + C1_.ToString());
                            _DataRow["C3"] = _O is DBNull ? 1 : (int)_O + 1;
                            D.T.Tables[_TableName].Rows.Add(_DataRow);
                        }
                        // Renumbering runs only when the count was not already 20, so the C3
                        // values of a table that already has exactly 20 rows are left as they are.
                        _DataRowArray = D.T.Tables[_TableName].Select("C1=" + C1_.ToString(), "C3");
                        for (int _Loop = 0; _Loop < _DataRowArray.Length; _Loop++)
                        {
                            _DataRowArray[_Loop]["C3"] = _YIMS;
                            _YIMS++;
                        }
                    }
                }
            }
            catch { }
        }
        #endregion
    }
}
