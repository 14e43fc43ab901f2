using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// CRZ310 の画面（CRZ310 の表を表組で入力する）
	/// </summary>
	public class Table_CRZ310 : FormMDIBaseTable
	{
		public Table_CRZ310(DataManager D) : base(D, "CRZ310", "CRZ310")
		{
		}
	}
}
