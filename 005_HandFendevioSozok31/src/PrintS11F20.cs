/*
 * Lays out one print form as two columns of rows and sets per-field printing, in the same pattern
 * as PrintS11F10 but with its own field names. SetSelectedItems makes an empty table with the
 * S11F201 columns. IsSetRow_S11F201 then deals KSOZK11 rows alternately into two columns and
 * returns the page count used as max page. The draw class has only the judge handler: it hides
 * fields by attribute or a zero value and cuts text to length 15.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31.Print;
using System.Data;
using System.Linq;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Sozok31
{
    class PrintS11F20 : SozokuPrintClass
    {
        private System.Data.DataTable camelDataTableS11F201;
        /// <summary>
        /// Slots per page across both columns, with half going to each column. It must stay even so
        /// that the column arrays hold every slot the loop fills.
        /// </summary>
        private const int PAGE_S11F201 = 6;
        
        public PrintS11F20(string id_, Hand.Fendevio.Lambda.DataManager dm_)
            : base(id_, dm_)
        {
            //汎用クラス
            drawClasses.Add(new DrawS11F20(id_, "SozokPrn31.dll", dm_)); //汎用

            this.DBID = "S11F201";
        }
        /// <summary>
        /// 印刷用のデータテーブルを作成する
        /// </summary>
        protected override void MakeDataTable()
        {
            try
            {
                // Copy then clear leaves an empty table with S11F201's columns. If this throws,
                // nothing reports the failure.
                this.camelDataTableS11F201 = ((DB)DataManager.T).S11F201.Copy();
                this.camelDataTableS11F201.Rows.Clear();
            }
            catch
            {
            }
        }

        class DrawS11F20 : SozokuDrawClass
        {
            public DrawS11F20(string id_, string printdll_, Lambda.DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                //条件判定イベント
                onJudgeJyoken += new judgeJyoken(Exec_judgeJyoken);
            }

            private void Exec_judgeJyoken(ref OutRecClass outrec_, Lambda.DataManager dm_, int recno_)
            {
                decimal result = 0;
                try
                {
                    switch (outrec_.FieldName.ToString())
                    {
                        case "S11F20_T_1_1_1":
                        case "S11F20_T_1_1_2":
                        case "S11F20_T_1_1_3":
                            // These three fields print only when their attribute in dm_ is
                            // Visible.
                            outrec_.IsPrint = dm_[outrec_.FieldName.ToString()].A == FieldAttribute.Visible;
                            break;
                        case "S11F20_T_2_1_1":
                            outrec_.Text[0] = SozokuUtility.StringCut(this.DataManager["S11F20_T_2_1_1"].S,
                                15, false, ref outrec_);
                            break;
                        case "S11F20_T_2_1_2":
                            outrec_.Text[0] = SozokuUtility.StringCut(this.DataManager["S11F20_T_2_1_2"].S,
                                15, true, ref outrec_);
                            // Hidden when the cut text parses as zero, such as "0". Unparsable
                            // text stays printed.
                            if (decimal.TryParse(outrec_.Text[0], out result) && result == 0)
                            {
                                outrec_.IsPrint = false;
                            }
                            break;
                        case "S11F20_T_2_1_3":
                            // Cut with the same false flag as T_2_1_1, with no zero check.
                            outrec_.Text[0] = SozokuUtility.StringCut(this.DataManager["S11F20_T_2_1_3"].S,
                                15, false, ref outrec_);
                            break;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 対象データテーブルの印刷対象行を決定する
        /// </summary>
        public override void SetSelectedItems()
        {
            int pagecountF201 = 1;
            try
            {
                // Must run first, because the row builder creates rows from this table.
                MakeDataTable();

                foreach (SozokuDrawClass drawClass in this.drawClasses)
                {
                    drawClass.DataRows = this.IsSetRow_S11F201(
                        ref pagecountF201);
                    // The page count is 1 when values are off, or when the read fails before Page_
                    // is set.
                    drawClass.SetMaxPageNo(pagecountF201);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 表示対象データのみを取り出す
        /// </summary>
        private System.Data.DataRow[][] IsSetRow_S11F201(ref int Page_)
        {
            System.Data.DataRow[][] DataRow = new DataRow[2][];
            System.Data.DataRow[] DataRow_tmp = null;

            int insertpoint = 0;
            int insertpoint2 = 0;
            bool tmp = DataManager.InvokeEvent;
            bool setvalue = false;
            try
            {
                DataManager.InvokeEvent = false;
                // KSOZK11 rows with C37 = 0 and C1 non-zero, in C1 order.
                DataRow_tmp = ((DB)DataManager.T).KSOZK11.Select(
                    "C37=0 AND C1<>0", "C1");
                setvalue = this.DataManager["S11F20_T_3_1_1"].I == 1 ? true : false;
                Page_ = PrintSozokuCommonCls.PageHantei(PAGE_S11F201, (DataRow_tmp.Length));
                if (setvalue)
                {
                    DataRow[0] = new DataRow[Page_ * (PAGE_S11F201 / 2)];
                    DataRow[1] = new DataRow[Page_ * (PAGE_S11F201 / 2)];
                }
                else
                {
                    DataRow[0] = new DataRow[PAGE_S11F201 / 2];
                    DataRow[1] = new DataRow[PAGE_S11F201 / 2];
                    // Forces a single page with three empty slots per column.
                    Page_ = 1;
                }
                // Even i fills DataRow[0] and odd i fills DataRow[1]. For example, three source
                // rows on one page put rows 0 and 2 on the left and row 1 on the right, with the
                // remaining slots blank.
                for (int i = 0; i < Page_ * PAGE_S11F201; i++)
                {
                    if (i != 0)
                    {
                        if (i % 2 == 0)
                        {
                            DataRow[0][insertpoint] = this.camelDataTableS11F201.NewRow();
                            // C10 takes the source row's C11, or an empty string when values are
                            // off or i is past the source rows.
                            DataRow[0][insertpoint]["C10"] = setvalue == false ?
                                string.Empty :
                                DataRow_tmp.Length > i ?
                                    DataRow_tmp[i]["C11"] : string.Empty;
                            insertpoint++;
                        }
                        else
                        {
                            DataRow[1][insertpoint2] = this.camelDataTableS11F201.NewRow();
                            DataRow[1][insertpoint2]["C10"] = setvalue == false ?
                                string.Empty :
                                DataRow_tmp.Length > i ?
                                    DataRow_tmp[i]["C11"] : string.Empty;
                            insertpoint2++;
                        }
                    }
                    else
                    {
                        DataRow[0][insertpoint] = this.camelDataTableS11F201.NewRow();
                        DataRow[0][insertpoint]["C10"] = setvalue == false ?
                            string.Empty :
                            DataRow_tmp.Length > i ?
                                DataRow_tmp[i]["C11"] : string.Empty;
                        insertpoint++;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                DataManager.InvokeEvent = tmp;
            }
            // Slots not reached before an exception stay null.
            return DataRow;
        }
    }
}
