using Hand.Fendevio.Lambda;
using System;
using System.Collections.Generic;

namespace Hand.Fendevio.Sozok31
{
    public class CalculateSZASUM : ICalculate
    {
        #region フィールド定義

        /// <summary>正味の財産の額（取得財産価額から借入金等の額などを控除することにより算出されます。）の計算に使用するデータを保持しています。</summary>
        private Dictionary<string, DB.SZASUM1Row> szasumDictionaryforC14 = new Dictionary<string, DB.SZASUM1Row>();

        /// <summary>財産の種類別金額の計算に使用するデータを保持しています。</summary>
        private Dictionary<string, DB.SZASUM1Row> szasumDictionaryforC11 = new Dictionary<string, DB.SZASUM1Row>();

        /// <summary>正味の財産の額（取得財産価額から借入金等の額などを控除することにより算出されます。）の計算に使用するデータを保持しています。</summary>
        private Dictionary<string, DB.SZASUM1Row> szasumDictionaryforFirstMan = new Dictionary<string, DB.SZASUM1Row>();

        /// <summary>純資産価額（純資産価額は、課税時期における各経営指標等を基に計算します。）の計算に使用するデータを保持しています。</summary>
        private Dictionary<int, DB.KSOZK11Row> ksozkDictionary = new Dictionary<int, DB.KSOZK11Row>();

        #endregion

        #region ICalculate メンバ

        /// <summary>
        /// 計算クラスの呼出し元を判別するために使用します。
        /// </summary>
        public string FormName
        {
            get { return "SZASUM"; }
        }

        /// <summary>
        /// 正味の財産の額及び財産の種類別金額の計算を行います。
        /// </summary>
        /// <param name="D"></param>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            // テーブルクラス
            DB.SZASUM1Row buff1Row = null;

            DB.KSOZK11Row buff2Row = null;

