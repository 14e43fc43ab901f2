/*
 * Prints one form from the KZDIRZ1 table, sorted by C1, using a single nested draw class loaded
 * with SozokPrn31.dll. The draw class registers the inherited row-number handler and its own
 * JyokenPrint. JyokenPrint can switch off printing of fields flagged 実体なし when the numeric or text
 * columns they depend on are empty. The rules match PrintKZDIRS field for field; only the
 * field-name prefix and the table id differ.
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
    class PrintKZDIRZ : SozokuPrintClass
    {
        public PrintKZDIRZ(string id_, DataManager dm_) 
            : base(id_, dm_) 
        {
            // This is the only draw class; it shares the print class's id_.
            drawClasses.Add(new DrawKZDIRZ(id_, "SozokPrn31.dll", dm_));

            // Picks the source table KZDIRZ1 and orders its rows by C1.
            DBID = "KZDIRZ1";
            SortCol = "C1";
        }

        /// <summary>
        /// Draw class whose sole added behaviour is the value-based hiding in JyokenPrint.
        /// </summary>
        class DrawKZDIRZ : SozokuDrawClass
        {
            public DrawKZDIRZ(string id_, string printdll_, DataManager dm_) :
                base(id_, printdll_, dm_)
            {
                onDataRowNo += new DrawClass.DataRowNo(GetDataRowNo);   // 追加 （ヘッダー以外）
                // Hooks JyokenPrint onto the base judge delegate alongside the inherited
                // GetDataRowNo.
                onJudgeJyoken += new DrawClass.judgeJyoken(JyokenPrint);
            }

            //*******************************************
            //
            // 印刷条件を確認し、必要なければ印刷しない
            //
            //*******************************************
            protected void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // Fields without 実体なし skip the whole check. IsPrint is only ever cleared here,
                // never set true.
                if (((OutRecClass)outrec_).Jyoken.実体なし)
                {
                    // Names must match exactly with the KZDIRZ_D_1_ prefix; unlisted names reach
                    // default and stay unchanged.
                    switch (((OutRecClass)outrec_).FieldName.ToString())
                    {
                        // The group C41 to C44 is hidden when C42 + C43 + C44 equals 0. C41 is not
                        // part of the sum. Example: 0 + 0 + 0 hides all four fields, while 0 + 5 +
                        // 0 prints them. Values that cancel, such as 2, -2 and 0, also hide the
                        // group.
                        case "KZDIRZ_D_1_C41":
                        case "KZDIRZ_D_1_C42":
                        case "KZDIRZ_D_1_C43":
                        case "KZDIRZ_D_1_C44": 
                            // The (int) unboxing requires each of these cells to hold an int; a
                            // DBNull throws InvalidCastException.
                            if ((int)this.DataRows[0][recno_]["C42"]
                                + (int)this.DataRows[0][recno_]["C43"]
                                + (int)this.DataRows[0][recno_]["C44"] == 0)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        // C45 to C48 follow the same rule, keyed on C46 + C47 + C48.
                        case "KZDIRZ_D_1_C45":
                        case "KZDIRZ_D_1_C46":
                        case "KZDIRZ_D_1_C47":
                        case "KZDIRZ_D_1_C48": 
                            if ((int)this.DataRows[0][recno_]["C46"]
                                + (int)this.DataRows[0][recno_]["C47"]
                                + (int)this.DataRows[0][recno_]["C48"] == 0)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        // C53 to C56, C57 to C60, C65 to C68 and C69 to C72 repeat the pattern,
                        // each keyed on its last three columns.
                        case "KZDIRZ_D_1_C53":
                        case "KZDIRZ_D_1_C54":
                        case "KZDIRZ_D_1_C55":
                        case "KZDIRZ_D_1_C56": 
                            if ((int)this.DataRows[0][recno_]["C54"]
                                + (int)this.DataRows[0][recno_]["C55"]
                                + (int)this.DataRows[0][recno_]["C56"] == 0)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        case "KZDIRZ_D_1_C57":
                        case "KZDIRZ_D_1_C58":
                        case "KZDIRZ_D_1_C59":
                        case "KZDIRZ_D_1_C60": 
                            if ((int)this.DataRows[0][recno_]["C58"]
                                + (int)this.DataRows[0][recno_]["C59"]
                                + (int)this.DataRows[0][recno_]["C60"] == 0)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        case "KZDIRZ_D_1_C65":
                        case "KZDIRZ_D_1_C66":
                        case "KZDIRZ_D_1_C67":
                        case "KZDIRZ_D_1_C68": 
                            if ((int)this.DataRows[0][recno_]["C66"]
                                + (int)this.DataRows[0][recno_]["C67"]
                                + (int)this.DataRows[0][recno_]["C68"] == 0)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        case "KZDIRZ_D_1_C69":
                        case "KZDIRZ_D_1_C70":
                        case "KZDIRZ_D_1_C71":
                        case "KZDIRZ_D_1_C72": 
                            if ((int)this.DataRows[0][recno_]["C70"]
                                + (int)this.DataRows[0][recno_]["C71"]
                                + (int)this.DataRows[0][recno_]["C72"] == 0)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        // C40, C52 and C64 stand alone: each is hidden when its own value is 0.
                        case "KZDIRZ_D_1_C40":
                            if ((int)this.DataRows[0][recno_]["C40"] == 0)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        case "KZDIRZ_D_1_C52":
                            if ((int)this.DataRows[0][recno_]["C52"] == 0)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        case "KZDIRZ_D_1_C64":
                            if ((int)this.DataRows[0][recno_]["C64"] == 0)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        // C38, C50 and C62 are text: each is hidden only when it equals
                        // String.Empty. Whitespace still prints, and a DBNull cell makes the cast
                        // throw.
                        case "KZDIRZ_D_1_C38":
                            if ((String)this.DataRows[0][recno_]["C38"] == String.Empty)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        case "KZDIRZ_D_1_C50":
                            if ((String)this.DataRows[0][recno_]["C50"] == String.Empty)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        case "KZDIRZ_D_1_C62":
                            if ((String)this.DataRows[0][recno_]["C62"] == String.Empty)
                            {
                                ((OutRecClass)outrec_).IsPrint = false;
                            }
                            break;
                        // All other fields keep the IsPrint they came with.
                        default:
                            break;
                    }
                }
            }

        }
    }
}
