/*
 * Calculate rebuilds the S112001 summary rows from the S112003 detail rows, then totals them into
 * S112002 rows and three form cells. The steps run in a fixed order. ClearUserMeisai and
 * ChangeUser first realign the person columns with KSOZK11. BackUp then snapshots the hand-entered
 * C12/C14/C15 values before S112001_Clear blanks the table, and Set_S112001 restores them per (C1,
 * C8) group. Each S112003 row gets a year in C8, and matched rows get their C10 set to the summary
 * row's C10. RowCalculate_S112002 then sums the summary per person, while the public RowCalculate
 * redoes only the totals, grouped by C2.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.FendevioCommon2;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// The class keeps no fields, so its methods share state only through the DataManager's DB
    /// tables and form cells.
    /// </summary>
    public class CalculateS11200 : ICalculate 
    {
        public string FormName
        {
            get
            {
                return "S11200";
            }
        }

        /// <summary>
        /// Every call rebuilds the whole S112001 and S112002 content from scratch, so repeated
        /// calls with unchanged input give the same rows.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            DataRow[] DR1 = null;
            DataRow[] DR2 = null;
            DataRow[] DR3 = null;
            DB.S112001Row S112001Row = null;
            S112001[] StrS112001 = null;
            int i = 1;
            int i20 = 0;
            int i21 = 0;

            DateTime DT = DateTime.MinValue;
            List<string> WarekiList = new List<string>();
            bool Kakutei = false;
            try
            {
                // Kakutei is true when at least one KSOZK11 row matches the C91 filter. It only
                // chooses which A_C100/A_C101 values every S112003 row receives below.
                object o = (D.T as DB).KSOZK11.Compute("COUNT(VIEWIDX)", "C91='利用する'"); //税理士使用
                Kakutei = (o is System.DBNull ? 0 : (int)o) > 0;

                // ClearUserMeisai must come first: it detaches S112003 rows of persons outside the
                // KSOZK11 C48=1 set before ChangeUser refreshes names from KSOZK11.
                ClearUserMeisai(D);
                ChangeUser(D);
                // BackUp has to run before S112001_Clear, because clearing wipes C12/C14/C15 and
                // the snapshot is the only place Set_S112001 can restore them from. The snapshot
                // is null when no row matched.
                StrS112001 = BackUp(D);
                S112001_Clear(D);
                DR1 = (D.T as DB).S112003.Select(string.Empty, "VIEWIDX");
                foreach (DB.S112003Row TmpS112003Row in DR1)
                {
                    TmpS112003Row.BeginEdit();
                    // The era and year in C9/C11 are converted with month 1 and day 1. A failed
                    // conversion gives DateTime.MinValue, so C8 becomes 0 and C10 is reset,
                    // leaving the row out of every year group below.
                    DT = CalculateCommon.WarekiToDateTime(TmpS112003Row.C9, TmpS112003Row.C11, 1, 1);
                    TmpS112003Row.C8 = DT != DateTime.MinValue ? DT.Year : 0;
                    if (TmpS112003Row.C8 == 0)
                    {
                        TmpS112003Row.C10 = 0;
                    }
                    TmpS112003Row.C7 = Utility.GengoNo(TmpS112003Row.C9);
                    if (Kakutei)
                    {
                        TmpS112003Row.A_C100 = 2;
                        TmpS112003Row.A_C101 = 2;
                    }
                    else
                    {
                        TmpS112003Row.A_C100 = 1;
                        TmpS112003Row.C100 = 0;
                        TmpS112003Row.A_C101 = 5;
                    }
                    TmpS112003Row.EndEdit();
                }

                // The outer loop takes the distinct nonzero C1 values and the inner loop the
                // distinct nonzero C8 years, both ascending. Each combination that has detail rows
                // gets one S112001 row at VIEWIDX i. For example, with C1 {3,5} and years
                // {2018,2019}, where only (3,2018) and (5,2019) have rows, these land at VIEWIDX 1
                // and 2.
                foreach (DataRow TmpDR1 in (
                    (D.T as DB).S112003.DefaultView.ToTable(true,new string[]{"C1"}).Select("C1<>0","C1")))
                {
                    i20 = (int)TmpDR1["C1"];
                    foreach (DataRow TmpDR in (
                        (D.T as DB).S112003.DefaultView.ToTable(true,new string[]{"C8"}).Select("C8<>0","C8")))
                    {
                        i21 = (int)TmpDR["C8"];
                        
                        DR2 = (D.T as DB).S112003.Select("C1=" + i20.ToString() + " AND C8=" + i21.ToString(), string.Empty);
                        // IsS112001Row is called even for combinations without detail rows. It
                        // zeroes or creates the row at index i, so the C13 accumulation in
                        // Set_S112001 always starts from 0. A combination that matches nothing
                        // leaves that index free for the next group.
                        S112001Row = IsS112001Row(D, i);
                        foreach (DB.S112003Row TmpRow in DR2)
                        {
                            // The date uses month 5 when the group year is 2019 and month 1
                            // otherwise. It is converted back to era text and year, which become
                            // the summary row's C9 and C11.
                            DT = CalculateCommon.WarekiToDateTime(TmpRow.C9, TmpRow.C11, (i21 == 2019 ? 5 : 1), 1);

                            if (DT != DateTime.MinValue)
                            {
                                Utility.DateTimeToWareki(DT, WarekiList);
                                Set_S112001(D, S112001Row, TmpRow, i, i20, i21, WarekiList[0], int.Parse(WarekiList[1]), StrS112001);
                            }
                        }

                        // i advances whenever the combination matched detail rows, even if every
                        // date conversion in it failed. That row then stays blank apart from the
                        // reset values.
                        if (DR2.Length != 0)
                        {
                            i++;
                        }
                    }
                }
                // Totals are built only after every summary row is filled, because they sum
                // S112001.C13–C15.
                RowCalculate_S112002(D, eventArgs_);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies the person columns from the detail row and adds its C23 to the running C13. It
        /// also writes the summary row's C10 back into the detail row as the link between them.
        /// When the snapshot holds the same (C1, C8) pair, identified by a nonzero C1, the earlier
        /// C12/C14/C15 entries are restored. A_C12–A_C15 are set to 2 in both cases.
        /// </summary>
        private void Set_S112001(DataManager D, DB.S112001Row S112001Row_, DB.S112003Row S112003Row_, int VIEWIDX_,int C1_,int C8_, string C9_, int C11_,S112001[] StrS112001_)
        {
            S112001 S112001Str = new S112001();
            try
            {
                S112001Str = SearchS112001(C1_, C8_, StrS112001_);
                if (S112001Row_ != null)
                {
                    S112001Row_.C1 = S112003Row_.C1;
                    S112001Row_.C2 = S112003Row_.C2;
                    S112001Row_.C3 = S112003Row_.C3;
                    S112001Row_.C8 = C8_;
                    S112001Row_.C9 = C9_;
                    S112001Row_.C11 = C11_;
                    S112001Row_.C13 += S112003Row_.C23;
                    S112003Row_.C10 = S112001Row_.C10;//VIEWIDX
                    if (S112001Str.C1 != 0)
                    {
                        //初期入力
                        S112001Row_.C12 = S112001Str.C12;
                        S112001Row_.C14 = S112001Str.C14;
                        S112001Row_.C15 = S112001Str.C15;
                    }
                    S112001Row_.A_C12 = 2;
                    S112001Row_.A_C14 = 2;
                    S112001Row_.A_C15 = 2;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Differs from the other overload in two ways. C13 is assigned a ready-made sum instead of
        /// accumulated. C9/C11 come straight from the detail row instead of a converted date.
        /// </summary>
        private void Set_S112001(DataManager D, DB.S112001Row S112001Row_, DB.S112003Row S112003Row_, int VIEWIDX_, int C1_, int C8_, decimal SUMC23_, S112001[] StrS112001_)
        {
            S112001 S112001Str = new S112001();
            try
            {
                S112001Str = SearchS112001(C1_, C8_, StrS112001_);
                if (S112001Row_ != null)
                {
                    S112001Row_.C1 = S112003Row_.C1;
                    S112001Row_.C2 = S112003Row_.C2;
                    S112001Row_.C3 = S112003Row_.C3;
                    S112001Row_.C8 = C8_;
                    S112001Row_.C9 = S112003Row_.C9;
                    S112001Row_.C11 = S112003Row_.C11;
                    S112001Row_.C13 = SUMC23_;
                    S112003Row_.C10 = S112001Row_.C10;//VIEWIDX
                    if (S112001Str.C1 != 0)
                    {
                        //初期入力
                        S112001Row_.C12 = S112001Str.C12;
                        S112001Row_.C14 = S112001Str.C14;
                        S112001Row_.C15 = S112001Str.C15;
                    }
                    S112001Row_.A_C12 = 2;
                    S112001Row_.A_C14 = 2;
                    S112001Row_.A_C15 = 2;                
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Blanks the data columns of every S112001 row and sets A_C12–A_C15 to 1. VIEWIDX and C10
        /// are kept, so IsS112001Row can reuse the rows by index. Rows beyond the last group
        /// written this run stay blank.
        /// </summary>
        private void S112001_Clear(DataManager D)
        {
            DB.S112001Row S112001Row;
            try
            {
                foreach (DataRow DR1 in (D.T as DB).S112001.Select())
                {
                    S112001Row = (DB.S112001Row)DR1;
                    //VIEWIDX
                    S112001Row.C1 = 0; S112001Row.C2 = 0; S112001Row.C3 = string.Empty;
                    S112001Row.C8 = 0; S112001Row.C9 = string.Empty; S112001Row.C11 = 0;
                    S112001Row.C12 = string.Empty;
                    S112001Row.C13 = decimal.Zero; S112001Row.C14 = decimal.Zero; S112001Row.C15 = decimal.Zero;
                    S112001Row.A_C12 = 1;
                    S112001Row.A_C14 = 1;
                    S112001Row.A_C15 = 1;                
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Groups S112001 by distinct nonzero C2 (ascending) and sums C13/C14/C15 per group. Each
        /// group's sums go to that person's S112002 row via CalculateCommon.IsS112002Row, and the
        /// three form cells receive the grand totals. Example: C2=4 with C13 sums 100 and C2=7 with
        /// 50 give T_1_1_1 = 150.
        /// </summary>
        public void RowCalculate(DataManager D, EventArgs eventArgs_)
        {
            int i = 1;
            decimal d13 = decimal.Zero;
            decimal d14 = decimal.Zero;
            decimal d15 = decimal.Zero;
            decimal d16 = decimal.Zero;
            decimal d17 = decimal.Zero;
            decimal d18 = decimal.Zero;
            DataRow[] DR1 = null;
            try
            {
                DR1 = (D.T as DB).S112001.DefaultView.ToTable(true, new string[]{"C2"}).Select("C2<>0","C2");
                for (int i4 = 0; i4 < DR1.Length; i4++)
                {
                    d13 = SozokCommonCls.IsCompute(D, "S112001", "SUM(C13)", "C2=" + DR1[i4]["C2"].ToString());
                    d14 = SozokCommonCls.IsCompute(D, "S112001", "SUM(C14)", "C2=" + DR1[i4]["C2"].ToString());
                    d15 = SozokCommonCls.IsCompute(D, "S112001", "SUM(C15)", "C2=" + DR1[i4]["C2"].ToString());
                    d16 += d13;
                    d17 += d14;
                    d18 += d15;
                    Set_S112002(D, (int)DR1[i4]["C2"], d13, d14, d15);
                    i++;
                }
                D["S11200_T_1_1_1"].C = d16;
                D["S11200_T_1_2_1"].C = d17;
                D["S11200_T_1_3_1"].C = d18;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Groups by distinct C1 instead and maps each C1 to its KSOZK11 row, whose C2 drives the
        /// sums. Results go to S112002 at consecutive VIEWIDX values from 1. The index advances
        /// only when a KSOZK11 row was found, so unmatched C1 values leave no gaps.
        /// </summary>
        private void RowCalculate_S112002(DataManager D, EventArgs eventArgs_)
        {
            int i = 1;
            decimal d13 = decimal.Zero;
            decimal d14 = decimal.Zero;
            decimal d15 = decimal.Zero;
            decimal d16 = decimal.Zero;
            decimal d17 = decimal.Zero;
            decimal d18 = decimal.Zero;
            DataRow[] DR1 = null;
            DB.KSOZK11Row KSOZK11Row = null;
            try
            {
                DR1 = (D.T as DB).S112001.DefaultView.ToTable(true, new string[]{"C1"}).Select("C1<>0","C1");
                for (int i4 = 0; i4 < DR1.Length; i4++)
                {
                    KSOZK11Row = CalculateCommon.IsKSOZK11Row(D, (int)DR1[i4]["C1"], 0);
                    if (KSOZK11Row != null)
                    {
                        d13 = SozokCommonCls.IsCompute(D, "S112001", "SUM(C13)", "C2="+KSOZK11Row.C2.ToString());
                        d14 = SozokCommonCls.IsCompute(D, "S112001", "SUM(C14)", "C2=" + KSOZK11Row.C2.ToString());
                        d15 = SozokCommonCls.IsCompute(D, "S112001", "SUM(C15)", "C2=" + KSOZK11Row.C2.ToString());
                        d16 += d13;
                        d17 += d14;
                        d18 += d15;
                        Set_S112002(D, i, KSOZK11Row.C2, d13, d14, d15);
                        i++;
                    }                    
                }
                D["S11200_T_1_1_1"].C = d16;
                D["S11200_T_1_2_1"].C = d17;
                D["S11200_T_1_3_1"].C = d18;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies the identity and hand-entered fields of matching rows in VIEWIDX order. The array
        /// grows by one element per row, and null is returned when nothing matches.
        /// </summary>
        private S112001[] BackUp(DataManager D)
        {
            S112001[] StrS112001 = null;
            DataRow[] DR = null;
            DB.S112001Row S112001Row = null;
            try
            {
                foreach (DataRow TmpDR in (D.T as DB).S112001.Select("C1<>0 AND 8<>0", "VIEWIDX"))
                {
                    S112001Row = (DB.S112001Row)TmpDR;
                    if (StrS112001 == null)
                    {
                        StrS112001 = new S112001[1];
                    }
                    else
                    {
                        // The receiver is evaluated before the argument assigns the larger array.
                        // So the old elements are copied into the new array, and the variable then
                        // refers to the new array with one empty slot at the end.
                        StrS112001.CopyTo(StrS112001 = new S112001[StrS112001.Length + 1], 0);
                    }
                    StrS112001[StrS112001.Length - 1].C1 = S112001Row.C1; StrS112001[StrS112001.Length - 1].C8 = S112001Row.C8; StrS112001[StrS112001.Length - 1].C9 = S112001Row.C9;
                    StrS112001[StrS112001.Length - 1].C11 = S112001Row.C11; StrS112001[StrS112001.Length - 1].C12 = S112001Row.C12; StrS112001[StrS112001.Length - 1].C14 = S112001Row.C14;
                    StrS112001[StrS112001.Length - 1].C15 = S112001Row.C15;
                }
            }
            catch
            {
            }
            return StrS112001;
        }

        /// <summary>
        /// A linear search returns the first snapshot entry with the same C1 and C8. When nothing
        /// matches, or when the array is null, the zeroed default with C1 = 0 comes back, and
        /// callers read C1 != 0 as "found". Because S112001 is a struct, the result is a copy.
        /// </summary>
        private S112001 SearchS112001(int C1_, int C8_, S112001[] S112001_)
        {
            S112001 S112001Str = new S112001();
            S112001Str.C1 = 0; S112001Str.C8 = 0; S112001Str.C11 = 0; S112001Str.C12 = string.Empty; S112001Str.C14 = decimal.Zero; S112001Str.C15 = decimal.Zero;
            try
            {
                foreach (S112001 StrS112001 in S112001_)
                {
                    if (StrS112001.C1 == C1_ && StrS112001.C8 == C8_)
                    {
                        S112001Str = StrS112001;
                        break;
                    }
                }
            }
            catch
            {
            }
            return S112001Str;
        }

        /// <summary>
        /// Looks up the S112002 row through CalculateCommon.IsS112002Row. The person columns are
        /// filled from KSOZK11 only while C1 is still 0, so existing identity is kept. The three
        /// sums are always overwritten.
        /// </summary>
        private void Set_S112002(DataManager D, int C2_, decimal C13_, decimal C14_, decimal C15_)
        {
            DB.KSOZK11Row KSOZK11Row = null;
            DB.S112002Row S112002Row = null;
            try
            {
                S112002Row = CalculateCommon.IsS112002Row(D, C2_);
                if (S112002Row != null)
                {
                    //初期入力
                    if (S112002Row.C1 == 0)
                    {
                        KSOZK11Row = CalculateCommon.IsKSOZK11Row(D, C2_);
                        if (KSOZK11Row != null)
                        {
                            S112002Row.C1 = KSOZK11Row.C1; S112002Row.C2 = KSOZK11Row.C2; S112002Row.C3 = KSOZK11Row.C11;
                        }
                    }
                    S112002Row.C11 = C13_;
                    S112002Row.C12 = C14_;
                    S112002Row.C13 = C15_;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Finds or creates the row by display index. Unlike the C2 overload, it overwrites the
        /// person columns whenever a KSOZK11 row exists for C2.
        /// </summary>
        private void Set_S112002(DataManager D, int VIEWIDX_,int C2_, decimal C13_, decimal C14_, decimal C15_)
        {
            DB.KSOZK11Row KSOZK11Row = null;
            DB.S112002Row S112002Row = null;
            try 
            {
                S112002Row = IsS112002Row(D, VIEWIDX_);
                if (S112002Row != null) 
                {
                    KSOZK11Row = CalculateCommon.IsKSOZK11Row(D, C2_);
                    if (KSOZK11Row != null)
                    {
                        S112002Row.C1 = KSOZK11Row.C1; S112002Row.C2 = KSOZK11Row.C2; S112002Row.C3 = KSOZK11Row.C11;
                    }
                    S112002Row.C11 = C13_; S112002Row.C12 = C14_; S112002Row.C13 = C15_;
                }
            } 
            catch
            {
            }
        }

        /// <summary>
        /// Persons with C48=1 in KSOZK11 are excluded by chaining conditions. For example, C2
        /// values 4 and 7 give "C2&lt;&gt;4 AND C2&lt;&gt;7 AND C2&lt;&gt;0". All other S112003
        /// rows with a nonzero C2 lose their person columns and summary link.
        /// </summary>
        private void ClearUserMeisai(DataManager D)
        {
            string WHERE=string.Empty;
            try
            {
                foreach (DB.KSOZK11Row KSOZK11Row1 in (D.T as DB).KSOZK11.Select("C1<>0 AND C48=1"))
                {
                    WHERE += WHERE == string.Empty ? "C2<>" + KSOZK11Row1.C2.ToString() : " AND C2<>" + KSOZK11Row1.C2.ToString();
                }
                WHERE = WHERE != string.Empty ? WHERE + " AND C2<>0" : "C2<>0";
                foreach (DataRow TmpDR in (D.T as DB).S112003.Select(WHERE))
                {
                    DB.S112003Row S112003Row = (DB.S112003Row)TmpDR;
                    S112003Row.C1 = 0; S112003Row.C2 = 0; S112003Row.C3 = string.Empty;
                    S112003Row.C8 = 0;
                    S112003Row.C10 = 0;  //VIEWIDX
                }
                //C1=0 OR (C9='' AND C11=0)
                foreach (DataRow TmpDR in (D.T as DB).S112003.Select("C1=0 OR (C9='' AND C11=0)"))
                {
                    DB.S112003Row S112003Row = (DB.S112003Row)TmpDR;
                    S112003Row.C10 = 0;  //VIEWIDX
                }

                // Every S112002 row is blanked here so that only persons written again by
                // RowCalculate_S112002 keep values.
                foreach (DataRow TmpDR in (D.T as DB).S112002.Select(string.Empty))
                {
                    DB.S112002Row S112002Row = (DB.S112002Row)TmpDR;
                    S112002Row.C1 = 0; S112002Row.C2 = 0; S112002Row.C3 = string.Empty;
                    S112002Row.C11 = decimal.Zero; S112002Row.C12 = decimal.Zero; S112002Row.C13 = decimal.Zero;                
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Refreshes C1/C3 from KSOZK11 by C2 in all three tables. Only S112003 rows whose C2 has
        /// no KSOZK11 row are reset to 0 and empty; S112001/S112002 rows in that case keep their
        /// values.
        /// </summary>
        private void ChangeUser(DataManager D)
        {
            DataRow[] DR1= null;
            DB.KSOZK11Row KSOZK11Row = null;
            DB.S112001Row S112001Row =null;
            DB.S112002Row S112002Row = null;
            DB.S112003Row S112003Row = null;
            try
            {
                foreach (DataRow TmpDR in (D.T as DB).S112001.Select("C2<>0"))
                {
                    S112001Row = (DB.S112001Row)TmpDR;
                    KSOZK11Row = CalculateCommon.IsKSOZK11Row(D, S112001Row.C2);
                    if (KSOZK11Row!=null)
                    {
                        S112001Row.C1 = KSOZK11Row.C1; S112001Row.C2 = KSOZK11Row.C2; S112001Row.C3 = KSOZK11Row.C11;
                    }
                }

                foreach (DataRow TmpDR in (D.T as DB).S112002.Select("C2<>0"))
                {
                    S112002Row = (DB.S112002Row)TmpDR;
                    KSOZK11Row = CalculateCommon.IsKSOZK11Row(D, S112002Row.C2);
                    if (KSOZK11Row != null)
                    {
                        S112002Row.C1 = KSOZK11Row.C1; S112002Row.C2 = KSOZK11Row.C2; S112002Row.C3 = KSOZK11Row.C11;
                    }
                }

                foreach (DataRow TmpDR in (D.T as DB).S112003.Select(string.Empty))
                {
                    S112003Row = (DB.S112003Row)TmpDR;
                    KSOZK11Row = CalculateCommon.IsKSOZK11Row(D, S112003Row.C2);
                    if (KSOZK11Row != null)
                    {
                        S112003Row.C1 = KSOZK11Row.C1; S112003Row.C2 = KSOZK11Row.C2; S112003Row.C3 = KSOZK11Row.C11;
                    }
                    else
                    {
                        S112003Row.C1 = 0; S112003Row.C2 = 0; S112003Row.C3 = string.Empty;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// An existing row at VIEWIDX is reused after its data columns are zeroed, keeping C10 and
        /// the A_ attributes. A missing row is added with C10 one above the table's largest C10, or
        /// 1 when the table is empty. For example, a maximum of 3 gives the new row 4.
        /// </summary>
        private DB.S112001Row IsS112001Row(DataManager D, int VIEWIDX_)
        {
            object o = null;
            DataRow[] DR1 = null;
            DB.S112001Row S112001Row = null;
            try
            {
                DR1 = (D.T as DB).S112001.Select("VIEWIDX=" + VIEWIDX_.ToString());
                if (DR1.Length != 0)
                {
                    S112001Row = (DB.S112001Row)DR1[0];
                    S112001Row.C1 = 0; S112001Row.C2 = 0; S112001Row.C3 = string.Empty;
                    S112001Row.C8 = 0; S112001Row.C9 = string.Empty; S112001Row.C11 = 0;
                    S112001Row.C12 = string.Empty;
                    S112001Row.C13 = 0; S112001Row.C14 = 0; S112001Row.C15 = 0;
                }
                else
                {
                    S112001Row = (D.T as DB).S112001.NewS112001Row();
                    S112001Row.VIEWIDX = VIEWIDX_;
                    o = (D.T as DB).S112001.Compute("MAX(C10)", null);
                    S112001Row.C9=string.Empty;
                    S112001Row.C10 = o is System.DBNull ? 1 : (int)o + 1;
                    (D.T as DB).S112001.AddS112001Row(S112001Row);
                }
            }
            catch
            {
            }
            return S112001Row;
        }
        /// <summary>
        /// Finds or adds the S112002 row at VIEWIDX. On an exception the message is shown and the
        /// row assigned so far, possibly null, is returned.
        /// </summary>
        private DB.S112002Row IsS112002Row(DataManager D, int VIEWIDX_)
        {
            DataRow[] DR1 = null;
            DB.S112002Row S112002Row = null;
            try
            {
                DR1 = (D.T as DB).S112002.Select("VIEWIDX=" + VIEWIDX_.ToString());
                if (DR1.Length != 0)
                {
                    S112002Row = (DB.S112002Row)DR1[0];
                }
                else
                {
                    S112002Row = (D.T as DB).S112002.NewS112002Row();
                    S112002Row.BeginEdit();
                    S112002Row.VIEWIDX = VIEWIDX_;
                    S112002Row.EndEdit();
                    (D.T as DB).S112002.AddS112002Row(S112002Row);
                }
            }
            catch (Exception ex)
            {
                MessageManager.SimpleMessageShow(string.Empty, ex.Message);
            }
            return S112002Row;
        }

        /// <summary>
        /// A value-type snapshot of one S112001 row's group key (C1, C8) and the entries that
        /// survive a rebuild.
        /// </summary>
        private struct S112001
        {
            public int C1;
            public int C8;
            public string C9;
            public int C11;
            public string C12;
            public decimal C14;
            public decimal C15;
        }

    }
}
