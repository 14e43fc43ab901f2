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

		/// <summary>被相続人の持分を入力する財産のキー（財産リストの C1）</summary>
		public int IsC1 { get; set; }
	}
}
