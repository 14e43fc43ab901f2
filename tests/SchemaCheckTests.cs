/*
 * Checks values against the filing rules in two ways: a real-time check run around one edit of the
 * occupation item, and the bulk checks that take arrays of CheckData. The real-time check needs
 * BeforeCalculate before the value changes and AfterCalculate after it, and the X_KokuzeiCheck and
 * X_TihozeiCheck items decide whether it reports anything.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.SchemaCheck;
using Xunit;

namespace Sozok31.Tests
{
	/// <summary>案件のデータセット（チェック定義 Sozok31.Tests.SchemaCheck.xml はこの名前空間に埋め込む）</summary>
	public class CaseData : System.Data.DataSet { }

	public class SchemaCheckTests
	{
		const string Shokugyo = "X_SHOKUGYO1";

		/// <summary>
		/// Wraps one edit in the order the check needs, BeforeCalculate, then the new value, then
		/// AfterCalculate, whose message is empty when the value passes.
		/// </summary>
		static string Edit(SchemaRealTimeCheck check, DataManager dm, SchemaClass schema, string value)
		{
			check.BeforeCalculate(dm, Shokugyo, null);
			dm[Shokugyo].SS = value;
			return check.AfterCalculate(dm, schema, "KSOZK1", Shokugyo, null);
		}

		[Fact]
		public void RealTimeCheckReportsTooLongAndUnusableValueAndPassesAGoodOne()
		{
			var dm = new DataManager();
			dm.DataSet = new CaseData();
			var schema = SchemaUtility.GetSchemaCheckClass(dm);
			dm["X_KokuzeiCheck"].I = 0;
			dm["X_TihozeiCheck"].I = 1;
			dm[Shokugyo].EAA = FieldAttribute.M;
			var check = new SchemaRealTimeCheck();

			// The padded value is stored trimmed, yet it is still reported as too long and as
			// holding an unusable character, and SchemaErr_FieldNo gets the failing field.
			string message = Edit(check, dm, schema, " 会社役員兼農業① ");
			Assert.Contains("「3」オーバー", message);
			Assert.Contains("利用できない文字「①」", message);
			Assert.Equal(Shokugyo, dm["SchemaErr_FieldNo"].S);
			Assert.Equal("会社役員兼農業①", dm[Shokugyo].S);

			Assert.Equal("", Edit(check, dm, schema, "会社員"));

			// 地方税だけをチェックするときは、国税の帳票はチェックしない
			dm["X_KokuzeiCheck"].I = 1;
			dm["X_TihozeiCheck"].I = 0;
			Assert.Equal("", Edit(check, dm, schema, "会社役員兼農業①"));
		}

		/// <summary>
		/// Every value gets attribute M, the shape the bulk checks take.
		/// </summary>
		static CheckData[] Data(params string[] values)
		{
			var data = new CheckData[values.Length];
			for (int i = 0; i < values.Length; i++)
				data[i] = new CheckData(values[i], FieldAttribute.M);
			return data;
		}

		[Fact]
		public void BulkCheckRules()
		{
			Assert.Equal("この項目は必ず入力してください。", SchemaUtility.CheckRequired(Data("", "　"), false));
			Assert.Equal("数値を入力してください。", SchemaUtility.CheckRequired(Data("12a"), true));
			Assert.Equal("", SchemaUtility.CheckRequired(Data("1,200"), true));
			Assert.Equal("未入力の箇所があります。", SchemaUtility.CheckGroup(Data("東京都", "")));
			Assert.Equal("電話番号が正しく入力されていません。", SchemaUtility.CheckTelNum(Data("03", "1234-", "5678")));
			// 平成12年（2000年）はうるう年、平成11年は違う
			Assert.Equal("", SchemaUtility.CheckDate(Data("4", "12", "2", "29")));
			Assert.Equal("不正な日付が入力されています。", SchemaUtility.CheckDate(Data("4", "11", "2", "29")));
			Assert.Equal("電子申告で利用できない文字「ｱ髙」が入力されています。", SchemaUtility.CheckRiyoKanoMoji(Data("ｱ髙橋 ABC"), STargets.国税, false));
		}
	}
}
