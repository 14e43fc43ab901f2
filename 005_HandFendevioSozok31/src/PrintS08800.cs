/*
 * Prints S088001 rows in C1 order, four to a page, splitting each page's four rows into two pairs.
 * The first two rows of every page go to DataRows[0] and the other two to DataRows[1]. The draw
 * class checks its zero conditions against the first DataRows[0] row of the current page.
 */
namespace Hand.Fendevio.Sozok31 {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;

    using Hand.Fendevio.Lambda;
    using Hand.Fendevio.Lambda.Print;
    using Hand.Fendevio.Sozok31.Print;

    class PrintS08800 : SozokuPrintClass {
        private const int ROWNUM_PERPAGE = 4;

        class DrawS08800 : SozokuDrawClass {
            /// <summary>
            /// Third field-name elements whose zero condition is checked, filled once in the
            /// constructor.
            /// </summary>
            List<int> _j1 = new List<int>();

            public DrawS08800(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_) {
                    this.JyokenSetting();
                    this.onJyokenZero += new DrawClass.JyokenZero(Exec_JyokenZero);
            }
            private void JyokenSetting() {
                this._j1.AddRange(new int[] { 2101, 2102, 2103, 2104, 2105, 2106, 2107, 2111});
            }
            /// <summary>
            /// ゼロ条件を判定します
            /// </summary>
            private bool Exec_JyokenZero(FieldNameClass fieldname_, DataManager dm_, int recno_) {
                int _index = 0;
                try {
                    // A field whose third element is not a number never counts as zero.
                    if (!int.TryParse(fieldname_.要素３, out _index)) return false;
                    if (this._j1.IndexOf(_index) >= 0) {
                        // DataRows[0] holds 2 rows per page, so page 3 reads index 4. The column
                        // is the field number less 1000, so 2103 reads C1103.
                        if ((decimal)base.DataRows[0][(this.CurPageNo - 1) * (ROWNUM_PERPAGE / 2)]["C" + (_index - 1000).ToString()] != 0)
                            return true;
                    }
                } catch {
                }
                return false;
            }
        }

        public PrintS08800(string id_, DataManager dm_)
            : base(id_, dm_) {
                this.drawClasses.Add(new DrawS08800(id_, "SozokPrn31.dll", dm_));
        }

        public override void SetSelectedItems() {
            DataRow[] _s088001 = null;
            List<DataRow> _gakutoRow = new List<DataRow>();
            List<DataRow> _shun = new List<DataRow>();
            try {
                _s088001 = ((DB)this.DataManager.T).S088001.Select(string.Empty, "C1");

                for (int i = 0; i < _s088001.Length; i++) {
                    // Positions 0 and 1 of each block of 4 go to DataRows[0]. With 6 rows, rows 0,
                    // 1, 4 and 5 land there, and rows 2 and 3 in DataRows[1].
                    if (i % ROWNUM_PERPAGE < 2) {
                        _gakutoRow.Add(_s088001[i]);
                    } else {
                        _shun.Add(_s088001[i]);
                    }
                }
                SozokuDrawClass _draw = (SozokuDrawClass)this.drawClasses[0];
                _draw.DataRows = new DataRow[2][];
                _draw.DataRows[0] = _gakutoRow.ToArray();
                _draw.DataRows[1] = _shun.ToArray();
                
                // The page count is taken over all rows at 4 per page, not per list.
                _draw.SetMaxPageNo(PrintSozokuCommonCls.PageHantei(
                        ROWNUM_PERPAGE,
                        _s088001.Length));
            } catch {
            }
        }
    }
}
