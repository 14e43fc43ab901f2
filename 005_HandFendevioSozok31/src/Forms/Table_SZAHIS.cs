using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// SZAHIS の画面（SZAHIS の表を表組で入力する）
	/// </summary>
	public class Table_SZAHIS : FormMDIBaseTable
	{
		public Table_SZAHIS(DataManager D) : base(D, "SZAHIS", "SZAHIS")
		{
		}
	}
}
