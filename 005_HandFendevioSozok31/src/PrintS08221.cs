/*
 * Sets up S08221 printing by setting DBID to "S082211" and SortCol to "C20" on the base class and
 * adding one draw class, with no data building of its own.
 */
using System.Data;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 推定相続人情報印刷
    /// </summary>
    class PrintS08221 : Print.SozokuPrintClass
    {
        public PrintS08221(string id_,Lambda.DataManager dm_)
            : base(id_,dm_)
        {
            // Class設定(printer, DataRow, id)
            base.drawClasses.Add(new DrawS08221(id_, "SozokPrn31.dll", dm_));
            // 各ページ単位の印刷回数を
            this.DBID = "S082211";
            this.SortCol = "C20";
        }

        // 印刷時の設定処理
        private class DrawS08221 : Hand.Fendevio.Sozok31.Print.SozokuDrawClass
        {
            public DrawS08221(string id_, string printdll_, Lambda.DataManager dm_)
                : base(id_,printdll_, dm_)
            {
                // The inherited GetDataRowNo is hooked into onDataRowNo; nothing else is
                // customised.
                this.onDataRowNo += new Lambda.Print.DrawClass.DataRowNo(GetDataRowNo);
            }
        }
    }
}
