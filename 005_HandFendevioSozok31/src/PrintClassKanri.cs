/*
 * Builds two print objects, one for a file list and one for a log list. Each wraps a single inner
 * draw class that reads every row of the DataSet table named by id_. Each outer constructor adds
 * its draw class with SozokPrn31.dll as the print definition and sets TargetFlags on it. The draw
 * constructor computes MaxPageNo from the row count, stores the rows and subscribes a
 * conditional-print handler that rewrites single field texts. No header text is produced, and the
 * footer prints a centred page counter.
 */
using System.Text;
using Hand.Fendevio.Lambda.Print;
using System.Data;
using System.Drawing;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    class PrintClassKanri
    {
        #region PrintDATLST
        /// <summary>
        /// ファイル一覧印刷用横オブジェクトクラス
        /// </summary>
        public class PrintDATLST : PrintClass
        {
            //手渡ししてもらうdatasetクラスのマネージャをセットする

            public DataSet datasetManager;

            /// <summary>
            /// The cast at index 0 reaches the DrawDATLST added just above only while drawClasses
            /// starts out empty, which is the case TargetFlags 1 is meant for.
            /// </summary>
            public PrintDATLST(string id_, DataSet ds_) : base(id_, ds_)
            {
                //ファイル一覧印刷設定ファイル
                drawClasses.Add(new DrawDATLST(id_, "SozokPrn31.dll", ds_));
                ((DrawClass)drawClasses[0]).TargetFlags = 1;
            }
            private class DrawDATLST : DrawClass
            {
                public DrawDATLST(string id_, string printdll_, DataSet ds_)
                    : base(id_, printdll_, ds_)
                {
                    // 1ページ当たりの縦項目数
                    int rows = 30;
                    int iDataCount = ds_.Tables[id_].Rows.Count;

                    // Pages come from ceiling division by 30 rows: 45 rows give (45 + 29) / 30 = 2
                    // pages. With no rows the division is skipped and MaxPageNo keeps whatever
                    // value the base class gave it.
                    if (iDataCount > 0)
                    {
                        // データの件数を縦項目数で割った件数が印刷ページ数となる
                        MaxPageNo = (iDataCount + (rows - 1)) / rows;
                    }

                    // DataRows has a single slot, filled with every row of the id_ table through
                    // Select() with no filter.
                    DataRows = new DataRow[1][];
                    DataRows[0] = ds_.Tables[id_].Select();

                    //条件付表示処理用のメソッドデリゲートに登録処理を追加
                    onJudgeJyoken += new judgeJyoken(JokenPrint);
                }


                //条件付表示処理
                private void JokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
                {
                    // Only the folder field is rewritten; every other field keeps the text already
                    // in outrec_.
                    switch (outrec_.FieldName.ToString())
                    {
                        case "DATLST_Folder":
                            //パス
                            outrec_.Text[0] = Utility.GetEllipsisString(ConfigManager.GetInstance().Setting.SelectDirectory,100);
                            // The shortened SelectDirectory text is measured in Shift_JIS bytes,
                            // where full-width characters count as two, to choose a horizontal
                            // stretch.
                            int byteCount = Encoding.GetEncoding("Shift_JIS").GetByteCount(outrec_.Text[0]);

                            // Under 300 bytes the text is widened to 1.2, 300 to 399 bytes prints
                            // at 1.0, and 400 or more is narrowed to 0.85; for example 320 bytes
                            // gives 1.0.
                            if (byteCount < 300)
                            {
                                outrec_.Stretch = 1.2f;
                            }
                            else if (byteCount < 400)
                            {
                                outrec_.Stretch = 1.0f;
                            }
                            else
                            {
                                outrec_.Stretch = 0.85f;
                            }

                            break;
                    }
                }

                /// <summary>
                /// Leaves outrec_ untouched and returns false.
                /// </summary>
                protected override bool DrawHeader(ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_)
                {
                    //ヘッダ印字なしの為そのままフッタ出力制御
                    return false;
                }

                protected override bool DrawFooter(ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_)
                {
                    // Center is OR-ed into the alignment flags already set, and the text shows
                    // current over total pages, so page 2 of 3 prints "2/3".
                    outrec_.Position.Alignment |= StringAlignment.Center;
                    outrec_.Text[0] = string.Format("{0}/{1}", CurPageNo, MaxPageNo);
                    return true;
                }
            }
        }
        #endregion

        #region PrintLOGLST
        /// <summary>
        /// ログ一覧印刷用横オブジェクトクラス
        /// </summary>
        public class PrintLOGLST : PrintClass
        {
            //手渡ししてもらうdatasetクラスのマネージャをセットする

            public DataSet datasetManager;

            /// <summary>
            /// As in PrintDATLST, the DrawLOGLST added here is the entry at index 0 that receives
            /// TargetFlags 1 when drawClasses starts out empty.
            /// </summary>
            public PrintLOGLST(string id_, DataSet ds_)
                : base(id_, ds_)
            {
                drawClasses.Add(new DrawLOGLST(id_, "SozokPrn31.dll", ds_));
                ((DrawClass)drawClasses[0]).TargetFlags = 1;
            }
            private class DrawLOGLST : DrawClass
            {
                public DrawLOGLST(string id_, string printdll_, DataSet ds_)
                    : base(id_, printdll_, ds_)
                {
                    // 1ページ当たりの縦項目数
                    int rows = 20;
                    int iDataCount = ds_.Tables[id_].Rows.Count;

                    // Twenty rows per page: 45 log rows give (45 + 19) / 20 = 3 pages; an empty
                    // table skips this and leaves MaxPageNo as the base class set it.
                    if (iDataCount > 0)
                    {
                        // データの件数を縦項目数で割った件数が印刷ページ数となる
                        MaxPageNo = (iDataCount + (rows - 1)) / rows;
                    }

                    DataRows = new DataRow[1][];
                    DataRows[0] = ds_.Tables[id_].Select();

                    //条件付表示処理用のメソッドデリゲートに登録処理を追加
                    onJudgeJyoken += new judgeJyoken(JokenPrint);
                }


                //条件付表示処理
                private void JokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
                {
                    // This handler switches on FieldName.要素１ rather than ToString(), and INDEX is
                    // the only field it changes.
                    switch (outrec_.FieldName.要素１)
                    {
                        case "INDEX":
                            // recno_ is zero-based, so the first record prints "1".
                            outrec_.Text[0] = (recno_ + 1).ToString();
                            break;
                    }
                }

                protected override bool DrawHeader(ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_)
                {
                    //ヘッダ印字無しの為そのままフッタ出力制御
                    return false;
                }

                /// <summary>
                /// Prints the same centred "current/max" counter as the file list footer.
                /// </summary>
                protected override bool DrawFooter(ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_)
                {
                    outrec_.Position.Alignment |= StringAlignment.Center;
                    outrec_.Text[0] = string.Format("{0}/{1}", CurPageNo, MaxPageNo);
                    return true;
                }
            }
        }
        #endregion
    }
}
