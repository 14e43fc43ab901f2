/*
 * Fills the S082 result tables for each person listed in KSOZK11, along one of two paths chosen by
 * whether the X_SHINKOKUKUBUN item equals "確定". Calculate first calls a MakeDefult method, which
 * removes header rows for people no longer listed (through ClearUserMeisai) and creates or resets
 * one header row per KSOZK11 row with C40=0. It then runs a RowCalculate method for each header
 * row, in C10 order. Each row pass reads the matching KSOZK11, S010 and S030 rows, derives a chain
 * of amounts on the header, spreads them over S082002 detail rows, and rebuilds S082003 or S082S02
 * allocation rows from S082A01. All state lives in the tables reached through D.T; the class keeps
 * no fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// The RowCalculate methods are public, but they only write when the header, KSOZK11 and S010
    /// rows for the key already exist, which Calculate's defaults step arranges first.
    /// </summary>
    public class CalculateS08200 : Hand.Fendevio.Lambda.ICalculate
    {
        public CalculateS08200()
        {
        }

        /// <summary>
        /// Snapshot of one S082S02 row, taken by ItemClear before those rows are deleted, so that
        /// Set_S082S02Row can carry the earlier A_C101, C101 and C1101 values over to the rebuilt
        /// row with the same C21.
        /// </summary>
        private struct StrS082S02
        {
            /// <summary>
            /// Match key used by SearchS082S02; a value of 0 doubles as the not-found marker.
            /// </summary>
            public int C21;
            public decimal C101;
            public byte A_C101;
            public decimal C1101;
        }

        #region ICalculate メンバ

        /// <summary>
        /// Form identifier reported through ICalculate.
        /// </summary>
        public string FormName
        {
            get { return "S08200"; }
        }

        /// <summary>
        /// The path is chosen once from X_SHINKOKUKUBUN. The defaults step must run before the
        /// Select, because it adds header rows for new KSOZK11 entries and removes those for
        /// dropped ones, so the loop sees exactly the current set of people.
        /// </summary>
        public void Calculate(Hand.Fendevio.Lambda.DataManager D, EventArgs eventArgs_)
        {

            DataRow[] Rows = null;

            try
            {

                //セットデータ確認：提出区分が「確定」の場合、「01：F1画面」存在しない場合、「02：F2画面」存在しない場合、「03：F3画面」存在しない場合
                if (D["X_SHINKOKUKUBUN"].S == "確定")
                {
                    // The second argument is true on this branch, so ClearUserMeisai prunes
                    // S082001 together with its S082002 and S082003 children.
                    MakeDefult_Kakutei(D, (D["X_SHINKOKUKUBUN"].S == "確定") ? true : false);

                    // Rows come sorted by C10; each row's C11 becomes the key that
                    // RowCalculate_Kakutei uses for every table lookup.
                    Rows = (D.T as DB).S082001.Select(String.Empty, "C10");

                    for (int i = 0; i < Rows.Length; i++)
                    {
                        // The key is the header's C11, which MakeDefult_Kakutei copied from
                        // KSOZK11.C2.
                        RowCalculate_Kakutei(D, eventArgs_, (int)Rows[i]["C11"]);
                    }
                }
                else
                {
                    // Here the flag is false, so the S082S01 header table and its S082002 and
                    // S082S02 children are pruned instead.
                    MakeDefult_Syusei(D, (D["X_SHINKOKUKUBUN"].S == "確定") ? true : false);

                    Rows = (D.T as DB).S082S01.Select(String.Empty, "C10");

                    for (int i = 0; i < Rows.Length; i++)
                    {
                        RowCalculate_Syusei(D, eventArgs_, (int)Rows[i]["C11"]);
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Recomputes one S082001 header row and its details for the person keyed by Key_. The
        /// header amounts form a chain: C101 from IsC101 (unless A_C101 is 3), C102 and C103 from
        /// S010001/S030001, then C104, C111, and C112 as C111 times 0.2. C121 comes from IsC121 and
        /// C122 from an item times 10000, then C131/C132 follow. After the detail loop, C201/C202
        /// total the detail values, C311/C321 take shares of them, C312/C322 add 20 percent when
        /// Row3.C36 is 0, and C313 through C341 combine these with S010001 values.
        /// </summary>
        public void RowCalculate_Kakutei(Hand.Fendevio.Lambda.DataManager D, EventArgs eventArgs_, int Key_)
        {

            object SUMVIEWIDX = null;
            bool HasBeenPaidFlg = false;
            // Number of S082003 rows whose allocated C101 came out nonzero.
            int CountF2 = 0;

            // Running totals of C114 and C116 over the S082002 rows written below; they feed C201
            // and C202.
            decimal SUMC114 = 0;
            decimal SUMC116 = 0;
            // Accumulates the C101 values written by Set_S082003Row; it becomes C351 when two or
            // more of them are nonzero.
            decimal SUMC101 = 0;

            DataRow[] Rows = null;

            //２．①画面
            DB.KSOZK11Row Row3 = null;

            //３．①⑤画面
            DB.KSOZK11Row Row31 = null;

            //５．画面
            DB.S082A01Row Row5 = null;

            //２．③⑤画面
            DB.S010001Row Row23 = null;

            //５．画面
            DB.S082001Row Row5_22 = null;

            // One detail row variable reused for each S082002 position handled below.
            DB.S082002Row Row5_2 = null;

            //３．③⑤画面
            DB.S030001Row Row32 = null;

            try
            {

                // All four lookups use the same Key_. Row32 may stay null; it is only read when
                // HasBeenPaidFlg is true, and then behind a null check.
                Row3 = CalculateCommon.IsKSOZK11Row(D, Key_);

                Row23 = CalculateCommon.IsS010001Row(D, Key_);

                Row5_22 = CalculateCommon.IsS082001Row(D, Key_);

                Row32 = CalculateCommon.IsS030001Row(D, Key_);

                // Without the KSOZK11 row, the S082001 header or the S010001 row, nothing is
                // written for this key.
                if (Row3 == null || Row5_22 == null || Row23 == null)
                {
                    return;
                }

                // The COUNT runs over the whole KSOZK11 table, not just this person, so any row
                // with C39=0 turns the flag on for every person.
                SUMVIEWIDX = (D.T as DB).KSOZK11.Compute("COUNT(VIEWIDX)", "C39=0");

                // DBNull and a zero count both give false. A count of, say, 2 gives true, which
                // takes C103 from S030001 (Row32.C101 + Row32.C102, or 0 when Row32 is null) and
                // makes IsC121 sum S030001 instead of S010001.
                HasBeenPaidFlg = (SUMVIEWIDX == DBNull.Value) ? false : ((int)SUMVIEWIDX == 0) ? false : true;


                //枝番
                Row5_22.C10 = Row3.C1;

                //相続人コード
                Row5_22.C12 = Row3.C11;

                //（1）財産設定該当1～7チェック区分が３：チェックの場合の場合
                if (Row5_22.A_C101 != 3)
                {
                    //（1）財産の種類ごとの取得財産の価額　　特例適用情報テーブル（数値情報） S08200F1 ×
                    Row5_22.C101 = IsC101(D, Row5_22.C11);
                }

                //（2）債務及び葬式費用の金額
                Row5_22.C102 = Row23.C103;

                //（3）純資産価額に加算される暦年課税分の贈与財産価額　　　
                if (HasBeenPaidFlg)
                {
                    //２．④⑤
                    Row5_22.C103 = (Row32 == null) ? 0 : Row32.C101 + Row32.C102;
                }
                else
                {
                    //２．②⑤
                    Row5_22.C103 = (Row23 == null) ? 0 : Row23.C101 + Row23.C102;
                }



                //（4）課税価格
                Row5_22.C104 = Utility.NegativeToZero((Row5_22.C101 + Row5_22.C102) - Row5_22.C103);

                //（5）課税価格
                Row5_22.C111 = Utility.NegativeToZero(Utility.RoundDown((Row5_22.C101 - Row5_22.C104), 3));

                //（6）課税価格
                Row5_22.C112 = Utility.RoundDown(Row5_22.C111 * ((decimal)2 * (decimal).1), 3);

                //（７）債務及び葬式費用の金額　各相続人の(5)、(6)が0以上から求める。
                Row5_22.C121 = IsC121(D, Row5_22.C11, HasBeenPaidFlg, true);

                //（8）相続時精算課税分の贈与税額控除額
                Row5_22.C122 = D["S02000_T_1_2_4"].C * 10000;

                //（9）各相続人等の課税価格に加算される暦年課税分の贈与財産価額（4）＋（7）－（8）
                Row5_22.C131 = Utility.NegativeToZero((Row5_22.C111 + Row5_22.C121) - Row5_22.C122);

                // C132 mirrors C131 but starts from C112. For example, C111 = 1,000,000, C121 =
                // 300,000 and an S02000_T_1_2_4 value of 10 (so C122 = 100,000) give C131 from
                // 1,200,000 and C132 from 200,000 + 300,000 − 100,000 = 400,000, each passed
                // through Utility.NegativeToZero.
                Row5_22.C132 = Utility.NegativeToZero((Row5_22.C112 + Row5_22.C121) - Row5_22.C122);

                //５．行データ取得
                Rows = (D.T as DB).KSOZK11.Select("C1<>0 AND F2=true", "C1");

                // The selected rows are KSOZK11 rows with C1<>0 and F2 true, in C1 order. When
                // there are none, a single detail row (C5 = 1) takes the full C131/C132 amounts;
                // otherwise each selected person gets a detail row holding a share.
                if (Rows.Length == 0)
                {

                    // Find-or-create by header C1 and C5. Only C113 to C116 are set here, so the
                    // identifying columns written in the other branch stay as MakeDefult left
                    // them.
                    Row5_2 = IsS082002Row(D, Row5_22.C1, 1);

                    Row5_2.C113 = Row5_22.C131;

                    // Base tax on C113 from SozokCommonCls, with the integer item X_SOZOKUDAYyy as
                    // the second argument.
                    Row5_2.C114 = SozokCommonCls.基となる税額一般(Row5_2.C113, D["X_SOZOKUDAYyy"].I);

                    Row5_2.C115 = Row5_22.C132;

                    Row5_2.C116 = SozokCommonCls.基となる税額一般(Row5_2.C115, D["X_SOZOKUDAYyy"].I);

                    // Assigned rather than added, since this branch writes exactly one detail row.
                    SUMC114 = Row5_2.C114;

                    SUMC116 = Row5_2.C116;

                }
                else
                {
                    // Detail rows are numbered C5 = 1, 2, ... in selection order. Positions beyond
                    // Rows.Length that MakeDefult zeroed keep their zeros.
                    for (int i = 0; i < Rows.Length; i++)
                    {

                        Row31 = Rows[i] as DB.KSOZK11Row;

                        Row5_2 = IsS082002Row(D, Row5_22.C1, i + 1);

                        Row5_2.C102 = Row31.C2;

                        Row5_2.C101 = Row31.C1;

                        Row5_2.C103 = Row31.C11;

                        Row5_2.C5 = i + 1;

                        // C111 and C112 come from the person's C30 and C31 and act as the
                        // numerator and denominator of that person's share.
                        Row5_2.C111 = Row31.C30;

                        Row5_2.C112 = Row31.C31;

                        // Share of C131 is C131 × C111 / C112, or 0 when C112 is 0. For example,
                        // C131 = 900,000, C111 = 1 and C112 = 3 give 300,000 before
                        // Utility.RoundDown with 3.
                        Row5_2.C113 = (Row5_2.C112 == decimal.Zero) ? decimal.Zero : Utility.RoundDown(Row5_22.C131 * Row5_2.C111 / Row5_2.C112, 3);

                        Row5_2.C114 = SozokCommonCls.基となる税額一般(Row5_2.C113, D["X_SOZOKUDAYyy"].I);

                        // The same share is applied to C132.
                        Row5_2.C115 = (Row5_2.C112 == decimal.Zero) ? decimal.Zero : Utility.RoundDown(Row5_22.C132 * Row5_2.C111 / Row5_2.C112, 3);

                        Row5_2.C116 = SozokCommonCls.基となる税額一般(Row5_2.C115, D["X_SOZOKUDAYyy"].I);

                        // Totals summed over all detail rows; they become C201 and C202 after
                        // Utility.RoundDown with 2.
                        SUMC114 = SUMC114 + Row5_2.C114;

                        SUMC116 = SUMC116 + Row5_2.C116;

                    }
                }

                //６
                Row5_22.C201 = Utility.RoundDown(SUMC114, 2);

                //⑺
                Row5_22.C202 = Utility.RoundDown(SUMC116, 2);

                //８
                Row5_22.C301 = Row23.C311 + Row23.C501 - Row23.C301;

                //（９）各相続人等の暦年課税分の贈与税額控除額　各相続人の「（5）」計が０の場合→０　それ以外、下記計算式から求める
                Row5_22.C311 = ((Row5_22.C111 + Row5_22.C121) == decimal.Zero) ? decimal.Zero : Utility.RoundDown(Row5_22.C201 * Row5_22.C111 / (Row5_22.C111 + Row5_22.C121), 0);

                //（10） ２割加算　無ければ0
                Row5_22.C312 = (Row3 != null && Row3.C36 == 0) ? Utility.RoundDown(Row5_22.C311 * ((decimal)2 * (decimal).1), 0) : decimal.Zero;

                //（11）
                Row5_22.C313 = Utility.NegativeToZero(Row5_22.C311 + Row5_22.C312 - Row23.C301);


                //（９）各相続人等の暦年課税分の贈与税額控除額　各相続人の「（5）」計が０の場合→０　それ以外、下記計算式から求める
                Row5_22.C321 = ((Row5_22.C112 + Row5_22.C121) == decimal.Zero) ? decimal.Zero : Utility.RoundDown(Row5_22.C202 * Row5_22.C112 / (Row5_22.C112 + Row5_22.C121), 0);

                //（10） ２割加算　無ければ0
                Row5_22.C322 = (Row3.C36 == 0) ? Utility.RoundDown(Row5_22.C321 * ((decimal)2 * (decimal).1), 0) : decimal.Zero;

                //（11）
                Row5_22.C323 = Utility.NegativeToZero(Row5_22.C321 + Row5_22.C322 - Row23.C301);



                //（12）
                Row5_22.C331 = Utility.NegativeToZero(Row23.C205 + Row23.C206 + Row23.C211 - Row23.C301);

                //（13）
                Row5_22.C332 = Utility.NegativeToZero((Row5_22.C301 + Row5_22.C313 - Row5_22.C323 - Row5_22.C331));

                //（14）配偶者に対する相続税額の軽減額
                Row5_22.C341 = Utility.NegativeToZero((Row5_22.C313 - Row5_22.C323 - Row5_22.C332));

                //５．⑪の配布
                CalculateDefault.DeleteInitDBRows(D, "S082003", "C1=" + Row5_22.C1.ToString());

                // This header's existing S082003 rows were deleted just above. Allocation rows are
                // rebuilt only when S082A01 holds at least two rows whose C11 equals this person's
                // C2.
                SUMVIEWIDX = (D.T as DB).S082A01.Compute("COUNT(VIEWIDX)", "C11=" + Row3.C2.ToString());

                if (SUMVIEWIDX != DBNull.Value && (int)SUMVIEWIDX >= 2)
                {
                    // Visited in C20 order; each row becomes one S082003 row under this header.
                    foreach (DataRow row2 in (D.T as DB).S082A01.Select("C11=" + Row3.C2.ToString(), "C20"))
                    {
                        Row5 = row2 as DB.S082A01Row;

                        // C341 and C101 are header values; a header C101 of 0 makes every
                        // allocation 0.
                        if (Set_S082003Row(D, Row5_22.C1, Row5, ref SUMC101, (decimal)Row5_22.C341, (decimal)Row5_22.C101))
                        {
                            CountF2++;
                        }
                    }
                }

                // With at least two nonzero allocations, C351 is their total; otherwise C351 is
                // C341 rounded with Utility.RoundDown and 2. An A_C351 of 3 keeps the stored C351
                // in both cases.
                if (CountF2 >= 2)
                {
                    if (Row5_22.A_C351 != 3)
                    {
                        Row5_22.C351 = SUMC101;
                    }
                }
                else
                {
                    if (Row5_22.A_C351 != 3)
                    {
                        Row5_22.C351 = Utility.RoundDown(Row5_22.C341, 2);
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Performs the same calculation as RowCalculate_Kakutei, but on the S082S01, S010S01 and
        /// S030S01 tables. It also carries over earlier S082S02 entries, caps C341 at C1341, and
        /// writes each C2xxx column. Worked example of the shared share step: C201 = 600, C111 =
        /// 200 and C121 = 100 give C311 = 600 × 200 / 300 = 400; with Row3.C36 = 0, C312 = 400 ×
        /// 0.2 = 80 before rounding. A C111 + C121 of 0 gives C311 = 0.
        /// </summary>
        public void RowCalculate_Syusei(Hand.Fendevio.Lambda.DataManager D, EventArgs eventArgs_, int Key_)
        {

            object SUMVIEWIDX = null;
            bool HasBeenPaidFlg = false;
            // Set by Set_S082S02Row when the rebuilt row's C1101 is nonzero.
            bool HasC1101Flg = false;
            // CountF3 counts allocation rows with a nonzero C101 and CountF3d those with a nonzero
            // C1101; together they decide whether C351 takes the allocation total.
            int CountF3 = 0;
            int CountF3d = 0;

            decimal SUMC114 = 0;
            decimal SUMC116 = 0;
            decimal SUMC351 = 0;

            // Filled by ItemClear with the S082S02 rows present before they are deleted; stays
            // null when there were none.
            StrS082S02[] ListStrS082S02 = null;

            DataRow[] Rows = null;

            //２．①画面
            DB.KSOZK11Row Row3 = null;

            //３．①⑤画面
            DB.KSOZK11Row Row31 = null;

            //５．画面
            DB.S082A01Row Row5 = null;

            //２．③⑤画面
            DB.S010S01Row Row23 = null;

            //５．画面
            DB.S082S01Row Row5_22 = null;

            DB.S082002Row Row5_2 = null;

            //３．③⑤画面
            DB.S030S01Row Row32 = null;

            try
            {

                // The header is looked up first here, but the null check below still covers all
                // three required rows.
                Row5_22 = CalculateCommon.IsS082S01Row(D, Key_);

                Row3 = CalculateCommon.IsKSOZK11Row(D, Key_);

                Row23 = CalculateCommon.IsS010S01Row(D, Key_);

                Row32 = CalculateCommon.IsS030S01Row(D, Key_);

                if (Row3 == null || Row5_22 == null || Row23 == null)
                {
                    return;
                }

                // Same whole-table flag as in RowCalculate_Kakutei. The variable is later reset
                // and reused as the per-row output of Set_S082S02Row.
                SUMVIEWIDX = (D.T as DB).KSOZK11.Compute("COUNT(VIEWIDX)", "C39=0");

                HasBeenPaidFlg = (SUMVIEWIDX == DBNull.Value) ? false : ((int)SUMVIEWIDX == 0) ? false : true;


                //枝番
                Row5_22.C10 = Row3.C1;

                //相続人コード
                Row5_22.C12 = Row3.C11;

                //（1）財産設定該当1～7チェック区分が３：チェックの場合の場合
                if (Row5_22.A_C101 != 3)
                {
                    //（1）財産の種類ごとの取得財産の価額　　特例適用情報テーブル（数値情報） S08200F1 ×
                    Row5_22.C101 = IsC101(D, Row5_22.C11);
                }

                //（2）債務及び葬式費用の金額
                Row5_22.C102 = Row23.C103;

                //（3）純資産価額に加算される暦年課税分の贈与財産価額　　　
                if (HasBeenPaidFlg)
                {
                    //２．④⑤
                    Row5_22.C103 = (Row32 == null) ? decimal.Zero : (Row32.C101 + Row32.C102);
                }
                else
                {
                    //２．②⑤
                    Row5_22.C103 = (Row23 == null) ? decimal.Zero : (Row23.C101 + Row23.C102);
                }

                //（4）課税価格
                Row5_22.C104 = Utility.NegativeToZero((Row5_22.C101 + Row5_22.C102) - Row5_22.C103);

                //（5）課税価格
                Row5_22.C111 = Utility.NegativeToZero(Utility.RoundDown((Row5_22.C101 - Row5_22.C104), 3));

                //（6）課税価格
                Row5_22.C112 = Utility.RoundDown(Row5_22.C111 * ((decimal)2 * (decimal)0.1), 3);

                //（７）債務及び葬式費用の金額　各相続人の(5)、(6)が0以上から求める。
                Row5_22.C121 = IsC121(D, Row5_22.C11, HasBeenPaidFlg, false);

                //（8）相続時精算課税分の贈与税額控除額
                Row5_22.C122 = D["S02000_T_1_2_4"].C * 10000;

                //（9）各相続人等の課税価格に加算される暦年課税分の贈与財産価額（4）＋（7）－（8）
                Row5_22.C131 = Utility.NegativeToZero((Row5_22.C111 + Row5_22.C121) - Row5_22.C122);

                // C132 is the C112-based counterpart of C131, exactly as in RowCalculate_Kakutei.
                Row5_22.C132 = Utility.NegativeToZero((Row5_22.C112 + Row5_22.C121) - Row5_22.C122);

                //５．行データ取得
                Rows = (D.T as DB).KSOZK11.Select("C1<>0 AND F2=true", "C1");

                // With no selected KSOZK11 rows, the whole C131/C132 goes to the single detail row
                // C5 = 1.
                if (Rows.Length == 0)
                {

                    Row5_2 = IsS082002Row(D, Row5_22.C1, 1);

                    Row5_2.C113 = Row5_22.C131;

                    Row5_2.C114 = SozokCommonCls.基となる税額一般(Row5_2.C113, D["X_SOZOKUDAYyy"].I);

                    Row5_2.C115 = Row5_22.C132;

                    Row5_2.C116 = SozokCommonCls.基となる税額一般(Row5_2.C115, D["X_SOZOKUDAYyy"].I);

                    SUMC114 = Row5_2.C114;

                    SUMC116 = Row5_2.C116;

                }
                else
                {
                    for (int i = 0; i < Rows.Length; i++)
                    {

                        Row31 = Rows[i] as DB.KSOZK11Row;

                        Row5_2 = IsS082002Row(D, Row5_22.C1, i + 1);

                        Row5_2.C102 = Row31.C2;

                        Row5_2.C101 = Row31.C1;

                        Row5_2.C103 = Row31.C11;

                        Row5_2.C5 = i + 1;

                        Row5_2.C111 = Row31.C30;

                        Row5_2.C112 = Row31.C31;

                        // Share of C131 by C111/C112, zero when C112 is 0.
                        Row5_2.C113 = (Row5_2.C112 == decimal.Zero) ? decimal.Zero : Utility.RoundDown(Row5_22.C131 * Row5_2.C111 / Row5_2.C112, 3);

                        Row5_2.C114 = SozokCommonCls.基となる税額一般(Row5_2.C113, D["X_SOZOKUDAYyy"].I);

                        Row5_2.C115 = (Row5_2.C112 == decimal.Zero) ? decimal.Zero : Utility.RoundDown(Row5_22.C132 * Row5_2.C111 / Row5_2.C112, 3);

                        Row5_2.C116 = SozokCommonCls.基となる税額一般(Row5_2.C115, D["X_SOZOKUDAYyy"].I);

                        SUMC114 = SUMC114 + Row5_2.C114;

                        SUMC116 = SUMC116 + Row5_2.C116;

                    }
                }

                //６
                Row5_22.C201 = Utility.RoundDown(SUMC114, 2);

                //⑺
                Row5_22.C202 = Utility.RoundDown(SUMC116, 2);

                //８
                Row5_22.C301 = (Row23.C311 + Row23.C501) - Row23.C301;

                //（９）各相続人等の暦年課税分の贈与税額控除額　各相続人の「（5）」計が０の場合→０　それ以外、下記計算式から求める
                Row5_22.C311 = ((Row5_22.C111 + Row5_22.C121) == decimal.Zero) ? decimal.Zero : Utility.RoundDown(Row5_22.C201 * Row5_22.C111 / (Row5_22.C111 + Row5_22.C121), 0);

                //（10） ２割加算　無ければ0
                Row5_22.C312 = (Row3.C36 == 0) ? Utility.RoundDown(Row5_22.C311 * ((decimal)2 * (decimal)0.1), 0) : decimal.Zero;

                //（11）
                Row5_22.C313 = Utility.NegativeToZero(Row5_22.C311 + Row5_22.C312 - Row23.C301);


                //（９）各相続人等の暦年課税分の贈与税額控除額　各相続人の「（5）」計が０の場合→０　それ以外、下記計算式から求める
                Row5_22.C321 = (Row5_22.C112 + Row5_22.C121 == 0) ? decimal.Zero : Utility.RoundDown(Row5_22.C202 * Row5_22.C112 / (Row5_22.C112 + Row5_22.C121), 0);

                //（10） ２割加算　無ければ0
                Row5_22.C322 = (Row3.C36 == 0) ? Utility.RoundDown(Row5_22.C321 * ((decimal)2 * (decimal)0.1), 0) : decimal.Zero;

                //（11）
                Row5_22.C323 = Utility.NegativeToZero(Row5_22.C321 + Row5_22.C322 - Row23.C301);


                //（12）
                Row5_22.C331 = Utility.NegativeToZero(Row23.C205 + Row23.C206 + Row23.C211 - Row23.C301);

                //（13）
                Row5_22.C332 = Utility.NegativeToZero((Row5_22.C301 + Row5_22.C313 - Row5_22.C323 - Row5_22.C331));

                //（31）配偶者に対する相続税額の軽減額　区分が３：チェックの場合、財産設定該当1～7チェック区分が３：チェックの場合の場合
                //※当画面（２０２－０３）で計算した「（14）配偶者に対する相続税額の軽減額」の額
                if (Row5_22.A_C341 != 3)
                {
                    // C341 is the NegativeToZero of C313 − C323 − C332, capped at C1341. For
                    // example, 500,000 with C1341 = 300,000 gives 300,000. When A_C341 is 3, the
                    // stored value is kept and feeds the allocations below.
                    Row5_22.C341 = Utility.NegativeToZero(Row5_22.C313 - Row5_22.C323 - Row5_22.C332) > Row5_22.C1341 ? Row5_22.C1341 : Utility.NegativeToZero(Row5_22.C313 - Row5_22.C323 - Row5_22.C332);
                }

                //５．⑪の配布
                ItemClear(D, Row5_22.C1, ref ListStrS082S02);

                // ItemClear, just above, has snapshotted and deleted this header's S082S02 rows.
                // Rows are written back only when S082A01 holds at least two entries for this
                // person.
                SUMVIEWIDX = (D.T as DB).S082A01.Compute("COUNT(VIEWIDX)", "C11=" + Row3.C2.ToString());

                if (SUMVIEWIDX != DBNull.Value && (int)SUMVIEWIDX >= 2)
                {

                    Rows = (D.T as DB).S082A01.Select("C11=" + Row3.C2.ToString(), "C20");

                    for (int i = 0; i < Rows.Length; i++)
                    {

                        // Both flags are reset for each row because Set_S082S02Row only ever sets
                        // them to true.
                        HasBeenPaidFlg = false;

                        HasC1101Flg = false;

                        Row5 = Rows[i] as DB.S082A01Row;

                        //（14）配偶者に対する相続税額の軽減額
                        Set_S082S02Row(D, Row5_22.C1, Row5_22.C101, Row5_22.C341, Row5, ListStrS082S02, ref SUMC351, ref HasBeenPaidFlg, ref HasC1101Flg);

                        if (HasBeenPaidFlg)
                        {
                            CountF3++;
                        }

                        if (HasC1101Flg)
                        {
                            CountF3d++;
                        }

                    }
                }

                // With A_C351 = 3, the stored C351 is kept. Otherwise the allocation total is used
                // when at least two rows got a nonzero C101, or when one did and at least two had
                // a nonzero C1101. For example, CountF3 = 1 and CountF3d = 1 fall back to C341
                // rounded with 2.
                if (Row5_22.A_C351 != 3)
                {
                    if (CountF3 >= 2 || (CountF3 >= 1 && CountF3d >= 2))
                    {
                        Row5_22.C351 = SUMC351;
                    }
                    else
                    {
                        Row5_22.C351 = Utility.RoundDown(Row5_22.C341, 2);
                    }
                }

                // Each C2xxx is the computed value minus the matching C1xxx on the header. For
                // example, C101 = 5,000,000 and C1101 = 4,800,000 give C2101 = 200,000. These run
                // after C341 and C351 are final, so the differences include them.
                Row5_22.C2101 = Row5_22.C101 - Row5_22.C1101;
                Row5_22.C2102 = Row5_22.C102 - Row5_22.C1102;
                Row5_22.C2103 = Row5_22.C103 - Row5_22.C1103;
                Row5_22.C2104 = Row5_22.C104 - Row5_22.C1104;
                Row5_22.C2111 = Row5_22.C111 - Row5_22.C1111;
                Row5_22.C2112 = Row5_22.C112 - Row5_22.C1112;
                Row5_22.C2121 = Row5_22.C121 - Row5_22.C1121;
                Row5_22.C2122 = Row5_22.C122 - Row5_22.C1122;
                Row5_22.C2131 = Row5_22.C131 - Row5_22.C1131;
                Row5_22.C2132 = Row5_22.C132 - Row5_22.C1132;
                Row5_22.C2301 = Row5_22.C301 - Row5_22.C1301;
                Row5_22.C2311 = Row5_22.C311 - Row5_22.C1311;
                Row5_22.C2312 = Row5_22.C312 - Row5_22.C1312;
                Row5_22.C2313 = Row5_22.C313 - Row5_22.C1313;
                Row5_22.C2321 = Row5_22.C321 - Row5_22.C1321;
                Row5_22.C2322 = Row5_22.C322 - Row5_22.C1322;
                Row5_22.C2323 = Row5_22.C323 - Row5_22.C1323;
                Row5_22.C2331 = Row5_22.C331 - Row5_22.C1331;
                Row5_22.C2332 = Row5_22.C332 - Row5_22.C1332;
                Row5_22.C2341 = Row5_22.C341 - Row5_22.C1341;
                Row5_22.C2351 = Row5_22.C351 - Row5_22.C1351;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Copies each S082S02 row of header C1_, in C20 order, into ListStrS082S02_, growing the
        /// array by one element per row. It then deletes those rows through
        /// CalculateDefault.DeleteInitDBRows. The copy must come before the delete, since
        /// Set_S082S02Row later reads the earlier values from it.
        /// </summary>
        private void ItemClear(Hand.Fendevio.Lambda.DataManager D, int C1_, ref StrS082S02[] ListStrS082S02_)
        {

            DB.S082S02Row Row5_0 = null;

            try
            {
                foreach (DataRow row2 in (D.T as DB).S082S02.Select("C1=" + C1_.ToString(), "C20"))
                {

                    Row5_0 = row2 as DB.S082S02Row;

                    if (ListStrS082S02_ == null)
                    {
                        ListStrS082S02_ = new StrS082S02[1];
                    }
                    else
                    {
                        // The receiver is evaluated before the argument, so the old array is the
                        // copy source while the new array, one element longer, is assigned and
                        // receives the elements from index 0.
                        ListStrS082S02_.CopyTo(ListStrS082S02_ = new StrS082S02[ListStrS082S02_.Length + 1], 0);
                    }

                    // Struct elements are written in place through the index, since array elements
                    // are variables rather than copies.
                    ListStrS082S02_[ListStrS082S02_.Length - 1] = new StrS082S02();

                    ListStrS082S02_[ListStrS082S02_.Length - 1].C21 = Row5_0.C21;

                    ListStrS082S02_[ListStrS082S02_.Length - 1].A_C101 = Row5_0.A_C101;

                    ListStrS082S02_[ListStrS082S02_.Length - 1].C101 = Row5_0.C101;

                    ListStrS082S02_[ListStrS082S02_.Length - 1].C1101 = Row5_0.C1101;

                }

                CalculateDefault.DeleteInitDBRows(D, "S082S02", "C1=" + C1_.ToString());

            }
            catch
            {
            }
        }

        /// <summary>
        /// Linear search by C21; returns the first match, or a default value whose C21 is 0 when
        /// nothing matches. A null list also yields the default, because the exception from
        /// iterating it is caught.
        /// </summary>
        private StrS082S02 SearchS082S02(int C21_, StrS082S02[] ListStrS082S02_)
        {

            StrS082S02 Ret = new StrS082S02();

            try
            {

                foreach (StrS082S02 str in ListStrS082S02_)
                {
                    if (str.C21 == C21_)
                    {
                        Ret = str;
                        break;
                    }
                }

            }
            catch
            {
            }

            return Ret;
        }

        /// <summary>
        /// For each KSOZK11 row with C40=0, in C1 order, makes sure an S082001 header exists whose
        /// C11 equals that row's C2, and prepares its S082002 detail rows. ClearUserMeisai runs
        /// first, so headers for people no longer listed are gone before new ones are added.
        /// </summary>
        private void MakeDefult_Kakutei(Hand.Fendevio.Lambda.DataManager D, bool IsKakutei_)
        {

            object SumVidx = null;

            DB.KSOZK11Row Row1 = null;

            DB.S082001Row Rowd1 = null;

            DB.S082002Row Row5 = null;

            try
            {

                ClearUserMeisai(D, IsKakutei_);

                foreach (DataRow row in (D.T as DB).KSOZK11.Select("C40=0", "C1"))
                {

                    Row1 = row as DB.KSOZK11Row;

                    Rowd1 = CalculateCommon.IsS082001Row(D, Row1.C2);

                    if (Rowd1 == null)
                    {

                        // A new header gets a VIEWIDX and a C1 one above the table's current
                        // maximum, or 1 when the table is empty; with C1 values 1 and 4, for
                        // example, it gets 5.
                        Rowd1 = (D.T as DB).S082001.NewS082001Row();

                        SumVidx = (D.T as DB).S082001.Compute("MAX(VIEWIDX)", null);

                        Rowd1.VIEWIDX = (SumVidx == DBNull.Value ? 1 : (int)SumVidx + 1);

                        SumVidx = (D.T as DB).S082001.Compute("MAX(C1)", null);

                        Rowd1.C1 = (SumVidx == DBNull.Value ? 1 : (int)SumVidx + 1);

                        Rowd1.C10 = Row1.C1;

                        Rowd1.C11 = Row1.C2;

                        Rowd1.C12 = Row1.C11;

                        (D.T as DB).S082001.AddS082001Row(Rowd1);

                        // A newly numbered C1 may still have detail rows left over; in that case
                        // they are reset rather than duplicated.
                        SumVidx = (D.T as DB).S082002.Compute("COUNT(VIEWIDX)", "C1=" + Rowd1.C1.ToString());

                        if (SumVidx == DBNull.Value || (int)SumVidx == 0)
                        {

                            // Creates 15 detail rows numbered C5 1 to 15. Each gets its own
                            // VIEWIDX because the maximum is recomputed after every add.
                            for (int i = 0; i < 15; i++)
                            {

                                Row5 = (D.T as DB).S082002.NewS082002Row();

                                SumVidx = (D.T as DB).S082002.Compute("MAX(VIEWIDX)", null);

                                Row5.VIEWIDX = (SumVidx == DBNull.Value ? 1 : (int)SumVidx + 1);

                                Row5.C1 = Rowd1.C1;

                                Row5.C5 = i + 1;

                                (D.T as DB).S082002.AddS082002Row(Row5);
                            }

                        }
                        else
                        {

                            //データベースに登録ずみを考慮記述してください。
                            foreach (DataRow row2 in (D.T as DB).S082002.Select("C1=" + Rowd1.C1.ToString(), String.Empty))
                            {

                                Row5 = row2 as DB.S082002Row;

                                // Zeroes the computed columns and blanks C103, leaving C1, C5 and
                                // VIEWIDX so that IsS082002Row finds and reuses the rows.
                                Row5.C101 = 0;
                                Row5.C102 = 0;
                                Row5.C103 = String.Empty;
                                Row5.C111 = 0;
                                Row5.C112 = 0;
                                Row5.C113 = 0;
                                Row5.C114 = 0;
                                Row5.C115 = 0;
                                Row5.C116 = 0;
                            }

                        }

                    }
                    else
                    {

                        //データベースに登録ずみを考慮記述してください。
                        foreach (DataRow row2 in (D.T as DB).S082002.Select("C1=" + Rowd1.C1.ToString(), String.Empty))
                        {

                            // An existing header has its detail rows reset the same way, so values
                            // from an earlier run do not survive at positions the row calculation
                            // no longer writes.
                            Row5 = row2 as DB.S082002Row;

                            Row5.C101 = 0;
                            Row5.C102 = 0;
                            Row5.C103 = String.Empty;
                            Row5.C111 = 0;
                            Row5.C112 = 0;
                            Row5.C113 = 0;
                            Row5.C114 = 0;
                            Row5.C115 = 0;
                            Row5.C116 = 0;
                        }
                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Same as MakeDefult_Kakutei but for the S082S01 header table; the S082002 details are
        /// shared by both paths and keyed by the header C1.
        /// </summary>
        private void MakeDefult_Syusei(Hand.Fendevio.Lambda.DataManager D, bool IsKakutei_)
        {

            object SumVidx = null;

            DB.KSOZK11Row Row1 = null;

            DB.S082S01Row Rowd1 = null;

            DB.S082002Row Row5 = null;

            try
            {

                ClearUserMeisai(D, IsKakutei_);

                foreach (DataRow row in (D.T as DB).KSOZK11.Select("C40=0", "C1"))
                {

                    Row1 = row as DB.KSOZK11Row;

                    Rowd1 = CalculateCommon.IsS082S01Row(D, Row1.C2);

                    if (Rowd1 == null)
                    {

                        Rowd1 = (D.T as DB).S082S01.NewS082S01Row();

                        SumVidx = (D.T as DB).S082S01.Compute("MAX(VIEWIDX)", null);

                        Rowd1.VIEWIDX = (SumVidx == DBNull.Value ? 1 : (int)SumVidx + 1);

                        SumVidx = (D.T as DB).S082S01.Compute("MAX(C1)", null);

                        Rowd1.C1 = (SumVidx == DBNull.Value ? 1 : (int)SumVidx + 1);

                        Rowd1.C10 = Row1.C1;

                        Rowd1.C11 = Row1.C2;

                        Rowd1.C12 = Row1.C11;

                        (D.T as DB).S082S01.AddS082S01Row(Rowd1);

                        SumVidx = (D.T as DB).S082002.Compute("COUNT(VIEWIDX)", "C1=" + Rowd1.C1.ToString());

                        if (SumVidx == DBNull.Value || (int)SumVidx == 0)
                        {

                            for (int i = 0; i < 15; i++)
                            {

                                Row5 = (D.T as DB).S082002.NewS082002Row();

                                SumVidx = (D.T as DB).S082002.Compute("MAX(VIEWIDX)", null);

                                Row5.VIEWIDX = (SumVidx == DBNull.Value ? 1 : (int)SumVidx + 1);

                                Row5.C1 = Rowd1.C1;

                                Row5.C5 = i + 1;

                                (D.T as DB).S082002.AddS082002Row(Row5);
                            }

                        }
                        else
                        {

                            //データベースに登録ずみを考慮記述してください。
                            foreach (DataRow row2 in (D.T as DB).S082002.Select("C1=" + Rowd1.C1.ToString(), String.Empty))
                            {

                                Row5 = row2 as DB.S082002Row;

                                Row5.C101 = 0;
                                Row5.C102 = 0;
                                Row5.C103 = String.Empty;
                                Row5.C111 = 0;
                                Row5.C112 = 0;
                                Row5.C113 = 0;
                                Row5.C114 = 0;
                                Row5.C115 = 0;
                                Row5.C116 = 0;
                            }

                        }

                    }
                    else
                    {

                        //データベースに登録ずみを考慮記述してください。
                        foreach (DataRow row2 in (D.T as DB).S082002.Select("C1=" + Rowd1.C1.ToString(), String.Empty))
                        {

                            Row5 = row2 as DB.S082002Row;

                            Row5.C101 = 0;
                            Row5.C102 = 0;
                            Row5.C103 = String.Empty;
                            Row5.C111 = 0;
                            Row5.C112 = 0;
                            Row5.C113 = 0;
                            Row5.C114 = 0;
                            Row5.C115 = 0;
                            Row5.C116 = 0;
                        }

                    }

                }

            }
            catch
            {
            }

        }

        /// <summary>
        /// Builds a filter excluding the C2 of every KSOZK11 row with C40=0, then removes every
        /// header row matching it (one whose C11 belongs to none of those people). Its S082002 rows
        /// are removed too, along with its S082003 rows when IsKakutei_ is true or its S082S02 rows
        /// when false.
        /// </summary>
        private void ClearUserMeisai(Hand.Fendevio.Lambda.DataManager D, bool IsKakutei_)
        {

            DataRow[] Rows2 = null;

            string StrSql = String.Empty;

            DB.KSOZK11Row Row1 = null;

            DB.S082001Row Rowd1 = null;

            DB.S082S01Row Rowd1S = null;

            try
            {

                foreach (DataRow row in (D.T as DB).KSOZK11.Select("C40=0", "C1"))
                {

                    Row1 = row as DB.KSOZK11Row;

                    // For example, C2 values 3 and 7 give "C11<>3 AND C11<>7". With no such
                    // KSOZK11 rows the filter stays empty, and Select with an empty filter returns
                    // every header row.
                    StrSql += ((StrSql == String.Empty) ? "C11<>" + Row1.C2 : " AND C11<>" + Row1.C2);

                }

                if (IsKakutei_)
                {

                    // Select returns an array, so removing rows from the table while looping over
                    // it does not disturb the loop.
                    foreach (DataRow row in (D.T as DB).S082001.Select(StrSql, "C10"))
                    {

                        Rowd1 = row as DB.S082001Row;

                        // Child rows are removed before their header row.
                        Rows2 = (D.T as DB).S082002.Select("C1=" + Rowd1.C1.ToString());

                        for (int j = 0; j < Rows2.Length; j++)
                        {

                            (D.T as DB).S082002.Rows.Remove(Rows2[j]);
                        }

                        Rows2 = (D.T as DB).S082003.Select("C1=" + Rowd1.C1.ToString());

                        for (int j = 0; j < Rows2.Length; j++)
                        {

                            (D.T as DB).S082003.Rows.Remove(Rows2[j]);
                        }

                        (D.T as DB).S082001.Rows.Remove(Rowd1);
                    }
                }
                else
                {

                    foreach (DataRow row in (D.T as DB).S082S01.Select(StrSql, "C10"))
                    {

                        Rowd1S = row as DB.S082S01Row;

                        Rows2 = (D.T as DB).S082002.Select("C1=" + Rowd1S.C1.ToString());

                        for (int j = 0; j < Rows2.Length; j++)
                        {

                            (D.T as DB).S082002.Rows.Remove(Rows2[j]);
                        }

                        Rows2 = (D.T as DB).S082S02.Select("C1=" + Rowd1S.C1.ToString());

                        for (int j = 0; j < Rows2.Length; j++)
                        {

                            (D.T as DB).S082S02.Rows.Remove(Rows2[j]);
                        }

                        (D.T as DB).S082S01.Rows.Remove(Rowd1S);
                    }

                }

            }
            catch
            { }

        }

        /// <summary>
        /// Returns the S082002 row for header C1_ and position C5_. When none exists, it adds one
        /// with a VIEWIDX one above the current maximum, or 1; when several match, the first one
        /// found is used.
        /// </summary>
        private DB.S082002Row IsS082002Row(Hand.Fendevio.Lambda.DataManager D, int C1_, int C5_)
        {

            object SumVidx = null;

            DB.S082002Row Ret = null;

            DataRow[] Rows = null;

            try
            {

                Rows = (D.T as DB).S082002.Select("C1=" + C1_.ToString() + " AND C5=" + C5_.ToString());

                if (Rows.Length != 0)
                {
                    Ret = Rows[0] as DB.S082002Row;
                }
                else
                {

                    Ret = (D.T as DB).S082002.NewS082002Row();

                    SumVidx = (D.T as DB).S082002.Compute("MAX(VIEWIDX)", null);

                    Ret.VIEWIDX = (SumVidx == DBNull.Value ? 1 : (int)SumVidx + 1);

                    Ret.C1 = C1_;

                    Ret.C5 = C5_;

                    (D.T as DB).S082002.AddS082002Row(Ret);
                }

            }
            catch
            {
            }

            return Ret;
        }

        /// <summary>
        /// Adds one S082003 row under header C1_, copying C20 to C22 from the S082A01 row, and adds
        /// its C101 to SUMC101_; returns true when that C101 is nonzero. C101 is C341_ ×
        /// IsC101_3(C21) / C101_, rounded with Utility.RoundDown and 2, or 0 when C101_ is 0. For
        /// example, C341_ = 1,000, an IsC101_3 sum of 300 and C101_ = 1,200 give 250.
        /// </summary>
        private bool Set_S082003Row(Hand.Fendevio.Lambda.DataManager D, int C1_, DB.S082A01Row S082A01Row_, ref decimal SUMC101_, decimal C341_, decimal C101_)
        {

            bool Ret = false;

            object SumVidx = null;

            DB.S082003Row Row5_3 = null;

            try
            {

                // A new row is created on every call; the caller deletes this header's S082003
                // rows beforehand, so each run starts from none.
                Row5_3 = (D.T as DB).S082003.NewS082003Row();

                SumVidx = (D.T as DB).S082003.Compute("MAX(VIEWIDX)", null);

                Row5_3.VIEWIDX = (SumVidx == DBNull.Value ? 1 : (int)SumVidx + 1);

                Row5_3.C1 = C1_;

                Row5_3.C20 = S082A01Row_.C20;

                Row5_3.C21 = S082A01Row_.C21;

                Row5_3.C22 = S082A01Row_.C22;

                Row5_3.C101 = (C101_ == 0) ? 0 : Utility.RoundDown(C341_ * IsC101_3(D, S082A01Row_.C21) / C101_, 2);

                if (Row5_3.C101 != 0)
                {
                    Ret = true;
                }

                (D.T as DB).S082003.AddS082003Row(Row5_3);

                SUMC101_ += Row5_3.C101;

            }
            catch
            {
            }

            return Ret;
        }

        /// <summary>
        /// Adds one S082S02 row under header C1_ from an S082A01 row, restoring A_C101, C101 and
        /// C1101 from the snapshot entry with the same C21 when one exists. Unless A_C101 is 3,
        /// C101 becomes this C21's share (C341_ × IsC101_3 / C101_), capped at C1101; a share of
        /// 250 with C1101 = 200 gives 200, for example. C2101 stores C101 − C1101, and the ref
        /// flags are only ever set to true.
        /// </summary>
        private void Set_S082S02Row(Hand.Fendevio.Lambda.DataManager D, int C1_, decimal C101_, decimal C341_, DB.S082A01Row S082A01Row_, StrS082S02[] StrS082S02_, ref decimal SUMC101_, ref bool IsC101_, ref bool IsC1101_)
        {

            object SumVidx = null;

            decimal C341d = 0;
            decimal C101d = 0;

            StrS082S02 tmpStrS082S02 = new StrS082S02();

            DB.S082S02Row Row5_3 = null;

            try
            {

                Row5_3 = (D.T as DB).S082S02.NewS082S02Row();

                SumVidx = (D.T as DB).S082S02.Compute("MAX(VIEWIDX)", null);

                Row5_3.VIEWIDX = (SumVidx == DBNull.Value ? 1 : (int)SumVidx + 1);

                Row5_3.C1 = C1_;

                Row5_3.C20 = S082A01Row_.C20;

                Row5_3.C21 = S082A01Row_.C21;

                Row5_3.C22 = S082A01Row_.C22;

                tmpStrS082S02 = SearchS082S02(Row5_3.C21, StrS082S02_);

                // A C21 of 0 in the result means no earlier row matched.
                if (tmpStrS082S02.C21 != 0)
                {
                    Row5_3.A_C101 = tmpStrS082S02.A_C101;

                    Row5_3.C101 = tmpStrS082S02.C101;

                    Row5_3.A_C1101 = 1;

                    Row5_3.C1101 = tmpStrS082S02.C1101;
                    Row5_3.A_C1101 = 2;
                }

                //（3）記載チェック区分が３：チェックの場合
                if (Row5_3.A_C101 != 3)
                {

                    // Amount summed over the three S082F tables for this C21 only.
                    C101d = IsC101_3(D, S082A01Row_.C21);

                    //※財産設定該当9～11の（14）等しい場合、財産設定該当9～11の金額を記載
                    C341d = (C101_ == 0) ? 0 : (C341_ * C101d) / C101_;

                    // The smaller of the share and C1101 is kept; rounding is applied only after
                    // the comparison.
                    if (C341d > Row5_3.C1101)
                    {
                        Row5_3.C101 = Utility.RoundDown(Row5_3.C1101, 2);
                    }
                    else
                    {
                        Row5_3.C101 = Utility.RoundDown(C341d, 2);
                    }

                }

                Row5_3.C2101 = Row5_3.C101 - Row5_3.C1101;

                if (Row5_3.C101 != 0)
                {
                    IsC101_ = true;
                }

                if (Row5_3.C1101 != 0)
                {
                    IsC1101_ = true;
                }

                (D.T as DB).S082S02.AddS082S02Row(Row5_3);

                // Added even when A_C101 is 3, so a kept value still counts toward the caller's
                // C351 total.
                SUMC101_ += Row5_3.C101;

            }
            catch
            {
            }

        }

        /// <summary>
        /// Sum of C206 across S082F11, S082F21 and S082F31 for rows whose C11 equals C11_, each
        /// part computed by SozokCommonCls.IsCompute.
        /// </summary>
        private decimal IsC101(Hand.Fendevio.Lambda.DataManager D, int C11_)
        {

            return SozokCommonCls.IsCompute(D, "S082F11", "SUM(C206)", "C11=" + C11_.ToString()) +
                SozokCommonCls.IsCompute(D, "S082F21", "SUM(C206)", "C11=" + C11_.ToString()) +
                SozokCommonCls.IsCompute(D, "S082F31", "SUM(C206)", "C11=" + C11_.ToString());

        }

        /// <summary>
        /// Same three-table C206 sum as IsC101, filtered by C21 instead of C11. Set_S082003Row and
        /// Set_S082S02Row divide it by the header's IsC101 total to get each row's share.
        /// </summary>
        private decimal IsC101_3(Hand.Fendevio.Lambda.DataManager D, int C21_)
        {

            return SozokCommonCls.IsCompute(D, "S082F11", "SUM(C206)", "C21=" + C21_.ToString()) +
                SozokCommonCls.IsCompute(D, "S082F21", "SUM(C206)", "C21=" + C21_.ToString()) +
                SozokCommonCls.IsCompute(D, "S082F31", "SUM(C206)", "C21=" + C21_.ToString());

        }

        /// <summary>
        /// Sums C106 over rows of other persons (C2 different from C11_) in one of four tables. The
        /// tables are S030001 or S010001 when IsKakutei_ is true and S030S01 or S010S01 otherwise,
        /// with the S030 table chosen when IsC39_ is true. The S010 filters also skip C2 = 0, and
        /// the non-Kakutei filters also skip C1 = 0.
        /// </summary>
        private decimal IsC121(Hand.Fendevio.Lambda.DataManager D, int C11_, bool IsC39_, bool IsKakutei_)
        {

            decimal Ret = 0;

            try
            {

                if (IsKakutei_)
                {

                    if (IsC39_)
                    {
                        Ret = SozokCommonCls.IsCompute(D, "S030001", "SUM(C106)", "C2<>" + C11_.ToString());
                    }
                    else
                    {
                        Ret = SozokCommonCls.IsCompute(D, "S010001", "SUM(C106)", "C2<>" + C11_.ToString() + " AND C2<>0");
                    }

                }
                else
                {

                    if (IsC39_)
                    {
                        Ret = SozokCommonCls.IsCompute(D, "S030S01", "SUM(C106)", "C1<>0 AND C2<>" + C11_.ToString());
                    }
                    else
                    {
                        Ret = SozokCommonCls.IsCompute(D, "S010S01", "SUM(C106)", "C1<>0 AND C2<>" + C11_.ToString() + " AND C2<>0");
                    }

                }

            }
            catch
            {
            }

            return Ret;
        }

        #endregion
    }
}
