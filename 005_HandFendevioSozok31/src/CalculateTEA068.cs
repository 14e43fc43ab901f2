/*
 * Decides for a set of attachment fields whether each document is present ("有") or not ("無"), and
 * writes the names of the attached tax-agent documents into the first two rows of TEA0681.
 * Calculate pads TEA0681 to five rows through MakeDefault and stores three flags in TEA068_T_0_0_1
 * to _3 from KSOZK11. It then sets each TEA068_T_1_1_ field that is not in Input state from row
 * counts in other tables, other form fields or the helper methods. The row text comes last because
 * it reads the three flags back from D through IsBoolCountHantei.
 */
using Hand.Fendevio.Lambda;
using System;

namespace Hand.Fendevio.Sozok31
{
    public class CalculateTEA068 : ICalculate
    {
        #region ICalculate メンバ

        /// <summary>
        /// 計算クラスの呼出し元を判別するために使用します。
        /// </summary>
        public string FormName
        {
            get { return "TEA068"; }
        }

        /// <summary>
        /// 添付書類の有無の判定を行います。
        /// </summary>
        /// <param name="D"></param>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            object buff = null;
            try
            {
                // 初期処理
                MakeDefault(D);
                // 集計明細書の枚数作成
                {
                    // A flag is true when at least one KSOZK11 row has C91 "利用する" and the matching
                    // column (C44, C45 or C46) "作成する". A zero count or DBNull gives false.
                    buff = (D.T as DB).KSOZK11.Compute("COUNT(VIEWIDX)", "C91='利用する' AND C44='作成する'");
                    D["TEA068_T_0_0_1"].B = (buff is System.DBNull ? 0 : (int)buff > 0 ? 1 : 0) == 1;
                    buff = (D.T as DB).KSOZK11.Compute("COUNT(VIEWIDX)", "C91='利用する' AND C45='作成する'");
                    D["TEA068_T_0_0_2"].B = (buff is System.DBNull ? 0 : (int)buff > 0 ? 1 : 0) == 1;
                    buff = (D.T as DB).KSOZK11.Compute("COUNT(VIEWIDX)", "C91='利用する' AND C46='作成する'");
                    D["TEA068_T_0_0_3"].B = (buff is System.DBNull ? 0 : (int)buff > 0 ? 1 : 0) == 1;
                }
                // 1の各表
                {
                    // A field in Input state keeps what was entered; every other field is
                    // overwritten, some always with "有", the rest from a count, another field or a
                    // helper.
                    if (D["TEA068_T_1_1_1"].A != FieldAttribute.Input) D["TEA068_T_1_1_1"].S = "有";
                    // Nonzero S01000_T_1_7_2 means "有".
                    if (D["TEA068_T_1_1_2"].A != FieldAttribute.Input) D["TEA068_T_1_1_2"].S = D["S01000_T_1_7_2"].C != 0 ? "有" : "無";
                    if (D["TEA068_T_1_1_3"].A != FieldAttribute.Input) D["TEA068_T_1_1_3"].S = "有";
                    // Count-based fields show "有" only when the filtered COUNT is above zero;
                    // DBNull counts as "無".
                    if (D["TEA068_T_1_1_4"].A != FieldAttribute.Input) { buff = (D.T as DB).KSOZK11.Compute("COUNT(VIEWIDX)", "C36=0 AND C1<>0"); D["TEA068_T_1_1_4"].S = buff is System.DBNull ? "無" : ((int)buff > 0 ? "有" : "無"); }
                    if (D["TEA068_T_1_1_23"].A != FieldAttribute.Input) D["TEA068_T_1_1_23"].S = TEA068_T_1_1_23(D);
                    if (D["TEA068_T_1_1_5"].A != FieldAttribute.Input) { buff = (D.T as DB).S040002.Compute("COUNT(VIEWIDX)", "C10>=1"); D["TEA068_T_1_1_5"].S = buff is System.DBNull ? "無" : ((int)buff > 0 ? "有" : "無"); }
                    if (D["TEA068_T_1_1_6"].A != FieldAttribute.Input) { buff = (D.T as DB).KSOZK11.Compute("COUNT(VIEWIDX)", "C27=0 AND C1<>0"); D["TEA068_T_1_1_6"].S = buff is System.DBNull ? "無" : ((int)buff > 0 ? "有" : "無"); }
                    if (D["TEA068_T_1_1_7"].A != FieldAttribute.Input) D["TEA068_T_1_1_7"].S = TEA068_T_1_1_7(D);
                    // Either of two S07000 amounts being nonzero is enough.
                    if (D["TEA068_T_1_1_8"].A != FieldAttribute.Input) D["TEA068_T_1_1_8"].S = D["S07000_T_3_1_5"].C != 0 || D["S07000_T_103_1_5"].C != 0 ? "有": "無";
                    if (D["TEA068_T_1_1_9"].A != FieldAttribute.Input) D["TEA068_T_1_1_9"].S = TEA068_T_1_1_9(D);
                    if (D["TEA068_T_1_1_10"].A != FieldAttribute.Input) { buff = (D.T as DB).S090001.Compute("COUNT(VIEWIDX)", "C17<>0"); D["TEA068_T_1_1_10"].S = buff is System.DBNull ? "無" : ((int)buff > 0 ? "有" : "無"); }
                    if (D["TEA068_T_1_1_11"].A != FieldAttribute.Input) { buff = (D.T as DB).S100001.Compute("COUNT(VIEWIDX)", "C19<>0"); D["TEA068_T_1_1_11"].S = buff is System.DBNull ? "無" : ((int)buff > 0 ? "有" : "無"); }
                    if (D["TEA068_T_1_1_12"].A != FieldAttribute.Input) D["TEA068_T_1_1_12"].S = "有";
                    if (D["TEA068_T_1_1_13"].A != FieldAttribute.Input) D["TEA068_T_1_1_13"].S = D["S11200_T_1_1_1"].C > 0 ? "有" : "無";
                    // Only SZAIRI1 rows with C201 1 and a nonzero C219 count.
                    if (D["TEA068_T_1_1_14"].A != FieldAttribute.Input) { buff = (D.T as DB).SZAIRI1.Compute("COUNT(VIEWIDX)", "C201=1 AND C219<>0"); D["TEA068_T_1_1_14"].S = buff is System.DBNull ? "無" : ((int)buff > 0 ? "有" : "無"); }
                    if (D["TEA068_T_1_1_15"].A != FieldAttribute.Input) { buff = (D.T as DB).SZAIRI1.Compute("COUNT(VIEWIDX)", "C231=1"); D["TEA068_T_1_1_15"].S = buff is System.DBNull ? "無" : ((int)buff > 0 ? "有" : "無"); }
                    if (D["TEA068_T_1_1_16"].A != FieldAttribute.Input) D["TEA068_T_1_1_16"].S = D["S13000_T_4_3_1"].C != 0 ? "有" : "無";
                    if (D["TEA068_T_1_1_17"].A != FieldAttribute.Input) D["TEA068_T_1_1_17"].S = TEA068_T_1_1_17(D);
                    if (D["TEA068_T_1_1_18"].A != FieldAttribute.Input) D["TEA068_T_1_1_18"].S = "有";
                }
                // 1別表
                foreach (DB.TEA0681Row r in (D.T as DB).TEA0681.Select(string.Empty, "VIEWIDX"))
                {
                    // Rows are visited in VIEWIDX order; only VIEWIDX 1 and 2 get text, and any
                    // later row has all three attributes set to 2.
                    r.BeginEdit();
                    if (r.VIEWIDX == 1)
                    {
                        // A cell with attribute 3 keeps its value; a recomputed one is marked 4.
                        // C12 names the first set flag in order 1, 2, 3, so flags 2 and 3 give the
                        // 第1項 text.
                        if (r.A_C11 != 3) { r.A_C11 = 4; r.C11 = IsBoolCountHantei(D, 1) ? "添付書面" : string.Empty; }
                        if (r.A_C12 != 3)
                        {
                            r.A_C12 = 4; 
                            if (D["TEA068_T_0_0_1"].B) r.C12 = "税務代理権限証書";
                            else if (D["TEA068_T_0_0_2"].B) r.C12 = "税理士法第33条の2第1項の添付書面";
                            else if (D["TEA068_T_0_0_3"].B) r.C12 = "税理士法第33条の2第2項の添付書面";
                            else r.C12 = string.Empty;
                        }
                        // "有" needs at least one flag and a non-empty C12, which may be a kept
                        // value.
                        if (r.A_C13 != 3) { r.A_C13 = 4; r.C13 = IsBoolCountHantei(D, 1) && r.C12 != string.Empty ? "有" : "無"; }
                    }
                    else if (r.VIEWIDX == 2)
                    {
                        // Row 2 needs two or more flags and names the documents after the first
                        // set flag. All three give both 第33条の2 texts; flags 1 and 2 give 第1項; flag
                        // 3 with 1 or 2 gives 第2項. So flags 2 and 3 put 第1項 in row 1 and 第2項 here.
                        if (r.A_C11 != 3) { r.A_C11 = 4; r.C11 = IsBoolCountHantei(D, 2) ? "添付書面" : string.Empty; }
                        if (r.A_C12 != 3)
                        {
                            r.A_C12 = 4;
                            if (IsBoolCountHantei(D, 3)) r.C12 = "税理士法第33条の2第1項の添付書面、税理士法第33条の2第2項の添付書面";
                            else if (D["TEA068_T_0_0_1"].B && D["TEA068_T_0_0_2"].B) r.C12 = "税理士法第33条の2第1項の添付書面";
                            else if (D["TEA068_T_0_0_3"].B && (D["TEA068_T_0_0_1"].B || D["TEA068_T_0_0_2"].B)) r.C12 = "税理士法第33条の2第2項の添付書面";
                            else r.C12 = string.Empty;
                        }
                        // Same rule as row 1, but two flags are required.
                        if (r.A_C13 != 3) { r.A_C13 = 4; r.C13 = IsBoolCountHantei(D, 2) && r.C12 != string.Empty ? "有" : "無"; }
                    }
                    else { r.A_C11 = 2; r.A_C12 = 2; r.A_C13 = 2; }
                    r.EndEdit();
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 取得資産申告明細判定
        /// </summary>
        /// <param name="D"></param>
        /// <returns></returns>
        private string TEA068_T_1_1_7(DataManager D)
        {
            // Tables S060001 to S060005 are checked in turn, returning "有" at the first with a row
            // whose C10 is 1 or more.
            object cntObj = null;
            // 土地
            cntObj = (D.T as DB).S060001.Compute("COUNT(VIEWIDX)", "C10>=1");
            if ((cntObj is System.DBNull ? 0 : ((int)cntObj > 0 ? 1 : 0)) == 1) return "有";
            // 家屋
            cntObj = (D.T as DB).S060002.Compute("COUNT(VIEWIDX)", "C10>=1");
            if ((cntObj is System.DBNull ? 0 : ((int)cntObj > 0 ? 1 : 0)) == 1) return "有";
            // 構築物
            cntObj = (D.T as DB).S060003.Compute("COUNT(VIEWIDX)", "C10>=1");
            if ((cntObj is System.DBNull ? 0 : ((int)cntObj > 0 ? 1 : 0)) == 1) return "有";
            // 機具設備
            cntObj = (D.T as DB).S060004.Compute("COUNT(VIEWIDX)", "C10>=1");
            if ((cntObj is System.DBNull ? 0 : ((int)cntObj > 0 ? 1 : 0)) == 1) return "有";
            // 其他減価償却資産
            cntObj = (D.T as DB).S060005.Compute("COUNT(VIEWIDX)", "C10>=1");
            if ((cntObj is System.DBNull ? 0 : ((int)cntObj > 0 ? 1 : 0)) == 1) return "有";
            return "無";
        }

        /// <summary>
        /// 棚卸資産・農産物判定
        /// </summary>
        /// <param name="D"></param>
        /// <returns></returns>
        private string TEA068_T_1_1_9(DataManager D)
        {
            // "有" when KSOZK11 has a row with C39 0 and C1 nonzero, or S080001 has a row with C10
            // of 1 or more.
            object cntObj = null;
            // 同族会社はあるか
            cntObj = (D.T as DB).KSOZK11.Compute("COUNT(VIEWIDX)", "C39=0 AND C1<>0");
            if ((cntObj is System.DBNull ? 0 : ((int)cntObj > 0 ? 1 : 0)) == 1) return "有";
            // 棚卸し資産はあるか
            cntObj = (D.T as DB).S080001.Compute("COUNT(VIEWIDX)", "C10>=1");
            if ((cntObj is System.DBNull ? 0 : ((int)cntObj > 0 ? 1 : 0)) == 1) return "有";
            return "無";
        }

        /// <summary>
        /// 有価証券に関する明細判定
        /// </summary>
        /// <param name="D"></param>
        /// <returns></returns>
        private string TEA068_T_1_1_17(DataManager D)
        {
            // 名義書換
            if (D["S14000_T_2_1_3"].S != string.Empty) return "有";
            // 現物
            if (D["S14000_T_2_1_4"].S != string.Empty) return "有";
            // 同族配当還元
            if (D["S14000_T_1_1_1"].C != 0) return "有";
            // 同族その他
            if (D["S14000_T_3_1_1"].C != 0) return "有";
            // その他の株式
            if (D["S14000_T_5_1_1"].C != 0) return "有";
            // Reached only when both text fields are empty and all three amounts are zero.
            return "無";
        }

        /// <summary>
        /// Returns "有" when S040F01 or S040F02 has a row with C1 of 1 or more, checking S040F01
        /// first.
        /// </summary>
        private string TEA068_T_1_1_23(DataManager D)
        {
            object buff = null;
            buff = (D.T as DB).S040F01.Compute("COUNT(VIEWIDX)", "C1>=1");
            if ((buff is System.DBNull ? 0 : ((int)buff > 0 ? 1 : 0)) == 1) return "有";
            buff = (D.T as DB).S040F02.Compute("COUNT(VIEWIDX)", "C1>=1");
            if ((buff is System.DBNull ? 0 : ((int)buff > 0 ? 1 : 0)) == 1) return "有";
            return "無";
        }

        /// <summary>
        /// 集計明細書の枚数を判定する
        /// </summary>
        /// <param name="TrueCount_">満たしている枚数</param>
        /// <returns></returns>
        private bool IsBoolCountHantei(DataManager D, int TrueCount_)
        {
            // Counts the set flags and compares with TrueCount_; flags true, false, true give 2,
            // so TrueCount_ 2 returns true and 3 returns false.
            int cnt = 0;
            bool[] bs = { D["TEA068_T_0_0_1"].B, D["TEA068_T_0_0_2"].B, D["TEA068_T_0_0_3"].B };
            foreach (bool b in bs) if (b) cnt++;
            if (cnt < TrueCount_) return false;
            return true;
        }

        /// <summary>
        /// 明細の初期化用メソッド。
        /// </summary>
        /// <param name="D"></param>
        private void MakeDefault(DataManager D)
        {
            int row = 0;
            object buff = null;
            DB.TEA0681Row tr = null;
            try
            {
                // Pads TEA0681 to five rows, numbering VIEWIDX on from the current count: with 3
                // rows the new ones get 4 and 5, and an empty table gets 1 to 5. Tables with five
                // or more rows are untouched, and exceptions are swallowed.
                buff = (D.T as DB).TEA0681.Compute("COUNT(VIEWIDX)", string.Empty);
                row = buff is System.DBNull ? 0 : (int)buff + 1;
                if (buff is System.DBNull || (int)buff < 5) for (int i = 0; i < (buff is System.DBNull ? 5 : 5 - (int)buff); i++)
                    {
                        tr = (D.T as DB).TEA0681.NewTEA0681Row();
                        tr.VIEWIDX = row++;
                        (D.T as DB).TEA0681.AddTEA0681Row(tr);
                    }
            }
            catch { }
        }
        #endregion
    }
}
