/*
 * Runs the e-filing error check from the menu and reads its outcome from the message that follows
 * and from the error pane's grids. Check nests two OnNextModal handlers: the first presses start
 * in the check dialog, the second, queued before that press, reads and closes the message box
 * shown over it, so the menu click returns only after both have closed. NewCase leaves the tax
 * office empty and one field out of range, which yields two known errors. Tests then fix both and
 * check again, or double-click an error to jump to its field.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	/// <summary>電子申告メニューのエラーチェック（相続税）：結果はエラーチェック結果の枠に出て、エラーから帳票の項目へ移る</summary>
	[Collection("WinForms")]
	public class ErrorCheckTests
	{
		/// <summary>ユーザーと同じに、メニューでチェックを選び「チェック開始」を押す。チェックの後に出るメッセージの文を返す</summary>
		static string Check(FormMain main)
		{
			// Stays null if no message box appears.
			string message = null;
			MainWindow.OnNextModal(dialog =>
			{
				// メッセージはチェックの画面の上に出る
				MainWindow.OnNextModal(_ =>
				{
					// The message box is the last visible modal form, the check dialog lying under
					// it.
					var box = Application.OpenForms.Cast<Form>().Last(f => f.Modal && f.Visible);
					message = box.Controls.OfType<Label>().First().Text;
					box.Close();
				});
				dialog.Controls.OfType<Button>().Single(b => b.Text == "チェック開始").PerformClick();
			});
			MainWindow.Click(main, "DCHECK_DENSHI");
			return message;
		}

		static DataGridView[] Grids(FormMain main)
		{
			// One grid per tab page, inside the page's first control; Single throws if a page has
			// none or several.
			return main.ucSchemaError1.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>()
				.Select(p => p.Controls[0].Controls.OfType<DataGridView>().Single()).ToArray();
		}

		/// <summary>枠の一覧（帳票名、項目名、エラー内容）</summary>
		static string[] Errors(FormMain main)
		{
			// Columns 2 to 4 hold the form, item and error text, joined with spaces across all
			// tabs in tab order.
			return Grids(main).SelectMany(g => g.Rows.Cast<DataGridViewRow>()).Select(r => r.Cells[2].Value + " " + r.Cells[3].Value + " " + r.Cells[4].Value).ToArray();
		}

		static FormMain NewCase()
		{
			var main = MainWindow.Start();
			// チェックの設定は起動の後で読む
			for (int i = 0; i < 50 && main.ucSchemaError1.IkkatsuCheck == null; i++) Application.DoEvents();
			MainWindow.Click(main, "新規作成");
			var dm = MainWindow.Data(main);
			dm["X_SOZOKUDAYyy"].SS = "5";
			dm["X_SOZOKUDAYmm"].SS = "4";
			dm["X_SOZOKUDAYdd"].SS = "1";
			// 9 lies outside the allowed 0 to 6 digits, giving the range error; the first test
			// sets it to 2 to clear it.
			dm["KKIHON_T_1_1_2"].SS = "9";
			return main;
		}

		[Fact]
		public void TheCheckShowsAMissingAndAnOutOfRangeFieldInThePaneAndACleanCaseHasNone()
		{
			using (var main = NewCase())
			{
				Assert.Contains("エラーが発見されました", Check(main));
				Assert.Equal(new[] { "基本情報 提出先の税務署 この項目は必ず入力してください。", "基本情報 按分割合の小数点以下の桁数 0～6の範囲で入力してください。" }, Errors(main));
				Assert.True(main.ucSchemaError1.Parent.Visible);

				var dm = MainWindow.Data(main);
				dm["X_ZEIMUSHOzeimushoNM"].SS = "麹町";
				dm["KKIHON_T_1_1_2"].SS = "2";
				Assert.Equal("エラーはありませんでした。", Check(main));
				Assert.Empty(Errors(main));
				Assert.False(main.ucSchemaError1.Parent.Visible);
			}
		}

		[Fact]
		public void DoubleClickingAnErrorOpensItsFormAtItsField()
		{
			using (var main = NewCase())
			{
				Check(main);
				// 基本情報の画面を閉じておく：エラーを選ぶと開く
				foreach (Form child in main.MdiChildren) child.Close();
				// With the children closed, the double-click can be seen to open the form again.
				Application.DoEvents();

				var grid = Grids(main).Single(g => g.Rows.Count > 0);
				// OnCellDoubleClick is protected, so it is called by reflection; row 1 is the
				// range error, second in the order the first test asserts.
				typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(4, 1) });
				Application.DoEvents();
				var form = Assert.IsType<Table_HKIHON>(main.ActiveMdiChild);
				Assert.Equal("KKIHON_T_1_1_2", ((IInputCompo)form.Row.Editor).GetFldNo());
			}
		}
	}
}
