using System;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	public class CalculateTests
	{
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
			db.ReadXmlSchema(typeof(DB).Assembly.GetManifestResourceStream("Hand.Fendevio.Sozok31.Sozok2019.xsd"));
			var d = new DataManager { StorageForLoad = new LambdaStorage(), StorageForSave = new LambdaStorage() };
			d.DataSet = db;
			d["X_SHINKOKUKUBUN"].S = "確定";
			d["X_SOZOKUDAYera"].S = "令和"; d["X_SOZOKUDAYyy"].I = 1; d["X_SOZOKUDAYmm"].I = 6; d["X_SOZOKUDAYdd"].I = 1;
			d["S02000_T_1_2_1"].S = "3000"; d["S02000_T_1_2_2"].S = "600"; d["KKIHON_T_1_1_2"].I = 2;
			foreach (var h in new[] { new object[] { 1, "相続　花子", 0m }, new object[] { 2, "相続　一郎", 1m } })
				Add(db.KSOZK11, "VIEWIDX", (int)h[0] + 1, "C1", h[0], "C2", (int)h[0] + 1, "C11", h[1], "C27", h[2], "C30", 1, "C31", 2,
					"C34", 1m, "C35", 1m, "C36", 1m, "C39", (byte)1, "C40", (byte)1, "C47", (byte)1, "C49", (byte)1, "C51", (byte)1,
					"C52", (byte)1, "C53", (byte)1, "C1001", 1m);
			Add(db.SZAIRI1, "VIEWIDX", 1, "C1", 1, "C2", 5, "C3", 1, "C101", "現金", "C118", "1", "C120", "100000000");
			for (int i = 1; i <= 2; i++)
				Add(db.SZAKYO1, "VIEWIDX", i, "C1", i, "C2", 1, "C3", 5, "C5", i, "C101", i, "C102", i + 1, "C112", 1, "C113", 2);
			if (more_ != null) more_(db);
			CalculateDefault.DefaultKSOZK1_SUM(d);
			new CalculateMain(d);
			CalculateMain.IsCalculateGroup = 10;
			CalculateMain.AllExecute(d, EventArgs.Empty);
			return d;
		}

		static DB.S010001Row First(DataManager d_, int C2_)
		{
			return (DB.S010001Row)((DB)d_.DataSet).S010001.Select("C2=" + C2_)[0];
		}

		[Fact]
		public void RecalculationFillsTheFirstTableFromTheAssetListAndTheHeirs()
		{
			var d = Case(null);
			// 第11表 → 第1表：各人の取得財産 5,000 万円、課税価格の合計 1 億円
			Assert.Equal(50000000m, First(d, 3).C101);
			Assert.Equal(100000000m, d["S01000_T_1_1_6"].C);
			// 第2表：1 億円 －（3,000 万円＋600 万円×2 人）＝ 5,800 万円、1/2 ずつ 2,900 万円 × 15% － 50 万円 ＝ 385 万円
			Assert.Equal(4200m, d["S02000_T_1_2_4"].C);
			Assert.Equal(7700000m, d["S01000_T_1_2_3"].C);
			Assert.Equal(3850000m, First(d, 3).C205);
			Assert.Equal(3850000m, First(d, 3).C701);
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
			Assert.Equal(29600m, First(d, 2).C701);
		}
	}
}
