/*
 * Drives the main window through the property list (財産リスト) and checks what the data set holds
 * afterwards. The first test places a land row beside the row that GoalCase builds and then
 * changes the deceased's share through a modal dialog. It checks the land's value, the 第11表 rows
 * and the total tax. The second test cancels both share dialogs on a case marked as saved and
 * checks that nothing turns dirty.
 */
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31;
using Xunit;
using static Sozok31.Tests.FormsTests;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class SharedAssetTests
	{
		// 財産リストの土地に単価（C118）6,000 万円・数量（C120）1 を打つと価額 6,000 万円。被相続人の持分 1/2 で 3,000 万円になり、
		// 第11表（土地を妻、現金 4,000 万円を長男）と相続税の総額（7,000 万円－4,200 万円：1,400 万円×15%－50 万円 の 2 人分）が続く
		[Fact]
		public void TheDeceasedsShareHalvesTheLandOnTheEleventhTable()
		{
			using (var main = MainWindow.Start())
			{
				var d = GoalCase(main, new[] { "4", "現金", "40000000" });
				var db = (DB)d.T;
				var list = (Table_SZAIRI)main.ActiveMdiChild;
				var rows = (Hand.Fendevio.Lambda.Controls.Rows)list.Row;
				rows.MoveFieldNo("SZAIRI_D_1_C153");
				((ComboBox)rows.Editor).SelectedItem = "相続　一郎";
				rows.ExecuteLeaveCell();
				list.ultraTabControl1.SelectedTab = list.ultraTabControl1.Tabs[0];
				MainWindow.Click(main, "行の挿入");
				TypeCell(list, "SZAIRI_D_1_C111", "土地");
				TypeCell(list, "SZAIRI_D_1_C118", "60000000");
				TypeCell(list, "SZAIRI_D_1_C120", "1");
				// The Row is read again from the list after inserting and typing rather than
				// reusing the earlier reference.
				rows = (Hand.Fendevio.Lambda.Controls.Rows)list.Row;
				rows.MoveFieldNo("SZAIRI_D_1_C153");
				((ComboBox)rows.Editor).SelectedItem = "相続　花子";
				rows.ExecuteLeaveCell();
				// DataTable.Select filters on C2=1 to pick the land row, which keeps its own
				// reference so that its later value can be checked.
				var land = (DB.SZAIRI1Row)db.SZAIRI1.Select("C2=1")[0];
				// C124 is derived as C118 × C120: 60,000,000 × 1.
				Assert.Equal(60000000m, land.C124);
				// Registered before the button click so the handler is in place when the dialog
				// opens.
				MainWindow.OnNextModal(f =>
				{
					var share = ((FormMDIBase)f).Row;
					foreach (var cell in new[] { new[] { "SZAIRI_T_1_1_5", "1" }, new[] { "SZAIRI_T_1_1_6", "2" } })
					{
						share.MoveFieldNo(cell[0]);
						((Control)share.Editor).Text = cell[1];
						share.ExecuteLeaveCell();
					}
					FindButton(f, "OK").PerformClick();
				});
				FindButton(list, "被相続人の持分").PerformClick();
				// With 1 and 2 typed into the share dialog, 60,000,000 × 1/2 gives 30,000,000.
				Assert.Equal(30000000m, land.C124);
				// Leaves out rows whose C2 is 0 and orders the rest by C1.
				var eleventh = db.S110001.Cast<DB.S110001Row>().Where(r => r.C2 != 0).OrderBy(r => r.C1).Select(r => r.C10 + "/" + r.C11);
				Assert.Equal(new[] { "相続　花子/30000000", "相続　一郎/40000000" }, eleventh);
				// The figure is 14,000,000 × 15% = 2,100,000, less 500,000, which gives 1,600,000
				// for each of two heirs.
				Assert.Equal(3200000m, d["S02000_T_2_1_1"].C);
				d.Modified = false;
			}
		}

		// 変更の無い（保存した）案件で共有分割財産・被相続人の持分に持分を打ってキャンセル：案件は変更なしのまま（保存はできないまま）
		[Fact]
		public void ASharesDialogCancelledLeavesTheCaseUnchangedForSaving()
		{
			using (var main = MainWindow.Start())
			{
				var list = DividedCase(main);
				var d = MainWindow.Data(main);
				list.ultraTabControl1.SelectedTab = list.ultraTabControl1.Tabs[0];
				// Marks the case as saved so that any later change would show.
				d.Modified = false;
				MainWindow.OnNextModal(f => { Assert.True(Type(Find<DataGridView>(f), 0, "C112", "1")); FindButton(f, "キャンセル").PerformClick(); });
				FindButton(list, "共有").PerformClick();
				// Lets pending window messages run before the flag and the toolbar are read.
				Application.DoEvents();
				// Both must be off: the modified flag and the enabled state of the 保存 button.
				Assert.False(d.Modified || main.Toolbars.Tools["保存"].SharedProps.Enabled);
				MainWindow.OnNextModal(f =>
				{
					var share = ((FormMDIBase)f).Row;
					share.MoveFieldNo("SZAIRI_T_1_1_5");
					((Control)share.Editor).Text = "1";
					share.ExecuteLeaveCell();
					FindButton(f, "キャンセル").PerformClick();
				});
				FindButton(list, "被相続人の持分").PerformClick();
				Application.DoEvents();
				Assert.False(d.Modified || main.Toolbars.Tools["保存"].SharedProps.Enabled);
			}
		}
	}
}
