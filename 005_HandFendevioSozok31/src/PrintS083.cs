/*
 * Declares two forms whose data loading is left to the base class through DBID and SortCol, with
 * rows sorted by C10. Both draw classes attach the base GetDataRowNo to onDataRowNo. The S083S0
 * form also adds a zero check for a fixed set of field numbers.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;
using System.Collections.Generic;

namespace Hand.Fendevio.Sozok31
{
    class PrintS08300 : SozokuPrintClass
    {
        public PrintS08300(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawS08300(id_, "SozokPrn31.dll", dm_));
            DBID = "S083001";
            SortCol = "C10";
        }

        private class DrawS08300 : SozokuDrawClass
        {
            public DrawS08300(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_) {
                this.onDataRowNo = (DataRowNo)System.Delegate.Combine(this.onDataRowNo, new DataRowNo(GetDataRowNo));
            }
        }
    }



    /// <summary>
    /// Prints from table S083S01 and adds the value-based zero check in its draw class.
    /// </summary>
    class PrintS083S0 : SozokuPrintClass
    {
        public PrintS083S0(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawS083S0(id_, "SozokPrn31.dll", dm_));

            DBID = "S083S01";
            SortCol = "C10";
        }

        private class DrawS083S0 : SozokuDrawClass
        {
            /// <summary>
            /// Field numbers whose zero check looks at a column of the current page's row, filled
            /// once by the constructor.
            /// </summary>
            private List<int> _j1 = new List<int>();

            public DrawS083S0(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_) {
                this.JyokenSetting();
                this.onJyokenZero = (JyokenZero)System.Delegate.Combine(this.onJyokenZero, new JyokenZero(Exec_JyokenZero));
                this.onDataRowNo = (DataRowNo)System.Delegate.Combine(this.onDataRowNo, new DataRowNo(GetDataRowNo));
            }

            void JyokenSetting()
            {
                _j1.AddRange(new int[] { 2101, 2121, 2111, 2131, 2141, 2161
                                       ,2171, 2151, 2152, 2201, 2221, 2211
                                       ,2231, 2241, 2261, 2271, 2301, 2321
                                       ,2311, 2331, 2341, 2342, 2343, 2361, 2371 });
            }

            /// <summary>
            /// Parses the field's 要素３ as a number. If it is in _j1, the handler reads the column
            /// named C plus that number minus 1000, e.g. 2121 reads C1121. It returns true only
            /// when that value is nonzero. A non-numeric part, an unlisted number or any exception
            /// gives false.
            /// </summary>
            private bool Exec_JyokenZero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                int fval = 0;
                try
                {
                    if (!int.TryParse(fieldname_.要素３, out fval))
                    {
                        return false;
                    }

                    if(this._j1.IndexOf(fval) >=0)
                    {
                        if ((decimal)this.DataRows[(int)DB_ID.S083S01][CurPageNo - 1]["C" + (fval - 1000).ToString()] != decimal.Zero)
                        {
                            return true;
                        }
                    }
                }
                catch { }
                return false;
            }
        }
    }
}
