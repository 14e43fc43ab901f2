/*
 * Creates and refreshes a set of form rows for each KSOZK11 row whose C1 is nonzero, then fills
 * them from source tables and from values read through D. Calculate runs CreateDefault first. That
 * method makes sure a TEZ02K1 row exists for each such KSOZK11 row, along with its child rows in
 * TEZ0201, TEZ0211, TEZ0221, TEZ0281, TEZ0901, TEZ0911, TEZ0921 and TEZ0961. Calculate then calls
 * RowCalculate for every TEZ02K1 row. TEZ02K1.C3 links a row to its children, and the C4 value
 * each child gets links it to its detail table. In each detail step, the row's C62 and C61 flags
 * decide whether stored values are kept or overwritten from the sources.
 */
using System;
using System.Collections.Generic;
using Hand.Fendevio.Lambda;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using static Hand.Fendevio.Sozok31.DB;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// Only FormName, Calculate and RowCalculate come from ICalculate. Everything else here is
    /// private and works on the typed tables reached by casting D.T to DB. The same row objects are
    /// shared and changed in place across the whole run.
    /// </summary>
    public class CalculateTEZ020 : ICalculate
    {
        #region ICalculate メンバ

        /// <summary>
        /// Returns the fixed text "TEZ020" on every call, whatever state the tables are in.
        /// </summary>
        public string FormName
        {
            get { return "TEZ020"; }
        }

        /// <summary>
        /// Order matters here. CreateDefault must run first, because RowCalculate and its detail
        /// steps return early when a TEZ02K1 row or a child row is missing. Running the defaults
        /// first means every KSOZK11 row with nonzero C1 already has those rows when its key comes
        /// round. Any exception from either phase is thrown again to the caller.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            try
            {
                this.CreateDefault(D);

                // Select with no filter returns every TEZ02K1 row, sorted by C1. That order
                // decides which row's detail rows are appended first, and so which VIEWIDX values
                // they get from the MAX(VIEWIDX)+1 pattern. Each row's C2 is passed on as the key
                // for both lookups in RowCalculate.
                foreach (TEZ02K1Row TEZ02K1Row in ((DB)D.T).TEZ02K1.Select("", "C1"))
                {
                    this.RowCalculate(D, eventArgs_, TEZ02K1Row.C2);
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Handles one key, a C2 value. It looks up the matching TEZ02K1 and KSOZK11 rows and
        /// refreshes the summary columns and flags on the TEZ02K1 row. Then, only when
        /// KSOZK11Row.C43 equals the exact text in the check below, it runs the eight detail steps
        /// in a fixed order, each keyed by TEZ02K1Row.C3. Each detail step returns on its own when
        /// its lookups find nothing, so a missing source for one form does not stop the later ones.
        /// </summary>
        public void RowCalculate(DataManager D, EventArgs eventArgs_, int Key_)
        {
            object Cnt;
            TEZ02K1Row TEZ02K1Row = null;
            KSOZK11Row KSOZK11Row = null;
            int Cnt_ = 0;
            try
            {
                // 対象行の取得
                TEZ02K1Row = CalculateCommon.IsTEZ02K1Row(D, Key_);
                // A key with no TEZ02K1 row ends the method quietly. That is why Calculate runs
                // CreateDefault before the loop.
                if (TEZ02K1Row == null) { return; }

                // 対象行の取得
                KSOZK11Row = CalculateCommon.IsKSOZK11Row(D, Key_);
                // A TEZ02K1 row whose key no longer matches a KSOZK11 row is left exactly as it
                // was, flags included.
                if (KSOZK11Row == null) { return; }

                // 相続人数の取得
                Cnt = ((DB)D.T).KSOZK11.Compute("COUNT(VIEWIDX)", "C39=0");
                Cnt_ = Cnt is DBNull ? 0 : (int)Cnt;

                #region TEZ02K1
                // These copies and the flags below are written before the C43 check. So they are
                // refreshed even for rows whose detail calculation is skipped.
                TEZ02K1Row.C2 = KSOZK11Row.C2;
                TEZ02K1Row.C1 = KSOZK11Row.C1;
                TEZ02K1Row.C11 = KSOZK11Row.C11;
                // C101 and C102 are always set to 1. C103 to C108 are 0 or 1 flags taken from the
                // source row. For example, C40 = 0 gives C104 = 1 and any other C40 gives 0, and
                // F12 true gives C108 = 1. C47 also gates many amounts in the TEZ090 and TEZ096
                // steps.
                TEZ02K1Row.C101 = 1;
                TEZ02K1Row.C102 = 1;
                TEZ02K1Row.C103 = Cnt_ != 0 ? (byte)1 : (byte)0;
                TEZ02K1Row.C104 = KSOZK11Row.C40 == 0 ? (byte)1 : (byte)0;
                TEZ02K1Row.C105 = KSOZK11Row.C47 == 0 ? (byte)1 : (byte)0;
                TEZ02K1Row.C106 = KSOZK11Row.C49 == 0 ? (byte)1 : (byte)0;
                TEZ02K1Row.C107 = KSOZK11Row.C51 == 0 ? (byte)1 : (byte)0;
                TEZ02K1Row.C108 = KSOZK11Row.F12 == true ? (byte)1 : (byte)0;
                #endregion

                // 作成しない場合は計算をスキップ
                if (KSOZK11Row.C43 != "作成する") { return; }

                // TEZ020の計算
                this.RowCalculate_TEZ020(D, KSOZK11Row, TEZ02K1Row.C3);

                // TEZ021の計算
                this.RowCalculate_TEZ021(D, KSOZK11Row, TEZ02K1Row.C3);

                // TEZ022の計算
                this.RowCalculate_TEZ022(D, KSOZK11Row, TEZ02K1Row.C3);

                // TEZ028の計算
                this.RowCalculate_TEZ028(D, KSOZK11Row, TEZ02K1Row.C3);

                // TEZ090の計算
                this.RowCalculate_TEZ090(D, KSOZK11Row, TEZ02K1Row.C3);

                // TEZ091の計算
                this.RowCalculate_TEZ091(D, KSOZK11Row, TEZ02K1Row.C3);

                // TEZ092の計算
                this.RowCalculate_TEZ092(D, KSOZK11Row, TEZ02K1Row.C3);

                // TEZ096の計算
                this.RowCalculate_TEZ096(D, KSOZK11Row, TEZ02K1Row.C3);

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }       
      
        #endregion

        /// <summary>
        /// Copies a block of columns from the KSOZK11 row into the TEZ0201 row with the same C3. It
        /// then resolves the three choices C201, C301 and C401 so that at most one stays set.
        /// Finally it sets the A_ flag of each dependent field, and empties the text of fields
        /// whose choice is off.
        /// </summary>
        private void RowCalculate_TEZ020(DataManager D, KSOZK11Row KSOZK11Row_, int C3_)
        {
            TEZ0201Row TEZ0201Row = null;

            try
            {
                TEZ0201Row = CalculateCommon.IsTEZ0201Row(D, C3_);
                // Without a TEZ0201 row for C3_ nothing is written. CreateDefault normally creates
                // that row beforehand.
                if (TEZ0201Row == null) { return; }

                // These are straight column copies with no conversion, so each pair must have
                // matching types in the typed dataset.
                TEZ0201Row.C1 = KSOZK11Row_.C1;
                TEZ0201Row.C10 = KSOZK11Row_.C10;
                TEZ0201Row.C11 = KSOZK11Row_.C11;
                TEZ0201Row.C16 = KSOZK11Row_.C16;
                TEZ0201Row.C17 = KSOZK11Row_.C17;
                TEZ0201Row.C18 = KSOZK11Row_.C18;
                TEZ0201Row.C19 = KSOZK11Row_.C19;
                TEZ0201Row.C20 = KSOZK11Row_.C20;
                TEZ0201Row.C21 = KSOZK11Row_.C21;
                TEZ0201Row.C22 = KSOZK11Row_.C22;
                TEZ0201Row.C23 = KSOZK11Row_.C23;
                TEZ0201Row.C24 = KSOZK11Row_.C24;
                // C32 is overwritten on every run with the result of Utility.GengoString(5),
                // whatever the source row holds.
                TEZ0201Row.C32 = Utility.GengoString(5);

                // The three checks run in this order, and each reads values the earlier ones may
                // have cleared, so C401 outranks C301 and C301 outranks C201. If all three are 1,
                // the first check clears C201 and gives it flag 5. The second sees C401 = 1 and
                // clears C301 with flag 5. The third finds both cleared, so C401 stays 1 with flag
                // 2.
                if (TEZ0201Row.C301 == 1 || TEZ0201Row.C401 == 1)
                {
                    TEZ0201Row.A_C201 = 5;
                    TEZ0201Row.C201 = 0;
                }
                else
                {
                    TEZ0201Row.A_C201 = 2;
                }

                // This reads C201 after the step above may have reset it. For example, with only
                // C201 = 1 and C301 = 1, C201 has already been cleared, so C301 gets flag 2 here.
                // The next check then gives C401 flag 5, and C301 is the one that survives.
                if (TEZ0201Row.C201 == 1 || TEZ0201Row.C401 == 1)
                {
                    TEZ0201Row.A_C301 = 5;
                    TEZ0201Row.C301 = 0;
                }
                else
                {
                    TEZ0201Row.A_C301 = 2;
                }

                // When neither other choice is set, C401 gets flag 2 and keeps its stored value,
                // whether 0 or 1.
                if (TEZ0201Row.C201 == 1 || TEZ0201Row.C301 == 1)
                {
                    TEZ0201Row.A_C401 = 5;
                    TEZ0201Row.C401 = 0;
                }
                else
                {
                    TEZ0201Row.A_C401 = 2;
                }

                // When C201 is 1, its ten dependent fields get flag 2 and keep their text.
                // Otherwise they get flag 1 and their text is set to an empty string. So turning
                // C201 off discards whatever those fields held, and turning it back on does not
                // restore it.
                if (TEZ0201Row.C201 == 1)
                {
                    TEZ0201Row.A_C211 = 2;
                    TEZ0201Row.A_C212 = 2;
                    TEZ0201Row.A_C213 = 2;
                    TEZ0201Row.A_C221 = 2;
                    TEZ0201Row.A_C231 = 2;
                    TEZ0201Row.A_C232 = 2;
                    TEZ0201Row.A_C233 = 2;
                    TEZ0201Row.A_C241 = 2;
                    TEZ0201Row.A_C251 = 2;
                    TEZ0201Row.A_C261 = 2;
                }
                else
                {
                    TEZ0201Row.A_C211 = 1;
                    TEZ0201Row.C211 = string.Empty;
                    TEZ0201Row.A_C212 = 1;
                    TEZ0201Row.C212 = string.Empty;
                    TEZ0201Row.A_C213 = 1;
                    TEZ0201Row.C213 = string.Empty;
                    TEZ0201Row.A_C221 = 1;
                    TEZ0201Row.C221 = string.Empty;
                    TEZ0201Row.A_C231 = 1;
                    TEZ0201Row.C231 = string.Empty;
                    TEZ0201Row.A_C232 = 1;
                    TEZ0201Row.C232 = string.Empty;
                    TEZ0201Row.A_C233 = 1;
                    TEZ0201Row.C233 = string.Empty;
                    TEZ0201Row.A_C241 = 1;
                    TEZ0201Row.C241 = string.Empty;
                    TEZ0201Row.A_C251 = 1;
                    TEZ0201Row.C251 = string.Empty;
                    TEZ0201Row.A_C261 = 1;
                    TEZ0201Row.C261 = string.Empty;
                }

                // The same rule holds for the two fields under C301. Their text survives only
                // while C301 is 1.
                if (TEZ0201Row.C301 == 1)
                {
                    TEZ0201Row.A_C311 = 2;
                    TEZ0201Row.A_C312 = 2;
                }
                else
                {
                    TEZ0201Row.A_C311 = 1;
                    TEZ0201Row.C311 = string.Empty;
                    TEZ0201Row.A_C312 = 1;
                    TEZ0201Row.C312 = string.Empty;
                }

                // The one field under C401 follows the same pattern. Flag 2 keeps C411, and flag 1
                // empties it.
                if (TEZ0201Row.C401 == 1)
                {
                    TEZ0201Row.A_C411 = 2;
                }
                else
                {
                    TEZ0201Row.A_C411 = 1;
                    TEZ0201Row.C411 = string.Empty;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

        }

        /// <summary>
        /// Fills the TEZ0211 row for C3_ from two S010S01 rows. One is looked up by the KSOZK11
        /// row's C2, and the other comes from the overload of IsS010S01Row that takes no key. The
        /// columns fall into two halves: C62 governs the 101-702 and 3101-3203 groups, and C61
        /// governs the same layout shifted by 1000.
        /// </summary>
        private void RowCalculate_TEZ021(DataManager D, KSOZK11Row KSOZK11Row_, int C3_)
        {
            TEZ0211Row TEZ0211Row = null;
            S010S01Row S010S01Row = null;
            S010S01Row TmpS010S01Row = null;
            try
            {
                // 対象行の取得
                TEZ0211Row = CalculateCommon.IsTEZ0211Row(D, C3_);

                // 対象行の取得
                S010S01Row = CalculateCommon.IsS010S01Row(D, KSOZK11Row_.C2);

                // 対象行の取得
                CalculateCommon.IsS088S01Row(D, KSOZK11Row_.C2);

                // 対象行の取得
                TmpS010S01Row = CalculateCommon.IsS010S01Row(D);

                // All three rows must be present, not just the target. The else branches below
                // read both source rows field by field.
                if (TEZ0211Row == null || S010S01Row == null || TmpS010S01Row == null) { return; }

                #region TEZ0211
                // C1 and C11 are copied before the flag checks, so they stay current even when
                // both halves keep their stored values.
                TEZ0211Row.C1 = KSOZK11Row_.C1;
                TEZ0211Row.C11 = KSOZK11Row_.C11;
                // When C62 is 1, every column in this half gets flag 2, and its stored value is
                // left untouched so that an earlier entry survives the recalculation. Otherwise
                // every column gets flag 1 and is overwritten from the sources just below.
                if (TEZ0211Row.C62 == 1)
                {
                    TEZ0211Row.A_C101 = 2;
                    TEZ0211Row.A_C102 = 2;
                    TEZ0211Row.A_C103 = 2;
                    TEZ0211Row.A_C104 = 2;
                    TEZ0211Row.A_C105 = 2;
                    TEZ0211Row.A_C106 = 2;
                    TEZ0211Row.A_C203 = 2;
                    TEZ0211Row.A_C204 = 2;
                    TEZ0211Row.A_C205 = 2;
                    TEZ0211Row.A_C206 = 2;
                    TEZ0211Row.A_C211 = 2;
                    TEZ0211Row.A_C301 = 2;
                    TEZ0211Row.A_C302 = 2;
                    TEZ0211Row.A_C303 = 2;
                    TEZ0211Row.A_C304 = 2;
                    TEZ0211Row.A_C305 = 2;
                    TEZ0211Row.A_C306 = 2;
                    TEZ0211Row.A_C311 = 2;
                    TEZ0211Row.A_C401 = 2;
                    TEZ0211Row.A_C501 = 2;
                    TEZ0211Row.A_C502 = 2;
                    TEZ0211Row.A_C511 = 2;
                    TEZ0211Row.A_C611 = 2;
                    TEZ0211Row.A_C701 = 2;
                    TEZ0211Row.A_C702 = 2;
                    TEZ0211Row.A_C3101 = 2;
                    TEZ0211Row.A_C3102 = 2;
                    TEZ0211Row.A_C3103 = 2;
                    TEZ0211Row.A_C3105 = 2;
                    TEZ0211Row.A_C3106 = 2;
                    TEZ0211Row.A_C3201 = 2;
                    TEZ0211Row.A_C3202 = 2;
                    TEZ0211Row.A_C3291 = 2;
                    TEZ0211Row.A_C3203 = 2;
                }
                else
                {
                    TEZ0211Row.A_C101 = 1;
                    TEZ0211Row.A_C102 = 1;
                    TEZ0211Row.A_C103 = 1;
                    TEZ0211Row.A_C104 = 1;
                    TEZ0211Row.A_C105 = 1;
                    TEZ0211Row.A_C106 = 1;
                    TEZ0211Row.A_C203 = 1;
                    TEZ0211Row.A_C204 = 1;
                    TEZ0211Row.A_C205 = 1;
                    TEZ0211Row.A_C206 = 1;
                    TEZ0211Row.A_C211 = 1;
                    TEZ0211Row.A_C301 = 1;
                    TEZ0211Row.A_C302 = 1;
                    TEZ0211Row.A_C303 = 1;
                    TEZ0211Row.A_C304 = 1;
                    TEZ0211Row.A_C305 = 1;
                    TEZ0211Row.A_C306 = 1;
                    TEZ0211Row.A_C311 = 1;
                    TEZ0211Row.A_C401 = 1;
                    TEZ0211Row.A_C501 = 1;
                    TEZ0211Row.A_C502 = 1;
                    TEZ0211Row.A_C511 = 1;
                    TEZ0211Row.A_C611 = 1;
                    TEZ0211Row.A_C701 = 1;
                    TEZ0211Row.A_C702 = 1;
                    TEZ0211Row.A_C3101 = 1;
                    TEZ0211Row.A_C3102 = 1;
                    TEZ0211Row.A_C3103 = 1;
                    TEZ0211Row.A_C3105 = 1;
                    TEZ0211Row.A_C3106 = 1;
                    TEZ0211Row.A_C3201 = 1;
                    TEZ0211Row.A_C3202 = 1;
                    TEZ0211Row.A_C3291 = 1;
                    TEZ0211Row.A_C3203 = 1;
                    // In this half the plain columns come from the S010S01 row for this C2, and
                    // the C31xx and C32xx columns come from the unkeyed S010S01 row.
                    TEZ0211Row.C101 = S010S01Row.C101;
                    TEZ0211Row.C102 = S010S01Row.C102;
                    TEZ0211Row.C103 = S010S01Row.C103;
                    TEZ0211Row.C104 = S010S01Row.C104;
                    TEZ0211Row.C105 = S010S01Row.C105;
                    TEZ0211Row.C106 = S010S01Row.C106;
                    TEZ0211Row.C203 = S010S01Row.C203;
                    // C204 is the one column that is scaled. A source value of 0.35 is stored as
                    // 35. C1204 gets the same scaling in the second half.
                    TEZ0211Row.C204 = (S010S01Row.C204 * 100);
                    TEZ0211Row.C205 = S010S01Row.C205;
                    TEZ0211Row.C206 = S010S01Row.C206;
                    TEZ0211Row.C211 = S010S01Row.C211;
                    TEZ0211Row.C301 = S010S01Row.C301;
                    TEZ0211Row.C302 = S010S01Row.C302;
                    TEZ0211Row.C303 = S010S01Row.C303;
                    TEZ0211Row.C304 = S010S01Row.C304;
                    TEZ0211Row.C305 = S010S01Row.C305;
                    TEZ0211Row.C306 = S010S01Row.C306;
                    TEZ0211Row.C311 = S010S01Row.C311;
                    TEZ0211Row.C401 = S010S01Row.C401;
                    TEZ0211Row.C501 = S010S01Row.C501;
                    TEZ0211Row.C502 = S010S01Row.C502;
                    TEZ0211Row.C511 = S010S01Row.C511;
                    TEZ0211Row.C611 = S010S01Row.C611;
                    TEZ0211Row.C701 = S010S01Row.C701;
                    TEZ0211Row.C702 = S010S01Row.C702;
                    // Only C101, C102, C103, C105, C106, C201, C202 and C203 of the unkeyed row
                    // are carried into the 3xxx group.
                    TEZ0211Row.C3101 = TmpS010S01Row.C101;
                    TEZ0211Row.C3102 = TmpS010S01Row.C102;
                    TEZ0211Row.C3103 = TmpS010S01Row.C103;
                    TEZ0211Row.C3105 = TmpS010S01Row.C105;
                    TEZ0211Row.C3106 = TmpS010S01Row.C106;
                    TEZ0211Row.C3201 = TmpS010S01Row.C201;
                    TEZ0211Row.C3202 = TmpS010S01Row.C202;
                    // This reads C3106 and C3202 back from TEZ0211Row, so both must be assigned
                    // above it. Moving it earlier would use the previous run's values. For
                    // example, C3106 = 500 and C3202 = 800 gives -300, which is then passed
                    // through Utility.NegativeToZero.
                    TEZ0211Row.C3291 = Utility.NegativeToZero(TEZ0211Row.C3106 - TEZ0211Row.C3202);
                    TEZ0211Row.C3203 = TmpS010S01Row.C203;
                }

                // The second half mirrors the first, with every column number raised by 1000 (101
                // becomes 1101, 3101 becomes 4101) and gated by C61 instead of C62. The two flags
                // are independent, so one half can be recalculated while the other is kept.
                if (TEZ0211Row.C61 == 1)
                {
                    TEZ0211Row.A_C1101 = 2;
                    TEZ0211Row.A_C1102 = 2;
                    TEZ0211Row.A_C1103 = 2;
                    TEZ0211Row.A_C1104 = 2;
                    TEZ0211Row.A_C1105 = 2;
                    TEZ0211Row.A_C1106 = 2;
                    TEZ0211Row.A_C1203 = 2;
                    TEZ0211Row.A_C1204 = 2;
                    TEZ0211Row.A_C1205 = 2;
                    TEZ0211Row.A_C1206 = 2;
                    TEZ0211Row.A_C1211 = 2;
                    TEZ0211Row.A_C1301 = 2;
                    TEZ0211Row.A_C1302 = 2;
                    TEZ0211Row.A_C1303 = 2;
                    TEZ0211Row.A_C1304 = 2;
                    TEZ0211Row.A_C1305 = 2;
                    TEZ0211Row.A_C1306 = 2;
                    TEZ0211Row.A_C1311 = 2;
                    TEZ0211Row.A_C1401 = 2;
                    TEZ0211Row.A_C1501 = 2;
                    TEZ0211Row.A_C1502 = 2;
                    TEZ0211Row.A_C1511 = 2;
                    TEZ0211Row.A_C1611 = 2;
                    TEZ0211Row.A_C1701 = 2;
                    TEZ0211Row.A_C1702 = 2;
                    TEZ0211Row.A_C4101 = 2;
                    TEZ0211Row.A_C4102 = 2;
                    TEZ0211Row.A_C4103 = 2;
                    TEZ0211Row.A_C4105 = 2;
                    TEZ0211Row.A_C4106 = 2;
                    TEZ0211Row.A_C4201 = 2;
                    TEZ0211Row.A_C4202 = 2;
                    TEZ0211Row.A_C4291 = 2;
                    TEZ0211Row.A_C4203 = 2;
                }
                else
                {
                    TEZ0211Row.A_C1101 = 1;
                    TEZ0211Row.A_C1102 = 1;
                    TEZ0211Row.A_C1103 = 1;
                    TEZ0211Row.A_C1104 = 1;
                    TEZ0211Row.A_C1105 = 1;
                    TEZ0211Row.A_C1106 = 1;
                    TEZ0211Row.A_C1203 = 1;
                    TEZ0211Row.A_C1204 = 1;
                    TEZ0211Row.A_C1205 = 1;
                    TEZ0211Row.A_C1206 = 1;
                    TEZ0211Row.A_C1211 = 1;
                    TEZ0211Row.A_C1301 = 1;
                    TEZ0211Row.A_C1302 = 1;
                    TEZ0211Row.A_C1303 = 1;
                    TEZ0211Row.A_C1304 = 1;
                    TEZ0211Row.A_C1305 = 1;
                    TEZ0211Row.A_C1306 = 1;
                    TEZ0211Row.A_C1311 = 1;
                    TEZ0211Row.A_C1401 = 1;
                    TEZ0211Row.A_C1501 = 1;
                    TEZ0211Row.A_C1502 = 1;
                    TEZ0211Row.A_C1511 = 1;
                    TEZ0211Row.A_C1611 = 1;
                    TEZ0211Row.A_C1701 = 1;
                    TEZ0211Row.A_C1702 = 1;
                    TEZ0211Row.A_C4101 = 1;
                    TEZ0211Row.A_C4102 = 1;
                    TEZ0211Row.A_C4103 = 1;
                    TEZ0211Row.A_C4105 = 1;
                    TEZ0211Row.A_C4106 = 1;
                    TEZ0211Row.A_C4201 = 1;
                    TEZ0211Row.A_C4202 = 1;
                    TEZ0211Row.A_C4291 = 1;
                    TEZ0211Row.A_C4203 = 1;
                    // Plain columns again come from the keyed S010S01 row, and C1204 is scaled by
                    // 100 as in the first half.
                    TEZ0211Row.C1101 = S010S01Row.C1101;
                    TEZ0211Row.C1102 = S010S01Row.C1102;
                    TEZ0211Row.C1103 = S010S01Row.C1103;
                    TEZ0211Row.C1104 = S010S01Row.C1104;
                    TEZ0211Row.C1105 = S010S01Row.C1105;
                    TEZ0211Row.C1106 = S010S01Row.C1106;
                    TEZ0211Row.C1203 = S010S01Row.C1203;
                    TEZ0211Row.C1204 = (S010S01Row.C1204 * 100);
                    TEZ0211Row.C1205 = S010S01Row.C1205;
                    TEZ0211Row.C1206 = S010S01Row.C1206;
                    TEZ0211Row.C1211 = S010S01Row.C1211;
                    TEZ0211Row.C1301 = S010S01Row.C1301;
                    TEZ0211Row.C1302 = S010S01Row.C1302;
                    TEZ0211Row.C1303 = S010S01Row.C1303;
                    TEZ0211Row.C1304 = S010S01Row.C1304;
                    TEZ0211Row.C1305 = S010S01Row.C1305;
                    TEZ0211Row.C1306 = S010S01Row.C1306;
                    TEZ0211Row.C1311 = S010S01Row.C1311;
                    TEZ0211Row.C1401 = S010S01Row.C1401;
                    TEZ0211Row.C1501 = S010S01Row.C1501;
                    TEZ0211Row.C1502 = S010S01Row.C1502;
                    TEZ0211Row.C1511 = S010S01Row.C1511;
                    TEZ0211Row.C1611 = S010S01Row.C1611;
                    TEZ0211Row.C1701 = S010S01Row.C1701;
                    TEZ0211Row.C1702 = S010S01Row.C1702;
                    // The 41xx and 42xx group comes from the 11xx and 12xx columns of the unkeyed
                    // S010S01 row.
                    TEZ0211Row.C4101 = TmpS010S01Row.C1101;
                    TEZ0211Row.C4102 = TmpS010S01Row.C1102;
                    TEZ0211Row.C4103 = TmpS010S01Row.C1103;
                    TEZ0211Row.C4105 = TmpS010S01Row.C1105;
                    TEZ0211Row.C4106 = TmpS010S01Row.C1106;
                    TEZ0211Row.C4201 = TmpS010S01Row.C1201;
                    TEZ0211Row.C4202 = TmpS010S01Row.C1202;
                    // The same ordering rule applies as for C3291. C4106 and C4202 must already
                    // hold this run's values before the difference is taken.
                    TEZ0211Row.C4291 = Utility.NegativeToZero(TEZ0211Row.C4106 - TEZ0211Row.C4202);
                    TEZ0211Row.C4203 = TmpS010S01Row.C1203;
                }

                #endregion
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

        }

        /// <summary>
        /// Fills the TEZ0221 row for C3_ mainly from S030S01 rows. There is one keyed by the
        /// KSOZK11 row's C2 and one taken without a key. Two columns per half also come from the
        /// unkeyed S010S01 row. C62 governs the low group and C61 governs the group shifted by
        /// 1000, as in the TEZ021 step.
        /// </summary>
        private void RowCalculate_TEZ022(DataManager D, KSOZK11Row KSOZK11Row_, int C3_)
        {
            TEZ0221Row TEZ0221Row = null;
            S010S01Row S010S01Row = null;
            S010S01Row TmpS010S01Row = null;
            S030S01Row S030S01Row = null;
            S030S01Row TmpS030S01Row = null;
            try
            {
                // 対象行の取得
                TEZ0221Row = CalculateCommon.IsTEZ0221Row(D, C3_);

                // 対象行の取得
                S010S01Row = CalculateCommon.IsS010S01Row(D, KSOZK11Row_.C2);

                // 対象行の取得
                TmpS010S01Row = CalculateCommon.IsS010S01Row(D);

                // 対象行の取得
                S030S01Row = CalculateCommon.IsS030S01Row(D, KSOZK11Row_.C2);

                // 対象行の取得
                TmpS030S01Row = CalculateCommon.IsS030S01Row(D);

                // All five rows must be found. A missing S010S01 or S030S01 row leaves TEZ0221
                // unchanged apart from what earlier runs wrote.
                if (TEZ0221Row == null || S010S01Row == null || TmpS010S01Row == null || S030S01Row == null || TmpS030S01Row == null) { return; }

                #region TEZ0221
                // C1 and C11 are refreshed whatever the flags are.
                TEZ0221Row.C1 = KSOZK11Row_.C1;
                TEZ0221Row.C11 = KSOZK11Row_.C11;
                // With C62 = 1, the 23 columns of this half get flag 2 and keep their values.
                // Otherwise they get flag 1 and are refilled. The plain columns come from the
                // keyed S030S01 row. C3205, C3101-C3106 and C3201 come from the unkeyed S030S01
                // row. C3281 and C3282 come from C201 and C202 of the unkeyed S010S01 row.
                if (TEZ0221Row.C62 == 1)
                {
                    TEZ0221Row.A_C101 = 2;
                    TEZ0221Row.A_C102 = 2;
                    TEZ0221Row.A_C103 = 2;
                    TEZ0221Row.A_C104 = 2;
                    TEZ0221Row.A_C105 = 2;
                    TEZ0221Row.A_C106 = 2;
                    TEZ0221Row.A_C201 = 2;
                    TEZ0221Row.A_C202 = 2;
                    TEZ0221Row.A_C203 = 2;
                    TEZ0221Row.A_C204 = 2;
                    TEZ0221Row.A_C3205 = 2;
                    TEZ0221Row.A_C205 = 2;
                    TEZ0221Row.A_C206 = 2;
                    TEZ0221Row.A_C207 = 2;
                    TEZ0221Row.A_C3101 = 2;
                    TEZ0221Row.A_C3102 = 2;
                    TEZ0221Row.A_C3103 = 2;
                    TEZ0221Row.A_C3105 = 2;
                    TEZ0221Row.A_C3106 = 2;
                    TEZ0221Row.A_C3281 = 2;
                    TEZ0221Row.A_C3282 = 2;
                    TEZ0221Row.A_C3291 = 2;
                    TEZ0221Row.A_C3201 = 2;
                }
                else
                {
                    TEZ0221Row.A_C101 = 1;
                    TEZ0221Row.A_C102 = 1;
                    TEZ0221Row.A_C103 = 1;
                    TEZ0221Row.A_C104 = 1;
                    TEZ0221Row.A_C105 = 1;
                    TEZ0221Row.A_C106 = 1;
                    TEZ0221Row.A_C201 = 1;
                    TEZ0221Row.A_C202 = 1;
                    TEZ0221Row.A_C203 = 1;
                    TEZ0221Row.A_C204 = 1;
                    TEZ0221Row.A_C3205 = 1;
                    TEZ0221Row.A_C205 = 1;
                    TEZ0221Row.A_C206 = 1;
                    TEZ0221Row.A_C207 = 1;
                    TEZ0221Row.A_C3101 = 1;
                    TEZ0221Row.A_C3102 = 1;
                    TEZ0221Row.A_C3103 = 1;
                    TEZ0221Row.A_C3105 = 1;
                    TEZ0221Row.A_C3106 = 1;
                    TEZ0221Row.A_C3281 = 1;
                    TEZ0221Row.A_C3282 = 1;
                    TEZ0221Row.A_C3291 = 1;
                    TEZ0221Row.A_C3201 = 1;
                    TEZ0221Row.C101 = S030S01Row.C101;
                    TEZ0221Row.C102 = S030S01Row.C102;
                    TEZ0221Row.C103 = S030S01Row.C103;
                    TEZ0221Row.C104 = S030S01Row.C104;
                    TEZ0221Row.C105 = S030S01Row.C105;
                    TEZ0221Row.C106 = S030S01Row.C106;
                    TEZ0221Row.C201 = S030S01Row.C201;
                    // C202 is multiplied by 100, so a source value of 0.2 is stored as 20. C1202
                    // is scaled the same way below.
                    TEZ0221Row.C202 = (S030S01Row.C202 * 100);
                    TEZ0221Row.C203 = S030S01Row.C203;
                    TEZ0221Row.C204 = S030S01Row.C204;
                    // C3205 sits among the plain columns but is taken from the unkeyed S030S01
                    // row, not the keyed one.
                    TEZ0221Row.C3205 = TmpS030S01Row.C205;
                    TEZ0221Row.C205 = S030S01Row.C205;
                    TEZ0221Row.C206 = S030S01Row.C206;
                    TEZ0221Row.C207 = S030S01Row.C207;
                    TEZ0221Row.C3101 = TmpS030S01Row.C101;
                    TEZ0221Row.C3102 = TmpS030S01Row.C102;
                    TEZ0221Row.C3103 = TmpS030S01Row.C103;
                    TEZ0221Row.C3105 = TmpS030S01Row.C105;
                    TEZ0221Row.C3106 = TmpS030S01Row.C106;
                    TEZ0221Row.C3281 = TmpS010S01Row.C201;
                    TEZ0221Row.C3282 = TmpS010S01Row.C202;
                    // The difference mixes two sources. C3106 comes from the unkeyed S030S01 row,
                    // and C3282 from the unkeyed S010S01 row. Both must be set above this line.
                    // For example, 1,200 minus 900 gives 300 before Utility.NegativeToZero is
                    // applied.
                    TEZ0221Row.C3291 = Utility.NegativeToZero(TEZ0221Row.C3106 - TEZ0221Row.C3282);
                    TEZ0221Row.C3201 = TmpS030S01Row.C201;
                }

                // This half is the first one shifted by 1000 and gated by C61. C4281 and C4282
                // come from C1201 and C1202 of the unkeyed S010S01 row.
                if (TEZ0221Row.C61 == 1)
                {
                    TEZ0221Row.A_C1101 = 2;
                    TEZ0221Row.A_C1102 = 2;
                    TEZ0221Row.A_C1103 = 2;
                    TEZ0221Row.A_C1104 = 2;
                    TEZ0221Row.A_C1105 = 2;
                    TEZ0221Row.A_C1106 = 2;
                    TEZ0221Row.A_C1201 = 2;
                    TEZ0221Row.A_C1202 = 2;
                    TEZ0221Row.A_C1203 = 2;
                    TEZ0221Row.A_C1204 = 2;
                    TEZ0221Row.A_C4205 = 2;
                    TEZ0221Row.A_C1205 = 2;
                    TEZ0221Row.A_C1206 = 2;
                    TEZ0221Row.A_C1207 = 2;
                    TEZ0221Row.A_C4101 = 2;
                    TEZ0221Row.A_C4102 = 2;
                    TEZ0221Row.A_C4103 = 2;
                    TEZ0221Row.A_C4105 = 2;
                    TEZ0221Row.A_C4106 = 2;
                    TEZ0221Row.A_C4281 = 2;
                    TEZ0221Row.A_C4282 = 2;
                    TEZ0221Row.A_C4291 = 2;
                    TEZ0221Row.A_C4201 = 2;
                }
                else
                {
                    TEZ0221Row.A_C1101 = 1;
                    TEZ0221Row.A_C1102 = 1;
                    TEZ0221Row.A_C1103 = 1;
                    TEZ0221Row.A_C1104 = 1;
                    TEZ0221Row.A_C1105 = 1;
                    TEZ0221Row.A_C1106 = 1;
                    TEZ0221Row.A_C1201 = 1;
                    TEZ0221Row.A_C1202 = 1;
                    TEZ0221Row.A_C1203 = 1;
                    TEZ0221Row.A_C1204 = 1;
                    TEZ0221Row.A_C4205 = 1;
                    TEZ0221Row.A_C1205 = 1;
                    TEZ0221Row.A_C1206 = 1;
                    TEZ0221Row.A_C1207 = 1;
                    TEZ0221Row.A_C4101 = 1;
                    TEZ0221Row.A_C4102 = 1;
                    TEZ0221Row.A_C4103 = 1;
                    TEZ0221Row.A_C4105 = 1;
                    TEZ0221Row.A_C4106 = 1;
                    TEZ0221Row.A_C4281 = 1;
                    TEZ0221Row.A_C4282 = 1;
                    TEZ0221Row.A_C4291 = 1;
                    TEZ0221Row.A_C4201 = 1;
                    TEZ0221Row.C1101 = S030S01Row.C1101;
                    TEZ0221Row.C1102 = S030S01Row.C1102;
                    TEZ0221Row.C1103 = S030S01Row.C1103;
                    TEZ0221Row.C1104 = S030S01Row.C1104;
                    TEZ0221Row.C1105 = S030S01Row.C1105;
                    TEZ0221Row.C1106 = S030S01Row.C1106;
                    TEZ0221Row.C1201 = S030S01Row.C1201;
                    TEZ0221Row.C1202 = (S030S01Row.C1202 * 100);
                    TEZ0221Row.C1203 = S030S01Row.C1203;
                    TEZ0221Row.C1204 = S030S01Row.C1204;
                    TEZ0221Row.C4205 = TmpS030S01Row.C1205;
                    TEZ0221Row.C1205 = S030S01Row.C1205;
                    TEZ0221Row.C1206 = S030S01Row.C1206;
                    TEZ0221Row.C1207 = S030S01Row.C1207;
                    TEZ0221Row.C4101 = TmpS030S01Row.C1101;
                    TEZ0221Row.C4102 = TmpS030S01Row.C1102;
                    TEZ0221Row.C4103 = TmpS030S01Row.C1103;
                    TEZ0221Row.C4105 = TmpS030S01Row.C1105;
                    TEZ0221Row.C4106 = TmpS030S01Row.C1106;
                    TEZ0221Row.C4281 = TmpS010S01Row.C1201;
                    TEZ0221Row.C4282 = TmpS010S01Row.C1202;
                    // C4106 and C4282 are read back from the target row, so this line must stay
                    // after both assignments above.
                    TEZ0221Row.C4291 = Utility.NegativeToZero(TEZ0221Row.C4106 - TEZ0221Row.C4282);
                    TEZ0221Row.C4201 = TmpS030S01Row.C1201;
                }
                #endregion
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Fills the TEZ0281 row for C3_ from the S082S01 row for the KSOZK11 row's C2. It rebuilds
        /// the per-person detail rows in TEZ0282, keyed by TEZ0281Row.C4, and sums their results
        /// into C201 and C202. It then rebuilds the TEZ0283 rows from S082A01 and sets the
        /// remaining column groups by the C62 and C61 flags. TEZ0281Row.C4 is the link to both
        /// detail tables, and CreateTEZ028 assigns it.
        /// </summary>
        private void RowCalculate_TEZ028(DataManager D, KSOZK11Row KSOZK11Row_, int C3_)
        {
            int Idx = 0;
            decimal tmpC114 = 0;
            decimal tmpC116 = 0;
            TEZ0XXX[] TEZ0XXX = null;
            DataRow[] rs;
            TEZ0281Row TEZ0281Row = null;
            TEZ0282Row TEZ0282Row = null;
            S082S01Row S082S01Row = null;
            try
            {
                // 行の取得
                TEZ0281Row = CalculateCommon.IsTEZ0281Row(D, C3_);

                // 対象行の取得
                S082S01Row = CalculateCommon.IsS082S01Row(D, KSOZK11Row_.C2);

                // Both the TEZ0281 row and the S082S01 row are needed, because the else branches
                // copy from S082S01Row.
                if (TEZ0281Row == null || S082S01Row == null) { return; }

                #region TEZ0281
                TEZ0281Row.C1 = KSOZK11Row_.C1;
                TEZ0281Row.C11 = KSOZK11Row_.C11;
                // With C62 = 1, these ten amount columns keep their stored values with flag 2.
                // Otherwise they get flag 1 and are copied from S082S01. C131 and C132 feed the
                // TEZ0282 shares below, so a value kept here is also the value that gets split.
                if (TEZ0281Row.C62 == 1)
                {
                    TEZ0281Row.A_C101 = 2;
                    TEZ0281Row.A_C102 = 2;
                    TEZ0281Row.A_C103 = 2;
                    TEZ0281Row.A_C104 = 2;
                    TEZ0281Row.A_C111 = 2;
                    TEZ0281Row.A_C112 = 2;
                    TEZ0281Row.A_C121 = 2;
                    TEZ0281Row.A_C122 = 2;
                    TEZ0281Row.A_C131 = 2;
                    TEZ0281Row.A_C132 = 2;
                }
                else
                {
                    TEZ0281Row.A_C101 = 1;
                    TEZ0281Row.A_C102 = 1;
                    TEZ0281Row.A_C103 = 1;
                    TEZ0281Row.A_C104 = 1;
                    TEZ0281Row.A_C111 = 1;
                    TEZ0281Row.A_C112 = 1;
                    TEZ0281Row.A_C121 = 1;
                    TEZ0281Row.A_C122 = 1;
                    TEZ0281Row.A_C131 = 1;
                    TEZ0281Row.A_C132 = 1;
                    TEZ0281Row.C101 = S082S01Row.C101;
                    TEZ0281Row.C102 = S082S01Row.C102;
                    TEZ0281Row.C103 = S082S01Row.C103;
                    TEZ0281Row.C104 = S082S01Row.C104;
                    TEZ0281Row.C111 = S082S01Row.C111;
                    TEZ0281Row.C112 = S082S01Row.C112;
                    TEZ0281Row.C121 = S082S01Row.C121;
                    TEZ0281Row.C122 = S082S01Row.C122;
                    TEZ0281Row.C131 = S082S01Row.C131;
                    TEZ0281Row.C132 = S082S01Row.C132;
                }
                #endregion

                #region TEZ0282

                // ４－２－①

                // TEZ0282の初期化
                this.itemClear_TEZ0XX2(D, "TEZ0282", TEZ0281Row.C4);

                // The TEZ0282 rows for this C4 were zeroed just above, so rows beyond the current
                // number of people do not keep old shares. This filter works on the whole KSOZK11
                // table, not on KSOZK11Row_. Every TEZ02K1 row therefore gets the same list of
                // people, sorted by C1.
                rs = ((DB)D.T).KSOZK11.Select("C1<>0 AND F2=true", "C1");
                // When no row passes the filter, a single detail row with C5 = 1 takes the full
                // C131 and C132 amounts with no share applied. Its C101 to C103 keep the values
                // the clear step gave them.
                if (rs.Length == 0)
                {
                    // データを作成しない場合は、基準日現在の相続人１人として作成
                    TEZ0282Row = this.IsTEZ0282Row(D, TEZ0281Row.C4, 1);
                    TEZ0282Row.C113 = Utility.RoundDown(TEZ0281Row.C131, 3);                                           // 税率の計算なし
                    TEZ0282Row.C114 = SozokCommonCls.基となる税額一般(TEZ0282Row.C113, D["X_SOZOKUDAYyy"].I);
                    TEZ0282Row.C115 = Utility.RoundDown(TEZ0281Row.C132, 3);                                           // 税率の計算なし
                    TEZ0282Row.C116 = SozokCommonCls.基となる税額一般(TEZ0282Row.C115, D["X_SOZOKUDAYyy"].I);
                    tmpC114 = TEZ0282Row.C114;
                    tmpC116 = TEZ0282Row.C116;
                }
                else
                {
                    foreach (KSOZK11Row KSOZK11Row in rs)
                    {
                        // IsTEZ0282Row reuses the row with this C4 and C5 or appends one. So more
                        // than the 15 rows made by CreateTEZ028 still works, and C5 runs 1, 2, 3
                        // in C1 order.
                        TEZ0282Row = this.IsTEZ0282Row(D, TEZ0281Row.C4, Idx + 1);
                        TEZ0282Row.C102 = KSOZK11Row.C2;
                        TEZ0282Row.C101 = KSOZK11Row.C1;
                        TEZ0282Row.C103 = KSOZK11Row.C11;
                        TEZ0282Row.C5 = Idx + 1;
                        TEZ0282Row.C111 = KSOZK11Row.C30;
                        TEZ0282Row.C112 = KSOZK11Row.C31;
                        // The amount C131 is scaled by C111 over C112. For example, C131 =
                        // 9,000,000, C111 = 1 and C112 = 3 give 3,000,000 before
                        // Utility.RoundDown. A C112 of 0 gives 0 instead of a division error. C115
                        // below applies the same share to C132.
                        TEZ0282Row.C113 = Utility.RoundDown(TEZ0282Row.C112 != 0 ? TEZ0281Row.C131 * TEZ0282Row.C111 / TEZ0282Row.C112 : 0, 3);    // 分子/分母
                        TEZ0282Row.C114 = SozokCommonCls.基となる税額一般(TEZ0282Row.C113, D["X_SOZOKUDAYyy"].I);
                        TEZ0282Row.C115 = Utility.RoundDown(TEZ0282Row.C112 != 0 ? TEZ0281Row.C132 * TEZ0282Row.C111 / TEZ0282Row.C112 : 0, 3);    // 分子/分母
                        TEZ0282Row.C116 = SozokCommonCls.基となる税額一般(TEZ0282Row.C115, D["X_SOZOKUDAYyy"].I);
                        // The running totals add each row's result from SozokCommonCls.基となる税額一般.
                        // Rounding happens once on the sum, not row by row.
                        tmpC114 += TEZ0282Row.C114;
                        tmpC116 += TEZ0282Row.C116;

                        Idx = Idx + 1;
                    }
                }

                // ４－２－②
                TEZ0281Row.C201 = Utility.RoundDown(tmpC114, 2);      // 円未満切捨て
                // C201 and C202 are rounded once, on the totals. For example, two row results of
                // 1,000.4 and 2,000.4 are summed to 3,000.8 before Utility.RoundDown with 2.
                TEZ0281Row.C202 = Utility.RoundDown(tmpC116, 2);      // 円未満切捨て
                                                                      // ４－２－③ 以下省略
                                                                      // ４－３
                if (TEZ0281Row.C62 == 1)
                {
                    // 項目・根拠ごとに、表示しない（根拠ごと）
                    TEZ0281Row.A_C301 = 2;
                    // The 3xx group follows the same C62 rule. Flag 2 keeps the stored values, and
                    // flag 1 refills them from the S082S01 row.
                    TEZ0281Row.A_C311 = 2;
                    TEZ0281Row.A_C312 = 2;
                    TEZ0281Row.A_C313 = 2;
                    TEZ0281Row.A_C321 = 2;
                    TEZ0281Row.A_C322 = 2;
                    TEZ0281Row.A_C323 = 2;
                    TEZ0281Row.A_C331 = 2;
                    TEZ0281Row.A_C332 = 2;
                    TEZ0281Row.A_C341 = 2;
                }
                else
                {
                    // 金額として表示
                    TEZ0281Row.A_C301 = 1;
                    TEZ0281Row.A_C311 = 1;
                    TEZ0281Row.A_C312 = 1;
                    TEZ0281Row.A_C313 = 1;
                    TEZ0281Row.A_C321 = 1;
                    TEZ0281Row.A_C322 = 1;
                    TEZ0281Row.A_C323 = 1;
                    TEZ0281Row.A_C331 = 1;
                    TEZ0281Row.A_C332 = 1;
                    TEZ0281Row.A_C341 = 1;

                    // These ten values are copied without any calculation. Only the per-person
                    // share columns in TEZ0282 are computed in this step.
                    TEZ0281Row.C301 = S082S01Row.C301;
                    TEZ0281Row.C311 = S082S01Row.C311;
                    TEZ0281Row.C312 = S082S01Row.C312;
                    TEZ0281Row.C313 = S082S01Row.C313;
                    TEZ0281Row.C321 = S082S01Row.C321;
                    TEZ0281Row.C322 = S082S01Row.C322;
                    TEZ0281Row.C323 = S082S01Row.C323;
                    TEZ0281Row.C331 = S082S01Row.C331;
                    TEZ0281Row.C332 = S082S01Row.C332;
                    TEZ0281Row.C341 = S082S01Row.C341;
                }
                #endregion


                #region TEZ0283
                // ４－３－②

                // TEZ0283の初期化
                this.ItemClear(D, TEZ0281Row.C4, "TEZ0283", ref TEZ0XXX);

                // ４－３－③

                object cnt = ((DB)D.T).S082A01.Compute("COUNT(VIEWIDX)", "C11=" + KSOZK11Row_.C2.ToString());
                // This counts the S082A01 rows whose C11 matches this row's C2. Only two or more
                // such rows produce TEZ0283 rows. ItemClear has already run, so with zero or one
                // match nothing new is appended for this C4. The filter text is built from an int,
                // so it is just a number, for example "C11=7".
                if (cnt is DBNull == false && (int)cnt >= 2)
                {
                    // The rows are taken in C20 order and each becomes one appended TEZ0283 row.
                    // The snapshot that ItemClear filled is passed along so stored amounts can be
                    // carried over by C21.
                    foreach (S082A01Row S082A01Row in ((DB)D.T).S082A01.Select("C11=" + KSOZK11Row_.C2.ToString(), "C20"))
                    {
                        // ４－３－●のデータを追加
                        this.Set_TEZ0283Row(D, TEZ0281Row.C4, TEZ0281Row.C61, TEZ0281Row.C62, S082A01Row, TEZ0XXX);
                    }
                }

                // 項目・根拠ごとに、表示しない（根拠ごと）
                if (TEZ0281Row.C62 == 1)
                {
                    // C351 is handled on its own after the TEZ0283 rebuild and follows the same
                    // C62 rule.
                    TEZ0281Row.A_C351 = 2;
                }
                else
                {
                    // 金額として表示
                    TEZ0281Row.A_C351 = 1;
                    // With C62 not 1, C351 is overwritten from the S082S01 row.
                    TEZ0281Row.C351 = S082S01Row.C351;
                }

                // 計算結果が基準年度を超える場合に、計算結果を各計算値へ表示する
                if (TEZ0281Row.C61 == 1)
                {
                    // 計算しない
                    TEZ0281Row.A_C1101 = 2;
                    // C61 governs the whole 11xx and 13xx group, 21 columns in all. With C61 = 1
                    // they keep their values with flag 2, and otherwise they are refilled from
                    // S082S01 below.
                    TEZ0281Row.A_C1102 = 2;
                    TEZ0281Row.A_C1103 = 2;
                    TEZ0281Row.A_C1104 = 2;
                    TEZ0281Row.A_C1111 = 2;
                    TEZ0281Row.A_C1112 = 2;
                    TEZ0281Row.A_C1121 = 2;
                    TEZ0281Row.A_C1122 = 2;
                    TEZ0281Row.A_C1131 = 2;
                    TEZ0281Row.A_C1132 = 2;
                    TEZ0281Row.A_C1301 = 2;
                    TEZ0281Row.A_C1311 = 2;
                    TEZ0281Row.A_C1312 = 2;
                    TEZ0281Row.A_C1313 = 2;
                    TEZ0281Row.A_C1321 = 2;
                    TEZ0281Row.A_C1322 = 2;
                    TEZ0281Row.A_C1323 = 2;
                    TEZ0281Row.A_C1331 = 2;
                    TEZ0281Row.A_C1332 = 2;
                    TEZ0281Row.A_C1341 = 2;
                    TEZ0281Row.A_C1351 = 2;
                }
                else
                {
                    // 金額として表示
                    TEZ0281Row.A_C1101 = 1;
                    TEZ0281Row.A_C1102 = 1;
                    TEZ0281Row.A_C1103 = 1;
                    TEZ0281Row.A_C1104 = 1;
                    TEZ0281Row.A_C1111 = 1;
                    TEZ0281Row.A_C1112 = 1;
                    TEZ0281Row.A_C1121 = 1;
                    TEZ0281Row.A_C1122 = 1;
                    TEZ0281Row.A_C1131 = 1;
                    TEZ0281Row.A_C1132 = 1;
                    TEZ0281Row.A_C1301 = 1;
                    TEZ0281Row.A_C1311 = 1;
                    TEZ0281Row.A_C1312 = 1;
                    TEZ0281Row.A_C1313 = 1;
                    TEZ0281Row.A_C1321 = 1;
                    TEZ0281Row.A_C1322 = 1;
                    TEZ0281Row.A_C1323 = 1;
                    TEZ0281Row.A_C1331 = 1;
                    TEZ0281Row.A_C1332 = 1;
                    TEZ0281Row.A_C1341 = 1;
                    TEZ0281Row.A_C1351 = 1;

                    // These are straight copies from the S082S01 row, one for each flag set above.
                    TEZ0281Row.C1101 = S082S01Row.C1101;
                    TEZ0281Row.C1102 = S082S01Row.C1102;
                    TEZ0281Row.C1103 = S082S01Row.C1103;
                    TEZ0281Row.C1104 = S082S01Row.C1104;
                    TEZ0281Row.C1111 = S082S01Row.C1111;
                    TEZ0281Row.C1112 = S082S01Row.C1112;
                    TEZ0281Row.C1121 = S082S01Row.C1121;
                    TEZ0281Row.C1122 = S082S01Row.C1122;
                    TEZ0281Row.C1131 = S082S01Row.C1131;
                    TEZ0281Row.C1132 = S082S01Row.C1132;
                    TEZ0281Row.C1301 = S082S01Row.C1301;
                    TEZ0281Row.C1311 = S082S01Row.C1311;
                    TEZ0281Row.C1312 = S082S01Row.C1312;
                    TEZ0281Row.C1313 = S082S01Row.C1313;
                    TEZ0281Row.C1321 = S082S01Row.C1321;
                    TEZ0281Row.C1322 = S082S01Row.C1322;
                    TEZ0281Row.C1323 = S082S01Row.C1323;
                    TEZ0281Row.C1331 = S082S01Row.C1331;
                    TEZ0281Row.C1332 = S082S01Row.C1332;
                    TEZ0281Row.C1341 = S082S01Row.C1341;
                    TEZ0281Row.C1351 = S082S01Row.C1351;
                }
                #endregion

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Resets the computed columns of every row in the named detail table whose C4 equals Key_.
        /// C4, C5 and VIEWIDX are left alone, so the rows stay linked to their parent and keep
        /// their positions. Text goes to an empty string and amounts go to 0. Any exception stops
        /// the reset and is not passed on to the caller.
        /// </summary>
        private void itemClear_TEZ0XX2(DataManager D, string TableName_, int Key_)
        {
            DataRow[] rs = null;
            try
            {
                // The rows are sorted by C5, but each row is reset the same way, so the order does
                // not change the result.
                rs = D.T.Tables[TableName_].Select("C4=" + Key_.ToString(), "C5");
                for (int i = 0; i < rs.Length; i++)
                {
                    rs[i]["C101"] = 0;
                    rs[i]["C102"] = 0;
                    rs[i]["C103"] = string.Empty;
                    rs[i]["C111"] = 0;
                    rs[i]["C112"] = 0;
                    rs[i]["C113"] = 0m;
                    rs[i]["C114"] = 0m;

                    // For TEZ0912 and TEZ0922, C115 and C116 are not touched. The TEZ091 and
                    // TEZ092 steps never write those columns either.
                    if (TableName_ != "TEZ0912" && TableName_ != "TEZ0922")
                    {
                        rs[i]["C115"] = 0m;
                        rs[i]["C116"] = 0m;
                    }
                }
            }
            catch
            {


            }
        }


        /// <summary>
        /// Follows the same layout as the TEZ028 step, but the TEZ0901 amounts are read from D by
        /// composed names rather than from a source row. The only check is that the TEZ0901 row
        /// exists. Every value read from D is replaced by 0 unless KSOZK11Row_.C47 is 0. No third
        /// detail table is rebuilt in this step.
        /// </summary>
        private void RowCalculate_TEZ090(DataManager D, KSOZK11Row KSOZK11Row_, int C3_)
        {
            int Idx = 0;
            decimal tmpC114 = 0;
            decimal tmpC116 = 0;

            DataRow[] rs;
            TEZ0901Row TEZ0901Row = null;
            TEZ0902Row TEZ0902Row = null;
            try
            {
                // 対象行の取得
                TEZ0901Row = CalculateCommon.IsTEZ0901Row(D, C3_);
                // No source-row check follows, because the values come from D rather than from a
                // looked-up row.
                if (TEZ0901Row == null) { return; }

                #region TEZ0901
                // C1 and C11 are copied whatever C62 is.
                TEZ0901Row.C1 = KSOZK11Row_.C1;
                TEZ0901Row.C11 = KSOZK11Row_.C11;
                // With C62 = 1 the ten amounts keep their values with flag 2. Otherwise they are
                // refilled just below.
                if (TEZ0901Row.C62 == 1)
                {
                    TEZ0901Row.A_C101 = 2;
                    TEZ0901Row.A_C102 = 2;
                    TEZ0901Row.A_C103 = 2;
                    TEZ0901Row.A_C104 = 2;
                    TEZ0901Row.A_C111 = 2;
                    TEZ0901Row.A_C112 = 2;
                    TEZ0901Row.A_C121 = 2;
                    TEZ0901Row.A_C122 = 2;
                    TEZ0901Row.A_C131 = 2;
                    TEZ0901Row.A_C132 = 2;
                }
                else
                {
                    TEZ0901Row.A_C101 = 1;
                    TEZ0901Row.A_C102 = 1;
                    TEZ0901Row.A_C103 = 1;
                    TEZ0901Row.A_C104 = 1;
                    TEZ0901Row.A_C111 = 1;
                    TEZ0901Row.A_C112 = 1;
                    TEZ0901Row.A_C121 = 1;
                    TEZ0901Row.A_C122 = 1;
                    TEZ0901Row.A_C131 = 1;
                    TEZ0901Row.A_C132 = 1;
                    // Each value is read from D under a name ending in the column number, through
                    // member C, only when C47 is 0. Any other C47 writes 0. The same C47 sets flag
                    // C105 on the TEZ02K1 row.
                    TEZ0901Row.C101 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_1_101"].C : 0;
                    TEZ0901Row.C102 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_1_102"].C : 0;
                    TEZ0901Row.C103 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_1_103"].C : 0;
                    TEZ0901Row.C104 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_1_104"].C : 0;
                    TEZ0901Row.C111 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_1_111"].C : 0;
                    TEZ0901Row.C112 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_1_112"].C : 0;
                    TEZ0901Row.C121 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_1_121"].C : 0;
                    TEZ0901Row.C122 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_1_122"].C : 0;
                    TEZ0901Row.C131 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_1_131"].C : 0;
                    TEZ0901Row.C132 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_1_132"].C : 0;
                }
                #endregion

                #region TEZ0902

                // ４－２－①

                // TEZ0902の初期化
                this.itemClear_TEZ0XX2(D, "TEZ0902", TEZ0901Row.C4);

                // The previous rows for this C4 were zeroed above, and the same table-wide filter
                // and C1 order as in the TEZ028 step apply here.
                rs = ((DB)D.T).KSOZK11.Select("C1<>0 AND F2=true", "C1");
                // When no row is selected, a single row with C5 = 1 takes the full C131 and C132
                // amounts unsplit.
                if (rs.Length == 0)
                {
                    // データを作成しない場合は、基準日現在の相続人１人として作成
                    TEZ0902Row = this.IsTEZ0902Row(D, TEZ0901Row.C4, 1);
                    TEZ0902Row.C113 = Utility.RoundDown(TEZ0901Row.C131, 3);                                           // 税率の計算なし
                    TEZ0902Row.C114 = SozokCommonCls.基となる税額一般(TEZ0902Row.C113, D["X_SOZOKUDAYyy"].I);
                    TEZ0902Row.C115 = Utility.RoundDown(TEZ0901Row.C132, 3);                                           // 税率の計算なし
                    TEZ0902Row.C116 = SozokCommonCls.基となる税額一般(TEZ0902Row.C115, D["X_SOZOKUDAYyy"].I);
                    tmpC114 = TEZ0902Row.C114;
                    tmpC116 = TEZ0902Row.C116;
                }
                else
                {
                    foreach (KSOZK11Row KSOZK11Row in rs)
                    {
                        // The row is found by C4 and C5 or appended by IsTEZ0902Row, so the loop
                        // index alone decides which detail row each person fills.
                        TEZ0902Row = this.IsTEZ0902Row(D, TEZ0901Row.C4, Idx + 1);
                        TEZ0902Row.C102 = KSOZK11Row.C2;
                        TEZ0902Row.C101 = KSOZK11Row.C1;
                        TEZ0902Row.C103 = KSOZK11Row.C11;
                        TEZ0902Row.C5 = Idx + 1;
                        TEZ0902Row.C111 = KSOZK11Row.C30;
                        TEZ0902Row.C112 = KSOZK11Row.C31;
                        // For example, C131 = 6,000,000 with C111 = 1 and C112 = 2 gives 3,000,000
                        // before Utility.RoundDown. A C112 of 0 yields 0.
                        TEZ0902Row.C113 = Utility.RoundDown(TEZ0902Row.C112 != 0 ? TEZ0901Row.C131 * TEZ0902Row.C111 / TEZ0902Row.C112 : 0, 3);    // 分子/分母
                        TEZ0902Row.C114 = SozokCommonCls.基となる税額一般(TEZ0902Row.C113, D["X_SOZOKUDAYyy"].I);
                        TEZ0902Row.C115 = Utility.RoundDown(TEZ0902Row.C112 != 0 ? TEZ0901Row.C132 * TEZ0902Row.C111 / TEZ0902Row.C112 : 0, 3);    // 分子/分母
                        TEZ0902Row.C116 = SozokCommonCls.基となる税額一般(TEZ0902Row.C115, D["X_SOZOKUDAYyy"].I);
                        // The totals add the per-row results, which are rounded once when copied
                        // into C201 and C202.
                        tmpC114 += TEZ0902Row.C114;
                        tmpC116 += TEZ0902Row.C116;

                        Idx = Idx + 1;
                    }
                }

                // ４－２－②
                TEZ0901Row.C201 = Utility.RoundDown(tmpC114, 2);      // 円未満切捨て
                // C202 is rounded from the running total of the C116 values, just as C201 is from
                // the C114 values.
                TEZ0901Row.C202 = Utility.RoundDown(tmpC116, 2);      // 円未満切捨て
                                                                      // ４－２－③ 以下省略
                                                                      // ４－３
                if (TEZ0901Row.C62 == 1)
                {
                    // 項目・根拠ごとに、表示しない（根拠ごと）
                    TEZ0901Row.A_C301 = 2;
                    // The 3xx group is hidden and kept when C62 is 1, and refilled otherwise.
                    TEZ0901Row.A_C311 = 2;
                    TEZ0901Row.A_C312 = 2;
                    TEZ0901Row.A_C313 = 2;
                    TEZ0901Row.A_C321 = 2;
                    TEZ0901Row.A_C322 = 2;
                    TEZ0901Row.A_C323 = 2;
                    TEZ0901Row.A_C331 = 2;
                    TEZ0901Row.A_C332 = 2;
                    TEZ0901Row.A_C341 = 2;
                }
                else
                {
                    // 金額として表示
                    TEZ0901Row.A_C301 = 1;
                    TEZ0901Row.A_C311 = 1;
                    TEZ0901Row.A_C312 = 1;
                    TEZ0901Row.A_C313 = 1;
                    TEZ0901Row.A_C321 = 1;
                    TEZ0901Row.A_C322 = 1;
                    TEZ0901Row.A_C323 = 1;
                    TEZ0901Row.A_C331 = 1;
                    TEZ0901Row.A_C332 = 1;
                    TEZ0901Row.A_C341 = 1;

                    // These names use the same prefix as the first group, and the same C47 rule
                    // gives 0 whenever C47 is nonzero.
                    TEZ0901Row.C301 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_1_301"].C : 0;
                    TEZ0901Row.C311 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_1_311"].C : 0;
                    TEZ0901Row.C312 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_1_312"].C : 0;
                    TEZ0901Row.C313 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_1_313"].C : 0;
                    TEZ0901Row.C321 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_1_321"].C : 0;
                    TEZ0901Row.C322 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_1_322"].C : 0;
                    TEZ0901Row.C323 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_1_323"].C : 0;
                    TEZ0901Row.C331 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_1_331"].C : 0;
                    TEZ0901Row.C332 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_1_332"].C : 0;
                    TEZ0901Row.C341 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_1_341"].C : 0;
                }
                #endregion

                #region TEZ0903
                // ４－３－②
                if (TEZ0901Row.C61 == 1)
                {
                    // 計算しない
                    TEZ0901Row.A_C1101 = 2;
                    // C61 governs the 11xx and 13xx groups, which read from D under names with the
                    // 1_2 prefix instead of 1_1.
                    TEZ0901Row.A_C1102 = 2;
                    TEZ0901Row.A_C1103 = 2;
                    TEZ0901Row.A_C1104 = 2;
                    TEZ0901Row.A_C1111 = 2;
                    TEZ0901Row.A_C1112 = 2;
                    TEZ0901Row.A_C1121 = 2;
                    TEZ0901Row.A_C1122 = 2;
                    TEZ0901Row.A_C1131 = 2;
                    TEZ0901Row.A_C1132 = 2;
                    TEZ0901Row.A_C1301 = 2;
                    TEZ0901Row.A_C1311 = 2;
                    TEZ0901Row.A_C1312 = 2;
                    TEZ0901Row.A_C1313 = 2;
                    TEZ0901Row.A_C1321 = 2;
                    TEZ0901Row.A_C1322 = 2;
                    TEZ0901Row.A_C1323 = 2;
                    TEZ0901Row.A_C1331 = 2;
                    TEZ0901Row.A_C1332 = 2;
                    TEZ0901Row.A_C1341 = 2;
                }
                else
                {
                    // 金額として表示
                    TEZ0901Row.A_C1101 = 1;
                    TEZ0901Row.A_C1102 = 1;
                    TEZ0901Row.A_C1103 = 1;
                    TEZ0901Row.A_C1104 = 1;
                    TEZ0901Row.A_C1111 = 1;
                    TEZ0901Row.A_C1112 = 1;
                    TEZ0901Row.A_C1121 = 1;
                    TEZ0901Row.A_C1122 = 1;
                    TEZ0901Row.A_C1131 = 1;
                    TEZ0901Row.A_C1132 = 1;
                    TEZ0901Row.A_C1301 = 1;
                    TEZ0901Row.A_C1311 = 1;
                    TEZ0901Row.A_C1312 = 1;
                    TEZ0901Row.A_C1313 = 1;
                    TEZ0901Row.A_C1321 = 1;
                    TEZ0901Row.A_C1322 = 1;
                    TEZ0901Row.A_C1323 = 1;
                    TEZ0901Row.A_C1331 = 1;
                    TEZ0901Row.A_C1332 = 1;
                    TEZ0901Row.A_C1341 = 1;

                    // With C61 not 1, each value is read from D under its 1_2 name while C47 is 0,
                    // and is 0 otherwise.
                    TEZ0901Row.C1101 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_2_101"].C : 0;
                    TEZ0901Row.C1102 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_2_102"].C : 0;
                    TEZ0901Row.C1103 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_2_103"].C : 0;
                    TEZ0901Row.C1104 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_2_104"].C : 0;
                    TEZ0901Row.C1111 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_2_111"].C : 0;
                    TEZ0901Row.C1112 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_2_112"].C : 0;
                    TEZ0901Row.C1121 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_2_121"].C : 0;
                    TEZ0901Row.C1122 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_2_122"].C : 0;
                    TEZ0901Row.C1131 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_2_131"].C : 0;
                    TEZ0901Row.C1132 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_2_132"].C : 0;
                    TEZ0901Row.C1301 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_2_301"].C : 0;
                    TEZ0901Row.C1311 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_2_311"].C : 0;
                    TEZ0901Row.C1312 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_2_312"].C : 0;
                    TEZ0901Row.C1313 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_2_313"].C : 0;
                    TEZ0901Row.C1321 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_2_321"].C : 0;
                    TEZ0901Row.C1322 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_2_322"].C : 0;
                    TEZ0901Row.C1323 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_2_323"].C : 0;
                    TEZ0901Row.C1331 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_2_331"].C : 0;
                    TEZ0901Row.C1332 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_2_332"].C : 0;
                    TEZ0901Row.C1341 = KSOZK11Row_.C47 == 0 ? D["S084S0_T_1_2_341"].C : 0;
                }
                #endregion

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Fills the TEZ0911 row from the S085S01 row for the KSOZK11 row's C2. Only C131 is split
        /// into the TEZ0912 per-person rows, so only C114 is summed, into C201. The TEZ0913 rows
        /// are rebuilt from S085A01, and the remaining groups follow the C62 and C61 flags.
        /// </summary>
        private void RowCalculate_TEZ091(DataManager D, KSOZK11Row KSOZK11Row_, int C3_)
        {
            int Idx = 0;
            decimal tmpC114 = 0;
            TEZ0XXX[] TEZ0XXX = null;
            DataRow[] rs;
            TEZ0911Row TEZ0911Row = null;
            TEZ0912Row TEZ0912Row = null;
            S085S01Row S085S01Row = null;
            try
            {
                // 行の取得
                TEZ0911Row = CalculateCommon.IsTEZ0911Row(D, C3_);

                // 対象行の取得
                S085S01Row = CalculateCommon.IsS085S01Row(D, KSOZK11Row_.C2);

                // Both the TEZ0911 row and its S085S01 source must be found, or nothing is
                // written.
                if (TEZ0911Row == null || S085S01Row == null) { return; }

                #region TEZ0911
                TEZ0911Row.C1 = KSOZK11Row_.C1;
                TEZ0911Row.C11 = KSOZK11Row_.C11;
                // With C62 = 1 the eight amounts keep their values with flag 2, and otherwise they
                // are refilled from S085S01.
                if (TEZ0911Row.C62 == 1)
                {
                    TEZ0911Row.A_C101 = 2;
                    TEZ0911Row.A_C102 = 2;
                    TEZ0911Row.A_C103 = 2;
                    TEZ0911Row.A_C104 = 2;
                    TEZ0911Row.A_C111 = 2;
                    TEZ0911Row.A_C121 = 2;
                    TEZ0911Row.A_C122 = 2;
                    TEZ0911Row.A_C131 = 2;
                }
                else
                {
                    TEZ0911Row.A_C101 = 1;
                    TEZ0911Row.A_C102 = 1;
                    TEZ0911Row.A_C103 = 1;
                    TEZ0911Row.A_C104 = 1;
                    TEZ0911Row.A_C111 = 1;
                    TEZ0911Row.A_C121 = 1;
                    TEZ0911Row.A_C122 = 1;
                    TEZ0911Row.A_C131 = 1;
                    TEZ0911Row.C101 = S085S01Row.C101;
                    TEZ0911Row.C102 = S085S01Row.C102;
                    TEZ0911Row.C103 = S085S01Row.C103;
                    TEZ0911Row.C104 = S085S01Row.C104;
                    TEZ0911Row.C111 = S085S01Row.C111;
                    TEZ0911Row.C121 = S085S01Row.C121;
                    TEZ0911Row.C122 = S085S01Row.C122;
                    TEZ0911Row.C131 = S085S01Row.C131;
                }
                #endregion

                #region TEZ0912

                // ４－２－①

                // TEZ0912の初期化
                this.itemClear_TEZ0XX2(D, "TEZ0912", TEZ0911Row.C4);

                // The same table-wide selection is used, with the detail rows cleared just above.
                // Only C113 and C114 are written in this table.
                rs = ((DB)D.T).KSOZK11.Select("C1<>0 AND F2=true", "C1");
                // When no row is selected, one row with C5 = 1 receives the whole C131.
                if (rs.Length == 0)
                {
                    // データを作成しない場合は、基準日現在の相続人１人として作成
                    TEZ0912Row = this.IsTEZ0912Row(D, TEZ0911Row.C4, 1);
                    TEZ0912Row.C113 = Utility.RoundDown(TEZ0911Row.C131, 3);                                           // 税率の計算なし
                    TEZ0912Row.C114 = SozokCommonCls.基となる税額一般(TEZ0912Row.C113, D["X_SOZOKUDAYyy"].I);
                    tmpC114 = TEZ0912Row.C114;
                }
                else
                {
                    foreach (KSOZK11Row KSOZK11Row in rs)
                    {
                        // IsTEZ0912Row reuses or appends the row for this C4 and C5, in the C1
                        // order of the selection.
                        TEZ0912Row = this.IsTEZ0912Row(D, TEZ0911Row.C4, Idx + 1);
                        TEZ0912Row.C102 = KSOZK11Row.C2;
                        TEZ0912Row.C101 = KSOZK11Row.C1;
                        TEZ0912Row.C103 = KSOZK11Row.C11;
                        TEZ0912Row.C5 = Idx + 1;
                        TEZ0912Row.C111 = KSOZK11Row.C30;
                        TEZ0912Row.C112 = KSOZK11Row.C31;
                        // Share of C131 is C111 over C112. For example, 8,000,000 × 3 / 4 =
                        // 6,000,000 before Utility.RoundDown, and a C112 of 0 gives 0.
                        TEZ0912Row.C113 = Utility.RoundDown(TEZ0912Row.C112 != 0 ? TEZ0911Row.C131 * TEZ0912Row.C111 / TEZ0912Row.C112 : 0, 3);    // 分子/分母
                        TEZ0912Row.C114 = SozokCommonCls.基となる税額一般(TEZ0912Row.C113, D["X_SOZOKUDAYyy"].I);
                        // There is only one running total here, and it is rounded into C201 after
                        // the loop.
                        tmpC114 += TEZ0912Row.C114;

                        Idx = Idx + 1;
                    }
                }

                // ４－２－②
                TEZ0911Row.C201 = Utility.RoundDown(tmpC114, 2);      // 円未満切捨て
                                                                      // ４－２－③ 以下省略
                                                                      // ４－３
                if (TEZ0911Row.C62 == 1)
                {
                    // 項目・根拠ごとに、表示しない（根拠ごと）
                    TEZ0911Row.A_C301 = 2;
                    // The 3xx group follows C62. The copies below are plain column copies from
                    // S085S01.
                    TEZ0911Row.A_C311 = 2;
                    TEZ0911Row.A_C312 = 2;
                    TEZ0911Row.A_C313 = 2;
                    TEZ0911Row.A_C331 = 2;
                    TEZ0911Row.A_C332 = 2;
                    TEZ0911Row.A_C341 = 2;
                }
                else
                {
                    // 金額として表示
                    TEZ0911Row.A_C301 = 1;
                    TEZ0911Row.A_C311 = 1;
                    TEZ0911Row.A_C312 = 1;
                    TEZ0911Row.A_C313 = 1;
                    TEZ0911Row.A_C331 = 1;
                    TEZ0911Row.A_C332 = 1;
                    TEZ0911Row.A_C341 = 1;

                    // These values come straight from the S085S01 row, one for each flag set
                    // above.
                    TEZ0911Row.C301 = S085S01Row.C301;
                    TEZ0911Row.C311 = S085S01Row.C311;
                    TEZ0911Row.C312 = S085S01Row.C312;
                    TEZ0911Row.C313 = S085S01Row.C313;
                    TEZ0911Row.C331 = S085S01Row.C331;
                    TEZ0911Row.C332 = S085S01Row.C332;
                    TEZ0911Row.C341 = S085S01Row.C341;
                }
                #endregion


                #region TEZ0913
                // ４－３－②

                // TEZ0913の初期化
                this.ItemClear(D, TEZ0911Row.C4, "TEZ0913", ref TEZ0XXX);

                // ４－３－③

                object cnt = ((DB)D.T).S085A01.Compute("COUNT(VIEWIDX)", "C11=" + KSOZK11Row_.C2.ToString());
                // As in the TEZ028 step, TEZ0913 rows are appended only when at least two S085A01
                // rows match this C2. With fewer, the table keeps no rows for this C4 after
                // ItemClear.
                if (cnt is DBNull == false && (int)cnt >= 2)
                {
                    // The S085A01 rows are taken in C20 order, and each becomes one TEZ0913 row
                    // that may reuse a stored amount through the snapshot.
                    foreach (S085A01Row S085A01Row in ((DB)D.T).S085A01.Select("C11=" + KSOZK11Row_.C2.ToString(), "C20"))
                    {
                        // ４－３－●のデータを追加
                        this.Set_TEZ0913Row(D, TEZ0911Row.C4, TEZ0911Row.C61, TEZ0911Row.C62, S085A01Row, TEZ0XXX);
                    }
                }

                // 項目・根拠ごとに、表示しない（根拠ごと）
                if (TEZ0911Row.C62 == 1)
                {
                    // C350, C351, C361 and C362 are set after the TEZ0913 rebuild, under the same
                    // C62 rule.
                    TEZ0911Row.A_C350 = 2;
                    TEZ0911Row.A_C351 = 2;
                    TEZ0911Row.A_C361 = 2;
                    TEZ0911Row.A_C362 = 2;
                }
                else
                {
                    // 金額として表示
                    TEZ0911Row.A_C350 = 1;
                    TEZ0911Row.A_C351 = 1;
                    TEZ0911Row.A_C361 = 1;
                    TEZ0911Row.A_C362 = 1;

                    // With C62 not 1, these four are copied from S085S01.
                    TEZ0911Row.C350 = S085S01Row.C350;
                    TEZ0911Row.C351 = S085S01Row.C351;
                    TEZ0911Row.C361 = S085S01Row.C361;
                    TEZ0911Row.C362 = S085S01Row.C362;
                }

                // 計算結果が基準年度を超える場合に、計算結果を各計算値へ表示する
                if (TEZ0911Row.C61 == 1)
                {
                    // 計算しない
                    TEZ0911Row.A_C1101 = 2;
                    // C61 governs 19 columns in the 11xx and 13xx range, kept with flag 2 or
                    // refilled with flag 1.
                    TEZ0911Row.A_C1102 = 2;
                    TEZ0911Row.A_C1103 = 2;
                    TEZ0911Row.A_C1104 = 2;
                    TEZ0911Row.A_C1111 = 2;
                    TEZ0911Row.A_C1121 = 2;
                    TEZ0911Row.A_C1122 = 2;
                    TEZ0911Row.A_C1131 = 2;
                    TEZ0911Row.A_C1301 = 2;
                    TEZ0911Row.A_C1311 = 2;
                    TEZ0911Row.A_C1312 = 2;
                    TEZ0911Row.A_C1313 = 2;
                    TEZ0911Row.A_C1331 = 2;
                    TEZ0911Row.A_C1332 = 2;
                    TEZ0911Row.A_C1341 = 2;
                    TEZ0911Row.A_C1350 = 2;
                    TEZ0911Row.A_C1351 = 2;
                    TEZ0911Row.A_C1361 = 2;
                    TEZ0911Row.A_C1362 = 2;
                }
                else
                {
                    // 金額として表示
                    TEZ0911Row.A_C1101 = 1;
                    TEZ0911Row.A_C1102 = 1;
                    TEZ0911Row.A_C1103 = 1;
                    TEZ0911Row.A_C1104 = 1;
                    TEZ0911Row.A_C1111 = 1;
                    TEZ0911Row.A_C1121 = 1;
                    TEZ0911Row.A_C1122 = 1;
                    TEZ0911Row.A_C1131 = 1;
                    TEZ0911Row.A_C1301 = 1;
                    TEZ0911Row.A_C1311 = 1;
                    TEZ0911Row.A_C1312 = 1;
                    TEZ0911Row.A_C1313 = 1;
                    TEZ0911Row.A_C1331 = 1;
                    TEZ0911Row.A_C1332 = 1;
                    TEZ0911Row.A_C1341 = 1;
                    TEZ0911Row.A_C1350 = 1;
                    TEZ0911Row.A_C1351 = 1;
                    TEZ0911Row.A_C1361 = 1;
                    TEZ0911Row.A_C1362 = 1;

                    // These are straight copies from S085S01 for the C61 half.
                    TEZ0911Row.C1101 = S085S01Row.C1101;
                    TEZ0911Row.C1102 = S085S01Row.C1102;
                    TEZ0911Row.C1103 = S085S01Row.C1103;
                    TEZ0911Row.C1104 = S085S01Row.C1104;
                    TEZ0911Row.C1111 = S085S01Row.C1111;
                    TEZ0911Row.C1121 = S085S01Row.C1121;
                    TEZ0911Row.C1122 = S085S01Row.C1122;
                    TEZ0911Row.C1131 = S085S01Row.C1131;
                    TEZ0911Row.C1301 = S085S01Row.C1301;
                    TEZ0911Row.C1311 = S085S01Row.C1311;
                    TEZ0911Row.C1312 = S085S01Row.C1312;
                    TEZ0911Row.C1313 = S085S01Row.C1313;
                    TEZ0911Row.C1331 = S085S01Row.C1331;
                    TEZ0911Row.C1332 = S085S01Row.C1332;
                    TEZ0911Row.C1341 = S085S01Row.C1341;
                    TEZ0911Row.C1350 = S085S01Row.C1350;
                    TEZ0911Row.C1351 = S085S01Row.C1351;
                    TEZ0911Row.C1361 = S085S01Row.C1361;
                    TEZ0911Row.C1362 = S085S01Row.C1362;
                }
                #endregion

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Mirrors the TEZ091 step for the TEZ0921, TEZ0922 and TEZ0923 tables. The source is the
        /// S0822S1 row for this C2, and the rebuild reads S0822A1 and S0822S2. Only C131 is shared
        /// out, and the per-person C114 values are summed into C201.
        /// </summary>
        private void RowCalculate_TEZ092(DataManager D, KSOZK11Row KSOZK11Row_, int C3_)
        {
            int Idx = 0;
            decimal tmpC114 = 0;
            TEZ0XXX[] TEZ0XXX = null;
            DataRow[] rs;
            TEZ0921Row TEZ0921Row = null;
            TEZ0922Row TEZ0922Row = null;
            S0822S1Row S0822S1Row = null;
            try
            {
                // 行の取得
                TEZ0921Row = CalculateCommon.IsTEZ0921Row(D, C3_);

                // 対象行の取得
                S0822S1Row = CalculateCommon.IsS0822S1Row(D, KSOZK11Row_.C2);

                // Both the TEZ0921 row and its S0822S1 source are required.
                if (TEZ0921Row == null || S0822S1Row == null) { return; }

                #region TEZ0921
                TEZ0921Row.C1 = KSOZK11Row_.C1;
                TEZ0921Row.C11 = KSOZK11Row_.C11;
                // With C62 = 1 these eight amounts keep their values with flag 2, and otherwise
                // they are refilled just below.
                if (TEZ0921Row.C62 == 1)
                {
                    TEZ0921Row.A_C101 = 2;
                    TEZ0921Row.A_C102 = 2;
                    TEZ0921Row.A_C103 = 2;
                    TEZ0921Row.A_C104 = 2;
                    TEZ0921Row.A_C111 = 2;
                    TEZ0921Row.A_C121 = 2;
                    TEZ0921Row.A_C122 = 2;
                    TEZ0921Row.A_C131 = 2;
                }
                else
                {
                    TEZ0921Row.A_C101 = 1;
                    TEZ0921Row.A_C102 = 1;
                    TEZ0921Row.A_C103 = 1;
                    TEZ0921Row.A_C104 = 1;
                    TEZ0921Row.A_C111 = 1;
                    TEZ0921Row.A_C121 = 1;
                    TEZ0921Row.A_C122 = 1;
                    TEZ0921Row.A_C131 = 1;
                    TEZ0921Row.C101 = S0822S1Row.C101;
                    TEZ0921Row.C102 = S0822S1Row.C102;
                    TEZ0921Row.C103 = S0822S1Row.C103;
                    TEZ0921Row.C104 = S0822S1Row.C104;
                    TEZ0921Row.C111 = S0822S1Row.C111;
                    TEZ0921Row.C121 = S0822S1Row.C121;
                    TEZ0921Row.C122 = S0822S1Row.C122;
                    TEZ0921Row.C131 = S0822S1Row.C131;
                }
                #endregion

                #region TEZ0922

                // ４－２－①

                // TEZ0922の初期化
                this.itemClear_TEZ0XX2(D, "TEZ0922", TEZ0921Row.C4);

                // The same filter and C1 order as the other split steps apply, with the TEZ0922
                // rows for this C4 cleared above.
                rs = ((DB)D.T).KSOZK11.Select("C1<>0 AND F2=true", "C1");
                // When no row is selected, one row with C5 = 1 holds the full C131.
                if (rs.Length == 0)
                {
                    // データを作成しない場合は、基準日現在の相続人１人として作成
                    TEZ0922Row = this.IsTEZ0922Row(D, TEZ0921Row.C4, 1);
                    TEZ0922Row.C113 = Utility.RoundDown(TEZ0921Row.C131, 3);                                           // 税率の計算なし
                    TEZ0922Row.C114 = SozokCommonCls.基となる税額一般(TEZ0922Row.C113, D["X_SOZOKUDAYyy"].I);
                    tmpC114 = TEZ0922Row.C114;
                }
                else
                {
                    foreach (KSOZK11Row KSOZK11Row in rs)
                    {
                        TEZ0922Row = this.IsTEZ0922Row(D, TEZ0921Row.C4, Idx + 1);
                        TEZ0922Row.C102 = KSOZK11Row.C2;
                        TEZ0922Row.C101 = KSOZK11Row.C1;
                        TEZ0922Row.C103 = KSOZK11Row.C11;
                        TEZ0922Row.C5 = Idx + 1;
                        TEZ0922Row.C111 = KSOZK11Row.C30;
                        TEZ0922Row.C112 = KSOZK11Row.C31;
                        // For example, C131 = 5,000,000, C111 = 2 and C112 = 5 give 2,000,000
                        // before Utility.RoundDown, and a zero C112 gives 0.
                        TEZ0922Row.C113 = Utility.RoundDown(TEZ0922Row.C112 != 0 ? TEZ0921Row.C131 * TEZ0922Row.C111 / TEZ0922Row.C112 : 0, 3);    // 分子/分母
                        TEZ0922Row.C114 = SozokCommonCls.基となる税額一般(TEZ0922Row.C113, D["X_SOZOKUDAYyy"].I);
                        // Only C114 is totalled here, and it is rounded once into C201.
                        tmpC114 += TEZ0922Row.C114;

                        Idx = Idx + 1;
                    }
                }

                // ４－２－②
                TEZ0921Row.C201 = Utility.RoundDown(tmpC114, 2);      // 円未満切捨て
                                                                      // ４－２－③ 以下省略
                                                                      // ４－３
                if (TEZ0921Row.C62 == 1)
                {
                    // 項目・根拠ごとに、表示しない（根拠ごと）
                    TEZ0921Row.A_C301 = 2;
                    // The 3xx group in this table includes C351, which is set here under C62
                    // rather than after the rebuild.
                    TEZ0921Row.A_C311 = 2;
                    TEZ0921Row.A_C312 = 2;
                    TEZ0921Row.A_C313 = 2;
                    TEZ0921Row.A_C331 = 2;
                    TEZ0921Row.A_C332 = 2;
                    TEZ0921Row.A_C341 = 2;
                    TEZ0921Row.A_C351 = 2;
                }
                else
                {
                    // 金額として表示
                    TEZ0921Row.A_C301 = 1;
                    TEZ0921Row.A_C311 = 1;
                    TEZ0921Row.A_C312 = 1;
                    TEZ0921Row.A_C313 = 1;
                    TEZ0921Row.A_C331 = 1;
                    TEZ0921Row.A_C332 = 1;
                    TEZ0921Row.A_C341 = 1;
                    TEZ0921Row.A_C351 = 1;

                    // These are straight copies from S0822S1.
                    TEZ0921Row.C301 = S0822S1Row.C301;
                    TEZ0921Row.C311 = S0822S1Row.C311;
                    TEZ0921Row.C312 = S0822S1Row.C312;
                    TEZ0921Row.C313 = S0822S1Row.C313;
                    TEZ0921Row.C331 = S0822S1Row.C331;
                    TEZ0921Row.C332 = S0822S1Row.C332;
                    TEZ0921Row.C341 = S0822S1Row.C341;
                    TEZ0921Row.C351 = S0822S1Row.C351;
                }
                #endregion


                #region TEZ0923
                // ４－３－②

                // TEZ0923の初期化
                this.ItemClear(D, TEZ0921Row.C4, "TEZ0923", ref TEZ0XXX);

                // ４－３－③

                object cnt = ((DB)D.T).S0822A1.Compute("COUNT(VIEWIDX)", "C11=" + KSOZK11Row_.C2.ToString());
                // TEZ0923 rows are appended only when two or more S0822A1 rows match this C2,
                // taken in C20 order.
                if (cnt is DBNull == false && (int)cnt >= 2)
                {
                    foreach (S0822A1Row S0822A1Row in ((DB)D.T).S0822A1.Select("C11=" + KSOZK11Row_.C2.ToString(), "C20"))
                    {
                        // ４－３－●のデータを追加
                        this.Set_TEZ0923Row(D, TEZ0921Row.C4, TEZ0921Row.C61, TEZ0921Row.C62, S0822A1Row, TEZ0XXX);
                    }
                }

                // 計算結果が基準年度を超える場合に、計算結果を各計算値へ表示する
                if (TEZ0921Row.C61 == 1)
                {
                    // 計算しない
                    TEZ0921Row.A_C1101 = 2;
                    // C61 governs 16 columns in the 11xx and 13xx range.
                    TEZ0921Row.A_C1102 = 2;
                    TEZ0921Row.A_C1103 = 2;
                    TEZ0921Row.A_C1104 = 2;
                    TEZ0921Row.A_C1111 = 2;
                    TEZ0921Row.A_C1121 = 2;
                    TEZ0921Row.A_C1122 = 2;
                    TEZ0921Row.A_C1131 = 2;
                    TEZ0921Row.A_C1301 = 2;
                    TEZ0921Row.A_C1311 = 2;
                    TEZ0921Row.A_C1312 = 2;
                    TEZ0921Row.A_C1313 = 2;
                    TEZ0921Row.A_C1331 = 2;
                    TEZ0921Row.A_C1332 = 2;
                    TEZ0921Row.A_C1341 = 2;
                    TEZ0921Row.A_C1351 = 2;
                }
                else
                {
                    // 金額として表示
                    TEZ0921Row.A_C1101 = 1;
                    TEZ0921Row.A_C1102 = 1;
                    TEZ0921Row.A_C1103 = 1;
                    TEZ0921Row.A_C1104 = 1;
                    TEZ0921Row.A_C1111 = 1;
                    TEZ0921Row.A_C1121 = 1;
                    TEZ0921Row.A_C1122 = 1;
                    TEZ0921Row.A_C1131 = 1;
                    TEZ0921Row.A_C1301 = 1;
                    TEZ0921Row.A_C1311 = 1;
                    TEZ0921Row.A_C1312 = 1;
                    TEZ0921Row.A_C1313 = 1;
                    TEZ0921Row.A_C1331 = 1;
                    TEZ0921Row.A_C1332 = 1;
                    TEZ0921Row.A_C1341 = 1;
                    TEZ0921Row.A_C1351 = 1;

                    // With C61 not 1, these are copied straight from S0822S1.
                    TEZ0921Row.C1101 = S0822S1Row.C1101;
                    TEZ0921Row.C1102 = S0822S1Row.C1102;
                    TEZ0921Row.C1103 = S0822S1Row.C1103;
                    TEZ0921Row.C1104 = S0822S1Row.C1104;
                    TEZ0921Row.C1111 = S0822S1Row.C1111;
                    TEZ0921Row.C1121 = S0822S1Row.C1121;
                    TEZ0921Row.C1122 = S0822S1Row.C1122;
                    TEZ0921Row.C1131 = S0822S1Row.C1131;
                    TEZ0921Row.C1301 = S0822S1Row.C1301;
                    TEZ0921Row.C1311 = S0822S1Row.C1311;
                    TEZ0921Row.C1312 = S0822S1Row.C1312;
                    TEZ0921Row.C1313 = S0822S1Row.C1313;
                    TEZ0921Row.C1331 = S0822S1Row.C1331;
                    TEZ0921Row.C1332 = S0822S1Row.C1332;
                    TEZ0921Row.C1341 = S0822S1Row.C1341;
                    TEZ0921Row.C1351 = S0822S1Row.C1351;
                }
                #endregion

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Fills the TEZ0961 row for C3_ from the S088S01 row for this C2. Unlike the other steps,
        /// a missing S088S01 row does not stop it. Each refilled value then becomes 0. C62 governs
        /// the 1xx group and C61 the 11xx group.
        /// </summary>
        private void RowCalculate_TEZ096(DataManager D, KSOZK11Row KSOZK11Row_, int C3_)
        {
            TEZ0961Row TEZ0961Row = null;
            S088S01Row TmpS088S01Row = null;

            try
            {
                // 対象行の取得
                TEZ0961Row = CalculateCommon.IsTEZ0961Row(D, C3_);

                // 対象行の取得
                TmpS088S01Row = CalculateCommon.IsS088S01Row(D, KSOZK11Row_.C2);

                // Only the target row is required. TmpS088S01Row may be null and is checked column
                // by column below.
                if (TEZ0961Row == null) { return; }

                #region TEZ0961
                TEZ0961Row.C1 = KSOZK11Row_.C1;
                TEZ0961Row.C11 = KSOZK11Row_.C11;
                // With C62 = 1 the eight 1xx columns keep their values with flag 2. Otherwise they
                // are refilled, or set to 0 when there is no source row.
                if (TEZ0961Row.C62 == 1)
                {
                    TEZ0961Row.A_C101 = 2;
                    TEZ0961Row.A_C102 = 2;
                    TEZ0961Row.A_C105 = 2;
                    TEZ0961Row.A_C103 = 2;
                    TEZ0961Row.A_C104 = 2;
                    TEZ0961Row.A_C106 = 2;
                    TEZ0961Row.A_C107 = 2;
                    TEZ0961Row.A_C111 = 2;
                }
                else
                {
                    TEZ0961Row.A_C101 = 1;
                    TEZ0961Row.A_C102 = 1;
                    TEZ0961Row.A_C105 = 1;
                    TEZ0961Row.A_C103 = 1;
                    TEZ0961Row.A_C104 = 1;
                    TEZ0961Row.A_C106 = 1;
                    TEZ0961Row.A_C107 = 1;
                    TEZ0961Row.A_C111 = 1;
                    TEZ0961Row.C101 = TmpS088S01Row == null ? 0 : TmpS088S01Row.C101;
                    TEZ0961Row.C102 = TmpS088S01Row == null ? 0 : TmpS088S01Row.C102;
                    TEZ0961Row.C105 = TmpS088S01Row == null ? 0 : TmpS088S01Row.C105;
                    // The nested condition reads as "null gives 0, else C47 = 0 gives the source
                    // value, else 0". So C103 needs both a source row and C47 equal to 0.
                    TEZ0961Row.C103 = TmpS088S01Row == null ? 0 : KSOZK11Row_.C47 == 0 ? TmpS088S01Row.C103 : 0;
                    TEZ0961Row.C104 = TmpS088S01Row == null ? 0 : TmpS088S01Row.C104;
                    TEZ0961Row.C106 = TmpS088S01Row == null ? 0 : TmpS088S01Row.C106;
                    TEZ0961Row.C107 = TmpS088S01Row == null ? 0 : TmpS088S01Row.C107;
                    TEZ0961Row.C111 = TmpS088S01Row == null ? 0 : TmpS088S01Row.C111;
                }

                // The C61 half repeats the same rules for the 11xx columns, including the C47 gate
                // on C1103.
                if (TEZ0961Row.C61 == 1)
                {
                    TEZ0961Row.A_C1101 = 2;
                    TEZ0961Row.A_C1102 = 2;
                    TEZ0961Row.A_C1105 = 2;
                    TEZ0961Row.A_C1103 = 2;
                    TEZ0961Row.A_C1104 = 2;
                    TEZ0961Row.A_C1106 = 2;
                    TEZ0961Row.A_C1107 = 2;
                    TEZ0961Row.A_C1111 = 2;
                }
                else
                {
                    TEZ0961Row.A_C1101 = 1;
                    TEZ0961Row.A_C1102 = 1;
                    TEZ0961Row.A_C1105 = 1;
                    TEZ0961Row.A_C1103 = 1;
                    TEZ0961Row.A_C1104 = 1;
                    TEZ0961Row.A_C1106 = 1;
                    TEZ0961Row.A_C1107 = 1;
                    TEZ0961Row.A_C1111 = 1;
                    TEZ0961Row.C1101 = TmpS088S01Row == null ? 0 : TmpS088S01Row.C1101;
                    TEZ0961Row.C1102 = TmpS088S01Row == null ? 0 : TmpS088S01Row.C1102;
                    TEZ0961Row.C1105 = TmpS088S01Row == null ? 0 : TmpS088S01Row.C1105;
                    // This is the same nesting as C103: the source C1103 is used only when a row
                    // exists and C47 is 0.
                    TEZ0961Row.C1103 = TmpS088S01Row == null ? 0 : KSOZK11Row_.C47 == 0 ? TmpS088S01Row.C1103 : 0;
                    TEZ0961Row.C1104 = TmpS088S01Row == null ? 0 : TmpS088S01Row.C1104;
                    TEZ0961Row.C1106 = TmpS088S01Row == null ? 0 : TmpS088S01Row.C1106;
                    TEZ0961Row.C1107 = TmpS088S01Row == null ? 0 : TmpS088S01Row.C1107;
                    TEZ0961Row.C1111 = TmpS088S01Row == null ? 0 : TmpS088S01Row.C1111;
                }

                #endregion
            }
            catch
            {
                throw;
            }
        }




        /// <summary>
        /// Takes a snapshot of C21, C101 and C1101 from every row of the named table with this C4,
        /// collecting it in StrTEZ0XXX_. It then passes the same table and filter to
        /// CalculateDefault.DeleteInitDBRows. The Set_ methods read the snapshot by C21 so they can
        /// carry stored amounts into the rows they append. If no rows match, the array stays null.
        /// </summary>
        private void ItemClear(DataManager D, int C4_, string TableName_, ref TEZ0XXX[] StrTEZ0XXX_)
        {
            DataRow[] rs = null;
            try
            {
                // There is no sort order here, so the snapshot follows the order the table's
                // select returns. SearchTEZ0XXX takes the first match, so for duplicate C21 values
                // that order decides which entry wins.
                rs = D.T.Tables[TableName_].Select("C4=" + C4_.ToString());
                for (int i = 0; i < rs.Length; i++)
                {
                    if (StrTEZ0XXX_ == null)
                    {
                        StrTEZ0XXX_ = new TEZ0XXX[] { new TEZ0XXX() };
                    }
                    else
                    {
                        // The receiver is evaluated before the argument, so the old array is
                        // copied into a new one that is one longer. For example, two entries
                        // become a length-3 array whose last slot is filled just below.
                        StrTEZ0XXX_.CopyTo(StrTEZ0XXX_ = new TEZ0XXX[StrTEZ0XXX_.Length + 1], 0);
                    }


                    StrTEZ0XXX_[StrTEZ0XXX_.Length - 1] = new TEZ0XXX();
                    // These casts expect non-null int and decimal values. A DBNull in any of them
                    // throws, and the catch then skips the rest of the loop and the
                    // DeleteInitDBRows call.
                    StrTEZ0XXX_[StrTEZ0XXX_.Length - 1].C21 = (int)rs[i]["C21"];
                    StrTEZ0XXX_[StrTEZ0XXX_.Length - 1].C101 = (decimal)rs[i]["C101"];
                    StrTEZ0XXX_[StrTEZ0XXX_.Length - 1].C1101 = (decimal)rs[i]["C1101"];
                }

                // This call receives the same filter the snapshot used, so it addresses exactly
                // the rows just captured.
                CalculateDefault.DeleteInitDBRows(D, TableName_, "C4=" + C4_.ToString());
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the first entry whose C21 equals C21_, or a zeroed struct when none matches. A
        /// null array, which ItemClear leaves when there were no rows, ends in the catch and also
        /// returns the zeroed struct. Callers treat C21 = 0 on the result as "nothing stored".
        /// </summary>
        private TEZ0XXX SearchTEZ0XXX(int C21_, TEZ0XXX[] StrTEZ0XXX_)
        {
            bool b = false;
            TEZ0XXX result = new TEZ0XXX();
            try
            {
                foreach (TEZ0XXX TEZ0XXX in StrTEZ0XXX_)
                {
                    // The flag and break stop at the first match, so later duplicates of the same
                    // C21 are ignored.
                    if (TEZ0XXX.C21 == C21_)
                    {
                        result = TEZ0XXX;
                        b = true;
                    }

                    if (b)
                    {
                        break;
                    }
                }
            }
            catch
            {

            }

            // The result is a copy of the struct, so changing it does not alter the snapshot
            // array.
            return result;
        }

        /// <summary>
        /// Returns the TEZ0282 row with this C4 and C5, appending a new one when none exists. A new
        /// row gets VIEWIDX one above the table's current maximum, for example 8 when the largest
        /// is 7, or 1 when the table is empty. Any exception leaves the result null.
        /// </summary>
        private TEZ0282Row IsTEZ0282Row(DataManager D, int C4_, int C5_)
        {
            object o;
            DataRow[] rs;
            TEZ0282Row result = null;

            try
            {
                // The filter is built from two ints, for example "C4= 3 AND C5=2". The extra space
                // after C4= has no effect on the match.
                rs = ((DB)D.T).TEZ0282.Select("C4= " + C4_.ToString() + " AND C5=" + C5_.ToString());

                if (rs.Length != 0)
                {
                    // If several rows share C4 and C5, only the first is used and filled.
                    result = rs[0] as TEZ0282Row;
                }
                else
                {
                    result = ((DB)D.T).TEZ0282.NewTEZ0282Row();
                    o = ((DB)D.T).TEZ0282.Compute("MAX(VIEWIDX)", null);
                    result.VIEWIDX = o is DBNull ? 1 : (int)o + 1;
                    result.C4 = C4_;
                    result.C5 = C5_;
                    ((DB)D.T).TEZ0282.AddTEZ0282Row(result);
                }
            }
            catch
            {

            }

            // The split loops use this result directly, so a null here would surface there as an
            // exception.
            return result;
        }


        /// <summary>
        /// Same find-or-append logic as IsTEZ0282Row, applied to TEZ0902.
        /// </summary>
        private TEZ0902Row IsTEZ0902Row(DataManager D, int C4_, int C5_)
        {
            object o;
            DataRow[] rs;
            TEZ0902Row result = null;

            try
            {
                rs = ((DB)D.T).TEZ0902.Select("C4= " + C4_.ToString() + " AND C5=" + C5_.ToString());

                if (rs.Length != 0)
                {
                    result = rs[0] as TEZ0902Row;
                }
                else
                {
                    result = ((DB)D.T).TEZ0902.NewTEZ0902Row();
                    o = ((DB)D.T).TEZ0902.Compute("MAX(VIEWIDX)", null);
                    // An empty table yields DBNull from MAX, so the first row gets VIEWIDX 1.
                    result.VIEWIDX = o is DBNull ? 1 : (int)o + 1;
                    result.C4 = C4_;
                    result.C5 = C5_;
                    ((DB)D.T).TEZ0902.AddTEZ0902Row(result);
                }
            }
            catch
            {

            }

            return result;
        }

        /// <summary>
        /// Same find-or-append logic for TEZ0912.
        /// </summary>
        private TEZ0912Row IsTEZ0912Row(DataManager D, int C4_, int C5_)
        {
            object o;
            DataRow[] rs;
            TEZ0912Row result = null;

            try
            {
                rs = ((DB)D.T).TEZ0912.Select("C4= " + C4_.ToString() + " AND C5=" + C5_.ToString());

                if (rs.Length != 0)
                {
                    result = rs[0] as TEZ0912Row;
                }
                else
                {
                    result = ((DB)D.T).TEZ0912.NewTEZ0912Row();
                    o = ((DB)D.T).TEZ0912.Compute("MAX(VIEWIDX)", null);
                    result.VIEWIDX = o is DBNull ? 1 : (int)o + 1;
                    result.C4 = C4_;
                    result.C5 = C5_;
                    ((DB)D.T).TEZ0912.AddTEZ0912Row(result);
                }
            }
            catch
            {

            }

            return result;
        }

        /// <summary>
        /// Same find-or-append logic for TEZ0922.
        /// </summary>
        private TEZ0922Row IsTEZ0922Row(DataManager D, int C4_, int C5_)
        {
            object o;
            DataRow[] rs;
            TEZ0922Row result = null;

            try
            {
                rs = ((DB)D.T).TEZ0922.Select("C4= " + C4_.ToString() + " AND C5=" + C5_.ToString());

                if (rs.Length != 0)
                {
                    result = rs[0] as TEZ0922Row;
                }
                else
                {
                    result = ((DB)D.T).TEZ0922.NewTEZ0922Row();
                    o = ((DB)D.T).TEZ0922.Compute("MAX(VIEWIDX)", null);
                    result.VIEWIDX = o is DBNull ? 1 : (int)o + 1;
                    result.C4 = C4_;
                    result.C5 = C5_;
                    ((DB)D.T).TEZ0922.AddTEZ0922Row(result);
                }
            }
            catch
            {

            }

            return result;
        }

        /// <summary>
        /// Returns the first S082S02 row with this C21, or null when there is none. Set_TEZ0283Row
        /// treats null as an amount of 0.
        /// </summary>
        private S082S02Row IsS082S02Row(DataManager D, int C21_)
        {
            DataRow[] rs;
            S082S02Row result = null;

            try
            {
                rs = ((DB)D.T).S082S02.Select("C21=" + C21_.ToString());

                if (rs.Length != 0)
                {
                    result = rs[0] as S082S02Row;
                }
            }
            catch
            {

            }

            return result;
        }

        /// <summary>
        /// Returns the first S085S02 row with this C21, or null, for Set_TEZ0913Row.
        /// </summary>
        private S085S02Row IsS085S02Row(DataManager D, int C21_)
        {
            DataRow[] rs;
            S085S02Row result = null;

            try
            {
                rs = ((DB)D.T).S085S02.Select("C21=" + C21_.ToString());

                if (rs.Length != 0)
                {
                    result = rs[0] as S085S02Row;
                }
            }
            catch
            {

            }

            return result;
        }


        /// <summary>
        /// Returns the first S0822S2 row with this C21, or null, for Set_TEZ0923Row.
        /// </summary>
        private S0822S2Row IsS0822S2Row(DataManager D, int C21_)
        {
            DataRow[] rs;
            S0822S2Row result = null;

            try
            {
                rs = ((DB)D.T).S0822S2.Select("C21=" + C21_.ToString());

                if (rs.Length != 0)
                {
                    result = rs[0] as S0822S2Row;
                }
            }
            catch
            {

            }

            return result;
        }

        /// <summary>
        /// Appends one TEZ0283 row under C4_ for a single S082A01 row and copies its C20, C21 and
        /// C22. C101 and C1101 are filled separately under C62_ and C61_. When a flag is 1, the
        /// amount stored before ItemClear is restored for the same C21. Otherwise the amount comes
        /// from the S082S02 row with that C21, or 0 if there is none.
        /// </summary>
        private void Set_TEZ0283Row(DataManager D, int C4_, byte C61_, byte C62_, S082A01Row S082A01Row_, TEZ0XXX[] TEZ0283_)
        {
            object o;
            TEZ0XXX TEZ0XXX = new TEZ0XXX();
            S082S02Row S082S02Row = null;

            TEZ0283Row TEZ0283Row = null;

            try
            {
                TEZ0283Row = ((DB)D.T).TEZ0283.NewTEZ0283Row();

                o = ((DB)D.T).TEZ0283.Compute("MAX(VIEWIDX)", null);
                // VIEWIDX is computed fresh for each call, so rows appended in a loop get
                // consecutive values in C20 order.
                TEZ0283Row.VIEWIDX = o is DBNull ? 1 : (int)o + 1;
                TEZ0283Row.C4 = C4_;
                TEZ0283Row.C20 = S082A01Row_.C20;
                TEZ0283Row.C21 = S082A01Row_.C21;
                TEZ0283Row.C22 = S082A01Row_.C22;
                // This lookup has to run after C21 is copied above, because the snapshot is
                // matched on it.
                TEZ0XXX = this.SearchTEZ0XXX(TEZ0283Row.C21, TEZ0283_);

                S082S02Row = this.IsS082S02Row(D, TEZ0283Row.C21);

                // With C62_ = 1 and an earlier entry for this C21, its C101 is restored. Without
                // one, C101 keeps whatever value the new row starts with. In both cases the flag
                // is 2.
                if (C62_ == 1)
                {
                    // 相続人の変更点
                    if (TEZ0XXX.C21 != 0)
                    {
                        TEZ0283Row.C101 = TEZ0XXX.C101;
                    }

                    // 金額として表示しない
                    TEZ0283Row.A_C101 = 2;
                }
                else
                {
                    // 金額として表示
                    TEZ0283Row.A_C101 = 1;
                    // With C62_ not 1, a missing S082S02 row gives 0.
                    TEZ0283Row.C101 = S082S02Row != null ? S082S02Row.C101 : 0;
                }

                // C1101 follows the same rule, under C61_ instead of C62_, so the two amounts can
                // come from different sources.
                if (C61_ == 1)
                {
                    // 相続人の変更点
                    if (TEZ0XXX.C21 != 0)
                    {
                        TEZ0283Row.C1101 = TEZ0XXX.C1101;
                    }

                    // 金額として表示しない
                    TEZ0283Row.A_C1101 = 2;
                }
                else
                {
                    // 金額として表示
                    TEZ0283Row.A_C1101 = 1;
                    // Like C101 above, a missing S082S02 row gives 0 for C1101.
                    TEZ0283Row.C1101 = S082S02Row != null ? S082S02Row.C1101 : 0;
                }

                ((DB)D.T).TEZ0283.AddTEZ0283Row(TEZ0283Row);
            }
            catch
            {

            }
        }


        /// <summary>
        /// Same steps as Set_TEZ0283Row, for TEZ0913 rows built from S085A01 and S085S02.
        /// </summary>
        private void Set_TEZ0913Row(DataManager D, int C4_, byte C61_, byte C62_, S085A01Row S085A01Row_, TEZ0XXX[] TEZ0913_)
        {
            object o;
            TEZ0XXX TEZ0XXX = new TEZ0XXX();
            S085S02Row S085S02Row = null;

            TEZ0913Row TEZ0913Row = null;

            try
            {
                TEZ0913Row = ((DB)D.T).TEZ0913.NewTEZ0913Row();

                o = ((DB)D.T).TEZ0913.Compute("MAX(VIEWIDX)", null);
                TEZ0913Row.VIEWIDX = o is DBNull ? 1 : (int)o + 1;
                TEZ0913Row.C4 = C4_;
                TEZ0913Row.C20 = S085A01Row_.C20;
                TEZ0913Row.C21 = S085A01Row_.C21;
                TEZ0913Row.C22 = S085A01Row_.C22;
                TEZ0XXX = this.SearchTEZ0XXX(TEZ0913Row.C21, TEZ0913_);

                S085S02Row = this.IsS085S02Row(D, TEZ0913Row.C21);

                // With C62_ = 1 the stored C101 for this C21 is carried over when the snapshot has
                // one.
                if (C62_ == 1)
                {
                    // 相続人の変更点
                    if (TEZ0XXX.C21 != 0)
                    {
                        TEZ0913Row.C101 = TEZ0XXX.C101;
                    }

                    // 金額として表示しない
                    TEZ0913Row.A_C101 = 2;
                }
                else
                {
                    // 金額として表示
                    TEZ0913Row.A_C101 = 1;
                    TEZ0913Row.C101 = S085S02Row != null ? S085S02Row.C101 : 0;
                }

                // C1101 is decided separately by C61_.
                if (C61_ == 1)
                {
                    // 相続人の変更点
                    if (TEZ0XXX.C21 != 0)
                    {
                        TEZ0913Row.C1101 = TEZ0XXX.C1101;
                    }

                    // 金額として表示しない
                    TEZ0913Row.A_C1101 = 2;
                }
                else
                {
                    // 金額として表示
                    TEZ0913Row.A_C1101 = 1;
                    TEZ0913Row.C1101 = S085S02Row != null ? S085S02Row.C1101 : 0;
                }

                ((DB)D.T).TEZ0913.AddTEZ0913Row(TEZ0913Row);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same steps again, for TEZ0923 rows built from S0822A1 and S0822S2.
        /// </summary>
        private void Set_TEZ0923Row(DataManager D, int C4_, byte C61_, byte C62_, S0822A1Row S0822A1Row_, TEZ0XXX[] TEZ0923_)
        {
            object o;
            TEZ0XXX TEZ0XXX = new TEZ0XXX();
            S0822S2Row S0822S2Row = null;

            TEZ0923Row TEZ0923Row = null;

            try
            {
                TEZ0923Row = ((DB)D.T).TEZ0923.NewTEZ0923Row();

                o = ((DB)D.T).TEZ0923.Compute("MAX(VIEWIDX)", null);
                TEZ0923Row.VIEWIDX = o is DBNull ? 1 : (int)o + 1;
                TEZ0923Row.C4 = C4_;
                TEZ0923Row.C20 = S0822A1Row_.C20;
                TEZ0923Row.C21 = S0822A1Row_.C21;
                TEZ0923Row.C22 = S0822A1Row_.C22;
                TEZ0XXX = this.SearchTEZ0XXX(TEZ0923Row.C21, TEZ0923_);

                S0822S2Row = this.IsS0822S2Row(D, TEZ0923Row.C21);

                // C62_ = 1 restores the stored C101 for this C21 if the snapshot has one.
                if (C62_ == 1)
                {
                    // 相続人の変更点
                    if (TEZ0XXX.C21 != 0)
                    {
                        TEZ0923Row.C101 = TEZ0XXX.C101;
                    }

                    // 金額として表示しない
                    TEZ0923Row.A_C101 = 2;
                }
                else
                {
                    // 金額として表示
                    TEZ0923Row.A_C101 = 1;
                    TEZ0923Row.C101 = S0822S2Row != null ? S0822S2Row.C101 : 0;
                }

                // C61_ decides C1101 on its own.
                if (C61_ == 1)
                {
                    // 相続人の変更点
                    if (TEZ0XXX.C21 != 0)
                    {
                        TEZ0923Row.C1101 = TEZ0XXX.C1101;
                    }

                    // 金額として表示しない
                    TEZ0923Row.A_C1101 = 2;
                }
                else
                {
                    // 金額として表示
                    TEZ0923Row.A_C1101 = 1;
                    TEZ0923Row.C1101 = S0822S2Row != null ? S0822S2Row.C1101 : 0;
                }

                ((DB)D.T).TEZ0923.AddTEZ0923Row(TEZ0923Row);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Holds one row's snapshot taken by ItemClear and read by SearchTEZ0XXX. Being a struct,
        /// its default has C21 = 0 and zero amounts. Callers rely on that zero C21 to mean "no
        /// earlier row".
        /// </summary>
        private struct TEZ0XXX
        {
            public int C21;
            public decimal C101;
            public decimal C1101;
        }



        #region 初期化



        /// <summary>
        /// Goes through KSOZK11 rows with nonzero C1 and makes sure each has a TEZ02K1 row keyed by
        /// its C2. A new TEZ02K1 row gets all eight child forms. For an existing one, only the
        /// missing children are recreated, and only their keys are written back. Any exception ends
        /// the loop quietly, so rows after the failing one are left as they were.
        /// </summary>
        private void CreateDefault(DataManager D)
        {
            object o;

            TEZ02K1Row TEZ02K1Row = null;

            try
            {
                // There is no sort order, so new TEZ02K1 rows receive C3 values in the order this
                // select returns.
                foreach (KSOZK11Row KSOZK11Row in ((DB)D.T).KSOZK11.Select("C1<>0"))
                {
                    TEZ02K1Row = CalculateCommon.IsTEZ02K1Row(D, KSOZK11Row.C2);

                    // Only a new TEZ02K1 row gets a fresh C3. An existing row keeps its C3, so its
                    // children stay linked.
                    if (TEZ02K1Row == null)
                    {
                        TEZ02K1Row = ((DB)D.T).TEZ02K1.NewTEZ02K1Row();

                        o = ((DB)D.T).TEZ02K1.Compute("MAX(VIEWIDX)", null);
                        // For example, a largest existing VIEWIDX of 4 gives 5, and an empty table
                        // gives 1.
                        TEZ02K1Row.VIEWIDX = o is DBNull ? 1 : (int)o + 1;
                        TEZ02K1Row.C1 = KSOZK11Row.C1;
                        TEZ02K1Row.C2 = KSOZK11Row.C2;

                        // MAX(C3) is taken while this row is not yet in the table, because it is
                        // added only at the end of the block. On the next iteration it is counted.
                        // For example, existing C3 values 1 and 2 give 3.
                        o = ((DB)D.T).TEZ02K1.Compute("MAX(C3)", null);
                        TEZ02K1Row.C3 = o is DBNull ? 1 : (int)o + 1;
                        // C3 must be set before the create calls below, because each copies it
                        // into its child row as the link back to this row.
                        TEZ02K1Row.C11 = KSOZK11Row.C11;

                        // TEZ020作成
                        this.CreateTEZ020(D, TEZ02K1Row);

                        // TEZ021作成
                        this.CreateTEZ021(D, TEZ02K1Row);

                        // TEZ022作成
                        this.CreateTEZ022(D, TEZ02K1Row);

                        // TEZ028作成
                        TEZ02K1Row.C4 = this.CreateTEZ028(D, TEZ02K1Row);

                        // TEZ092作成
                        TEZ02K1Row.C7 = this.CreateTEZ092(D, TEZ02K1Row);

                        // TEZ090作成
                        TEZ02K1Row.C5 = this.CreateTEZ090(D, TEZ02K1Row);

                        // TEZ091作成
                        TEZ02K1Row.C6 = this.CreateTEZ091(D, TEZ02K1Row);

                        // TEZ096作成
                        TEZ02K1Row.C8 = this.CreateTEZ096(D, TEZ02K1Row);

                        // 追加
                        ((DB)D.T).TEZ02K1.AddTEZ02K1Row(TEZ02K1Row);
                    }
                    else
                    {
                        // 差分ができた場合は、更新日時が更新されるようにする
                        TEZ02K1Row.BeginEdit();

                        // Inside the edit block only C1, C11 and any missing children are touched.
                        // C4 to C8 are overwritten only when that child was recreated, so the link
                        // to an existing child is kept.
                        TEZ02K1Row.C1 = KSOZK11Row.C1;
                        TEZ02K1Row.C11 = KSOZK11Row.C11;

                        // TEZ020作成
                        if (CalculateCommon.IsTEZ0201Row(D, TEZ02K1Row.C3) == null)
                        {
                            // Each check looks up the child by this row's C3, so a child deleted
                            // elsewhere is recreated with the same C3.
                            this.CreateTEZ020(D, TEZ02K1Row);
                        }

                        // TEZ021作成
                        if (CalculateCommon.IsTEZ0211Row(D, TEZ02K1Row.C3) == null)
                        {
                            this.CreateTEZ021(D, TEZ02K1Row);
                        }

                        // TEZ022作成
                        if (CalculateCommon.IsTEZ0221Row(D, TEZ02K1Row.C3) == null)
                        {
                            this.CreateTEZ022(D, TEZ02K1Row);
                        }

                        // TEZ028作成
                        if (CalculateCommon.IsTEZ0281Row(D, TEZ02K1Row.C3) == null)
                        {
                            // A recreated TEZ0281 row gets a new C4, and storing it here points
                            // this row at the new detail rows.
                            TEZ02K1Row.C4 = this.CreateTEZ028(D, TEZ02K1Row);
                        }

                        // TEZ092作成
                        if (CalculateCommon.IsTEZ0921Row(D, TEZ02K1Row.C3) == null)
                        {
                            TEZ02K1Row.C7 = this.CreateTEZ092(D, TEZ02K1Row);
                        }

                        // TEZ090作成
                        if (CalculateCommon.IsTEZ0901Row(D, TEZ02K1Row.C3) == null)
                        {
                            TEZ02K1Row.C5 = this.CreateTEZ090(D, TEZ02K1Row);
                        }

                        // TEZ091作成
                        if (CalculateCommon.IsTEZ0911Row(D, TEZ02K1Row.C3) == null)
                        {
                            TEZ02K1Row.C6 = this.CreateTEZ091(D, TEZ02K1Row);
                        }

                        // TEZ096作成
                        if (CalculateCommon.IsTEZ0961Row(D, TEZ02K1Row.C3) == null)
                        {
                            TEZ02K1Row.C8 = this.CreateTEZ096(D, TEZ02K1Row);
                        }

                        // EndEdit closes the edit block opened above, after every missing child
                        // has been handled.
                        TEZ02K1Row.EndEdit();
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Appends one TEZ0201 row carrying C1, C2, C3 and C11 from the parent. Other columns keep
        /// their new-row values until RowCalculate_TEZ020 fills them.
        /// </summary>
        private void CreateTEZ020(DataManager D, TEZ02K1Row TEZ02K1Row_)
        {
            object o;
            TEZ0201Row TEZ0201Row = null;

            try
            {
                TEZ0201Row = ((DB)D.T).TEZ0201.NewTEZ0201Row();

                o = ((DB)D.T).TEZ0201.Compute("MAX(VIEWIDX)", null);
                TEZ0201Row.VIEWIDX = o is DBNull ? 1 : (int)o + 1;
                TEZ0201Row.C1 = TEZ02K1Row_.C1;
                TEZ0201Row.C2 = TEZ02K1Row_.C2;
                TEZ0201Row.C3 = TEZ02K1Row_.C3;
                TEZ0201Row.C11 = TEZ02K1Row_.C11;

                ((DB)D.T).TEZ0201.AddTEZ0201Row(TEZ0201Row);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Appends one TEZ0211 row with the parent's C1, C2, C3 and C11.
        /// </summary>
        private void CreateTEZ021(DataManager D, TEZ02K1Row TEZ02K1Row_)
        {
            object o;
            TEZ0211Row TEZ0211Row = null;

            try
            {
                TEZ0211Row = ((DB)D.T).TEZ0211.NewTEZ0211Row();

                o = ((DB)D.T).TEZ0211.Compute("MAX(VIEWIDX)", null);
                TEZ0211Row.VIEWIDX = o is DBNull ? 1 : (int)o + 1;
                TEZ0211Row.C1 = TEZ02K1Row_.C1;
                TEZ0211Row.C2 = TEZ02K1Row_.C2;
                TEZ0211Row.C3 = TEZ02K1Row_.C3;
                TEZ0211Row.C11 = TEZ02K1Row_.C11;

                ((DB)D.T).TEZ0211.AddTEZ0211Row(TEZ0211Row);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Appends one TEZ0221 row with the parent's C1, C2, C3 and C11.
        /// </summary>
        private void CreateTEZ022(DataManager D, TEZ02K1Row TEZ02K1Row_)
        {
            object o;
            TEZ0221Row TEZ0221Row = null;

            try
            {
                TEZ0221Row = ((DB)D.T).TEZ0221.NewTEZ0221Row();

                o = ((DB)D.T).TEZ0221.Compute("MAX(VIEWIDX)", null);
                TEZ0221Row.VIEWIDX = o is DBNull ? 1 : (int)o + 1;
                TEZ0221Row.C1 = TEZ02K1Row_.C1;
                TEZ0221Row.C2 = TEZ02K1Row_.C2;
                TEZ0221Row.C3 = TEZ02K1Row_.C3;
                TEZ0221Row.C11 = TEZ02K1Row_.C11;

                ((DB)D.T).TEZ0221.AddTEZ0221Row(TEZ0221Row);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Appends a TEZ0281 row with a new C4, one above the table's current maximum, then 15
        /// TEZ0282 rows under that C4 with C5 from 1 to 15. It returns the new C4 so that
        /// CreateDefault can store it on the parent.
        /// </summary>
        private int CreateTEZ028(DataManager D, TEZ02K1Row TEZ02K1Row_)
        {
            object o;
            TEZ0281Row TEZ0281Row = null;
            TEZ0282Row TEZ0282Row = null;
            try
            {
                TEZ0281Row = ((DB)D.T).TEZ0281.NewTEZ0281Row();

                o = ((DB)D.T).TEZ0281.Compute("MAX(VIEWIDX)", null);
                TEZ0281Row.VIEWIDX = o is DBNull ? 1 : (int)o + 1;
                TEZ0281Row.C1 = TEZ02K1Row_.C1;
                TEZ0281Row.C2 = TEZ02K1Row_.C2;
                TEZ0281Row.C3 = TEZ02K1Row_.C3;
                o = ((DB)D.T).TEZ0281.Compute("MAX(C4)", null);
                // C4 is numbered across the whole TEZ0281 table, not per parent. For example,
                // existing C4 values 1 to 6 give 7.
                TEZ0281Row.C4 = o is DBNull ? 1 : (int)o + 1;
                TEZ0281Row.C11 = TEZ02K1Row_.C11;

                ((DB)D.T).TEZ0281.AddTEZ0281Row(TEZ0281Row);

                // Fifteen rows are made up front. The split loop in RowCalculate_TEZ028 appends
                // more through IsTEZ0282Row when there are more people.
                for (int i = 0; i < 15; i++)
                {
                    TEZ0282Row = ((DB)D.T).TEZ0282.NewTEZ0282Row();

                    o = ((DB)D.T).TEZ0282.Compute("MAX(VIEWIDX)", null);
                    // MAX(VIEWIDX) is recomputed after each add, so the fifteen rows get
                    // consecutive values.
                    TEZ0282Row.VIEWIDX = o is DBNull ? 1 : (int)o + 1;
                    TEZ0282Row.C4 = TEZ0281Row.C4;
                    TEZ0282Row.C5 = i + 1;

                    ((DB)D.T).TEZ0282.AddTEZ0282Row(TEZ0282Row);
                }
            }
            catch
            {

            }

            // If creating the row failed before it existed, 0 is returned and stored on the parent
            // as its link.
            if (TEZ0281Row != null)
            {
                return TEZ0281Row.C4;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same as CreateTEZ028, for TEZ0921 and its 15 TEZ0922 rows. The returned C4 goes into the
        /// parent's C7.
        /// </summary>
        private int CreateTEZ092(DataManager D, TEZ02K1Row TEZ02K1Row_)
        {
            object o;
            TEZ0921Row TEZ0921Row = null;
            TEZ0922Row TEZ0922Row = null;
            try
            {
                TEZ0921Row = ((DB)D.T).TEZ0921.NewTEZ0921Row();

                o = ((DB)D.T).TEZ0921.Compute("MAX(VIEWIDX)", null);
                TEZ0921Row.VIEWIDX = o is DBNull ? 1 : (int)o + 1;
                TEZ0921Row.C1 = TEZ02K1Row_.C1;
                TEZ0921Row.C2 = TEZ02K1Row_.C2;
                TEZ0921Row.C3 = TEZ02K1Row_.C3;
                o = ((DB)D.T).TEZ0921.Compute("MAX(C4)", null);
                // This C4 sequence is separate from the one in TEZ0281, since MAX is taken on
                // TEZ0921 only.
                TEZ0921Row.C4 = o is DBNull ? 1 : (int)o + 1;
                TEZ0921Row.C11 = TEZ02K1Row_.C11;

                ((DB)D.T).TEZ0921.AddTEZ0921Row(TEZ0921Row);

                for (int i = 0; i < 15; i++)
                {
                    TEZ0922Row = ((DB)D.T).TEZ0922.NewTEZ0922Row();

                    o = ((DB)D.T).TEZ0922.Compute("MAX(VIEWIDX)", null);
                    TEZ0922Row.VIEWIDX = o is DBNull ? 1 : (int)o + 1;
                    TEZ0922Row.C4 = TEZ0921Row.C4;
                    TEZ0922Row.C5 = i + 1;

                    ((DB)D.T).TEZ0922.AddTEZ0922Row(TEZ0922Row);
                }
            }
            catch
            {

            }

            if (TEZ0921Row != null)
            {
                return TEZ0921Row.C4;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same as CreateTEZ028, for TEZ0901 and its 15 TEZ0902 rows. The returned C4 goes into the
        /// parent's C5.
        /// </summary>
        private int CreateTEZ090(DataManager D, TEZ02K1Row TEZ02K1Row_)
        {
            object o;
            TEZ0901Row TEZ0901Row = null;
            TEZ0902Row TEZ0902Row = null;
            try
            {
                TEZ0901Row = ((DB)D.T).TEZ0901.NewTEZ0901Row();

                o = ((DB)D.T).TEZ0901.Compute("MAX(VIEWIDX)", null);
                TEZ0901Row.VIEWIDX = o is DBNull ? 1 : (int)o + 1;
                TEZ0901Row.C1 = TEZ02K1Row_.C1;
                TEZ0901Row.C2 = TEZ02K1Row_.C2;
                TEZ0901Row.C3 = TEZ02K1Row_.C3;
                o = ((DB)D.T).TEZ0901.Compute("MAX(C4)", null);
                TEZ0901Row.C4 = o is DBNull ? 1 : (int)o + 1;
                TEZ0901Row.C11 = TEZ02K1Row_.C11;

                ((DB)D.T).TEZ0901.AddTEZ0901Row(TEZ0901Row);

                for (int i = 0; i < 15; i++)
                {
                    TEZ0902Row = ((DB)D.T).TEZ0902.NewTEZ0902Row();

                    o = ((DB)D.T).TEZ0902.Compute("MAX(VIEWIDX)", null);
                    TEZ0902Row.VIEWIDX = o is DBNull ? 1 : (int)o + 1;
                    TEZ0902Row.C4 = TEZ0901Row.C4;
                    TEZ0902Row.C5 = i + 1;

                    ((DB)D.T).TEZ0902.AddTEZ0902Row(TEZ0902Row);
                }
            }
            catch
            {

            }

            if (TEZ0901Row != null)
            {
                return TEZ0901Row.C4;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same as CreateTEZ028, for TEZ0911 and its 15 TEZ0912 rows. The returned C4 goes into the
        /// parent's C6.
        /// </summary>
        private int CreateTEZ091(DataManager D, TEZ02K1Row TEZ02K1Row_)
        {
            object o;
            TEZ0911Row TEZ0911Row = null;
            TEZ0912Row TEZ0912Row = null;
            try
            {
                TEZ0911Row = ((DB)D.T).TEZ0911.NewTEZ0911Row();

                o = ((DB)D.T).TEZ0911.Compute("MAX(VIEWIDX)", null);
                TEZ0911Row.VIEWIDX = o is DBNull ? 1 : (int)o + 1;
                TEZ0911Row.C1 = TEZ02K1Row_.C1;
                TEZ0911Row.C2 = TEZ02K1Row_.C2;
                TEZ0911Row.C3 = TEZ02K1Row_.C3;
                o = ((DB)D.T).TEZ0911.Compute("MAX(C4)", null);
                TEZ0911Row.C4 = o is DBNull ? 1 : (int)o + 1;
                TEZ0911Row.C11 = TEZ02K1Row_.C11;

                ((DB)D.T).TEZ0911.AddTEZ0911Row(TEZ0911Row);

                for (int i = 0; i < 15; i++)
                {
                    TEZ0912Row = ((DB)D.T).TEZ0912.NewTEZ0912Row();

                    o = ((DB)D.T).TEZ0912.Compute("MAX(VIEWIDX)", null);
                    TEZ0912Row.VIEWIDX = o is DBNull ? 1 : (int)o + 1;
                    TEZ0912Row.C4 = TEZ0911Row.C4;
                    TEZ0912Row.C5 = i + 1;

                    ((DB)D.T).TEZ0912.AddTEZ0912Row(TEZ0912Row);
                }
            }
            catch
            {

            }

            if (TEZ0911Row != null)
            {
                return TEZ0911Row.C4;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Appends one TEZ0961 row with its own next C4 and no detail rows. The returned C4 goes
        /// into the parent's C8.
        /// </summary>
        private int CreateTEZ096(DataManager D, TEZ02K1Row TEZ02K1Row_)
        {
            object o;
            TEZ0961Row TEZ0961Row = null;
            try
            {
                TEZ0961Row = ((DB)D.T).TEZ0961.NewTEZ0961Row();

                o = ((DB)D.T).TEZ0961.Compute("MAX(VIEWIDX)", null);
                TEZ0961Row.VIEWIDX = o is DBNull ? 1 : (int)o + 1;
                TEZ0961Row.C1 = TEZ02K1Row_.C1;
                TEZ0961Row.C2 = TEZ02K1Row_.C2;
                TEZ0961Row.C3 = TEZ02K1Row_.C3;
                o = ((DB)D.T).TEZ0961.Compute("MAX(C4)", null);
                // C4 is numbered across TEZ0961 as MAX(C4)+1, or 1 when the table is empty.
                TEZ0961Row.C4 = o is DBNull ? 1 : (int)o + 1;
                TEZ0961Row.C11 = TEZ02K1Row_.C11;

                ((DB)D.T).TEZ0961.AddTEZ0961Row(TEZ0961Row);
            }
            catch
            {

            }

            if (TEZ0961Row != null)
            {
                return TEZ0961Row.C4;
            }
            else
            {
                return 0;
            }
        }


        #endregion
    }
}
