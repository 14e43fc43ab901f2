using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// CRZ160 の画面（CRZ160 の表を表組で入力する）
	/// </summary>
	public class Table_CRZ160 : FormMDIBaseTable
	{
		public Table_CRZ160(DataManager D) : base(D, "CRZ160", "CRZ160")
		{
		}
	}
}
