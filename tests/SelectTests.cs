using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Sozok31.FormSelectSub;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class SelectTests
	{
		static DB.WUKETB1Row[] W(DB db_) { return db_.WUKETB1.Rows.Cast<DB.WUKETB1Row>().ToArray(); }

		// データ受入：評価明細書の記録が作業表に並び、選んだものだけが財産リストに入る。入れた記録は次から既定で選ばれない
		[Fact]
		public void UkeireWritesChosenSheetIntoAssetList()
		{
			var db = new DB();
			var d = new DataManager { DataSet = db };
			var k = db.HTOTIK1.NewHTOTIK1Row(); k.C1 = 5; k.C2 = 1; k.C3 = 5; k.C4 = "甲株式会社"; db.HTOTIK1.AddHTOTIK1Row(k);
			var y = db.HYOKIN1.NewHYOKIN1Row(); y.VIEWIDX = 1; y.C10 = 1; y.C15 = "乙銀行"; db.HYOKIN1.AddHYOKIN1Row(y);

			bool[] kinds = ConvertUkeire.MakeWorkTable_WUKETB1(d);
			Assert.Equal(new[] { 6, 8 }, Enumerable.Range(0, 11).Where(i => kinds[i]));
			Assert.All(W(db), w => Assert.True(w.C1));
			W(db).Single(w => w.C104 == 9).C1 = false;

			Assert.Equal(1, ConvertUkeire.Ukeire(d));
			var row = db.SZAIRI1.Rows.Cast<DB.SZAIRI1Row>().Single();
			Assert.Equal(new object[] { 4, 7, 5, "甲株式会社" }, new object[] { row.C2, row.C104, row.C103, row.C111 });

			ConvertUkeire.MakeWorkTable_WUKETB1(d);
			Assert.False(W(db).Single(w => w.C104 == 7).C1);
			Assert.True(W(db).Single(w => w.C104 == 9).C1);
		}

		static DataGridView SelectGrid(Control parent_)
		{
			foreach (Control c in parent_.Controls)
			{
				var grid = (c as DataGridView) != null && ((DataGridView)c).Columns.Contains("Check") ? (DataGridView)c : SelectGrid(c);
				if (grid != null) return grid;
			}
			return null;
		}

		// 選択画面：作業表の財産を財産リストの名前で並べ、チェックした財産を選んだ（C2＝1）として返す
		[Fact]
		public void SelectDialogListsTheWorkTableAndReturnsTheChosenAsset()
		{
			var db = new DB();
			var d = new DataManager { DataSet = db };
			foreach (var n in new[] { 1, 2 })
			{
				var z = db.SZAIRI1.NewSZAIRI1Row(); z.C1 = n; z.C101 = n == 1 ? "田" : "畑"; z.C118 = (n * 100).ToString(); db.SZAIRI1.AddSZAIRI1Row(z);
				var w = db.WSELTB1.NewWSELTB1Row(); w.VIEWIDX = n; w.C1 = n; db.WSELTB1.AddWSELTB1Row(w);
			}
			using (var form = new FormS12000Select1(d))
			{
				form.Show();
				var grid = SelectGrid(form);
				Assert.Equal(new[] { "田", "畑" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Name"].Value));
				grid.Rows[1].Cells["Check"].Value = true;
				((Button)form.AcceptButton).PerformClick();
				Assert.Equal(DialogResult.OK, form.DialogResult);
				Assert.True(form.IsChange);
				Assert.Equal(new[] { 0m, 1m }, db.WSELTB1.Rows.Cast<DB.WSELTB1Row>().Select(r => r.C2));
			}
		}
	}
}