            try
            {
                // 明細行の追加削除
                ClearMakeUserMeisai(D);
                // データ作成
                MakeSZASUMDictionary(D);
                // 初期化
                foreach (DB.SZASUM1Row r in (D.T as DB).SZASUM1)
                {
                    // Rows whose A_C12 is 3 keep their C12 from before; every other amount starts
                    // at zero because the loops below only add to it.
                    r.C11 = 0;
                    if (r.A_C12 != 3) r.C12 = 0;
                    r.C13 = 0;
                    r.C14 = 0;
                }
                // 正味の財産の額 - 第１表
                foreach (DB.SZAIRI1Row r1 in (D.T as DB).SZAIRI1)
                {
                    if (r1.C101.Trim() != "")
                        if (szasumDictionaryforC14.TryGetValue(r1.C2 + "," + ChangeKubunName(r1.C2, r1.C101), out buff1Row))
                            buff1Row.C14 += r1.C213;
                    if (szasumDictionaryforC14.TryGetValue(r1.C2 + ",全　　　　て", out buff1Row))
                        buff1Row.C14 += r1.C213;
                }
                // 第１表の債務の金額がある場合は、正味の財産の額から控除する - 第２表
                foreach (DB.SZAKYO1Row r2 in (D.T as DB).SZAKYO1)
                {
                    if (r2.C6 != "")
                        if (szasumDictionaryforC11.TryGetValue(r2.C3 + "," + r2.C102 + "," + ChangeKubunName(r2.C3, r2.C6), out buff1Row))
                            buff1Row.C11 += r2.C219;
                    if (szasumDictionaryforC11.TryGetValue(r2.C3 + "," + r2.C102 + ",全　　　　て", out buff1Row))
                        buff1Row.C11 += r2.C219;
                    // Key 1 is the total row (KSOZK11.C2 = 1), which is no acquirer's C102, so these
                    // two lookups never hit the rows of the two above.
                    if (szasumDictionaryforC11.TryGetValue(r2.C3 + ",1," + ChangeKubunName(r2.C3, r2.C6), out buff1Row))
                        buff1Row.C11 += r2.C219;
                    if (szasumDictionaryforC11.TryGetValue(r2.C3 + ",1,全　　　　て", out buff1Row))
                        buff1Row.C11 += r2.C219;
                }
                // 第２表の経営承継受取割合を初期化する
                foreach (DB.SZASUM1Row sr in (D.T as DB).SZASUM1.Select("C4=0"))
                    sr.A_C12 = 1;

                // 正味の財産の額
                foreach (DB.SZASUM1Row r in (D.T as DB).SZASUM1.Select("C4>0", null))
                {
                    // 土地の全ては対象外
                    if (r.C2 == 1 || r.C2 == 3 || r.C2 == 4 || r.C2 == 7)
                        if (r.C3 == "全　　　　て")
                        {
                            r.A_C12 = 1;
                            continue;
                        }
                    // Only C4-0 rows are in this dictionary, so a detail row takes its base C14
                    // from the C4-0 row with the same category and item, or stays as reset when
                    // none exists.
                    if (!szasumDictionaryforC14.TryGetValue(r.C2 + "," + r.C3, out buff1Row)) continue;

                    if (r.A_C12 != 3) r.A_C12 = 4;
                    // A C4-1 row adds the whole base; any other row takes C14 × C32 / C33 of the
                    // KSOZK11 row keyed by its C6, rounded to zero decimals (900,000 × 2 / 3 gives
                    // 600,000), and that share is subtracted from the C4-1 row of the same
                    // category and item. The C4-1 row only ever adds and the others only subtract,
                    // so the result does not depend on the order Select returns the rows.
                    if (r.C4 == 1)
                    {
                        // 取得資産の個別明細
                        if (r.A_C12 != 3)
                            r.C12 += buff1Row.C14;
                    }
                    else
                    {
                        // 同族会社
                        if (r.A_C12 != 3 && ksozkDictionary.TryGetValue(r.C6, out buff2Row))
                            r.C12 = Fendevio.Lambda.Utility.Round(Fendevio.Lambda.Utility.CalcDivision(buff1Row.C14 * buff2Row.C32, buff2Row.C33), 0);
                        // 同族会社の上位にいるものの全てから、その上位の対象者（１群株主の特例）を減算する
                        if (szasumDictionaryforFirstMan.TryGetValue(r.C2 + "," + r.C3, out buff1Row) && buff1Row.A_C12 != 3)
                            buff1Row.C12 -= r.C12;
                    }
                }
                // 財産の種類別金額の計算
                // 明細と全てがある場合、明細を全てに追加する
                foreach (DB.SZASUM1Row r in (D.T as DB).SZASUM1.Select("C3<>'全　　　　て' AND C4>0"))
                {
                    if (szasumDictionaryforC11.TryGetValue(r.C2 + "," + r.C6 + ",全　　　　て", out buff1Row))
                        buff1Row.C12 += r.C12;
                    if (szasumDictionaryforC11.TryGetValue(r.C2 + ",1," + r.C3, out buff1Row))
                        buff1Row.C12 += r.C12;
                }
                // 全ての値を、科目の全てに表示する
                foreach (DB.SZASUM1Row r in (D.T as DB).SZASUM1.Select("C3='全　　　　て' AND C4>0"))
                {
                    if (szasumDictionaryforC11.TryGetValue(r.C2 + ",1,全　　　　て", out buff1Row))
                        buff1Row.C12 += r.C12;

                }
                // 科目の全てに対して,第２表の債務を加算して、総計とする。
                foreach (DB.SZASUM1Row r in (D.T as DB).SZASUM1)
                    r.C13 = r.C11 + r.C12;
            }
            catch (Exception ex) { throw ex; }
        }

        #endregion

        #region メソッド定義

