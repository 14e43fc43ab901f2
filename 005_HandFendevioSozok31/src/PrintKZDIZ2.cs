/*
 * Prints a continuation form from the KZDIRZ1 table used by PrintKZDIRZ, through one draw class
 * that adds only the row-number handler.
 */
using Hand.Fendevio.Sozok31.Print;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using System.Windows.Forms;

namespace Hand.Fendevio.Sozok31
{
    //*****************************************************
    // 種類         別表第12(續)2
    //*****************************************************
    class PrintKZDIZ2 : SozokuPrintClass
    {
        public PrintKZDIZ2(string id_, DataManager dm_) 
            : base(id_, dm_) 
        {
            drawClasses.Add(new DrawKZDIZ2(id_, "SozokPrn31.dll", dm_));

            DBID = "KZDIRZ1";
            SortCol = "C1";
        }

        class DrawKZDIZ2 : SozokuDrawClass
        {
            public DrawKZDIZ2(string id_, string printdll_, DataManager dm_) :
                base(id_, printdll_, dm_)
            {
                // No condition handler is attached, so every field keeps its incoming IsPrint
                // here.
                onDataRowNo += new DrawClass.DataRowNo(GetDataRowNo);   // 追加 （ヘッダー以外）
            }

        }
    }
}
