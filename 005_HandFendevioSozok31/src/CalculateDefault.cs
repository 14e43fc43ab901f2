/*
 * Prepares DataManager tables before a calculation, or before a selection or entry screen opens.
 * These methods pad tables with numbered blank rows, remove filtered rows, assign internal codes,
 * rebuild per-acquirer rows and fill work tables from the main tables. Most switch D.InvokeEvent
 * off and restore the earlier value in finally, so their row changes raise no recalculation even
 * when they throw. New rows take VIEWIDX, and C1 where needed, as the column's current maximum
 * plus one, recomputed before each add. Registration screens instead copy one table into the
 * shared WorkTables set.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 計算の前に行を用意・整理する処理（既定の行の作成、条件に合う行の削除、合計用の行の用意）
    /// </summary>
    public static class CalculateDefault
    {
        /// <summary>
        /// 条件 Where_ に合う行を削除する（条件が空なら全行）。削除では再計算のイベントを起こさない
        /// </summary>
        public static void DeleteInitDBRows(DataManager D, string TableName_, string Where_)
        {
            // Restoring the saved value rather than true keeps events off for a caller that had
            // already turned them off.
            bool InvokeEvent_old = D.InvokeEvent;
            try
            {
                D.InvokeEvent = false;
                DataTable table = (D.T as DB).Tables[TableName_];
                // Select returns an array, so removing rows inside the loop does not disturb the
                // iteration.
                foreach (DataRow row in table.Select(Where_))
                {
                    table.Rows.Remove(row);
                }
            }
            finally
            {
                D.InvokeEvent = InvokeEvent_old;
            }
        }

        /// <summary>
        /// 行が Num_ 行に足りなければ、VIEWIDX を続き番号にして空の行を足す
        /// </summary>
        public static void CreateInitDBRows(DataManager D, string TableName_, int Num_)
        {
            bool InvokeEvent_old = D.InvokeEvent;
            try
            {
                D.InvokeEvent = false;
                DataTable table = (D.T as DB).Tables[TableName_];
                // Padding is by count only. With 2 rows, Num_ 5 and a current max VIEWIDX of 7,
                // three rows are added with VIEWIDX 8, 9 and 10. MAX is recomputed on each pass
                // because the new row changes it.
                while (table.Rows.Count < Num_)
                {
                    object max = table.Compute("MAX(VIEWIDX)", null);
                    DataRow row = table.NewRow();
                    row["VIEWIDX"] = max is DBNull ? 1 : (int)max + 1;
                    table.Rows.Add(row);
                }
            }
            finally
            {
                D.InvokeEvent = InvokeEvent_old;
            }
        }

        /// <summary>
        /// 第７表のようにタブ（C1）ごとに表示位置（C5）で並ぶ表で、タブ Tab_ の行が Num_ 行に足りなければ足す
        /// </summary>
        public static void CreateInitDBRows(DataManager D, string TableName_, int Num_, int Tab_)
        {
            bool InvokeEvent_old = D.InvokeEvent;
            try
            {
                D.InvokeEvent = false;
                DataTable table = (D.T as DB).Tables[TableName_];
                for (int i = 1; i <= Num_; i++)
                {
                    // A slot counts as filled if any row has this tab and this position. For Tab_
                    // 2 with C5 values 1 and 3 present and Num_ 4, rows are added for C5 2 and 4.
                    if (table.Select("C1=" + Tab_.ToString() + " AND C5=" + i.ToString()).Length != 0) continue;
                    object max = table.Compute("MAX(VIEWIDX)", null);
                    DataRow row = table.NewRow();
                    row["VIEWIDX"] = max is DBNull ? 1 : (int)max + 1;
                    row["C1"] = Tab_;
                    row["C5"] = i;
                    table.Rows.Add(row);
                }
            }
            finally
            {
                D.InvokeEvent = InvokeEvent_old;
            }
        }

        /// <summary>
        /// 相続人表の合計の行（KSOZK11 の VIEWIDX=1、C1=0、C2=1、区分の欄は対象外の 1）と、財産リストの合計（SZASUM1）のうち
        /// 合計の行に当たる種類別の行（C4=0）を用意する。SZASUM の正味の財産の額（C14）はこの行に集計される
        /// </summary>
        public static void DefaultKSOZK1_SUM(DataManager D)
        {
            DB.KSOZK11Row total = null;
            DataRow[] rows = null;
            object max = null;
            int viewIndex = 0;
            int c1 = 0;
            try
            {
                // An existing row with C1=0 is taken as the total row.
                rows = (D.T as DB).KSOZK11.Select("C1=0");
                if (rows.Length != 0)
                {
                    total = rows[0] as DB.KSOZK11Row;
                }
                else if ((D.T as DB).KSOZK11.Select("C2=1 OR VIEWIDX=1").Length == 0)
                {
                    // A row is created only when no row has C2=1 or VIEWIDX=1. If such a row
                    // exists but has C1<>0, total stays null and the SZASUM1 step is skipped.
                    total = (D.T as DB).KSOZK11.NewKSOZK11Row();
                    total.VIEWIDX = 1;
                    total.C1 = 0;
                    total.C2 = 1;
                    // 計算は「C27=0（配偶者）」「C36=0（２割加算）」「C39=0（農地等）」「C40・C47・C49・C51～C53=0（各納税猶予）」で
                    // 対象の人を数えたり選んだりするので、合計の行はどれにも当たらない 1 にしておく
                    total.C27 = 1;
                    total.C36 = 1;
                    total.C39 = 1;
                    total.C40 = 1;
                    total.C47 = 1;
                    total.C49 = 1;
                    total.C51 = 1;
                    total.C52 = 1;
                    total.C53 = 1;
                    (D.T as DB).KSOZK11.AddKSOZK11Row(total);
                }
                // The summary row is added only once: any SZASUM1 row with C4=0 means it already
                // exists.
                if (total == null || (D.T as DB).SZASUM1.Select("C4=0").Length != 0) return;

                max = (D.T as DB).SZASUM1.Compute("MAX(VIEWIDX)", null);
                // The next VIEWIDX and C1 both start at max+1 (1 on an empty table) and are passed
                // to MeisaiAdd by reference.
                viewIndex = max is DBNull ? 1 : (int)max + 1;
                max = (D.T as DB).SZASUM1.Compute("MAX(C1)", null);
                c1 = max is DBNull ? 1 : (int)max + 1;
                CalculateSZASUM.MeisaiAdd(D, ref viewIndex, ref c1, total);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 財産リストの既定値：入力のある行（SozokCommonCls.SZAIRI1_Where）で内部コード（C1）がまだ 0 の行に、
        /// 続き番号の内部コードを振る（取得者 SZAKYO1.C2 や選択表はこの C1 で財産を引く）
        /// </summary>
        public static void MakeDefult_SZAIRI1(DataManager D)
        {
            object max = null;
            bool InvokeEvent_old = D.InvokeEvent;
            try
            {
                D.InvokeEvent = false;
                // Rows are taken in VIEWIDX order, so codes follow display order. With a max C1 of
                // 4 and new rows at VIEWIDX 2 and 6, they get 5 and 6, because MAX is recomputed
                // after each assignment.
                foreach (DB.SZAIRI1Row SZAIRI1Row_ in (D.T as DB).SZAIRI1.Select(SozokCommonCls.SZAIRI1_Where + " AND C1=0", "VIEWIDX"))
                {
                    max = (D.T as DB).SZAIRI1.Compute("MAX(C1)", null);
                    SZAIRI1Row_.C1 = max is DBNull ? 1 : (int)max + 1;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                D.InvokeEvent = InvokeEvent_old;
            }
        }

        /// <summary>
        /// 選択した財産（SZAIRI1Row_）に取得者の行（SZAKYO1、Where_ で引く）が無ければ、財産リストの取得者欄から最初の行を作る
        /// </summary>
        public static void New_SZAKYO(DataManager D, SozokCommonCls.ZaisanSelectFormType Type_, DB.SZAIRI1Row SZAIRI1Row_, string Where_)
        {
            try
            {
                // A null selection does nothing.
                if (SZAIRI1Row_ == null) return;
                // Rows are created only when Where_ matches nothing; existing acquirer rows are
                // left as they are.
                if ((D.T as DB).SZAKYO1.Select(Where_).Length == 0)
                {
                    CalculateCommon.SetSZAKYO1Row(D, SZAIRI1Row_);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 一の宅地 C1_ の取得者ごとの明細行（S11F232、C1=一の宅地、C3=取得者の内部コード、C2=順、F1=印刷する）を、
        /// 属する宅地（SZAIRI1.C233=C1_）の取得者（SZAKYO1.C102）に合わせて作り直す
        /// </summary>
        public static void MakeS11F232(DataManager D, int C1_)
        {
            DB.S11F232Row row = null;
            object max = null;
            int order = 1;
            string sWhere = "C1=" + C1_.ToString();
            // Holds the acquirer codes already handled, so an acquirer of several lots in the same
            // lot group gets one row.
            System.Collections.Generic.List<int> seen = new System.Collections.Generic.List<int>();
            bool InvokeEvent_old = D.InvokeEvent;
            try
            {
                D.InvokeEvent = false;
                // Lots in C3 order and acquirers in C5 order set the C2 numbering. Acquirers 7, 4,
                // 7 across two lots give C3=7 with C2=1 and C3=4 with C2=2.
                foreach (DB.SZAIRI1Row SZAIRI1Row_ in (D.T as DB).SZAIRI1.Select("C233=" + C1_.ToString(), "C3"))
                {
                    foreach (DB.SZAKYO1Row SZAKYO1Row_ in (D.T as DB).SZAKYO1.Select("C2=" + SZAIRI1Row_.C1.ToString() + " AND C102<>0", "C5"))
                    {
                        if (seen.Contains(SZAKYO1Row_.C102)) continue;
                        seen.Add(SZAKYO1Row_.C102);
                        // Each acquirer kept here is excluded from the final delete filter. That
                        // filter then matches only rows of this C1_ whose person no longer
                        // acquires any of its lots.
                        sWhere += " AND C3<>" + SZAKYO1Row_.C102.ToString();

                        row = CalculateCommon.IsS11F232Row(D, C1_, SZAKYO1Row_.C102);
                        // New rows default to printing (F1 true). Existing rows keep their F1 and
                        // only get renumbered.
                        if (row == null)
                        {
                            row = (D.T as DB).S11F232.NewS11F232Row();
                            max = (D.T as DB).S11F232.Compute("MAX(VIEWIDX)", null);
                            row.VIEWIDX = max is DBNull ? 1 : (int)max + 1;
                            row.C1 = C1_;
                            row.C3 = SZAKYO1Row_.C102;
                            row.F1 = true;
                            (D.T as DB).S11F232.AddS11F232Row(row);
                        }
                        row.C2 = order++;
                    }
                }
                // 取得者でなくなった人の行を削除する
                foreach (DataRow dr in (D.T as DB).S11F232.Select(sWhere))
                {
                    (D.T as DB).S11F232.Rows.Remove(dr);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                D.InvokeEvent = InvokeEvent_old;
            }
        }
    

        /// <summary>
        /// 作業表 TableName_ の行をすべて消す（再計算のイベントは起こさない）
        /// </summary>
        private static void ClearWorkTable(DataManager D, string TableName_)
        {
            bool InvokeEvent_old = D.InvokeEvent;
            try
            {
                D.InvokeEvent = false;
                (D.T as DB).Tables[TableName_].Clear();
            }
            finally
            {
                D.InvokeEvent = InvokeEvent_old;
            }
        }

        /// <summary>財産の選択作業表（WSELTB1）を空にする</summary>
        public static void WSELTB1_Clear(DataManager D)
        {
            ClearWorkTable(D, "WSELTB1");
        }

        /// <summary>共有財産の取得者の作業表（WZAKYO1）を空にする</summary>
        public static void Clear_WZAKYO1(DataManager D)
        {
            ClearWorkTable(D, "WZAKYO1");
        }

        /// <summary>共有一括入力の作業表（WKYOIK1）を空にする</summary>
        public static void Clear_WKYOIK1(DataManager D)
        {
            ClearWorkTable(D, "WKYOIK1");
        }

        /// <summary>
        /// 選択画面の作業表（WSELTB1）を作る。第11表付表2の3（Type_=2）は一の宅地 Key_（0 は新しい一の宅地）、
        /// 第12表（Type_=4）は特例農地を書く相続人の番号 Key_ で作る
        /// </summary>
        public static void MakeWorkTable_WSELTB1(DataManager D, int Key_, int Type_)
        {
            MakeWorkTable_WSELTB1(D, string.Empty, Key_, Type_);
        }

        /// <summary>
        /// 選択画面の作業表（WSELTB1）を作る。行は財産（C1＝財産リストの C1）ごとで、C2＝1 が選んだ財産。
        /// Type_（SozokCommonCls.ZaisanSelectFormType）：1 小規模宅地等（宅地。選択済みは C201、C4＝前から選択済み）、
        /// 2 一の宅地（宅地。C5＝2 がこの一の宅地 Key_ に入れられる財産、C2＝1 が Key_ に入っている財産、C4＝どこかの一の宅地に入っている）、
        /// 3 特定計画山林（山林。選択済みは C401、C4＝前から選択済み）、
        /// 4 特例農地（田・畑を相続人 Key_（SZAKYO1.C101）が取得する行。選択済みは SZAKYO1.C1200）。
        /// C202・C204 は財産リストの小規模宅地等の区分と面積、C211 は財産リストの並び
        /// </summary>
        public static void MakeWorkTable_WSELTB1(DataManager D, string ID_, int Key_, int Type_)
        {
            DB db = D.T as DB;
            DB.WSELTB1Row work = null;
            string where = string.Empty;
            int viewIndex = 0;
            bool InvokeEvent_old = D.InvokeEvent;
            try
            {
                D.InvokeEvent = false;
                // The table is cleared before the switch, so an unknown Type_ returns with the
                // table empty.
                db.WSELTB1.Clear();
                switch (Type_)
                {
                    // 細目は財産リストの名前のまま（CalculateSZASUM.MeisaiAdd の土地の細目）
                    case 1:
                    case 2:
                        where = "C2=1 AND C101='宅　　　　地'";
                        break;
                    case 3:
                        where = "C2=1 AND C101='山　　　　林'";
                        break;
                    case 4:
                        where = "C2=1 AND (C101='　　 田' OR C101='　　 畑')";
                        break;
                    default:
                        return;
                }
                // Only items with an internal code (C1<>0) are taken, in C2, C3 order. VIEWIDX and
                // C211 both count 1, 2, 3 in that order.
                foreach (DB.SZAIRI1Row SZAIRI1Row_ in db.SZAIRI1.Select(where + " AND C1<>0", "C2, C3"))
                {
                    decimal selected = 0;
                    bool done = false;
                    // group stays 2 (selectable) for every type except one-lot (type 2), where it
                    // becomes 0 for lots that are already in another lot group.
                    int group = 2;
                    switch (Type_)
                    {
                        case 1:
                            selected = SZAIRI1Row_.C201;
                            done = SZAIRI1Row_.C201 == 1;
                            break;
                        case 2:
                            // Key_ 0 means a new lot group, so nothing starts selected. With Key_
                            // 3, a lot with C233 3 is selected and in group 2, a lot with C233 5
                            // is in group 0, and an unassigned lot (C233 0) is in group 2.
                            selected = (Key_ != 0 && SZAIRI1Row_.C233 == Key_) ? 1 : 0;
                            done = SZAIRI1Row_.C231 == 1;
                            group = (SZAIRI1Row_.C233 == 0 || SZAIRI1Row_.C233 == Key_) ? 2 : 0;
                            break;
                        case 3:
                            selected = SZAIRI1Row_.C401;
                            done = SZAIRI1Row_.C401 == 1;
                            break;
                        case 4:
                            DataRow[] rows = db.SZAKYO1.Select("C2=" + SZAIRI1Row_.C1.ToString() + " AND C101=" + Key_.ToString());
                            // Land that heir Key_ does not acquire is left out, so type 4 rows
                            // cover only that heir's fields.
                            if (rows.Length == 0) continue;
                            // If several acquirer rows match, only the first one sets the
                            // selection.
                            selected = (rows[0] as DB.SZAKYO1Row).C1200;
                            done = selected == 1;
                            break;
                    }
                    // The counter moves only for rows that are actually added, so skipped type-4
                    // items leave no gaps.
                    viewIndex++;
                    work = db.WSELTB1.NewWSELTB1Row();
                    work.VIEWIDX = viewIndex;
                    work.C1 = SZAIRI1Row_.C1;
                    work.C2 = selected;
                    work.C4 = done;
                    work.C5 = group;
                    work.C202 = SZAIRI1Row_.C202;
                    work.C204 = SZAIRI1Row_.C204;
                    work.C211 = viewIndex;
                    db.WSELTB1.AddWSELTB1Row(work);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                D.InvokeEvent = InvokeEvent_old;
            }
        }

        /// <summary>
        /// 財産 C1_ の取得者（SZAKYO1 の C2＝C1_ の行、C5 の順）を作業表 WZAKYO1 に写す。
        /// 写すのは両方の表にある列で、VIEWIDX は元の行のまま（書き戻しで元の行を引く）。相続人の数まで空の行を足す。Jyoken_ は CalculateCommon.HanteiJyoken の判定
        /// </summary>
        public static void MakeWorkTable_WZAKYO1(DataManager D, int C1_, string Jyoken_)
        {
            DB db = D.T as DB;
            bool InvokeEvent_old = D.InvokeEvent;
            try
            {
                D.InvokeEvent = false;
                db.WZAKYO1.Clear();
                foreach (DataRow row in db.SZAKYO1.Select("C2=" + C1_.ToString(), "C5"))
                {
                    DataRow work = db.WZAKYO1.NewRow();
                    foreach (DataColumn column in db.WZAKYO1.Columns)
                    {
                        if (db.SZAKYO1.Columns.Contains(column.ColumnName)) work[column] = row[column.ColumnName];
                    }
                    db.WZAKYO1.Rows.Add(work);
                }
                // 取得者を足す空の行（相続人の数まで。表示順は取得者のどの行とも重ならない。書き戻しは氏名の無い行を飛ばす）
                object max = db.SZAKYO1.Compute("MAX(VIEWIDX)", null);
                // Pads up to the number of heirs (C1<>0). Two acquirer rows, 5 heirs and a max
                // SZAKYO1 VIEWIDX of 10 add three rows with VIEWIDX 13, 14 and 15 (max+n+1 for n
                // 2, 3, 4). If the acquirers already reach the heir count, nothing is added.
                for (int n = db.WZAKYO1.Count; n < db.KSOZK11.Select("C1<>0").Length; n++)
                {
                    DataRow work = db.WZAKYO1.NewRow();
                    work["VIEWIDX"] = (max is DBNull ? 0 : (int)max) + n + 1;
                    db.WZAKYO1.Rows.Add(work);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                D.InvokeEvent = InvokeEvent_old;
            }
        }

        /// <summary>
        /// 共有財産の一括入力の作業表（WKYOFU1）の行を相続人の数まで足す：足す行は、まだどの行にもいない相続人（№ の順）の
        /// 番号 C10・内部コード C11・氏名 C12（CalculateWKYOFU が内部コードで引き直す）。画面の表組は行を足さない
        /// </summary>
        public static void MakeWorkTable_WKYOFU1(DataManager D)
        {
            DB db = D.T as DB;
            bool InvokeEvent_old = D.InvokeEvent;
            object max = null;
            try
            {
                D.InvokeEvent = false;
                // Heirs are taken in C1 (№) order, so the first missing heirs in that order get
                // rows.
                DataRow[] heirs = db.KSOZK11.Select("C1<>0", "C1");
                foreach (DB.KSOZK11Row heir in heirs)
                {
                    // Existing rows count toward the limit whoever they hold. With 3 rows and 4
                    // heirs, at most one row is added, for the first heir not yet present.
                    if (db.WKYOFU1.Count >= heirs.Length) break;
                    // An heir already present by internal code (C11) is skipped, so running this
                    // again adds no duplicates.
                    if (db.WKYOFU1.Select("C11=" + heir.C2.ToString()).Length > 0) continue;
                    DB.WKYOFU1Row work = db.WKYOFU1.NewWKYOFU1Row();
                    max = db.WKYOFU1.Compute("MAX(VIEWIDX)", null);
                    work.VIEWIDX = max is DBNull ? 1 : (int)max + 1;
                    work.C10 = heir.C1;
                    work.C11 = heir.C2;
                    work.C12 = heir.C11;
                    db.WKYOFU1.AddWKYOFU1Row(work);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                D.InvokeEvent = InvokeEvent_old;
            }
        }

        /// <summary>
        /// 共有一括入力の作業表（WKYOIK1）を作る：財産リストの財産（C1＝財産の C1、種類と順の並び）ごとの行。C4＝1 の行の財産を閉じた後に再計算する
        /// </summary>
        public static void MakeWorkTable_WKYOIK1(DataManager D)
        {
            DB db = D.T as DB;
            bool InvokeEvent_old = D.InvokeEvent;
            try
            {
                D.InvokeEvent = false;
                db.WKYOIK1.Clear();
                // Every item with an internal code is taken, with no filter on item type, in C2,
                // C3 order.
                foreach (DB.SZAIRI1Row SZAIRI1Row_ in db.SZAIRI1.Select("C1<>0", "C2, C3"))
                {
                    DB.WKYOIK1Row work = db.WKYOIK1.NewWKYOIK1Row();
                    // On the freshly cleared table, Count+1 numbers the rows 1, 2, 3 in that
                    // order.
                    work.VIEWIDX = db.WKYOIK1.Count + 1;
                    work.C1 = SZAIRI1Row_.C1;
                    // Every row starts unmarked.
                    work.C4 = 0;
                    db.WKYOIK1.AddWKYOIK1Row(work);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                D.InvokeEvent = InvokeEvent_old;
            }
        }

        /// <summary>
        /// 財産リストの種類 C2_ の位置 C3_ に空の財産を入れる（後ろの財産の C3 は呼出し元がずらしてある）。
        /// 内部コード C1 は VIEWIDX と同じく最大＋1
        /// </summary>
        public static void SZAIRI1Row_EditInsertNew(DataManager D, int C2_, int C3_)
        {
            DB db = D.T as DB;
            object max = null;
            try
            {
                DB.SZAIRI1Row row = db.SZAIRI1.NewSZAIRI1Row();
                max = db.SZAIRI1.Compute("MAX(VIEWIDX)", null);
                row.VIEWIDX = max is DBNull ? 1 : (int)max + 1;
                max = db.SZAIRI1.Compute("MAX(C1)", null);
                // VIEWIDX and C1 each take their own max+1, so they can differ. A max VIEWIDX of
                // 12 and a max C1 of 9 give 13 and 10.
                row.C1 = max is DBNull ? 1 : (int)max + 1;
                row.C2 = C2_;
                row.C3 = C3_;
                db.SZAIRI1.AddSZAIRI1Row(row);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    

        /// <summary>
        /// 登録画面（認定承継会社・特例認定承継会社・認定医療法人）の作業表。名前は本表と同じで、登録画面はこの表を表組で入力する。
        /// 本表に書き戻すのは登録（OK）のときの *_POST だけ（キャンセルした登録画面は作業表を捨てる）
        /// </summary>
        public static readonly DataSet WorkTables = new DataSet();

        /// <summary>
        /// 認定承継会社（S082A01）の登録画面の作業表を作る。新規（Mode_＝0）は空の会社1件、
        /// 変更（1）は会社 C21_ の写し（無ければ例外で、呼出し元は画面を開かない）。登録画面の相続人の項目は、新規は空、変更はその会社の相続人（C11）
        /// </summary>
        public static void MakeWorkTable_S082A01(DataManager D, int Mode_, int C21_)
        {
            MakeRegisteredWorkTable(D, "S082A01", "S082A0_T_1_1_11", Mode_, C21_);
        }

        /// <summary>第８の２表の認定承継会社（S0822A1）の登録画面の作業表を作る（MakeWorkTable_S082A01 と同じ）</summary>
        public static void MakeWorkTable_S0822A1(DataManager D, int Mode_, int C21_)
        {
            MakeRegisteredWorkTable(D, "S0822A1", "S0822A_T_1_1_11", Mode_, C21_);
        }

        /// <summary>第８の５表の認定医療法人（S085A01）の登録画面の作業表を作る（MakeWorkTable_S082A01 と同じ）</summary>
        public static void MakeWorkTable_S085A01(DataManager D, int Mode_, int C21_)
        {
            MakeRegisteredWorkTable(D, "S085A01", "S085A0_T_1_1_12", Mode_, C21_);
        }

        private static void MakeRegisteredWorkTable(DataManager D, string TableName_, string HeirField_, int Mode_, int C21_)
        {
            DataTable table = (D.T as DB).Tables[TableName_];
            DataRow[] rows = table.Select("C21=" + C21_.ToString());
            // In change mode, a missing company throws before anything is touched, so the previous
            // work table stays in place.
            if (Mode_ == 1 && rows.Length == 0)
            {
                throw new LambdaException(TableName_ + " C21=" + C21_.ToString() + " がありません");
            }
            // One work table is kept per table name. The previous copy is removed first because a
            // DataSet rejects a second table with the same name.
            if (WorkTables.Tables.Contains(TableName_)) WorkTables.Tables.Remove(TableName_);
            // Clone copies the structure and constraints but no rows, and keeps the main table's
            // name.
            DataTable work = table.Clone();
            WorkTables.Tables.Add(work);
            // Change mode copies the values of the first row with that C21. Any other Mode_ acts
            // like new mode and adds one blank row with the column defaults.
            if (Mode_ == 1) work.ImportRow(rows[0]);
            else work.Rows.Add(work.NewRow());
            D[HeirField_].SS = Mode_ == 1 ? rows[0]["C11"].ToString() : string.Empty;
        }
    }
}