        /// <summary>
        /// 計算に使用するデータを作成します。
        /// </summary>
        /// <param name="D"></param>
        private void MakeSZASUMDictionary(DataManager D)
        {
            // All lookups are rebuilt here so rows that ClearMakeUserMeisai removed or added are
            // reflected.
            szasumDictionaryforC14.Clear();
            szasumDictionaryforC11.Clear();
            szasumDictionaryforFirstMan.Clear();
            foreach (DB.SZASUM1Row r in (D.T as DB).SZASUM1)
            {
                // C4-0 rows are keyed "C2,C3" and serve as the bases; detail rows have C14 zeroed
                // instead.
                if (r.C4 != 0) r.C14 = 0;
                else szasumDictionaryforC14.Add(r.C2 + "," + r.C3, r);
                // Dictionary.Add throws on a repeated key, and Calculate rethrows that exception.
                if (r.C4 == 1) szasumDictionaryforFirstMan.Add(r.C2 + "," + r.C3, r);
                szasumDictionaryforC11.Add(r.C2 + "," + r.C6 + "," + r.C3, r);
            }
            ksozkDictionary.Clear();
            // Keyed by C2, the value detail rows carry in C6.
            foreach (DB.KSOZK11Row k in (D.T as DB).KSOZK11)
                ksozkDictionary.Add(k.C2, k);
        }

        /// <summary>
        /// 科目区分から値を変更します。
        /// </summary>
        /// <param name="C3_"></param>
        /// <param name="C6_"></param>
        /// <returns></returns>
        private string ChangeKubunName(int C3_, string C6_)
        {
            // Folds item names into the group names MeisaiAdd writes to C3, so keys built in
            // Calculate can match an existing row; other categories and unlisted names pass
            // through unchanged.
            switch (C3_)
            {
                case 3:
                    switch (C6_)
                    {
                        case "機　　　　械": case "器　　　　具": case "農　 機　 具": case "減価償却資産":
                            return "減価償却資産";
                        case "商　　　　品": case "製　　　　品": case "半　 製　 品": case "原　 材　 料": case "農 産 物 等":
                            return "棚 卸 資 産";
                        default: return C6_;
                    }
                case 4:
                    if ((C6_ == "証券投資信託") || (C6_ == "貸 付 信 託")) return "受 益 証 券";
                    return C6_;
                default: return C6_;
            }
        }

