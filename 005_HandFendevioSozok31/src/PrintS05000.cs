/*
 * Prints form S05000 using the base class's data setup. The drawing object's Zero callback gives
 * true for two _2_4 fields only when the matching _2_2 entry holds a nonzero value.
 */
using Hand.Fendevio.Lambda;
using DB=Hand.Fendevio.Sozok31.DB;
using Hand.Fendevio.Sozok31.Print;
using static Hand.Fendevio.Lambda.Print.DrawClass;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 帳票S05000を印刷するクラスです。	
	/// </summary>
	internal class PrintS05000 : Hand.Fendevio.Sozok31.Print.SozokuPrintClass
	{
		public PrintS05000(string id_, DataManager dm_) : base(id_, dm_)
		{
			// No SetSelectedItems override exists here, so the base class's data setup applies to
			// this drawing object.
			drawClasses.Add(new DrawS05000(id_, "SozokPrn31.dll", dm_));
		}
        // 土地のみ、家屋のみだったらfalseに。固定資産税の分の課税期日も表示させない
		private class DrawS05000 : Hand.Fendevio.Sozok31.Print.SozokuDrawClass
		{
            public DrawS05000(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
			{
				onJyokenZero += new JyokenZero(Zero);
			}
			
			protected bool Zero(
				FieldNameClass fieldname_,
				DataManager dm_,
				int recno_
				)
			{
                switch (fieldname_.ToString())
                {
                    case "S05000_T_1_2_4":
                        // Field S05000_T_1_2_4 gets true only when S05000_T_1_2_2 is nonzero;
                        // T_2_2_4 is handled the same way with T_2_2_2.
                        if (dm_["S05000_T_1_2_2"].C != 0)
                        {
                            return true;
                        }
                        break;
                    case "S05000_T_2_2_4":
                        if (dm_["S05000_T_2_2_2"].C != 0)
                        {
                            return true;
                        }
                        break;
                    default:
                        break;
                }
				// Every other field gets false.
				return false;
			}
		}
	}
}
