using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Sozok31;
using Xunit;
using static Sozok31.Tests.FormsTests;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class CompanyListTests
	{
		// 認定承継会社の一覧（第８の２表の一覧）：First の下へで一覧はその場で Two・First、カーソルは First の上。削除は確認（SOZOKI001）を出し、
		// キャンセルでは会社が残る。一覧を閉じた後の計算で付表１の行も Two・First。次に First の上へで一覧も付表１の行も First・Two に戻る
		[Fact]
		public void UpAndDownMoveTheCompanyAtOnceAndDeleteAsksFirst()
		{
			using (var main = MainWindow.Start())
			{
				var db = (DB)GoalCase(main).T;
				var heir = (DB.KSOZK11Row)db.KSOZK11.Select("C11='相続　一郎'")[0];
				heir.C40 = 0;
				foreach (var n in new[] { 1, 2 })
				{
					var c = db.S082A01.NewS082A01Row(); c.VIEWIDX = n; c.C20 = n; c.C21 = n; c.C11 = heir.C2; c.C22 = n == 1 ? "First" : "Two"; c.C57 = "付表１"; db.S082A01.AddS082A01Row(c);
				}
				MainWindow.Open(main, "S08200_SHINK", "第8の2表");
				var seen = new List<string>();
				string asked = null;
				foreach (var move in new[] { "下へ(&W)", "上へ(&U)" })
				{
					MainWindow.OnNextModal(select =>
					{
						var grid = Find<DataGridView>(select);
						System.Func<string> names = () => string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
						grid.CurrentCell = grid.Rows[seen.Count == 0 ? 0 : 1].Cells[0];
						FindButton(select, move).PerformClick();
						seen.Add(names() + "/" + grid.CurrentRow.Index);
						var question = new Timer { Interval = 200 };
						question.Tick += (s, e) =>
						{
							var m = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && x != select);
							if (m == null) return;
							question.Stop();
							asked = m.Controls.OfType<Label>().First().Text;
							m.Close();
						};
						question.Start();
						FindButton(select, "削除(&D)").PerformClick();
						question.Dispose();
						seen.Add(names());
						select.Close();
					});
					MainWindow.Click(main, "Tテキスト出力");
					seen.Add(string.Join(",", db.S082F11.Select(string.Empty, "VIEWIDX").Select(r => r["C22"])));
				}
				Assert.Equal(new[] { "Two,First/1", "Two,First", "Two,First", "First,Two/0", "First,Two", "First,Two" }, seen);
				Assert.Equal("データを削除します。実行してよろしいですか？", asked);
			}
		}
	}
}
