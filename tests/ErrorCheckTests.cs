using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.SchemaCheck;
using Hand.Fendevio.Sozok31;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Sozok31.Tests
{
	/// <summary>電子申告データエラーチェック（出荷するチェックの定義で、基本情報の画面の項目を調べる）</summary>
	[Collection("WinForms")]
	public class ErrorCheckTests
	{
		static SchemaErrorClass[] Check(DataManager dm)
		{
			var tree = new UltraTree();
			tree.Nodes.Add("KIHON", "基本情報").Nodes.Add("KKIHON_KIHON", "基本情報");
			var check = new SchemaIkkatsuCheck(SchemaUtility.GetSchemaCheckClass(dm), dm, tree);
			SchemaErrorClass[] result = null;
			check.AfterExecute += (isReCalc, errors) => result = errors;
			check.Execute(true, true);
			return result;
		}

		[Fact]
		public void MissingRequiredAndOutOfRangeFieldsAreReportedAndACleanCaseHasNone()
		{
			var dm = new DataManager { DataSet = new DB() };
			dm["X_SOZOKUDAYyy"].SS = "5";
			dm["X_SOZOKUDAYmm"].SS = "4";
			dm["X_SOZOKUDAYdd"].SS = "1";
			dm["KKIHON_T_1_1_2"].SS = "9";

			var errors = Check(dm);
			Assert.Equal(new[] { "X_ZEIMUSHOzeimushoNM", "KKIHON_T_1_1_2" }, errors.Select(e => e.FieldNo));
			Assert.All(errors, e => Assert.Equal("KKIHON", e.ID));
			Assert.Equal("この項目は必ず入力してください。", errors[0].Message);
			Assert.Equal("0～6の範囲で入力してください。", errors[1].Message);

			dm["X_ZEIMUSHOzeimushoNM"].SS = "麹町";
			dm["KKIHON_T_1_1_2"].SS = "2";
			Assert.Empty(Check(dm));
		}

		[Fact]
		public void ChoosingAnErrorAsksToOpenItsFormAtItsField()
		{
			var list = new UCSchemaError();
			list.GetTabPageKey += id => id == "KKIHON" ? "KIHON" : "";
			string opened = null;
			list.onTyohyoOpen_Sozok += (id, kubun, text, fieldNo, viewidx, key1, key2, sortNum) => opened = id + "_" + kubun + " " + fieldNo;
			list.SetTabPageSetting_Sozok(new[] { new TabPageSetting("SOZOK", "相続人情報"), new TabPageSetting("KIHON", "基本情報") }, true);
			list.SetErrorList_Sozok(new[] { new SchemaErrorClass { ID = "KKIHON", Kubun = "KIHON", Text = "基本情報", FieldNo = "KKIHON_T_1_1_2", Message = "0～6の範囲で入力してください。" } });

			// 基本情報のタブの表で行をダブルクリックする
			var grid = list.Controls.OfType<TabControl>().Single().TabPages["KIHON"].Controls[0].Controls.OfType<DataGridView>().Single();
			Assert.Equal(1, grid.Rows.Count);
			typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(4, 0) });
			Assert.Equal("KKIHON_KIHON KKIHON_T_1_1_2", opened);
		}
	}
}
