using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31;
using Hand.Fendevio.Sozok31.Print;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class PrintTests
	{
		/// <summary>
		/// 頁を A4 の Bitmap に描かせて数える出力先（プリンタの無い所で印刷の流れを通す）
		/// </summary>
		class BitmapPages : PrintController
		{
			public int Count;

			public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
			{
				Count++;
				return Graphics.FromImage(new Bitmap(827, 1169));
			}
		}

		static DataManager NewCase()
		{
			var ds = new DataSet("DB");
			var t = ds.Tables.Add("S082211");
			t.Columns.Add("VIEWIDX", typeof(int));
			t.Columns.Add("C20", typeof(int));
			t.Columns.Add("C1", typeof(string));
			t.Columns.Add("C2", typeof(decimal));
			t.Rows.Add(1, 2, "相続 一郎", 1234567m);
			t.Rows.Add(2, 1, "相続 花子", -500m);
			var d = new DataManager();
			d.DataSet = ds;
			d["X_SHINKOKUKUBUN"].S = "確定";
			d["S08221_T_1_1_1"].S = "東京都千代田区";
			return d;
		}

		[Fact]
		public void PreviewDrawsOnePagePerHeirWithTheCaseValues()
		{
			SozokuPrintClass spc = PrintSozoku.Load("S08221", NewCase());
			spc.SetSelectedItems();
			var drawn = new List<string>();
			((DrawClass)spc.DrawClasses[0]).onJudgeJyoken += (ref OutRecClass o, DataManager d, int r) => drawn.Add(o.FieldName + "=" + o.Text[0]);
			var doc = new SozokDocument { IsMyNumberPrintHantei = true, IsCopies = 1 };
			doc.DrawClassList.AddRange(spc.DrawClasses);
			var pages = new BitmapPages();
			doc.PrintController = pages;
			doc.Print();

			Assert.Equal(2, pages.Count);
			// C20 順：1頁目は花子、負の金額は「500-」
			Assert.Equal("S08221_D_1_C1=相続 花子", drawn.Find(s => s.StartsWith("S08221_D_1_C1")));
			Assert.Contains("S08221_D_1_C2=500-", drawn);
			Assert.Contains("S08221_D_1_C2=1,234,567", drawn);
			Assert.Contains("S08221_T_1_1_1=東京都千代田区", drawn);
		}
	
		static List<string> PrintedForms(PrintSozoku print)
		{
			var ids = new List<string>();
			foreach (DrawClass dc in print.Document.DrawClassList)
			{
				if (!ids.Contains(dc.ID)) ids.Add(dc.ID);
			}
			return ids;
		}

		/// <summary>
		/// 一括印刷の画面を表示せずに動かす：相続税申告書の一覧を作り、印刷の手順を呼ぶ
		/// </summary>
		class HakushiDialog : SozokuPrintHakushiDialog
		{
			public HandDataGridView List()
			{
				SetHandGridView(handDataGridView4, "相続税申告書");
				return handDataGridView4;
			}

			public int Print() { return OnPrintOut(); }
		}

		[Fact]
		public void BlankFormDialogPrintsOnlyTheFormsTickedInItsLists()
		{
			var d = new DataManager();
			d.DataSet = new DB();
			d["X_SHINKOKUKUBUN"].S = "確定";
			var pages = new BitmapPages();
			var printed = new List<string>();
			using (var dialog = new HakushiDialog { DataManager = d, PrintController = pages })
			{
				foreach (System.Windows.Forms.DataGridViewRow row in dialog.List().Rows)
				{
					string id = (string)row.Cells[(int)DataGridCol.ItemKey].Value;
					row.Cells[(int)DataGridCol.Checkbox].Value = id == "S02000" || id == "S15000";
				}
				dialog.onBeforePrint += (ref HandDocument doc, System.Windows.Forms.DataGridView grid) =>
				{
					foreach (DrawClass dc in doc.DrawClassList) printed.Add(dc.ID);
				};
				Assert.Equal(2, dialog.Print());
			}
			// 選んだ2つの帳票だけが、データが無くても1枚ずつ出る
			Assert.Equal(new[] { "S02000", "S15000" }, printed);
			Assert.Equal(2, pages.Count);
		}

		[Fact]
		public void OcrPrintsTheOcrFormsOfTheTaxAndOnlySchedule11Annex1WhenAmended()
		{
			var d = new DataManager();
			d.DataSet = new DB();
			d["X_SHINKOKUKUBUN"].S = "確定";
			var print = new PrintSozoku(d) { PrintController = new BitmapPages() };
			print.OCR("OCR印刷（相続税）");
			Assert.Equal(new[] { "S01000", "S08800", "S11F21", "S15000" }, PrintedForms(print));
			// 贈与税は受贈者毎：修正の受贈者だけに第三表（KSA030）が付く
			var db = (DB)d.DataSet;
			db.KZYUZO1.AddKZYUZO1Row(db.KZYUZO1.NewKZYUZO1Row());
			db.KZYUZO1[0].C2 = 1;
			db.KZYUZO1[0].C31 = "修正";
			db.KSA0301.AddKSA0301Row(db.KSA0301.NewKSA0301Row());
			db.KSA0301[0].C2 = 1;
			print.OCR("OCR印刷（贈与税）");
			List<string> ids = PrintedForms(print);
			Assert.Equal("KSA010", ids[0]);
			Assert.Contains("KSA030", ids);
			Assert.DoesNotContain("S01000", ids);
			d["X_SHINKOKUKUBUN"].S = "修正";
			print.OCR("OCR印刷（相続税）");
			Assert.Equal(new[] { "S11F21" }, PrintedForms(print));
		}
	
		[Fact]
		public void AgreementPrintsTheTitleOnTheSideTheSettingGivesThenTheList()
		{
			var d = new DataManager();
			var db = new DB();
			d.DataSet = db;
			db.ISANBU1.AddISANBU1Row(db.ISANBU1.NewISANBU1Row());
			var print = new PrintSozoku(d) { PrintController = new BitmapPages() };
			bool left = ConfigManager.GetInstance().Setting.SozokSetting.IsPrintIsanbuTitleLeft;
			try
			{
				ConfigManager.GetInstance().Setting.SozokSetting.IsPrintIsanbuTitleLeft = true;
				print.Isanbu();
				Assert.Equal(new[] { "ISANCL", "ISANBU" }, PrintedForms(print));
				ConfigManager.GetInstance().Setting.SozokSetting.IsPrintIsanbuTitleLeft = false;
				print.Isanbu();
				Assert.Equal(new[] { "ISANCR", "ISANBU" }, PrintedForms(print));
			}
			finally
			{
				ConfigManager.GetInstance().Setting.SozokSetting.IsPrintIsanbuTitleLeft = left;
			}
		}
	
		[Fact]
		public void PreviewShowsTheFormsPagesInThePreviewWindow()
		{
			int pages = 0;
			string id = null;
			var timer = new System.Windows.Forms.Timer { Interval = 1500 };
			timer.Tick += (s, e) =>
			{
				timer.Stop();
				foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
				{
					var preview = f as Hand.Fendevio.Sozok31.PrintPreviewDialog;
					if (preview == null) continue;
					pages = preview.MaxPageNo;
					id = preview.ID;
					preview.Close();
					break;
				}
			};
			timer.Start();
			new PrintSozoku(NewCase()).Preview("S08221", -1);
			Assert.Equal("S08221", id);
			Assert.Equal(2, pages);
		}
			[Fact]
		public void MyNumberPrintsAsItIsOnlyWhenTheSettingSaysAndNeverOnTheCustomersCopy()
		{
			var d = new DataManager();
			var db = new DB();
			d.DataSet = db;
			DB.KSOZK11Row heir = db.KSOZK11.NewKSOZK11Row();
			heir.C1 = 1;
			heir.C1100 = "K1";
			db.KSOZK11.AddKSOZK11Row(heir);
			var rec = new OutRecClass(new FieldNameClass("KSOZK1_D_2_C1013"), RectangleF.Empty) { Row = heir };
			// パスワードが開かれていなければ番号は引けない
			Assert.Equal(string.Empty, PrintSozokuCommonCls.GetMyNumber_Sozok(rec, d, 0));
			d.CipherD.SetNewPassword("pw");
			d.CipherD.T.Tables["NUMBER1"].Rows.Add(1, "K1", "", "", "山田花子", "123456789018", "");
			string number = PrintSozokuCommonCls.GetMyNumber_Sozok(rec, d, 0);
			var setting = ConfigManager.GetInstance().Setting.SozokSetting;
			bool old = setting.IsS01000_T_P_2_1;
			try
			{
				setting.IsS01000_T_P_2_1 = true;
				PrintSozokuCommonCls.MyNumberPrintIsPrintSetting("S01000", ref rec, number, 0, 0);
				Assert.Equal("123456789018", rec.Text[0]);
				PrintSozokuCommonCls.MyNumberPrintIsPrintSetting("S01000", ref rec, number, 0, 1);
				Assert.Equal("************", rec.Text[0]);
				setting.IsS01000_T_P_2_1 = false;
				PrintSozokuCommonCls.MyNumberPrintIsPrintSetting("S01000", ref rec, number, 0, 0);
				Assert.Equal("************", rec.Text[0]);
			}
			finally
			{
				setting.IsS01000_T_P_2_1 = old;
			}
		}
	}
}
