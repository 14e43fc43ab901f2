/*
 * Builds the KSB010 print job from KTOKUT1: each requested key selects KTOKUT1 rows whose C19 is
 * "作成する". Each such row becomes a pair of lookups, C2 against its C3 and C3 against its C2.
 * SetSelectedItems hands these paired lists with "C4" to the base SetSelectedItems; the single
 * DrawKSB010 created in the constructor draws the job. Its JyokenPrint decides the X_ZEIRISHI
 * fields from a shared pattern, appends C114, passes era text and numbers to ReiwaTaio, and hides
 * C16 and C17 unless a configuration flag is set.
 */
using System.Collections.Generic;
using System.Data;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Sozok31
{
    class PrintKSB010 : Print.SozokuPrintClass
    {
        /// <param name="id_"></param>
        /// <param name="dm_"></param>
        public PrintKSB010(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            //描画クラス追加
            drawClasses.Add(new DrawKSB010(id_, "SozokPrn31.dll", dm_));
            // DBID is "KSB0101", the row type JyokenPrint casts group 0 rows to.
            DBID = "KSB0101";
        }

        /// <summary>
        /// 指定したキーの値による印刷対象を追加する処理
        /// </summary>
        /// <param name="columnNameList_">列名</param>
        /// <param name="valueList_">検索列値</param>
        public override void SetSelectedItems(List<string> columnNameList_, List<int> valueList_)
        {
            // Four lists kept index-aligned: entry i of each describes the same KTOKUT1 row.
            List<string> NameList1 = new List<string>();
            List<int> ValueList1 = new List<int>();
            List<string> NameList2 = new List<string>();
            List<int> ValueList2 = new List<int>();

            MakeTargetList(columnNameList_, valueList_, ref NameList1, ref ValueList1, ref NameList2, ref ValueList2);

            // With no KTOKUT1 match the base is not called, so no records are added.
            if (NameList1.Count > 0)
            {
                // DB1からセットする
                base.SetSelectedItems(NameList1, ValueList1, NameList2, ValueList2, "C4");
            }
        }

        #region MakeTargetList

        /// <summary>
        /// 印刷対象レコード検索用の文字列配列を作成(DB2検索用)
        /// </summary>
        /// <param name="NameList1_">DB1検索用、キーとなる列名の配列</param>
        /// <param name="ValueList1_">DB1での検索値の配列、上と対</param>
        /// <param name="NameList2_">DB2検索用、キーとなる列名の配列</param>
        /// <param name="ValueList2_">DB2での検索値の配列、上と対</param>
        /// <remarks>
        ///  KTOKUT1テーブルの内容に対応した配列を持たせる。
        /// </remarks>
        private void MakeTargetList(List<string> columnNameList_, List<int> valueList_
            , ref List<string> NameList1_, ref List<int> ValueList1_, ref List<string> NameList2_, ref List<int> ValueList2_)
        {
            DataRow[] targetRows;
            // Any exception stops the loop; pairs added before it are kept and returned through
            // the ref lists.
            try
            {
                // The two lists are read in step by index, and each column name is joined onto its
                // value with the C19 condition appended, so a name of "C2=" and a value of 3 give
                // "C2=3 AND C19='作成する'".
                for (int col = 0; col < columnNameList_.Count; col++)
                {
                    targetRows = DataManager.T.Tables["KTOKUT1"].Select(columnNameList_[col] + valueList_[col].ToString() + " AND C19='作成する'");
                    foreach (DB.KTOKUT1Row targetRow in targetRows)
                    {
                        // A KTOKUT1 row with C2 of 7 and C3 of 3 adds "C2=" with 3 to the first
                        // pair of lists and "C3=" with 7 to the second.
                        NameList1_.Add(@"C2=");
                        ValueList1_.Add(targetRow.C3);
                        NameList2_.Add(@"C3=");
                        ValueList2_.Add(targetRow.C2);
                    }
                }
            }
            catch
            {
                //残念だけど何もしないよ。
            }
        }
        #endregion

        /// <summary>
        /// 　描画クラス
        /// </summary>
        private class DrawKSB010 : Print.SozokuDrawClass
        {
            /// <param name="id_"></param>
            /// <param name="printdll_"></param>
            /// <param name="dm_"></param>
            public DrawKSB010(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                //判定抽象化
                onJudgeJyoken += new Lambda.Print.DrawClass.judgeJyoken(JyokenPrint);
                //レコード選択時に並び順と合わせる為
                onDataRowNo += new DrawClass.DataRowNo(GetDataRowNo);
            }

            /// <summary>
            /// 判定クラスの実装
            /// </summary>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // Exceptions in any case are swallowed, leaving outrec_ as far as it was changed.
                try
                {
                    switch (outrec_.FieldName.ToString())
                    {
                        //税理士印字判定PTN1/2/34
                        case "X_ZEIRISHINM":
                        case "X_ZEIRISHITYOKUSETUZYUNIN":
                        case "X_ZEIRISHIKATAGAKI":
                        case "X_ZEIRISHIJIMUSYONM":
                            // These four fields print only as IsPrintZeirishi decides with the
                            // shared pattern.
                            outrec_.IsPrint = PrintSozokuCommonCls.IsPrintZeirishi(outrec_, true, PrintSozokuCommonCls.GetZeirishiPrintPattern_1or2or34_Zouyo());
                            break;
                        case "X_ZEIRISHITELtel1":
                        case "X_ZEIRISHITELtel2":
                        case "X_ZEIRISHITELtel3":
                            outrec_.IsPrint = PrintSozokuCommonCls.IsPrintZeirishi(outrec_, true, PrintSozokuCommonCls.GetZeirishiPrintPattern_1or2or34_Zouyo());
                            // The TEL2 part is hidden again when DataManager's X_ZEIRISHITELtel2
                            // value is empty and the field's Jyoken marks 実体なし.
                            if (outrec_.IsPrint && (outrec_.FieldName.ToString() == "X_ZEIRISHITELtel2")
                                && (DataManager["X_ZEIRISHITELtel2"].S == string.Empty)
                                && outrec_.Jyoken.実体なし == true)
                            {
                                outrec_.IsPrint = false;
                            }
                            break;
                        case "KSB010_D_1_C113":
                            // Appends the header row's C114 to the existing text, so "12" and "A"
                            // give "12A".
                            outrec_.Text[0] += (DataRows[0][recno_] as DB.KSB0101Row).C114;
                            break;
                        //非表示から表示状態に
                        case "KSB010_D_1_C16":
                        case "KSB010_D_1_C17":
                            // When IsTPZ1_1_2 is set the field keeps its print state; otherwise it
                            // is hidden.
                            if (ConfigManager.GetInstance().Setting.SozokSetting.IsTPZ1_1_2)
                            {
                                break;
                            }
                            outrec_.IsPrint = false;
                            break;
                        //平成が足りないので令和に変更する。
                        case "KSB010_D_1_C19":
                            // C19 takes C18 and C19 from the first header row, while C116 below
                            // uses row recno_.
                            outrec_.Text[0] = PrintSozokuCommonCls.ReiwaTaio(outrec_, (string)DataRows[0][0]["C18"], (int)DataRows[0][0]["C19"]);
                            break;
                        case "KSB010_D_1_C116":
                            outrec_.Text[0] = PrintSozokuCommonCls.ReiwaTaio(outrec_, (string)DataRows[0][recno_]["C115"], (int)DataRows[0][recno_]["C116"]);
                            break;
                        case "KSB010_D_1_C18":
                            // 令和が追加されたので再判定要
                            if (outrec_.Jyoken.個別判定要素 == Utility.GengoString(4))
                            {
                                // Re-decided only when the field's 個別判定要素 equals GengoString(4):
                                // it then prints for C18 equal to GengoString(4) or GengoString(5)
                                // and is hidden for any other value.
                                outrec_.IsPrint = (((string)DataRows[0][0]["C18"] == Utility.GengoString(4)) || ((string)DataRows[0][0]["C18"] == Utility.GengoString(5)));
                            }
                            break;
                    }
                }
                catch
                {
                }
            }
        }
    }
}
