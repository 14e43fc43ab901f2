/*
 * Checks asset-list editing through the main window. AssetsInMain opens the asset list on a chosen
 * tab and inserts named rows. Press feeds raw left-button messages to the Rows control, so a click
 * goes through the control's own message handling. The tests check four things: a click lands on
 * the intended asset after a kind choice reorders rows; a move is saved and reloaded in its new
 * place; the cell after a delete shows the right asset; and the insert tool is available after
 * switching window tabs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class AssetListTests
	{
		// 新しいデータの財産リストのタブ tab_ に、行の挿入で名称 names_ の財産を入れる（画面の順は names_ の逆）
		static Table_SZAIRI AssetsInMain(FormMain main_, int tab_, params string[] names_)
		{
			MainWindow.Open(main_, "SZAIRI_SHINK", "財産リスト");
			var list = (Table_SZAIRI)main_.ActiveMdiChild;
			list.ultraTabControl1.SelectedTab = list.ultraTabControl1.Tabs[tab_];
			foreach (var name in names_)
			{
				// Each insert places the new row above the cursor row. Names "土地C", "土地B", "土地A"
				// therefore end up on screen as 土地A, 土地B, 土地C.
				MainWindow.Click(main_, "行の挿入");
				FormsTests.TypeCell(list, "SZAIRI_D_1_C111", name);
			}
			return list;
		}

		// 明細の点 p_ を左ボタンで押して離す（Mono の窓のメッセージで：押すと明細が選ばれ、入力中のセルを離れる）
		static void Press(Rows rows_, System.Drawing.Point p_)
		{
			// WndProc is protected on Control, so it is fetched by reflection and invoked directly
			// to deliver each message to the control.
			MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
			// 0x0201 and 0x0202 are the Windows left-button down and up messages. Down carries 1
			// in wParam to mark the left button as held, up carries 0. lParam packs Y into the
			// high 16 bits and X into the low 16, so point (10,20) becomes 20 << 16 | 10 =
			// 1,310,730.
			foreach (int msg in new[] { 0x0201, 0x0202 })
				wndProc.Invoke(rows_, new object[] { Message.Create(rows_.Handle, msg, (IntPtr)(msg == 0x0201 ? 1 : 0), (IntPtr)((p_.Y << 16) | p_.X)) });
			// DoEvents lets any work posted by the two messages run before the caller inspects the
			// rows.
			Application.DoEvents();
		}

		// 1行目（土地A）の細目に山林を選んで（計算が最後へ並べ替える）、すぐ1行目の名称を押して打つと、押した土地A の名称になる
		[Fact]
		public void AClickAfterAPickedKindLandsOnTheAssetThatWasClicked()
		{
			// 細目の選択肢はプログラムの ListData.xml（その写し）から
			string lists = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			File.Copy(Path.Combine(Path.GetDirectoryName(typeof(FormMain).Assembly.Location), "ListData.xml"), lists);
			// ListManager.FileName is static and shared with other tests, so the old value is kept
			// and restored in finally; the copy can then be used without touching the program's
			// own list file.
			string listFile = ListManager.FileName;
			ListManager.FileName = lists;
			try
			{
				using (var main = MainWindow.Start())
				{
					MainWindow.Click(main, "新規作成");
					var list = AssetsInMain(main, 0, "土地B", "土地A");
					var rows = (Rows)list.Row;
					// Because of the reverse insertion order, row 0 is 土地A, so the cursor goes to
					// that asset's kind column.
					rows.MoveFieldNo("SZAIRI_D_1_C101", 0);
					var kind = (ComboBox)rows.Editor;
					// The choice is found by its leading character rather than a fixed index, so
					// the test follows whatever order the list file gives.
					kind.SelectedIndex = kind.Items.Cast<string>().ToList().FindIndex(s => s.StartsWith("山"));
					Cell name = rows.GetCell("SZAIRI_D_1_C111");
					ControlsManager cm = ControlsManager.GetInstance();
					// Cell locations are in unscaled units. Scaling by the adjustment factors
					// gives pixels, and the offsets of 1 and 0.5 before scaling put the point
					// inside the name cell rather than on its edge.
					Press(rows, new System.Drawing.Point((int)((name.Location.X + 1) * cm.AdjustmentWidth), (int)((name.Location.Y + 0.5) * cm.AdjustmentHeight)));
					((Control)rows.Editor).Text = "山林A";
					// Leaving the cell commits the text. 土地B now comes first and the renamed row
					// last, showing the text went to the clicked 土地A and not to whatever row moved
					// into its place.
					rows.ExecuteLeaveCell();
					Assert.Equal("土地B,山林A", string.Join(",", rows.DataRows.Select(r => r["C111"])));
				}
			}
			finally
			{
				ListManager.FileName = listFile;
				File.Delete(lists);
			}
		}

		// 上へ/下へ移動は保存する変更：移すと保存が押せ、保存したデータを開き直しても移した順
		[Fact]
		public void AMovedAssetCanBeSavedAndKeepsItsPlace()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				using (var main = MainWindow.Start())
				{
					MainWindow.Click(main, "新規作成");
					var list = AssetsInMain(main, 4, "預金B", "預金A");
					MainWindow.OnNextModal(f => ProgramTests.SaveFileDialogAnswer(f, file));
					MainWindow.Click(main, "保存");
					// The first save disables the tool, so its enabled state afterwards can only
					// come from the move.
					Assert.False(main.Toolbars.Tools["保存"].SharedProps.Enabled);
					((Rows)list.Row).MoveFieldNo("SZAIRI_D_1_C111", 0);
					// The cursor is on the first row (預金A); moving it down gives the order 預金B,
					// 預金A that the reloaded file must keep.
					MainWindow.Click(main, "下へ移動");
					Assert.True(main.Toolbars.Tools["保存"].SharedProps.Enabled);
					MainWindow.Click(main, "保存");
					MainWindow.Click(main, "データを閉じる");
					MainWindow.OnNextModal(f => { ((FormOpen)f).IsFilePath = file; f.DialogResult = DialogResult.OK; });
					MainWindow.Click(main, "開く");
					var db = (DB)MainWindow.Data(main).T;
					// The filter on C2 and the sort on C3 read the reloaded rows of this tab in
					// their stored order.
					Assert.Equal("預金B,預金A", string.Join(",", db.SZAIRI1.Select("C2=5", "C3").Select(r => r["C111"])));
				}
			}
			finally
			{
				File.Delete(file);
			}
		}

		// 行の削除の後、セルはカーソルの位置に来た財産の値
		[Fact]
		public void AfterADeleteTheCellShowsTheAssetUnderTheCursor()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				var list = AssetsInMain(main, 0, "土地C", "土地B", "土地A");
				var rows = (Rows)list.Row;
				// Row 1 is 土地B. After it is deleted, 土地C moves up into position 1 under the
				// cursor, so the editor shows 土地C.
				rows.MoveFieldNo("SZAIRI_D_1_C111", 1);
				MainWindow.Click(main, "行の削除");
				Assert.Equal("土地A,土地C", string.Join(",", rows.DataRows.Select(r => r["C111"])));
				Assert.Equal("土地C", ((Control)rows.Editor).Text);
			}
		}

		// 基本情報のセルに入った後、画面のタブで財産のない財産リストに移っても行の挿入ができる
		[Fact]
		public void TheWindowsTabToAnEmptyAssetListOffersInsert()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				var basic = (FormMDIBase)main.ActiveMdiChild;
				MainWindow.Open(main, "SZAIRI_SHINK", "財産リスト");
				var tabs = main.Controls.OfType<TabControl>().First();
				// Index 0 of the window-level tab strip is the basic-information child (asserted
				// next), and index 1 is the asset list opened above. DoEvents lets the tab change
				// activate the child before the checks.
				tabs.SelectedIndex = 0;
				Application.DoEvents();
				Assert.Same(basic, main.ActiveMdiChild);
				basic.Row.MoveFieldNo("X_ZEIMUSHOzeimushoNM");
				// With the cursor in a basic-information cell, insert starts disabled, which gives
				// the later enabled check its meaning.
				Assert.False(main.Toolbars.Tools["行の挿入"].SharedProps.Enabled);
				tabs.SelectedIndex = 1;
				Application.DoEvents();
				Assert.IsType<Table_SZAIRI>(main.ActiveMdiChild);
				Assert.True(main.Toolbars.Tools["行の挿入"].SharedProps.Enabled);
			}
		}
	}
}
