/*
 * Prints a continuation form from the same KZDIRS1 table as PrintKZDIRS, using one draw class that
 * registers only the row-number handler.
 */
using Hand.Fendevio.Sozok31.Print;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using System.Windows.Forms;

namespace Hand.Fendevio.Sozok31
{
    //*****************************************************
    // 種類         別表第11(續)2
    //*****************************************************
    class PrintKZDIS2 : SozokuPrintClass
    {
        public PrintKZDIS2(string id_, DataManager dm_) 
            : base(id_, dm_) 
        {
            drawClasses.Add(new DrawKZDIS2(id_, "SozokPrn31.dll", dm_));

            DBID = "KZDIRS1";
            SortCol = "C1";
        }

        class DrawKZDIS2 : SozokuDrawClass
        {
            public DrawKZDIS2(string id_, string printdll_, DataManager dm_) :
                base(id_, printdll_, dm_)
            {
                // No JyokenPrint is registered, so this class hides no field by its value.
                onDataRowNo += new DrawClass.DataRowNo(GetDataRowNo);   // 追加 （ヘッダー以外）
            }

        }
    }
}
