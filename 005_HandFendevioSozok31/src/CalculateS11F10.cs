/*
 * Calculate fills form S11F10 in a fixed order. It first rebuilds the S11F101 list with KSOZK11
 * names, two per row, when the T_3_1_1 option is available and set to 1. It then marks the three
 * category cells T_1_1_1–3 as C or D from SZAIRI1 and from S11F30/S11F40/S11F41 cells. Last comes
 * a chain of T_2 cells, where each step reads cells set earlier in the same call, so moving a step
 * changes the results.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    public class CalculateS11F10 : ICalculate
    {
        #region ICalculateメンバ

        public string FormName
        {
            get { return "S11F10"; }
        }
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            object o = null;
            DataRow[] DR1 = null;
            DB.KSOZK11Row TmpKSOZK11Row = null;
            string TmpString = string.Empty;
            int TmpVIEWIDX= 1;
            Encoding u8 = Encoding.GetEncoding("utf-8");

            try
            {
                CalculateDefault.DeleteInitDBRows(D, "S11F101", string.Empty);
                o = (D.T as DB).KSOZK11.Compute("COUNT(VIEWIDX)", "C48=1");//利用する
                if ((o is System.DBNull ? 0 : (int)o) > 0)
                {
                    D["S11F10_T_3_1_1"].A = FieldAttribute.I;
                }
                else
                {
                    if (D["S11F10_T_3_1_1"].A == FieldAttribute.I)
                    {
                        //I->Dはリセット
                        D["S11F10_T_3_1_1"].SS = "0";
                    }
                    D["S11F10_T_3_1_1"].A = FieldAttribute.D;
                }
                
                //ユーザ明細を表示する
                if (D["S11F10_T_3_1_1"].I == 1)
                {
                    DR1 = (D.T as DB).KSOZK11.Select("C37=0", "C1");//#32増減明細
                    // Each name is padded to 30 units, measured by IsMojiCount, and every second
                    // name writes one row. For example, 3 names give row 1 with names 1 and 2 and
                    // row 2 with name 3.
                    for (int i = 1; i < DR1.Length + 1; i++)
                    {
                        TmpKSOZK11Row = (DB.KSOZK11Row)DR1[i - 1];
                        //UTF-8変換後のバイト数がポイント数
                        TmpString = TmpString + TmpKSOZK11Row.C11 + "".PadRight(30 - CalculateCommon.IsMojiCount(TmpKSOZK11Row.C11));
                        if (i % 2 == 0)
                        {
                            SetS11F101Row(D, TmpVIEWIDX, TmpString);
                            TmpVIEWIDX++;
                            TmpString = string.Empty;
                        }
                    }
                    if (DR1.Length != 0)
                    {
                        if (DR1.Length % 2 != 0)
                        {
                            SetS11F101Row(D, TmpVIEWIDX, TmpString);
                        }
                        else
                        {
                            // After an even count the index already points one past the last
                            // written row, so it is stepped back to that row.
                            TmpVIEWIDX--;
                        }
                    }
                }

                D["S11F10_T_1_1_1"].S = "（１）小規模宅地等";
                D["S11F10_T_1_1_2"].S = "（２）選択特定事業用資産";
                D["S11F10_T_1_1_3"].S = "（３）選択特定計画山林";

                o = (D.T as DB).SZAIRI1.Compute("COUNT(VIEWIDX)", "C201=1 AND C219>0");
                // A DBNull or zero count gives D, any matching SZAIRI1 row gives C.
                D["S11F10_T_1_1_1"].A = o is System.DBNull ? FieldAttribute.D : (int)o == 0 ? FieldAttribute.D : FieldAttribute.C;
                D["S11F10_T_1_1_2"].A = D["S11F30_T_1_3_1"].C > decimal.Zero ? FieldAttribute.C : FieldAttribute.D;
                D["S11F10_T_1_1_3"].A = D["S11F40_T_2_4_3"].C > decimal.Zero || D["S11F41_T_2_4_3"].C > decimal.Zero ? FieldAttribute.C : FieldAttribute.D;

                if (D["S11F10_T_1_1_1"].A == FieldAttribute.C && D["S11F10_T_1_1_2"].A == FieldAttribute.C)
                {
                    // Multiplication happens before division in decimal. For example, T_1_1_2=60,
                    // T_1_1_8=100 and T_1_1_4=50 give 100+100+100 = 300, and T_2_1_2 then shows
                    // 400-300 = 100.
                    D["S11F10_T_2_1_1"].C = D["S11F21_T_1_1_2"].C * 5 / 3 + D["S11F21_T_1_1_8"].C + D["S11F21_T_1_1_4"].C * 2;
                    D["S11F10_T_2_1_1"].S = D["S11F10_T_2_1_1"].C.ToString("###,###,###,###,###,###,##0.00##################");
                }
                else
                {
                    D["S11F10_T_2_1_1"].C = decimal.Zero;
                }
                D["S11F10_T_2_1_2"].S = (400 - D["S11F10_T_2_1_1"].C).ToString("###,###,###,###,###,###,##0.00##################");
                if (D["S11F10_T_2_2_1"].A != FieldAttribute.N)
                {
                    // The S11F30 amount is capped at 1000000000. Cells with attribute N keep their
                    // value.
                    D["S11F10_T_2_2_1"].C = D["S11F10_T_1_1_2"].A == FieldAttribute.C && (D["S11F10_T_1_1_1"].A == FieldAttribute.C || D["S11F10_T_1_1_3"].A == FieldAttribute.C) ? ((D["S11F30_T_1_1_1"].C < 1000000000 ? D["S11F30_T_1_1_1"].C : 1000000000)) : decimal.Zero;
                }
                    
                if (D["S11F10_T_1_1_1"].A == FieldAttribute.C && D["S11F10_T_1_1_2"].A == FieldAttribute.C && D["S11F10_T_2_1_2"].C > decimal.Zero)
                {
                    // The amount is scaled by T_2_1_2/400 and rounded down. For example,
                    // 800,000,000 with T_2_1_2=100 gives 200,000,000.
                    D["S11F10_T_2_2_2"].C = Utility.RoundDown(D["S11F10_T_2_2_1"].C * D["S11F10_T_2_1_2"].C / 400, 0);
                }
                else if (D["S11F10_T_1_1_1"].A == FieldAttribute.D && D["S11F10_T_1_1_2"].A == FieldAttribute.C && D["S11F10_T_1_1_3"].A == FieldAttribute.C)
                {
                    D["S11F10_T_2_2_2"].C = Utility.RoundDown(D["S11F10_T_2_2_1"].C, 0);
                }
                else
                {
                    D["S11F10_T_2_2_2"].C = decimal.Zero;
                }
                D["S11F10_T_2_2_3"].C = D["S11F10_T_1_1_2"].A == FieldAttribute.C && (D["S11F10_T_1_1_1"].A == FieldAttribute.C || D["S11F10_T_1_1_3"].A == FieldAttribute.C) ? D["S11F30_T_1_2_1"].C : decimal.Zero;
                D["S11F10_T_2_2_4"].C = D["S11F10_T_2_2_2"].C - D["S11F10_T_2_2_3"].C;

                if (D["S11F10_T_2_3_1"].A != FieldAttribute.N)
                {
                    
                    D["S11F10_T_2_3_1"].C = D["S11F10_T_1_1_3"].A == FieldAttribute.C && D["S11F10_T_1_1_2"].A == FieldAttribute.C ? IsC216(D) + D["S11F41_T_2_2_3"].C : decimal.Zero;
                }
                // && binds tighter than ||, so this is two alternative conditions. The second one,
                // where T_1_1_1 is D, also requires a nonzero T_2_2_1, and the inner test guards
                // the divisor as well.
                if (D["S11F10_T_1_1_1"].A == FieldAttribute.C && D["S11F10_T_1_1_2"].A == FieldAttribute.C && D["S11F10_T_1_1_3"].A == FieldAttribute.C && D["S11F10_T_2_1_2"].C > decimal.Zero && D["S11F10_T_2_2_4"].C > decimal.Zero || D["S11F10_T_1_1_1"].A == FieldAttribute.D && D["S11F10_T_1_1_2"].A == FieldAttribute.C && D["S11F10_T_1_1_3"].A == FieldAttribute.C && D["S11F10_T_2_2_4"].C > decimal.Zero && D["S11F10_T_2_2_1"].C != decimal.Zero)
                {
                    D["S11F10_T_2_3_2"].C = Utility.RoundDown(D["S11F10_T_2_2_1"].C == decimal.Zero ? decimal.Zero : D["S11F10_T_2_3_1"].C * D["S11F10_T_2_2_4"].C / D["S11F10_T_2_2_1"].C, 0);
                }
                else
                {
                    D["S11F10_T_2_3_2"].C = decimal.Zero;
                }
                D["S11F10_T_2_3_3"].C = D["S11F10_T_1_1_3"].A == FieldAttribute.C && D["S11F10_T_1_1_2"].A == FieldAttribute.C ? D["S11F40_T_1_1_1"].C : decimal.Zero;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sums SZAIRI1.C216 over rows with C401=1 through the shared compute helper.
        /// </summary>
        private decimal IsC216(DataManager D)
        {
            return SozokCommonCls.IsCompute(D, "SZAIRI1", "SUM(C216)", "C401=1");
        }

        /// <summary>
        /// Finds or adds the S11F101 row at VIEWIDX and always overwrites its C10 text.
        /// </summary>
        private DB.S11F101Row SetS11F101Row(DataManager D,int VIEWIDX_,string C10_)
        {
            DB.S11F101Row S11F101Row = null;
            DataRow[] DR1 = null;
            try
            {
                DR1 = (D.T as DB).S11F101.Select("VIEWIDX=" + VIEWIDX_.ToString());
                if (DR1.Length != 0)
                {
                    S11F101Row = (DB.S11F101Row)DR1[0];
                }
                else
                {
                    S11F101Row = (D.T as DB).S11F101.NewS11F101Row();
                    S11F101Row.VIEWIDX = VIEWIDX_;
                    (D.T as DB).S11F101.AddS11F101Row(S11F101Row);
                }
                S11F101Row.C10 = C10_;
            }
            catch
            {
            }
            return S11F101Row;
        }

        #endregion
    }
}
