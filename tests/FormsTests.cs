using System.Data;
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31;
using Hand.Fendevio.Sozok31.FormSelect;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class FormsTests
	{
		// 小さな案件：相続人2人（と C1=0 の被相続人の行）、第1表の1行
		int calculated;

		DataManager NewCase()
		{
			var ds = new DataSet("DB");
			var heirs = ds.Tables.Add("KSOZK11");
			heirs.Columns.Add("C1", typeof(int));
			heirs.Columns.Add("C2", typeof(int));
			heirs.Columns.Add("C11", typeof(string));
			heirs.Rows.Add(0, 1, "被相続人");
			heirs.Rows.Add(2, 20, "次郎");
			heirs.Rows.Add(1, 10, "太郎");
			var s01 = ds.Tables.Add("S010001");
			s01.Columns.Add("C11", typeof(string));
			s01.Columns.Add("C12", typeof(decimal));
			s01.Columns.Add("A_C12", typeof(byte));
			s01.Rows.Add("", 0m, (byte)FieldAttribute.計算);
			var d = new DataManager { DataSet = ds };
			d.DBChangeEventEntry();
			d.calculateAllExecute = (D, e) => calculated++;
			return d;
		}

		static T Find<T>(Control parent_) where T : Control
		{
			foreach (Control c in parent_.Controls)
			{
				if (c is T) return (T)c;
				T found = Find<T>(c);
				if (found != null) return found;
			}
			return null;
		}

		static bool Type(DataGridView grid_, int row_, string column_, string text_)
		{
			grid_.CurrentCell = grid_.Rows[row_].Cells[column_];
			if (!grid_.BeginEdit(true)) return false;
			grid_.EditingControl.Text = text_;
			grid_.EndEdit();
			return true;
		}

		[Fact]
		public void AFormShowsItsTablesAndATypedValueLandsInTheTable()
		{
			var d = NewCase();
			using (var form = new Table_S01000(d))
			{
				form.Show();
				var grid = Find<DataGridView>(form);
				Assert.True(Type(grid, 0, "C11", "申告者"));
				Assert.Equal("申告者", d.DataSet.Tables["S010001"].Rows[0]["C11"]);
				Assert.True(calculated > 0);

				// 計算の項目は入力できない。上書計算の項目に入力すると上書入力になる
				Assert.False(Type(grid, 0, "C12", "5"));
				d.DataSet.Tables["S010001"].Rows[0]["A_C12"] = (byte)FieldAttribute.上書計算;
				Assert.True(Type(grid, 0, "C12", "5"));
				Assert.Equal(5m, d.DataSet.Tables["S010001"].Rows[0]["C12"]);
				Assert.Equal((byte)FieldAttribute.上書入力, d.DataSet.Tables["S010001"].Rows[0]["A_C12"]);
			}
		}

		[Fact]
		public void AHeirFormShowsOneHeirAndMovesThroughTheHeirsInOrder()
		{
			var d = NewCase();
			using (var form = new Table_KSOZK1(d, 10))
			{
				form.Show();
				var view = (DataView)Find<DataGridView>(form).DataSource;
				Assert.Equal("太郎", view[0]["C11"]);
				Assert.Single(view);
				Assert.False(form.IsBefore);
				Assert.True(form.IsNext);

				form.ButtonNext();
				Assert.Equal(20, form.IsKey);
				Assert.Equal("次郎", view[0]["C11"]);
				Assert.False(form.IsNext);
			}
		}

		[Fact]
		public void TheHeirDialogListsTheHeirsAndReturnsTheChosenOne()
		{
			var d = NewCase();
			using (var dialog = new FormKSozokSelect(d, "KSOZK1", 1))
			{
				string movedFor = null;
				dialog.Before_UpDown += id => movedFor = id;
				dialog.Show();
				var grid = Find<DataGridView>(dialog);
				Assert.Equal(new object[] { "太郎", "次郎" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value).ToArray());
				Assert.Equal(1, grid.CurrentRow.Index);

				// 上へ：順番（C1）を入れ替える
				Find<FlowLayoutPanel>(dialog).Controls.Cast<Button>().First(b => b.Text.StartsWith("上へ")).PerformClick();
				Assert.Equal("KSOZK1", movedFor);
				Assert.Equal(1, d.DataSet.Tables["KSOZK11"].Select("C2=20")[0]["C1"]);

				grid.CurrentCell = grid.Rows[1].Cells[0];
				((Button)dialog.AcceptButton).PerformClick();
				Assert.Equal(DialogResult.OK, dialog.DialogResult);
				Assert.Equal(10, dialog.IsC2);
				Assert.Equal("太郎", dialog.IsC11);
				Assert.Equal(2, dialog.IsC1);
			}
		}

		[Fact]
		public void AFormsResourcesGiveTheCellsOfItsRows()
		{
			// 画面の .resx は resgen で埋め込まれ、セルは文字列から読まれる（Table_SZAKIN の行）
			var resources = new System.Resources.ResourceManager("Hand.Fendevio.Sozok31.Table_SZAKIN", typeof(FormMDIBaseTable).Assembly);
			var cell = (Hand.Fendevio.Lambda.Controls.Cell)resources.GetObject("row1.Cells1");
			Assert.Equal("SZAIRI_T_2_1_3", cell.FieldName);
			Assert.Equal(Hand.Fendevio.Lambda.Controls.CellControl.ComboBox, cell.ControlType);
			Assert.Equal(new System.Drawing.Rectangle(13, 0, 19, 1), new System.Drawing.Rectangle(cell.Location, cell.Size));
			Assert.Equal("金融機関", ((Hand.Fendevio.Lambda.Controls.FixedCell)resources.GetObject("row1.FixedCells")).Text);
			Assert.Empty((System.Collections.ArrayList)resources.GetObject("row1.MinusCancelFNoList"));
		}

		[Fact]
		public void EveryFormOpensOnACaseOfTheSchema()
		{
			var d = new DataManager { DataSet = new DB() };
			string failed = "";
			foreach (var type in typeof(FormMDIBaseTable).Assembly.GetTypes().Where(t => typeof(FormMDIBase).IsAssignableFrom(t) && t.Name.StartsWith("Table_")))
			{
				var ctor = type.GetConstructors()[0];
				try
				{
					using (var form = (Form)ctor.Invoke(ctor.GetParameters().Select(p => p.ParameterType == typeof(DataManager) ? (object)d : 1).ToArray()))
						form.Show();
				}
				catch (System.Exception ex) { failed += type.Name + ": " + (ex.InnerException ?? ex).Message + "\n"; }
			}
			Assert.Equal("", failed);
		}
	}
}
