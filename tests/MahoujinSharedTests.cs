/*
 * Checks MahoujinShared.IsSelect against DataManager field values for a given product, and the row
 * helpers RecordCount, GetKei and IsEmptyRow on a small hand-built table.
 */
using System.Data;
using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.MahoujinShared31;
using Xunit;

namespace Sozok31.Tests
{
	public class MahoujinSharedTests
	{
		[Fact]
		public void AttachedDocumentIsSelectedOnlyForItsTaxWithDataBesideTheTaxName()
		{
			var dm = new DataManager();
			dm.Product = ProductType.Shohi;
			dm["KZTMP1_T_1_1_29"].SS = "消　費　税";
			// The tax name alone is not enough: the attached document stays unselected until
			// another field of the same form holds data.
			Assert.False(MahoujinShared.IsSelect(dm, "KZTMP1"));

			dm["KZTMP1_T_1_1_3"].SS = "山田";
			Assert.True(MahoujinShared.IsSelect(dm, "KZTMP1"));

			dm["KZTMP1_T_1_1_29"].SS = "所　得　税";
			// A different tax name deselects the document even though field 3 still holds a name.
			Assert.False(MahoujinShared.IsSelect(dm, "KZTMP1"));
		}

		[Fact]
		public void CorporateCoverLetterIsSelectedWhenAddressedToTheTaxOfficeHead()
		{
			// The DataManager's DataSet gets a MainMenu table with ID, KUBUN and VISIBLE columns
			// before IsSelect runs for DSOUFU.
			var ds = new DataSet("DB");
			DataTable menu = ds.Tables.Add("MainMenu");
			menu.Columns.Add("ID", typeof(string));
			menu.Columns.Add("KUBUN", typeof(string));
			menu.Columns.Add("VISIBLE", typeof(bool));
			var dm = new DataManager();
			dm.DataSet = ds;
			dm.Product = ProductType.Hojin;
			dm["DSOUFU_T_1_1_5"].SS = "税務署長";
			dm["DSOUFU_T_1_1_1"].SS = "麹町";
			Assert.True(MahoujinShared.IsSelect(dm, "DSOUFU"));
		}

		[Fact]
		public void RecordCountStopsAtTheLastFilledRow()
		{
			var t = new DataTable("SZAIRI1");
			t.Columns.Add("VIEWIDX", typeof(int));
			t.Columns.Add("C1", typeof(string));
			t.Columns.Add("C2", typeof(decimal));
			t.Rows.Add(1, "土地", 100m);
			t.Rows.Add(2, "", 0m);
			t.Rows.Add(3, "", 50m);
			t.Rows.Add(4, "", 0m);

			// Row 2 is blank but comes before row 3's 50, so the count is 3; GetKei sums C2 as 100
			// + 0 + 50 + 0 = 150.
			Assert.Equal(3, MahoujinShared.RecordCount(t, ""));
			Assert.Equal(150m, MahoujinShared.GetKei(t, "", 99)["C2"]);
			// The fourth row counts as empty even though its VIEWIDX is 4.
			Assert.True(MahoujinShared.IsEmptyRow(t.Rows[3], t));
		}
	}
}
