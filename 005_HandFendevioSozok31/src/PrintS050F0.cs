/*
 * Prints form S050F0 using the base class's data setup, with a Zero callback that ties two fields
 * to the nonzero state of other entries.
 */
using Hand.Fendevio.Lambda;
using DB=Hand.Fendevio.Sozok31.DB;
using Hand.Fendevio.Sozok31.Print;
using static Hand.Fendevio.Lambda.Print.DrawClass;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 帳票S050F0を印刷するクラスです。	
	/// </summary>
	internal class PrintS050F0 : Hand.Fendevio.Sozok31.Print.SozokuPrintClass
	{
		public PrintS050F0(string id_, DataManager dm_) : base(id_, dm_)
		{
			drawClasses.Add(new DrawS050F0(id_, "SozokPrn31.dll", dm_));
		}

		private class DrawS050F0 : Hand.Fendevio.Sozok31.Print.SozokuDrawClass
		{
			public DrawS050F0(string id_, string printdll_, DataManager dm_)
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
					case "S050F0_T_1_3_4":
						// Field 1_3_4 depends on entry 1_3_2, while 1_3_5 depends on entry 1_3_1.
						if (dm_["S050F0_T_1_3_2"].C != 0)
						{
							return true;
						}
						break;
					case "S050F0_T_1_3_5":
                        if (dm_["S050F0_T_1_3_1"].C != 0)
						{
							return true;
						}
						break;
					default:
						break;
				}
				// Any field other than the two listed gets false.
				return false;
			}
		}
	}
}
