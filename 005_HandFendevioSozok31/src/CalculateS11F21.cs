/*
 * Totals land areas by category for the S11F21 form and derives the weighted area figures that
 * S11F20 reads. For each SZAIRI1 row with C201=1, it copies C116/C117 onto the matching SELECT1
 * row. It then sums C216 of that row's SZAKYO1 rows into four per-call fields, keyed by the C211
 * text. The totals reach the form fields unless those fields are Fixed. S11F211 gets either a
 * single note or heir names three per line. The revision flag field's visibility follows
 * X_SHINKOKUKUBUN.
 */
namespace Hand.Fendevio.Sozok31
{
    using Hand.Fendevio.Lambda;
    using System;
    using System.Data;

    public class CalculateS11F21 : ICalculate
    {
        /// <summary>
        /// These four accumulators hold one category total each and are reset to zero at the start
        /// of every Calculate call.
        /// </summary>
        private decimal S11F21_T_1_1_1;
        private decimal S11F21_T_1_1_2;
        private decimal S11F21_T_1_1_4;
        private decimal S11F21_T_1_1_7;

        public string FormName
        {
            get
            {
                return "S11F21";
            }
        }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            DB.SELECT1Row selectRow;
            DB.SZAKYO1Row landRow;
            DB.KSOZK11Row heirRow;
            DataRow[] propertyRows;
            DataRow[] heirRows;
            object count;
            bool hasHeirs;
            string line = string.Empty;
            int viewidx_ = 1;
            System.Text.Encoding.GetEncoding("utf-8");
            try
            {
                count = ((DB)D.T).KSOZK11.Compute("COUNT(VIEWIDX)", "C37=0");
                // True when at least one KSOZK11 row has C37=0; COUNT returning DBNull or 0 gives
                // false.
                hasHeirs = !Convert.IsDBNull(count) && (((int)count) != 0);
                this.S11F21_T_1_1_1 = 0M;
                this.S11F21_T_1_1_2 = 0M;
                this.S11F21_T_1_1_4 = 0M;
                this.S11F21_T_1_1_7 = 0M;
                propertyRows = ((DB)D.T).SZAIRI1.Select("C201=1", string.Empty);
                for (int i = 0; i < propertyRows.Length; i++)
                {
                    // A property row with no matching SELECT1 row is still totalled; only the copy
                    // step is skipped.
                    selectRow = CalculateCommon.IsSELECT1Row(D, (int)propertyRows[i]["C1"]);
                    if (selectRow != null)
                    {
                        if (selectRow.C116 != ((string)propertyRows[i]["C116"]))
                        {
                            selectRow.C116 = (string)propertyRows[i]["C116"];
                        }
                        if (selectRow.C117 != ((string)propertyRows[i]["C117"]))
                        {
                            selectRow.C117 = (string)propertyRows[i]["C117"];
                        }
                    }
                    // Only SZAKYO1 rows with nonzero C102 that belong to this property by C2 are
                    // taken, in C5 order.
                    foreach (DataRow dataRow in ((DB)D.T).SZAKYO1.Select("C102<>0 AND C2=" + propertyRows[i]["C1"].ToString(), "C5"))
                    {
                        landRow = dataRow as DB.SZAKYO1Row;
                        // Rows whose C211 matches none of the four labels add nothing, and C216 is
                        // text parsed by StringToDecimal.
                        switch (landRow.C211)
                        {
                            case "特定事業用宅地等":
                                this.S11F21_T_1_1_1 += SozokuUtility.StringToDecimal(landRow.C216);
                                continue;

                            case "特定居住用宅地等":
                                this.S11F21_T_1_1_2 += SozokuUtility.StringToDecimal(landRow.C216);
                                continue;

                            case "貸付事業用宅地等":
                                this.S11F21_T_1_1_4 += SozokuUtility.StringToDecimal(landRow.C216);
                                continue;

                            case "特定同族会社事業用宅地等":
                                this.S11F21_T_1_1_7 += SozokuUtility.StringToDecimal(landRow.C216);
                                continue;
                        }
                    }
                }
                // A Fixed field keeps its entered value instead of the summed total.
                if (D["S11F21_T_1_1_1"].A != FieldAttribute.Fixed)
                {
                    D["S11F21_T_1_1_1"].S = this.S11F21_T_1_1_1.ToString("###,###,###,###,##0.00############");
                }
                if (D["S11F21_T_1_1_2"].A != FieldAttribute.Fixed)
                {
                    D["S11F21_T_1_1_2"].S = this.S11F21_T_1_1_2.ToString("###,###,###,###,##0.00############");
                }
                if (D["S11F21_T_1_1_7"].A != FieldAttribute.Fixed)
                {
                    D["S11F21_T_1_1_7"].S = this.S11F21_T_1_1_7.ToString("###,###,###,###,##0.00############");
                }
                // The sum uses the field values, not the accumulators, so Fixed entries take part.
                D["S11F21_T_1_1_8"].C = D["S11F21_T_1_1_1"].C + D["S11F21_T_1_1_7"].C;
                CalculateDefault.DeleteInitDBRows(D, "S11F211", string.Empty);
                // The first matching flag wins and writes one note into row 1 in place of names.
                // The S11F20 flag is checked first, then S11F10, then the revision case. Without
                // heirs, every branch writes nothing, since the name query uses the same C37=0
                // filter.
                if ((D["S11F20_T_3_1_1"].I == 1L) & hasHeirs)
                {
                    this.SetS11F211Row(D, 1, "第11表付表2に記載");
                }
                else if ((D["S11F10_T_3_1_1"].I == 1L) & hasHeirs)
                {
                    this.SetS11F211Row(D, 1, "第11表付表2の2に記載");
                }
                else if (((D["X_SHINKOKUKUBUN"].S == "修正") && (D["S11F21_T_2_1_1"].I == 1L)) & hasHeirs)
                {
                    this.SetS11F211Row(D, 1, "修正申告用の帳票には記載欄がありません");
                }
                else
                {
                    heirRows = ((DB)D.T).KSOZK11.Select("C37=0", "C1");
                    for (int j = 0; j < heirRows.Length; j++)
                    {
                        heirRow = heirRows[j] as DB.KSOZK11Row;
                        string padding = string.Empty;
                        // Names are padded to width 30 each and grouped three per line, so seven
                        // heirs give two full rows plus one row holding the seventh name.
                        line = line + heirRow.C11 + padding.PadRight(30 - CalculateCommon.IsMojiCount(heirRow.C11));
                        if (((j + 1) % 3) == 0)
                        {
                            this.SetS11F211Row(D, viewidx_, line);
                            viewidx_++;
                            line = string.Empty;
                        }
                    }
                    if (heirRows.Length != 0)
                    {
                        if ((heirRows.Length % 3) != 0)
                        {
                            this.SetS11F211Row(D, viewidx_, line);
                        }
                        else
                        {
                            viewidx_--;
                        }
                    }
                }
                // T_1_1_4 is written here, before the two figures that test it for zero.
                if (D["S11F21_T_1_1_4"].A != FieldAttribute.Fixed)
                {
                    D["S11F21_T_1_1_4"].S = this.S11F21_T_1_1_4.ToString("###,###,###,###,##0.00############");
                }
                // Both weighted figures read "0.00" when T_1_1_4 is zero. Otherwise T_1_1_2 of 330
                // gives 330*200/330 = 200, and T_1_1_8 of 200 gives 200*200/400 = 100.
                D["S11F21_T_1_1_3"].S = (D["S11F21_T_1_1_4"].C == 0M) ? "0.00" : ((D["S11F21_T_1_1_2"].C * 200M) / 330M).ToString("###,###,###,###,##0.00############");
                D["S11F21_T_1_1_5"].S = (D["S11F21_T_1_1_4"].C == 0M) ? "0.00" : ((D["S11F21_T_1_1_8"].C * 200M) / 400M).ToString("###,###,###,###,##0.00############");
                if (D["S11F21_T_1_1_6"].A != FieldAttribute.Fixed)
                {
                    // With T_1_1_3 = 100, T_1_1_4 = 20 and T_1_1_5 = 100, this total is 220, and
                    // S11F20 takes it as its first area when T_1_1_4 is nonzero.
                    D["S11F21_T_1_1_6"].S = (D["S11F21_T_1_1_3"].C + D["S11F21_T_1_1_4"].C + D["S11F21_T_1_1_5"].C).ToString("###,###,###,###,##0.00############");
                }
                // Only a revision return makes the flag editable; any other kind hides it and sets
                // it to 0.
                if (D["X_SHINKOKUKUBUN"].S == "修正")
                {
                    D["S11F21_T_2_1_1"].A = FieldAttribute.Input;
                }
                else
                {
                    D["S11F21_T_2_1_1"].A = FieldAttribute.Hidden;
                    D["S11F21_T_2_1_1"].I = 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes C10_ into the S11F211 row with the given VIEWIDX, adding the row if none exists,
        /// and returns that row.
        /// </summary>
        private DB.S11F211Row SetS11F211Row(DataManager D, int VIEWIDX_, string C10_)
        {
            DB.S11F211Row row = null;
            DataRow[] rows = null;
            try
            {
                rows = ((DB)D.T).S11F211.Select("VIEWIDX=" + VIEWIDX_.ToString());
                if (rows.Length != 0)
                {
                    row = rows[0] as DB.S11F211Row;
                }
                else
                {
                    row = ((DB)D.T).S11F211.NewS11F211Row();
                    row.VIEWIDX = VIEWIDX_;
                    ((DB)D.T).S11F211.AddS11F211Row(row);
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
