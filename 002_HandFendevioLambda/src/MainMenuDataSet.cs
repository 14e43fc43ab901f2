/*
 * Defines only the schema of the MainMenu table: one row per report with its ID, category, name,
 * sort order, visibility, enabled and deletable flags, group, parent link and level. Rows come
 * from whatever code loads or fills the set.
 */
using System.Data;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 帳票メニューのデータセット。表 MainMenu に帳票ごとの一行（ID・区分・名前・並び順・表示・親）を持ち、
	/// プログラムの MenuData.xml から読む。案件のデータセットにも同じ形の MainMenu を入れて選択を保存する
	/// </summary>
	public class MainMenuDataSet : DataSet {
		public MainMenuDataSet() {
			this.DataSetName = "MainMenuDataSet";
			DataTable t = this.Tables.Add("MainMenu");
			// 列の順は MenuManager.AddMenuData が値を並べる順
			t.Columns.Add("ID", typeof(string));
			t.Columns.Add("KUBUN", typeof(string));
			t.Columns.Add("MEI", typeof(string));
			t.Columns.Add("SORT", typeof(int));
			t.Columns.Add("VISIBLE", typeof(bool));
			t.Columns.Add("ENABLED", typeof(bool));
			t.Columns.Add("CANDEL", typeof(bool));
			t.Columns.Add("GROUP", typeof(string));
			t.Columns.Add("PARENT_ID", typeof(string));
			t.Columns.Add("PARENT_KUBUN", typeof(string));
			t.Columns.Add("LEVEL", typeof(int));
		}
	}
}
