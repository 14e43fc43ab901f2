/*
 * Splits two sorted row sets into the pages of a print job by adding draw objects to the inherited
 * drawClasses list in print order. A title page comes first, and IsTitleLeft picks its form. The
 * ISANBU1 rows follow: the first list page holds up to 60 rows, 20 in the upper block and 40 in
 * the lower, and each later page holds up to 80 in two blocks of 40. The ISANBU2 rows then fill
 * pages of up to 80, again split 40 and 40, with one DataRows slot per block.
 */
using System;
using System.Collections.Generic;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31.Print;


namespace Hand.Fendevio.Sozok31
{
    class PrintISANBU : SozokuPrintClass
    {
        /// <summary>
        /// Only SetSelectedItems reads this, so it must be set before that call to pick the left or
        /// right title form.
        /// </summary>
        public bool IsTitleLeft { get; set; }

        public PrintISANBU(string id_, DataManager dm_)
            : base(id_, dm_)
        {
        }
        /// <summary>
        /// The column and value lists are ignored, because the layout depends only on the table
        /// contents.
        /// </summary>
        public override void SetSelectedItems(List<string> columnNameList_, List<int> valueList_)
        {
            SetSelectedItems();
        }

        public override void SetSelectedItems()
        {
            // タイトル
            if (IsTitleLeft)
            {
                this.drawClasses.Add(new SozokuDrawClass("ISANCL", "SozokPrn31.dll", this.DataManager));
                // The print's own ID is switched to the chosen title form ID.
                this.ID = "ISANCL";
            }
            else
            {
                this.drawClasses.Add(new SozokuDrawClass("ISANCR", "SozokPrn31.dll", this.DataManager));
                this.ID = "ISANCR";
            }

            // 一覧の１ページ目
            DB.ISANBU1Row[] rows1 = (DB.ISANBU1Row[])(this.DataManager.T as DB).ISANBU1.Select("", "VIEWIDX");
            // Rows come sorted by VIEWIDX, so the pages follow that order.
            int len = rows1.Length;

            SozokuDrawClass dc_tmp = new SozokuDrawClass("ISANBU", "SozokPrn31.dll", this.DataManager);
            dc_tmp.DataRows = new System.Data.DataRow[2][];
            dc_tmp.DataRows[0] = new System.Data.DataRow[Math.Min(len, 20)];
            // With fewer than 20 rows, len - 20 is negative and Max clamps the lower block to zero
            // length. The cap of 40 holds because rows past 60 go to the later pages.
            dc_tmp.DataRows[1] = new System.Data.DataRow[Math.Max(Math.Min(len - 20, 40), 0)];
            if (len <= 20)
            {
                // With 20 or fewer rows, the sorted array itself becomes the upper block, even
                // when it is empty.
                dc_tmp.DataRows[0] = rows1;
            }
            else if (len > 20)
            {
                Array.Copy(rows1, dc_tmp.DataRows[0], 20);
            }
            if (len > 20) Array.Copy(rows1, 20, dc_tmp.DataRows[1], 0, Math.Max(Math.Min(len - 20, 40), 0)); // 20件以下は2段目なし
            dc_tmp.MaxPageNo = 1;
            this.drawClasses.Add(dc_tmp);

            // 一覧の２ページ目以降
            for (int i = 0; i < Math.Ceiling((len - 60) / 80.0); i++)
            {
                int record_cnt1 = 0;//1ページ目の件数
                int record_cnt2 = 0;//2ページ目の件数
                int start_cnt2 = 0;//開始件数
                // Later pages start after the first page's 60 rows and take 80 rows each. With 150
                // rows the loop runs ceil(90/80) = 2 times: the first page takes rows 60–99 and
                // 100–139, and the second takes the last 10 with an empty lower block. With 60 or
                // fewer rows the count is not positive, so no page is added.
                int data_cnt = (60 + (i * 80));//開始件数

                record_cnt1 = Math.Min(len - data_cnt, 40);
                // The lower block is filled only when the upper block is full at 40, and otherwise
                // it stays a zero-length array.
                if (record_cnt1 == 40)
                {
                    record_cnt2 = Math.Min(len - data_cnt - 40, 40);
                    if (record_cnt2 > 0)
                    {
                        start_cnt2 = data_cnt + 40;
                    }
                }

                SozokuDrawClass dc_tmp2 = new SozokuDrawClass("ISANBU_2", "SozokPrn31.dll", this.DataManager);

                dc_tmp2.DataRows = new System.Data.DataRow[2][];

                dc_tmp2.DataRows[0] = new System.Data.DataRow[record_cnt1];
                Array.Copy(rows1, data_cnt, dc_tmp2.DataRows[0], 0, record_cnt1);

                dc_tmp2.DataRows[1] = new System.Data.DataRow[record_cnt2];
                if (record_cnt2 > 0)
                {
                    Array.Copy(rows1, start_cnt2, dc_tmp2.DataRows[1], 0, record_cnt2);
                }

                dc_tmp2.MaxPageNo = 1;
                this.drawClasses.Add(dc_tmp2);

            }

            // 一覧の手数料一覧
            DB.ISANBU2Row[] rows2 = (DB.ISANBU2Row[])(this.DataManager.T as DB).ISANBU2.Select("", "VIEWIDX");
            len = rows2.Length;

            for (int i = 0; i < Math.Ceiling(len / 80.0); i++)
            {
                int record_cnt1 = 0;//1ページ目の件数
                int record_cnt2 = 0;//2ページ目の件数
                int start_cnt2 = 0;//開始件数
                // Unlike the ISANBU1 pages, there is no shorter first page, so each page starts at
                // a multiple of 80. An empty table adds no page.
                int data_cnt = (i * 80);//開始件数

                record_cnt1 = Math.Min(len - data_cnt, 40);
                if (record_cnt1 == 40)
                {
                    record_cnt2 = Math.Min(len - data_cnt - 40, 40);
                    if (record_cnt2 > 0)
                    {
                        start_cnt2 = data_cnt + 40;
                    }
                }

                SozokuDrawClass dc_tmp2 = new SozokuDrawClass("ISANBU_3", "SozokPrn31.dll", this.DataManager);

                dc_tmp2.DataRows = new System.Data.DataRow[2][];

                dc_tmp2.DataRows[0] = new System.Data.DataRow[record_cnt1];
                Array.Copy(rows2, data_cnt, dc_tmp2.DataRows[0], 0, record_cnt1);

                dc_tmp2.DataRows[1] = new System.Data.DataRow[record_cnt2];
                if (record_cnt2 > 0)
                {
                    Array.Copy(rows2, start_cnt2, dc_tmp2.DataRows[1], 0, record_cnt2);
                }

                dc_tmp2.MaxPageNo = 1;
                this.drawClasses.Add(dc_tmp2);
            }

        }

        private class DrawISANBU : SozokuDrawClass
        {
            /// <summary>
            /// The constructor only passes its arguments to the base constructor and adds no
            /// behavior of its own.
            /// </summary>
            public DrawISANBU(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                ;
            }
        }
    }
}
