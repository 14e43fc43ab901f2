/*
 * Prints TEA0651 only for the requested entries whose value appears among the C2 values of KZYUZO1
 * rows with C91 equal to 1. The constructor collects those C2 values. SetSelectedItems filters the
 * column and value pairs against them and hands the survivors to the base selection, sorted by C1.
 * DrawTEA065 appends C25 to the text of the C24 field.
 */
using System.Collections.Generic;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// TEA0651
    /// </summary>
    class PrintTEA065 : SozokuPrintClass
    {
        private List<int> KZYUZO1_OK_C2_List = new List<int>();

        public PrintTEA065(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            // Read once at construction, so later changes to KZYUZO1 are not seen by this
            // instance.
            foreach (DB.KZYUZO1Row row in DataManager.T.Tables["KZYUZO1"].Select("C91=1"))
            {
                KZYUZO1_OK_C2_List.Add(row.C2);
            }

            //DB名セット
            this.DBID = "TEA0651";
        }

        /// <summary>
        /// デフォルトのソート列名はＣ１
        /// </summary>
        /// <param name="columnNameList_"></param>
        /// <param name="valueList_"></param>
        public override void SetSelectedItems(List<string> columnNameList_, List<int> valueList_)
        {
            List<string> OK_C2_ColName = new List<string>();
            List<int> OK_C2_Value = new List<int>();

            for (int i = 0; i < columnNameList_.Count; i++)
            {
                // Pairs are kept or dropped together, in order: values [3, 7] with only 7 in the
                // list pass just the second pair.
                if (KZYUZO1_OK_C2_List.IndexOf(valueList_[i]) > -1)
                {
                    OK_C2_ColName.Add(columnNameList_[i]);
                    OK_C2_Value.Add(valueList_[i]);
                }
            }

            //固定処理を設定する
            drawClasses.Add(new DrawTEA065("TEA065", SozokPrn31dll, DataManager));

            // The draw class is added before this check, so it exists even when no pair survives
            // and the base selection is skipped.
            if (OK_C2_ColName.Count > 0) base.SetSelectedItems(OK_C2_ColName, OK_C2_Value, "C1");
        }

        /// <summary>
        /// TEA0651用
        /// </summary>
        class DrawTEA065 : SozokuDrawClass
        {
            public DrawTEA065(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
            {
                this.onJudgeJyoken += JyokenPrint;
                this.onDataRowNo += this.GetDataRowNo;
            }

            /// <summary>
            /// ::贈与金額明細は欄下に備考欄の 「～～贈与税の」を表示するため
            /// </summary>
            /// <param name="outrec_"></param>
            /// <param name="dm_"></param>
            /// <param name="recno_"></param>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                switch (outrec_.FieldName.ToString())
                {
                    case "TEA065_D_1_C24":
                        // Appends C25 of the same row to the text already formatted for C24.
                        outrec_.Text[0] += ((DB.TEA0651Row)this.DataRows[0][recno_]).C25;
                        break;
                }
            }
        }
    }
}
