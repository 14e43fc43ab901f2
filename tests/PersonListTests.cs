/*
 * Checks keyboard movement in the person list of an amended form. The arrow keys change the person
 * shown while focus stays on the list, and Enter moves to the next person's first cell. Keys are
 * delivered to the focused control the way the message loop would deliver them.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31;
using Xunit;
using static Sozok31.Tests.FormsTests;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class PersonListTests : IDisposable
	{
		// 修正の案件の元の案件
		readonly string first = System.IO.Path.GetTempFileName();

		public void Dispose()
		{
			System.IO.File.Delete(first);
		}

		// キーを持つ欄でキーを押す（メッセージループと同じに、WM_KEYDOWN を PreProcessMessage に、残れば WndProc に）
		static void Press(Control parent_, Keys key_)
		{
			Control focused = Focused(parent_);
			Message down = Message.Create(focused.Handle, 0x100, (IntPtr)key_, IntPtr.Zero);
			// PreProcessMessage returns true when it handled the key; only an unhandled key goes
			// on to WndProc, which is protected and reached by reflection.
			if (!focused.PreProcessMessage(ref down))
				typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(focused, new object[] { down });
			Application.DoEvents();
		}

		/// <summary>
		/// Depth-first search for the focused control; returns null when none has focus.
		/// </summary>
		static Control Focused(Control parent_)
		{
			foreach (Control c in parent_.Controls)
			{
				if (c.Focused) return c;
				Control found = Focused(c);
				if (found != null) return found;
			}
			return null;
		}

		// 修正の案件の人の一覧（第8の4表（修正）。相続人等の C49 が 0 の花子・一郎）で矢印キーを押すと人が替わり、キーは一覧に残る
		// （下・上で一郎・花子）。Enter は次の人の最初のセルへ。最後の人（替わる人の無いとき）の Enter もその人の最初のセルへ
		[Fact]
		public void TheArrowKeysInAPersonListWalkThePersonsAndTheListKeepsThem()
		{
			using (var main = MainWindow.Start())
			{
				var db = (DB)AmendTests.AmendedCase(main, first).T;
				// Setting C49 to 0 for every heir puts them all in the list.
				foreach (var heir in db.KSOZK11.Select("C1>0")) heir["C49"] = (byte)0;
				// The heirs' C2 codes in C1 order, so codes[0] is the first person listed.
				var codes = db.KSOZK11.Select("C1>0", "C1").Select(r => (int)r["C2"]).ToArray();
				MainWindow.Open(main, "S085S0_SHINK", "第8の4表（修正）");
				var form = (FormMDIBaseSozokBase)main.ActiveMdiChild;
				var grid = Find<DataGridView>(form);
				grid.Focus();
				Application.DoEvents();
				// Worked example: from the first person, Down shows codes[1], and Up returns to
				// codes[0].
				var shown = new[] { Keys.Down, Keys.Up }.Select(key => { Press(form, key); return form.IsCode; }).ToArray();
				Assert.Equal(new[] { codes[1], codes[0] }, shown);
				Assert.True(grid.Focused);
				// The first pass presses Enter from the first person; the second presses it again
				// on the last person, where the same code is expected.
				foreach (var again in new[] { false, true })
				{
					if (again) grid.Focus();
					Press(form, Keys.Enter);
					Assert.Equal(codes[1], form.IsCode);
					Assert.True(((Control)form.Row.Editor).Focused);
				}
				MainWindow.Data(main).Modified = false;
			}
		}
	}
}
