/*
 * Decides whether a form ID counts as selected for the product held in a Lambda.DataManager, and
 * offers DataTable helpers for counting, totalling, blank rows and emptiness tests. IsSelect reads
 * dm_.Product and hands dm_ and ID_ to one product method. Each product method is a switch over
 * ID_ strings that combines field reads through dm_[key] (.C, .I, .S), filters and sums on
 * dm_.T.Tables, IsExistHashData and IsExistTableData, and form selection through
 * MenuUtility.IsFormSelected or IsSelectMenu, and an ID with no case yields false. The class keeps
 * no state between calls. The row helpers share two conventions: only columns whose names start
 * with 'C' carry data, and a VIEWIDX column orders the rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.MahoujinShared31
{
    /// <summary>
    /// All members are static or const, so callers use the class without an instance, and each
    /// result depends only on the arguments passed in and on the tables they reach.
    /// </summary>
    public class MahoujinShared
    {
        /// <summary>
        /// Besides being public, this value is the column-number stride used in IsSelectHotei. For
        /// HOUSYU it steps C115, C125 … C165, for SIYORY and HIKYJU it steps from C25, and for
        /// NHOSYU it steps the pairs C11/C13, C21/C23 and so on. Changing it moves every one of
        /// those loops onto different columns.
        /// </summary>
        public const int IKKATSU = 10;
        public const int MEISAI = 1;
        public const int EMPTY = 0;
        public const int SYOKEI1 = -1;
        public const int SYOKEI2 = -2;
        public const int SYOKEI3 = -3;
        public const int PAGEKEI = -10;
        public const int SOKEI = -20;
        public const int EMPTYKEI = -99;
        public const int FIX_20DAY = 20;
        public const int FIX_MONTHLY = 30;
        public const int FIX_MONTHLY2 = 32;
        public const int FIX_YEARLY = 40;
        public const int EVERYDAY = 99;
        public const int DATE_NONE = 0; //期間が空の日付

        /// <summary>
        /// Casts dm_.Product to MahoujinCommon2.ProductType and hands the same dm_ and ID_ to the
        /// matching product method. A null dm_ returns false before the cast, and a product value
        /// with no case also returns false, so these two inputs give false rather than an
        /// exception. The product methods dereference dm_ without a null check of their own, so
        /// this guard only covers calls that come through here.
        /// </summary>
        public static bool IsSelect(Lambda.DataManager dm_, string ID_)
        {
            if (dm_ != null)
            {
                switch ((MahoujinCommon2.ProductType)dm_.Product)
                {
                    case MahoujinCommon2.ProductType.HOJIN:
                        return IsSelectHojin(dm_, ID_);
                    case MahoujinCommon2.ProductType.UCHIWAKE:
                        return IsSelectUchiwake(dm_, ID_);
                    case MahoujinCommon2.ProductType.SHOTOKU:
                        return IsSelectShotoku(dm_, ID_);
                    case MahoujinCommon2.ProductType.SHOHI:
                        return IsSelectShohi(dm_, ID_);
                    case MahoujinCommon2.ProductType.HOTEI:
                        return IsSelectHotei(dm_, ID_);
                    case MahoujinCommon2.ProductType.GENKA:
                        return IsSelectGenka(dm_, ID_);
                    case MahoujinCommon2.ProductType.SOZOKU:
                        return IsSelectSozoku(dm_, ID_);
                    default:
                        return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Evaluates one ID for the corporate product. Most cases assign IsSelected and break,
        /// while the H11010, H14040 and LKURIC loops return true directly at the first non-zero
        /// field. Lookups go through dm_.T.Tables[name]; that indexer returns null for a name it
        /// does not hold, so a missing table makes the following Select, Rows or Compute call
        /// throw. The exception then leaves the method through the rethrowing catch.
        /// </summary>
        public static bool IsSelectHojin(Lambda.DataManager dm_, string ID_)
        {
            bool IsSelected = false;

            bool chk2;
            // Filter entries for IsExistHashData. Only KZDAIN and DSOUFU add an entry before the
            // call; every other case passes the dictionary empty.
            Dictionary<string, string> criList;
            // Passed as the third argument of IsExistHashData, but only by KZDAIN, KZTMP1 and
            // KZTMP2. The two KZTMP cases each add one column name, and KZDAIN passes the list
            // empty.
            List<string> selectTables;

            int i;
            int j;

            // Only the C06430 case uses this flag. It starts from the CKKISO test and may be
            // narrowed by the declaration kind before it is copied into IsSelected.
            bool tekiyoShinkokuBuf = false;

            try
            {
                criList = new Dictionary<string, string>();
                selectTables = new List<string>();
                // Computed once, before the switch, as whether this same ID_ is selected in
                // MenuUtility under "HOJIN". Many cases AND it with their data test, so a form
                // that is not selected there stays unselected even when its amounts are non-zero.
                // Cases that do not mention chk2 ignore it, although it is still evaluated for
                // them.
                chk2 = MenuUtility.IsFormSelected(dm_, ID_, "HOJIN");
                switch (ID_)
                {
                    // Looks in KZDAIR rather than in a table named after ID_, with one criterion:
                    // KZDAIR_T_5_2_1 equal to "1". The Shotoku, Shohi and Hotei methods query the
                    // same KZDAIR group through T_5_1_1, T_5_3_1 and T_5_4_1, so each product keys
                    // on its own column.
                    case "KZDAIN":
                        criList.Add("KZDAIR_T_5_2_1", "1");
                        IsSelected = dm_.IsExistHashData("KZDAIR", criList, selectTables);
                        break;
                    case "KZTMP1":
                        // criList stays empty here, so the only narrowing is the one column name
                        // placed in selectTables.
                        selectTables.Add("KZTMP1_T_1_1_29");
                        IsSelected = dm_.IsExistHashData(ID_, criList, selectTables);
                        break;
                    case "KZTMP2":
                        selectTables.Add("KZTMP2_T_1_1_29");
                        IsSelected = dm_.IsExistHashData(ID_, criList, selectTables);
                        break;
                    case "H01011":
                    case "H01012":
                        IsSelected = true;
                        break;
                    case "H02000":
                        // Selected only when all three K01000 fields are zero; a non-zero value in
                        // any one of them hides the form.
                        IsSelected = (dm_["K01000_T_1_1_19"].C == 0) && (dm_["K01000_T_1_1_20"].C == 0)
                            && (dm_["K01000_T_1_1_41"].C == 0);
                        break;
                    case "H03013":
                    case "H03011":
                        // All three conditions must hold: H03010_T_3_1_1 is zero, the declaration
                        // kind code is not 2, and H02000_T_1_2_8 equals the literal text after
                        // trimming. Because of the Trim, a value that differs only by leading or
                        // trailing spaces still matches.
                        IsSelected = (dm_["H03010_T_3_1_1"].C == Decimal.Zero)
                            && (dm_["X_SHINKOKUKBNkubunCD"].C != 2) && (dm_["H02000_T_1_2_8"].S.Trim().Equals("特定同族会社"));
                        break;

                    case "H04000":
                    case "H05010":
                    case "H05020":
                        IsSelected = true;
                        break;

                    case "H06012":
                        // The flag for this form is taken from the H06010 data rather than from an
                        // H06012 key.
                        IsSelected = (dm_["H06010_T_1_3_13"].C != 0);
                        break;

                    case "H06020":

                        IsSelected = ((dm_["H06020_T_1_1_3"].C != 0) || (dm_["H06020_T_1_1_19"].C != 0) || (dm_["H06020_T_1_1_23"].C != 0));
                        break;
                    case "H06023":
                        IsSelected = (dm_["H06023_T_2_1_1"].C != 0) || (dm_["H06023_T_2_1_2"].C != 0);
                        break;
                    case "H06024":
                    case "H06025":
                        // Filters H060231 on C44 = 1; a single matching row is enough for both
                        // IDs. C44 is compared as a number in the filter expression.
                        IsSelected = dm_.T.Tables["H060231"].Select("C44 = 1").Length != 0;
                        break;
                    case "H06022":
                        IsSelected = (dm_["H06022_T_2_2_13"].C != 0) || (dm_["H06022_T_2_2_14"].C != 0);
                        break;
                    case "H06032":
                        IsSelected = (dm_["H06030_T_1_2_4"].C != 0) || (dm_["H06030_T_1_2_5"].C != 0)
                            || (dm_["H06030_T_2_2_22"].C != 0) || (dm_["H06030_T_2_5_7"].C != 0);
                        break;
                    case "H06031":
                        IsSelected = (dm_["H06031_T_1_2_2"].C != 0) || (dm_["H06031_T_1_2_3"].C != 0);
                        break;

                    case "H06040":
                        IsSelected = (dm_["H06040_T_1_1_1"].C != 0) || (dm_["H06040_T_1_1_2"].C != 0) || (dm_["H06040_T_1_1_3"].C != 0)
                            || (dm_["H06040_T_1_1_4"].C != 0);
                        break;
                    case "H06043":
                        IsSelected = (dm_["H06043_T_1_1_1"].C != 0) || (dm_["H06043_T_1_1_2"].C != 0);
                        break;
                    case "H06042":
                        IsSelected = (dm_["H06042_T_1_1_1"].C != 0) || (dm_["H06042_T_1_1_2"].C != 0);
                        break;

                    case "H06052":
                        IsSelected = (dm_["H06052_T_1_3_5"].C != 0);
                        break;

                    case "H06580":
                        // The amount test counts only when chk2 is true. For example,
                        // H06580_T_1_1_1 = 3000 with the form unselected in the HOJIN menu still
                        // gives false.
                        IsSelected = chk2 && (dm_["H06580_T_1_1_1"].C != 0);
                        break;
                    case "H06581":
                        // Selection depends on the sum of six fields, not on each field alone. For
                        // example, 500 in T_2_1_3 and -500 in T_2_1_6, with the rest zero, sum to
                        // 0, so the form is not selected even though two fields are non-zero.
                        IsSelected = chk2 && ((dm_["H06581_T_2_1_3"].C + dm_["H06581_T_2_1_6"].C + dm_["H06581_T_2_1_11"].C + dm_["H06581_T_2_1_14"].C
                                             + dm_["H06581_T_2_1_17"].C + dm_["H06581_T_2_1_99"].C) != 0);
                        break;
                    case "H06290":
                        // Uses the two-argument IsExistHashData overload with an empty criList, so
                        // only the existence of data under ID_ is asked.
                        IsSelected = dm_.IsExistHashData(ID_, criList);
                        break;
                    // H06350 and H06370 check each other. When both are selected in the menu, each
                    // one also needs its own literal "選択" flag (H06310_T_5_1_1 here,
                    // H06320_T_4_1_1 there). When only one of them is selected, its amount test
                    // alone decides.
                    case "H06350":
                        if (chk2)
                        {
                            if (MenuUtility.IsFormSelected(dm_, "H06370", "HOJIN"))
                            {
                                // The flag text is compared exactly, with no Trim, so any
                                // surrounding spaces stop it from matching.
                                IsSelected = (dm_["H06310_T_5_1_1"].S == "選択" && (dm_["H06310_T_1_1_1"].C != 0 || dm_["H06310_T_1_1_17"].C != 0));
                            }
                            else
                            {
                                IsSelected = (dm_["H06310_T_1_1_1"].C != 0 || dm_["H06310_T_1_1_17"].C != 0);
                            }
                        }
                        else
                            IsSelected = false;

                        break;
                    case "H06370":
                        if (chk2)
                        {
                            // This mirrors H06350 with the tables swapped. Amounts come from
                            // H06320, and the partner form checked is H06350.
                            if (MenuUtility.IsFormSelected(dm_, "H06350", "HOJIN"))
                            {
                                IsSelected = (dm_["H06320_T_4_1_1"].S == "選択" && (dm_["H06320_T_1_1_1"].C != 0 || dm_["H06320_T_1_1_9"].C != 0));
                            }
                            else
                            {
                                IsSelected = (dm_["H06320_T_1_1_1"].C != 0 || dm_["H06320_T_1_1_9"].C != 0);
                            }
                        }
                        else
                            IsSelected = false;

                        break;
                    case "H06510":
                        if (chk2)
                        {
                            IsSelected = ((dm_["H06510_T_1_1_1"].C != 0) || (dm_["H06510_T_1_2_5"].C != 0));
                        }
                        else
                            IsSelected = false;

                        break;
                    case "H06380":
                        if (chk2)
                        {
                            // Besides chk2 and the two H06330 amounts, this case needs the integer
                            // K01000_T_2_1_7 to be 0; any other value hides the form.
                            IsSelected = (dm_["K01000_T_2_1_7"].I == 0) && ((dm_["H06330_T_2_1_1"].C != 0) || (dm_["H06330_T_2_2_9"].C != 0));
                        }
                        else
                            IsSelected = false;

                        break;
                    case "H06340":
                        IsSelected = (dm_["H06340_T_1_4_8"].C != 0) || (dm_["H06340_T_2_4_7"].C != 0);
                        break;
                    case "H06540":
                        if (chk2)
                        {
                            IsSelected = ((dm_["H06540_T_1_1_1"].C != 0) || (dm_["H06540_T_1_1_9"].C != 0));
                        }
                        else
                            IsSelected = false;

                        break;
                    case "H06120":
                        IsSelected = chk2 && (dm_["H06120_T_1_1_1"].C != 0);
                        break;
                    case "H06390":
                        IsSelected = chk2 && (dm_["H06090_T_1_1_1"].C != 0 || dm_["H06090_T_1_1_13"].C != 0);
                        break;
                    // Both IDs share one rule. When H06200 or H06530 is also selected in the menu,
                    // only the literal flag in H06260_T_3_1_1 decides; otherwise a non-zero
                    // H06260_T_1_2_1 or H06260_T_7_1_1 is needed.
                    case "H06261":
                    case "H06262":
                        if (chk2)
                        {
                            if (MenuUtility.IsFormSelected(dm_, "H06200", "HOJIN") || MenuUtility.IsFormSelected(dm_, "H06530", "HOJIN"))
                            {
                                IsSelected = dm_["H06260_T_3_1_1"].S == "選択";
                            }
                            else
                            {
                                IsSelected = ((dm_["H06260_T_1_2_1"].C != 0) || (dm_["H06260_T_7_1_1"].C != 0));
                            }
                        }
                        else
                            IsSelected = false;

                        break;
                    case "H06170":
                        IsSelected = chk2 && ((dm_["H06170_T_1_2_1"].C != 0) || (dm_["H06170_T_1_2_10"].C != 0));

                        break;
                    case "H06490":
                        IsSelected = chk2 && ((dm_["H06490_T_1_1_1"].C != 0) || (dm_["H06490_T_1_1_9"].C != 0));

                        break;
                    case "H06520":
                        IsSelected = chk2 && ((dm_["H06520_T_1_1_1"].C != 0) || (dm_["H06520_T_1_1_10"].C != 0));

                        break;
                    // H06530_T_6_1_3 splits the two pairs: a value other than 1 allows
                    // H06200/H06201, and a value of 1 allows H06530/H06531. For any one value, the
                    // amount-based tests can pass for only one pair. When H06261 is selected,
                    // H06200 can also be chosen through its literal flag alone, whatever that
                    // switch holds.
                    case "H06200":
                        if (chk2)
                        {
                            if (MenuUtility.IsFormSelected(dm_, "H06261", "HOJIN"))
                            {
                                // The flag test stands alone on the left of the OR, so a set flag
                                // selects the form even when H06530_T_6_1_3 is 1. The right side
                                // uses H06200_T_1_6_1, which is a different amount from the one
                                // tested in the else branch.
                                IsSelected = (dm_["H06200_T_5_1_1"].S == "選択") || (dm_["H06530_T_6_1_3"].I != 1 && (dm_["H06200_T_1_6_1"].C != 0));
                            }
                            else
                            {
                                IsSelected = (dm_["H06530_T_6_1_3"].I != 1 && (dm_["H06200_T_1_2_1"].C != 0 || dm_["H06200_T_1_4_6"].C != 0));
                            }
                        }
                        else
                            IsSelected = false;

                        break;
                    case "H06201":
                        if (chk2)
                        {
                            // Follows H06200 on the same switch: H06530_T_6_1_3 other than 1, plus
                            // a non-zero H06201_T_1_3_10.
                            IsSelected = (dm_["H06530_T_6_1_3"].I != 1 && dm_["H06201_T_1_3_10"].C != 0);
                        }
                        else
                            IsSelected = false;

                        break;
                    case "H06530":
                        if (chk2)
                        {
                            if (MenuUtility.IsFormSelected(dm_, "H06261", "HOJIN"))
                            {
                                // This is the H06530 side of the switch and mirrors H06200. A
                                // literal flag in H06530_T_6_1_1 selects the form outright;
                                // otherwise the switch must equal 1 and H06530_T_1_2_1 must be
                                // non-zero.
                                IsSelected = (dm_["H06530_T_6_1_1"].S == "選択") || (dm_["H06530_T_6_1_3"].I == 1 && dm_["H06530_T_1_2_1"].C != 0);
                            }
                            else
                            {
                                IsSelected = (dm_["H06530_T_6_1_3"].I == 1 && (dm_["H06530_T_1_1_1"].C != 0 || dm_["H06530_T_1_2_10"].C != 0));
                            }
                        }
                        else
                            IsSelected = false;

                        break;
                    case "H06531":
                        if (chk2)
                        {
                            // Pairs with H06530: the switch must be 1 and H06531_T_1_2_8 must be
                            // non-zero.
                            IsSelected = (dm_["H06530_T_6_1_3"].I == 1 && dm_["H06531_T_1_2_8"].C != 0);

                        }
                        else
                            IsSelected = false;

                        break;
                    case "H06250":
                        IsSelected = chk2 && ((dm_["H06250_T_1_1_1"].C != 0) || (dm_["H06250_T_1_1_13"].C != 0));
                        break;
                    case "H07010":
                        IsSelected = (dm_["H07010_T_1_2_99"].C != 0) || (dm_["H07010_T_2_1_1"].C != 0);
                        break;
                    case "H07020":
                        IsSelected = chk2 && ((dm_["H07020_T_1_2_6"].C != 0) || (dm_["H07020_T_2_2_5"].C != 0));
                        break;
                    case "H07030":
                        IsSelected = chk2 && ((dm_["H07030_T_1_3_2"].C != 0));
                        break;
                    case "H08000":
                        IsSelected = (dm_["H08000_T_1_1_12"].C != 0) || (dm_["H08000_T_1_2_12"].C != 0);
                        break;
                    case "H08020":
                        // The Rows.Count guard matters because Sum over zero rows returns DBNull,
                        // and the (decimal) cast would throw on it. With rows present, the sum of
                        // C13 decides. For example, rows holding 1000 and -1000 sum to 0, so the
                        // form is not selected.
                        IsSelected = dm_.T.Tables["H080201"].Rows.Count > 0 ? 0 != (decimal)dm_.T.Tables["H080201"].Compute("Sum(C13)", "") : false;
                        break;
                    case "H10070":
                        if (chk2)
                        {
                            IsSelected = ((dm_["H10070_T_1_1_2"].C != 0) || (dm_["H10070_T_2_2_3"].C != 0) || (dm_["H10070_T_4_1_8"].C != 0)
                                || (dm_["H10070_T_4_2_8"].C != 0) || (dm_["H10070_T_4_3_8"].C != 0) || (dm_["H10070_T_4_4_8"].C != 0) || (dm_["H10070_T_4_5_8"].C != 0) || (dm_["H10070_T_6_1_1"].C != 0));
                        }
                        else
                            IsSelected = false;

                        break;
                    case "H11010":
                        // Builds the names H11010_T_1_1_1 through H11010_T_1_1_21 and returns true
                        // at the first non-zero value, which skips the IsSelected assignment. The
                        // false below is reached only when all 21 fields are zero.
                        for (i = 1; i <= 21; i++)
                        {
                            if (dm_[String.Concat("H11010_T_1_1_", Convert.ToString(i))].C != 0)
                            {
                                return true;
                            }
                        }
                        IsSelected = false;
                        break;
                    case "H11012":
                        IsSelected = (dm_["H11012_T_1_1_1"].C != 0);
                        break;
                    case "H11020":
                        IsSelected = (dm_["H11020_T_1_2_1"].C != 0);
                        break;
                    case "H14010":
                        IsSelected = (dm_["H14010_T_1_1_11"].C != 0);
                        break;
                    case "H14011":
                        // Selected only when H14010_T_1_1_14 equals exactly 1 and H14010_T_4_1_1
                        // is zero; a value of 2 in the first field does not qualify.
                        IsSelected = (dm_["H14010_T_1_1_14"].C == 1) && (dm_["H14010_T_4_1_1"].C == 0);
                        break;
                    case "H14020":
                        IsSelected = (dm_["H14020_T_1_1_7"].C != 0) || (dm_["H14020_T_1_1_22"].C != 0)
                            || (dm_["H14020_T_1_2_5"].C != 0) || (dm_["H14020_T_1_2_17"].C != 0);
                        break;
                    case "H14040":
                        // Scans the eight fields H14040_T_1_1_1 to _8 and returns true at the
                        // first non-zero one.
                        for (i = 1; i <= 8; i++)
                        {
                            if (dm_[String.Concat("H14040_T_1_1_", Convert.ToString(i))].C != 0)
                            {
                                return true;
                            }
                        }
                        IsSelected = false;
                        break;
                    case "H15000":
                        IsSelected = (dm_["H15000_T_2_1_1"].C != 0);
                        break;
                    case "H16010":
                    case "H16020":
                    case "H16040":
                        // The table checked is the ID with "1" appended. For example, "H16010"
                        // looks in "H160101".
                        IsSelected = dm_.IsExistTableData(ID_ + "1");
                        break;
                    case "H16060":
                        // Checks two tables, H160601 and H160602; data in either one is enough.
                        IsSelected = (dm_.IsExistTableData(ID_ + "1") || dm_.IsExistTableData(ID_ + "2"));
                        break;
                    case "H16070":
                        IsSelected = (dm_["H16070_T_1_1_1"].C != 0);
                        break;
                    case "H16080":
                        IsSelected = dm_.IsExistHashData(ID_, criList);
                        break;
                    case "H16090":
                        // Hash data under ID_ or rows in the ID_+"1" table; either source selects
                        // the form.
                        IsSelected = dm_.IsExistHashData(ID_, criList) || dm_.IsExistTableData(ID_ + "1");
                        break;
                    case "H16100":
                        IsSelected = dm_.IsExistHashData(ID_, criList);
                        break;
                    case "H17040":
                        IsSelected = (dm_.IsExistHashData(ID_, criList) || dm_.IsExistTableData(ID_ + "1"));
                        break;
                    case "HKANPU":
                        IsSelected = dm_["HKANPU_T_2_1_15"].C != 0;
                        break;
                    case "HSINS1":
                    case "HSINS2":
                        // String.Format inserts the ID itself, so HSINS1 reads HSINS1_T_2_1_15 and
                        // HSINS2 reads HSINS2_T_2_1_15.
                        IsSelected = dm_[String.Format("{0}_T_2_1_15", ID_)].C != 0;
                        break;
                    case "HKURIM":
                        // Combines the two HSINS rules: HKURIM is selected when either HSINS1 or
                        // HSINS2 would be.
                        IsSelected = (dm_["HSINS1_T_2_1_15"].C != 0) || (dm_["HSINS2_T_2_1_15"].C != 0);
                        break;
                    case "HSONSI":
                        IsSelected = (dm_["HSONSI_T_1_1_8"].C != 0);
                        break;
                    case "HSAIGA":
                        IsSelected = (dm_["HSAIGA_T_1_2_1"].C != 0);
                        break;
                    case "HSAIEK":
                        IsSelected = dm_["HSAIEK_T_1_2_1"].C != 0 || dm_["HSAIEK_T_1_2_2"].C != 0;
                        break;
                    case "HTEKIY":
                        // Reads a field of H01010, not of HTEKIY, and compares it exactly with no
                        // Trim.
                        IsSelected = dm_["H01010_T_5_2_2"].S == "有";
                        break;
                    case "HT0007":
                    case "HT0010":
                    case "HT0049":
                    case "HT0015":
                    case "HT0016":
                    case "HT0018":
                    case "HT0019":
                    case "HT0031":
                    case "HT0032":
                    case "HT0033":
                    case "HT0037":
                    case "HT0038":
                    case "HT0041":
                    case "HT0002":
                    case "HT0006":
                    case "HT0024":
                    case "HT0034":
                    case "HT0040":
                    case "HT0043":
                    case "HT0045":
                    case "HT0046":
                    case "HT0048":
                    case "HT0051":
                    case "HT0052":
                    case "HT0053":
                    case "HT0054":
                    case "HT0055":
                    case "HT0056":
                    case "HT0057":
                    case "HT0058":
                    case "HT0059":
                        // Every ID in this list uses the same two-source test: hash data keyed by
                        // the ID, or at least one row in the ID_+"1" table.
                        IsSelected = (dm_.IsExistHashData(ID_, criList) || dm_.IsExistTableData(ID_ + "1"));
                        break;
                    case "H05011":
                    case "H06560":
                    case "H06570":
                    case "H07011":
                    case "H09020":
                    case "H10050":
                    case "H10110":
                    case "H10080":
                    case "H12010":
                    case "H12100":
                    case "H12130":
                    case "H13010":
                    case "H13020":
                    case "H13030":
                    case "H13040":
                    case "H13050":
                    case "H14050":
                    case "H16110":
                    case "HSOSIK":
                        // For these IDs, the selected state is only whether the form is selected
                        // in the menu under "HIREN"; no field values are consulted.
                        IsSelected = MenuUtility.IsFormSelected(dm_, ID_, "HIREN");
                        break;
                    case "H10081":
                        // Needs the HIREN menu selection and a non-zero total of four H10080
                        // fields. As with H06581, values that cancel each other give a zero total
                        // and leave the form unselected.
                        IsSelected = MenuUtility.IsFormSelected(dm_, ID_, "HIREN") && (dm_["H10080_T_2_1_2"].C + dm_["H10080_T_4_1_3"].C
                                            + dm_["H10080_T_7_1_4"].C + dm_["H10080_T_8_1_7"].C != 0);
                        break;
                    case "C06007":
                        IsSelected = dm_.T.Tables["C060001"].Rows.Count > 0;
                        break;
                    case "C06230":
                        IsSelected = (dm_["C06230_T_1_5_12"].C != 0);
                        break;
                    case "C06430":
                        tekiyoShinkokuBuf = dm_["CKKISO_T_5_1_1"].S.Trim().Equals("有");
                        // By default, only the trimmed CKKISO_T_5_1_1 value decides. For the
                        // declaration kind ShinkokuType.Kessan, the result is recomputed so that
                        // CKYOTU_T_6_1_3 must also hold its literal value, which means Kessan can
                        // only narrow the default, never widen it.
                        if (dm_["X_SHINKOKUKBNkubunCD"].I == (int)ShinkokuType.Kessan)
                        {
                            tekiyoShinkokuBuf = dm_["CKYOTU_T_6_1_3"].S == "要" && dm_["CKKISO_T_5_1_1"].S.Trim().Equals("有");
                        }
                        IsSelected = tekiyoShinkokuBuf;
                        break;
                    case "C06500":
                        // Needs CKYOTU_T_10_1_1 to be Kubun0 or Kubun2, plus selection under
                        // "TIHOU". Kubun1 is excluded here, while C06600/C06601 accept Kubun1 and
                        // Kubun2.
                        IsSelected = (dm_["CKYOTU_T_10_1_1"].I == (int)JiyujigyoKubun.Kubun0 || dm_["CKYOTU_T_10_1_1"].I == (int)JiyujigyoKubun.Kubun2)
                            && MenuUtility.IsFormSelected(dm_, ID_, "TIHOU");
                        break;
                    case "C06520":
                        // The same first two conditions recur through C06550: C06520_T_3_1_1 other
                        // than gensenIchiji.Yes, and CKYOTU_T_6_1_1 equal to the literal
                        // company-type text. C06523, C06524 and C06561 instead require
                        // C06520_T_3_1_1 to be 0, and C06570 requires its integer to be other than
                        // 2.
                        IsSelected = dm_["C06520_T_3_1_1"].C != (int)gensenIchiji.Yes && dm_["CKYOTU_T_6_1_1"].S == "外形標準課税法人";
                        break;
                    case "C06522":
                        IsSelected = dm_["C06520_T_3_1_1"].C != (int)gensenIchiji.Yes && dm_["CKYOTU_T_6_1_1"].S == "外形標準課税法人"
                            && (dm_["C06522_T_4_1_1"].C != 0 || dm_["C06522_T_4_1_2"].C != 0 || dm_["C06522_T_4_2_1"].C != 0);
                        break;
                    case "C06523":
                        IsSelected = dm_["C06520_T_3_1_1"].C == 0 && dm_["CKYOTU_T_6_1_1"].S == "外形標準課税法人"
                            && (dm_["C06523_T_4_1_2"].C != 0 || dm_["C06523_T_1_1_8"].C != 0 || dm_["C06523_T_2_1_2"].C != 0 || dm_["C06523_T_2_1_10"].C != 0
                                || dm_["C06523_T_2_2_6"].C != 0 || dm_["C06523_T_3_1_5"].C != 0);
                        break;
                    case "C06524":
                        IsSelected = dm_["C06520_T_3_1_1"].C == 0 && dm_["CKYOTU_T_6_1_1"].S == "外形標準課税法人"
                            && dm_["C06524_T_1_2_14"].C != 0;
                        break;
                    case "C06530":
                        IsSelected = dm_["C06520_T_3_1_1"].C != (int)gensenIchiji.Yes && dm_["CKYOTU_T_6_1_1"].S == "外形標準課税法人";
                        break;
                    case "C06532":
                        IsSelected = dm_["C06520_T_3_1_1"].C != (int)gensenIchiji.Yes && dm_["CKYOTU_T_6_1_1"].S == "外形標準課税法人"
                            && (dm_["C06532_T_1_1_1"].C != 0 || dm_["C06532_T_2_1_1"].C != 0 || dm_["C06532_T_2_1_2"].C != 0);
                        break;
                    case "C06540":
                    case "C06550":
                        IsSelected = dm_["C06520_T_3_1_1"].C != (int)gensenIchiji.Yes && dm_["CKYOTU_T_6_1_1"].S == "外形標準課税法人";
                        break;
                    case "C06561":
                        // The fiscal-year start must fall at or before a cut-off expressed in era,
                        // year and month: any era-4 date, era 5 with a year below 3, or era 5,
                        // year 3, month 3 or earlier. For example, era 5, year 3, month 3 passes,
                        // but month 4 fails. After that, the company-type conditions and a
                        // non-zero C06560 amount must hold.
                        IsSelected = (dm_["X_JIGYONENDOFROMera"].I == 4 || (dm_["X_JIGYONENDOFROMera"].I == 5 && dm_["X_JIGYONENDOFROMyy"].I < 3)
                                        || (dm_["X_JIGYONENDOFROMera"].I == 5 && dm_["X_JIGYONENDOFROMyy"].I == 3 && dm_["X_JIGYONENDOFROMmm"].I <= 3))
                                    && dm_["C06520_T_3_1_1"].I == 0 && dm_["CKYOTU_T_6_1_1"].S == "外形標準課税法人"
                                    && (dm_["C06560_T_1_1_1"].C != 0 || dm_["C06560_T_8_1_2"].C != 0);
                        break;
                    case "C06570":
                        // The date test accepts only era 4, with a year below 31 or with year 31
                        // and a month below 4. For example, era 4, year 31, month 3 passes and
                        // month 4 fails. The row test needs at least one C060001 row with any of
                        // C722 to C727 non-zero.
                        IsSelected =  ((dm_["X_JIGYONENDOFROMera"].I == 4 && dm_["X_JIGYONENDOFROMyy"].I < 31)
                                        || (dm_["X_JIGYONENDOFROMera"].I == 4 && dm_["X_JIGYONENDOFROMyy"].I == 31
                                            && dm_["X_JIGYONENDOFROMmm"].I < 4)) 
                                    && dm_["X_SHINKOKUKBNkubunCD"].I != 2 && dm_["C06520_T_3_1_1"].I != 2 && dm_["CKYOTU_T_6_1_1"].S == "外形標準課税法人"
                                    && dm_.T.Tables["C060001"].Select(new StringBuilder("(C722 <> 0) OR (C723 <> 0) OR (C724 <> 0) OR (C725 <> 0) OR (C726 <> 0) OR (C727 <> 0)").ToString(), "VIEWIDX").Length != 0;
                        break;
                    case "C06600":
                    case "C06601":
                        // The amount keys come from ID_ through String.Format, so C06600 reads
                        // C06600_T_1_2_8 and C06600_T_1_2_21, and C06601 reads its own pair.
                        IsSelected = (dm_["CKYOTU_T_10_1_1"].I == (int)JiyujigyoKubun.Kubun1 || dm_["CKYOTU_T_10_1_1"].I == (int)JiyujigyoKubun.Kubun2)
                            && MenuUtility.IsFormSelected(dm_, ID_, "TIHOU")
                            && (dm_[String.Format("{0}_T_1_2_8", ID_)].C != 0 || dm_[String.Format("{0}_T_1_2_21", ID_)].C != 0);
                        break;
                    case "C06900":
                        IsSelected = dm_["C06900_T_1_2_12"].C != 0 || dm_["C06900_T_1_2_13"].C != 0 || dm_["C06900_T_1_4_13"].C != 0 || dm_["C06900_T_2_2_6"].C != 0;
                        break;
                    case "C06100":
                        // The menu check names C06100, while both amounts are read from C06110
                        // fields.
                        IsSelected = MenuUtility.IsFormSelected(dm_, "C06100", "TIHOU") && (dm_["C06110_T_1_2_4"].C != 0 || dm_["C06110_T_2_2_5"].C != 0);
                        break;
                    case "C06110":
                        IsSelected = MenuUtility.IsFormSelected(dm_, "C06110", "TIHOU") && (dm_["C06110_T_3_3_7"].C != 0 || dm_["C06110_T_3_3_8"].C != 0);
                        break;
                    case "C06120":
                        IsSelected = dm_.IsExistHashData(ID_, criList);
                        break;
                    case "C06140":
                        // Compares C150 and C808 with the string '1' inside the filter; any one
                        // matching row selects the form.
                        IsSelected = dm_.T.Tables["C060001"].Select(new StringBuilder("(C150 = '1') OR (C808 = '1')").ToString(), "VIEWIDX").Length != 0;
                        break;
                    case "C07300":
                        IsSelected = MenuUtility.IsFormSelected(dm_, ID_, "TIHOU") && (dm_["C07300_T_1_1_1"].C != 0);
                        break;
                    case "C10000":
                    case "C10001":
                    case "C10002":
                        // When K01000_T_1_1_40 is 1, or CKYOTU_T_3_1_2 is one of the three listed
                        // ShogakkoKobetsu values, a third CKKISO field (T_1_1_6) also counts.
                        // Otherwise only T_1_1_4 and T_1_1_5 are tested. Each field is trimmed
                        // before it is compared with the literal.
                        if (dm_["K01000_T_1_1_40"].I == 1 || dm_["CKYOTU_T_3_1_2"].I == (int)ShogakkoKobetsu.Kigyo
                            || dm_["CKYOTU_T_3_1_2"].I == (int)ShogakkoKobetsu.Kigyo1
                            || dm_["CKYOTU_T_3_1_2"].I == (int)ShogakkoKobetsu.Shoudan)
                        {
                            IsSelected = dm_["CKKISO_T_1_1_4"].S.Trim().Equals("該当") || dm_["CKKISO_T_1_1_5"].S.Trim().Equals("該当") 
                                || dm_["CKKISO_T_1_1_6"].S.Trim().Equals("該当");
                        }
                        else
                        {
                            IsSelected = dm_["CKKISO_T_1_1_4"].S.Trim().Equals("該当") || dm_["CKKISO_T_1_1_5"].S.Trim().Equals("該当");
                        }
                        break;
                    case "C20003":
                        IsSelected = dm_.T.Tables["C200001"].Rows.Count > 0;
                        break;
                    case "C20230":
                        // Needs rows in C200001 together with the same C06230 amount that C06230
                        // itself tests.
                        IsSelected = dm_.T.Tables["C200001"].Rows.Count > 0 && (dm_["C06230_T_1_5_12"].C != 0);
                        break;
                    case "C20500":
                        // The row filter keeps CJIGYO1 rows whose C3 is not the text '48' and
                        // whose C5 is not empty. At least one such row is needed, in addition to
                        // the TIHOU menu selection and a non-zero C07300_T_1_1_1.
                        IsSelected = MenuUtility.IsFormSelected(dm_, ID_, "TIHOU") && dm_["C07300_T_1_1_1"].C != 0
                            && dm_.T.Tables["CJIGYO1"].Select("(C3 <> '48') AND (C5 <> '')").Length != 0;
                        break;
                    case "C22020":
                        IsSelected = dm_["CKKISO_T_1_1_7"].S.Trim().Equals("該当");
                        break;
                    case "CIRYOU":
                        IsSelected = MenuUtility.IsFormSelected(dm_, ID_, "TIHOU");
                        break;
                    case "NHOJI1":
                        IsSelected = dm_["NHOJIN_T_1_1_8"].C != 0;
                        break;
                    case "NHOJI2":
                        IsSelected = dm_["NHOJIN_T_1_1_15"].C != 0;
                        break;
                    case "NFUKE1":
                        // For the declaration kind ShinkokuType.Kessan, the form is always
                        // selected. For any other kind, it depends on whether C060001 holds at
                        // least one row. The enum is cast to decimal because .C is compared here.
                        if (dm_["X_SHINKOKUKBNkubunCD"].C == (decimal)ShinkokuType.Kessan)
                        {
                            IsSelected = true;
                        }
                        else
                        {
                            IsSelected = dm_.T.Tables["C060001"].Rows.Count > 0;
                        }
                        break;
                    case "NSICHO":
                        // For Kessan, the trimmed CKYOTU_T_6_1_3 must equal the literal; for other
                        // kinds, C200001 must have rows. LSICHO and C20301 use the same pieces.
                        if (dm_["X_SHINKOKUKBNkubunCD"].C == (decimal)ShinkokuType.Kessan)
                        {
                            IsSelected = dm_["CKYOTU_T_6_1_3"].S.Trim().Equals("要");
                        }
                        else
                        {
                            IsSelected = dm_.T.Tables["C200001"].Rows.Count > 0;
                        }
                        break;

                    case "LITRAN":
                        IsSelected = true;
                        break;

                    case "LFUKEN":
                        // Same rule as NFUKE1: always selected for Kessan, otherwise selected when
                        // C060001 has rows.
                        if (dm_["X_SHINKOKUKBNkubunCD"].C == (decimal)ShinkokuType.Kessan)
                        {
                            IsSelected = true;
                        }
                        else
                        {
                            IsSelected = dm_.T.Tables["C060001"].Rows.Count > 0;
                        }
                        break;

                    case "LSICHO":
                        // Same rule as NSICHO.
                        if (dm_["X_SHINKOKUKBNkubunCD"].C == (decimal)ShinkokuType.Kessan)
                        {
                            IsSelected = dm_["CKYOTU_T_6_1_3"].S.Trim().Equals("要");
                        }
                        else
                        {
                            IsSelected = dm_.T.Tables["C200001"].Rows.Count > 0;
                        }
                        break;

                    case "LKURIC":
                        // Checks two rows of seven fields, LKURIC_T_1_1_j and LKURIC_T_1_2_j, for
                        // j from 1 to 7, so 14 fields in all. It returns true at the first
                        // non-zero value.
                        for (j = 1; j <= 7; j++)
                        {
                            if (dm_[String.Concat("LKURIC_T_1_1_", Convert.ToString(j))].C != 0) { return true; }

                            if (dm_[String.Concat("LKURIC_T_1_2_", Convert.ToString(j))].C != 0) { return true; }
                        }
                        IsSelected = false;
                        break;

                    case "DSOUFU":
                        // Adds one criterion: DSOUFU_T_1_1_5 must hold the literal addressee text.
                        // The consumption-tax method adds a second criterion for the same ID.
                        criList.Add("DSOUFU_T_1_1_5", "税務署長");
                        IsSelected = dm_.IsExistHashData(ID_, criList);
                        break;

                    case "DBSHYO":
                        // Each of these five cases filters its own XBRL table for rows whose Value
                        // is not an empty string; one such row selects the form. The StringBuilder
                        // only supplies the filter text.
                        IsSelected = dm_.T.Tables["XBRLBS"].Select(new StringBuilder("(Value <> '')").ToString(), "VIEWIDX").Length != 0;
                        break;

                    case "DPLSYO":
                        IsSelected = dm_.T.Tables["XBRLPL"].Select(new StringBuilder("(Value <> '')").ToString(), "VIEWIDX").Length != 0;
                        break;

                    case "DCRSYO":
                        IsSelected = dm_.T.Tables["XBRLSC"].Select(new StringBuilder("(Value <> '')").ToString(), "VIEWIDX").Length != 0;
                        break;

                    case "DSIHON":
                        IsSelected = dm_.T.Tables["XBRLSE"].Select(new StringBuilder("(Value <> '')").ToString(), "VIEWIDX").Length != 0;
                        break;

                    case "DCHUKI":
                        IsSelected = dm_.T.Tables["XBRLNT"].Select(new StringBuilder("(Value <> '')").ToString(), "VIEWIDX").Length != 0;
                        break;

                    case "H18001":
                        IsSelected = dm_["H18000_T_1_1_5"].C != 0;
                        break;

                    case "C07003":
                        IsSelected = dm_.T.Tables["C060001"].Rows.Count > 0;
                        break;

                    case "C20301":
                        // Unlike NSICHO, this case needs both the trimmed CKYOTU flag and rows in
                        // C200001, whatever the declaration kind.
                        IsSelected = dm_["CKYOTU_T_6_1_3"].S.Trim().Equals("要") && dm_.T.Tables["C200001"].Rows.Count > 0;
                        break;
                    default:
                        IsSelected = false;
                        break;
                }
            }
            catch
            {
                // The bare throw passes the original exception and stack trace on to the caller;
                // the block adds no handling of its own.
                throw;
            }
            return IsSelected;
        }

        /// <summary>
        /// Evaluates one ID for the schedule product. It has no null check or try block, so a null
        /// dm_ fails at the first member access, and an unknown ID gives false.
        /// </summary>
        public static bool IsSelectUchiwake(Lambda.DataManager dm_, string ID_)
        {
            bool retFlag = false;
            switch (ID_)
            {
                // UHYOUS is always selected and KKIHON never is, whatever the data holds.
                case "UHYOUS":
                    retFlag = true;
                    break;
                case "KKIHON":
                    retFlag = false;
                    break;
                case "UYOKIN":
                case "UUKETE":
                case "UURIKA":
                case "UTANAO":
                case "UYUUKA":
                case "UKOTEI":
                case "USITEG":
                case "UKAIKA":
                case "UKARII":
                case "UTOTIU":
                case "UURIAG":
                case "UHOKA1":
                case "UHOKA2":
                case "UHOKA3":
                case "UHOKA4":
                case "UHOKA5":
                    // Each of these IDs is selected when its own ID_+"1" table holds data. For
                    // example, UYOKIN checks UYOKIN1.
                    retFlag = dm_.IsExistTableData(ID_ + "1");
                    break;
                case "UKARIB":
                case "UKASIT":
                    // UKARIB and UKASIT share one result: data in either UKARIB1 or UKASIT1
                    // selects both. For example, an empty UKASIT1 with a non-empty UKARIB1 still
                    // selects UKASIT. The pairs and the triple below follow the same rule.
                    if (dm_.IsExistTableData("UKARIB1")) { return true; }
                    if (dm_.IsExistTableData("UKASIT1")) { return true; }
                    retFlag = false;
                    break;
                case "UKARIU":
                case "UGENSE":
                    if (dm_.IsExistTableData("UKARIU1")) { return true; }
                    if (dm_.IsExistTableData("UGENSE1")) { return true; }
                    retFlag = false;
                    break;
                case "UYATIN":
                case "UKENRI":
                case "USIYOU":
                    if (dm_.IsExistTableData("UYATIN1")) { return true; }
                    if (dm_.IsExistTableData("UKENRI1")) { return true; }
                    if (dm_.IsExistTableData("USIYOU1")) { return true; }
                    retFlag = false;
                    break;
                case "UZAEKI":
                case "UZASON":
                    if (dm_.IsExistTableData("UZAEKI1")) { return true; }
                    if (dm_.IsExistTableData("UZASON1")) { return true; }
                    retFlag = false;
                    break;
                case "UHOUSY":
                    // Declared inside the case section. The whole switch body is a single C#
                    // scope, so another case cannot declare a second variable with this name.
                    Dictionary<string, string> criList = new Dictionary<string, string>();
                    retFlag = dm_.IsExistHashData(ID_, criList) || dm_.IsExistTableData(ID_ + "1");
                    break;
                case "GGAIKY":
                case "GGKYUR":
                    // KKIHON_T_1_1_13 splits the G forms. A value of 0 selects GGAIKY and GGKYUR,
                    // and a value of 1 selects the next group, so the two groups are never
                    // selected together.
                    retFlag = dm_["KKIHON_T_1_1_13"].I == 0;
                    break;
                case "GSOKA3":
                case "GSOKA3_1":
                case "GKOGA3":
                case "GCOMP3":
                case "GKAIG3":
                    retFlag = dm_["KKIHON_T_1_1_13"].I == 1;
                    break;
                case "GGAIK3":
                    // GGAIK3 and GRENK2 build on the value-1 group and each needs one more KKIHON
                    // flag equal to 1: T_1_1_14 here and T_1_1_16 below.
                    retFlag = dm_["KKIHON_T_1_1_13"].I == 1 && dm_["KKIHON_T_1_1_14"].I == 1;
                    break;
                case "GRENK2":
                    retFlag = dm_["KKIHON_T_1_1_13"].I == 1 && dm_["KKIHON_T_1_1_16"].I == 1;
                    break;
                default:
                    retFlag = false;
                    break;
            }
            return retFlag;
        }

        /// <summary>
        /// Evaluates one ID for the income-tax product. Every case returns directly, so nothing
        /// falls through, and an unknown ID returns false. Many cases call IsSelectMenu with a
        /// filter such as "ID = 'KOB060' AND VISIBLE = true", which makes the result depend on the
        /// MainMenu row for a parent ID that can differ from ID_.
        /// </summary>
        public static bool IsSelectShotoku(Lambda.DataManager dm_, string ID_)
        {
            Dictionary<string, string> criList = new Dictionary<string, string>();
            List<string> selectTables = new List<string>();
            int i;
            int j;
            bool fukugyo;
            switch (ID_)
            {
                case "KZDAIN":
                    criList.Add("KZDAIR_T_5_1_1", "1");
                    // The same KZDAIR lookup as the other products, keyed here on T_5_1_1. This
                    // case uses the two-argument overload, so no selectTables list is passed.
                    return dm_.IsExistHashData("KZDAIR", criList);
                case "KZTMP1":
                    selectTables.Add("KZTMP1_T_1_1_29");
                    return dm_.IsExistHashData(ID_, criList, selectTables);
                case "KZTMP2":
                    selectTables.Add("KZTMP2_T_1_1_29");
                    return dm_.IsExistHashData(ID_, criList, selectTables);
                case "KOP001":
                case "KOP002":
                    return (dm_["KKIHON_T_1_21_1"].S == "確定") && (dm_["X_KKIHON_T_1_22_1"].C == 0);     // P白フラグにてKKIHONT211しか更新なし
                case "KOP011":
                case "KOP012":
                    // X_KKIHON_T_1_22_1 takes part in several rules. Values 1 to 4 select this
                    // pair, 0 (with the literal status) selects KOP001/KOP002, 2 selects KOA026, 3
                    // or 4 selects KOA027/KOA028, and only 4 selects the F variants. For example,
                    // a value of 3 selects KOP011, KOP012, KOA027 and KOA028, but not KOA026 or
                    // the F forms.
                    return (dm_["X_KKIHON_T_1_22_1"].C == 1) || (dm_["X_KKIHON_T_1_22_1"].C == 2)
                        || (dm_["X_KKIHON_T_1_22_1"].C == 3) || (dm_["X_KKIHON_T_1_22_1"].C == 4);
                case "KOA026":
                    return dm_["X_KKIHON_T_1_22_1"].C == 2;
                case "KOA027":
                case "KOA028":
                    return (dm_["X_KKIHON_T_1_22_1"].C == 3) || (dm_["X_KKIHON_T_1_22_1"].C == 4);
                case "KOA027F":
                case "KOA028F":
                    return (dm_["X_KKIHON_T_1_22_1"].C == 4);
                case "KOA029":
                    return (dm_["KKIHON_T_1_21_1"].S == "修正");
                case "KOA080":
                    // Counts how many of the five fields are negative and selects the form when at
                    // least two are. For example, values -100, 0, -5, 20 and 0 give a count of 2,
                    // so the form is selected; a single negative value is not enough.
                    return ((dm_["KOA080_T_1_1_1"].C < 0 ? 1 : 0) + (dm_["KOA080_T_2_1_1"].C < 0 ? 1 : 0) + (dm_["KOA080_T_2_1_2"].C < 0 ? 1 : 0) + (dm_["KOA080_T_2_1_3"].C < 0 ? 1 : 0) + (dm_["KOA080_T_3_2_6"].C < 0 ? 1 : 0)) >= 2;
                case "KOA211":
                case "KOA212":
                case "KOA213":
                case "KOA214":
                    // X_KKIHON_T_1_23_1 switches between two families. A value of 0 allows the
                    // KOA2xx forms, and 1 allows the KOA1xx forms, in each case only when the
                    // parent menu row is visible.
                    return dm_["X_KKIHON_T_1_23_1"].C == 0 && IsSelectMenu("ID = 'KOA210' AND VISIBLE = true", dm_);
                case "KOA250":
                case "KOA250_1":
                    // Adds a third condition to the KOA211 rule: the integer KOA211_T_2_6_1 must
                    // be 1. KOA140 below reuses the same field under the other value of the
                    // switch.
                    return dm_["X_KKIHON_T_1_23_1"].C == 0 && dm_["KOA211_T_2_6_1"].I == 1 && IsSelectMenu("ID = 'KOA210' AND VISIBLE = true", dm_);
                case "KOA241":
                case "KOA242":
                case "KOA243":
                case "KOA244":
                    return dm_["X_KKIHON_T_1_23_1"].C == 0 && IsSelectMenu("ID = 'KOA240' AND VISIBLE = true", dm_);
                case "KOA221":
                case "KOA222":
                case "KOA223":
                case "KOA224":
                    return dm_["X_KKIHON_T_1_23_1"].C == 0 && IsSelectMenu("ID = 'KOA220' AND VISIBLE = true", dm_);
                case "KOA111":
                case "KOA112":
                    return dm_["X_KKIHON_T_1_23_1"].C == 1 && IsSelectMenu("ID = 'KOA110' AND VISIBLE = true", dm_);
                case "KOA140":
                case "KOA140_1":
                    return dm_["X_KKIHON_T_1_23_1"].C == 1 && dm_["KOA211_T_2_6_1"].I == 1 && IsSelectMenu("ID = 'KOA110' AND VISIBLE = true", dm_);
                case "KOA121":
                case "KOA122":
                    return dm_["X_KKIHON_T_1_23_1"].C == 1 && IsSelectMenu("ID = 'KOA120' AND VISIBLE = true", dm_);
                case "KOA131":
                case "KOA132":
                    return dm_["X_KKIHON_T_1_23_1"].C == 1 && IsSelectMenu("ID = 'KOA130' AND VISIBLE = true", dm_);
                case "KOB060":
                    return IsSelectMenu("ID = 'KOB060' AND VISIBLE = true", dm_);
                case "KOB560":
                    // KOA024_T_2_13_0 separates KOB560 (0) from KOB570 (1), so at most one of the
                    // two is selected for a given value.
                    return IsSelectMenu("ID = 'KOB560' AND VISIBLE = true", dm_) && dm_["KOA024_T_2_13_0"].I == 0;
                case "KOB570":
                    return IsSelectMenu("ID = 'KOB570' AND VISIBLE = true", dm_) && dm_["KOA024_T_2_13_0"].I == 1;
                case "KOB010":
                    return IsSelectMenu("ID = 'KOB010' AND VISIBLE = true", dm_);
                case "KOB131":
                case "KOB133":
                    return IsSelectMenu("ID = 'KOB130' AND VISIBLE = true", dm_);
                case "KOB132":
                    // The menu check uses the parent ID KOB130, and a non-zero KOB132_T_2_1_4 is
                    // also required.
                    return (dm_["KOB132_T_2_1_4"].C != 0) && IsSelectMenu("ID = 'KOB130' AND VISIBLE = true", dm_);
                case "KOB240":
                case "KOB241":
                    return IsSelectMenu("ID = 'KOB240' AND VISIBLE = true", dm_);
                case "KOB200":
                    return IsSelectMenu("ID = 'KOB200' AND VISIBLE = true", dm_) && dm_["KOB200_T_3_1_7"].C != 0;
                case "KOB920":
                    return IsSelectMenu("ID = 'KOB920' AND VISIBLE = true", dm_) && dm_["KOB920_T_3_1_8"].C != 0;
                case "KOB930":
                    return IsSelectMenu("ID = 'KOB930' AND VISIBLE = true", dm_) && dm_["KOB930_T_3_1_7"].C != 0;
                case "KOC081":
                case "KOC082":
                    return IsSelectMenu("ID = 'KOC080' AND VISIBLE = true", dm_);
                case "KOA090":
                case "KOA091":
                    return IsSelectMenu("ID = 'KOA090' AND VISIBLE = true", dm_);
                case "KOC111":
                case "KOC112":
                    return IsSelectMenu("ID = 'KOC110' AND VISIBLE = true", dm_);
                case "KOA070":
                case "KOA071":
                    return IsSelectMenu("ID = 'KOA070' AND VISIBLE = true", dm_);
                case "KOB550":
                    return IsSelectMenu("ID = 'KOB550' AND VISIBLE = true", dm_);
                case "KOA050":
                    return IsSelectMenu("ID = 'KOA050' AND VISIBLE = true", dm_);
                case "KOA055":
                    return IsSelectMenu("ID = 'KOA055' AND VISIBLE = true", dm_);
                case "KOC050":
                case "KOC050_1":
                case "KOC050_2":
                    return IsSelectMenu("ID = 'KOC050' AND VISIBLE = true", dm_);
                case "KOC050_3":
                    return (dm_["KOC050_T_12_7_7"].C != 0) && IsSelectMenu("ID = 'KOC050' AND VISIBLE = true", dm_);
                case "KOC051":
                case "KOC051_1":
                case "KOC051_2":
                    return IsSelectMenu("ID = 'KOC051' AND VISIBLE = true", dm_);
                case "KOC051_3":
                    return (dm_["KOC051_T_12_7_7"].C != 0) && IsSelectMenu("ID = 'KOC051' AND VISIBLE = true", dm_);
                case "KOC052":
                case "KOC052_1":
                case "KOC052_2":
                    return IsSelectMenu("ID = 'KOC052' AND VISIBLE = true", dm_);
                case "KOC052_3":
                    return (dm_["KOC052_T_12_7_7"].C != 0) && IsSelectMenu("ID = 'KOC052' AND VISIBLE = true", dm_);
                case "KOC210":
                    // Needs the KOC210 menu row, plus any one of three integer flags equal to 1,
                    // or a KOC210_T_1_1_2 text that is not empty.
                    return IsSelectMenu("ID = 'KOC210' AND VISIBLE = true", dm_) && ((dm_["KOC050_T_1_5_1"].I == 1)
                            || (dm_["KOC051_T_1_5_1"].I == 1) || (dm_["KOC052_T_1_5_1"].I == 1) || dm_["KOC210_T_1_1_2"].S != "");
                case "KOC211":
                    // Selected unless KOC211_T_1_1_4 equals the Shotokuhijyoussya.Hisai value; the
                    // enum is converted to int and compared with the decimal .C.
                    return IsSelectMenu("ID = 'KOC210' AND VISIBLE = true", dm_) && (dm_["KOC211_T_1_1_4"].C != (int)Shotokuhijyoussya.Hisai);
                case "KOS011":
                    return IsSelectMenu("ID = 'KOS011' AND VISIBLE = true", dm_);
                case "KOS012":
                    return IsSelectMenu("ID = 'KOS011' AND VISIBLE = true", dm_) && dm_["KOS012_T_1_9_31"].C != 0;
                case "KOS021":
                case "KOS022":
                    // Both IDs in each KOS pair share one test: the parent menu row and a non-zero
                    // amount in either of two fields of the second form.
                    return IsSelectMenu("ID = 'KOS021' AND VISIBLE = true", dm_) && ((dm_["KOS022_T_1_6_2"].C != 0) || (dm_["KOS022_T_1_6_8"].C != 0));
                case "KOS031":
                case "KOS032":
                    return IsSelectMenu("ID = 'KOS031' AND VISIBLE = true", dm_) && ((dm_["KOS032_T_1_6_2"].C != 0) || (dm_["KOS032_T_1_6_8"].C != 0));
                case "KOS041":
                case "KOS042":
                    return IsSelectMenu("ID = 'KOS041' AND VISIBLE = true", dm_) && ((dm_["KOS042_T_1_6_2"].C != 0) || (dm_["KOS042_T_1_6_8"].C != 0));
                case "KOB100":
                    return IsSelectMenu("ID = 'KOB100' AND VISIBLE = true", dm_);
                case "KOB992":
                    return IsSelectMenu("ID = 'KOB992' AND VISIBLE = true", dm_);
                case "KOB071":
                case "KOB072":
                case "KOB073":
                    return IsSelectMenu("ID = 'KOB070' AND VISIBLE = true", dm_);
                case "KOB074":
                    fukugyo = false;
                    // Scans the 39 fields KOB072_T_2_9_40 to KOB072_T_2_9_78 and stops at the
                    // first non-zero one. The menu check runs after the loop, so the scan happens
                    // even when the menu row is hidden.
                    for (i = 40; i <= 78; i++)
                    {
                        if (dm_[String.Format("KOB072_T_2_9_{0}", i)].C != 0)
                        {
                            fukugyo = true;
                            break;
                        }
                    }
                    return IsSelectMenu("ID = 'KOB070' AND VISIBLE = true", dm_) && fukugyo;
                case "KOC020":
                    return IsSelectMenu("ID = 'KOC020' AND VISIBLE = true", dm_);
                case "KOC020_1":
                    // Each _1 variant needs its parent menu row and a non-zero T_5_8_7 field of
                    // that parent form.
                    return IsSelectMenu("ID = 'KOC020' AND VISIBLE = true", dm_) && dm_["KOC020_T_5_8_7"].C != 0;
                case "KOC021":
                    return IsSelectMenu("ID = 'KOC021' AND VISIBLE = true", dm_);
                case "KOC021_1":
                    return IsSelectMenu("ID = 'KOC021' AND VISIBLE = true", dm_) && dm_["KOC021_T_5_8_7"].C != 0;
                case "KOC022":
                    return IsSelectMenu("ID = 'KOC022' AND VISIBLE = true", dm_);
                case "KOC022_1":
                    return IsSelectMenu("ID = 'KOC022' AND VISIBLE = true", dm_) && dm_["KOC022_T_5_8_7"].C != 0;
                case "TEA060":
                    return true;
                case "TEA061":
                    // Walks j from 8 to 52 and, for each j, i from 1 to 6, reading
                    // TEA060_T_3_{i}_{j}: 45 × 6 = 270 fields, starting with TEA060_T_3_1_8. Any
                    // non-empty text selects the form.
                    for (j = 8; j <= 52; j++)
                    {
                        for (i = 1; i <= 6; i++)
                        {
                            if (dm_[String.Format("TEA060_T_3_{0}_{1}", i, j)].S != "")
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                case "KOE040":
                    return IsSelectMenu("ID = 'KOE040' AND VISIBLE = true", dm_);
                case "KOE050":
                    return IsSelectMenu("ID = 'KOE050' AND VISIBLE = true", dm_);
                case "KOE060":
                    return IsSelectMenu("ID = 'KOE060' AND VISIBLE = true", dm_);
                case "KOE070":
                    return IsSelectMenu("ID = 'KOE070' AND VISIBLE = true", dm_);
                case "KOE080":
                    return IsSelectMenu("ID = 'KOE080' AND VISIBLE = true", dm_);
                case "KOF020":
                case "KOF010":
                    // Both IDs read the same KOF020 field, so they are always selected together.
                    return dm_["KOF020_T_4_2_16"].C != 0;
                case "KOF031":
                case "KOF032":
                    // The flag starts true and is cleared by the first field that counts as
                    // content in KOF030_T_1_j_i, for j 1 to 4 and i 9 to 16. In groups 1 to 3, a
                    // value counts only when it is neither empty nor "0". In group 4, any
                    // non-empty value counts, "0" included.
                    fukugyo = true;
                    for (j = 1; j <= 4; j++)
                    {
                        for (i = 9; i <= 16; i++)
                        {
                            if (dm_[String.Concat("KOF030_T_1_", j, "_", i)].S != "")
                            {
                                // For example, KOF030_T_1_4_9 = "0" clears the flag, while
                                // KOF030_T_1_2_10 = "0" with every other field empty leaves it
                                // set.
                                if (j == 4)
                                {
                                    fukugyo = false;
                                    break;
                                }
                                else if (dm_[String.Concat("KOF030_T_1_", j, "_", i)].S != "0")
                                {
                                    fukugyo = false;
                                    break;
                                }
                            }
                        }
                        // The outer loop stops as soon as the inner loop has cleared the flag, so
                        // the scan ends at the first qualifying field.
                        if (!fukugyo)
                        {
                            break;
                        }
                    }
                    // KOF031 returns the flag and KOF032 its negation, so exactly one of the two
                    // is selected for any data.
                    if (ID_ == "KOF031")
                    {
                        return fukugyo;
                    }
                    else
                    {
                        return !fukugyo;
                    }
                case "HSZ900":
                case "HSZ901":
                    // Uses the sum of the two fields and requires it to be above zero. For
                    // example, 300 and -500 give -200, so neither ID is selected.
                    return (dm_["HSZ900_T_1_3_11"].C + dm_["HSZ901_T_1_0_1"].C > 0);
                case "HSZ910":
                case "HSZ911":
                    return (dm_["HSZ910_T_1_3_11"].C > 0);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Evaluates one ID for the consumption-tax product. Cases either return directly or break;
        /// a break leads to the false after the switch. The catch only rethrows.
        /// </summary>
        public static bool IsSelectShohi(Lambda.DataManager dm_, string ID_)
        {
            try
            {

                Dictionary<string, string> criList = new Dictionary<string, string>();
                List<string> selectTables = new List<string>();

                switch (ID_)
                {
                    case "KZKIHO":
                        return dm_.IsExistHashData(ID_, criList); ;
                    case "KZDAIN":
                        criList.Add("KZDAIR_T_5_3_1", "1");
                        return dm_.IsExistHashData("KZDAIR", criList, selectTables);
                    case "KZTMP1":
                        // The criterion value is passed exactly as written, including the
                        // full-width spaces between its characters.
                        criList.Add("KZTMP1_T_1_1_29", "消　費　税");
                        return dm_.IsExistHashData(ID_, criList);
                    case "KZTMP2":
                        criList.Add("KZTMP2_T_1_1_29", "消　費　税");
                        return dm_.IsExistHashData(ID_, criList);
                    case "S01001":
                        // K01000_T_1_1_26 and T_1_1_28 pick one of four S0x forms when
                        // K01000_T_4_1_4 is 0, and one of four S3x forms when it is 1. For
                        // example, 1, 0 and 0 select S02002. S01500 tests T_1_1_39 instead of
                        // T_1_1_28, so it can be selected together with S01001 or S01002.
                        return ((dm_["K01000_T_1_1_26"].C == 0) && (dm_["K01000_T_1_1_28"].C == 0) && (dm_["K01000_T_4_1_4"].C == 0));
                    case "S01002":
                        return ((dm_["K01000_T_1_1_26"].C == 0) && (dm_["K01000_T_1_1_28"].C == 1) && (dm_["K01000_T_4_1_4"].C == 0));
                    case "S01500":
                        return ((dm_["K01000_T_1_1_26"].C == 0) && (dm_["K01000_T_1_1_39"].C == 1) && (dm_["K01000_T_4_1_4"].C == 0));
                    case "S02002":
                        return ((dm_["K01000_T_1_1_26"].C == 1) && (dm_["K01000_T_1_1_28"].C == 0) && (dm_["K01000_T_4_1_4"].C == 0));
                    case "S02003":
                        return ((dm_["K01000_T_1_1_26"].C == 1) && (dm_["K01000_T_1_1_28"].C == 1) && (dm_["K01000_T_4_1_4"].C == 0));
                    case "S31000":
                        return ((dm_["K01000_T_1_1_26"].C == 0) && (dm_["K01000_T_1_1_28"].C == 0) && (dm_["K01000_T_4_1_4"].C == 1));
                    case "S31001":
                        return ((dm_["K01000_T_1_1_26"].C == 0) && (dm_["K01000_T_1_1_28"].C == 1) && (dm_["K01000_T_4_1_4"].C == 1));
                    case "S33000":
                        return ((dm_["K01000_T_1_1_26"].C == 1) && (dm_["K01000_T_1_1_28"].C == 0) && (dm_["K01000_T_4_1_4"].C == 1));
                    case "S33001":
                        return ((dm_["K01000_T_1_1_26"].C == 1) && (dm_["K01000_T_1_1_28"].C == 1) && (dm_["K01000_T_4_1_4"].C == 1));
                    case "S32000":
                        // S32000 and S32001 ignore T_1_1_26 and split only on T_1_1_28, with
                        // T_4_1_4 equal to 1.
                        return ((dm_["K01000_T_1_1_28"].C == 0) && (dm_["K01000_T_4_1_4"].C == 1));
                    case "S32001":
                        return ((dm_["K01000_T_1_1_28"].C == 1) && (dm_["K01000_T_4_1_4"].C == 1));
                    case "H01001":
                        // H02201 uses exactly the same three conditions, so H01001 and H02201 are
                        // always selected together.
                        return ((dm_["K01000_T_1_1_26"].C == 0) && (dm_["K01000_T_1_1_27"].C == 0) && (dm_["K01000_T_4_1_4"].C == 0));
                    case "H02001":
                        return ((dm_["K01000_T_1_1_26"].C == 0) && (dm_["K01000_T_1_1_27"].C == 1) && (dm_["K01000_T_4_1_4"].C == 0));
                    case "H02201":
                        return ((dm_["K01000_T_1_1_26"].C == 0) && (dm_["K01000_T_1_1_27"].C == 0) && (dm_["K01000_T_4_1_4"].C == 0));
                    case "H04000":
                        return ((dm_["K01000_T_1_1_26"].C == 1) && (dm_["K01000_T_1_1_27"].C == 0) && (dm_["K01000_T_4_1_4"].C == 0));

                    case "H05001":
                        // These cases read the flags through .I, while the cases above use .C.
                        // Both are compared against 0 or 1.
                        return ((dm_["K01000_T_1_1_26"].I == 1) && (dm_["K01000_T_1_1_27"].I == 1) && (dm_["K01000_T_4_1_4"].C == 0));
                    case "H05201":
                        return ((dm_["K01000_T_1_1_26"].I == 1) && (dm_["K01000_T_1_1_27"].I == 0) && (dm_["K01000_T_4_1_4"].C == 0));
                    case "H01100":
                        // Equal conditions recur here: H01100 with H02100, H01200 with H02222,
                        // H04100 with H05100, and H04200 with H05222. Each pair is selected
                        // together.
                        return ((dm_["K01000_T_1_1_26"].I == 0) && (dm_["K01000_T_4_1_4"].C == 1));
                    case "H01200":
                        return ((dm_["K01000_T_1_1_26"].I == 0) && (dm_["K01000_T_1_1_27"].I == 0) && (dm_["K01000_T_4_1_4"].C == 1));
                    case "H02100":
                        return ((dm_["K01000_T_1_1_26"].I == 0) && (dm_["K01000_T_4_1_4"].C == 1));
                    case "H02222":
                        return ((dm_["K01000_T_1_1_26"].I == 0) && (dm_["K01000_T_1_1_27"].I == 0) && (dm_["K01000_T_4_1_4"].C == 1));
                    case "H04100":
                        return ((dm_["K01000_T_1_1_26"].I == 1) && (dm_["K01000_T_4_1_4"].C == 1));
                    case "H04200":
                        return ((dm_["K01000_T_1_1_26"].I == 1) && (dm_["K01000_T_1_1_27"].I == 0) && (dm_["K01000_T_4_1_4"].C == 1));
                    case "H05100":
                        return ((dm_["K01000_T_1_1_26"].I == 1) && (dm_["K01000_T_4_1_4"].C == 1));
                    case "H05222":
                        return ((dm_["K01000_T_1_1_26"].I == 1) && (dm_["K01000_T_1_1_27"].I == 0) && (dm_["K01000_T_4_1_4"].C == 1));

                    case "M00381":
                        // Both forms need K01000_T_4_1_1 to be 1 and split on K01000_T_4_1_2 (0 or
                        // 1).
                        return ((dm_["K01000_T_4_1_1"].C == 1) && (dm_["K01000_T_4_1_2"].C == 0));
                    case "M00382":
                        return ((dm_["K01000_T_4_1_1"].C == 1) && (dm_["K01000_T_4_1_2"].C == 1));

                    case "M00391":
                        return (dm_["K01000_T_4_1_3"].C == 1);

                    case "M04001":
                        // K01000_T_1_1_28 equal to 0 allows M04001, and 1 allows M05001. In each
                        // case one of three integer flags in the form must also be 1; otherwise
                        // the break leads to false.
                        if ((dm_["K01000_T_1_1_28"].I == 0))
                        {
                            if ((dm_["M04001_T_1_1_1"].I == 1 || dm_["M04001_T_1_1_2"].I == 1 || dm_["M04001_T_1_1_3"].I == 1))
                            {
                                return true;
                            }
                        }
                        break;

                    case "M05001":
                        if ((dm_["K01000_T_1_1_28"].I == 1))
                        {
                            if ((dm_["M05001_T_1_1_1"].I == 1 || dm_["M05001_T_1_1_2"].I == 1 || dm_["M05001_T_1_1_3"].I == 1))
                            {
                                return true;
                            }
                        }
                        break;

                    case "M06000":
                        // Shared pattern for M06000 to M10001. K01000_T_1_1_29 must be 1, T_1_1_27
                        // picks the twin (1 for M06000, M08000 and M10000; 0 for M07000, M09000
                        // and M10001), one of two amounts must be non-zero, and T_4_1_4 must be 0.
                        if ((dm_["K01000_T_1_1_29"].C == 1 && dm_["K01000_T_1_1_27"].C == 1))
                        {
                            if ((dm_["M06000_T_2_2_1"].C != 0 || dm_["M06000_T_2_2_33"].C != 0))
                            {
                                if ((dm_["K01000_T_4_1_4"].C == 0))
                                {
                                    return true;
                                }
                            }
                        }
                        break;

                    case "M07000":
                        if ((dm_["K01000_T_1_1_29"].C == 1 && dm_["K01000_T_1_1_27"].C == 0))
                        {
                            if ((dm_["M07000_T_2_2_1"].C != 0 || dm_["M07000_T_2_2_33"].C != 0))
                            {
                                if ((dm_["K01000_T_4_1_4"].C == 0))
                                {
                                    return true;
                                }
                            }
                        }
                        break;

                    case "M08000":
                        if ((dm_["K01000_T_1_1_29"].C == 1 && dm_["K01000_T_1_1_27"].C == 1))
                        {
                            if ((dm_["M08000_T_2_2_4"].C != 0 || dm_["M08000_T_2_2_15"].C != 0))
                            {
                                if ((dm_["K01000_T_4_1_4"].C == 0))
                                {
                                    return true;
                                }
                            }
                        }
                        break;

                    case "M09000":
                        if ((dm_["K01000_T_1_1_29"].C == 1 && dm_["K01000_T_1_1_27"].C == 0))
                        {
                            if ((dm_["M09000_T_2_2_4"].C != 0 || dm_["M09000_T_2_2_15"].C != 0))
                            {
                                if ((dm_["K01000_T_4_1_4"].C == 0))
                                {
                                    return true;
                                }
                            }
                        }
                        break;

                    case "M10000":
                        if ((dm_["K01000_T_1_1_29"].C == 1 && dm_["K01000_T_1_1_27"].C == 1))
                        {
                            if ((dm_["M10000_T_2_2_8"].C != 0 || dm_["M10000_T_2_2_37"].C != 0))
                            {
                                if ((dm_["K01000_T_4_1_4"].C == 0))
                                {
                                    return true;
                                }
                            }
                        }
                        break;

                    case "M10001":
                        if ((dm_["K01000_T_1_1_29"].C == 1 && dm_["K01000_T_1_1_27"].C == 0))
                        {
                            if ((dm_["M10001_T_2_2_8"].C != 0 || dm_["M10001_T_2_2_37"].C != 0))
                            {
                                if ((dm_["K01000_T_4_1_4"].C == 0))
                                {
                                    return true;
                                }
                            }
                        }
                        break;

                    case "M21000":
                        // M21000 to M23000 follow the same nesting but need K01000_T_4_1_4 to be 1
                        // and do not look at T_1_1_27.
                        if ((dm_["K01000_T_1_1_29"].C == 1))
                        {
                            if ((dm_["M21000_T_1_1_1"].C != 0 || dm_["M21000_T_1_1_33"].C != 0))
                            {
                                if ((dm_["K01000_T_4_1_4"].C == 1))
                                {
                                    return true;
                                }
                            }
                        }
                        break;

                    case "M22000":
                        if ((dm_["K01000_T_1_1_29"].C == 1))
                        {
                            if ((dm_["M22000_T_1_1_4"].C != 0 || dm_["M22000_T_1_1_15"].C != 0))
                            {
                                if ((dm_["K01000_T_4_1_4"].C == 1))
                                {
                                    return true;
                                }
                            }
                        }
                        break;

                    case "M23000":
                        if ((dm_["K01000_T_1_1_29"].C == 1))
                        {
                            if ((dm_["M23000_T_1_1_7"].C != 0 || dm_["M23000_T_1_1_36"].C != 0))
                            {
                                if ((dm_["K01000_T_4_1_4"].C == 1))
                                {
                                    return true;
                                }
                            }
                        }
                        break;

                    case "M24000":
                        // M24000 and M25000 need only the two K01000 flags, with no amount test.
                        if ((dm_["K01000_T_1_1_29"].C == 1 && dm_["K01000_T_4_1_4"].C == 1))
                        {
                            return true;
                        }
                        break;

                    case "M25000":
                        if ((dm_["K01000_T_1_1_29"].C == 1 && dm_["K01000_T_4_1_4"].C == 1))
                        {
                            return true;
                        }
                        break;

                    case "M11000":
                    case "M13000":
                        // T_1_1_27 splits these two pairs: 1 selects M11000 and M13000, and 0
                        // selects M12000 and M14000. Both pairs also need T_1_1_29 equal to 1 and
                        // T_4_1_4 equal to 0.
                        return dm_["K01000_T_1_1_27"].C == 1 && dm_["K01000_T_1_1_29"].C == 1 && dm_["K01000_T_4_1_4"].C == 0;

                    case "M12000":
                    case "M14000":
                        return dm_["K01000_T_1_1_27"].C == 0 && dm_["K01000_T_1_1_29"].C == 1 && dm_["K01000_T_4_1_4"].C == 0;

                    case "S03001":
                        // Selected only for the declaration kind ShinkokuType.Kessan.
                        return dm_["X_SHINKOKUKBNkubunCD"].I == (int)ShinkokuType.Kessan;

                    case "DSOUFU":
                        criList.Add("DSOUFU_T_1_1_5", "税務署長");
                        // Two criteria are passed here, compared with one in the corporate method
                        // for the same ID.
                        criList.Add("DSOUFU_T_1_1_8", "1");
                        return dm_.IsExistHashData(ID_, criList);

                    default:
                        return false;
                }
                // Reached only from the cases that break after their nested checks fail.
                return false;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Evaluates one ID for the statutory-report product. Several cases read DataRow values
        /// through direct (decimal) or (int) casts, which throw when the column holds another type
        /// or DBNull. Most row scans return true at the first qualifying row, and an unknown ID
        /// returns false.
        /// </summary>
        public static bool IsSelectHotei(Lambda.DataManager dm_, string ID_)
        {
            Dictionary<string, string> criList = new Dictionary<string, string>();
            List<string> selectTables = new List<string>();
            int i;
            int j;
            DataTable tbl;
            DataRow[] rows;
            DataRow row;
            string colName;
            switch (ID_)
            {
                case "KZDAIS":
                    // Builds the selectTables list. For j from 1 to 3 it adds KZDAIR_T_3_j_i for i
                    // from 1 to 12, skipping i = 2, 4 and 8, which gives 9 names per j and 27 in
                    // all. With KZDAIR_T_4_1_1 added, the list holds 28 names, and KZDAIR_T_5_4_1
                    // = "1" is the criterion.
                    for (j = 1; j <= 3; j++)
                    {
                        for (i = 1; i <= 12; i++)
                        {
                            switch (i)
                            {
                                case 2:
                                    break;
                                case 4:
                                    break;
                                case 8:
                                    break;
                                default:
                                    selectTables.Add(String.Format("KZDAIR_T_3_{0}_{1}", j, i));
                                    break;
                            }
                        }
                    }
                    selectTables.Add(String.Format("KZDAIR_T_4_1_1"));
                    criList.Add("KZDAIR_T_5_4_1", "1");
                    return dm_.IsExistHashData("KZDAIR", criList, selectTables);
                case "KGENBO":
                case "SHUYOU_2":
                case "SHOKEN":
                case "SHAIGU":
                case "SKISOH":
                    // Exclusions are checked before any table access. SHOKEN is dropped when
                    // KKIHON_T_1_1_4 is 1, SHAIGU and SKISOH are dropped when KKIHON_T_1_1_19 is
                    // 1, and KGENBO and SHUYOU_2 skip both tests.
                    if (ID_ == "SHOKEN" && dm_["KKIHON_T_1_1_4"].I == 1)
                    {
                        return false;
                    }
                    else if (ID_ == "SHAIGU" || ID_ == "SKISOH")
                    {
                        if (dm_["KKIHON_T_1_1_19"].I == 1)
                        {
                            return false;
                        }
                    }
                    // Sorts KSYAIN1 by VIEWIDX. With no rows the result is false, and otherwise
                    // only the first row in that order is examined.
                    tbl = dm_.T.Tables["KSYAIN1"];
                    rows = tbl.Select("", "VIEWIDX");
                    if (rows.Length == 0)
                    {
                        return false;
                    }
                    // NewRow gives a detached row that holds each column's default value, and it
                    // is never added to the table. Comparing the first row with it tells whether
                    // any C column other than C1 differs from its default. For example, a default
                    // of 0 against a stored 1200 compares "0" with "1200" and returns true.
                    row = tbl.NewRow();
                    for (i = 0; i < tbl.Columns.Count; i++)
                    {
                        colName = tbl.Columns[i].ColumnName;
                        if (colName[0] == 'C' && colName != "C1")
                        {
                            // Values are compared as text through ToString, so the check works for
                            // every column type; DBNull compares as an empty string.
                            if (row[colName].ToString() != rows[0][colName].ToString())
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                case "GENHYO_5_C":
                case "GENHYO_5":
                    // Both IDs scan KOBETU6; any row with a non-zero C1066 or C1088 selects them.
                    foreach (DataRow r in dm_.T.Tables["KOBETU6"].Rows)
                    {
                        if (((decimal)r["C1066"] != 0) || ((decimal)r["C1088"] != 0))
                        {
                            return true;
                        }
                    }
                    return false;
                case "SOKATU_2":
                case "SOKATU_C":
                case "SOKATU_4_C":
                case "SOKATU_4_M":
                    // SOKATU_C is ruled out when PRINT_T_0_UTIWAKE is not zero, and the other
                    // three IDs skip that test. All four then look for a KSITYO1 row whose integer
                    // C47 is non-zero and whose C18 is empty text.
                    if (ID_ == "SOKATU_C" && dm_["PRINT_T_0_UTIWAKE"].I != 0)
                    {
                        return false;
                    }
                    tbl = dm_.T.Tables["KSITYO1"];
                    for (i = 0; i < tbl.Rows.Count; i++)
                    {
                        if ((int)tbl.Rows[i]["C47"] != 0 && tbl.Rows[i]["C18"].ToString() == "")
                        {
                            return true;
                        }
                    }
                    return false;
                case "HOUSYU":
                    foreach (DataRow r in dm_.T.Tables["HOUSYU1"].Rows)
                    {
                        for (i = 0; i <= 5; i++)
                        {
                            // With the stride of 10, i from 0 to 5 reads C115, C125, C135, C145,
                            // C155 and C165 of every HOUSYU1 row.
                            if ((decimal)r[String.Format("C{0}", 115 + IKKATSU * i)] != 0)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                case "TAISYK_2":
                    foreach (DataRow r in dm_.T.Tables["TAISYK1"].Rows)
                    {
                        // Any TAISYK1 row with a non-zero C31, C41 or C51 selects the form.
                        if ((decimal)r["C31"] != 0 || (decimal)r["C41"] != 0 || (decimal)r["C51"] != 0)
                        {
                            return true;
                        }
                    }
                    return false;
                case "SIYORY":
                    foreach (DataRow r in dm_.T.Tables["SIYORY1"].Rows)
                    {
                        for (i = 0; i <= 4; i++)
                        {
                            // Reads C25, C35, C45, C55 and C65 of every SIYORY1 row.
                            if ((decimal)r[String.Format("C{0}", 25 + IKKATSU * i)] != 0)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                case "YZRIUK":
                    foreach (DataRow r in dm_.T.Tables["YZRIUK1"].Rows)
                    {
                        // YZRIUK1 rows are checked in C30, C50 and C70, and ASSENN1 rows below in
                        // C26 and C36.
                        if ((decimal)r["C30"] != 0 || (decimal)r["C50"] != 0 || (decimal)r["C70"] != 0)
                        {
                            return true;
                        }
                    }
                    return false;
                case "ASSENN":
                    foreach (DataRow r in dm_.T.Tables["ASSENN1"].Rows)
                    {
                        if ((decimal)r["C26"] != 0 || (decimal)r["C36"] != 0)
                        {
                            return true;
                        }
                    }
                    return false;
                case "HIKYJU":
                case "GHKYJU":
                    foreach (DataRow r in dm_.T.Tables["HIKYJU1"].Rows)
                    {
                        for (i = 0; i <= 3; i++)
                        {
                            // Both HIKYJU and GHKYJU scan HIKYJU1, reading C25, C35, C45 and C55.
                            if ((decimal)r[String.Format("C{0}", 25 + IKKATSU * i)] != 0)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                case "GHOTEI":
                case "GHOTEI_C":
                    // Always selected, with no data check.
                    return true;
                case "DGHOTEI_TU":
                    // The suffix of each ID becomes the first argument: _TU passes "1", _TE passes
                    // "2" and _MU passes "3". The same mapping is used for the Hikju_Check and
                    // Haito_Check calls.
                    return HoteiTempData.Gokei_Check("1", dm_);

                case "DGHOTEI_TE":
                    return HoteiTempData.Gokei_Check("2", dm_);

                case "DGHOTEI_MU":
                    return HoteiTempData.Gokei_Check("3", dm_);

                case "DGHKYJU_TU":
                    return HoteiTempData.Hikju_Check("1", dm_);

                case "DGHKYJU_TE":
                    return HoteiTempData.Hikju_Check("2", dm_);

                case "DGHKYJU_MU":
                    return HoteiTempData.Hikju_Check("3", dm_);

                case "DGHAITO_TU":
                    return HoteiTempData.Haito_Check("1", dm_);

                case "DGHAITO_TE":
                    return HoteiTempData.Haito_Check("2", dm_);

                case "DGHAITO_MU":
                    return HoteiTempData.Haito_Check("3", dm_);

                case "NIPPAN":
                case "NIPPAN_1":
                case "NIPPAN_2":
                case "NNOTOK":
                case "NNOTOK_1":
                case "NNOTOK_2":
                    // Always selected, with no data check.
                    return true;

                case "NHOSYU":
                case "NHOSYU_1":
                case "NHOSYU_2":
                    // All three IDs scan NHOSYU1. Each row can qualify through one of twelve
                    // column pairs or through C153.
                    tbl = dm_.T.Tables["NHOSYU1"];
                    for (int a = 0; a < tbl.Rows.Count; a++)
                    {
                        //計任前は印刷しない
                        for (int c = 0; c < 12; c++)
                        {
                            // For c from 0 to 11, the text column C(11+10c) must be non-empty and
                            // the decimal C(13+10c) non-zero, covering C11/C13 through C121/C123.
                            // For example, a non-empty C31 with C33 = 5000 selects the form, while
                            // an empty C31 with the same amount does not.
                            if (tbl.Rows[a][String.Format("C{0}", 11 + c * IKKATSU)].ToString() != "" && (decimal)tbl.Rows[a][String.Format("C{0}", 13 + c * IKKATSU)] != 0)
                            {
                                return true;
                            }
                        }
                        // Checked for each row after its twelve pairs, so a non-zero C153 selects
                        // the form even when every pair fails.
                        if ((decimal)tbl.Rows[a]["C153"] != 0) { return true; }
                    }
                    return false;

                default:
                    return false;
            }
        }

        public static bool IsSelectGenka(Lambda.DataManager dm_, string ID_)
        {

            return false;
        }

        public static bool IsSelectSozoku(Lambda.DataManager dm_, string ID_)
        {

            return false;
        }

        /// <summary>
        /// Filters the MainMenu table with query_ and returns true when at least one row matches.
        /// Any exception, including a missing table or a filter string that cannot be parsed, is
        /// caught and leaves the result at false, so a malformed query_ reads as "not selected".
        /// </summary>
        public static bool IsSelectMenu(string query_, Lambda.DataManager D_)
        {
            bool IsSelected = false;

            try
            {
                IsSelected = D_.T.Tables["MainMenu"].Select(query_).Length != 0;
            }
            catch
            {
            }
            return IsSelected;
        }

        /// <summary>
        /// Returns the 1-based position, in VIEWIDX order, of the last row among those matching
        /// filter_ that has any content in a C column. For example, with three matching rows where
        /// only the second has C5 = 100, it returns 2. With no rows, or only empty ones, it returns
        /// 0.
        /// </summary>
        public static int RecordCount(DataTable dataTable_, string filter_)
        {
            // Positions follow VIEWIDX order, not the order of the Rows collection, so the result
            // is meaningful only when VIEWIDX gives the intended sequence.
            DataRow[] rows = dataTable_.Select(filter_, "VIEWIDX");
            // Walks backwards from the last row, so the first row found with content gives the
            // answer without scanning the rows above it.
            for (int ictr = rows.Length; ictr > 0; ictr--)
            {
                Boolean result = false;
                foreach (DataColumn col in dataTable_.Columns)
                {
                    // Only columns whose names start with 'C' are tested. A column of any other
                    // type leaves result false, because a true from an earlier column has already
                    // returned.
                    if (col.ColumnName[0] == 'C')
                    {
                        if (col.DataType.Equals(typeof(Int16)) || col.DataType.Equals(typeof(Int32)) || col.DataType.Equals(typeof(Int64)))
                        {
                            // The zero is boxed as the column's own type, so Int16, Int32 and
                            // Int64 zeros all compare equal to it.
                            result = !rows[ictr - 1][col.ColumnName].Equals(Convert.ChangeType(0, col.DataType));
                        }
                        else if (col.DataType.Equals(typeof(Decimal)))
                        {
                            // Decimal equality compares values, so 0.00 counts as zero. A DBNull
                            // in an integer or decimal column is not equal to zero and therefore
                            // counts as content.
                            result = !rows[ictr - 1][col.ColumnName].Equals(Decimal.Zero);
                        }
                        else if (col.DataType.Equals(typeof(String)))
                        {
                            // DBNull.ToString() returns an empty string, so a null text column
                            // counts as empty.
                            result = !string.IsNullOrEmpty(rows[ictr - 1][col.ColumnName].ToString());
                        }
                        else if (col.DataType.Equals(typeof(Byte)))
                        {
                            result = !rows[ictr - 1][col.ColumnName].Equals((Byte)0);
                        }
                        // The position returned is ictr itself, which is one-based because the
                        // loop runs from rows.Length down to 1.
                        if (result)
                        {
                            return ictr;
                        }

                    }
                }
            }
            // Reached when filter_ matched nothing or every matched row was empty.
            return 0;
        }
        /// <summary>
        /// Builds a detached totals row: each numeric C column holds the sum over the rows matching
        /// Filter_, text C columns are blanked, and VIEWIDX is set to ViewIdx_. The row is not
        /// added to Table_, so the caller decides where it goes. Columns of other types keep their
        /// NewRow defaults.
        /// </summary>
        public static DataRow GetKei(DataTable Table_, string Filter_, int ViewIdx_)
        {
            DataRow row = Table_.NewRow();
            // Requires Table_ to have a VIEWIDX column; otherwise DataRow throws.
            row["VIEWIDX"] = ViewIdx_;
            foreach (DataColumn col in Table_.Columns)
            {
                if (col.ColumnName[0] == 'C')
                {
                    if (col.DataType.Equals(typeof(Int16)))
                    {
                        // Compute returns DBNull when no row matches Filter_; the conditional
                        // turns that into zero for each type.
                        object obj_ = Table_.Compute(String.Format("Sum({0})", col.ColumnName), Filter_);
                        // Convert.ToInt16 throws OverflowException when the total is outside the
                        // Int16 range. For example, rows of 20000 and 15000 sum to 35000, which
                        // does not fit.
                        row[col.ColumnName] = (obj_ != DBNull.Value ? Convert.ToInt16(obj_) : Convert.ToInt16(0));
                    }
                    else if (col.DataType.Equals(typeof(Int32)))
                    {
                        object obj_ = Table_.Compute(String.Format("Sum({0})", col.ColumnName), Filter_);
                        row[col.ColumnName] = (obj_ != DBNull.Value ? Convert.ToInt32(obj_) : 0);
                    }
                    else if (col.DataType.Equals(typeof(Int64)))
                    {
                        object obj_ = Table_.Compute(String.Format("Sum({0})", col.ColumnName), Filter_);
                        row[col.ColumnName] = (obj_ != DBNull.Value ? Convert.ToInt64(obj_) : 0L);
                    }
                    else if (col.DataType.Equals(typeof(Decimal)))
                    {
                        object obj_ = Table_.Compute(String.Format("Sum({0})", col.ColumnName), Filter_);
                        row[col.ColumnName] = (obj_ != DBNull.Value ? Convert.ToDecimal(obj_) : Decimal.Zero);
                    }
                    else if (col.DataType.Equals(typeof(String)))
                    {
                        // Text columns are not summed; they are blanked so the totals row shows no
                        // copied text.
                        row[col.ColumnName] = String.Empty;
                    }

                }
            }
            return row;
        }
        /// <summary>
        /// Creates a detached row with zero or empty values in its C columns and a VIEWIDX one past
        /// the current row count. The caller must add it to the table, and other column types keep
        /// their defaults.
        /// </summary>
        public static DataRow GetRowEmpty(DataTable Table_)
        {
            DataRow row = Table_.NewRow();
            foreach (DataColumn col in Table_.Columns)
            {
                if (col.ColumnName[0] == 'C')
                {
                    if (col.DataType.Equals(typeof(Int16)) || col.DataType.Equals(typeof(Int32)) || col.DataType.Equals(typeof(Int64)))
                    {
                        // The boxed int 0 is converted by DataRow to the column's own integer
                        // type, so one literal serves Int16, Int32 and Int64 columns.
                        row[col.ColumnName] = 0;
                    }
                    else if (col.DataType.Equals(typeof(Decimal)))
                    {
                        row[col.ColumnName] = Decimal.Zero;
                    }
                    else if (col.DataType.Equals(typeof(String)))
                    {
                        row[col.ColumnName] = String.Empty;
                    }

                }
            }
            // Rows.Count counts every row in the collection, so VIEWIDX is one past the row count,
            // not one past the largest existing VIEWIDX. For example, rows with VIEWIDX 1, 2 and 5
            // give 4.
            row["VIEWIDX"] = Table_.Rows.Count + 1;
            return row;
        }
        /// <summary>
        /// Checks Data_ against the column list of Table_, so Data_ must have every C column that
        /// Table_ defines. The row is empty when all its integer and decimal C columns are zero and
        /// all its text C columns are empty strings. Other column types are ignored.
        /// </summary>
        public static bool IsEmptyRow(DataRow Data_, DataTable Table_)
        {
            foreach (DataColumn col in Table_.Columns)
            {
                if (col.ColumnName[0] == 'C')
                {
                    if (col.DataType.Equals(typeof(Int16)) || col.DataType.Equals(typeof(Int32)) || col.DataType.Equals(typeof(Int64)))
                    {
                        // Widens every integer type to Int64 before comparing. A DBNull value
                        // makes Convert.ToInt64 throw InvalidCastException, so the method expects
                        // C columns without nulls.
                        if (Convert.ToInt64(Data_[col.ColumnName]) != 0)
                        {
                            return false;
                        }
                    }
                    else if (col.DataType.Equals(typeof(Decimal)))
                    {
                        // The direct decimal cast also throws on DBNull. 0.00 compares equal to
                        // Decimal.Zero.
                        if ((decimal)Data_[col.ColumnName] != Decimal.Zero)
                        {
                            return false;
                        }
                    }
                    else if (col.DataType.Equals(typeof(String)))
                    {
                        // The string cast throws on DBNull, and only the exact empty string counts
                        // as empty, so a value of spaces makes the row non-empty.
                        if ((string)Data_[col.ColumnName] != String.Empty)
                        {
                            return false;
                        }
                    }
                }
            }
            // Returned when no C column held content, including when Table_ has no C columns at
            // all.
            return true;
        }
    }
}
