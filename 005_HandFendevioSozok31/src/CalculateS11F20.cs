/*
 * Builds the S11F20 form from heir rows, property rows and figures already held on the S11F21,
 * S11F40, S11F41 and S11F10 fields. When the S11F20_T_3_1_1 flag is 1, it rewrites the S11F201
 * table with heir names laid out two per line. It then shows or hides three section labels, based
 * on row counts and on two S11F40/S11F41 amounts. Those visibility states gate an area allocation
 * against a total of 200. That allocation feeds a proportional amount written into the
 * S11F20_T_2_2_* fields.
 */
namespace Hand.Fendevio.Sozok31
{
    using Hand.Fendevio.Lambda;
    using System;
    using System.Data;

    public class CalculateS11F20 : ICalculate
    {
        public string FormName
        {
            get
            {
                return "S11F20";
            }
        }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            object count;
            DataRow[] rows;
            DB.KSOZK11Row row;
            string line = string.Empty;
            int viewidx_ = 1;
            System.Text.Encoding.GetEncoding("utf-8");
            try
            {
                CalculateDefault.DeleteInitDBRows(D, "S11F201", string.Empty);
                // The name rows are rebuilt only when this flag is 1; otherwise S11F201 stays as
                // DeleteInitDBRows left it.
                if (D["S11F20_T_3_1_1"].I == 1L)
                {
                    rows = ((DB)D.T).KSOZK11.Select("C37=0", "C1");
                    for (int i = 1; i < (rows.Length + 1); i++)
                    {
                        row = rows[i - 1] as DB.KSOZK11Row;
                        string padding = string.Empty;
                        // Each name is padded to a width of 30 (0x1e) as measured by IsMojiCount,
                        // so a name counting 8 gets 22 spaces and the two columns line up.
                        line = line + row.C11 + padding.PadRight(0x1e - CalculateCommon.IsMojiCount(row.C11));
                        // A line is written after every second name, so five names give rows 1 and
                        // 2 with pairs, then the odd fifth name.
                        if ((i % 2) == 0)
                        {
                            this.SetS11F201Row(D, viewidx_, line);
                            viewidx_++;
                            line = string.Empty;
                        }
                    }
                    if (rows.Length != 0)
                    {
                        // An odd count leaves one unwritten name in line, which goes into the next
                        // row.
                        if ((rows.Length % 2) != 0)
                        {
                            this.SetS11F201Row(D, viewidx_, line);
                        }
                        else
                        {
                            viewidx_--;
                        }
                    }
                }
                D["S11F20_T_1_1_1"].S = "（１）小規模宅地等";
                D["S11F20_T_1_1_2"].S = "（２）選択特定計画山林";
                D["S11F20_T_1_1_3"].S = "（３）事業用資産納税猶予に係る宅地等";
                // COUNT can come back as DBNull or as an int zero, and both hide the label.
                count = ((DB)D.T).SZAIRI1.Compute("COUNT(VIEWIDX)", "C201=1 AND C219>0");
                D["S11F20_T_1_1_1"].A = (Convert.IsDBNull(count) || (((int)count) == 0L)) ? FieldAttribute.Hidden : FieldAttribute.Normal;
                D["S11F20_T_1_1_2"].A = ((D["S11F40_T_2_4_3"].C > 0M) || (D["S11F41_T_2_4_3"].C > 0M)) ? FieldAttribute.Normal : FieldAttribute.Hidden;
                count = ((DB)D.T).KSOZK11.Compute("COUNT(VIEWIDX)", "C53=0");
                D["S11F20_T_1_1_3"].A = (Convert.IsDBNull(count) || (((int)count) == 0L)) ? FieldAttribute.Hidden : FieldAttribute.Normal;
                // The first area is filled only when labels 1 and 2 show and S11F10_T_1_1_2 is
                // hidden. If S11F21_T_1_1_4 is zero, it scales the two S11F21 areas: 165 and 100
                // give 165*200/330 + 100*200/400 = 100 + 50 = 150. Otherwise it takes
                // S11F21_T_1_1_6, which S11F21 builds from the same two terms plus T_1_1_4.
                if ((D["S11F20_T_1_1_1"].A == FieldAttribute.Normal) && ((D["S11F20_T_1_1_2"].A == FieldAttribute.Normal) && (D["S11F10_T_1_1_2"].A == FieldAttribute.Hidden)))
                {
                    if (D["S11F21_T_1_1_4"].C == 0M)
                    {
                        D["S11F20_T_2_1_1"].C = ((D["S11F21_T_1_1_2"].C * 200M) / 330M) + ((D["S11F21_T_1_1_8"].C * 200M) / 400M);
                    }
                    else
                    {
                        D["S11F20_T_2_1_1"].C = D["S11F21_T_1_1_6"].C;
                    }
                    D["S11F20_T_2_1_1"].SS = D["S11F20_T_2_1_1"].C.ToString("###,###,###,###,###,###,##0.00##################");
                }
                else
                {
                    D["S11F20_T_2_1_1"].C = 0M;
                }
                if ((D["S11F20_T_1_1_3"].A == FieldAttribute.Normal) && ((D["S11F20_T_1_1_2"].A == FieldAttribute.Normal) && (D["S11F10_T_1_1_2"].A == FieldAttribute.Hidden)))
                {
                    // The second area is user input only under the label 3 and 2 condition;
                    // otherwise it is locked back to Normal and zeroed.
                    D["S11F20_T_2_1_2"].A = FieldAttribute.Input;
                    D["S11F20_T_2_1_2"].SS = D["S11F20_T_2_1_2"].C.ToString("###,###,###,###,###,###,##0.00##################");
                }
                else
                {
                    D["S11F20_T_2_1_2"].A = FieldAttribute.Normal;
                    D["S11F20_T_2_1_2"].C = 0M;
                }
                // The remainder of the 200 total can go negative when the two areas exceed 200.
                // The proportional amount further down then falls to zero.
                D["S11F20_T_2_1_3"].C = (200M - D["S11F20_T_2_1_1"].C) - D["S11F20_T_2_1_2"].C;
                D["S11F20_T_2_1_3"].SS = D["S11F20_T_2_1_3"].C.ToString("###,###,###,###,###,###,##0.00##################");
                // A Fixed value is kept as entered; any other state is marked Auto and
                // recalculated.
                if (D["S11F20_T_2_2_1"].A != FieldAttribute.Fixed)
                {
                    D["S11F20_T_2_2_1"].A = FieldAttribute.Auto;
                    if ((D["S11F20_T_1_1_2"].A == FieldAttribute.Normal) && (((D["S11F20_T_1_1_1"].A == FieldAttribute.Normal) || (D["S11F20_T_1_1_3"].A == FieldAttribute.Normal)) && (D["S11F10_T_1_1_2"].A == FieldAttribute.Hidden)))
                    {
                        // Adds the C216 total over SZAIRI1 rows with C401=1 to S11F41_T_2_2_3.
                        D["S11F20_T_2_2_1"].C = this.IsC216(D) + D["S11F41_T_2_2_3"].C;
                    }
                    else
                    {
                        D["S11F20_T_2_2_1"].C = 0M;
                    }
                }
                if (((D["S11F20_T_1_1_2"].A == FieldAttribute.Normal) && (((D["S11F20_T_1_1_1"].A == FieldAttribute.Normal) || (D["S11F20_T_1_1_3"].A == FieldAttribute.Normal)) && (D["S11F10_T_1_1_2"].A == FieldAttribute.Hidden))) && (D["S11F20_T_2_1_3"].C > 0M))
                {
                    // Scales the total by the remaining share of 200. For example, 1,000,000 with
                    // a remainder of 50 gives 250,000 before Utility.RoundDown with 0 digits.
                    D["S11F20_T_2_2_2"].C = Utility.RoundDown((D["S11F20_T_2_2_1"].C * D["S11F20_T_2_1_3"].C) / 200M, 0);
                }
                else
                {
                    D["S11F20_T_2_2_2"].C = 0M;
                }
                if ((D["S11F20_T_1_1_2"].A == FieldAttribute.Normal) && (((D["S11F20_T_1_1_1"].A == FieldAttribute.Normal) || (D["S11F20_T_1_1_3"].A == FieldAttribute.Normal)) && (D["S11F10_T_1_1_2"].A == FieldAttribute.Hidden)))
                {
                    D["S11F20_T_2_2_3"].C = D["S11F40_T_1_1_1"].C;
                }
                else
                {
                    D["S11F20_T_2_2_3"].C = 0M;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sums C216 over SZAIRI1 rows whose C401 is 1 by way of SozokCommonCls.IsCompute.
        /// </summary>
        private decimal IsC216(DataManager D)
        {
            return SozokCommonCls.IsCompute(D, "SZAIRI1", "SUM(C216)", "C401=1");
        }

        /// <summary>
        /// Writes C10_ into the S11F201 row with the given VIEWIDX, reusing an existing row or
        /// adding a new one, and returns that row.
        /// </summary>
        private DB.S11F201Row SetS11F201Row(DataManager D, int VIEWIDX_, string C10_)
        {
            DB.S11F201Row row = null;
            DataRow[] rows = null;
            try
            {
                rows = ((DB)D.T).S11F201.Select("VIEWIDX=" + VIEWIDX_.ToString());
                if (rows.Length != 0)
                {
                    row = rows[0] as DB.S11F201Row;
                }
                else
                {
                    row = ((DB)D.T).S11F201.NewS11F201Row();
                    row.VIEWIDX = VIEWIDX_;
                    ((DB)D.T).S11F201.AddS11F201Row(row);
                }
                row.C10 = C10_;
            }
            catch
            {
            }
            return row;
        }
    }
}