        /// <summary>
        /// 科目区分の明細（区分）を初期化及び非表示分を削除します。
        /// </summary>
        private void ClearMakeUserMeisai(DataManager D)
        {
            // イベントの発動を停止する
            bool updData = false;
            // ksozkDic holds the KSOZK11 rows with C1 nonzero, keyed by C2; setDic starts as a
            // copy and loses each key an existing detail row uses, leaving the KSOZK11 rows that
            // still need rows.
            Dictionary<int, DB.KSOZK11Row> ksozkDic = new Dictionary<int, DB.KSOZK11Row>();
            Dictionary<int, DB.KSOZK11Row> setDic = new Dictionary<int, DB.KSOZK11Row>();
            List<DB.SZASUM1Row> deleteList = new List<DB.SZASUM1Row>();
            DB.KSOZK11Row kl11r = null;
            try
            {
                foreach (DB.KSOZK11Row ksozk11 in (DB.KSOZK11Row[])(D.T as DB).KSOZK11.Select("C1<>0"))
                {
                    ksozkDic.Add(ksozk11.C2, ksozk11);
                    setDic.Add(ksozk11.C2, ksozk11);
                }
                foreach (DB.SZASUM1Row r in (DB.SZASUM1Row[])(D.T as DB).SZASUM1.Select("C4<>0"))
                {
                    // A matching row takes C4 and C10 afresh from its KSOZK11 row; a row with no
                    // match is collected and removed in a separate loop afterwards.
                    if (ksozkDic.TryGetValue(r.C6, out kl11r))
                    {
                        if (setDic.ContainsKey(r.C6)) setDic.Remove(r.C6);
                        r.C4 = kl11r.C1;
                        r.C10 = kl11r.C11;
                    }
                    else deleteList.Add(r);
                }
                foreach (DB.SZASUM1Row r in deleteList)
                {
                    // InvokeEvent is switched off around each removal and restored in finally,
                    // even when Remove throws.
                    updData = D.InvokeEvent; try { D.InvokeEvent = false; (D.T as DB).SZASUM1.Rows.Remove(r); }
                    catch { } finally { D.InvokeEvent = updData; }
                }
                // Read after the deletions, so new rows are numbered after the largest remaining
                // VIEWIDX and C1, or from 1 when MAX gives DBNull on an empty table.
                int viewIndex = (((D.T as DB).SZASUM1.Compute("MAX(VIEWIDX)", null)) is System.DBNull) ? 1 : (int)((D.T as DB).SZASUM1.Compute("MAX(VIEWIDX)", null)) + 1;
                int c1 = (((D.T as DB).SZASUM1.Compute("Max(C1)", null)) is System.DBNull) ? 1 : (int)((D.T as DB).SZASUM1.Compute("Max(C1)", null)) + 1;
                foreach (KeyValuePair<int, DB.KSOZK11Row> kvp in setDic)
                {
                    // MeisaiAdd advances both counters by ref, so each block follows the previous
                    // one.
                    updData = D.InvokeEvent; try { D.InvokeEvent = false; MeisaiAdd(D, ref viewIndex, ref c1, kvp.Value); }
                    catch { } finally { D.InvokeEvent = updData; }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 科目区分の明細データのデータを追加します。
        /// </summary>
        /// <param name="D"></param>
        /// <param name="viewIndex_"></param>
        /// <param name="c1_"></param>
        /// <param name="KSOZK11Row_"></param>
        public static void MeisaiAdd(DataManager D, ref int viewIndex_, ref int c1_, DB.KSOZK11Row KSOZK11Row_)
        {
            // 科目区分の明細（区分）
            DB.SZASUM1Row buffRow = null;
            DB.SZASUM1DataTable dt = (D.T as DB).SZASUM1;
            // Exceptions are swallowed, which leaves any rows already added in the table.
            try
            {
                for (int j = 1; j <= 8; j++)
                {
                    string[] meisais;
                    switch (j)
                    {
                        case 1: meisais = "全　　　　て,　　 田,　　 畑,宅　　　　地,山　　　　林,その他の土地".Split(','); break;
                        case 3: meisais = "全　　　　て,減価償却資産,棚 卸 資 産,売　 掛　 金,その他の財産".Split(','); break;
                        case 4: meisais = "全　　　　て,同族配当還元,同族その他,その他の株式,公債及び社債,受 益 証 券".Split(','); break;
                        case 7: meisais = "全　　　　て,生命保険金等,退職手当金等,立　　　　木,そ　 の　 他".Split(','); break;
                        case 2: case 5: case 6: case 8: meisais = "全　　　　て".Split(','); break;
                        default: return;
                    }
                    foreach (string m in meisais)
                    {
                        buffRow = dt.NewSZASUM1Row();
                        buffRow.BeginEdit();
                        buffRow.VIEWIDX = viewIndex_;
                        buffRow.C1 = c1_;
                        buffRow.C2 = j;
                        buffRow.C3 = m;
                        // C4, C6 and C10 copy C1, C2 and C11 of the KSOZK11 row, the same links
                        // ClearMakeUserMeisai refreshes.
                        buffRow.C4 = KSOZK11Row_.C1;
                        buffRow.C6 = KSOZK11Row_.C2;
                        buffRow.C10 = KSOZK11Row_.C11;
                        buffRow.EndEdit();
                        dt.AddSZASUM1Row(buffRow);
                        viewIndex_++;
                        c1_++;
                    }
                }
            }
            catch
            {
            }
        }

        #endregion
    }
}
