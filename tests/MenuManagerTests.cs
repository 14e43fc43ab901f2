/*
 * Checks how the menu rows stored for a user are reconciled with the shipped menu. Forms no longer
 * shipped are dropped, new forms are added, and captions and sort order are updated from the
 * shipped rows.
 */
using System.Data;
using Hand.Fendevio.Lambda;
using Xunit;

namespace Sozok31.Tests
{
	public class MenuManagerTests
	{
		/// <summary>
		/// Each row supplies ID, category, caption and sort. The other columns get fixed values:
		/// visible, enabled, not deletable, empty group and parent, and level 1.
		/// </summary>
		static DataTable Menu(params object[][] rows)
		{
			var t = new DataTable("MainMenu");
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
			foreach (var r in rows)
				t.Rows.Add(r[0], r[1], r[2], r[3], true, true, false, "", "", "", 1);
			return t;
		}

		[Fact]
		public void DroppedFormClosesTheGapAndNewFormGoesLast()
		{
			var shipped = Menu(new object[] { "S01000", "SHINK", "第1表", 1 }, new object[] { "S03000", "SHINK", "第3表", 2 }, new object[] { "S04000", "SHINK", "第4表", 3 });
			var stored = Menu(new object[] { "S01000", "SHINK", "第1表", 1 }, new object[] { "S02000", "SHINK", "第2表", 2 }, new object[] { "S03000", "SHINK", "旧第3表", 3 });

			MenuManager.DeleteMenuData(shipped, stored);
			// Committing here removes the rows marked deleted from the table before rows are added
			// and updated.
			stored.AcceptChanges();
			MenuManager.AddMenuData(shipped, stored);
			MenuManager.UpdateMenuData(shipped, stored);

			Assert.Empty(stored.Select("ID = 'S02000'"));
			// Worked example: the stored rows were S01000 1, S02000 2 and S03000 3. S02000 is not
			// shipped, so it is removed; S03000 closes the gap at sort 2 with the shipped caption;
			// and the new S04000 goes last at 3.
			Assert.Equal(2, (int)stored.Select("ID = 'S03000'")[0]["SORT"]);
			Assert.Equal("第3表", stored.Select("ID = 'S03000'")[0]["MEI"]);
			Assert.Equal(3, (int)stored.Select("ID = 'S04000'")[0]["SORT"]);
		}
	}
}
