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

		private int camelC1;

		/// <summary>
		/// 被相続人の持分を入力する財産のキー（財産リストの C1）。入れると、その財産の持分（分子 C171・分母 C172）、
		/// 価額（C118）、持分に応じた価額（C173 と上書きの属性）を画面の項目 SZAIRI_T_1_1_5・6・9・7 に写す
		/// （OK で CalculateDefaultToTable.HISOZOK_POST が SZAIRI_T_1_1_1 の財産に書き戻す）
		/// </summary>
		public int IsC1
		{
			get { return camelC1; }
			set
			{
				camelC1 = value;
				System.Data.DataRow[] rows = (D.T as DB).SZAIRI1.Select("C1=" + value.ToString());
				if (value == 0 || rows.Length == 0) return;
				DB.SZAIRI1Row row = rows[0] as DB.SZAIRI1Row;
				D["SZAIRI_T_1_1_1"].SS = value.ToString();
				D["SZAIRI_T_1_1_5"].SS = row.C171;
				D["SZAIRI_T_1_1_6"].SS = row.C172;
				D["SZAIRI_T_1_1_9"].SS = row.C118;
				D["SZAIRI_T_1_1_7"].A = (FieldAttribute)row.A_C173;
				D["SZAIRI_T_1_1_7"].SS = row.C173;
			}
		}
	}
}
