/*
 * Runs the full calculation on small in-memory cases and checks the figures it writes. Case loads
 * the typed DB schema, builds a two-heir case with one cash asset of 100,000,000 split in halves,
 * and lets each test add rows through more_. It then runs the default sums and AllExecute. Results
 * are read through First, Cells or the DataManager indexer, and some tests change an input and run
 * AllExecute again on the same case.
 */
using System;
using System.Data;
using System.Linq;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	public class CalculateTests
	{
		/// <summary>
		/// kv alternates column name and value, so Add(t, "C1", 1, "C2", 5) sets C1=1 and C2=5. It
		/// must have even length, and the new row is added to t before being returned.
		/// </summary>
		static DataRow Add(DataTable t, params object[] kv)
		{
			var r = t.NewRow();
			for (int i = 0; i < kv.Length; i += 2) r[(string)kv[i]] = kv[i + 1];
			t.Rows.Add(r);
			return r;
		}

		// 相続人：配偶者（C27=0）と子、法定相続分は各 1/2。財産リスト：預金 1 億円を 1/2 ずつ取得
		static DataManager Case(Action<DB> more_)
		{
			var db = new DB();
			// The embedded schema is read into the typed set before any rows are added to its
			// tables.
			db.ReadXmlSchema(typeof(DB).Assembly.GetManifestResourceStream("Hand.Fendevio.Sozok31.Sozok2019.xsd"));
			var d = new DataManager { StorageForLoad = new LambdaStorage(), StorageForSave = new LambdaStorage() };
			d.DataSet = db;
			d["X_SHINKOKUKUBUN"].S = "確定";
			d["X_SOZOKUDAYera"].S = "令和"; d["X_SOZOKUDAYyy"].I = 1; d["X_SOZOKUDAYmm"].I = 6; d["X_SOZOKUDAYdd"].I = 1;
			d["S02000_T_1_2_1"].S = "3000"; d["S02000_T_1_2_2"].S = "600"; d["KKIHON_T_1_1_2"].I = 2;
			// For heir 1 (spouse, C27 0) the row gets C2=2 and VIEWIDX 2; for heir 2 (child, C27
			// 1) it gets C2=3 and VIEWIDX 3. That is why First(d, 2) is the spouse and First(d, 3)
			// the child.
			foreach (var h in new[] { new object[] { 1, "相続　花子", 0m }, new object[] { 2, "相続　一郎", 1m } })
				Add(db.KSOZK11, "VIEWIDX", (int)h[0] + 1, "C1", h[0], "C2", (int)h[0] + 1, "C11", h[1], "C27", h[2], "C30", 1, "C31", 2,
					"C34", 1m, "C35", 1m, "C36", 1m, "C39", (byte)1, "C40", (byte)1, "C47", (byte)1, "C49", (byte)1, "C51", (byte)1,
					"C52", (byte)1, "C53", (byte)1, "C1001", 1m);
			Add(db.SZAIRI1, "VIEWIDX", 1, "C1", 1, "C2", 5, "C3", 1, "C101", "現金", "C118", "1", "C120", "100000000");
			for (int i = 1; i <= 2; i++)
				Add(db.SZAKYO1, "VIEWIDX", i, "C1", i, "C2", 1, "C3", 5, "C5", i, "C101", i, "C102", i + 1, "C112", 1, "C113", 2);
			// Extra rows go in before any calculation, so the first AllExecute already sees them.
			if (more_ != null) more_(db);
			CalculateDefault.DefaultKSOZK1_SUM(d);
			new CalculateMain(d);
			// IsCalculateGroup is static, so it is set again before every AllExecute in these
			// tests.
			CalculateMain.IsCalculateGroup = 10;
			CalculateMain.AllExecute(d, EventArgs.Empty);
			return d;
		}

		static DB.S010001Row First(DataManager d_, int C2_)
		{
			// C2 is the heir number plus one. Indexing [0] throws when no row matches.
			return (DB.S010001Row)((DB)d_.DataSet).S010001.Select("C2=" + C2_)[0];
		}

		[Fact]
		public void DebtsAndGiftsRoundTheTaxablePriceAndTheSpouseReductionIsLimitedToHerShare()
		{
			var d = Case(db =>
			{
				Add(db.S130004, "VIEWIDX", 1, "C2", 1m, "C3", "債務", "C5", 1m, "C11", 3m, "C15", 1234567m);
				Add(db.S140001, "VIEWIDX", 1, "C12", 3, "C24", 2000000m, "C26", 0m);
			});
			// 子：5,000 万円 － 債務 1,234,567 円 ＋ 贈与 200 万円 ＝ 50,765,433 円 → 1,000 円未満切捨て
			Assert.Equal(50765000m, First(d, 3).C106);
			// 取得金額 29,382,500 円は 1,000 円未満切捨てで 29,382,000 円、税額 3,907,300 円 × 2 人
			Assert.Equal(7814600m, d["S01000_T_1_2_3"].C);
			// 按分割合 0.4962／0.5038 は小数 2 桁で端数を調整して 0.50／0.50
			Assert.Equal(0.50m, First(d, 2).C204);
			// 配偶者の税額軽減：7,814,600 × 5,000 万 ÷ 100,765,000 ＝ 3,877,636 円、納付は 100 円未満切捨て
			Assert.Equal(3877636m, First(d, 2).C302);
			// The spouse's tax is 7,814,600 × 0.50 = 3,907,300. Subtracting the reduction of
			// 3,877,636 leaves 29,664, which cut below 100 yen gives 29,600.
			Assert.Equal(29600m, First(d, 2).C701);
		}

		static string Cells(DataTable t_, string column_)
		{
			// Joins one column in VIEWIDX order into a single string so a whole table is compared
			// in one assertion.
			return string.Join(",", t_.Select("", "VIEWIDX").Select(r => r[column_]));
		}

		[Fact]
		public void HeirRowTablesFollowTheHeirsAndKeepWhatTheUserTypedIn()
		{
			var d = Case(db =>
			{
				Add(db.CRZ3101, "VIEWIDX", 1, "C1", 5, "C2", 9);
				Add(db.KZTPS21, "VIEWIDX", 1, "C2", 3, "A_C27", (byte)3, "C27", "手入力");
				Add(db.KZYUZO1, "VIEWIDX", 1, "C1", 4, "C2", 7);
				Add(db.KZTPZ11, "VIEWIDX", 1, "C2", 7);
			});
			var t = (DB)d.DataSet;
			// 債務控除の入力チェック：相続人ごとの行に相続人の番号、相続人でない C2=9 の行は消える
			Assert.Equal("1,2", Cells(t.CRZ3101, "C1"));
			// The tax office name is set after the first calculation and picked up by the second
			// AllExecute, which is why the office-head text appears below.
			d["X_ZEIMUSHOzeimushoNM"].S = "麹町";
			CalculateMain.IsCalculateGroup = 10;
			CalculateMain.AllExecute(d, EventArgs.Empty);
			CalculateMain.ExecuteKZYUZO1(d, 7);
			// 添付書面：作成者欄は「（税務署名）税務署長」、利用者が入れた欄（A_=3）は残す
			Assert.Equal("2,1", Cells(t.KZTPS21, "C1"));
			Assert.Equal("手入力,麹町税務署長", Cells(t.KZTPS21, "C27"));
			Assert.Equal("4/麹町税務署長", t.KZTPZ11[0].C1 + "/" + t.KZTPZ11[0].C27);
		}

		// 基本情報の「利用する」（KKIHON_T_1_1_9）を入れた計算で、相続人の誰もが C91「利用する」になり C92 が入力できる
		[Fact]
		public void TheUseOptionOpensC92ForEveryHeirInTheSameCalculation()
		{
			var d = Case(null);
			d["KKIHON_T_1_1_9"].I = 1;
			CalculateMain.IsCalculateGroup = 10;
			CalculateMain.AllExecute(d, EventArgs.Empty);
			var t = (DB)d.DataSet;
			// The filter C1<>0 leaves out any row numbered 0, and each heir yields C91 joined to
			// A_C92.
			Assert.Equal("利用する/2,利用する/2", string.Join(",", t.KSOZK11.Select("C1<>0", "C1").Select(r => r["C91"] + "/" + r["A_C92"])));
		}

		[Fact]
		public void RetirementAllowancesAreSharedByTheAmountsReceived()
		{
			var d = Case(db =>
			{
				Add(db.S090001, "VIEWIDX", 1, "C17", 4000000m, "C19", 2);
				Add(db.S090001, "VIEWIDX", 2, "C17", 2000000m, "C19", 3);
				Add(db.S100001, "VIEWIDX", 1, "C19", 12000000m, "C21", 2);
				Add(db.S100001, "VIEWIDX", 2, "C19", 3000000m, "C21", 3);
			});
			// 第９表：600 万円は限度額 500 万円×2 人の内で全額非課税
			Assert.Equal(6000000m, d["S09000_T_2_2_1"].C);
			Assert.Equal(0m, d["S09000_T_2_3_1"].C);
			// 第１０表：1,500 万円のうち子は 1,000 万×300 万÷1,500 万＝200 万円、配偶者は残り 800 万円
			Assert.Equal("8000000,2000000", Cells(((DB)d.DataSet).S100002, "C14"));
			Assert.Equal(5000000m, d["S10000_T_2_3_1"].C);
		}

		[Fact]
		public void StockDeferralSchedulesDropFormerApplicantsAndTakeHeirAndCompany()
		{
			var d = Case(db =>
			{
				// The child (C2=3) gets C51 0 before calculation, so its S082221 row is the one
				// dropped.
				db.KSOZK11.Select("C2=3")[0]["C51"] = (byte)0;
				Add(db.S0822A1, "VIEWIDX", 1, "C11", 3, "C21", 5, "C22", "甲株式会社");
				Add(db.S082221, "VIEWIDX", 1, "C11", 2, "C21", 5);
				Add(db.S082221, "VIEWIDX", 2, "C11", 3, "C21", 5);
			});
			// This runs one more calculation on top of the AllExecute already done in Case.
			d.ForcedInvokeCalculate("S06000");
			// 適用者（C51=0）でない相続人の行は消え、残る行に相続人と会社を引く
			var t = ((DB)d.DataSet).S082221;
			Assert.Equal("2/相続　一郎/1/甲株式会社", t[0].C10 + "/" + t[0].C12 + "/" + t[0].C20 + "/" + t[0].C22);
			Assert.Equal(1, t.Count);
		}
	}
}
