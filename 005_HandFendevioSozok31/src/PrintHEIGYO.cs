/*
 * Prints HEIGYO1 rows through a single draw class, ordered by column C10. The draw class attaches
 * three handlers to its base events. One trims a trailing zero from a two-decimal value, one
 * decides whether two pairs of fields print a zero, and GetDataRowNo comes from the base class.
 * Both local handlers read the row at recno_ from DataRows[0], so recno_ must lie within the
 * selected rows.
 */
using System;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;


namespace Hand.Fendevio.Sozok31
{
    internal class PrintHEIGYO : SozokuPrintClass
    {


        public PrintHEIGYO(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            // This is the only draw class for this print. It reuses the print's own id and data
            // manager.
            drawClasses.Add(new DrawHEIGYO(id_, "SozokPrn31.dll", dm_));


            DBID = "HEIGYO1";

            // ソートを行う
            SortCol = "C10";
        }

        /** HEIGYO **/
        private class DrawHEIGYO
            : SozokuDrawClass
        {

            public DrawHEIGYO(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // Field formatting and zero display are delegated to these handlers. GetDataRowNo
                // is inherited, not defined here.
                onJudgeJyoken += JyokenPrint;
                onJyokenZero += Zero;
                onDataRowNo += GetDataRowNo;
            }
            // 数字整形
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // 小数第2位の末尾の0を除く
                if (outrec_.FieldName == "HEIGYO_D_1_C201")
                {
                    // Only the first text entry of the field is examined and rewritten.
                    var text = outrec_.Text[0];

                    // The value is trimmed only when it has exactly two digits after the dot and
                    // the last one is '0'. For example, "12.50" has dot index 2 and length 5, so 5
                    // - 3 = 2 digits, and it becomes "12.5". Values such as "12.05", "12.500" and
                    // "12" are left unchanged.
                    if (text.IndexOf(".") >= 0 && ((text.Length - (text.IndexOf(".") + 1)) == 2) && text[text.Length - 1] == '0')
                    {
                        outrec_.Text[0] = text.Substring(0, text.Length - 1);
                    }
                }
            }

            /// <summary>
            /// 0表示する場合 してない場合　trueを返す
            /// </summary>
            /// <param name="fieldname_"></param>
            /// <returns></returns>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                DB.HEIGYO1Row dr = null;

                switch (fieldname_.ToString())
                {
                    case "HEIGYO_D_1_C103":
                    case "HEIGYO_D_1_C107":
                        // For C103 and C107, true is returned when C101 or C102 holds text, or
                        // when any of C104 to C106 is non-zero. Otherwise false is returned.
                        dr = (DB.HEIGYO1Row)DataRows[0][recno_];
                        //配分率　配分金額が空文字の場合0表示しない
                        if (dr.C101 != string.Empty || dr.C102 != string.Empty || dr.C104 != decimal.Zero || dr.C105 != decimal.Zero || dr.C106 != decimal.Zero)
                        {
                            return true;
                        }
                        return false;
                    case "HEIGYO_D_1_C113":
                    case "HEIGYO_D_1_C117":
                        // The same test is applied to the second group, using C111 to C116 for
                        // C113 and C117.
                        dr = (DB.HEIGYO1Row)DataRows[0][recno_];
                        //配分率　配分金額が空文字の場合0表示しない
                        if (dr.C111 != string.Empty || dr.C112 != string.Empty || dr.C114 != decimal.Zero || dr.C115 != decimal.Zero || dr.C116 != decimal.Zero)
                        {
                            return true;
                        }
                        return false;
                    default:
                        // Any other field returns false without reading a row.
                        return false;
                }
            }
        }
    }
}
