/*
 * Reads resources embedded in the DB assembly, named by the namespace plus the file name, and
 * checks them against the typed DataSet DB and the lookups made on them. It covers the case schema
 * with its column defaults and XML round trip, the _15SORT1 ordering table, and the menu keys.
 */
using System.Data;
using System.IO;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	public class SchemaTests
	{
		static Stream Resource(string name_)
		{
			// GetManifestResourceStream returns null rather than throwing when no resource has
			// that name.
			return typeof(DB).Assembly.GetManifestResourceStream("Hand.Fendevio.Sozok31." + name_);
		}

		static Stream Schema()
		{
			return Resource("Sozok2019.xsd");
		}

		[Fact]
		public void CaseFromEmbeddedSchemaTakesNewRowsWithDefaultsAndRoundTripsAsXml()
		{
			// FormMain reads the embedded schema into the case DataSet (a DB) before use.
			var db = new DB();
			db.ReadXmlSchema(Schema());
			foreach (var t in new[] { "KSOZK11", "S010001", "S040001", "SZAIRI1", "HHZ0101", "KZYUZO1" })
			{
				// Each new row gets VIEWIDX 1, and its other columns take the schema defaults that
				// the asserts read: 0, an empty string, 0m and false.
				var row = db.Tables[t].NewRow();
				row["VIEWIDX"] = 1;
				db.Tables[t].Rows.Add(row);
			}
			var k = db.KSOZK11[0];
			Assert.Equal(0, k.C2);
			Assert.Equal("", k.C11);
			Assert.Equal(0m, db.S040001[0].C12);
			Assert.False(db.SZAIRI1[0].F1);
			k.C2 = 3;
			k.C11 = "相続　花子";
			db.S040001[0].C14 = 160000m;

			var xml = new StringWriter();
			// IgnoreSchema writes data only, and the fresh DB reads it back into its own typed
			// tables.
			db.WriteXml(xml, XmlWriteMode.IgnoreSchema);
			var back = new DB();
			back.ReadXml(new StringReader(xml.ToString()));
			Assert.Equal(3, back.KSOZK11[0].C2);
			Assert.Equal("相続　花子", back.KSOZK11[0].C11);
			Assert.Equal(160000m, back.S040001[0].C14);
			Assert.Equal(1, back.SZAIRI1.Rows.Count);
		}
	
		[Fact]
		public void Table15SortReadsFromItsResourceAndGivesTheRowOrderOfEachKind()
		{
			// SozokCommonCls.Read15 reads the resource into _15SORT1; CalculateCommon.SortCode15Kubun looks it up.
			var db = new DB();
			db._15SORT1.ReadXml(new StreamReader(Resource("15Sort.xml")));
			Assert.Equal(3, (int)db._15SORT1.Select("C1=1 AND C2='宅地'")[0]["C3"]);
			Assert.Equal(2, (int)db._15SORT1.Select("C1=3 AND C2='商品'")[0]["C3"]);
			Assert.Equal(5, (int)db._15SORT1.Select("C1=4 AND C2='証券投資信託'")[0]["C3"]);
			Assert.Empty(db._15SORT1.Select("C1=2"));
		}

		[Fact]
		public void MenuResourceHasTheFormKeysThatFormMainUses()
		{
			var ds = new DataSet();
			ds.ReadXml(Resource("MenuData.xml"));
			var menu = ds.Tables["MainMenu"];
			foreach (var key in new[] { "KKIHON_KIHON", "HHZ000_HYOKA", "SZAIRI_SHINK", "S11F21_SHINK", "TEZ000_OTHER", "Z00000_ZOUYO", "DCHECK_DENSHI", "MNUMIN_MYNUM" })
			{
				// A key such as HHZ000_HYOKA splits into ID HHZ000 and KUBUN HYOKA; Assert.Single
				// fails on a missing or a duplicated menu row.
				var k = key.Split('_');
				Assert.Single(menu.Select("ID='" + k[0] + "' AND KUBUN='" + k[1] + "'"));
			}
		}
	}
}
