/*
 * Prints the S084002 detail list on pages of seven slots. Rows with a nonzero C102 are chosen
 * first; if there are none, any row with a nonzero C113 to C116 is used. The draw class ties a
 * group of fields to the value of S08400_T_1_1_101, and it hides a detail field when its row is
 * missing or its C103 text is empty.
 */
using System;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;
using System.Data;

namespace Hand.Fendevio.Sozok31
{
    class PrintS08400 : SozokuPrintClass
    {
        /// <summary>
        /// Detail slots per page, passed to PageHantei to get the page count.
        /// </summary>
        private const int PAGE_S084002 = 7;
        public PrintS08400(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawS08400(id_, "SozokPrn31.dll", dm_));
            DBID = "S084002";
        }

        /// <summary>
        /// Unlike the overload above, this one runs no try block, so an exception from Select
        /// reaches the caller.
        /// </summary>
        public override void SetSelectedItems()
        {
            foreach (SozokuDrawClass syu in drawClasses)
            {
                syu.DataRows = new DataRow[1][];
                // The primary selection keeps rows with a nonzero C102, sorted by C101.
                syu.DataRows[0] = (DataManager.T as DB).S084002.Select("C102" + "<>0","C101");
                if (syu.DataRows[0].Length == 0)
                {
                    // The fallback, used only when the primary is empty, keeps rows where at least
                    // one of C113 to C116 is nonzero, with the same sort.
                    syu.DataRows[0] = (DataManager.T as DB).S084002.Select("(" + "C113" + "<>0 OR "
                                                                              + "C114" + "<>0 OR "
                                                                              + "C115" + "<>0 OR "
                                                                              + "C116" + "<>0)",
                        "C101");
                }
                syu.SetMaxPageNo(PrintSozokuCommonCls.PageHantei(PAGE_S084002, syu.DataRows[0].Length));
            }

        }

        private class DrawS08400 : SozokuDrawClass
        {
            public DrawS08400(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_) {
                this.onJyokenZero = (JyokenZero)System.Delegate.Combine(this.onJyokenZero, new JyokenZero(Exec_JyokenZero));
                this.onJudgeJyoken = (judgeJyoken)System.Delegate.Combine(this.onJudgeJyoken, new judgeJyoken(Exec_judgeJyoken));
            }

            /// <summary>
            /// For the listed fields it returns true only when the value stored for
            /// S08400_T_1_1_101 in the data manager is nonzero. Unlisted fields, a zero value or
            /// any exception give false.
            /// </summary>
            private Boolean Exec_JyokenZero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                try
                {
                    switch (fieldname_.ToString())
                    {
                        case "S08400_T_1_1_102":
                        case "S08400_T_1_1_104":

                        case "S08400_T_1_1_111":
                        case "S08400_T_1_1_112":

                        case "S08400_T_1_1_121":

                        case "S08400_T_1_1_131":
                        case "S08400_T_1_1_132":

                        case "S08400_T_1_1_201":
                        case "S08400_T_1_1_202":

                        case "S08400_T_1_1_301":
                        case "S08400_T_1_1_311":
                        case "S08400_T_1_1_313":
                        case "S08400_T_1_1_321":
                        case "S08400_T_1_1_323":
                        case "S08400_T_1_1_331":
                        case "S08400_T_1_1_332":
                        case "S08400_T_1_1_341":
                        {
                            if ((decimal)dm_[(object)("S08400_T_1_1_101")].C != decimal.Zero)
                                return true;
                            break;
                        }
                    }
                }
                catch { }
                return false;
            }

            /// <summary>
            /// Applies only to S08400_D_1_C111 when its condition has 実体なし set. The field prints if
            /// its detail row exists and has non-empty C103 text, and it is hidden when the row is
            /// missing. Other fields and exceptions leave IsPrint unchanged.
            /// </summary>
            private void Exec_judgeJyoken(ref OutRecClass outrec_, Hand.Fendevio.Lambda.DataManager dm_, int recno_)
            {
                try
                {
                    if (outrec_.FieldName.ToString() == "S08400_D_1_C111" && outrec_.Jyoken.実体なし)
                    {
                        // recno_ is the slot index; slots past the selected rows have no data, so
                        // the field is hidden there.
                        if (DataRows[(int)DB_ID.S084002].Length > recno_)
                        {
                            if ((String)DataRows[(int)DB_ID.S084002][recno_]["C103"] != string.Empty)
                            {
                                outrec_.IsPrint = true;
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                            }
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                    }
                }
                catch { }
            }
        }

    }
}
