/*
 * Recalculates the SZAIRI1 asset rows of a DB dataset and their SZAKYO1 co-owner rows, filling
 * derived amounts, labels and the A_ attribute bytes that go with each field. A full run first
 * builds a per-asset list of co-owner rows and a KSOZK11 lookup keyed by C2. It then applies
 * defaults, optionally renumbers C3 within each C2 category, runs RowCalculateSub on ordinary rows
 * and RowCalculateSub1 on F2 rows. RowCalculateSub keeps a fixed order: sync co-owners from
 * KSOZK11, compute the asset's own values, then four passes of RowCalculate_SZAKYO around the
 * totals from KyoyuSum. The dictionaries and currentSzakyoDictionary are shared instance state, so
 * they must be built before any row is calculated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{

    /// <summary>
    /// Implements ICalculate for the form named by FormName. An instance carries state between
    /// calls: the single-row RowCalculate replaces the co-owner dictionary with one entry, so calls
    /// on one instance are not independent of each other.
    /// </summary>
    public class CalculateSZAIRI : ICalculate
    {
        /// <summary>
        /// Set to true by the two-argument Calculate; nothing in this class clears it, so after one
        /// full calculation it stays true for every instance.
        /// </summary>
        public static bool IsAllCalc { get; set; }
        public string FormName { get { return "SZAIRI1"; } }

        /// <summary>
        /// Maps each SZAIRI1 row's C1 to its SZAKYO1 co-owner rows. After the single-row
        /// RowCalculate it holds only that row's key, so RowCalculateSub on any other row throws
        /// until the full MakeDictionary runs again.
        /// </summary>
        private Dictionary<int, SzakyoDictinaryClass> szakyoDircionary = new Dictionary<int, SzakyoDictinaryClass>();
        /// <summary>
        /// KSOZK11 rows keyed by their C2, leaving out rows whose C1 is 0; co-owner rows find their
        /// KSOZK11 row through their own C102.
        /// </summary>
        private Dictionary<int, DB.KSOZK11Row> ksozok11RowDictionary = new Dictionary<int, DB.KSOZK11Row>();
        /// <summary>
        /// Set in pass 0 when the co-owner with C5 equal to 1 loses its KSOZK11 match on an asset
        /// with neither C201 nor C401 set. SZAKYO_D_1_C215 reads it, and RowCalculateSub resets it
        /// for every row.
        /// </summary>
        private bool camelFirstUserDelete = false;
        /// <summary>
        /// Entry of the asset row being calculated. RowCalculate_SZAKYO and KyoyuSum read it, so
        /// RowCalculateSub or RowCalculateSub1 must set it before they run.
        /// </summary>
        private SzakyoDictinaryClass currentSzakyoDictionary = null;

        /// <summary>
        /// Full recalculation with C3 renumbering turned on; it also raises the static IsAllCalc
        /// flag.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            CalculateSZAIRI.IsAllCalc = true;
            this.Calculate(D, eventArgs_, true);
        }

        /// <summary>
        /// Only OverflowException is swallowed, and it stops the remaining rows without undoing
        /// rows already edited. Other exceptions reach the caller, such as a duplicate key while
        /// building the dictionaries or the exception thrown for a C1 missing from the dictionary.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_, bool IsSort_)
        {
            try
            {
                // Runs first because RowCalculateSub looks up every row's co-owners in the
                // dictionary built here and throws when a C1 is missing.
                this.MakeDictionary(D);

                CalculateDefault.MakeDefult_SZAIRI1(D);

                DataRow[] rows1;
                if (IsSort_)
                {
                    // Renumbers C3 for each C2 category 1 through 8 in turn; the counter restarts
                    // at 1 for each category.
                    for (int I = 1; I <= 8; I++)
                    {
                        this.SortChange(D, I);
                    }
                }
                // Ordinary rows are fully recalculated. Rows with F2 set are left to the second
                // loop, which only passes their C3 on to their co-owners.
                rows1 = (D.T as DB).SZAIRI1.Select(SozokCommonCls.SZAIRI1_Where + " AND F2<>true");
                foreach (DB.SZAIRI1Row row in rows1)
                {
                    this.RowCalculateSub(D, eventArgs_, row);
                }

                // F2 rows are not recalculated; each one only hands its C3, possibly renumbered
                // above, to the C4 of its co-owners.
                var rowsF2 = (D.T as DB).SZAIRI1.Select(SozokCommonCls.SZAIRI1_Where + " AND F2=true");
                foreach (DB.SZAIRI1Row row in rowsF2)
                {
                    this.RowCalculateSub1(D, eventArgs_, row);
                }
            }
            catch (OverflowException)
            { }
        }

        /// <summary>
        /// Finds the row for Key_ with CalculateCommon.IsSZAIRI1Row and calculates just that row.
        /// </summary>
        public void RowCalculate(DataManager D, EventArgs eventArgs_, int Key_)
        {
            try
            {
                DB.SZAIRI1Row szairi1Row_;

                szairi1Row_ = CalculateCommon.IsSZAIRI1Row(D, Key_);

                this.RowCalculate(D, eventArgs_, szairi1Row_);
            }
            catch (OverflowException)
            { }
        }

        /// <summary>
        /// Rebuilds the co-owner dictionary with only this row's C1 before calculating. Unlike the
        /// full Calculate, no defaults or C3 renumbering are applied, and the other rows are not
        /// touched.
        /// </summary>
        public void RowCalculate(DataManager D, EventArgs eventArgs_, DB.SZAIRI1Row szairi1Row_)
        {
            try
            {
                this.MakeDictionary(D, szairi1Row_.C1);

                RowCalculateSub(D, eventArgs_, szairi1Row_);
            }
            catch (OverflowException)
            { }
        }

        /// <summary>
        /// Creates an empty entry for every SZAIRI1 row first, so assets without co-owners still
        /// have an entry. Two rows with the same C1 make Dictionary.Add throw.
        /// </summary>
        private void MakeDictionary(DataManager D)
        {
            szakyoDircionary.Clear();
            foreach (DB.SZAIRI1Row row in (D.T as DB).SZAIRI1.Rows)
            {
                szakyoDircionary.Add(row.C1, new SzakyoDictinaryClass());
            }

            DataRow[] dataRows;
            // Sorting by C2 and then C5 leaves each asset's RowList in C5 order, which pass 0
            // relies on when it numbers C5 again from 1.
            dataRows = (D.T as DB).SZAKYO1.Select(string.Empty, "C2,C5");

            SzakyoDictinaryClass S1;
            foreach (DB.SZAKYO1Row row in dataRows)
            {
                // Co-owner rows whose C2 matches no SZAIRI1 C1 are ignored.
                if (szakyoDircionary.TryGetValue(row.C2, out S1))
                {
                    S1.RowList.Add(row);
                    S1.Count += 1;
                    // This F1 is only a first value; RowCalculateSub replaces it with the result
                    // counted in pass 2.
                    if (row.C1200 == 1)
                        S1.F1 = true;
                }
            }

            MakeKSOZK11Dictionary(D);
        }

        /// <summary>
        /// Single-key variant: the dictionary ends up holding only key_, with that key's co-owners
        /// ordered by C5.
        /// </summary>
        private void MakeDictionary(DataManager D, int key_)
        {
            SzakyoDictinaryClass S1;

            szakyoDircionary.Clear();
            szakyoDircionary.Add(key_, (S1 = new SzakyoDictinaryClass()));

            var dataRows = (D.T as DB).SZAKYO1.Select("C2=" + key_.ToString(), "C5");
            foreach (DB.SZAKYO1Row row in dataRows)
            {
                S1.RowList.Add(row);
                S1.Count += 1;
                if (row.C1200 == 1)
                {
                    S1.F1 = true;
                }
            }

            MakeKSOZK11Dictionary(D);
        }

        /// <summary>
        /// Rebuilt on every MakeDictionary call. Two kept rows with the same C2 make Add throw.
        /// </summary>
        private void MakeKSOZK11Dictionary(DataManager D)
        {
            ksozok11RowDictionary.Clear();
            foreach (DB.KSOZK11Row row in (D.T as DB).KSOZK11.Rows)
            {
                if (row.C1 == 0) continue;
                ksozok11RowDictionary.Add(row.C2, row);
            }
        }

        /// <summary>
        /// Recalculates one asset row between BeginEdit and EndEdit. Pass 0 fixes co-owner
        /// identities and numbering. C173, C124, C215 and C216 are then computed, because pass 1
        /// reads them. KyoyuSum totals what pass 1 wrote, pass 2 counts the C1200 flags and pass 3
        /// fills the C12xx fields. A null row returns at once, and a C1 missing from the dictionary
        /// throws.
        /// </summary>
        public void RowCalculateSub(DataManager D, EventArgs eventArgs_, DB.SZAIRI1Row SZAIRI1Row_)
        {
            string FudosanName = string.Empty;

            int Ninzu = 0;
            int KyoyuCount = 0;

            int F1 = 0;
            decimal ThisShisanSum;
            decimal ThisKojinSum = 0;
            decimal ThisShisan = 0;
            decimal FixKojinWariai;
            decimal FixKojinWariaiPer;
            decimal KojinWariaiPerInt;

            decimal GaitoGakuTokurei = 0;
            decimal TotalGaitoGakuTokurei = 0;
            decimal TotalPlanGaitogaku = 0;

            Byte ShareStatus;

            object Werk;

            #region 前処理

            if (SZAIRI1Row_ == null)
            {
                return;
            }

            // Reset for each row, so a deletion found while calculating a previous asset does not
            // change this asset's C215 values.
            camelFirstUserDelete = false;

            if (szakyoDircionary.TryGetValue(SZAIRI1Row_.C1, out currentSzakyoDictionary) == false)
            {
                throw new Exception();
            }

            SZAIRI1Row_.BeginEdit();

            // Gives an unnamed row a default C101 label by category, but only once some of its
            // input fields hold a value; categories 5, 6 and 8 never get one. The fields tested
            // differ: only categories 1 and 2 test C121, category 4 skips C126, and categories 3
            // and 4 skip C122 and C123.
            if (SZAIRI1Row_.C101 == string.Empty)
            {
                switch (SZAIRI1Row_.C2)
                {
                    case 1:
                    case 2:
                        // Categories 1 and 2 share this test; C2 then picks which of the two
                        // labels is written.
                        if (SZAIRI1Row_.C111 != string.Empty ||
                            SZAIRI1Row_.C112 != string.Empty ||
                            SZAIRI1Row_.C126 != string.Empty ||
                            SZAIRI1Row_.C113 != string.Empty ||
                            SZAIRI1Row_.C114 != string.Empty ||
                            SZAIRI1Row_.C116 != string.Empty ||
                            SZAIRI1Row_.C117 != string.Empty ||
                            SZAIRI1Row_.C118 != string.Empty ||
                            SZAIRI1Row_.C119 != string.Empty ||
                            SZAIRI1Row_.C120 != string.Empty ||
                            SZAIRI1Row_.C121 != 0 ||
                            SZAIRI1Row_.C124 != 0 ||
                            SZAIRI1Row_.C122 != string.Empty ||
                            SZAIRI1Row_.C123 != string.Empty ||
                            SZAIRI1Row_.C151 != 0 ||
                            SZAIRI1Row_.C153 != string.Empty ||
                            SZAIRI1Row_.C155 != 0)
                            SZAIRI1Row_.C101 = (SZAIRI1Row_.C2 == 1) ? $"\u3000\u3000 田" : $"家\u3000\u3000\u3000\u3000屋";
                        break;
                    case 3:
                        if (SZAIRI1Row_.C111 != string.Empty ||
                            SZAIRI1Row_.C112 != string.Empty ||
                            SZAIRI1Row_.C126 != string.Empty ||
                            SZAIRI1Row_.C113 != string.Empty ||
                            SZAIRI1Row_.C114 != string.Empty ||
                            SZAIRI1Row_.C116 != string.Empty ||
                            SZAIRI1Row_.C117 != string.Empty ||
                            SZAIRI1Row_.C118 != string.Empty ||
                            SZAIRI1Row_.C119 != string.Empty ||
                            SZAIRI1Row_.C120 != string.Empty ||
                            SZAIRI1Row_.C124 != 0 ||
                            SZAIRI1Row_.C151 != 0 ||
                            SZAIRI1Row_.C153 != string.Empty ||
                            SZAIRI1Row_.C155 != 0)
                            SZAIRI1Row_.C101 = $"機\u3000\u3000\u3000\u3000械";
                        break;
                    case 4:
                        if (SZAIRI1Row_.C111 != string.Empty ||
                            SZAIRI1Row_.C112 != string.Empty ||
                            SZAIRI1Row_.C113 != string.Empty ||
                            SZAIRI1Row_.C114 != string.Empty ||
                            SZAIRI1Row_.C116 != string.Empty ||
                            SZAIRI1Row_.C117 != string.Empty ||
                            SZAIRI1Row_.C118 != string.Empty ||
                            SZAIRI1Row_.C119 != string.Empty ||
                            SZAIRI1Row_.C120 != string.Empty ||
                            SZAIRI1Row_.C124 != 0 ||
                            SZAIRI1Row_.C151 != 0 ||
                            SZAIRI1Row_.C153 != string.Empty ||
                            SZAIRI1Row_.C155 != 0)
                            SZAIRI1Row_.C101 = "同族配当還元";
                        break;
                    case 7:
                        if (SZAIRI1Row_.C111 != string.Empty ||
                            SZAIRI1Row_.C112 != string.Empty ||
                            SZAIRI1Row_.C126 != string.Empty ||
                            SZAIRI1Row_.C113 != string.Empty ||
                            SZAIRI1Row_.C114 != string.Empty ||
                            SZAIRI1Row_.C116 != string.Empty ||
                            SZAIRI1Row_.C117 != string.Empty ||
                            SZAIRI1Row_.C118 != string.Empty ||
                            SZAIRI1Row_.C119 != string.Empty ||
                            SZAIRI1Row_.C120 != string.Empty ||
                            SZAIRI1Row_.C124 != 0 ||
                            SZAIRI1Row_.C122 != string.Empty ||
                            SZAIRI1Row_.C123 != string.Empty ||
                            SZAIRI1Row_.C151 != 0 ||
                            SZAIRI1Row_.C153 != string.Empty ||
                            SZAIRI1Row_.C155 != 0)
                            SZAIRI1Row_.C101 = "生命保険金等";
                        break;
                    default: break;
                }
            }
            #endregion

            #region 共有分割前処理

            // Pass 0 must come before anything reads the co-owners' C101, C102 or C111, because it
            // refreshes them from KSOZK11 and numbers C5 again.
            RowCalculate_SZAKYO(D, SZAIRI1Row_, 0, ref F1);

            #endregion

            #region 小規模・特定計画山林

            // C118 and C120 feed the default C124 product, while C121, C122 and C123 feed the
            // alternative product below.
            ThisShisanSum = SozokuUtility.StringToDecimal(SZAIRI1Row_.C118);
            ThisKojinSum = SozokuUtility.StringToDecimal(SZAIRI1Row_.C120);
            FixKojinWariai = SozokuUtility.StringToDecimal(SZAIRI1Row_.C122);
            FixKojinWariaiPer = SozokuUtility.StringToDecimal(SZAIRI1Row_.C123);

            decimal tmpC171 = SozokuUtility.StringToDecimal(SZAIRI1Row_.C171);
            decimal tmpC172 = SozokuUtility.StringToDecimal(SZAIRI1Row_.C172);

            // C172が0だと除数が0の例外発生により防止。
            decimal tmpDiv = SZAIRI1Row_.C171 == string.Empty || SZAIRI1Row_.C172 == string.Empty || 
                            SozokuUtility.StringToDecimal(SZAIRI1Row_.C172) == 0 ? 0 : 
                            SozokuUtility.StringToDecimal(SZAIRI1Row_.C171) / SozokuUtility.StringToDecimal(SZAIRI1Row_.C172);

            // C100 is the sort key that SortChange orders by for categories other than 2, 5, 6 and
            // 8.
            SZAIRI1Row_.C100 = CalculateCommon.SortCode15Kubun(D, SZAIRI1Row_.C2, SZAIRI1Row_.C101);

            // C173 is C118 scaled by the C171/C172 share. For example, C118 1,000,000 with C171 1
            // and C172 4 gives 250,000. With no share, or with C118 zero, C173 copies C118
            // unchanged. In both cases an A_C173 of 3 keeps the current C173.
            if (tmpDiv != 0 && ThisShisanSum != 0)
            {
                if (SZAIRI1Row_.A_C173 != 3)
                    SZAIRI1Row_.C173 = (ThisShisanSum * tmpC171 / tmpC172).ToString("###,###,###,###,##0.##############");
            }
            else
            {
                if (SZAIRI1Row_.A_C173 != 3)
                    SZAIRI1Row_.C173 = SZAIRI1Row_.C118;
            }

            // C174 marks that a share applies; it follows tmpDiv only, not C118.
            if (tmpDiv != 0)
                SZAIRI1Row_.C174 = "持分";
            else
                SZAIRI1Row_.C174 = string.Empty;

            // From here on, ThisShisan (the parsed C173, already share-weighted) is the figure
            // used, not C118.
            ThisShisan = SozokuUtility.StringToDecimal(SZAIRI1Row_.C173);

            // tmpC212 takes one of three products, each times C171/C172 when a share applies. It
            // is C121*C122*C123 when C121, C122 and C123 are all nonzero, C121*C123 when only C122
            // is zero, and otherwise C118*C120. For example, C118 200, C120 50,000 and share 1/2
            // give 5,000,000.
            decimal tmpC212 = decimal.Zero;
            if ((SZAIRI1Row_.C121 * FixKojinWariaiPer) != 0) 
            { 
                if (FixKojinWariai != 0)  
                {
                    if (tmpDiv != 0)
                        tmpC212 = (SZAIRI1Row_.C121 * FixKojinWariai * FixKojinWariaiPer * tmpC171 / tmpC172);
                    else
                        tmpC212 = SZAIRI1Row_.C121 * FixKojinWariai * FixKojinWariaiPer;
                } 
                else
                { 
                    if (tmpDiv != 0)
                        tmpC212 = (SZAIRI1Row_.C121 * FixKojinWariaiPer * tmpC171 / tmpC172); 
                    else
                        tmpC212 = SZAIRI1Row_.C121 * FixKojinWariaiPer;
                }
            }
            else 
            { 
                if (tmpDiv != 0)
                    tmpC212 = (ThisShisanSum * ThisKojinSum * tmpC171 / tmpC172); 
                else
                    tmpC212 = (ThisShisanSum * ThisKojinSum); 
            }

            // Rounded down to a whole number; an A_C124 of 3 keeps the current C124.
            if (SZAIRI1Row_.A_C124 != 3)
                SZAIRI1Row_.C124 = Utility.RoundDown(tmpC212, 0);

            // C215 and C216 hold the asset's share-weighted figure and C124; pass 1 splits these
            // among the co-owners.
            SZAIRI1Row_.C215 = ThisShisan.ToString("##,###,###,###,###,###,##0.00############");
            SZAIRI1Row_.C216 = SZAIRI1Row_.C124;

            #endregion

            #region 資格判定

            // Ninzu is chosen by the C202 text: 400, 330 or 200, and 0 for any other text,
            // including an empty one.
            Ninzu = 0;
            switch (SZAIRI1Row_.C202)
            {
                case "80％特定事業用宅地等":
                case "80％特定同族会社事業用宅地等":
                    Ninzu = 400;
                    break;
                case "80％特定居住用宅地等":
                    Ninzu = 330;
                    break;
                case "50％貸付事業用宅地等":
                    Ninzu = 200;
                    break;
                default: break;
            }
            SZAIRI1Row_.C203 = Ninzu;

            // tmpC204 = (C216 / ThisShisan) * rate * Ninzu / 200, with rate 0.8 or 0.5 by C202.
            // For example, C216 3,000,000, ThisShisan 100, rate 0.8 and Ninzu 330 give 30,000 *
            // 0.8 * 330 / 200 = 39,600. A zero ThisShisan gives 0 instead of dividing.
            decimal tmpC204 = decimal.Zero;
            switch (SZAIRI1Row_.C202)
            {
                case "80％特定事業用宅地等":
                case "80％特定居住用宅地等":
                case "80％特定同族会社事業用宅地等":
                    if (ThisShisan == 0)
                        tmpC204 = 0;
                    else
                        tmpC204 = ((SZAIRI1Row_.C216 / ThisShisan) * 0.8M) * Ninzu / 200;
                    break;
                case "50％貸付事業用宅地等":
                    if (ThisShisan == 0)
                        tmpC204 = 0;
                    else
                        tmpC204 = ((SZAIRI1Row_.C216 / ThisShisan) * 0.5M) * Ninzu / 200;
                    break;
                default: break;
            }

            // Rounded down to a whole number; a C202 text that matches no case leaves 0.
            SZAIRI1Row_.C204 = Utility.RoundDown(tmpC204, 0);

            #endregion

            #region 共有分割行ごとの計算

            // Pass 1 computes each co-owner's C213 to C219 and C231 from the C215 and C124 just
            // written, so it has to follow the block above.
            RowCalculate_SZAKYO(D, SZAIRI1Row_, 1, ref F1);

            if (SZAIRI1Row_.C401 == 1)
            {
                /*計画にチェックがついているときは面積のセルはすべて入力不可にしなければならない。*/
                SZAIRI1Row_.A_C412 = 2;
                SZAIRI1Row_.A_C413 = 2;
                SZAIRI1Row_.A_C414 = 2;
                SZAIRI1Row_.A_C415 = 2;
            }
            else
            {
                // Without the plan flag, the four area fields get attribute 6, the same value pass
                // 1 gives co-owner fields whose flag is off.
                SZAIRI1Row_.A_C412 = 6;
                SZAIRI1Row_.A_C413 = 6;
                SZAIRI1Row_.A_C414 = 6;
                SZAIRI1Row_.A_C415 = 6;
            }

            // The returned slots are: 0 the sum of co-owner C214, 1 of C215, 2 of C216, 3 of C217,
            // 4 of C218, and 5 the SumLcm result for the C112/C113 pairs. The locals receiving
            // them keep names from their earlier use, so read them by slot.
            var dm = KyoyuSum(D, SZAIRI1Row_.C1);
            FixKojinWariai = dm[0];
            FixKojinWariaiPer = dm[1];
            TotalPlanGaitogaku = dm[2];
            TotalGaitoGakuTokurei = dm[3];
            GaitoGakuTokurei = dm[4];
            KojinWariaiPerInt = dm[5];

            // C217 shows the C216 total as text, C218 and C219 hold the C217 and C218 totals, and
            // C220 is C124 minus C219. For example, C124 10,000,000 with co-owner C218 values of
            // 2,000,000 and 1,000,000 gives C220 7,000,000.
            SZAIRI1Row_.C217 = TotalPlanGaitogaku.ToString("#,###,###,##0.00############");
            SZAIRI1Row_.C218 = TotalGaitoGakuTokurei;
            SZAIRI1Row_.C219 = GaitoGakuTokurei;
            SZAIRI1Row_.C220 = SZAIRI1Row_.C124 - SZAIRI1Row_.C219;
            // C212 subtracts the summed co-owner values (slot 0) from C173. Rounding with digits
            // -12 keeps twelve decimal places, as many as the format shows.
            SZAIRI1Row_.C212 = Utility.RoundDown(SozokuUtility.StringToDecimal(SZAIRI1Row_.C173) - FixKojinWariai, -12).ToString("#,###,###,##0.00##########");
            // C213 is C124 minus the sum of co-owner C215, so it is 0 when the co-owner values add
            // up to C124; C214 copies it.
            SZAIRI1Row_.C213 = SZAIRI1Row_.C124 - FixKojinWariaiPer;
            SZAIRI1Row_.C214 = SZAIRI1Row_.C213;
            // C161 takes slot 5, the SumLcm result for the co-owners' C112 and C113.
            SZAIRI1Row_.C161 = KojinWariaiPerInt;

            #endregion

            #region アイテムの集計

            // Pass 2 refreshes each co-owner's C1200 attribute from KSOZK11 C39 and counts rows
            // with C1200 equal to 1 into F1.
            RowCalculate_SZAKYO(D, SZAIRI1Row_, 2, ref F1);

            // F1 is only raised in pass 2, so the asset flag ends up true exactly when at least
            // one co-owner still has C1200 equal to 1. This replaces the value set while building
            // the dictionary.
            if ((currentSzakyoDictionary.F1 ? 1 : 0) != ((F1 == 0) ? 0 : 1))
            {
                currentSzakyoDictionary.F1 = ((F1 == 0) ? 0 : 1) != 0;
            }

            SZAIRI1Row_.F1 = currentSzakyoDictionary.F1;

            // Pass 3 reads C1200 after pass 2 may have cleared it, and C173 from the block above.
            RowCalculate_SZAKYO(D, SZAIRI1Row_, 3, ref F1);

            // Counts co-owners that kept a KSOZK11 reference after pass 0; two or more mark the
            // asset as shared in C154. The loop indexes RowList through Count, which
            // MakeDictionary keeps equal to the list's length.
            for (int I = 0; I < currentSzakyoDictionary.Count; I++)
            {
                if ((int)currentSzakyoDictionary.RowList[I]["C102"] != 0)
                    KyoyuCount++;
            }

            SZAIRI1Row_.C154 = (KyoyuCount > 1) ? $"共有財産" : string.Empty;

            #endregion

            #region 共有分割終了処理

            // ShareStatus is 1 for assets with C201, C401, the F1 flag or shared ownership, and 2
            // otherwise. It becomes the attribute of C151 and C153 below.
            if (SZAIRI1Row_.C201 == 1 || SZAIRI1Row_.C401 == 1 || currentSzakyoDictionary.F1 || SZAIRI1Row_.C154 == "共有財産")
                ShareStatus = 1;
            else
                ShareStatus = 2;

            // The first co-owner in RowList order with C5 equal to 1 supplies C151 to C153 and,
            // through SZAIRI_D_1_C155, C155. C154 is already set at this point, and
            // SZAIRI_D_1_C155 reads it.
            bool isCurrentSZAKYOSubtitute = false;
            foreach (DB.SZAKYO1Row row in currentSzakyoDictionary.RowList)
            {
                if (row.C5 == 1)
                {
                    isCurrentSZAKYOSubtitute = true;

                    SZAIRI1Row_.C151 = row.C101;
                    SZAIRI1Row_.C152 = row.C102;
                    SZAIRI1Row_.C153 = row.C111;

                    SZAIRI_D_1_C155(SZAIRI1Row_, row);

                    break;
                }
            }

            // With no such co-owner, C151 to C153 are cleared and C155 is reset to 0 with
            // attribute 1.
            if (isCurrentSZAKYOSubtitute == false)
            {
                SZAIRI1Row_.C151 = 0;
                SZAIRI1Row_.C152 = 0;
                SZAIRI1Row_.C153 = string.Empty;

                SZAIRI1Row_.A_C155 = 1;
                SZAIRI1Row_.C155 = 0;
            }

            SZAIRI1Row_.A_C151 = ShareStatus;
            SZAIRI1Row_.A_C153 = ShareStatus;

            #endregion

            #region 小規模備考・特定計画備考

            // Later checks overwrite earlier ones: F1 wins over C401, which wins over C201. With
            // none of them set, C115 is cleared.
            FudosanName = string.Empty;
            if (SZAIRI1Row_.C201 == 1)
            {
                // With C231 set, the note also carries C232 after an ideographic space.
                if (SZAIRI1Row_.C231 == 1)
                    FudosanName = "小規模宅地№" + Convert.ToString(SZAIRI1Row_.C211) + $"\u3000" + "一の宅地№" + Convert.ToString(SZAIRI1Row_.C232);
                else
                    FudosanName = "小規模宅地№" + SZAIRI1Row_.C211;
            }
            if (SZAIRI1Row_.C401 == 1)
                FudosanName = "特定計画山林№" + SZAIRI1Row_.C411;
            if (SZAIRI1Row_.F1)
                FudosanName = "特例農地";

            SZAIRI1Row_.C115 = FudosanName;

            #endregion

            #region 従前評価方式

            // Sets how C126 can be edited. Categories 4, 6 and 8 get attribute 6 and an empty
            // C126, and category 5 gets 2. Other categories get 1 with C126 cleared when the
            // trimmed C101 is empty or one of the listed names, and 2 otherwise.
            switch (SZAIRI1Row_.C2)
            {
                // 株式。
                case 4:
                case 6:
                case 8:
                    SZAIRI1Row_.A_C126 = 6;
                    SZAIRI1Row_.C126 = string.Empty;
                    break;
                default:
                    if (SZAIRI1Row_.C2 != 5)
                    {
                        switch (SozokuUtility.SuperTrim(SZAIRI1Row_.C101))
                        {
                            case "":
                            case "機械":
                            case "器具":
                            case "農機具":
                            case "商品":
                            case "製品":
                            case "半製品":
                            case "原材料":
                            case "農産物等":
                            case "売掛金":
                            case "生命保険金等":
                            case "退職手当金等":
                            case "立木":
                                SZAIRI1Row_.A_C126 = 1;
                                SZAIRI1Row_.C126 = string.Empty;
                                break;
                            default:
                                SZAIRI1Row_.A_C126 = 2;
                                break;
                        }
                    }
                    else
                        SZAIRI1Row_.A_C126 = 2;
                    break;
            }

            // F1_ is true for categories 1, 2 and 5. For any other category it is true only when
            // the trimmed C101 is one of three names; the case labels 3 and 4 fall into default.
            bool F1_ = false;
            switch (SZAIRI1Row_.C2)
            {
                // 土地 or 家屋
                case 1:
                case 2:
                case 5:
                    F1_ = true;
                    break;
                // 機械装置
                case 3:
                case 4:
                // 株式
                default:
                    string C101 = SozokuUtility.SuperTrim(SZAIRI1Row_.C101);
                    if (C101 == "減価償却資産" ||
                        C101 == "その他の財産" ||
                        C101 == "その他") F1_ = true;
                    break;
            }

            // 土地、家屋、その他の資産
            if (F1_)
            {
                // For these rows C126 drives C113 and C114. The first case text unlocks both with
                // attribute 2 and leaves their values. Any other C126 sets attribute 1 and writes
                // a display form split over C113 and C114, while a C126 not listed below keeps
                // both values.
                switch (SZAIRI1Row_.C126)
                {
                    case "上記以外":
                        SZAIRI1Row_.A_C113 = 2;
                        SZAIRI1Row_.A_C114 = 2;
                        break;
                    default:
                        SZAIRI1Row_.A_C113 = 1;
                        SZAIRI1Row_.A_C114 = 1;
                        switch (SZAIRI1Row_.C126)
                        {
                            // An empty C126 clears both fields.
                            case "":
                                SZAIRI1Row_.C113 = string.Empty;
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "自用地":
                                SZAIRI1Row_.C113 = "自\u3000 用\u3000 地";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "貸付地":
                                SZAIRI1Row_.C113 = "貸\u3000 付\u3000 地";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "賃借権(耕作権)":
                                SZAIRI1Row_.C113 = "賃\u3000 借\u3000 権";
                                SZAIRI1Row_.C114 = "(耕\u3000作\u3000権)";
                                break;
                            case "永小作権":
                                SZAIRI1Row_.C113 = "永 小 作 権";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "自用地(事業用)":
                                SZAIRI1Row_.C113 = "自\u3000 用\u3000 地";
                                SZAIRI1Row_.C114 = "(事\u3000業\u3000用)";
                                break;
                            case "自用地(居住用)":
                                SZAIRI1Row_.C113 = "自\u3000 用\u3000 地";
                                SZAIRI1Row_.C114 = "(居\u3000住\u3000用)";
                                break;
                            case "自用地(その他)":
                                SZAIRI1Row_.C113 = "自\u3000 用\u3000 地";
                                SZAIRI1Row_.C114 = "(そ\u3000の\u3000他)";
                                break;
                            case "貸宅地":
                                SZAIRI1Row_.C113 = "貸\u3000 宅\u3000 地";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "貸家建付地":
                                SZAIRI1Row_.C113 = "貸家建付地";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "借地権(事業用)":
                                SZAIRI1Row_.C113 = "借\u3000 地\u3000 権";
                                SZAIRI1Row_.C114 = "(事\u3000業\u3000用)";
                                break;
                            case "借地権(居住用)":
                                SZAIRI1Row_.C113 = "借\u3000 地\u3000 権";
                                SZAIRI1Row_.C114 = "(居\u3000住\u3000用)";
                                break;
                            case "借地権(その他)":
                                SZAIRI1Row_.C113 = "借\u3000 地\u3000 権";
                                SZAIRI1Row_.C114 = "(そ\u3000の\u3000他)";
                                break;
                            case "普通山林":
                                SZAIRI1Row_.C113 = "普 通 山 林";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "保安林":
                                SZAIRI1Row_.C113 = "保\u3000 安\u3000 林";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "原野":
                                SZAIRI1Row_.C113 = "原\u3000\u3000\u3000\u3000野";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "牧場":
                                SZAIRI1Row_.C113 = "牧\u3000\u3000\u3000\u3000場";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "池沼":
                                SZAIRI1Row_.C113 = "池\u3000\u3000\u3000\u3000沼";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "鉱泉地":
                                SZAIRI1Row_.C113 = "鉱\u3000 泉\u3000 地";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "雑種地":
                                SZAIRI1Row_.C113 = "雑\u3000 種\u3000 地";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "自用家屋":
                                SZAIRI1Row_.C113 = "自 用 家 屋";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "貸家":
                                SZAIRI1Row_.C113 = "貸\u3000\u3000\u3000\u3000家";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "駐車場":
                                SZAIRI1Row_.C113 = "駐\u3000 車\u3000 場";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "養魚池":
                                SZAIRI1Row_.C113 = "養\u3000 魚\u3000 池";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "広告塔":
                                SZAIRI1Row_.C113 = "広\u3000 告\u3000 塔";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "自動車":
                                SZAIRI1Row_.C113 = "自\u3000 動\u3000 車";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "船舶":
                                SZAIRI1Row_.C113 = "船\u3000\u3000\u3000\u3000舶";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "牛馬":
                                SZAIRI1Row_.C113 = "牛\u3000\u3000\u3000\u3000馬";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "果樹":
                                SZAIRI1Row_.C113 = "果\u3000\u3000\u3000\u3000樹";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "営業権":
                                SZAIRI1Row_.C113 = "営\u3000 業\u3000 権";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "電話加入権":
                                SZAIRI1Row_.C113 = "電話加入権";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "受取手形":
                                SZAIRI1Row_.C113 = "受 取 手 形";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "現金":
                                SZAIRI1Row_.C113 = "現\u3000\u3000\u3000\u3000金";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "普通預金":
                                SZAIRI1Row_.C113 = "普 通 預 金";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "当座預金":
                                SZAIRI1Row_.C113 = "当 座 預 金";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "定期預金":
                                SZAIRI1Row_.C113 = "定 期 預 金";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "通常貯金":
                                SZAIRI1Row_.C113 = "通 常 貯 金";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "定額貯金":
                                SZAIRI1Row_.C113 = "定 額 貯 金";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "定期積金":
                                SZAIRI1Row_.C113 = "定 期 積 金";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "金銭信託":
                                SZAIRI1Row_.C113 = "金 銭 信 託";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "特許権":
                                SZAIRI1Row_.C113 = "特\u3000 許\u3000 権";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "著作権":
                                SZAIRI1Row_.C113 = "著\u3000 作\u3000 権";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "貸付金":
                                SZAIRI1Row_.C113 = "貸\u3000 付\u3000 金";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "未収配当金":
                                SZAIRI1Row_.C113 = "未収配当金";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "未収家賃":
                                SZAIRI1Row_.C113 = "未 収 家 賃";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            case "書画・骨とう":
                                SZAIRI1Row_.C113 = "書画・骨とう";
                                SZAIRI1Row_.C114 = string.Empty;
                                break;
                            default:
                                break;
                        }
                        break;
                }
            }
            else
            {
                // Rows not covered by F1_ get attribute 2 on C113 and C114, and their values are
                // left as they are.
                SZAIRI1Row_.A_C113 = 2;
                SZAIRI1Row_.A_C114 = 2;
            }

            #endregion

            #region 金融機関情報チェック

            // Counts KSOZK11 rows whose C91 equals the given text. A_C131 becomes 2 when there is
            // at least one such row and 5 otherwise, including when Compute returns DBNull.
            Werk = (D.T as DB).KSOZK11.Compute("COUNT(VIEWIDX)", "C91='利用する'");

            SZAIRI1Row_.A_C131 = (Werk is DBNull) ? (byte)5 : (((int)Werk > 0) ? (byte)2 : (byte)5);

            #endregion

            #region 遺産に係る基礎控除額

            // C125 shows C220 only for rows with C201 or C401 set. The format has only #
            // placeholders, so a C220 of 0 becomes an empty string.
            if (SZAIRI1Row_.C201 == 1 || SZAIRI1Row_.C401 == 1)
            {
                SZAIRI1Row_.C125 = SZAIRI1Row_.C220.ToString("###,###,###,###");
            }
            else
            {
                SZAIRI1Row_.C125 = string.Empty;
            }

            #endregion

            SZAIRI1Row_.EndEdit();
        }

        /// <summary>
        /// Second-loop handler for F2 rows: copies the row's C3 into C4 of each co-owner, so
        /// co-owners follow the renumbering. Every exception is swallowed here, including the one
        /// thrown for an unknown C1, so such a row is simply skipped.
        /// </summary>
        public void RowCalculateSub1(DataManager D, EventArgs eventArgs_, DB.SZAIRI1Row szairi1Row_)
        {
            try
            {
                if (szakyoDircionary.TryGetValue(szairi1Row_.C1, out currentSzakyoDictionary) == false)
                {
                    throw new Exception();
                }

                foreach (DB.SZAKYO1Row row in currentSzakyoDictionary.RowList)
                {
                    row.C4 = szairi1Row_.C3;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Rewrites C3 as 1, 2, 3… within one C2 category. For 2, 5, 6 and 8, rows matching
        /// SZAIRI1_Where are numbered first in old C3 order, then rows matching SZAIRI1_Where1
        /// continue the count. Other categories are numbered over all their rows by C100 and then
        /// C3. Any exception ends the renumbering silently, keeping the numbers already written.
        /// </summary>
        private void SortChange(DataManager D, int C2_)
        {

            int RowCount = 1;
            try
            {
                switch (C2_)
                {
                    case 2:
                    case 5:
                    case 6:
                    case 8:
                        // For example, Where rows with C3 5 and 9 followed by a Where1 row with C3
                        // 2 become 1, 2 and 3.
                        foreach (var row in (D.T as DB).SZAIRI1.Select($"C2={C2_.ToString()} AND {SozokCommonCls.SZAIRI1_Where}", "C3"))
                        {
                            var row_ = row as DB.SZAIRI1Row;
                            row_.BeginEdit();
                            row_.C3 = RowCount;
                            row_.EndEdit();
                            RowCount++;
                        }
                        foreach (var row in (D.T as DB).SZAIRI1.Select($"C2={C2_.ToString()} AND {SozokCommonCls.SZAIRI1_Where1}", "C3"))
                        {
                            var row_ = row as DB.SZAIRI1Row;
                            row_.BeginEdit();
                            row_.C3 = RowCount;
                            row_.EndEdit();
                            RowCount++;
                        }
                        break;
                    default:
                        // C100 is written by RowCalculateSub, which in Calculate runs after this
                        // sort, so the order uses C100 from the previous calculation.
                        foreach (var row in (D.T as DB).SZAIRI1.Select($"C2={C2_.ToString()}", "C100,C3"))
                        {
                            var row_ = row as DB.SZAIRI1Row;
                            row_.BeginEdit();
                            row_.C3 = RowCount;
                            row_.EndEdit();
                            RowCount++;
                        }
                        break;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Runs one pass over every co-owner of currentSzakyoDictionary, chosen by Type_. Pass 0
        /// resyncs identities from KSOZK11 and numbers C5. Pass 1 computes C211 to C231, pass 2
        /// refreshes C1200 and counts it into F1_, and pass 3 fills C1201 to C1220. Each row's
        /// ratio is KojinWariai of its C112 and C113. Exceptions go to the caller.
        /// </summary>
        private void RowCalculate_SZAKYO(DataManager D, DB.SZAIRI1Row SZAIRI1Row_, int Type_, ref int F1_)
        {
            DB.KSOZK11Row Row;

            decimal FixKojinWariaiPer = 0;

            // Flag numbers the matched rows 1, 2, 3…; it is local, so numbering restarts on every
            // call.
            int Flag = 1;

            try
            {
                foreach (DB.SZAKYO1Row row in currentSzakyoDictionary.RowList)
                {
                    FixKojinWariaiPer = SozokuUtility.KojinWariai(row.C112, row.C113);

                    switch (Type_)
                    {
                        case 0:
                            // A co-owner whose C102 is no longer in the KSOZK11 lookup loses C101,
                            // C102 and C111.
                            if (ksozok11RowDictionary.TryGetValue(row.C102, out Row) == false)
                            {
                                // For C201 or C401 assets, the cleared row is still numbered and
                                // gets C4, C5 and C6 below.
                                if (SZAIRI1Row_.C201 == 1 || SZAIRI1Row_.C401 == 1)
                                {
                                    row.C101 = 0;
                                    row.C102 = 0;
                                    row.C111 = string.Empty;
                                }
                                else
                                {
                                    // Otherwise break leaves the switch before numbering, so this
                                    // row keeps its old C5 and Flag does not advance. If it was
                                    // the first co-owner, the next matched row can also get C5 1,
                                    // and the flag tells SZAKYO_D_1_C215 to recompute that row.
                                    if (row.C5 == 1)
                                        camelFirstUserDelete = true;

                                    row.C101 = 0;
                                    row.C102 = 0;
                                    row.C111 = string.Empty;
                                    break;
                                }
                            }
                            else
                            {
                                // Matched rows copy C1, C2 and C11 of the KSOZK11 row into C101,
                                // C102 and C111.
                                row.C101 = Row.C1;
                                row.C102 = Row.C2;
                                row.C111 = Row.C11;
                            }

                            // C4 and C6 mirror the asset's C3 and C101, so co-owners follow the
                            // asset's order and label.
                            row.C4 = SZAIRI1Row_.C3;
                            row.C5 = Flag;
                            Flag++;
                            row.C6 = SZAIRI1Row_.C101;

                            break;
                        case 1:
                            // F1, F2 and F3 copy the asset's C201, C231 and C401 flags, and the
                            // rest of pass 1 branches on them.
                            row.F1 = (SZAIRI1Row_.C201 == 1) ? true : false;
                            row.F2 = (SZAIRI1Row_.C231 == 1) ? true : false;
                            row.F3 = (SZAIRI1Row_.C401 == 1) ? true : false;

                            // A co-owner with no C111 gets attribute 1 and zero for both C112 and
                            // C113. Otherwise both get attribute 2 and keep their values.
                            if (row.C111 == string.Empty)
                            {
                                row.A_C112 = 1;
                                row.C112 = 0;
                            }
                            else
                                row.A_C112 = 2;

                            if (row.C111 == string.Empty)
                            {
                                row.A_C113 = 1;
                                row.C113 = 0;
                            }
                            else
                                row.A_C113 = 2;

                            // C211 needs F1 and a C111. It gets attribute 2 in that case, 1 with
                            // empty text when C111 is empty, and 6 with empty text when F1 is off.
                            // C411 follows the same rule with F3.
                            if (row.F1)
                            {
                                if (row.C111 != string.Empty)
                                    row.A_C211 = 2;
                                else
                                {
                                    row.A_C211 = 1;
                                    row.C211 = string.Empty;
                                }
                            }
                            else
                            {
                                row.A_C211 = 6;
                                row.C211 = string.Empty;
                            }

                            if (row.F3)
                            {
                                if (row.C111 != string.Empty)
                                    row.A_C411 = 2;
                                else
                                {
                                    row.A_C411 = 1;
                                    row.C411 = string.Empty;
                                }
                            }
                            else
                            {
                                row.A_C411 = 6;
                                row.C411 = string.Empty;
                            }

                            // C212 is kept, with attribute 2, only for three of the C211 texts.
                            // Any other text, or F1 off, clears it.
                            if (row.F1)
                            {
                                switch (row.C211)
                                {
                                    case "特定事業用宅地等":
                                    case "特定同族会社事業用宅地等":
                                    case "貸付事業用宅地等":
                                        row.A_C212 = 2;
                                        break;
                                    default:
                                        row.A_C212 = 1;
                                        row.C212 = string.Empty;
                                        break;
                                }
                            }
                            else
                            {
                                row.A_C212 = 6;
                                row.C212 = string.Empty;
                            }

                            // C213 is the percentage C218 uses: 80 for three C211 texts, 50 for
                            // one, and 0 otherwise.
                            switch (row.C211)
                            {
                                case "特定事業用宅地等":
                                case "特定居住用宅地等":
                                case "特定同族会社事業用宅地等":
                                    row.C213 = 80;
                                    break;
                                case "貸付事業用宅地等":
                                    row.C213 = 50;
                                    break;
                                default:
                                    row.C213 = 0;
                                    break;
                            }
                            /*C214*/
                            decimal tmpC214;
                            byte Update;
                            tmpC214 = decimal.Zero;
                            // Update becomes C214's attribute: 4 for a computed value, 2 to leave
                            // it as it is, 1 when it is cleared for a missing C111, and 6 when
                            // neither F1 nor F3 is set.
                            Update = 0;
                            if (row.F1 || row.F3)
                            {
                                if (row.C111 != string.Empty)
                                {
                                    // The first co-owner always gets a computed value: the asset's
                                    // C215 times C112/C113 when the ratio is nonzero, else all of
                                    // C215. For example, C215 300.00 with C112 1 and C113 3 gives
                                    // 100. Other co-owners are computed only when the ratio is
                                    // nonzero.
                                    if (row.C5 == 1)
                                    {
                                        Update = 4;
                                        if (FixKojinWariaiPer != 0)
                                            tmpC214 = (SozokuUtility.StringToDecimal(SZAIRI1Row_.C215) * row.C112 / row.C113);
                                        else
                                            tmpC214 = (SozokuUtility.StringToDecimal(SZAIRI1Row_.C215));
                                    }
                                    else
                                    {
                                        if (FixKojinWariaiPer != 0)
                                        {
                                            Update = 4;
                                            tmpC214 = (SozokuUtility.StringToDecimal(SZAIRI1Row_.C215) * row.C112 / row.C113);
                                        }
                                        else
                                            Update = 2;
                                    }
                                }
                                else
                                {
                                    Update = 1;
                                    row.C214 = string.Empty;
                                }
                            }
                            else
                                Update = 6;

                            // A computed C214 is written only when A_C214 is not 3. A zero result
                            // stays empty only if C214 was empty; otherwise it prints .00. The
                            // format has no digit before the point, so 0.5 prints as .50.
                            if (Update == 4)
                            {
                                if (row.A_C214 != 3)
                                {
                                    if (row.C214 == string.Empty)
                                    {
                                        if (tmpC214 == 0)
                                            row.C214 = string.Empty;
                                        else
                                            row.C214 = tmpC214.ToString("###,###,###,###,###.00############");
                                    }
                                    else
                                        row.C214 = tmpC214.ToString("###,###,###,###,###.00############");

                                    row.A_C214 = Update;
                                }
                            }
                            else
                            {
                                row.C214 = row.C214;
                                // Attributes other than 4 are set without computing a new C214.
                                row.A_C214 = Update;
                            }

                            /*C215*/
                            SZAKYO_D_1_C215(FixKojinWariaiPer, SZAIRI1Row_, row);
                            /*C216*/
                            if (row.F1)
                            {
                                // C216 keeps its value only for F1 rows with a C111. Otherwise it
                                // is cleared, with attribute 1 when C111 is empty and 6 when F1 is
                                // off.
                                if (row.C111 != string.Empty)
                                {
                                    row.A_C216 = 2;
                                    if (row.C216 == string.Empty)
                                    {
                                        row.C216 = string.Empty;
                                    }
                                }
                                else
                                {
                                    row.A_C216 = 1;
                                    row.C216 = string.Empty;
                                }
                            }
                            else
                            {
                                row.A_C216 = 6;
                                row.C216 = string.Empty;
                            }

                            /*C217*/
                            if (row.F1)
                            {
                                if (row.C111 != string.Empty)
                                {
                                    // C217 = round(C215 * C216 / C214, 0), written unless A_C217
                                    // is 3; a zero C214 gives 0. For example, C215 1,000,000, C216
                                    // 100 and C214 200 give 500,000.
                                    if (row.A_C217 != 3)
                                    {
                                        row.A_C217 = 4;
                                        row.C217 = SozokuUtility.StringToDecimal(row.C214) != 0M ?
                                            Utility.Round(row.C215 * SozokuUtility.StringToDecimal(row.C216) / SozokuUtility.StringToDecimal(row.C214), 0) : decimal.Zero;
                                    }
                                }
                                else
                                {
                                    row.A_C217 = 1;
                                    row.C217 = decimal.Zero;
                                }
                            }
                            else if (row.F3)
                            {
                                // F3 rows with a C111 keep their C217 with attribute 2; those
                                // without one get 0 with attribute 1.
                                if (row.C111 != string.Empty)
                                    row.A_C217 = 2;
                                else
                                {
                                    row.A_C217 = 1;
                                    row.C217 = decimal.Zero;
                                }
                            }
                            else
                            {
                                // Rows with neither flag get 0. After this, C218 is RoundDown(C217
                                // * C213 / 100, 0) for F1 rows, RoundDown(C217 * 5 / 100, 0) for
                                // F3 rows whose C411 equals the tested text, else 0. C219 = C215 −
                                // C218. For example, C217 500,000 with C213 80 gives C218 400,000.
                                row.A_C217 = 6;
                                row.C217 = decimal.Zero;
                            }

                            /*C218*/
                            if (row.F1)
                                row.C218 = Utility.RoundDown((row.C217 * (decimal)row.C213 / 100), 0);
                            else if (row.F3 && row.C411 == "有")
                                row.C218 = Utility.RoundDown(row.C217 * 5.0M / 100, 0);
                            else
                                row.C218 = decimal.Zero;

                            /*C219*/
                            row.C219 = row.C215 - row.C218;
                            /*C231*/
                            if (row.F2)
                            {
                                // For F2 rows, three C211 texts give a fixed letter with attribute
                                // 1. The fourth gives its letter with attribute 4 unless A_C231 is
                                // 3. Other texts keep C231 with attribute 2, or clear it with
                                // attribute 1 when C111 is empty.
                                switch (row.C211)
                                {
                                    case "特定事業用宅地等":
                                        row.A_C231 = 1;
                                        row.C231 = "Ａ";
                                        break;
                                    case "特定居住用宅地等":
                                        row.A_C231 = 1;
                                        row.C231 = "Ｅ";
                                        break;
                                    case "特定同族会社事業用宅地等":
                                        row.A_C231 = 1;
                                        row.C231 = "Ｂ";
                                        break;
                                    case "貸付事業用宅地等":
                                        if (row.A_C231 == 3)
                                            break;

                                        row.A_C231 = 4;
                                        row.C231 = "Ｃ";
                                        break;
                                    default:
                                        if (row.C111 != string.Empty)
                                            row.A_C231 = 2;
                                        else
                                        {
                                            row.A_C231 = 1;
                                            row.C231 = string.Empty;
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                row.A_C231 = 6;
                                row.C231 = string.Empty;
                            }

                            break;
                        case 2:
                            // Co-owners without a KSOZK11 match keep C1200 and are not counted. A
                            // nonzero C39 on the matched row forces C1200 to 0 with attribute 1,
                            // so that row is not counted either.
                            if (ksozok11RowDictionary.TryGetValue(row.C102, out Row))
                            {
                                if (Row.C39 == 0)
                                    row.A_C1200 = 2;
                                else
                                {
                                    row.A_C1200 = 1;
                                    row.C1200 = 0;
                                }

                                if (row.C1200 == 1)
                                    F1_++;
                            }

                            break;
                        case 3:
                            // C1200 equal to 1 unlocks the five detail fields with attribute 2.
                            // Otherwise they are cleared, C1201 and C1202 with attribute 1 and the
                            // other three with 6.
                            if (row.C1200 == 1)
                            {
                                row.A_C1201 = 2;
                                row.A_C1202 = 2;
                                row.A_C1213 = 2;
                                row.A_C1214 = 2;
                                row.A_C1218 = 2;
                            }
                            else
                            {
                                row.A_C1201 = 1;
                                row.A_C1202 = 1;
                                row.A_C1213 = 6;
                                row.A_C1214 = 6;
                                row.A_C1218 = 6;

                                row.C1201 = string.Empty;
                                row.C1202 = string.Empty;
                                row.C1213 = string.Empty;
                                row.C1214 = string.Empty;
                                row.C1218 = decimal.Zero;
                            }

                            // C1211 and C1212 are C1201 and C1202 passed through NewLineImport
                            // with 14 and 10. C1215 and C1216 copy the asset's C116 and C117.
                            row.C1211 = SozokuUtility.NewLineImport(row.C1201, 14);
                            row.C1212 = SozokuUtility.NewLineImport(row.C1202, 10);
                            row.C1215 = SZAIRI1Row_.C116;
                            row.C1216 = SZAIRI1Row_.C117;

                            /*C1217*/
                            if (row.C1200 == 1)
                            {
                                // C1217 is the asset's C173 times C112/C113 when the ratio is
                                // nonzero, otherwise all of C173; an A_C1217 of 3 keeps the
                                // current value.
                                if (row.A_C1217 != 3)
                                {
                                    row.A_C1217 = 4;

                                    if (FixKojinWariaiPer != 0)
                                        row.C1217 = (SozokuUtility.StringToDecimal(SZAIRI1Row_.C173) * row.C112) / row.C113;
                                    else
                                        row.C1217 = SozokuUtility.StringToDecimal(SZAIRI1Row_.C173);
                                }
                            }
                            else
                            {
                                row.A_C1217 = 6;
                                row.C1217 = decimal.Zero;
                            }

                            // This RoundDown with digits -2 runs on every pass, including on
                            // values kept under attribute 3. C1219 = RoundDown(C1217 * C1218 /
                            // 1000, 0); for example, C1217 120,000 and C1218 25 give 3,000. C1220
                            // copies the co-owner's C215.
                            row.C1217 = Utility.RoundDown(row.C1217, -2);
                            /*C1219*/
                            row.C1219 = Utility.RoundDown((row.C1217 * row.C1218 / 1000), 0);
                            /*C1220*/
                            row.C1220 = row.C215;

                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Sets a co-owner's C215 from the asset's C124; rows without C111 get 0 with attribute 1.
        /// A first co-owner (C5 1) is recomputed and marked 3 after a first-owner deletion.
        /// Otherwise the asset's C155 attribute decides and returns when it is not 1 and differs
        /// from A_C215 or is 3. Failing that, the ratio rule applies unless A_C215 is 3. Other
        /// co-owners use the ratio rule, or get only attribute 2 when the ratio is zero.
        /// </summary>
        private void SZAKYO_D_1_C215(decimal KojinWariai_, DB.SZAIRI1Row SZAIRI1Row_, DB.SZAKYO1Row SZAKYO1Row_)
        {
            try
            {
                if (SZAKYO1Row_.C111 != string.Empty)
                {
                    if (SZAKYO1Row_.C5 == 1)
                    {
                        if (camelFirstUserDelete)
                        {
                            SZAKYO1Row_.A_C215 = 3;
                            // For example, C124 3,000,000 with C112 1 and C113 3 gives 1,000,000.
                            SZAKYO1Row_.C215 = Utility.Round(SZAIRI1Row_.C124 * SZAKYO1Row_.C112 / SZAKYO1Row_.C113, 0);
                        }
                        else
                        {
                            if (SZAIRI1Row_.A_C155 != 1)
                            {
                                // A_C155 is the asset's attribute from its previous calculation,
                                // because SZAIRI_D_1_C155 only runs after pass 1. An attribute of
                                // 3 therefore copies the asset's C155 back into this row.
                                if (SZAKYO1Row_.A_C215 != SZAIRI1Row_.A_C155 || SZAIRI1Row_.A_C155 == 3)
                                {
                                    if (SZAIRI1Row_.A_C155 == 3)
                                    {
                                        SZAKYO1Row_.A_C215 = 3;
                                        SZAKYO1Row_.C215 = SZAIRI1Row_.C155;
                                    }
                                    else
                                    {
                                        SZAKYO1Row_.A_C215 = 4;
                                        SZAKYO1Row_.C215 = (KojinWariai_ != 0M ?
                                            Utility.Round(SZAIRI1Row_.C124 * SZAKYO1Row_.C112 / SZAKYO1Row_.C113, 0) : Utility.Round(SZAIRI1Row_.C124, 0));
                                    }
                                    return;
                                }
                            }

                            // With a zero ratio, the first co-owner takes all of C124, rounded to
                            // a whole number.
                            if (KojinWariai_ != 0)
                            {
                                if (SZAKYO1Row_.A_C215 != 3)
                                {
                                    SZAKYO1Row_.A_C215 = 4;
                                    SZAKYO1Row_.C215 = Utility.Round(SZAIRI1Row_.C124 * SZAKYO1Row_.C112 / SZAKYO1Row_.C113, 0);
                                }
                            }
                            else
                            {
                                if (SZAKYO1Row_.A_C215 != 3)
                                {
                                    SZAKYO1Row_.A_C215 = 4;
                                    SZAKYO1Row_.C215 = Utility.Round(SZAIRI1Row_.C124, 0);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Non-first co-owners get C124*C112/C113 rounded when the ratio is
                        // nonzero. Any exception in this method, such as from dividing by a zero
                        // C113, is swallowed and leaves the row partly updated.
                        if (KojinWariai_ != 0)
                        {
                            if (SZAKYO1Row_.A_C215 != 3)
                            {
                                SZAKYO1Row_.A_C215 = 4;
                                SZAKYO1Row_.C215 = Utility.Round(SZAIRI1Row_.C124 * SZAKYO1Row_.C112 / SZAKYO1Row_.C113, 0);
                            }
                        }
                        else
                            SZAKYO1Row_.A_C215 = 2;
                    }
                }
                else
                {
                    SZAKYO1Row_.A_C215 = 1;
                    SZAKYO1Row_.C215 = decimal.Zero;
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Fills the asset's C155 from its first co-owner. It is 0 with attribute 1 when C151 is 0,
        /// and the co-owner's C219 when C201 or C401 is set. Otherwise it is the co-owner's C215:
        /// with attribute 1 when the asset is shared, and with attribute 4 unless A_C155 is 3.
        /// </summary>
        private void SZAIRI_D_1_C155(DB.SZAIRI1Row SZAIRI1Row_, DB.SZAKYO1Row SZAKYO1Row_)
        {
            try
            {
                if (SZAIRI1Row_.C151 == 0)
                {
                    SZAIRI1Row_.A_C155 = 1;
                    SZAIRI1Row_.C155 = decimal.Zero;
                }
                else
                {
                    if (SZAIRI1Row_.C201 == 1 || SZAIRI1Row_.C401 == 1)
                    {
                        SZAIRI1Row_.A_C155 = 1;
                        SZAIRI1Row_.C155 = SZAKYO1Row_.C219;
                    }
                    else
                    {
                        if (SZAIRI1Row_.C201 == 0 && SZAIRI1Row_.C401 == 0 && SZAIRI1Row_.C154 == "共有財産")
                        {
                            SZAIRI1Row_.A_C155 = 1;
                            SZAIRI1Row_.C155 = SZAKYO1Row_.C215;
                        }
                        else
                        {
                            if (SZAIRI1Row_.A_C155 != 3)
                            {
                                SZAIRI1Row_.A_C155 = 4;
                                SZAIRI1Row_.C155 = SZAKYO1Row_.C215;
                            }
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// C214合計, C215合計, C216合計, C217合計, C218合計
        /// </summary>
        /// <param name="D"></param>
        /// <returns></returns>
        private decimal[] KyoyuSum(DataManager D, int C2_)
        {
            // Six slots are filled, one more than the summary lists; slot 5 holds
            // SozokuUtility.SumLcm of the C112 and C113 arrays. An exception leaves the sums
            // gathered so far.
            decimal[] sumDatas = new decimal[6];

            int[] C112 = null;
            int[] C113 = null;

            try
            {
                foreach (DB.SZAKYO1Row row in currentSzakyoDictionary.RowList)
                {
                    sumDatas[0] += SozokuUtility.StringToDecimal(row.C214);
                    sumDatas[1] += row.C215;
                    sumDatas[2] += SozokuUtility.StringToDecimal(row.C216);
                    sumDatas[3] += row.C217;
                    sumDatas[4] += row.C218;

                    // The arrays grow by one element per row, so C112[i] and C113[i] stay paired
                    // with the i-th co-owner. CopyTo runs on the old array before the variable is
                    // reassigned to the new one.
                    if (C112 == null)
                    {
                        C112 = new int[1];
                        C113 = new int[1];
                    }
                    else
                    {
                        C112.CopyTo(C112 = new int[C112.Length + 1], 0);
                        C113.CopyTo(C113 = new int[C113.Length + 1], 0);
                    }

                    C112[C112.Length - 1] = row.C112;
                    C113[C112.Length - 1] = row.C113;
                }

                sumDatas[5] = SozokuUtility.SumLcm(C112, C113);
            }
            catch
            { }

            return sumDatas;
        }

        /// <summary>
        /// Sets SZAIRI_T_1_1_7 to SZAIRI_T_1_1_9 times SZAIRI_T_1_1_5 / SZAIRI_T_1_1_6 when _5 and
        /// _6 are both nonzero, also storing the result in its D member. Otherwise it copies _9
        /// when _9's text is not empty. A Readonly attribute on _7 blocks both. For example, _9
        /// 1,200,000, _5 1 and _6 4 give 300,000. Exceptions are swallowed.
        /// </summary>
        public void Calculate_HISOZOK(DataManager D)
        {
            decimal TotalPlanGaitogaku = 0;

            try
            {
                if (D["SZAIRI_T_1_1_5"].C * D["SZAIRI_T_1_1_6"].C != 0)
                {
                    if (D["SZAIRI_T_1_1_7"].A != FieldAttribute.Readonly)
                    {
                        D["SZAIRI_T_1_1_7"].C = D["SZAIRI_T_1_1_9"].C * (D["SZAIRI_T_1_1_5"].C / D["SZAIRI_T_1_1_6"].C);
                        TotalPlanGaitogaku = D["SZAIRI_T_1_1_7"].C;
                        D["SZAIRI_T_1_1_7"].D = (double)TotalPlanGaitogaku;
                    }
                }
                else
                {
                    if (D["SZAIRI_T_1_1_7"].A != FieldAttribute.Readonly
                            && D["SZAIRI_T_1_1_9"].S != string.Empty)
                        D["SZAIRI_T_1_1_7"].C = D["SZAIRI_T_1_1_9"].C;
                }
            }
            catch
            { }
        }

        #region Others

        /// <summary>
        /// Screen kinds with integer values 0 to 5; NORMAL_FORM shares value 0 with the first
        /// member.
        /// </summary>
        public enum FormType : int
        {
            財産リスト = 0,
            共有分割財産 = 1,
            共有一括入力 = 2,
            被相続人 = 3,
            合計 = 4,
            金融機関情報 = 5,
            // 通常の財産リスト（行・列の編集ができる画面）
            NORMAL_FORM = 財産リスト
        }

        /// <summary>
        /// Per-asset bucket: RowList holds the SZAKYO1 co-owner rows, Count mirrors the list's
        /// length, and F1 records whether any of them has C1200 equal to 1.
        /// </summary>
        private class SzakyoDictinaryClass
        {
            public int Count = 0;
            public bool F1 = false;
            public List<DB.SZAKYO1Row> RowList = new List<DB.SZAKYO1Row>();

            public SzakyoDictinaryClass()
            {
                this.RowList.Clear();
            }
        }

        #endregion
    }
}
