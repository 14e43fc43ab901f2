/*
 * Writes values edited on selection, registration and detail screens back into the stored tables.
 * Values come from working tables (WSELTB1, WZAKYO1, WKYOIK1, and the registration tables held in
 * CalculateDefault.WorkTables) or from screen fields read through D, and go into SZAIRI1, SZAKYO1
 * and the registered-company tables. Every method is static and shares only the DB reached as D.T,
 * so the working table or screen fields must already hold the edited values when a method is
 * called. Each method returns quietly when its target row is missing. Added rows take the
 * table-wide maximum plus one as their key, and order columns are renumbered from 1.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 選択画面などの作業表の内容を本来の表に書き戻す処理
    /// </summary>
    public static class CalculateDefaultToTable
    {
        /// <summary>
        /// 選択作業表（WSELTB1）で選んだ小規模宅地等の区分（C202）と面積（C204）を、財産リストの行（C1=C1_）に書き戻す。
        /// 付表２の１の２の作成（CalculateCommon.F11MakeButtonClick）が直接写すのと同じ欄で、一の宅地の作成から呼ばれる
        /// </summary>
        public static void F11Jyoho_POST(DataManager D, int C1_)
        {
            DB.SZAIRI1Row SZAIRI1Row_ = null;
            DataRow[] rows = null;
            try
            {
                SZAIRI1Row_ = CalculateCommon.IsSZAIRI1Row(D, C1_);
                rows = (D.T as DB).WSELTB1.Select("C1=" + C1_.ToString());
                // Both lookups must succeed; with no SZAIRI1 row for C1_ or no WSELTB1 row with
                // C1=C1_ the asset is left unchanged, and only the first matching work row is
                // used.
                if (SZAIRI1Row_ == null || rows.Length == 0) return;

                // The two columns are changed inside one edit and committed together by EndEdit.
                SZAIRI1Row_.BeginEdit();
                SZAIRI1Row_.C202 = ((DB.WSELTB1Row)rows[0]).C202;
                SZAIRI1Row_.C204 = ((DB.WSELTB1Row)rows[0]).C204;
                SZAIRI1Row_.EndEdit();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    

        /// <summary>
        /// 第12表の特例農地の選択（作業表 WSELTB1、C2＝1 が選んだ財産）を、相続人 C101_ が取得する行（SZAKYO1 の C2＝財産、C101＝相続人）の
        /// 特例農地の印（C1200）に書き戻す
        /// </summary>
        public static void WSELTB1_TO_SZAKYO1_POST(DataManager D, int C101_)
        {
            DB db = D.T as DB;
            try
            {
                foreach (DB.WSELTB1Row work in db.WSELTB1.Select(string.Empty, "VIEWIDX"))
                {
                    foreach (DB.SZAKYO1Row SZAKYO1Row_ in db.SZAKYO1.Select("C2=" + work.C1.ToString() + " AND C101=" + C101_.ToString()))
                    {
                        // Any C2 other than 1 clears the mark, so each heir row reached gets
                        // either 1 or 0, while assets with no work row keep their old C1200.
                        decimal selected = work.C2 == 1 ? 1 : 0;
                        // Assigned only when different, so rows that already match are not
                        // touched.
                        if (SZAKYO1Row_.C1200 != selected) SZAKYO1Row_.C1200 = selected;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 共有財産の取得者の作業表（WZAKYO1）を財産 C1_ の取得者（SZAKYO1）に書き戻す。入力できない判定（Jyoken_＝"C"）なら戻さない。
        /// 作業表の行の順（写した取得者、足した行の順）で C5 を振り直し、VIEWIDX が元の行に当たる行は両方にある列（VIEWIDX・C1・C2・C3・C5 を除く）を写し、当たらない行は取得者の行（種類 C3 は財産の種類）を足し、
        /// 作業表から消えた（氏名を消した）取得者の行は消す
        /// </summary>
        public static void WZAKYO1_TO_SZAKYO1_POST(DataManager D, int C1_, string Jyoken_)
        {
            DB db = D.T as DB;
            object max = null;
            int order = 0;
            System.Collections.Generic.List<DataRow> kept = new System.Collections.Generic.List<DataRow>();
            try
            {
                // Under the condition "C" nothing is copied, added or removed.
                if (Jyoken_ == "C") return;
                // The asset's heir rows are taken before any row is added, so rows added below are
                // never counted as old and never removed by the final loop.
                DataRow[] olds = db.SZAKYO1.Select("C2=" + C1_.ToString());
                foreach (DataRow work in db.WZAKYO1.Select())
                {
                    // 氏名の無い行（足さなかった空の行、氏名を消した取得者）は書き戻さない
                    if ((string)work["C111"] == string.Empty) continue;
                    // A work row matches an existing heir row when their VIEWIDX values are equal;
                    // a VIEWIDX not found among this asset's rows makes a new row.
                    DataRow row = Array.Find(olds, r => object.Equals(r["VIEWIDX"], work["VIEWIDX"]));
                    if (row == null)
                    {
                        row = db.SZAKYO1.NewRow();
                        max = db.SZAKYO1.Compute("MAX(VIEWIDX)", null);
                        // VIEWIDX and C1 are the maximum over the whole SZAKYO1 table plus one,
                        // not per asset: with a highest VIEWIDX of 7 the new row gets 8, and an
                        // empty table gives 1.
                        row["VIEWIDX"] = max is DBNull ? 1 : (int)max + 1;
                        max = db.SZAKYO1.Compute("MAX(C1)", null);
                        row["C1"] = max is DBNull ? 1 : (int)max + 1;
                        row["C2"] = C1_;
                        // 種類は財産リストの分割で足す取得者（CalculateCommon.SetSZAKYO1Row）と同じく財産の種類（第11表などが種類で集める）
                        row["C3"] = CalculateCommon.IsSZAIRI1Row(D, C1_).C2;
                        // 足すとすぐ財産の計算が取得者を順（C5）で番号付け直すので、順は足す前に入れる
                        row["C5"] = order + 1;
                        db.SZAKYO1.Rows.Add(row);
                    }
                    row.BeginEdit();
                    // Only columns present in both tables are copied, and only when the value
                    // differs, so a matched row keeps any column WZAKYO1 lacks.
                    foreach (DataColumn column in db.WZAKYO1.Columns)
                    {
                        // 行の番号（VIEWIDX）、取得者の内部コード（C1）、財産（C2）、種類（C3）、順（C5）はこちらで決める
                        if (Array.IndexOf(new string[] { "VIEWIDX", "C1", "C2", "C3", "C5" }, column.ColumnName) < 0 && db.SZAKYO1.Columns.Contains(column.ColumnName)
                            && !object.Equals(row[column.ColumnName], work[column])) row[column.ColumnName] = work[column];
                    }
                    // order counts only rows with a name, so with work rows A, an empty row, then
                    // B, the heir rows for A and B get C5 1 and 2.
                    order++;
                    if ((int)row["C5"] != order) row["C5"] = order;
                    row.EndEdit();
                    kept.Add(row);
                }
                // Old rows that no named work row reached, including those whose name was cleared,
                // are removed.
                foreach (DataRow old in olds)
                {
                    if (!kept.Contains(old)) db.SZAKYO1.Rows.Remove(old);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 共有一括入力を OK で閉じたとき、作業表（WKYOIK1）の行に再計算の印（C4＝1）を付ける。
        /// 呼出し元は C4＝1 の行ごとに財産リストを計算し直す
        /// </summary>
        public static void WKYOIK_POST(DataManager D)
        {
            try
            {
                foreach (DB.WKYOIK1Row work in (D.T as DB).WKYOIK1.Select())
                {
                    // Every work row is flagged without condition.
                    work.C4 = 1;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 被相続人の持分の画面の値を財産（財産リストの C1＝SZAIRI_T_1_1_1）に書き戻す：
        /// 持分の分子 SZAIRI_T_1_1_5→C171、分母 SZAIRI_T_1_1_6→C172、持分に応じた価額 SZAIRI_T_1_1_7→C173（上書きの属性 A_C173 も）
        /// </summary>
        public static void HISOZOK_POST(DataManager D)
        {
            DB.SZAIRI1Row SZAIRI1Row_ = null;
            try
            {
                // The asset key comes from the screen field SZAIRI_T_1_1_1; when no such asset
                // exists nothing is written.
                SZAIRI1Row_ = CalculateCommon.IsSZAIRI1Row(D, (int)D["SZAIRI_T_1_1_1"].C);
                if (SZAIRI1Row_ == null) return;
                SZAIRI1Row_.BeginEdit();
                SZAIRI1Row_.C171 = D["SZAIRI_T_1_1_5"].S;
                SZAIRI1Row_.C172 = D["SZAIRI_T_1_1_6"].S;
                // The attribute and the value of SZAIRI_T_1_1_7 are copied together, so A_C173 and
                // C173 always come from the same field.
                SZAIRI1Row_.A_C173 = (byte)D["SZAIRI_T_1_1_7"].A;
                SZAIRI1Row_.C173 = D["SZAIRI_T_1_1_7"].S;
                SZAIRI1Row_.EndEdit();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// e-Tax 送信専用金融機関情報の画面の値（Table_SZAIRI.KinyuKikanSetting が写した SZAIRI_T_2_1_1～6）を、
        /// 財産（財産リストの C1＝SZAIRI_T_2_1_1）の C132～C136 に書き戻す
        /// </summary>
        public static void KISOZOK_POST(DataManager D)
        {
            DB.SZAIRI1Row SZAIRI1Row_ = null;
            try
            {
                // Same lookup as HISOZOK_POST, keyed by SZAIRI_T_2_1_1; fields 2 to 6 map in order
                // onto C132 to C136.
                SZAIRI1Row_ = CalculateCommon.IsSZAIRI1Row(D, (int)D["SZAIRI_T_2_1_1"].C);
                if (SZAIRI1Row_ == null) return;
                SZAIRI1Row_.BeginEdit();
                SZAIRI1Row_.C132 = D["SZAIRI_T_2_1_2"].S;
                SZAIRI1Row_.C133 = D["SZAIRI_T_2_1_3"].S;
                SZAIRI1Row_.C134 = D["SZAIRI_T_2_1_4"].S;
                SZAIRI1Row_.C135 = D["SZAIRI_T_2_1_5"].S;
                SZAIRI1Row_.C136 = D["SZAIRI_T_2_1_6"].S;
                SZAIRI1Row_.EndEdit();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    

        /// <summary>
        /// 認定承継会社（S082A01：C11＝相続人の明細、C20＝一覧の順（計算が VIEWIDX に写す）、C21＝会社のキー）の登録の書き戻し。Mode_：
        /// 0 新規（登録画面の作業表の会社に、項目で選んだ相続人 C11 と C21・順 C20 を振って最後に足す）・1 変更（作業表の会社を会社 C21_ に写し、項目で選んだ相続人を C11 にする）、2 削除（会社 C21_ を消し、残りの順を詰める）、
        /// 3 上へ・4 下へ（会社 C21_（順 C20_）と一覧の前・後ろの会社の順を入れ替える）
        /// </summary>
        public static void S082A0_POST(DataManager D, int Mode_, int C21_, int C20_)
        {
            RegisteredRowPost(D, "S082A01", "S082A0_T_1_1_11", Mode_, C21_, C20_);
        }

        /// <summary>第８の２表の認定承継会社（S0822A1）の登録の書き戻し（S082A0_POST と同じ）</summary>
        public static void S0822A_POST(DataManager D, int Mode_, int C21_, int C20_)
        {
            RegisteredRowPost(D, "S0822A1", "S0822A_T_1_1_11", Mode_, C21_, C20_);
        }

        /// <summary>第８の５表の認定医療法人（S085A01）の登録の書き戻し（S082A0_POST と同じ）</summary>
        public static void S085A0_POST(DataManager D, int Mode_, int C21_, int C20_)
        {
            RegisteredRowPost(D, "S085A01", "S085A0_T_1_1_12", Mode_, C21_, C20_);
        }

        /// <summary>
        /// Shared by the three wrappers: TableName_ names both the stored table in DB and the work
        /// table of the same name in CalculateDefault.WorkTables, HeirField_ is the screen field
        /// holding the chosen heir's code, and a Mode_ outside 0 to 4 does nothing.
        /// </summary>
        private static void RegisteredRowPost(DataManager D, string TableName_, string HeirField_, int Mode_, int C21_, int C20_)
        {
            DataTable table = (D.T as DB).Tables[TableName_];
            DataRow[] rows = null;
            object max = null;
            int heir = 0;
            try
            {
                switch (Mode_)
                {
                    case 0:
                    case 1:
                        // 登録画面の作業表（CalculateDefault.MakeWorkTable_*）の会社。変更は会社 C21_ に写す。
                        // 登録画面の項目 HeirField_ で選んだ相続人（値は内部コード）の会社にする。名称（C22）の無い会社は書かず、相続人を選んでいない会社は足さない
                        DataTable work = CalculateDefault.WorkTables.Tables[TableName_];
                        // The work table is taken out of WorkTables before any check, so each call
                        // uses it up even when it returns early below.
                        CalculateDefault.WorkTables.Tables.Remove(work);
                        // A blank or non-numeric heir field leaves heir at 0.
                        int.TryParse(D[HeirField_].S, out heir);
                        if (work.Rows[0]["C22"].ToString().Length == 0) return;
                        if (Mode_ == 1)
                        {
                            foreach (DataRow row in table.Select("C21=" + C21_.ToString()))
                            {
                                // ItemArray copies every column of the work row, including C21,
                                // C20 and VIEWIDX, onto each row with key C21_; C11 is then
                                // replaced only when an heir was chosen.
                                row.ItemArray = work.Rows[0].ItemArray;
                                if (heir != 0) row["C11"] = heir;
                            }
                            return;
                        }
                        if (heir == 0) return;
                        DataRow added = table.NewRow();
                        added.ItemArray = work.Rows[0].ItemArray;
                        added["C11"] = heir;
                        // C21, C20 and VIEWIDX are each the table maximum plus one, so the new
                        // company goes last: with orders 1 and 2 present it gets C20 3, and the
                        // first company of an empty table gets 1 in all three.
                        max = table.Compute("MAX(C21)", null);
                        added["C21"] = max is DBNull ? 1 : (int)max + 1;
                        max = table.Compute("MAX(C20)", null);
                        added["C20"] = max is DBNull ? 1 : (int)max + 1;
                        max = table.Compute("MAX(VIEWIDX)", null);
                        added["VIEWIDX"] = max is DBNull ? 1 : (int)max + 1;
                        table.Rows.Add(added);
                        break;
                    case 2:
                        rows = table.Select("C21=" + C21_.ToString());
                        if (rows.Length == 0) return;
                        foreach (DataRow row in rows) table.Rows.Remove(row);
                        int order = 0;
                        // Remaining rows are renumbered from 1 in C20 order: orders 1, 2, 4 left
                        // after deleting 3 become 1, 2, 3.
                        foreach (DataRow row in table.Select(string.Empty, "C20"))
                        {
                            order++;
                            if ((int)row["C20"] != order) row["C20"] = order;
                        }
                        break;
                    case 3:
                    case 4:
                        rows = table.Select("C21=" + C21_.ToString());
                        if (rows.Length == 0) return;
                        // The neighbour is the nearest row before C20_ (mode 3, sorted descending)
                        // or after it (mode 4), ignoring rows whose C21 is 0; with no neighbour
                        // the order stays as it is.
                        DataRow[] others = table.Select("C21<>0" + (Mode_ == 3 ? " AND C20<" : " AND C20>") + C20_.ToString(),
                            Mode_ == 3 ? "C20 DESC" : "C20");
                        if (others.Length == 0) return;
                        // The orders are swapped using C20_ as the moved row's order: moving up
                        // from 3 with a neighbour at 2 gives the neighbour 3 and the moved company
                        // 2.
                        int otherOrder = (int)others[0]["C20"];
                        others[0]["C20"] = C20_;
                        rows[0]["C20"] = otherOrder;
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
