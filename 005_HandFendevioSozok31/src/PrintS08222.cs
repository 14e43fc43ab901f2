/*
 * Sets up S08222 printing by setting DBID to "S082221" and SortCol to "C20" on the base class and
 * adding one draw class, with no data building of its own.
 */
using System.Data;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 法定相続人情報印刷
    /// </summary>
    class PrintS08222 : Print.SozokuPrintClass
    {
        public PrintS08222(string id_,Lambda.DataManager dm_)
            : base(id_,dm_)
        {
            // Class設定(printer, DataRow)
            base.drawClasses.Add(new DrawS08222(id_,"SozokPrn31.dll",dm_));

            // 各ページ単位の印刷回数を
            this.DBID = "S082221";
            this.SortCol = "C20";
        }

        // 印刷時の設定処理
        private class DrawS08222 : Hand.Fendevio.Sozok31.Print.SozokuDrawClass
        {
            public DrawS08222(string id_,string printdll_, Lambda.DataManager dm_)
                : base(id_,printdll_, dm_)
            {
                // The inherited GetDataRowNo is hooked into onDataRowNo; nothing else is
                // customised.
                this.onDataRowNo += new Lambda.Print.DrawClass.DataRowNo(GetDataRowNo);
            }
        }
    }
}
