/*
 * Prints one form whose rows come from the KZDIRS1 table, sorted by C1, through a single nested
 * draw class that uses SozokPrn31.dll. The print class only sets the table id, the sort column and
 * its draw class. The draw class hooks its row-number and condition handlers onto the base. For
 * each output field whose condition is flagged 実体なし, JyokenPrint then decides from the current row
 * whether to hide that field. Hiding is done only by setting IsPrint to false, and nothing here
 * turns a field back on.
 */
using System;
using Hand.Fendevio.Sozok31.Print;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using System.Windows.Forms;

namespace Hand.Fendevio.Sozok31
{
    //*****************************************************
    // 種類         別表第11(續)
    //*****************************************************
    class PrintKZDIRS : SozokuPrintClass
    {
        public PrintKZDIRS(string id_, DataManager dm_) 
            : base(id_, dm_) 
        {
            // Only one draw class is added, and it gets the same id_ this print class was created
            // with.
            drawClasses.Add(new DrawKZDIRS(id_, "SozokPrn31.dll", dm_));

            // This pair names the source table and its sort column. The KZTPS forms further on use
            // the same pair as Tables[DBID].Select(condition, SortCol).
            DBID = "KZDIRS1";
            SortCol = "C1";
        }

        /// <summary>
        /// Holds this form's print conditions. The only logic it adds is JyokenPrint.
        /// </summary>
        class DrawKZDIRS : SozokuDrawClass
        {
            public DrawKZDIRS(string id_, string printdll_, DataManager dm_) :
                base(id_, printdll_, dm_)
            {
                // GetDataRowNo is inherited; this class adds nothing to the row-number step.
                onDataRowNo += new DrawClass.DataRowNo(GetDataRowNo);   // 追加 （ヘッダー以外）
                // Subscribes JyokenPrint to the base's judge delegate, so the check below runs for
                // each output field the base passes in.
                onJudgeJyoken += new DrawClass.judgeJyoken(JyokenPrint);
            }

            //*******************************************
            //
            // 印刷条件を確認し、必要なければ印刷しない
            //
            //*******************************************
            protected void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // Only fields whose condition carries 実体なし are examined. For any other field,
                // IsPrint keeps the value it arrived with.
                if (((OutRecClass)outrec_).Jyoken.実体なし)
                {
                    // Names are matched literally, including the KZDIRS_D_1_ prefix. A name not
                    // listed falls to default and is left untouched.
                    switch (((OutRecClass)outrec_).FieldName.ToString())
                    {
                        // The four fields form a group, but only C42, C43 and C44 are summed;
                        // C41's own value takes no part. Example: C42 = 0, C43 = 0 and C44 = 0 sum
                        // to 0, so C41 to C44 are all hidden. With C43 = 7 the sum is 7 and all
                        // four print. Because the test is on the sum, values such as 3, -3 and 0
                        // also hide the group.
                        case "KZDIRS_D_1_C41":
                        case "KZDIRS_D_1_C42":
                        case "KZDIRS_D_1_C43":
                        case "KZDIRS_D_1_C44":
                            // Each cell is unboxed with (int), so it must hold a boxed int; a
                            // DBNull there throws InvalidCastException. The row is taken from the
                            // first row set at index recno_.
                            if ((int)this.DataRows[0][recno_]["C42"]
                                + (int)this.DataRows[0][recno_]["C43"]
                                + (int)this.DataRows[0][recno_]["C44"] == 0)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        // Same rule for the next group: C46 to C48 are summed, and C45 is hidden
                        // along with them.
                        case "KZDIRS_D_1_C45":
                        case "KZDIRS_D_1_C46":
                        case "KZDIRS_D_1_C47":
                        case "KZDIRS_D_1_C48": 
                            if ((int)this.DataRows[0][recno_]["C46"]
                                + (int)this.DataRows[0][recno_]["C47"]
                                + (int)this.DataRows[0][recno_]["C48"] == 0)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        // Same rule for C53 to C56, keyed on C54 + C55 + C56.
                        case "KZDIRS_D_1_C53":
                        case "KZDIRS_D_1_C54":
                        case "KZDIRS_D_1_C55":
                        case "KZDIRS_D_1_C56": 
                            if ((int)this.DataRows[0][recno_]["C54"]
                                + (int)this.DataRows[0][recno_]["C55"]
                                + (int)this.DataRows[0][recno_]["C56"] == 0)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        // Groups C57 to C60, C65 to C68 and C69 to C72 follow the same pattern,
                        // each keyed on the sum of its last three columns.
                        case "KZDIRS_D_1_C57":
                        case "KZDIRS_D_1_C58":
                        case "KZDIRS_D_1_C59":
                        case "KZDIRS_D_1_C60": 
                            if ((int)this.DataRows[0][recno_]["C58"]
                                + (int)this.DataRows[0][recno_]["C59"]
                                + (int)this.DataRows[0][recno_]["C60"] == 0)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        case "KZDIRS_D_1_C65":
                        case "KZDIRS_D_1_C66":
                        case "KZDIRS_D_1_C67":
                        case "KZDIRS_D_1_C68": 
                            if ((int)this.DataRows[0][recno_]["C66"]
                                + (int)this.DataRows[0][recno_]["C67"]
                                + (int)this.DataRows[0][recno_]["C68"] == 0)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        case "KZDIRS_D_1_C69":
                        case "KZDIRS_D_1_C70":
                        case "KZDIRS_D_1_C71":
                        case "KZDIRS_D_1_C72": 
                            if ((int)this.DataRows[0][recno_]["C70"]
                                + (int)this.DataRows[0][recno_]["C71"]
                                + (int)this.DataRows[0][recno_]["C72"] == 0)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        // Single numeric fields are hidden only when their own value is exactly 0.
                        case "KZDIRS_D_1_C40":
                            if ((int)this.DataRows[0][recno_]["C40"] == 0)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        case "KZDIRS_D_1_C52":
                            if ((int)this.DataRows[0][recno_]["C52"] == 0)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        case "KZDIRS_D_1_C64":
                            if ((int)this.DataRows[0][recno_]["C64"] == 0)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        // Text fields are hidden only when the column equals String.Empty, so a
                        // value made of spaces still prints. The (String) cast throws if the cell
                        // holds DBNull.
                        case "KZDIRS_D_1_C38":
                            if ((String)this.DataRows[0][recno_]["C38"] == String.Empty)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        case "KZDIRS_D_1_C50":
                            if ((String)this.DataRows[0][recno_]["C50"] == String.Empty)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        case "KZDIRS_D_1_C62":
                            if ((String)this.DataRows[0][recno_]["C62"] == String.Empty)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        // Every field not named above keeps its current IsPrint.
                        default:
                            break;
                    }
                }
            }

        }
    }
}
