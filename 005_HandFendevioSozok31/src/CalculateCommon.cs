/*
 * Finds, creates, renumbers, copies and deletes rows in the typed tables reached through a
 * DataManager, and also holds a few text classifiers, date and width helpers, and debug timers.
 * Most lookups build a DataTable.Select filter from their arguments. The earlier lookups return
 * the first match; the later ones return a row only when exactly one matches; any exception
 * becomes null. Methods that create rows number them as the column's MAX plus one, or 1 on an
 * empty table. Methods that change data switch D.InvokeEvent off, edit between BeginEdit and
 * EndEdit, and restore the saved flag in finally; several then call CalculateMain recalculations.
 * ExecCopy and ExecPaste share the static copyRow, so a paste needs an earlier copy that found
 * exactly one row.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// Static helpers only; the two static fields below are shared by every caller in the process.
    /// </summary>
    public class CalculateCommon
    {
        /// <summary>
        /// Written by ExecCopy and read by ExecPaste. It stays null until a copy finds exactly one
        /// row, and a later copy that finds nothing leaves the earlier row in place.
        /// </summary>
        private static DataRow copyRow = null;
        /// <summary>
        /// One stopwatch shared by WriteStartDebugWrite and WriteEndDebugWrite, so a second start
        /// resets the timing begun by the first.
        /// </summary>
        private static Stopwatch sw = new Stopwatch();

        /// <summary>
        /// 共通⇔FORM毎 非FORM系共通
        /// </summary>
        public static DB.KSOZK11Row IsKSOZK11Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Finds the KSOZK11 row whose C2 equals C2_, skipping rows whose C1 is 0. If several
            // rows match, the first one Select returns is used. No match, or any exception thrown
            // while filtering, returns null.
            DB.KSOZK11Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                // For C2_ = 5 the filter reads "C1<>0 AND C2=5". Integer arguments need no quoting
                // or escaping in a DataTable filter expression.
                condStr = "C1<>0 AND C2=" + C2_.ToString();
                rows = ((DB)D.T).KSOZK11.Select(condStr);
                // Any non-empty result is accepted here, so duplicate keys do not cause null. The
                // lookups further down behave differently and require exactly one match.
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.KSOZK11Row;
                }
            }
            catch { }
            return ret;
        }

        public static DB.KSOZK11Row IsKSOZK11Row(Hand.Fendevio.Lambda.DataManager D, int C1_, int C2_)
        {
            // The filter is built from C1_ together with the C1<>0 guard, so a call with C1_ = 0
            // can never match and returns null.
            DB.KSOZK11Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C1<>0 AND C1=" + C1_.ToString();
                rows = ((DB)D.T).KSOZK11.Select(condStr);
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.KSOZK11Row;
                }
            }
            catch { }
            return ret;
        }
        /// <summary>
        /// 共通⇔FORM毎 非FORM系共通
        /// </summary>
        public static DB.KSOZK11Row IsKSOZK11Row(Hand.Fendevio.Lambda.DataManager D, string C11_)
        {
            // Looks a KSOZK11 row up by the text in C11. A null argument is searched as an empty
            // string.
            DB.KSOZK11Row ret = null;
            string condStr;
            DataRow[] rows;
            // Each single quote is doubled, which is how a DataTable filter escapes a quote inside
            // a string literal; for example, the input a'b becomes the filter C11= 'a''b'.
            condStr = "C11= '" + (C11_ ?? string.Empty).Replace("'", "''") + "'";
            try
            {
                rows = ((DB)D.T).KSOZK11.Select(condStr);
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.KSOZK11Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 非FORM系共通
        /// </summary> 
        public static DB.KSOZK11Row IsKSOZK11Row(Hand.Fendevio.Lambda.DataManager D, int C2_, bool Kakujin_)
        {
            // When Kakujin_ is true the C1<>0 guard is left off, so rows with C1 of 0 can also be
            // returned. For C2_ = 3 and Kakujin_ false, the filter is "C2=3 AND C1<>0".
            DB.KSOZK11Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString() + ((Kakujin_) ? string.Empty : " AND C1<>0");
                rows = ((DB)D.T).KSOZK11.Select(condStr);
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.KSOZK11Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 非FORM系共通
        /// </summary>
        public static DB.KZYUZO1Row IsKZYUZO1Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the first KZYUZO1 row whose C2 equals C2_, or null when none matches or the
            // select throws.
            DB.KZYUZO1Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).KZYUZO1.Select(condStr);
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.KZYUZO1Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 非FORM系共通
        /// </summary>
        public static DB.KZYUZO1Row IsKZYUZO1Row(Hand.Fendevio.Lambda.DataManager D, int C1_, int C2_)
        {
            // This overload builds its filter from C1_ only and returns the first KZYUZO1 row with
            // that C1.
            DB.KZYUZO1Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C1=" + C1_.ToString();
                rows = ((DB)D.T).KZYUZO1.Select(condStr);
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.KZYUZO1Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 非FORM系共通
        /// </summary>
        public static DB.KTOKUT1Row IsKTOKUT1Row(Hand.Fendevio.Lambda.DataManager D, int C3_, int C4_)
        {
            // Both C3 and C4 must match. For C3_ = 2 and C4_ = 7 the filter reads "C3=2 AND C4=7",
            // and the first matching KTOKUT1 row is returned.
            DB.KTOKUT1Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C3=" + C3_.ToString() + " AND C4=" + C4_.ToString();
                rows = ((DB)D.T).KTOKUT1.Select(condStr);
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.KTOKUT1Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// FORM系共通
        /// </summary>
        public static DB.KZDIRS1Row IsKZDIRS1Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the first KZDIRS1 row with the given C2. ExecPaste reaches the same table as
            // FormName "KZDIRS" plus the suffix "1".
            DB.KZDIRS1Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).KZDIRS1.Select(condStr);
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.KZDIRS1Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// FORM系共通
        /// </summary>
        public static DB.KZTPS11Row IsKZTPS11Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the first KZTPS11 row whose C2 matches. ExecPaste checks copied rows against
            // this row type for form KZTPS1.
            DB.KZTPS11Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).KZTPS11.Select(condStr);
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.KZTPS11Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// FORM系共通
        /// </summary>
        public static DB.KZTPS21Row IsKZTPS21Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the first KZTPS21 row whose C2 matches; it is the row type ExecPaste expects
            // for form KZTPS2.
            DB.KZTPS21Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).KZTPS21.Select(condStr);
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.KZTPS21Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// FORM系共通
        /// </summary>
        public static DB.KZDIRZ1Row IsKZDIRZ1Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the first KZDIRZ1 row whose C2 matches; it is the row type ExecPaste expects
            // for form KZDIRZ.
            DB.KZDIRZ1Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).KZDIRZ1.Select(condStr);
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.KZDIRZ1Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// FORM系共通
        /// </summary>
        public static DB.KZTPZ11Row IsKZTPZ11Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the first KZTPZ11 row whose C2 matches; it is the row type ExecPaste expects
            // for form KZTPZ1.
            DB.KZTPZ11Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).KZTPZ11.Select(condStr);
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.KZTPZ11Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// FORM系共通
        /// </summary>
        public static DB.KZTPZ21Row IsKZTPZ21Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the first KZTPZ21 row whose C2 matches; it is the row type ExecPaste expects
            // for form KZTPZ2.
            DB.KZTPZ21Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).KZTPZ21.Select(condStr);
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.KZTPZ21Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 非FORM系共通
        /// </summary>
        /// <param name="C1_">番号</param>
        public static DB.SZAIRI1Row IsSZAIRI1Row(Hand.Fendevio.Lambda.DataManager D, int C1_)
        {
            // Returns the first SZAIRI1 row whose C1 equals C1_. HanteiJyoken, F11MakeButtonClick,
            // both F23MakeButtonClick methods and SELECT1_RENO all find their SZAIRI1 rows through
            // this overload.
            DB.SZAIRI1Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C1=" + C1_.ToString();
                rows = ((DB)D.T).SZAIRI1.Select(condStr);
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.SZAIRI1Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 共通ぽい
        /// </summary>
        /// <param name="C103_">住民コード</param>
        /// <param name="ID_">HフィルタID</param>
        public static DB.SZAIRI1Row IsSZAIRI1Row(Hand.Fendevio.Lambda.DataManager D, int C103_, string ID_, bool IsRinti_)
        {
            // Turns ID_ into a fixed pair of C2 and C104 values, adds C103_ to it, and returns the
            // first matching SZAIRI1 row.
            string condStr = string.Empty;
            DB.SZAIRI1Row ret = null;
            DataRow[] rows;
            try
            {
                // An ID_ not listed here leaves condStr empty. Select with an empty filter returns
                // every row, so the first row of the whole table comes back.
                switch (ID_)
                {
                    case "HZYOZY": // ○住居 11
                        condStr = "C103=" + C103_.ToString() + " AND C2=4 AND C104=5";
                        break;
                    case "HTENTO": // ○店舗 12
                        condStr = "C103=" + C103_.ToString() + " AND C2=4 AND C104=6";
                        break;
                    case "HYOKIN": // ○預金等 13
                        condStr = "C103=" + C103_.ToString() + " AND C2=5 AND C104=9";
                        break;
                    case "HSANRI": // ○　山　林 17
                        // For HSANRI, IsRinti_ false gives "C2=7 AND C104=11" and true gives "C2=1
                        // AND C104=10", with C103_ leading in both.
                        condStr = ((!IsRinti_) ? "C103=" + C103_.ToString() + " AND C2=7 AND C104=11" : "C103=" + C103_.ToString() + " AND C2=1 AND C104=10");
                        break;
                    default:
                        break;
                }
                rows = ((DB)D.T).SZAIRI1.Select(condStr);
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.SZAIRI1Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 共通ぽい
        /// </summary>
        public static DB.WSELTB1Row IsWSELTB1Row(Hand.Fendevio.Lambda.DataManager D)
        {
            // Returns the first WSELTB1 row whose C4 is false and whose C2 is 1.
            // F11MakeButtonClick takes this row as the one to process next, and the private
            // F23MakeButtonClick uses the same filter to pick up all such rows.
            DB.WSELTB1Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C4=false AND C2=1";//付表2の2処理済以外
                rows = ((DB)D.T).WSELTB1.Select(condStr);
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.WSELTB1Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 付表2の2系共通
        /// </summary>
        public static DB.SELECT1Row IsSELECT1Row(Hand.Fendevio.Lambda.DataManager D, int C1_)
        {
            // The argument is compared with column C3 of SELECT1, not with C1. The first matching
            // row is returned.
            DB.SELECT1Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C3=" + C1_.ToString();
                rows = ((DB)D.T).SELECT1.Select(condStr);
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.SELECT1Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 共通ぽい
        /// </summary>
        public static DB.SELECT1Row IsSELECT1Row(Hand.Fendevio.Lambda.DataManager D, int C1_, int C2_)
        {
            // Matches SELECT1 on C1 and C2 together. Delete_SZAIRI calls this with C1 = 1, 2 or 3
            // and with the SZAIRI1 value C211, C232 or C411 as C2.
            DB.SELECT1Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C1=" + C1_.ToString() + " AND C2=" + C2_.ToString();
                rows = ((DB)D.T).SELECT1.Select(condStr);
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.SELECT1Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 非FORM系共通
        /// </summary>
        public static DB.SZAKYO1Row IsSZAKYO1Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the first SZAKYO1 row for C2_ whose C5 is 1. SetSZAKYO1Row looks up the same
            // row with the same filter.
            DB.SZAKYO1Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString() + " AND C5=1";
                rows = ((DB)D.T).SZAKYO1.Select(condStr);
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.SZAKYO1Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 非FORM系共通
        /// </summary>
        public static DB.SZAKYO1Row IsSZAKYO1Row(Hand.Fendevio.Lambda.DataManager D, int C2_, int C5_)
        {
            // Same lookup as above, but C5 is supplied by the caller instead of being fixed to 1.
            DB.SZAKYO1Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString() + " AND C5=" + C5_.ToString();
                rows = ((DB)D.T).SZAKYO1.Select(condStr);
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.SZAKYO1Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 非FORM系共通
        /// </summary>
        /// <param name="C2_">住民基本台帳大域コード</param>
        /// <param name="C3_">住民基本台帳小域コード</param>
        /// <param name="C4_">住民基本台帳付番１</param>
        /// <param name="C5_">住民基本台帳付番２</param>
        /// <param name="C6_">住民基本台帳フリガナ</param>
        /// <param name="New_">新規レコードの生成があった場合にtrueを返します</param>
        public static DB.SZAKYO1Row IsSZAKYO1Row(Hand.Fendevio.Lambda.DataManager D, int C2_, int C3_, int C4_, int C5_, string C6_, ref bool New_)
        {
            // Find-or-create lookup on SZAKYO1 by C2 and C5. When no row matches, a new row is
            // built from the arguments, added to the table and returned, and New_ is set to true.
            DB.SZAKYO1Row ret = null;
            string condStr = string.Empty;
            DataRow[] rows;
            object dataObj = null;
            int maxVIEWIDX = 0;
            int maxC1 = 0;
            try
            {
                // The match uses only C2 and C5; C3, C4 and C6 are used only to fill a new row and
                // are not compared with an existing one.
                condStr = "C2=" + C2_.ToString() + " AND C5=" + C5_.ToString();
                rows = ((DB)D.T).SZAKYO1.Select(condStr);
                if (rows.Length != 0)
                {
                    ret = rows[0] as DB.SZAKYO1Row;
                }
                else
                {
                    // New_ is only ever set to true here, never reset, so callers must pass it in
                    // as false to learn whether a row was created.
                    New_ = true;
                    // Compute returns DBNull when the table has no rows, which the next line turns
                    // into 1. For example, if the highest VIEWIDX is 7 the new row gets 8.
                    dataObj = ((DB)D.T).SZAKYO1.Compute("MAX(VIEWIDX)", null);
                    // The unboxing cast expects VIEWIDX to hold an int; the same pattern numbers
                    // C1 on the next two lines.
                    maxVIEWIDX = (dataObj is System.DBNull) ? 1 : (int)dataObj + 1;
                    dataObj = ((DB)D.T).SZAKYO1.Compute("MAX(C1)", null);
                    maxC1 = (dataObj is System.DBNull) ? 1 : (int)dataObj + 1;
                    // NewSZAKYO1Row only creates a detached row; it does not join the table until
                    // AddSZAKYO1Row further down.
                    ret = ((DB)D.T).SZAKYO1.NewSZAKYO1Row();
                    ret.BeginEdit();
                    // All fields are set between BeginEdit and EndEdit so the row is complete
                    // before it is added.
                    ret.VIEWIDX = maxVIEWIDX;
                    ret.C1 = maxC1;
                    ret.C2 = C2_;
                    ret.C3 = C3_;
                    ret.C4 = C4_;
                    ret.C5 = C5_;
                    ret.C6 = C6_;
                    // The row is added only after EndEdit, so its keys and text are already set
                    // when it appears in the table.
                    ret.EndEdit();
                    ((DB)D.T).SZAKYO1.AddSZAKYO1Row(ret);
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第01表系共通
        /// </summary>
        public static DB.S010001Row IsS010001Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // From here on the lookups return a row only when exactly one row matches. Zero
            // matches and duplicate matches both give null, so a caller cannot tell those two
            // cases apart.
            DB.S010001Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).S010001.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S010001Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第01表系共通
        /// </summary>
        public static DB.S010S01Row IsS010S01Row(Hand.Fendevio.Lambda.DataManager D)
        {
            // Returns the single S010S01 row whose C1 is 0. This overload takes no key argument.
            DB.S010S01Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C1=0";
                rows = ((DB)D.T).S010S01.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S010S01Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第01表付表3系共通
        /// </summary>
        public static DB.S010S01Row IsS010S01Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique S010S01 row with the given C2, or null when zero or several rows
            // match.
            DB.S010S01Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).S010S01.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S010S01Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第01表付表4系共通
        /// </summary>
        public static DB.S010F11Row IsS010F11Row(Hand.Fendevio.Lambda.DataManager D, int C1_)
        {
            // Returns the unique S010F11 row whose C1 equals C1_.
            DB.S010F11Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C1=" + C1_.ToString();
                rows = ((DB)D.T).S010F11.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S010F11Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第01表付表4系共通
        /// </summary>
        public static DB.S010F11Row IsS010F11Row(Hand.Fendevio.Lambda.DataManager D, int C1_, int C9_)
        {
            // The filter is built from C9_ only, so this finds the unique S010F11 row with that
            // C9.
            DB.S010F11Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C9=" + C9_.ToString();
                rows = ((DB)D.T).S010F11.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S010F11Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第03表系共通
        /// </summary>
        public static DB.S030001Row IsS030001Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique S030001 row for C2_, or null.
            DB.S030001Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).S030001.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S030001Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第03表付表2系共通
        /// </summary>
        public static DB.S030S01Row IsS030S01Row(Hand.Fendevio.Lambda.DataManager D)
        {
            // Returns the single S030S01 row whose C1 is 0, matching the S010S01 overload above.
            DB.S030S01Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C1=0";
                rows = ((DB)D.T).S030S01.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S030S01Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第03表付表2
        /// </summary>
        public static DB.S030S01Row IsS030S01Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique S030S01 row for C2_.
            DB.S030S01Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).S030S01.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S030S01Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08表付表7-2系
        /// </summary>
        public static DB.S080S01Row IsS080S01Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique S080S01 row for C2_.
            DB.S080S01Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).S080S01.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S080S01Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第04表系共通
        /// </summary>
        public static DB.S040001Row IsS040001Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique S040001 row for C2_.
            DB.S040001Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).S040001.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S040001Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第04表付表4系共通
        /// </summary>
        public static DB.S040F01Row IsS040F01Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique S040F01 row for C2_.
            DB.S040F01Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).S040F01.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S040F01Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第04表付表5系共通
        /// </summary>
        public static DB.S040F02Row IsS040F02Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique S040F02 row for C2_.
            DB.S040F02Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).S040F02.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S040F02Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08表系
        /// </summary>
        public static DB.S080002Row IsS080002Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique S080002 row for C2_.
            DB.S080002Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).S080002.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S080002Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-2表FORM
        /// </summary>
        public static DB.S082A01Row IsS082A01Row(Hand.Fendevio.Lambda.DataManager D, int C21_)
        {
            // Matches S082A01 on column C21 and requires a single hit. S082A01_RENO renumbers this
            // table's C20, not C21, so this key is not changed by that renumbering.
            DB.S082A01Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C21=" + C21_.ToString();
                rows = ((DB)D.T).S082A01.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S082A01Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-2表FORM(２割加算をする上りレコード用)
        /// </summary>
        public static DB.S082001Row IsS082001Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // The argument called C2_ is compared with column C11 of S082001, not with C2.
            DB.S082001Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C11=" + C2_.ToString();
                rows = ((DB)D.T).S082001.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S082001Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-2表付表2FORM
        /// </summary>
        public static DB.S0822A1Row IsS0822A1Row(Hand.Fendevio.Lambda.DataManager D, int C21_)
        {
            // Returns the unique S0822A1 row whose C21 matches.
            DB.S0822A1Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C21=" + C21_.ToString();
                rows = ((DB)D.T).S0822A1.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S0822A1Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-2表付表2FORM(２割加算をする上りレコード用)
        /// </summary>
        public static DB.S082201Row IsS082201Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Like IsS082001Row, the C2_ argument is compared with column C11 of S082201.
            DB.S082201Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C11=" + C2_.ToString();
                rows = ((DB)D.T).S082201.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S082201Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-5表FORM
        /// </summary>
        public static DB.S085A01Row IsS085A01Row(Hand.Fendevio.Lambda.DataManager D, int C21_)
        {
            // Returns the unique S085A01 row whose C21 matches. S085A01_RENO renumbers C20, which
            // this lookup does not use.
            DB.S085A01Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C21=" + C21_.ToString();
                rows = ((DB)D.T).S085A01.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S085A01Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-5表FORM
        /// </summary>
        public static DB.S085001Row IsS085001Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // The C2_ argument is compared with column C11 of S085001.
            DB.S085001Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C11=" + C2_.ToString();
                rows = ((DB)D.T).S085001.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S085001Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-5表FORM 受贈者作成
        /// </summary>
        public static DB.S085003Row IsS085003Row(Hand.Fendevio.Lambda.DataManager D, int C21_)
        {
            // Returns the unique S085003 row whose C21 matches.
            DB.S085003Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C21=" + C21_.ToString();
                rows = ((DB)D.T).S085003.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S085003Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-5表FORM
        /// </summary>
        public static DB.S085S01Row IsS085S01Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // The C2_ argument is compared with column C11 of S085S01.
            DB.S085S01Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C11=" + C2_.ToString();
                rows = ((DB)D.T).S085S01.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S085S01Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-5表FORM
        /// </summary>
        public static DB.S085S02Row IsS085S02Row(Hand.Fendevio.Lambda.DataManager D, int C21_)
        {
            // Returns the unique S085S02 row whose C21 matches.
            DB.S085S02Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C21=" + C21_.ToString();
                rows = ((DB)D.T).S085S02.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S085S02Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-5表FORM
        /// </summary>
        public static DB.S085F11Row IsS085F11Row(Hand.Fendevio.Lambda.DataManager D, int C11_, int C21_)
        {
            // S085F11 must match on both C11 and C21; for 4 and 9 the filter reads "C11=4 AND
            // C21=9".
            DB.S085F11Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C11=" + C11_.ToString() + " AND C21=" + C21_.ToString();
                rows = ((DB)D.T).S085F11.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S085F11Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-5表FORM　値取得用
        /// </summary>
        public static DB.S085F11Row IsS085F11Row(Hand.Fendevio.Lambda.DataManager D, int C11_, int C20_, int C21_)
        {
            // The filter is built from C11_ and C20_; C21_ is not compared.
            DB.S085F11Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C11=" + C11_.ToString() + " AND C20=" + C20_.ToString();
                rows = ((DB)D.T).S085F11.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S085F11Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-2表系共通
        /// </summary>
        public static DB.S082S01Row IsS082S01Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // The C2_ argument is compared with column C11 of S082S01.
            DB.S082S01Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C11=" + C2_.ToString();
                rows = ((DB)D.T).S082S01.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S082S01Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-2表系共通
        /// </summary>
        public static DB.S0822S1Row IsS0822S1Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // The C2_ argument is compared with column C11 of S0822S1.
            DB.S0822S1Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C11=" + C2_.ToString();
                rows = ((DB)D.T).S0822S1.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S0822S1Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-2表系共通
        /// </summary>
        /// <param name="C11_">相続人</param>
        /// <param name="C21_">取得財産</param>
        public static DB.S082F11Row IsS082F11Row(Hand.Fendevio.Lambda.DataManager D, int C11_, int C21_)
        {
            // Returns the unique S082F11 row matching both C11 and C21.
            DB.S082F11Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C11=" + C11_.ToString() + " AND C21=" + C21_.ToString();
                rows = ((DB)D.T).S082F11.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S082F11Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-2表系共通
        /// </summary>
        /// <param name="C11_">相続人</param>
        /// <param name="C21_">取得財産</param>
        public static DB.S082F21Row IsS082F21Row(Hand.Fendevio.Lambda.DataManager D, int C11_, int C21_)
        {
            // Returns the unique S082F21 row matching both C11 and C21.
            DB.S082F21Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C11=" + C11_.ToString() + " AND C21=" + C21_.ToString();
                rows = ((DB)D.T).S082F21.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S082F21Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-2表系共通
        /// </summary>
        /// <param name="C11_">相続人</param>
        /// <param name="C21_">取得財産</param>
        public static DB.S082F31Row IsS082F31Row(Hand.Fendevio.Lambda.DataManager D, int C11_, int C21_)
        {
            // Returns the unique S082F31 row matching both C11 and C21.
            DB.S082F31Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C11=" + C11_.ToString() + " AND C21=" + C21_.ToString();
                rows = ((DB)D.T).S082F31.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S082F31Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-2表系共通
        /// </summary>
        /// <param name="C11_">相続人</param>
        /// <param name="C21_">取得財産</param>
        public static DB.S082211Row IsS082211Row(Hand.Fendevio.Lambda.DataManager D, int C11_, int C21_)
        {
            // Returns the unique S082211 row matching both C11 and C21.
            DB.S082211Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C11=" + C11_.ToString() + " AND C21=" + C21_.ToString();
                rows = ((DB)D.T).S082211.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S082211Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-2表系共通
        /// </summary>
        /// <param name="C11_">相続人</param>
        /// <param name="C21_">取得財産</param>
        public static DB.S082221Row IsS082221Row(Hand.Fendevio.Lambda.DataManager D, int C11_, int C21_)
        {
            // Returns the unique S082221 row matching both C11 and C21.
            DB.S082221Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C11=" + C11_.ToString() + " AND C21=" + C21_.ToString();
                rows = ((DB)D.T).S082221.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S082221Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-3表FORM
        /// </summary>
        public static DB.S083001Row IsS083001Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // The C2_ argument is compared with column C11 of S083001.
            DB.S083001Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C11=" + C2_.ToString();
                rows = ((DB)D.T).S083001.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S083001Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-3表系
        /// </summary>
        public static DB.S083S01Row IsS083S01Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // The C2_ argument is compared with column C11 of S083S01.
            DB.S083S01Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C11=" + C2_.ToString();
                rows = ((DB)D.T).S083S01.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S083S01Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-8表FORM
        /// </summary>
        public static DB.S088001Row IsS088001Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique S088001 row for C2_.
            DB.S088001Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).S088001.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S088001Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第08-8表付表FORM
        /// </summary>
        public static DB.S088S01Row IsS088S01Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique S088S01 row for C2_.
            DB.S088S01Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).S088S01.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S088S01Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第11-0表FORM
        /// </summary>
        public static DB.S110001Row IsS110001Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique S110001 row for C2_.
            DB.S110001Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).S110001.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S110001Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第11-0付表2FORM
        /// </summary>
        public static DB.S112002Row IsS112002Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique S112002 row for C2_.
            DB.S112002Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).S112002.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S112002Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 付表2の1の2系共通
        /// </summary>
        public static DB.S120001Row IsS120001Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique S120001 row for C2_.
            DB.S120001Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).S120001.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S120001Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 付表3系
        /// </summary>
        public static DB.S130001Row IsS130001Row(Hand.Fendevio.Lambda.DataManager D, int C1_)
        {
            // Returns the unique S130001 row whose C1 equals C1_.
            DB.S130001Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C1=" + C1_.ToString();
                rows = ((DB)D.T).S130001.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S130001Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 付表3系
        /// </summary>
        public static DB.S130002Row IsS130002Row(Hand.Fendevio.Lambda.DataManager D, int C1_)
        {
            // Returns the unique S130002 row whose C1 equals C1_.
            DB.S130002Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C1=" + C1_.ToString();
                rows = ((DB)D.T).S130002.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S130002Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 付表3系
        /// </summary>
        public static DB.S130003Row IsS130003Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // The C2_ argument is compared with column C11 of S130003.
            DB.S130003Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C11=" + C2_.ToString();
                rows = ((DB)D.T).S130003.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S130003Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 付表3系
        /// </summary>
        public static DB.S130004Row IsS130004Row(Hand.Fendevio.Lambda.DataManager D, int C2_, string C3_)
        {
            // Combines an integer C2, a quoted C3 text and a fixed C5 of 1, and returns S130004
            // only on a single match.
            DB.S130004Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                // A null C3_ is searched as an empty string, and quotes are doubled; for C2_ = 1
                // and C3_ = x the filter is "C2=1 AND C3='x' AND C5=1".
                condStr = "C2=" + C2_.ToString() + " AND C3='" + (C3_ ?? string.Empty).Replace("'", "''") + "' AND C5=1";
                rows = ((DB)D.T).S130004.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S130004Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 付表4系
        /// </summary>
        public static DB.S140002Row IsS140002Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique S140002 row for C2_.
            DB.S140002Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).S140002.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S140002Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 付表5系
        /// </summary>
        public static DB.S150001Row IsS150001Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique S150001 row for C2_.
            DB.S150001Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).S150001.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S150001Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第11表付表2の3系
        /// </summary>
        public static DB.S11F231Row IsS11F231Row(Hand.Fendevio.Lambda.DataManager D, int C1_)
        {
            // Returns the unique S11F231 row whose C1 equals C1_. SELECT1_RENO uses this form to
            // reach the S11F231 row named by a SELECT1 row's C233.
            DB.S11F231Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C1=" + C1_.ToString();
                rows = ((DB)D.T).S11F231.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S11F231Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第11表付表2の3系
        /// </summary>
        /// <param name="C232_">付与番号</param>
        public static DB.S11F231Row IsS11F231Row(Hand.Fendevio.Lambda.DataManager D, int C232_, bool IsBool_)
        {
            // This overload looks S11F231 up by C232 instead of C1; the extra bool only picks this
            // overload over the C1 one.
            DB.S11F231Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C232=" + C232_.ToString();
                rows = ((DB)D.T).S11F231.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S11F231Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第11表付表2の3系
        /// </summary>
        /// <param name="C1_">ユニークキー</param>
        public static DB.S11F232Row IsS11F232Row(Hand.Fendevio.Lambda.DataManager D, int C1_, int C3_)
        {
            // Returns the unique S11F232 row matching C1 and C3.
            DB.S11F232Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C1=" + C1_.ToString() + " AND C3=" + C3_.ToString();
                rows = ((DB)D.T).S11F232.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.S11F232Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 生前贈与FORM系
        /// </summary>
        public static DB.CRZ1601Row IsCRZ1601Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique CRZ1601 row for C2_.
            DB.CRZ1601Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).CRZ1601.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.CRZ1601Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 生前贈与加算FORM系
        /// </summary>
        public static DB.CRZ3101Row IsCRZ3101Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique CRZ3101 row for C2_.
            DB.CRZ3101Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).CRZ3101.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.CRZ3101Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 非FORM系共通
        /// </summary>
        public static DB.TEZ02K1Row IsTEZ02K1Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique TEZ02K1 row for C2_.
            DB.TEZ02K1Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).TEZ02K1.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.TEZ02K1Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 続柄系
        /// </summary>
        public static DB.TEZ0201Row IsTEZ0201Row(Hand.Fendevio.Lambda.DataManager D, int C3_)
        {
            // Returns the unique TEZ0201 row whose C3 matches.
            DB.TEZ0201Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C3=" + C3_.ToString();
                rows = ((DB)D.T).TEZ0201.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.TEZ0201Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 続柄系
        /// </summary>
        public static DB.TEZ0211Row IsTEZ0211Row(Hand.Fendevio.Lambda.DataManager D, int C3_)
        {
            // Returns the unique TEZ0211 row whose C3 matches.
            DB.TEZ0211Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C3=" + C3_.ToString();
                rows = ((DB)D.T).TEZ0211.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.TEZ0211Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 続柄系
        /// </summary>
        public static DB.TEZ0221Row IsTEZ0221Row(Hand.Fendevio.Lambda.DataManager D, int C3_)
        {
            // Returns the unique TEZ0221 row whose C3 matches.
            DB.TEZ0221Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C3=" + C3_.ToString();
                rows = ((DB)D.T).TEZ0221.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.TEZ0221Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 非FORM系共通
        /// </summary>
        public static DB.TEZ0281Row IsTEZ0281Row(Hand.Fendevio.Lambda.DataManager D, int C3_)
        {
            // Returns the unique TEZ0281 row whose C3 matches.
            DB.TEZ0281Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C3=" + C3_.ToString();
                rows = ((DB)D.T).TEZ0281.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.TEZ0281Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 非FORM系共通
        /// </summary>
        public static DB.TEZ0281Row IsTEZ0281Row(Hand.Fendevio.Lambda.DataManager D, int C2_, int C3_)
        {
            // This overload builds its filter from C2_ only, so it finds TEZ0281 by C2 instead of
            // C3.
            DB.TEZ0281Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).TEZ0281.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.TEZ0281Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 非FORM系共通
        /// </summary>
        public static DB.TEZ0901Row IsTEZ0901Row(Hand.Fendevio.Lambda.DataManager D, int C3_)
        {
            // Returns the unique TEZ0901 row whose C3 matches.
            DB.TEZ0901Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C3=" + C3_.ToString();
                rows = ((DB)D.T).TEZ0901.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.TEZ0901Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 非FORM系共通
        /// </summary>
        /// <param name="C2_">表示番号</param>
        /// <param name="C3_">ユニークキー</param>
        public static DB.TEZ0901Row IsTEZ0901Row(Hand.Fendevio.Lambda.DataManager D, int C2_, int C3_)
        {
            // The filter here is built from C2_ alone, selecting TEZ0901 by C2.
            DB.TEZ0901Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).TEZ0901.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.TEZ0901Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 非FORM系共通
        /// </summary>
        public static DB.TEZ0911Row IsTEZ0911Row(Hand.Fendevio.Lambda.DataManager D, int C3_)
        {
            // Returns the unique TEZ0911 row whose C3 matches.
            DB.TEZ0911Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C3=" + C3_.ToString();
                rows = ((DB)D.T).TEZ0911.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.TEZ0911Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 非FORM系共通
        /// </summary>
        public static DB.TEZ0911Row IsTEZ0911Row(Hand.Fendevio.Lambda.DataManager D, int C2_, int C3_)
        {
            // The filter here is built from C2_ alone, selecting TEZ0911 by C2.
            DB.TEZ0911Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).TEZ0911.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.TEZ0911Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 非FORM系共通
        /// </summary>
        public static DB.TEZ0921Row IsTEZ0921Row(Hand.Fendevio.Lambda.DataManager D, int C3_)
        {
            // Returns the unique TEZ0921 row whose C3 matches.
            DB.TEZ0921Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C3=" + C3_.ToString();
                rows = ((DB)D.T).TEZ0921.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.TEZ0921Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 非FORM系共通
        /// </summary>
        public static DB.TEZ0961Row IsTEZ0961Row(Hand.Fendevio.Lambda.DataManager D, int C3_)
        {
            // Returns the unique TEZ0961 row whose C3 matches.
            DB.TEZ0961Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C3=" + C3_.ToString();
                rows = ((DB)D.T).TEZ0961.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.TEZ0961Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 非FORM系共通
        /// </summary>
        public static DB.TEZ0921Row IsTEZ0921Row(Hand.Fendevio.Lambda.DataManager D, int C2_, int C3_)
        {
            // The filter here is built from C2_ alone, selecting TEZ0921 by C2.
            DB.TEZ0921Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).TEZ0921.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.TEZ0921Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 【納税地】FORM毎 非FORM系共通
        /// </summary>
        public static DB.MUL0101Row IsMUL0101Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique MUL0101 row for C2_.
            DB.MUL0101Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).MUL0101.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.MUL0101Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 【納税地】FORM毎 非FORM系共通
        /// </summary>
        public static DB.MUL0101Row IsMUL0101Row(Hand.Fendevio.Lambda.DataManager D, int C1_, int C2_)
        {
            // The filter here is built from C1_ alone, selecting MUL0101 by C1.
            DB.MUL0101Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C1=" + C1_.ToString();
                rows = ((DB)D.T).MUL0101.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.MUL0101Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第01表系の正面書面
        /// </summary>
        public static DB.KSA0101Row IsKSA0101Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique KSA0101 row for C2_.
            DB.KSA0101Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).KSA0101.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.KSA0101Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第01表系の個人情報提供書類
        /// </summary>
        public static DB.KSA0111Row IsKSA0111Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique KSA0111 row for C2_.
            DB.KSA0111Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).KSA0111.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.KSA0111Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第01表付表3系の正面書面
        /// </summary>
        public static DB.KSA0201Row IsKSA0201Row(Hand.Fendevio.Lambda.DataManager D, int C2_, int C3_)
        {
            // KSA0201 must match on both C2 and C3 and be unique.
            DB.KSA0201Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString() + " AND C3=" + C3_.ToString();
                rows = ((DB)D.T).KSA0201.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.KSA0201Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第04表系の正面書面
        /// </summary>
        public static DB.KSA0301Row IsKSA0301Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique KSA0301 row for C2_.
            DB.KSA0301Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).KSA0301.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.KSA0301Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 第04表系の正面書面
        /// </summary>
        public static DB.KSA0302Row IsKSA0302Row(Hand.Fendevio.Lambda.DataManager D, int C2_, int C3_)
        {
            // KSA0302 must match on both C2 and C3 and be unique.
            DB.KSA0302Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString() + " AND C3=" + C3_.ToString();
                rows = ((DB)D.T).KSA0302.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.KSA0302Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎⇒非連動
        /// </summary>
        public static DB.TEA0651Row IsTEA0651Row(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns the unique TEA0651 row for C2_.
            DB.TEA0651Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString();
                rows = ((DB)D.T).TEA0651.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.TEA0651Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 内訳書一覧表の正面書面
        /// </summary>
        /// <param name="C2_">住民コード</param>
        /// <param name="C3_">全種別数</param>
        public static DB.KSB0101Row IsKSB0101Row(Hand.Fendevio.Lambda.DataManager D, int C2_, int C3_)
        {
            // KSB0101 must match on both C2 and C3; for 12 and 3 the filter reads "C2=12 AND
            // C3=3".
            DB.KSB0101Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C2=" + C2_.ToString()+" AND C3=" +C3_.ToString();
                rows = ((DB)D.T).KSB0101.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.KSB0101Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 共通⇔FORM毎 非連動
        /// </summary>
        public static DB.HHZ0101Row IsHHZ0101Row(Hand.Fendevio.Lambda.DataManager D, int C1_)
        {
            // Returns the unique HHZ0101 row whose C1 equals C1_.
            DB.HHZ0101Row ret = null;
            string condStr;
            DataRow[] rows;
            try
            {
                condStr = "C1=" + C1_.ToString();
                rows = ((DB)D.T).HHZ0101.Select(condStr);
                if (rows.Length == 1)
                {
                    ret = rows[0] as DB.HHZ0101Row;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// 第11-1表
        /// </summary>
        public static void SetSZAKYO1Row(Hand.Fendevio.Lambda.DataManager D, DB.SZAIRI1Row SZAIRI1Row_)
        {
            // Copies values from an SZAIRI1 row into its SZAKYO1 row, the one whose C2 equals the
            // SZAIRI1 row's C1 and whose C5 is 1. If that row does not exist, and C151 is nonzero,
            // a new SZAKYO1 row is created instead. The old InvokeEvent value is saved before the
            // try so the finally can restore it.
            bool InvokeEvent_old = D.InvokeEvent;
            object dataObj = null;
            int maxVIEWIDX = 0;
            int maxC1 = 0;
            DB.SZAKYO1Row SZAKYO1Row_ = null;
            DataRow[] rows = null;

            try
            {
                // A null argument returns before InvokeEvent is changed; the finally then writes
                // back the same value it read.
                if (SZAIRI1Row_ == null)
                {
                    return;
                }
                // Events stay off while the rows are edited, and the finally restores the saved
                // flag even if an exception is swallowed.
                D.InvokeEvent = false;
                rows = ((DB)D.T).SZAKYO1.Select("C2=" + SZAIRI1Row_.C1.ToString() + " AND C5=1");
                // Only a single match is updated in place. Zero matches, and also duplicates, fall
                // through to the creation branch when C151 is nonzero.
                if (rows.Length == 1)
                {
                    SZAKYO1Row_ = rows[0] as DB.SZAKYO1Row;
                    SZAKYO1Row_.BeginEdit();
                    // A zero C152 clears C101, C102, C111, C112 and C113 but leaves C6 and C215 as
                    // they were; a nonzero C152 copies C6, C101, C102, C111 and C215 with its A_
                    // column.
                    if (SZAIRI1Row_.C152 == 0)
                    {
                        SZAKYO1Row_.C101 = 0;
                        SZAKYO1Row_.C102 = 0;
                        SZAKYO1Row_.C111 = string.Empty;
                        SZAKYO1Row_.C112 = 0;
                        SZAKYO1Row_.C113 = 0;
                    }
                    else
                    {
                        SZAKYO1Row_.C6 = SZAIRI1Row_.C101;
                        SZAKYO1Row_.C101 = SZAIRI1Row_.C151;
                        SZAKYO1Row_.C102 = SZAIRI1Row_.C152;
                        SZAKYO1Row_.C111 = SZAIRI1Row_.C153;
                        SZAKYO1Row_.A_C215 = SZAIRI1Row_.A_C155;
                        SZAKYO1Row_.C215 = SZAIRI1Row_.C155;
                    }
                    SZAKYO1Row_.EndEdit();
                }
                else if (SZAIRI1Row_.C151 != 0)
                {
                    // New keys are MAX plus one over the whole SZAKYO1 table, or 1 when it is
                    // empty; with a highest C1 of 12 the new row gets C1 = 13.
                    dataObj = ((DB)D.T).SZAKYO1.Compute("MAX(VIEWIDX)", null);
                    maxVIEWIDX = (dataObj is System.DBNull) ? 1 : (int)dataObj + 1;
                    dataObj = ((DB)D.T).SZAKYO1.Compute("MAX(C1)", null);
                    maxC1 = (dataObj is System.DBNull) ? 1 : (int)dataObj + 1;
                    SZAKYO1Row_ = ((DB)D.T).SZAKYO1.NewSZAKYO1Row();
                    SZAKYO1Row_.BeginEdit();
                    SZAKYO1Row_.VIEWIDX = maxVIEWIDX;
                    SZAKYO1Row_.C1 = maxC1;
                    // C2, C3 and C4 come from the SZAIRI1 row's C1, C2 and C3, so the new row
                    // links back to its source through C2.
                    SZAKYO1Row_.C2 = SZAIRI1Row_.C1;
                    SZAKYO1Row_.C3 = SZAIRI1Row_.C2;
                    SZAKYO1Row_.C4 = SZAIRI1Row_.C3;
                    // C5 is fixed at 1 so that the C5=1 lookups, including the one at the top of
                    // this method, find this row on the next call.
                    SZAKYO1Row_.C5 = 1;
                    SZAKYO1Row_.C6 = SZAIRI1Row_.C101;
                    SZAKYO1Row_.C101 = SZAIRI1Row_.C151;
                    SZAKYO1Row_.C102 = SZAIRI1Row_.C152;
                    SZAKYO1Row_.C111 = SZAIRI1Row_.C153;
                    SZAKYO1Row_.A_C215 = SZAIRI1Row_.A_C155;
                    SZAKYO1Row_.C215 = SZAIRI1Row_.C155;
                    SZAKYO1Row_.EndEdit();
                    ((DB)D.T).SZAKYO1.AddSZAKYO1Row(SZAKYO1Row_);
                }
            }
            catch { }
            finally
            {
                // Restores the flag saved on entry whatever path was taken, including the early
                // return for a null row.
                D.InvokeEvent = InvokeEvent_old;
            }
        }

        /// <summary>
        /// 15種類コード
        /// </summary>
        public static void Set15Hyokubun(Hand.Fendevio.Lambda.DataManager D, string Kubun_, DB.SZAIRI1Row SZAIRI1Row_)
        {
            // Fills the two-part label C111 and C112 of an SZAIRI1 row from Kubun_, but only when
            // both parts are empty. The text depends on C2. Then C126 is cleared unless C2 is 1 or
            // 2 and C126 holds 上記以外. A null row throws inside the try and nothing changes.
            try
            {
                bool isFlg = true;
                // Labels the user has already filled in are never overwritten: if either C111 or
                // C112 has text, the whole first block is skipped.
                if (SZAIRI1Row_.C111 == string.Empty && SZAIRI1Row_.C112 == string.Empty)
                {
                    SZAIRI1Row_.BeginEdit();
                    // C2 values without a case, for example 5, still go through BeginEdit and
                    // EndEdit but leave both label parts empty.
                    switch (SZAIRI1Row_.C2)
                    {
                        case 1:
                        case 2:
                            SZAIRI1Row_.C111 = Kubun_;
                            break;
                        case 3:
                            // The long category text is split across the two parts: 減価償却資産 becomes
                            // C111 その他減価償 and C112 却資産; any other Kubun_ goes into C111 alone.
                            if (Kubun_ == "減価償却資産")
                            {
                                SZAIRI1Row_.C111 = "その他減価償";
                                SZAIRI1Row_.C112 = "却資産";
                            }
                            else
                            {
                                SZAIRI1Row_.C111 = Kubun_;
                            }
                            break;
                        case 4:
                            // For C2 = 4 only the listed Kubun_ values produce a label. For
                            // example, 同族その他 writes 特定同族会社 into C111 and その他の方式 into C112, and
                            // unlisted values leave both parts empty.
                            switch (Kubun_)
                            {
                                case "同族配当還元":
                                    SZAIRI1Row_.C111 = "特定同族会社";
                                    if (SZAIRI1Row_.C112 == string.Empty)
                                    {
                                        SZAIRI1Row_.C112 = "配当還元方式";
                                    }
                                    break;
                                case "同族その他":
                                    SZAIRI1Row_.C111 = "特定同族会社";
                                    if (SZAIRI1Row_.C112 == string.Empty)
                                    {
                                        SZAIRI1Row_.C112 = "その他の方式";
                                    }
                                    break;
                                case "その他の株式":
                                case "生命保険金等":
                                    SZAIRI1Row_.C111 = Kubun_;
                                    break;
                                case "公債及び社債":
                                    SZAIRI1Row_.C111 = "公債、社債";
                                    break;
                                case "証券投資信託":
                                    SZAIRI1Row_.C111 = Kubun_;
                                    SZAIRI1Row_.C112 = "の受益証券";
                                    break;
                                case "貸 付 信 託":
                                    SZAIRI1Row_.C111 = "貸 付 信 託";
                                    SZAIRI1Row_.C112 = "の受益証券";
                                    break;
                            }
                            break;
                        case 7:
                            // For C2 = 7 only these four exact strings, including their internal
                            // spaces, are copied; anything else leaves C111 empty.
                            if (Kubun_ == "生命保険金等" || Kubun_ == "退職手当金等" || Kubun_ == "立　　　　木" || Kubun_ == "そ　 の　 他")
                            {
                                SZAIRI1Row_.C111 = Kubun_;
                            }
                            break;
                    }
                    SZAIRI1Row_.EndEdit();
                }
                isFlg = true;
                // isFlg decides whether C126 is wiped. Only C2 of 1 or 2 with C126 equal to 上記以外
                // keeps it; every other combination clears a non-empty C126.
                switch (SZAIRI1Row_.C2)
                {
                    case 1:
                    case 2:
                        if (SZAIRI1Row_.C126 == "上記以外")
                        {
                            isFlg = false;
                        }
                        else
                        {
                            isFlg = true;
                        }
                        break;
                }
                if (isFlg == true)
                {
                    // The edit is opened only when C126 actually has text, so an already empty
                    // C126 causes no row change.
                    if (SZAIRI1Row_.C126 != string.Empty)
                    {
                        SZAIRI1Row_.BeginEdit();
                        SZAIRI1Row_.C126 = string.Empty;
                        SZAIRI1Row_.EndEdit();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 相続人名義人ボタンのClick処理
        /// </summary>
        public static bool SetSozokuJyoho(Hand.Fendevio.Lambda.DataManager D, string 相続人No, string 相続人氏名,
                                        string FIELDNAME相続人No, string FIELDNAME相続人内部コード, string FIELDNAME相続人氏名, DataRow DataRow_)
        {
            // Finds a KSOZK11 row from either a number or a name and writes its C1, C2 and C11
            // into three columns of DataRow_ that the caller names. It returns true only when a
            // row was found and written.
            string condStr = string.Empty;
            DataRow[] rows = null;
            DB.KSOZK11Row kSOZK11Row = null;
            bool InvokeEvent_old = D.InvokeEvent;
            bool flg = false;
            // DataRow_ must have a byte column named A_ plus the number field name. This read is
            // outside the try, so a missing or differently typed column throws to the caller.
            byte Readonly_SozokuNo = (byte)DataRow_["A_" + FIELDNAME相続人No];
            try
            {
                D.InvokeEvent = false;
                // An empty number means search by name. The name is escaped the same way as in
                // IsKSOZK11Row(D, string), and a null name becomes an empty string.
                if (相続人No == string.Empty)
                {
                    condStr = "C11='" + (相続人氏名 ?? string.Empty).Replace("'", "''") + "'";
                    rows = ((DB)D.T).KSOZK11.Select(condStr);
                    if (rows.Length != 0)
                    {
                        kSOZK11Row = rows[0] as DB.KSOZK11Row;
                    }
                }
                else if (相続人氏名 == string.Empty && 相続人No != "0")
                {
                    // With an empty name and a number other than "0", the number text is placed
                    // into the filter as it is, and the first row with that C1 is taken.
                    condStr = "C1=" + 相続人No;
                    rows = ((DB)D.T).KSOZK11.Select(condStr);
                    if (rows.Length != 0)
                    {
                        kSOZK11Row = rows[0] as DB.KSOZK11Row;
                    }
                }
                // If both number and name are filled, neither search runs; for example number "3"
                // with a non-empty name finds nothing, the internal code column is reset to 0, and
                // the method returns false.
                if (kSOZK11Row != null)
                {
                    flg = true;
                    DataRow_.BeginEdit();
                    // The A_ column is held at 1 while the number is written, then set back to the
                    // value read on entry, so its final value is unchanged.
                    DataRow_["A_" + FIELDNAME相続人No] = (byte)1;
                    DataRow_[FIELDNAME相続人No] = kSOZK11Row.C1;
                    DataRow_["A_" + FIELDNAME相続人No] = Readonly_SozokuNo;
                    DataRow_[FIELDNAME相続人内部コード] = kSOZK11Row.C2;
                    DataRow_[FIELDNAME相続人氏名] = kSOZK11Row.C11;
                    DataRow_.EndEdit();
                }
                else
                {
                    // On no match only the internal code is reset. The number is also zeroed when
                    // the row belongs to table S112003; these writes are made without BeginEdit.
                    DataRow_[FIELDNAME相続人内部コード] = 0;
                    if (DataRow_.Table.TableName == "S112003")
                    {
                        DataRow_[FIELDNAME相続人No] = 0;
                    }
                }
            }
            catch { }
            finally
            {
                // Restores the event flag saved before the try.
                D.InvokeEvent = InvokeEvent_old;
            }
            return flg;
        }

        /// <summary>
        /// コピー処理
        /// </summary>
        public static bool ExecCopy(Hand.Fendevio.Lambda.DataManager D, int C2_, string TableName_)
        {
            // Remembers the row of table TableName_ plus "1" whose C2 equals C2_; for TableName_
            // KZDIRS the table is KZDIRS1.
            DataRow[] rows = null;
            try
            {
                rows = D.T.Tables[TableName_ + "1"].Select("C2=" + C2_.ToString());
                if (rows.Length == 1)
                {
                    // Only a unique match replaces copyRow; zero or several matches, or a missing
                    // table, keep the earlier copy.
                    copyRow = rows[0];
                }
            }
            catch { }
            // Returns true on every path, so the result does not show whether a row was
            // remembered.
            return true;
        }


        /// <summary>
        /// 強制貼付け処理
        /// </summary>
        public static int ExecPaste(Hand.Fendevio.Lambda.DataManager D, int C2_, string TableName_, string FormName_, Hand.Fendevio.FendevioCommon2.MessageManager message_)
        {
            // Overwrites the row with C2 = C2_ in TableName_ plus "1" with values from copyRow,
            // using a column set chosen by FormName_. Codes: -2 nothing copied, -4 target row
            // missing, -3 copied row from another table type, -5 target has data and the message
            // was not answered OK, -1 exception, 0 otherwise, including an unknown FormName_.
            bool InvokeEvent_old = D.InvokeEvent;
            DataRow[] rows = null;
            // Columns pasted for form KZDIRS; C33 to C37 appear in the list but are skipped in the
            // loop below.
            string[] array1 = { "C8", "C9", "C11", "C12", "C13", "C14", "C15", "C16", "C17", "C18", "C19", "C20", "C21", "C22", "C23", "C24", "C25", "C26", "C27", "C28", "C30", "C31", "C32", "C33", "C34", "C35", "C36", "C37", "C74", "C75", "C76", "C77", "C101", "C103", "C111", "C112", "C113", "C114", "C115", "C116", "C117", "C121", "C123", "C124", "C125", "C127", "C128", "C129", "C141", "C143", "C144", "C145", "C147", "C148", "C149", "C161", "C163", "C164", "C165", "C167", "C168", "C169", "C180", "C181", "C190", "C200", "C201", "C210", "C220", "C221", "C230", "C240", "C241", "C250" };
            // Columns pasted for form KZDIRZ; it adds C10, C29, C102, C122, C126, C142, C146, C162
            // and C166 to the KZDIRS list.
            string[] array2 = { "C8", "C9", "C10", "C11", "C12", "C13", "C14", "C15", "C16", "C17", "C18", "C19", "C20", "C21", "C22", "C23", "C24", "C25", "C26", "C27", "C28", "C29", "C30", "C31", "C32", "C33", "C34", "C35", "C36", "C37", "C74", "C75", "C76", "C77", "C101", "C102", "C103", "C111", "C112", "C113", "C114", "C115", "C116", "C117", "C121", "C122", "C123", "C124", "C125", "C126", "C127", "C128", "C129", "C141", "C142", "C143", "C144", "C145", "C146", "C147", "C148", "C149", "C161", "C162", "C163", "C164", "C165", "C166", "C167", "C168", "C169", "C180", "C181", "C190", "C200", "C201", "C210", "C220", "C221", "C230", "C240", "C241", "C250" };
            // The finally reads retInt to decide whether to recalculate, so only returns that
            // assign it change that decision.
            int retInt = 0;
            try
            {
                // Checked before InvokeEvent is switched off; the finally still restores the same
                // value.
                if (copyRow == null)
                {
                    retInt = -2;
                    return retInt;
                }
                D.InvokeEvent = false;
                rows = D.T.Tables[TableName_ + "1"].Select("C2=" + C2_.ToString());
                // The target must exist already; a paste never creates a row.
                if (rows.Length == 0)
                {
                    retInt = -4;
                    return retInt; //存在しない。
                }
                // FormName_ picks both the expected copied row type and the column rules; an
                // unlisted name skips straight to the finally with retInt 0.
                switch (FormName_)
                {
                    case "KZDIRS":
                        // A row copied from a different table type is refused with -3 before
                        // anything is written.
                        if (copyRow is DB.KZDIRS1Row)
                        {
                            // Asks for confirmation if any listed column of the target already
                            // holds text or a nonzero number. Each cast expects a non-null value
                            // of exactly that type; a DBNull or other type throws, and the paste
                            // ends with -1.
                            if ((string)rows[0]["C8"] != string.Empty ||
                                (string)rows[0]["C9"] != string.Empty ||
                                (int)rows[0]["C11"] != 0 ||
                                (int)rows[0]["C12"] != 0 ||
                                (int)rows[0]["C13"] != 0 ||
                                (string)rows[0]["C14"] != string.Empty ||
                                (string)rows[0]["C15"] != string.Empty ||
                                (string)rows[0]["C16"] != string.Empty ||
                                (string)rows[0]["C17"] != string.Empty ||
                                (string)rows[0]["C18"] != string.Empty ||
                                (string)rows[0]["C19"] != string.Empty ||
                                (string)rows[0]["C20"] != string.Empty ||
                                (string)rows[0]["C21"] != string.Empty ||
                                (string)rows[0]["C22"] != string.Empty ||
                                (string)rows[0]["C23"] != string.Empty ||
                                (string)rows[0]["C24"] != string.Empty ||
                                (string)rows[0]["C25"] != string.Empty ||
                                (string)rows[0]["C26"] != string.Empty ||
                                (string)rows[0]["C27"] != string.Empty ||
                                (string)rows[0]["C28"] != string.Empty ||
                                (int)rows[0]["C30"] != 0 ||
                                (int)rows[0]["C31"] != 0 ||
                                (int)rows[0]["C32"] != 0 ||
                                (string)rows[0]["C74"] != string.Empty ||
                                (byte)rows[0]["C75"] != 0 ||
                                (byte)rows[0]["C76"] != 0 ||
                                (byte)rows[0]["C77"] != 0 ||
                                (byte)rows[0]["C101"] != 0 ||
                                (byte)rows[0]["C121"] != 0 ||
                                (byte)rows[0]["C141"] != 0 ||
                                (byte)rows[0]["C161"] != 0 ||
                                (byte)rows[0]["C181"] != 0 ||
                                (byte)rows[0]["C201"] != 0 ||
                                (byte)rows[0]["C221"] != 0 ||
                                (byte)rows[0]["C241"] != 0 ||
                                (int)rows[0]["C103"] != 0 ||
                                (int)rows[0]["C123"] != 0 ||
                                (int)rows[0]["C124"] != 0 ||
                                (int)rows[0]["C125"] != 0 ||
                                (int)rows[0]["C127"] != 0 ||
                                (int)rows[0]["C128"] != 0 ||
                                (int)rows[0]["C129"] != 0 ||
                                (int)rows[0]["C143"] != 0 ||
                                (int)rows[0]["C144"] != 0 ||
                                (int)rows[0]["C145"] != 0 ||
                                (int)rows[0]["C147"] != 0 ||
                                (int)rows[0]["C148"] != 0 ||
                                (int)rows[0]["C149"] != 0 ||
                                (int)rows[0]["C163"] != 0 ||
                                (int)rows[0]["C164"] != 0 ||
                                (int)rows[0]["C165"] != 0 ||
                                (int)rows[0]["C167"] != 0 ||
                                (int)rows[0]["C168"] != 0 ||
                                (int)rows[0]["C169"] != 0 ||
                                (string)rows[0]["C200"] != string.Empty ||
                                (string)rows[0]["C220"] != string.Empty ||
                                (string)rows[0]["C240"] != string.Empty ||
                                (string)rows[0]["C210"] != string.Empty ||
                                (string)rows[0]["C230"] != string.Empty ||
                                (string)rows[0]["C250"] != string.Empty
                                )
                            {
                                // Any answer other than "OK" returns -5 before any column is
                                // written. That return does not assign retInt, so the finally
                                // still runs the recalculation.
                                if (message_.MessageShow("SOZOKI006") != "OK")
                                {
                                    return -5; //吐いて捨てる程貼付け不要だったら。
                                }
                            }

                            // All column writes are grouped in one edit, so the row changes as a
                            // whole.
                            rows[0].BeginEdit();
                            //貼付と緊急登録がコピーしてくるテーブル項目が一致していないために変換している。
                            foreach (string vIndex in array1)
                            {
                                // C33 to C37 are skipped entirely. C111 to C117 copy only the
                                // value. Every other column copies its A_ companion and then its
                                // value.
                                switch (vIndex)
                                {
                                    case "C33":
                                    case "C34":
                                    case "C35":
                                    case "C36":
                                    case "C37":
                                        break;
                                    case "C111":
                                    case "C112":
                                    case "C113":
                                    case "C114":
                                    case "C115":
                                    case "C116":
                                    case "C117":
                                        rows[0][vIndex] = copyRow[vIndex];
                                        break;
                                    default:
                                        rows[0]["A_" + vIndex] = copyRow["A_" + vIndex];
                                        rows[0][vIndex] = copyRow[vIndex];
                                        break;
                                }
                            }
                            // Closes the edit opened before the column loop.
                            rows[0].EndEdit();
                        }
                        else
                        {
                            retInt = -3;
                            return retInt; //存在しない。
                        }
                        break;
                    case "KZTPS1":
                        // For KZTPS1 the copied row must be a KZTPS11 row.
                        if (copyRow is DB.KZTPS11Row)
                        {
                            if ((string)rows[0]["C10"] != string.Empty ||
                                (string)rows[0]["C11"] != string.Empty ||
                                (string)rows[0]["C22"] != string.Empty ||
                                (int)rows[0]["C24"] != 0 ||
                                (int)rows[0]["C25"] != 0 ||
                                (int)rows[0]["C26"] != 0 ||
                                (string)rows[0]["C27"] != string.Empty ||
                                (string)rows[0]["C28"] != string.Empty ||
                                (string)rows[0]["C29"] != string.Empty ||
                                (string)rows[0]["C30"] != string.Empty ||
                                (string)rows[0]["C31"] != string.Empty ||
                                (string)rows[0]["C32"] != string.Empty ||
                                (string)rows[0]["C33"] != string.Empty ||
                                (string)rows[0]["C34"] != string.Empty ||
                                (string)rows[0]["C35"] != string.Empty ||
                                (string)rows[0]["C36"] != string.Empty ||
                                (string)rows[0]["C37"] != string.Empty ||
                                (string)rows[0]["C38"] != string.Empty ||
                                (string)rows[0]["C39"] != string.Empty ||
                                (string)rows[0]["C40"] != string.Empty ||
                                (string)rows[0]["C41"] != string.Empty ||
                                (string)rows[0]["C42"] != string.Empty ||
                                (string)rows[0]["C43"] != string.Empty ||
                                (string)rows[0]["C44"] != string.Empty ||
                                (string)rows[0]["C49"] != string.Empty ||
                                (string)rows[0]["C50"] != string.Empty ||
                                (string)rows[0]["C51"] != string.Empty ||
                                (string)rows[0]["C52"] != string.Empty ||
                                (string)rows[0]["C53"] != string.Empty ||
                                (string)rows[0]["C54"] != string.Empty ||
                                (string)rows[0]["C55"] != string.Empty ||
                                (string)rows[0]["C56"] != string.Empty ||
                                (string)rows[0]["C57"] != string.Empty ||
                                (string)rows[0]["C58"] != string.Empty ||
                                (string)rows[0]["C59"] != string.Empty ||
                                (string)rows[0]["C60"] != string.Empty ||
                                (string)rows[0]["C61"] != string.Empty ||
                                (string)rows[0]["C62"] != string.Empty ||
                                (string)rows[0]["C63"] != string.Empty ||
                                (string)rows[0]["C64"] != string.Empty ||
                                (string)rows[0]["C65"] != string.Empty ||
                                (string)rows[0]["C66"] != string.Empty ||
                                (string)rows[0]["C67"] != string.Empty ||
                                (string)rows[0]["C68"] != string.Empty ||
                                (string)rows[0]["C69"] != string.Empty ||
                                (string)rows[0]["C70"] != string.Empty ||
                                (string)rows[0]["C71"] != string.Empty ||
                                (string)rows[0]["C72"] != string.Empty ||
                                (string)rows[0]["C73"] != string.Empty ||
                                (string)rows[0]["C74"] != string.Empty ||
                                (string)rows[0]["C75"] != string.Empty ||
                                (string)rows[0]["C76"] != string.Empty
                                )
                            {
                                if (message_.MessageShow("SOZOKI006") != "OK")
                                {
                                    return -5; //吐いて捨てる程貼付け不要だったら。
                                }
                            }

                            rows[0].BeginEdit();
                            // C10 and C11 are copied as values only, without their A_ columns.
                            rows[0]["C10"] = copyRow["C10"];
                            rows[0]["C11"] = copyRow["C11"];
                            // Copies C21 to C76 with their A_ columns, skipping C23 and C44 to
                            // C48; for example, index 21 writes A_C21 and then C21.
                            for (int vIndex = 21; vIndex <= 76; vIndex++)
                            {
                                if (vIndex >= 44 && vIndex <= 48) { continue; }//図面詳細は図面より取り込み行うため除外。
                                if (vIndex == 23) { continue; }//修正の都合上飛ばすように。
                                rows[0]["A_C" + vIndex.ToString()] = copyRow["A_C" + vIndex.ToString()];
                                rows[0]["C" + vIndex.ToString()] = copyRow["C" + vIndex.ToString()];
                            }
                            rows[0].EndEdit();
                        }
                        else
                        {
                            retInt = -3;
                            return retInt; //存在しない。
                        }
                        break;
                    case "KZTPS2":
                        // For KZTPS2 the copied row must be a KZTPS21 row. The emptiness check
                        // also looks at C21 and stops at C75.
                        if (copyRow is DB.KZTPS21Row)
                        {
                            if ((string)rows[0]["C10"] != string.Empty ||
                                (string)rows[0]["C11"] != string.Empty ||
                                (string)rows[0]["C22"] != string.Empty ||
                                (string)rows[0]["C21"] != string.Empty ||
                                (int)rows[0]["C24"] != 0 ||
                                (int)rows[0]["C25"] != 0 ||
                                (int)rows[0]["C26"] != 0 ||
                                (string)rows[0]["C27"] != string.Empty ||
                                (string)rows[0]["C28"] != string.Empty ||
                                (string)rows[0]["C29"] != string.Empty ||
                                (string)rows[0]["C30"] != string.Empty ||
                                (string)rows[0]["C31"] != string.Empty ||
                                (string)rows[0]["C32"] != string.Empty ||
                                (string)rows[0]["C33"] != string.Empty ||
                                (string)rows[0]["C34"] != string.Empty ||
                                (string)rows[0]["C35"] != string.Empty ||
                                (string)rows[0]["C36"] != string.Empty ||
                                (string)rows[0]["C37"] != string.Empty ||
                                (string)rows[0]["C38"] != string.Empty ||
                                (string)rows[0]["C39"] != string.Empty ||
                                (string)rows[0]["C40"] != string.Empty ||
                                (string)rows[0]["C41"] != string.Empty ||
                                (string)rows[0]["C42"] != string.Empty ||
                                (string)rows[0]["C43"] != string.Empty ||
                                (string)rows[0]["C44"] != string.Empty ||
                                (string)rows[0]["C49"] != string.Empty ||
                                (string)rows[0]["C50"] != string.Empty ||
                                (string)rows[0]["C51"] != string.Empty ||
                                (string)rows[0]["C52"] != string.Empty ||
                                (string)rows[0]["C53"] != string.Empty ||
                                (string)rows[0]["C54"] != string.Empty ||
                                (string)rows[0]["C55"] != string.Empty ||
                                (string)rows[0]["C56"] != string.Empty ||
                                (string)rows[0]["C57"] != string.Empty ||
                                (string)rows[0]["C58"] != string.Empty ||
                                (string)rows[0]["C59"] != string.Empty ||
                                (string)rows[0]["C60"] != string.Empty ||
                                (string)rows[0]["C61"] != string.Empty ||
                                (string)rows[0]["C62"] != string.Empty ||
                                (string)rows[0]["C63"] != string.Empty ||
                                (string)rows[0]["C64"] != string.Empty ||
                                (string)rows[0]["C65"] != string.Empty ||
                                (string)rows[0]["C66"] != string.Empty ||
                                (string)rows[0]["C67"] != string.Empty ||
                                (string)rows[0]["C68"] != string.Empty ||
                                (string)rows[0]["C69"] != string.Empty ||
                                (string)rows[0]["C70"] != string.Empty ||
                                (string)rows[0]["C71"] != string.Empty ||
                                (string)rows[0]["C72"] != string.Empty ||
                                (string)rows[0]["C73"] != string.Empty ||
                                (string)rows[0]["C74"] != string.Empty ||
                                (string)rows[0]["C75"] != string.Empty
                                )
                            {
                                if (message_.MessageShow("SOZOKI006") != "OK")
                                {
                                    return -5; //吐いて捨てる程貼付け不要だったら。
                                }
                            }

                            rows[0].BeginEdit();
                            rows[0]["C10"] = copyRow["C10"];
                            rows[0]["C11"] = copyRow["C11"];
                            // Same copy as KZTPS1 but the loop ends at C75, so C76 is not copied
                            // for this form.
                            for (int vIndex = 21; vIndex <= 75; vIndex++)
                            {
                                if (vIndex >= 44 && vIndex <= 48) { continue; }//図面詳細は図面より取り込み行うため除外。
                                if (vIndex == 23) { continue; }//修正の都合上飛ばすように。

                                rows[0]["A_C" + vIndex.ToString()] = copyRow["A_C" + vIndex.ToString()];
                                rows[0]["C" + vIndex.ToString()] = copyRow["C" + vIndex.ToString()];
                            }

                            rows[0].EndEdit();
                        }
                        else
                        {
                            retInt = -3;
                            return retInt; //存在しない。
                        }
                        break;
                    case "KZDIRZ":
                        // For KZDIRZ the copied row must be a KZDIRZ1 row. The emptiness check is
                        // the same column set as KZDIRS.
                        if (copyRow is DB.KZDIRZ1Row)
                        {
                            if ((string)rows[0]["C8"] != string.Empty ||
                                (string)rows[0]["C9"] != string.Empty ||
                                (int)rows[0]["C11"] != 0 ||
                                (int)rows[0]["C12"] != 0 ||
                                (int)rows[0]["C13"] != 0 ||
                                (string)rows[0]["C14"] != string.Empty ||
                                (string)rows[0]["C15"] != string.Empty ||
                                (string)rows[0]["C16"] != string.Empty ||
                                (string)rows[0]["C17"] != string.Empty ||
                                (string)rows[0]["C18"] != string.Empty ||
                                (string)rows[0]["C19"] != string.Empty ||
                                (string)rows[0]["C20"] != string.Empty ||
                                (string)rows[0]["C21"] != string.Empty ||
                                (string)rows[0]["C22"] != string.Empty ||
                                (string)rows[0]["C23"] != string.Empty ||
                                (string)rows[0]["C24"] != string.Empty ||
                                (string)rows[0]["C25"] != string.Empty ||
                                (string)rows[0]["C26"] != string.Empty ||
                                (string)rows[0]["C27"] != string.Empty ||
                                (string)rows[0]["C28"] != string.Empty ||
                                (int)rows[0]["C30"] != 0 ||
                                (int)rows[0]["C31"] != 0 ||
                                (int)rows[0]["C32"] != 0 ||
                                (string)rows[0]["C74"] != string.Empty ||
                                (byte)rows[0]["C75"] != 0 ||
                                (byte)rows[0]["C76"] != 0 ||
                                (byte)rows[0]["C77"] != 0 ||
                                (byte)rows[0]["C101"] != 0 ||
                                (byte)rows[0]["C121"] != 0 ||
                                (byte)rows[0]["C141"] != 0 ||
                                (byte)rows[0]["C161"] != 0 ||
                                (byte)rows[0]["C181"] != 0 ||
                                (byte)rows[0]["C201"] != 0 ||
                                (byte)rows[0]["C221"] != 0 ||
                                (byte)rows[0]["C241"] != 0 ||
                                (int)rows[0]["C103"] != 0 ||
                                (int)rows[0]["C123"] != 0 ||
                                (int)rows[0]["C124"] != 0 ||
                                (int)rows[0]["C125"] != 0 ||
                                (int)rows[0]["C127"] != 0 ||
                                (int)rows[0]["C128"] != 0 ||
                                (int)rows[0]["C129"] != 0 ||
                                (int)rows[0]["C143"] != 0 ||
                                (int)rows[0]["C144"] != 0 ||
                                (int)rows[0]["C145"] != 0 ||
                                (int)rows[0]["C147"] != 0 ||
                                (int)rows[0]["C148"] != 0 ||
                                (int)rows[0]["C149"] != 0 ||
                                (int)rows[0]["C163"] != 0 ||
                                (int)rows[0]["C164"] != 0 ||
                                (int)rows[0]["C165"] != 0 ||
                                (int)rows[0]["C167"] != 0 ||
                                (int)rows[0]["C168"] != 0 ||
                                (int)rows[0]["C169"] != 0 ||
                                (string)rows[0]["C200"] != string.Empty ||
                                (string)rows[0]["C220"] != string.Empty ||
                                (string)rows[0]["C240"] != string.Empty ||
                                (string)rows[0]["C210"] != string.Empty ||
                                (string)rows[0]["C230"] != string.Empty ||
                                (string)rows[0]["C250"] != string.Empty
                                )
                            {
                                if (message_.MessageShow("SOZOKI006") != "OK")
                                {
                                    return -5; //吐いて捨てる程貼付け不要だったら。
                                }
                            }

                            rows[0].BeginEdit();
                            // Uses the longer list; the value-only set is wider than for KZDIRS
                            // and includes C10, C29, C102, C122, C126, C142, C146, C162 and C166
                            // as well as C111 to C117.
                            foreach (string vIndex in array2)
                            {
                                switch (vIndex)
                                {
                                    case "C33":
                                    case "C34":
                                    case "C35":
                                    case "C36":
                                    case "C37":
                                        break;
                                    case "C10":
                                    case "C29":
                                    case "C102":
                                    case "C111":
                                    case "C112":
                                    case "C113":
                                    case "C114":
                                    case "C115":
                                    case "C116":
                                    case "C117":
                                    case "C122":
                                    case "C126":
                                    case "C142":
                                    case "C146":
                                    case "C162":
                                    case "C166":
                                        rows[0][vIndex] = copyRow[vIndex];
                                        break;
                                    default:
                                        rows[0]["A_" + vIndex] = copyRow["A_" + vIndex];
                                        rows[0][vIndex] = copyRow[vIndex];
                                        break;
                                }
                            }
                            rows[0].EndEdit();
                        }
                        else
                        {
                            retInt = -3;
                            return retInt; //存在しない。
                        }
                        break;
                    case "KZTPZ1":
                        // For KZTPZ1 the copied row must be a KZTPZ11 row.
                        if (copyRow is DB.KZTPZ11Row)
                        {
                            if ((string)rows[0]["C10"] != string.Empty ||
                                (string)rows[0]["C11"] != string.Empty ||
                                (string)rows[0]["C21"] != string.Empty ||
                                (string)rows[0]["C22"] != string.Empty ||
                                (int)rows[0]["C24"] != 0 ||
                                (int)rows[0]["C25"] != 0 ||
                                (int)rows[0]["C26"] != 0 ||
                                (string)rows[0]["C27"] != string.Empty ||
                                (string)rows[0]["C28"] != string.Empty ||
                                (string)rows[0]["C29"] != string.Empty ||
                                (string)rows[0]["C30"] != string.Empty ||
                                (string)rows[0]["C31"] != string.Empty ||
                                (string)rows[0]["C32"] != string.Empty ||
                                (string)rows[0]["C33"] != string.Empty ||
                                (string)rows[0]["C34"] != string.Empty ||
                                (string)rows[0]["C35"] != string.Empty ||
                                (string)rows[0]["C36"] != string.Empty ||
                                (string)rows[0]["C37"] != string.Empty ||
                                (string)rows[0]["C38"] != string.Empty ||
                                (string)rows[0]["C39"] != string.Empty ||
                                (string)rows[0]["C40"] != string.Empty ||
                                (string)rows[0]["C41"] != string.Empty ||
                                (string)rows[0]["C42"] != string.Empty ||
                                (string)rows[0]["C43"] != string.Empty ||
                                (string)rows[0]["C44"] != string.Empty ||
                                (string)rows[0]["C49"] != string.Empty ||
                                (string)rows[0]["C50"] != string.Empty ||
                                (string)rows[0]["C51"] != string.Empty ||
                                (string)rows[0]["C52"] != string.Empty ||
                                (string)rows[0]["C53"] != string.Empty ||
                                (string)rows[0]["C54"] != string.Empty ||
                                (string)rows[0]["C55"] != string.Empty ||
                                (string)rows[0]["C56"] != string.Empty ||
                                (string)rows[0]["C57"] != string.Empty ||
                                (string)rows[0]["C58"] != string.Empty ||
                                (string)rows[0]["C59"] != string.Empty ||
                                (string)rows[0]["C60"] != string.Empty ||
                                (string)rows[0]["C61"] != string.Empty ||
                                (string)rows[0]["C62"] != string.Empty ||
                                (string)rows[0]["C63"] != string.Empty ||
                                (string)rows[0]["C64"] != string.Empty ||
                                (string)rows[0]["C65"] != string.Empty ||
                                (string)rows[0]["C66"] != string.Empty ||
                                (string)rows[0]["C67"] != string.Empty ||
                                (string)rows[0]["C68"] != string.Empty ||
                                (string)rows[0]["C69"] != string.Empty ||
                                (string)rows[0]["C70"] != string.Empty ||
                                (string)rows[0]["C71"] != string.Empty ||
                                (string)rows[0]["C72"] != string.Empty ||
                                (string)rows[0]["C73"] != string.Empty ||
                                (string)rows[0]["C74"] != string.Empty ||
                                (string)rows[0]["C75"] != string.Empty ||
                                (string)rows[0]["C76"] != string.Empty
                                )
                            {
                                if (message_.MessageShow("SOZOKI006") != "OK")
                                {
                                    return -5; //吐いて捨てる程貼付け不要だったら。
                                }
                            }

                            rows[0].BeginEdit();
                            // Walks C10 to C76 and skips C15 to C20, C22 and C44 to C48. C12 and
                            // C23 copy only the value, and all others copy A_ and value; for
                            // example, 13 copies both, 15 is skipped and 23 copies the value only.
                            for (int vIndex = 10; vIndex <= 76; vIndex++)
                            {
                                if (vIndex >= 15 && vIndex <= 20) { continue; }//市区町村、所轄税務者は取り込まないので除外。
                                if (vIndex == 22) { continue; }//修正の都合上飛ばすように。
                                if (vIndex >= 44 && vIndex <= 48) { continue; }//図面詳細は図面より取り込み行うため除外。

                                if (vIndex == 12 || vIndex == 23)
                                {
                                    rows[0]["C" + vIndex.ToString()] = copyRow["C" + vIndex.ToString()];
                                }
                                else
                                {
                                    rows[0]["A_C" + vIndex.ToString()] = copyRow["A_C" + vIndex.ToString()];
                                    rows[0]["C" + vIndex.ToString()] = copyRow["C" + vIndex.ToString()];
                                }
                            }
                            rows[0].EndEdit();
                        }
                        else
                        {
                            retInt = -3;
                            return retInt; //存在しない。
                        }
                        break;
                    case "KZTPZ2":
                        // For KZTPZ2 the copied row must be a KZTPZ21 row. The loop below stops at
                        // C75 instead of C76.
                        if (copyRow is DB.KZTPZ21Row)
                        {
                            if ((string)rows[0]["C10"] != string.Empty ||
                                (string)rows[0]["C11"] != string.Empty ||
                                (string)rows[0]["C21"] != string.Empty ||
                                (string)rows[0]["C22"] != string.Empty ||
                                (int)rows[0]["C24"] != 0 ||
                                (int)rows[0]["C25"] != 0 ||
                                (int)rows[0]["C26"] != 0 ||
                                (string)rows[0]["C27"] != string.Empty ||
                                (string)rows[0]["C28"] != string.Empty ||
                                (string)rows[0]["C29"] != string.Empty ||
                                (string)rows[0]["C30"] != string.Empty ||
                                (string)rows[0]["C31"] != string.Empty ||
                                (string)rows[0]["C32"] != string.Empty ||
                                (string)rows[0]["C33"] != string.Empty ||
                                (string)rows[0]["C34"] != string.Empty ||
                                (string)rows[0]["C35"] != string.Empty ||
                                (string)rows[0]["C36"] != string.Empty ||
                                (string)rows[0]["C37"] != string.Empty ||
                                (string)rows[0]["C38"] != string.Empty ||
                                (string)rows[0]["C39"] != string.Empty ||
                                (string)rows[0]["C40"] != string.Empty ||
                                (string)rows[0]["C41"] != string.Empty ||
                                (string)rows[0]["C42"] != string.Empty ||
                                (string)rows[0]["C43"] != string.Empty ||
                                (string)rows[0]["C44"] != string.Empty ||
                                (string)rows[0]["C49"] != string.Empty ||
                                (string)rows[0]["C50"] != string.Empty ||
                                (string)rows[0]["C51"] != string.Empty ||
                                (string)rows[0]["C52"] != string.Empty ||
                                (string)rows[0]["C53"] != string.Empty ||
                                (string)rows[0]["C54"] != string.Empty ||
                                (string)rows[0]["C55"] != string.Empty ||
                                (string)rows[0]["C56"] != string.Empty ||
                                (string)rows[0]["C57"] != string.Empty ||
                                (string)rows[0]["C58"] != string.Empty ||
                                (string)rows[0]["C59"] != string.Empty ||
                                (string)rows[0]["C60"] != string.Empty ||
                                (string)rows[0]["C61"] != string.Empty ||
                                (string)rows[0]["C62"] != string.Empty ||
                                (string)rows[0]["C63"] != string.Empty ||
                                (string)rows[0]["C64"] != string.Empty ||
                                (string)rows[0]["C65"] != string.Empty ||
                                (string)rows[0]["C66"] != string.Empty ||
                                (string)rows[0]["C67"] != string.Empty ||
                                (string)rows[0]["C68"] != string.Empty ||
                                (string)rows[0]["C69"] != string.Empty ||
                                (string)rows[0]["C70"] != string.Empty ||
                                (string)rows[0]["C71"] != string.Empty ||
                                (string)rows[0]["C72"] != string.Empty ||
                                (string)rows[0]["C73"] != string.Empty ||
                                (string)rows[0]["C74"] != string.Empty ||
                                (string)rows[0]["C75"] != string.Empty)
                            {
                                if (message_.MessageShow("SOZOKI006") != "OK")
                                {
                                    return -5; //吐いて捨てる程貼付け不要だったら。
                                }
                            }

                            rows[0].BeginEdit();
                            // Same skip and value-only rules as KZTPZ1, ending at C75.
                            for (int vIndex = 10; vIndex <= 75; vIndex++)
                            {
                                if (vIndex >= 15 && vIndex <= 20) { continue; }//市区町村、所轄税務者は取り込まないので除外。
                                if (vIndex == 22) { continue; }//修正の都合上飛ばすように。
                                if (vIndex >= 44 && vIndex <= 48) { continue; }//図面詳細は図面より取り込み行うため除外。

                                if (vIndex == 12 || vIndex == 23)
                                {
                                    rows[0]["C" + vIndex.ToString()] = copyRow["C" + vIndex.ToString()];
                                }
                                else
                                {
                                    rows[0]["A_C" + vIndex.ToString()] = copyRow["A_C" + vIndex.ToString()];
                                    rows[0]["C" + vIndex.ToString()] = copyRow["C" + vIndex.ToString()];
                                }
                            }
                            rows[0].EndEdit();
                        }
                        else
                        {
                            retInt = -3;
                            return retInt; //存在しない。
                        }
                        break;
                    default:
                        break;
                }

            }
            catch { retInt = -1; return retInt; }
            finally
            {
                // Restores the event flag before recalculating, so ExecuteTemp_Sozok runs with the
                // caller's setting.
                D.InvokeEvent = InvokeEvent_old;
                // retInt is still 0 after a completed paste, an unknown FormName_, and the -5
                // returns, so all of these trigger the recalculation for FormName_ and C2_.
                if (retInt == 0)
                {
                    CalculateMain.ExecuteTemp_Sozok(D, FormName_, C2_);
                }
            }
            return 0;
        }

        /// <summary>
        /// 宅地の判定条件
        /// </summary>
        public static string HanteiJyoken(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            // Returns C when D is read-only. Otherwise it classifies the SZAIRI1 row whose C1 is
            // C2_: C if C201 or C401 is 1, else B when F1 is true, else A.
            string hanyouRetStr = string.Empty;
            try
            {
                if (D.IsReadOnly)
                {
                    return "C";
                }
                else
                {
                    // A missing row makes the next line dereference null; the swallowed exception
                    // leaves the empty string as the result.
                    DB.SZAIRI1Row dsDBRow = CalculateCommon.IsSZAIRI1Row(D, C2_);
                    if (dsDBRow.C201 == 1 || dsDBRow.C401 == 1)
                    {
                        hanyouRetStr = "C";
                    }
                    else if (dsDBRow.F1)
                    {
                        hanyouRetStr = "B";
                    }
                    else
                    {
                        hanyouRetStr = "A";
                    }
                }
            }
            catch { }
            return hanyouRetStr;
        }

        /// <summary>
        /// 共通化選択ダイアログから構成員を追加
        /// </summary>
        public static int F11MakeButtonClick(Hand.Fendevio.Lambda.DataManager D, SozokCommonCls.ZaisanSelectFormType Type_)
        {
            // Adds the first unprocessed WSELTB1 entry to a SELECT1 group, or, for the 第11表付表2の3
            // type, hands over to the private F23MakeButtonClick. It returns the group number it
            // assigned, or 0 when no WSELTB1 row is waiting.
            DB.SZAIRI1Row rowSZAIRI = null;
            DB.SELECT1Row rowSELECT = null;
            DB.WSELTB1Row rowWSELTB = null;
            object dataObj = null;
            int copyC233 = 0;
            int maxVIEWIDX = 0;
            int maxC4 = 0;
            bool InvokeEvent_old = D.InvokeEvent;
            try
            {
                // The 第11表付表2の3 branch handles its own event flag and recalculation inside the
                // private overload.
                if (Type_ == SozokCommonCls.ZaisanSelectFormType.第11表付表2の3)
                {
                    copyC233 = F23MakeButtonClick(D);
                }
                else
                {
                    // Events are switched off only on this path; the finally restores the saved
                    // flag on both paths.
                    D.InvokeEvent = false;
                    rowWSELTB = IsWSELTB1Row(D);

                    if (rowWSELTB != null)   //レコードが存在（条件：付表の２の２⇒未処理対象）
                    {
                        rowSELECT = ((DB)D.T).SELECT1.NewSELECT1Row();
                        // The SZAIRI1 row is the one whose C1 equals the WSELTB1 row's C1. If none
                        // exists, BeginEdit below throws, the exception is swallowed, no SELECT1
                        // row is added, and 0 is returned.
                        rowSZAIRI = CalculateCommon.IsSZAIRI1Row(D, rowWSELTB.C1);
                        // VIEWIDX is numbered across the whole SELECT1 table, while C2 and C4
                        // below are numbered within one C1 group.
                        dataObj = ((DB)D.T).SELECT1.Compute("MAX(VIEWIDX)", null);
                        maxVIEWIDX = (dataObj is System.DBNull) ? 1 : (int)dataObj + 1;
                        rowSELECT.BeginEdit();
                        rowSZAIRI.BeginEdit();
                        switch (Type_)
                        {
                            case SozokCommonCls.ZaisanSelectFormType.第11表付表2の1の2:
                                // Group 1 numbering: if group 1 already has C2 values up to 4, the
                                // new entry gets C2 = 5; an empty group starts at 1.
                                dataObj = ((DB)D.T).SELECT1.Compute("MAX(C2)", "C1=1");
                                copyC233 = (dataObj is System.DBNull) ? 1 : (int)dataObj + 1;
                                dataObj = ((DB)D.T).SELECT1.Compute("MAX(C4)", "C1=1");
                                maxC4 = (dataObj is System.DBNull) ? 1 : (int)dataObj + 1;

                                rowSELECT.VIEWIDX = maxVIEWIDX;
                                rowSELECT.C1 = 1;
                                rowSELECT.C2 = copyC233;
                                rowSELECT.C3 = rowWSELTB.C1;
                                rowSELECT.C4 = maxC4;
                                rowSELECT.C116 = rowSZAIRI.C116;
                                rowSELECT.C117 = rowSZAIRI.C117;

                                // C211 ties the SZAIRI1 row to the SELECT1 entry's C2 in group 1,
                                // which is how Delete_SZAIRI and SELECT1_RENO find it again.
                                rowSZAIRI.C211 = copyC233;
                                rowSZAIRI.C201 = 1;
                                rowSZAIRI.C202 = rowWSELTB.C202;
                                rowSZAIRI.C204 = rowWSELTB.C204;

                                // Recalculation runs while both rows are still in edit and before
                                // the SELECT1 row is added to its table.
                                CalculateMain.ExecuteSZAIRI(D, rowSZAIRI);
                                CalculateMain.ExecuteSZASUM(D);

                                // Creates the SZAKYO1 rows for this SZAIRI1 row, filtered by its
                                // C1 through the C2 column.
                                CalculateDefault.New_SZAKYO(D, Type_, rowSZAIRI, "C2=" + rowSZAIRI.C1.ToString());
                                break;
                            case SozokCommonCls.ZaisanSelectFormType.第11表付表4:
                                // Group 3 is numbered the same way, independently of groups 1 and
                                // 2.
                                dataObj = ((DB)D.T).SELECT1.Compute("MAX(C2)", "C1=3");
                                copyC233 = (dataObj is System.DBNull) ? 1 : (int)dataObj + 1;
                                dataObj = ((DB)D.T).SELECT1.Compute("MAX(C4)", "C1=3");
                                maxC4 = (dataObj is System.DBNull) ? 1 : (int)dataObj + 1;

                                rowSELECT.VIEWIDX = maxVIEWIDX;
                                rowSELECT.C1 = 3;
                                rowSELECT.C2 = copyC233;
                                rowSELECT.C3 = rowWSELTB.C1;
                                rowSELECT.C4 = maxC4;
                                rowSELECT.C116 = rowSZAIRI.C116;
                                rowSELECT.C117 = rowSZAIRI.C117;

                                // C411 ties the SZAIRI1 row to group 3, and C401 = 1 marks the
                                // membership that Delete_SZAIRI and DELETE_S11F40 later undo.
                                rowSZAIRI.C411 = copyC233;
                                rowSZAIRI.C401 = 1;
                                // C412 to C416 are read from values held in D under fixed keys
                                // rather than from the WSELTB1 row.
                                rowSZAIRI.C412 = D[(object)"S11F40_T_3_1_18"].S;
                                rowSZAIRI.C413 = D[(object)"S11F40_T_3_1_19"].I;
                                rowSZAIRI.C414 = D[(object)"S11F40_T_3_1_20"].I;
                                rowSZAIRI.C415 = D[(object)"S11F40_T_3_1_21"].I;
                                rowSZAIRI.C416 = D[(object)"S11F40_T_3_1_22"].S;
                                CalculateMain.ExecuteSZAIRI(D, rowSZAIRI);
                                CalculateMain.ExecuteSZASUM(D);

                                CalculateDefault.New_SZAKYO(D, Type_, rowSZAIRI, "C2=" + rowSZAIRI.C1.ToString());
                                break;
                        }
                        // The edits are closed and only then is the new SELECT1 row added.
                        rowSELECT.EndEdit();
                        rowSZAIRI.EndEdit();
                        ((DB)D.T).SELECT1.AddSELECT1Row(rowSELECT);
                    }
                }
            }
            catch { }
            finally { D.InvokeEvent = InvokeEvent_old; }

            // Returns the new group number, or the number from the 第11表付表2の3 branch.
            return copyC233;
        }


        /// <summary>
        /// 共通化選択ダイアログから構成員を追加
        /// 第11表付表2の3系の共通化選択ダイアログから構成員を追加
        /// </summary>
        public static void F23MakeButtonClick(Hand.Fendevio.Lambda.DataManager D, int C1_, int C232_)
        {
            // Reassigns group-2 membership for every WSELTB1 row with C5 = 2, taken in C211 order.
            // Rows whose C2 is 1 join group C232_ with key C1_, and the others are taken out. Each
            // SZAIRI1 row is recalculated, then the totals, and ExecuteS11F23 for C1_ runs in the
            // finally even if an exception stopped the loop.
            bool InvokeEvent_old = D.InvokeEvent;
            try
            {
                D.InvokeEvent = false;
                DataRow[] rows = ((DB)D.T).WSELTB1.Select("C5=2", "C211");

                int loopCount = 0;
                DB.WSELTB1Row rowWSELTB = null;
                DB.SZAIRI1Row rowSZAIRI = null;
                for (int i = 0; i < rows.Length; i++)
                {
                    rowWSELTB = rows[i] as DB.WSELTB1Row;
                    // Assumes every listed WSELTB1 entry has an SZAIRI1 row; a missing one throws
                    // on BeginEdit and ends the loop through the swallowed exception.
                    rowSZAIRI = CalculateCommon.IsSZAIRI1Row(D, rowWSELTB.C1);
                    rowSZAIRI.BeginEdit();
                    // Members get C231 = 1, C232 = C232_ and C233 = C1_; non-members have all
                    // three reset to 0, which removes them from the group.
                    if (rowWSELTB.C2 == 1)
                    {
                        rowSZAIRI.C231 = 1;
                        rowSZAIRI.C232 = C232_;
                        rowSZAIRI.C233 = C1_;
                        // Only the first member in C211 order writes its key and C116/C117 into
                        // the group's SELECT1 row, so that row shows the lowest-ordered member.
                        if (loopCount == 0)
                        {
                            DataRow[] selectDr = ((DB)D.T).SELECT1.Select("C1=2 AND C233=" + C1_.ToString());
                            if (selectDr.Length >= 1)
                            {
                                ((DB)D.T).SELECT1.Select("C1=2 AND C233=" + C1_.ToString())[0].BeginEdit();
                                ((DB)D.T).SELECT1.Select("C1=2 AND C233=" + C1_.ToString())[0]["C3"] = rowWSELTB.C1;
                                ((DB)D.T).SELECT1.Select("C1=2 AND C233=" + C1_.ToString())[0]["C116"] = rowSZAIRI.C116;
                                ((DB)D.T).SELECT1.Select("C1=2 AND C233=" + C1_.ToString())[0]["C117"] = rowSZAIRI.C117;
                                ((DB)D.T).SELECT1.Select("C1=2 AND C233=" + C1_.ToString())[0].EndEdit();
                            }
                        }
                        // Counts members only, so a leading non-member does not stop the next
                        // member from becoming the first one.
                        loopCount++;
                    }
                    else
                    {
                        rowSZAIRI.C231 = 0;
                        rowSZAIRI.C232 = 0;
                        rowSZAIRI.C233 = 0;
                    }
                    rowSZAIRI.EndEdit();
                    CalculateMain.ExecuteSZAIRI(D, rowSZAIRI);
                }
                // Totals are recalculated once after all rows, not per row.
                CalculateMain.ExecuteSZASUM(D);
            }
            catch { }
            finally
            {
                // Runs before the flag is restored, so this recalculation also happens with events
                // off.
                CalculateMain.ExecuteS11F23(D, C1_);
                D.InvokeEvent = InvokeEvent_old;
            }
            return;
        }

        /// <summary>
        /// 第11表付表2の3系の共通化選択ダイアログから構成員を追加
        /// </summary>
        private static int F23MakeButtonClick(Hand.Fendevio.Lambda.DataManager D)
        {
            // Builds a new group from every unprocessed WSELTB1 entry (C4 false, C2 = 1) in C211
            // order. The first entry creates one SELECT1 row in group 2 and one S11F231 row, and
            // each entry's SZAIRI1 row then joins the group. The method returns the new group
            // number C232.
            DataRow[] rows = null;
            DB.SZAIRI1Row rowSZAIRI = null;
            DB.SELECT1Row rowSELECT = null;
            DB.WSELTB1Row rowWSELTB = null;
            DB.S11F231Row rowS11F231 = null;
            object dataObj = null;
            int maxVIEWIDX = 0;
            int copyC232 = 0;
            bool InvokeEvent_old = D.InvokeEvent;
            string condStr = string.Empty;
            try
            {
                D.InvokeEvent = false;
                rows = ((DB)D.T).WSELTB1.Select("C4=false AND C2=1", "C211");
                for (int i = 0; i < rows.Length; i++)
                {
                    rowWSELTB = rows[i] as DB.WSELTB1Row;
                    rowSZAIRI = CalculateCommon.IsSZAIRI1Row(D, rowWSELTB.C1);
                    // The shared SELECT1 and S11F231 rows are created once, from the first entry,
                    // which also supplies their C116 and C117.
                    if (i == 0)
                    {
                        rowS11F231 = ((DB)D.T).S11F231.NewS11F231Row();
                        rowSELECT = ((DB)D.T).SELECT1.NewSELECT1Row();
                        dataObj = ((DB)D.T).SELECT1.Compute("MAX(VIEWIDX)", null);
                        maxVIEWIDX = (dataObj is System.DBNull) ? 1 : (int)dataObj + 1;
                        // C4 is numbered within group 2 and VIEWIDX across the table, each as MAX
                        // plus one.
                        dataObj = ((DB)D.T).SELECT1.Compute("MAX(C4)", "C1=2");
                        int maxC4 = (dataObj is System.DBNull) ? 1 : (int)dataObj + 1;
                        dataObj = ((DB)D.T).S11F231.Compute("MAX(VIEWIDX)", null);
                        int S11F231MaxVIEWIDX = (dataObj is System.DBNull) ? 1 : (int)dataObj + 1;
                        dataObj = ((DB)D.T).S11F231.Compute("MAX(C1)", null);
                        int S11F231MaxC1 = (dataObj is System.DBNull) ? 1 : (int)dataObj + 1;
                        dataObj = ((DB)D.T).S11F231.Compute("MAX(C232)", null);
                        // The new C232 is one more than the highest in S11F231; with a highest of
                        // 2 the new group is 3. It is written to both SELECT1.C2 and S11F231.C232.
                        copyC232 = (dataObj is System.DBNull) ? 1 : (int)dataObj + 1;

                        rowSELECT.BeginEdit();
                        rowSELECT.VIEWIDX = maxVIEWIDX;
                        rowSELECT.C1 = 2;
                        rowSELECT.C2 = copyC232;
                        rowSELECT.C3 = rowWSELTB.C1;
                        rowSELECT.C4 = maxC4;
                        // SELECT1.C233 stores the new S11F231 key. DELETE_S11F23 and SELECT1_RENO
                        // follow this link to the S11F231 row and the member SZAIRI1 rows.
                        rowSELECT.C233 = S11F231MaxC1;
                        rowSELECT.C116 = rowSZAIRI.C116;
                        rowSELECT.C117 = rowSZAIRI.C117;
                        rowSELECT.EndEdit();
                        ((DB)D.T).SELECT1.AddSELECT1Row(rowSELECT);

                        rowS11F231.BeginEdit();
                        rowS11F231.VIEWIDX = S11F231MaxVIEWIDX;
                        // The S11F231 key is numbered on its own sequence, separate from C232.
                        rowS11F231.C1 = S11F231MaxC1;
                        rowS11F231.C10 = rowSZAIRI.C116;
                        rowS11F231.C11 = rowSZAIRI.C117;
                        rowS11F231.C232 = copyC232;
                        rowS11F231.EndEdit();
                        ((DB)D.T).S11F231.AddS11F231Row(rowS11F231);
                    }
                    condStr += (condStr == string.Empty) ? "C2=" + rowSZAIRI.C1.ToString() : " OR C2=" + rowSZAIRI.C1.ToString();
                    rowSZAIRI.BeginEdit();
                    // Every member gets the same C232 and a C233 equal to the S11F231 key, so the
                    // members can be found with a C233 filter.
                    rowSZAIRI.C231 = 1;
                    rowSZAIRI.C232 = copyC232;
                    rowSZAIRI.C233 = rowS11F231.C1;
                    rowSZAIRI.EndEdit();
                    // F11Jyoho_POST runs for each member before that member's own recalculation.
                    CalculateDefaultToTable.F11Jyoho_POST(D, rowSZAIRI.C1);
                    CalculateMain.ExecuteSZAIRI(D, rowSZAIRI);
                }
                CalculateMain.ExecuteSZASUM(D);
                // S11F232 rows for the group are built only after all members are in place and the
                // totals are recalculated.
                CalculateDefault.MakeS11F232(D, rowS11F231.C1);
            }
            catch { }
            finally
            {
                // The group recalculation runs from the finally, before the event flag is
                // restored.
                CalculateMain.ExecuteS11F23(D, rowS11F231.C1);
                D.InvokeEvent = InvokeEvent_old;
            }
            return copyC232;
        }

        /// <summary>
        /// 15種類コードによるソート
        /// </summary>
        public static int SortCode15Kubun(Hand.Fendevio.Lambda.DataManager D, int C2_, string Kubun_)
        {
            // Looks up a sort key in _15SORT1 for the category C2_ and the trimmed Kubun_.
            // Categories 1, 3, 4 and 7 return column C3 of a unique match or 99 otherwise. Any
            // other category returns 0; for example C2_ = 5 gives 0 without a lookup.
            int retInt = 99;
            try
            {
                switch (C2_)
                {
                    case 1:
                    case 3:
                    case 4:
                    case 7:
                        // Kubun_ is trimmed with SozokuUtility.SuperTrim and placed inside quotes
                        // in the filter.
                        DataRow[] rows = ((DB)D.T)._15SORT1.Select("C1=" + C2_.ToString() + " AND C2='" + SozokuUtility.SuperTrim(Kubun_) + "'");
                        if (rows.Length == 1)
                        {
                            retInt = (int)rows[0]["C3"];
                        }
                        break;
                    default:
                        retInt = 0;
                        break;
                }
            }
            catch { }
            return retInt;
        }

        /// <summary>
        /// 利用区分取得
        /// </summary>
        public static string HanteiRiyokubunName(Hand.Fendevio.Lambda.DataManager D, string RiyoKubun1_, string RiyoKubun2_)
        {
            // Returns the trimmed first text when it is one of the listed deposit kinds and the
            // second text is exactly empty, and 上記以外 otherwise; for example, (普通預金, empty) gives
            // 普通預金 and (普通預金, x) gives 上記以外.
            string retStr = string.Empty;
            // RiyoKubun2_ is compared untrimmed, so a second text made only of spaces counts as
            // non-empty.
            if (SozokuUtility.SuperTrim(RiyoKubun1_) == "現金" && RiyoKubun2_ == string.Empty)
            {
                retStr = "現金";
            }
            else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "普通預金" && RiyoKubun2_ == string.Empty)
            {
                retStr = "普通預金";
            }
            else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "当座預金" && RiyoKubun2_ == string.Empty)
            {
                retStr = "当座預金";
            }
            else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "定期預金" && RiyoKubun2_ == string.Empty)
            {
                retStr = "定期預金";
            }
            else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "通常貯金" && RiyoKubun2_ == string.Empty)
            {
                retStr = "通常貯金";
            }
            else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "定額貯金" && RiyoKubun2_ == string.Empty)
            {
                retStr = "定額貯金";
            }
            else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "定期積金" && RiyoKubun2_ == string.Empty)
            {
                retStr = "定期積金";
            }
            else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "金銭信託" && RiyoKubun2_ == string.Empty)
            {
                retStr = "金銭信託";
            }
            else
            {
                retStr = "上記以外";
            }
            return retStr;
        }

        /// <summary>
        /// 利用区分取得
        /// </summary>
        public static string HanteiRiyokubunName(Hand.Fendevio.Lambda.DataManager D, string SyukeiKubun_, string RiyoKubun1_, string RiyoKubun2_, int C104_ = -1)
        {
            // Maps a usage text to a display name. Without C104_ (the default -1) the choice
            // depends on SyukeiKubun_, and a match needs an empty RiyoKubun2_. With C104_ the code
            // decides which rules apply. An unlisted SyukeiKubun_ or C104_ returns an empty
            // string.
            string _retStr = string.Empty;
            if (C104_ == -1)
            {
                // A SyukeiKubun_ with no case here leaves the result as the empty string rather
                // than 上記以外.
                switch (SozokuUtility.SuperTrim(SyukeiKubun_))
                {
                    case "田":
                    case "畑":
                        if (SozokuUtility.SuperTrim(RiyoKubun1_) == "自用地" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "自用地";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "貸付地" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "貸付地";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "賃借権" && RiyoKubun2_ == string.Empty)
                        {
                            // Both 賃借権 and 耕作権 map to the same name 賃借権(耕作権).
                            _retStr = "賃借権(耕作権)";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "耕作権" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "賃借権(耕作権)";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "永小作権" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "永小作権";
                        }
                        else
                        {
                            _retStr = "上記以外";
                        }
                        break;
                    case "宅地":
                        if (SozokuUtility.SuperTrim(RiyoKubun1_) == "貸宅地" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "貸宅地";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "貸家建付地" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "貸家建付地";
                        }
                        else
                        {
                            _retStr = "上記以外";
                        }
                        break;
                    case "山林":
                        if (SozokuUtility.SuperTrim(RiyoKubun1_) == "普通山林" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "普通山林";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "保安林" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "保安林";
                        }
                        else
                        {
                            _retStr = "上記以外";
                        }
                        break;
                    case "その他の土地":
                        if (SozokuUtility.SuperTrim(RiyoKubun1_) == "原野" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "原野";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "牧場" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "牧場";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "池沼" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "池沼";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "鉱泉地" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "鉱泉地";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "雑種地" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "雑種地";
                        }
                        else
                        {
                            _retStr = "上記以外";
                        }
                        break;
                    case "家屋":
                        if (SozokuUtility.SuperTrim(RiyoKubun1_) == "自用家屋" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "自用家屋";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "貸家" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "貸家";
                        }
                        else
                        {
                            _retStr = "上記以外";
                        }
                        break;
                    case "減価償却資産":
                        if (SozokuUtility.SuperTrim(RiyoKubun1_) == "自動車" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "自動車";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "船舶" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "船舶";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "牛馬" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "牛馬";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "果樹" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "果樹";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "営業権" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "営業権";
                        }
                        else
                        {
                            _retStr = "上記以外";
                        }
                        break;
                    case "その他の財産":
                        if (SozokuUtility.SuperTrim(RiyoKubun1_) == "電話加入権" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "電話加入権";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "受取手形" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "受取手形";
                        }
                        else
                        {
                            _retStr = "上記以外";
                        }
                        break;
                    case "その他":
                        // For その他, the same name 自動車 as for 減価償却資産 is accepted, together with
                        // several kinds of rights and receivables.
                        if (SozokuUtility.SuperTrim(RiyoKubun1_) == "自動車" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "自動車";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "特許権" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "特許権";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "著作権" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "著作権";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "電話加入権" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "電話加入権";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "貸付金" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "貸付金";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "未収配当金" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "未収配当金";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "未収家賃" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "未収家賃";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "書画・骨とう" && RiyoKubun2_ == string.Empty)
                        {
                            _retStr = "書画・骨とう";
                        }
                        else
                        {
                            _retStr = "上記以外";
                        }
                        break;
                }
            }
            else
            {
                switch (C104_)
                {
                    // Code 1 repeats the land rules but ignores RiyoKubun2_, and an empty first
                    // text returns an empty string instead of 上記以外.
                    case 1:
                        switch (SozokuUtility.SuperTrim(SyukeiKubun_))
                        {
                            case "田":
                            case "畑":
                                if (SozokuUtility.SuperTrim(RiyoKubun1_) == "自用地")
                                {
                                    _retStr = "自用地";
                                }
                                else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "貸付地")
                                {
                                    _retStr = "貸付地";
                                }
                                else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "賃借権")
                                {
                                    _retStr = "賃借権(耕作権)";
                                }
                                else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "耕作権")
                                {
                                    _retStr = "賃借権(耕作権)";
                                }
                                else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "永小作権")
                                {
                                    _retStr = "永小作権";
                                }
                                else if (SozokuUtility.SuperTrim(RiyoKubun1_) == string.Empty)
                                {
                                    _retStr = string.Empty;
                                }
                                else
                                {
                                    _retStr = "上記以外";
                                }
                                break;
                            case "宅地":
                                if (SozokuUtility.SuperTrim(RiyoKubun1_) == "貸宅地")
                                {
                                    _retStr = "貸宅地";
                                }
                                else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "貸家建付地")
                                {
                                    _retStr = "貸家建付地";
                                }
                                else if (SozokuUtility.SuperTrim(RiyoKubun1_) == string.Empty)
                                {
                                    _retStr = string.Empty;
                                }
                                else
                                {
                                    _retStr = "上記以外";
                                }
                                break;
                            case "山林":
                                if (SozokuUtility.SuperTrim(RiyoKubun1_) == "普通山林")
                                {
                                    _retStr = "普通山林";
                                }
                                else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "保安林")
                                {
                                    _retStr = "保安林";
                                }
                                else if (SozokuUtility.SuperTrim(RiyoKubun1_) == string.Empty)
                                {
                                    _retStr = string.Empty;
                                }
                                else
                                {
                                    _retStr = "上記以外";
                                }
                                break;
                            case "その他の土地":
                                if (SozokuUtility.SuperTrim(RiyoKubun1_) == "原野")
                                {
                                    _retStr = "原野";
                                }
                                else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "牧場")
                                {
                                    _retStr = "牧場";
                                }
                                else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "池沼")
                                {
                                    _retStr = "池沼";
                                }
                                else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "鉱泉地")
                                {
                                    _retStr = "鉱泉地";
                                }
                                else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "雑種地")
                                {
                                    _retStr = "雑種地";
                                }
                                else if (SozokuUtility.SuperTrim(RiyoKubun1_) == string.Empty)
                                {
                                    _retStr = string.Empty;
                                }
                                else
                                {
                                    _retStr = "上記以外";
                                }
                                break;
                        }
                        break;
                    case 2:
                        // Code 2 returns an empty string for an empty first text. Otherwise only
                        // 宅地 can give a specific name, and every other SyukeiKubun_ gives 上記以外.
                        if (RiyoKubun1_ != string.Empty)
                        {
                            _retStr = "上記以外";
                            switch (SozokuUtility.SuperTrim(SyukeiKubun_))
                            {
                                case "宅地":
                                    if (SozokuUtility.SuperTrim(RiyoKubun1_) == "貸宅地")
                                    {
                                        _retStr = "貸宅地";
                                    }
                                    else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "貸家建付地")
                                    {
                                        _retStr = "貸家建付地";
                                    }
                                    else if (SozokuUtility.SuperTrim(RiyoKubun1_) == string.Empty)
                                    {
                                        _retStr = string.Empty;
                                    }
                                    else
                                    {
                                        _retStr = "上記以外";
                                    }
                                    break;
                            }
                        }
                        break;
                    case 3:
                    case 4:
                    case 101:
                    case 102:
                    case 103:
                    case 104:
                        // For these codes any text in either argument gives 上記以外; only two empty
                        // texts give an empty result.
                        if (SozokuUtility.SuperTrim(RiyoKubun1_) == string.Empty && SozokuUtility.SuperTrim(RiyoKubun2_) == string.Empty)
                        {
                            _retStr = string.Empty;
                        }
                        else
                        {
                            _retStr = "上記以外";
                        }
                        break;
                    // Codes 8 and 10 look only at the first text.
                    case 8:
                    case 10:
                        if (SozokuUtility.SuperTrim(RiyoKubun1_) == string.Empty)
                        {
                            _retStr = string.Empty;
                        }
                        else
                        {
                            _retStr = "上記以外";
                        }
                        break;
                    // Code 9 accepts the same deposit names as the three-argument overload but
                    // ignores RiyoKubun2_.
                    case 9:
                        if (SozokuUtility.SuperTrim(RiyoKubun1_) == string.Empty)
                        {
                            _retStr = string.Empty;
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "現金")
                        {
                            _retStr = "現金";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "普通預金")
                        {
                            _retStr = "普通預金";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "当座預金")
                        {
                            _retStr = "当座預金";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "定期預金")
                        {
                            _retStr = "定期預金";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "通常貯金")
                        {
                            _retStr = "通常貯金";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "定額貯金")
                        {
                            _retStr = "定額貯金";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "定期積金")
                        {
                            _retStr = "定期積金";
                        }
                        else if (SozokuUtility.SuperTrim(RiyoKubun1_) == "金銭信託")
                        {
                            _retStr = "金銭信託";
                        }
                        else
                        {
                            _retStr = "上記以外";
                        }
                        break;
                    // Codes 5, 6 and 7, like any unlisted code, return an empty string.
                    case 5:
                        break;
                    case 6:
                        break;
                    case 7:
                        break;
                }
            }
            return _retStr;
        }


        /// <summary>
        /// 在来削除本体
        /// </summary>
        public static void Delete_SZAIRI(Hand.Fendevio.Lambda.DataManager D, DB.SZAIRI1Row SZAIRI1Row_)
        {
            // Removes everything linked to an SZAIRI1 row: its SELECT1 entries for groups 1 and 3,
            // its group-2 records if it is the last member, and its SZAKYO1 rows. Each group it
            // touches is renumbered. The SZAIRI1 row itself stays in its table here.
            object dataObj = null;
            DataRow[] rows = null;
            DB.SELECT1Row rowSELECT = null;
            try
            {
                if (SZAIRI1Row_.C201 == 1)
                {
                    // The group-1 SELECT1 entry is the one whose C2 equals this row's C211; after
                    // removal the remaining entries are numbered 1..n again.
                    rowSELECT = CalculateCommon.IsSELECT1Row(D, 1, SZAIRI1Row_.C211);
                    if (rowSELECT != null)
                    {
                        ((DB)D.T).SELECT1.RemoveSELECT1Row(rowSELECT);
                        SELECT1_RENO(D, 1);
                    }
                }
                if (SZAIRI1Row_.C231 == 1)
                {
                    // The count includes this row itself, so 1 means it is the only member. With
                    // three members the count is 3 and the shared group records are kept.
                    dataObj = ((DB)D.T).SZAIRI1.Compute("COUNT(VIEWIDX)", "C233=" + SZAIRI1Row_.C233.ToString());
                    int useCount = (dataObj is System.DBNull) ? 0 : (int)dataObj;
                    if (useCount == 1)
                    {
                        // The group's SELECT1 entry is found by C232, which the private
                        // F23MakeButtonClick writes both to SELECT1.C2 and to every member.
                        rowSELECT = CalculateCommon.IsSELECT1Row(D, 2, SZAIRI1Row_.C232);
                        if (rowSELECT != null)
                        {
                            ((DB)D.T).SELECT1.RemoveSELECT1Row(rowSELECT);
                            SELECT1_RENO(D, 2);
                        }
                        // The group's S11F231 and S11F232 rows share the key C233 in their C1
                        // column.
                        rows = ((DB)D.T).S11F231.Select("C1=" + SZAIRI1Row_.C233.ToString());
                        for (int i = 0; i < rows.Length; i++)
                        {
                            ((DB)D.T).S11F231.Rows.Remove(rows[i]);
                        }
                        rows = ((DB)D.T).S11F232.Select("C1=" + SZAIRI1Row_.C233.ToString());
                        for (int i = 0; i < rows.Length; i++)
                        {
                            ((DB)D.T).S11F232.Rows.Remove(rows[i]);
                        }
                    }
                }
                if (SZAIRI1Row_.C401 == 1)
                {
                    // Group 3 is handled like group 1, keyed by C411.
                    rowSELECT = CalculateCommon.IsSELECT1Row(D, 3, SZAIRI1Row_.C411);
                    if (rowSELECT != null)
                    {
                        ((DB)D.T).SELECT1.RemoveSELECT1Row(rowSELECT);
                        SELECT1_RENO(D, 3);
                    }
                }
                // Removes every SZAKYO1 row of this SZAIRI1 row regardless of C5.
                rows = ((DB)D.T).SZAKYO1.Select("C2=" + SZAIRI1Row_.C1.ToString());
                for (int i = 0; i < rows.Length; i++)
                {
                    ((DB)D.T).SZAKYO1.Rows.Remove(rows[i]);
                }
            }
            catch { }
        }

        /// <summary>
        /// 付表２の２削除
        /// </summary>
        public static void SELECT1_RENO(Hand.Fendevio.Lambda.DataManager D, int C1_)
        {
            // Numbers the SELECT1 entries of group C1_ as 1, 2, 3 in their current C4 order,
            // writing the number to both C2 and C4. The new number is pushed into the linked
            // SZAIRI1 and S11F231 rows, and the C115 label of the SZAIRI1 row handled last is
            // rebuilt. For example, C4 values 2, 5 and 9 become 1, 2 and 3.
            DataRow[] rows = null;
            DataRow[] rows2 = null;
            DB.SELECT1Row rowSELECT = null;
            DB.SZAIRI1Row rowSZAIRI = null;
            DB.S11F231Row rowS11F231 = null;
            bool InvokeEvent_old = D.InvokeEvent;
            object dataObj = null;
            int rowNo = 1;
            try
            {
                // Events stay off for the whole renumbering and the saved flag comes back in
                // finally.
                D.InvokeEvent = false;
                rows = ((DB)D.T).SELECT1.Select("C1=" + C1_.ToString(), "C4");
                foreach (DataRow rowInDataRow in rows)
                {
                    rowSELECT = rowInDataRow as DB.SELECT1Row;
                    rowSELECT.BeginEdit();
                    rowSELECT.C2 = rowNo;
                    rowSELECT.C4 = rowNo;
                    switch (C1_)
                    {
                        case 1:
                            // Group 1 writes the number to C211 of the SZAIRI1 row named by
                            // SELECT1.C3. Its edit is opened here and closed in the label block
                            // below.
                            rowSZAIRI = CalculateCommon.IsSZAIRI1Row(D, rowSELECT.C3);
                            if (rowSZAIRI != null)
                            {
                                rowSZAIRI.BeginEdit();
                                rowSZAIRI.C211 = rowNo;
                            }
                            break;
                        case 2:
                            // Group 2 writes the number to C232 of every SZAIRI1 member sharing
                            // the entry's C233, and to the S11F231 row with that key.
                            rows2 = ((DB)D.T).SZAIRI1.Select("C233=" + rowSELECT.C233.ToString());
                            foreach (DataRow rowInSZAIRI in rows2)
                            {
                                rowSZAIRI = rowInSZAIRI as DB.SZAIRI1Row;
                                rowSZAIRI.BeginEdit();
                                rowSZAIRI.C232 = rowNo;
                            }
                            rowS11F231 = CalculateCommon.IsS11F231Row(D, rowSELECT.C233);
                            if (rowS11F231 != null)
                            {
                                rowS11F231.BeginEdit();
                                rowS11F231.C232 = rowNo;
                                rowS11F231.EndEdit();
                            }
                            // The smallest C211 among the members picks the member whose C116 and
                            // C117 are copied to the S11F231 C10/C11 and to the SELECT1 entry; a
                            // smallest C211 of 0 skips the copy.
                            dataObj = ((DB)D.T).SZAIRI1.Compute("MIN(C211)", "C233=" + rowSELECT.C233.ToString());
                            int minC233 = (dataObj is System.DBNull) ? 0 : (int)dataObj;
                            if (minC233 != 0)
                            {
                                rows2 = ((DB)D.T).SZAIRI1.Select("C233=" + rowSELECT.C233.ToString() + " AND C211=" + minC233.ToString());
                                if (rows2 != null)
                                {
                                    rowSZAIRI = rows2[0] as DB.SZAIRI1Row;
                                    rowS11F231 = CalculateCommon.IsS11F231Row(D, rowSELECT.C233);
                                    rowS11F231.BeginEdit();
                                    rowS11F231.C10 = rowSZAIRI.C116;
                                    rowS11F231.C11 = rowSZAIRI.C117;
                                    rowSELECT.C116 = rowSZAIRI.C116;
                                    rowSELECT.C117 = rowSZAIRI.C117;
                                    rowS11F231.EndEdit();
                                }
                            }
                            break;
                        case 3:
                            // Group 3 mirrors group 1 but writes C411.
                            rowSZAIRI = CalculateCommon.IsSZAIRI1Row(D, rowSELECT.C3);
                            if (rowSZAIRI != null)
                            {
                                rowSZAIRI.BeginEdit();
                                rowSZAIRI.C411 = rowNo;
                            }
                            break;
                        case 4:
                            break;
                    }
                    rowNo++;
                    rowSELECT.EndEdit();
                    
                    if (rowSZAIRI != null)
                    {
                        string c115 = string.Empty;
                        if (rowSZAIRI.C201 == 1)
                        {
                            if (rowSZAIRI.C231 == 1)
                            {
                                c115 = "小規模宅地№" + rowSZAIRI.C211.ToString() + "　一の宅地№" + rowSZAIRI.C232.ToString();
                            }
                            else
                            {
                                c115 = "小規模宅地№" + rowSZAIRI.C211.ToString();
                            }
                        }
                        if (rowSZAIRI.C401 == 1)
                        {
                            c115 = "特定計画山林№" + rowSZAIRI.C411.ToString();
                        }
                        if (rowSZAIRI.F1)
                        {
                            c115 = "特例農地";
                        }
                        // Writing the label and then calling EndEdit closes the edit opened on the
                        // SZAIRI1 row in the case branch.
                        rowSZAIRI.C115 = c115;
                        rowSZAIRI.EndEdit();
                    }
                }
            }
            catch { }
            finally
            {
                D.InvokeEvent = InvokeEvent_old;
            }
            return;
        }

        /// <summary>
        /// 付表２の２削除
        /// </summary>
        public static void DELETE_S11F21(Hand.Fendevio.Lambda.DataManager D, DB.SZAIRI1Row SZAIRI1Row_, DB.SELECT1Row SELECT1Row_)
        {
            // Takes an SZAIRI1 row out of group 1 and of any group-2 membership. Its SZAKYO1 rows
            // are cleaned up and renumbered. If it was the only group-2 member, the group's
            // S11F231, S11F232 and SELECT1 rows are deleted, and group 2 is renumbered whenever it
            // had a C233.
            DataRow[] rows = null;
            DB.SZAKYO1Row rowSZAKYO = null;
            object dataObj = null;
            int useCount = 0;
            int copyC233 = 0;
            int rowNo = 1;
            try
            {
                // The member count is taken before the row's own fields are cleared below, so the
                // row is still counted; a count of 1 means it is the only member.
                if (SZAIRI1Row_.C231 == 1)
                {
                    copyC233 = SZAIRI1Row_.C233;
                    dataObj = ((DB)D.T).SZAIRI1.Compute("COUNT(VIEWIDX)", "C231=1 AND C233=" + copyC233.ToString());
                    useCount = (dataObj is System.DBNull) ? 0 : (int)dataObj;
                }

                SZAIRI1Row_.C201 = 0;
                SZAIRI1Row_.C211 = 0;
                SZAIRI1Row_.C231 = 0;
                SZAIRI1Row_.C232 = 0;
                SZAIRI1Row_.C233 = 0;
                // Its SZAKYO1 rows are read in C5 order. Those with C101 = 0 are removed, and the
                // rest get C5 = 1, 2, 3 in that order.
                rows = ((DB)D.T).SZAKYO1.Select("C2=" + SZAIRI1Row_.C1.ToString(), "C5");
                for (int i = 0; i < rows.Length; i++)
                {
                    rowSZAKYO = rows[i] as DB.SZAKYO1Row;
                    if (rowSZAKYO.C101 == 0)
                    {
                        ((DB)D.T).SZAKYO1.Rows.Remove(rows[i]);
                    }
                    else
                    {
                        rowSZAKYO.C5 = rowNo;
                        // When the first remaining row has A_C215 = 2, both flags become 3 and its
                        // C215 is copied back into the SZAIRI1 row's C155.
                        if (rowNo == 1 && rowSZAKYO.A_C215 == 2)
                        {
                            SZAIRI1Row_.A_C155 = 3;
                            rowSZAKYO.A_C215 = 3;
                            SZAIRI1Row_.C155 = rowSZAKYO.C215;
                        }
                        rowNo++;
                    }
                }
                if (useCount == 1)
                {
                    rows = ((DB)D.T).S11F231.Select("C1=" + copyC233.ToString());
                    for (int i = 0; i < rows.Length; i++)
                    {
                        ((DB)D.T).S11F231.Rows.Remove(rows[i]);
                    }
                    rows = ((DB)D.T).S11F232.Select("C1=" + copyC233.ToString());
                    for (int i = 0; i < rows.Length; i++)
                    {
                        ((DB)D.T).S11F232.Rows.Remove(rows[i]);
                    }
                    rows = ((DB)D.T).SELECT1.Select("C1=2 AND C233=" + copyC233.ToString());
                    for (int i = 0; i < rows.Length; i++)
                    {
                        ((DB)D.T).SELECT1.Rows.Remove(rows[i]);
                    }
                }
                // copyC233 stays 0 for a row that was not a group-2 member, so group 2 is not
                // renumbered then.
                if (copyC233 != 0)
                {
                    SELECT1_RENO(D, 2);
                }
            }
            catch { }
            return;
        }

        /// <summary>
        /// 付表２の２付表削除
        /// </summary>
        public static void DELETE_S11F23(Hand.Fendevio.Lambda.DataManager D, DB.SELECT1Row SELECT1Row_)
        {
            // Dissolves the group-2 group named by SELECT1Row_.C233. Every member has C231, C232
            // and C233 cleared and is recalculated, then the totals are recalculated and the
            // group's S11F231 and S11F232 rows are removed. The SELECT1 row passed in is not
            // removed by this method.
            DataRow[] rows = null;
            DB.SZAIRI1Row rowSZAIRI = null;
            try
            {
                rows = ((DB)D.T).SZAIRI1.Select("C233=" + SELECT1Row_.C233.ToString());
                foreach (DataRow rowInDataRow in rows)
                {
                    rowSZAIRI = rowInDataRow as DB.SZAIRI1Row;
                    rowSZAIRI.C231 = 0;
                    rowSZAIRI.C232 = 0;
                    rowSZAIRI.C233 = 0;
                    CalculateMain.ExecuteSZAIRI(D, rowSZAIRI);
                }
                // Totals are recalculated once, after every member has been cleared.
                CalculateMain.ExecuteSZASUM(D);
                rows = ((DB)D.T).S11F231.Select("C1=" + SELECT1Row_.C233.ToString());
                for (int i = 0; i < rows.Length; i++)
                {
                    ((DB)D.T).S11F231.Rows.Remove(rows[i]);
                }
                rows = ((DB)D.T).S11F232.Select("C1=" + SELECT1Row_.C233.ToString());
                for (int i = 0; i < rows.Length; i++)
                {
                    ((DB)D.T).S11F232.Rows.Remove(rows[i]);
                }
                // The renumbering call here is for group 1.
                SELECT1_RENO(D, 1);
            }
            catch { }
            return;
        }
        /// <summary>
        /// 付表２の２
        /// </summary>
        public static void DELETE_S11F40(Hand.Fendevio.Lambda.DataManager D, DB.SZAIRI1Row SZAIRI1Row_, DB.SELECT1Row SELECT1Row_)
        {
            // Takes an SZAIRI1 row out of group 3 by clearing C401 and C411. Its SZAKYO1 rows are
            // cleaned up the same way as in DELETE_S11F21: rows with C101 = 0 are removed, and the
            // rest are renumbered by C5 with the first row's A_C215 rule.
            DataRow[] rows = null;
            DB.SZAKYO1Row rowSZAKYO = null;
            int rowNo = 1;
            try
            {
                SZAIRI1Row_.C401 = 0;
                SZAIRI1Row_.C411 = 0;
                rows = ((DB)D.T).SZAKYO1.Select("C2=" + SZAIRI1Row_.C1.ToString(), "C5");
                for (int i = 0; i < rows.Length; i++)
                {
                    rowSZAKYO = rows[i] as DB.SZAKYO1Row;
                    if (rowSZAKYO.C101 == 0)
                    {
                        ((DB)D.T).SZAKYO1.Rows.Remove(rows[i]);
                    }
                    else
                    {
                        rowSZAKYO.C5 = rowNo;
                        // Same A_C215 and C155 handover as in DELETE_S11F21, applied only to the
                        // first remaining row.
                        if (rowNo == 1 && rowSZAKYO.A_C215 == 2)
                        {
                            SZAIRI1Row_.A_C155 = 3;
                            rowSZAKYO.A_C215 = 3;
                            SZAIRI1Row_.C155 = rowSZAKYO.C215;
                        }
                        rowNo++;
                    }
                }
            }
            catch { }
            return;
        }


        #region 取込み用メソッド群別途テーブル都度生成
        /// <summary>
        /// Renumbers C3 as 1, 2, 3 among the SZAIRI1 rows with C2 = C2_, keeping their current C3
        /// order; for example 4, 7 and 9 become 1, 2 and 3.
        /// </summary>
        public static void SZAIRI1_RENO(Hand.Fendevio.Lambda.DataManager D, int C2_)
        {
            int rowNo = 1;
            try
            {
                DataRow[] selectDr = ((DB)D.T).SZAIRI1.Select("C2=" + C2_.ToString(), "C3");
                foreach (DataRow rtnDR in selectDr)
                {
                    DB.SZAIRI1Row rowSZAIRI = (DB.SZAIRI1Row)rtnDR;
                    rowSZAIRI.BeginEdit();
                    rowSZAIRI.C3 = rowNo;
                    rowSZAIRI.EndEdit();
                    rowNo++;
                }
            }
            catch { }
        }
        /// <summary>
        /// Renumbers the KSOZK11 rows whose C1 is not 0, in C1 order, as C1 = 1, 2 and so on.
        /// VIEWIDX is always set to C1 plus one, so C1 values 3 and 5 become C1 1 and 2 with
        /// VIEWIDX 2 and 3. Rows with C1 = 0 are not touched.
        /// </summary>
        public static void KSOZK11_RENO(Hand.Fendevio.Lambda.DataManager D)
        {
            int rowNo = 2;
            try
            {
                DataRow[] selectDr = ((DB)D.T).KSOZK11.Select("C1<>0", "C1");
                foreach (DataRow rtnDR in selectDr)
                {
                    DB.KSOZK11Row rowKSOZK11 = (DB.KSOZK11Row)rtnDR;
                    rowKSOZK11.BeginEdit();
                    rowKSOZK11.VIEWIDX = rowNo;
                    rowKSOZK11.C1 = rowNo - 1;
                    rowKSOZK11.EndEdit();
                    rowNo++;
                }
            }
            catch { }
        }
        /// <summary>
        /// Renumbers every KZYUZO1 row in C1 order, setting both VIEWIDX and C1 to 1, 2, 3.
        /// </summary>
        public static void KZYUZO1_RENO(Hand.Fendevio.Lambda.DataManager D)
        {
            int rowNo = 1;
            try
            {
                // Select with an empty filter returns all rows as an array, so changing C1 inside
                // the loop does not disturb the order being walked.
                DataRow[] selectDr = ((DB)D.T).KZYUZO1.Select(string.Empty, "C1");
                foreach (DataRow rtnDR in selectDr)
                {
                    DB.KZYUZO1Row rowKZYUZO = (DB.KZYUZO1Row)rtnDR;
                    rowKZYUZO.BeginEdit();
                    rowKZYUZO.VIEWIDX = rowNo;
                    rowKZYUZO.C1 = rowNo;
                    rowKZYUZO.EndEdit();
                    rowNo++;
                }
            }
            catch { }
        }
        /// <summary>
        /// Renumbers every S082A01 row in C20 order, setting VIEWIDX and C20 to 1, 2, 3, with
        /// events off.
        /// </summary>
        public static void S082A01_RENO(Hand.Fendevio.Lambda.DataManager D)
        {
            int rowNo = 1;
            bool InvokeEvent_old = D.InvokeEvent;
            try
            {
                D.InvokeEvent = false;
                DataRow[] selectDr = ((DB)D.T).S082A01.Select(string.Empty, "C20");
                foreach (DataRow rtnDR in selectDr)
                {
                    DB.S082A01Row rowS082A01 = (DB.S082A01Row)rtnDR;
                    rowS082A01.BeginEdit();
                    rowS082A01.VIEWIDX = rowNo;
                    rowS082A01.C20 = rowNo;
                    rowS082A01.EndEdit();
                    rowNo++;
                }
            }
            catch { }
            finally
            {
                D.InvokeEvent = InvokeEvent_old;
            }
        }
        /// <summary>
        /// Same renumbering for S085A01, by C20.
        /// </summary>
        public static void S085A01_RENO(Hand.Fendevio.Lambda.DataManager D)
        {
            int rowNo = 1;
            bool InvokeEvent_old = D.InvokeEvent;
            try
            {
                D.InvokeEvent = false;
                DataRow[] selectDr = ((DB)D.T).S085A01.Select(string.Empty, "C20");
                foreach (DataRow rtnDR in selectDr)
                {
                    DB.S085A01Row rowS085A01 = (DB.S085A01Row)rtnDR;
                    rowS085A01.BeginEdit();
                    rowS085A01.VIEWIDX = rowNo;
                    rowS085A01.C20 = rowNo;
                    rowS085A01.EndEdit();
                    rowNo++;
                }
            }
            catch { }
            finally
            {
                D.InvokeEvent = InvokeEvent_old;
            }
        }
        /// <summary>
        /// Same renumbering for S0822A1, by C20.
        /// </summary>
        public static void S0822A1_RENO(Hand.Fendevio.Lambda.DataManager D)
        {
            int rowNo = 1;
            bool InvokeEvent_old = D.InvokeEvent;
            try
            {
                D.InvokeEvent = false;
                DataRow[] selectDr = ((DB)D.T).S0822A1.Select(string.Empty, "C20");
                foreach (DataRow rtnDR in selectDr)
                {
                    DB.S0822A1Row rowS0822A1 = (DB.S0822A1Row)rtnDR;
                    rowS0822A1.BeginEdit();
                    rowS0822A1.VIEWIDX = rowNo;
                    rowS0822A1.C20 = rowNo;
                    rowS0822A1.EndEdit();
                    rowNo++;
                }
            }
            catch { }
            finally
            {
                D.InvokeEvent = InvokeEvent_old;
            }
        }

        /// <summary>
        /// Rebuilds C115 with the same rules and the same order of precedence as the label block in
        /// SELECT1_RENO. It writes directly without BeginEdit or EndEdit.
        /// </summary>
        public static void ChangeC115(DB.SZAIRI1Row SZAIRI1Row_)
        {
            string c115 = string.Empty;
            if (SZAIRI1Row_.C201 == 1)
            {
                if (SZAIRI1Row_.C231 == 1)
                {
                    c115 = "小規模宅地№" + SZAIRI1Row_.C211.ToString() + "　一の宅地№" + SZAIRI1Row_.C232.ToString();
                }
                else
                {
                    c115 = "小規模宅地№" + SZAIRI1Row_.C211.ToString();
                }
            }
            if (SZAIRI1Row_.C401 == 1)
            {
                c115 = "特定計画山林№" + SZAIRI1Row_.C411.ToString();
            }
            if (SZAIRI1Row_.F1)
            {
                c115 = "特例農地";
            }
            SZAIRI1Row_.C115 = c115;
        }
        #endregion

        /// <summary>
        /// Stores Check_ in D under the key SFORM_T_0_ followed by the form name; for FromName_ X
        /// the key is SFORM_T_0_X.
        /// </summary>
        public static void IsWindowFormConfig(Hand.Fendevio.Lambda.DataManager D, string FromName_, bool Check_)
        {
            D[(object)("SFORM_T_0_" + FromName_)].B = Check_;
        }

        /// <summary>
        /// Reads back the value stored under the same key as the setter above.
        /// </summary>
        public static bool IsWindowFormConfig(Hand.Fendevio.Lambda.DataManager D, string FromName_)
        {
            return D[(object)("SFORM_T_0_" + FromName_)].B;
        }

        /// <summary>
        /// 整備ボタンで操作しても制限額を超えていないイベントかどうか
        /// true=>OK
        /// flase=>NG
        /// </summary>
        public static bool IsS11F10_TyoseiGendoOver(Hand.Fendevio.Lambda.DataManager D, FormMain formMain_)
        {
            // The recalculation runs first so the comparisons read fresh values. The result is
            // true when either pair has its first value below its second.
            formMain_.RecalculationProc(false);
            return (D[(object)"S11F10_T_2_2_2"].C < D[(object)"S11F10_T_2_2_3"].C) || (D[(object)"S11F10_T_2_3_2"].C < D[(object)"S11F10_T_2_3_3"].C);
        }
        /// <summary>
        /// 整備ボタンで操作しても制限額を超えていないイベントかどうか
        /// true=>OK
        /// flase=>NG
        /// </summary>
        public static bool IsS11F20_TyoseiGendoOver(Hand.Fendevio.Lambda.DataManager D, FormMain formMain_)
        {
            // Recalculates and then compares a single pair, in the same way as the S11F10 check.
            formMain_.RecalculationProc(false);
            return (D[(object)"S11F20_T_2_2_2"].C < D[(object)"S11F20_T_2_2_3"].C);
        }

        /// <summary>
        /// 取得者&amp;㎡単価の取得済除外を実行するかどうかチェックする
        /// TRUE 実行OK
        /// Flase 実行NG
        /// </summary>
        public static bool IsS11F21_doiCheck(Hand.Fendevio.Lambda.DataManager D)
        {
            // Returns true only when at least one SZAIRI1 row has C219 nonzero and C201 = 1, and
            // no KSOZK11 row has C37 = 0. An exception, or no such SZAIRI1 row, returns false.
            string condstr = string.Empty;
            object objdata = null;
            try
            {
                condstr = "C219<>0 AND C201=1";
                objdata = ((DB)(D.T)).SZAIRI1.Compute("COUNT(VIEWIDX)", condstr);
                if (!(objdata is System.DBNull) && (int)objdata >= 1)
                {
                    // A single KSOZK11 row with C37 = 0 turns the result to false.
                    objdata = ((DB)(D.T)).KSOZK11.Compute("COUNT(VIEWIDX)", "C37=0");
                    if ((objdata is System.DBNull) || 0 == (int)objdata)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch
            {
            }
            return false;
        }

        public static bool ISHantei_300001(Hand.Fendevio.Lambda.DataManager D, int Flg_)
        {
            // Flg_ = 1 checks rows with C201 = 1 and any other value checks C401 = 1; the result
            // is true when at least one such SZAIRI1 row has C213 nonzero.
            string condstr = string.Empty;
            try
            {
                condstr = "C213<>0" + ((Flg_ == 1) ? " AND C201=1" : " AND C401=1");
                object objdata = ((DB)(D.T)).SZAIRI1.Compute("COUNT(VIEWIDX)", condstr);
                if (!(objdata is System.DBNull) && (int)objdata >= 1)
                {
                    return true;
                }

            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// 和暦取り扱い時に跨りを判定する処理
        /// </summary>
        public static int IsNenrei(Hand.Fendevio.Lambda.DataManager D, string Nengo_, int Nen_, int Month_, int Day_)
        {
            // Counts whole years from the era date given in the arguments to the era date stored
            // under the X_SOZOKUDAY keys, treating a year as complete one day before its
            // anniversary. It returns 0 when any part is missing, a conversion fails, or the
            // result would be negative.
            int age = 0;
            DateTime env_from_calced = DateTime.MinValue;
            DateTime env_to_calced = DateTime.MinValue;
            try
            {
                if (Nengo_ == string.Empty ||
                    Nen_ == 0 ||
                    Month_ == 0 ||
                    Day_ == 0 ||
                    D[(object)"X_SOZOKUDAYera"].S == string.Empty ||
                    D[(object)"X_SOZOKUDAYyy"].I == 0 ||
                    D[(object)"X_SOZOKUDAYmm"].I == 0 ||
                    D[(object)"X_SOZOKUDAYdd"].I == 0)
                {
                    return 0;
                }
                try
                {
                    // A failed conversion leaves the MinValue start value, which the next check
                    // treats as missing.
                    env_from_calced = Hand.Fendevio.Lambda.Utility.WarekiToDateTime(Hand.Fendevio.Lambda.Utility.GengoNo(Nengo_), Nen_, Month_, Day_);
                    env_to_calced = Hand.Fendevio.Lambda.Utility.WarekiToDateTime(Hand.Fendevio.Lambda.Utility.GengoNo(D[(object)"X_SOZOKUDAYera"].S), D[(object)"X_SOZOKUDAYyy"].I, D[(object)"X_SOZOKUDAYmm"].I, D[(object)"X_SOZOKUDAYdd"].I);
                }
                catch { }
                if (env_from_calced != DateTime.MinValue && env_to_calced != DateTime.MinValue)
                {
                    // Starts one below the plain year difference and adds back below. From 10 May
                    // 2000 to 9 May 2020 gives 19, and since 9 is at least 10 - 1 the result is
                    // 20; to 8 May it stays 19.
                    age = env_to_calced.Year - env_from_calced.Year - 1;
                    // 31 December against a 1 January start counts the coming year as well; from 1
                    // Jan 2020 to 31 Dec 2020 age is -1 and the result is 1.
                    if (D[(object)"X_SOZOKUDAYmm"].I == 12 && D[(object)"X_SOZOKUDAYdd"].I == 31 && Month_ == 1 && Day_ == 1)
                    {
                        if (age >= -1)
                        {
                            return age + 2;
                        }
                    }
                    else if (age >= 0)
                    {
                        if (D[(object)"X_SOZOKUDAYmm"].I > Month_)
                        {
                            return age + 1;
                        }
                        else if (D[(object)"X_SOZOKUDAYmm"].I == Month_)
                        {
                            if (D[(object)"X_SOZOKUDAYdd"].I >= Day_ - 1)
                            {
                                return age + 1;
                            }
                            else
                            {
                                return age;
                            }
                        }
                        else if (D[(object)"X_SOZOKUDAYmm"].I == Month_ - 1 && Day_ == 1)
                        {
                            switch (D[(object)"X_SOZOKUDAYmm"].I)
                            {
                                case 2:
                                    if (D[(object)"X_SOZOKUDAYdd"].I == (DateTime.IsLeapYear(env_to_calced.Year) ? 29 : 28))
                                    {
                                        return age + 1;
                                    }
                                    else
                                    {
                                        return age;
                                    }
                                case 4:
                                case 6:
                                case 9:
                                case 11:
                                    if (D[(object)"X_SOZOKUDAYdd"].I == 30)
                                    {
                                        return age + 1;
                                    }
                                    else
                                    {
                                        return age;
                                    }
                                default:
                                    if (D[(object)"X_SOZOKUDAYdd"].I == 31)
                                    {
                                        return age + 1;
                                    }
                                    else
                                    {
                                        return age;
                                    }
                            }
                        }
                        else
                        {
                            return age;
                        }
                    }
                }
            }
            catch { }
            return 0;


        }
        /// <summary>
        /// 相続開始日が三十年三月三十一日以前かを判定する処理
        /// </summary>
        public static bool IsSOTIHOU(Hand.Fendevio.Lambda.DataManager D)
        {
            // True for 平成 years up to 30, or 平成 31 with a month of 3 or less. The day is not
            // consulted, and any other era text gives false.
            if ((D[(object)"X_SOZOKUDAYera"].S == "平成" && D[(object)"X_SOZOKUDAYyy"].I <= 30) ||
                (D[(object)"X_SOZOKUDAYera"].S == "平成" && D[(object)"X_SOZOKUDAYyy"].I == 31 && D[(object)"X_SOZOKUDAYmm"].I <= 3))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Passes the numbers as strings to the library conversion and returns DateTime.MinValue if
        /// it throws, the same value IsNenrei treats as no date.
        /// </summary>
        public static DateTime WarekiToDateTime(string gengo_, int year_, int month_, int day_)
        {
            try
            {
                return Hand.Fendevio.Lambda.Utility.WarekiToDateTimeConvert(
                            gengo_,
                            year_.ToString(),
                            month_.ToString(),
                            day_.ToString());
            }
            catch { }
            return DateTime.MinValue;
        }

        /// <summary>
        /// 全角２半角１として文字数を判定する
        /// </summary>
        public static int IsMojiCount(string Moji_)
        {
            // Counts display width: characters from space to 127 and half-width katakana U+FF61 to
            // U+FF9F count 1, and everything else counts 2. For example, A followed by あ gives 3.
            // A null argument throws on the Length access.
            int len = 0;

            if (Moji_ != string.Empty)
            {
                for (int j = 0; j < Moji_.Length; j++)
                {
                    char c = Moji_[j];
                    // Each half of a surrogate pair adds 2, so one character outside the basic
                    // plane counts 4.
                    if (char.IsHighSurrogate(c) || char.IsLowSurrogate(c))
                    {
                        len += 2;
                    }
                    else if (' ' <= c && c <= 127 || 0xFF61 <= c && c <= 0xFF9F)
                    {
                        len++;
                    }
                    else
                    {
                        len += 2;
                    }
                }
            }
            return len;

        }



        /// <summary>
        /// 文字を書き込みする処理(デバッグ用)
        /// </summary>
        public static void WriteMoji(string Moji_)
        {
            // Debug.WriteLine is compiled only into builds that define DEBUG.
            try
            {
                Debug.WriteLine(Moji_);
            }
            catch { }
        }


        /// <summary>
        /// ストップウォッチ開始(デバッグ用)
        /// </summary>
        public static void WriteStartDebugWrite(string FromName_)
        {
            try
            {
                // Reset then Start makes each call begin timing from zero on the shared stopwatch.
                sw.Reset();
                sw.Start();
            }
            catch { }
        }
        /// <summary>
        /// ストップウォッチ終了(デバッグ用)
        /// </summary>
        public static void WriteEndDebugWrite(string FromName_)
        {
            try
            {
                // Prints the seconds since the last start; without a prior start the elapsed time
                // is 0.
                sw.Stop();
                Debug.WriteLine(sw.Elapsed.TotalSeconds.ToString());
            }
            catch { }
        }

    }
}
