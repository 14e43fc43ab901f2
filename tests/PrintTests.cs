/*
 * Tests printing: preview drawing, previews started from the main window, blank-form, OCR and
 * agreement prints, and number masking. Pages go either to a controller that draws on bitmaps and
 * counts them, or to the system printer. Printer tests compare the last CUPS job number before and
 * after the print. Printed values are captured as "field=text" through each draw class's
 * onJudgeJyoken event. Dialog handlers from OnNextModal and Later must be set before the click
 * that shows the dialog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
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
			/// <summary>
			/// Number of pages started, one per OnStartPage call.
			/// </summary>
			public int Count;

			public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
			{
				Count++;
				// 827 × 1169 is A4 in hundredths of an inch, the unit PrintDocument uses.
				return Graphics.FromImage(new Bitmap(827, 1169));
			}
		}

		/// <summary>
		/// A minimal case with two heir rows in S082211, whose C20 values give the order 2 then 1,
		/// plus two header values.
		/// </summary>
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
			// Selection is set before the draw classes are passed to the document.
			spc.SetSelectedItems();
			var drawn = new List<string>();
			((DrawClass)spc.DrawClasses[0]).onJudgeJyoken += (ref OutRecClass o, DataManager d, int r) => drawn.Add(o.FieldName + "=" + o.Text[0]);
			var doc = new SozokDocument { IsMyNumberPrintHantei = true, IsCopies = 1 };
			doc.DrawClassList.AddRange(spc.DrawClasses);
			var pages = new BitmapPages();
			doc.PrintController = pages;
			doc.Print();

			// One page per heir row gives 2.
			Assert.Equal(2, pages.Count);
			// C20 順：1頁目は花子、負の金額は「500-」
			Assert.Equal("S08221_D_1_C1=相続 花子", drawn.Find(s => s.StartsWith("S08221_D_1_C1")));
			Assert.Contains("S08221_D_1_C2=500-", drawn);
			// The positive amount prints with thousands separators.
			Assert.Contains("S08221_D_1_C2=1,234,567", drawn);
			Assert.Contains("S08221_T_1_1_1=東京都千代田区", drawn);
		}
	
		/// <summary>
		/// Distinct form IDs, in the order their draw classes appear.
		/// </summary>
		static List<string> PrintedForms(PrintSozoku print)
		{
			var ids = new List<string>();
			foreach (DrawClass dc in print.Document.DrawClassList)
			{
				if (!ids.Contains(dc.ID)) ids.Add(dc.ID);
			}
			return ids;
		}

		// 親画面から：新しいデータ（相続人2人、法定相続分 1/share_ ずつ。0 は法定相続分なし）を作る
		static FormMain NewCaseInMain(int share_ = 2)
		{
			var main = MainWindow.Start();
			MainWindow.Click(main, "新規作成");
			var db = (DB)MainWindow.Data(main).T;
			foreach (var c1 in new[] { 1, 2 })
			{
				// Heirs 1 and 2 get codes 10 and 20 and a statutory share of 1/share_; with share_
				// 0, both parts are 0.
				var h = db.KSOZK11.NewKSOZK11Row(); h.C1 = c1; h.C2 = c1 * 10; h.C11 = c1 == 1 ? "太郎" : "次郎"; h.C30 = share_ == 0 ? 0 : 1; h.C31 = share_; h.F12 = true; db.KSOZK11.AddKSOZK11Row(h);
			}
			return main;
		}

		// プリンタ（CUPS の PDF）の最後の印刷ジョブの番号
		static int LastJob()
		{
			// Lists all jobs, including completed ones, for the printer named PDF; each job line
			// starts with "PDF-" and its number.
			var p = Process.Start(new ProcessStartInfo("lpstat", "-W all -o PDF") { RedirectStandardOutput = true, UseShellExecute = false });
			string jobs = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			// Worked example: a line "PDF-12 …" gives 12; with no job lines, DefaultIfEmpty gives
			// 0.
			return jobs.Split('\n').Where(l => l.StartsWith("PDF-")).Select(l => int.Parse(l.Substring(4).Split(' ')[0])).DefaultIfEmpty(0).Max();
		}

		// 次に出るプレビューの帳票 ID・頁数・印字した「欄=値」を drawn_ に入れ、act_ をしてから閉じる
		static void OnNextPreview(List<string> drawn_, Action<Hand.Fendevio.Sozok31.PrintPreviewDialog> act_ = null)
		{
			MainWindow.OnNextModal(f =>
			{
				// The preview is printed again into bitmaps to capture its fields, then act_ runs,
				// then the preview is closed.
				var preview = Inspect(f, drawn_);
				if (act_ != null) act_(preview);
				preview.Close();
			});
		}

		static Hand.Fendevio.Sozok31.PrintPreviewDialog Inspect(Form f_, List<string> drawn_)
		{
			var preview = (Hand.Fendevio.Sozok31.PrintPreviewDialog)f_;
			// The first entry is "ID pages", for example "S01000 1".
			drawn_.Add(preview.ID + " " + preview.MaxPageNo);
			foreach (DrawClass dc in preview.Document.DrawClassList)
			{
				// Handlers are attached before Print, so every field drawn is captured.
				dc.onJudgeJyoken += (ref OutRecClass o, DataManager d, int r) => drawn_.Add(o.FieldName + "=" + o.Text[0]);
			}
			// The capture goes to bitmaps, not the printer.
			preview.Document.PrintController = new BitmapPages();
			preview.Document.Print();
			return preview;
		}

		static T Find<T>(Control parent_, Func<T, bool> is_) where T : Control
		{
			foreach (Control c in parent_.Controls)
			{
				if (c is T && is_((T)c)) return (T)c;
				T found = Find<T>(c, is_);
				if (found != null) return found;
			}
			return null;
		}

		// owner_ の上に次に出る画面（モーダルの中から出るもの）に act_ をする
		static void Later(Form owner_, Action<Form> act_)
		{
			// look reassigns itself through a variable, so it can queue itself again while it
			// waits.
			Action look = null;
			look = () =>
			{
				var forms = Application.OpenForms.Cast<Form>().ToList();
				// Only forms opened after owner_ are searched; if owner_ is not in the list,
				// IndexOf gives −1 and the search starts from the first form.
				Form f = forms.Skip(forms.IndexOf(owner_) + 1).FirstOrDefault(o => o.Modal && o.Visible);
				// 待つ間は別のスレッドから少し後に頼む（すぐ頼み直すと DoEvents が終わらない）
				if (f == null) System.Threading.Tasks.Task.Delay(50).ContinueWith(t => owner_.BeginInvoke(look)); else act_(f);
			};
			// BeginInvoke queues look on the owner's thread, where it runs inside the nested loop
			// of whatever modal is showing.
			owner_.BeginInvoke(look);
		}

		// 印刷プレビュー：作業中の帳票（第1表）の頁に計算した値が出て、プレビューの印刷でプリンタ（CUPS）へ出る
		[Fact]
		public void ThePreviewOfTheActiveFormShowsTheCaseAndPrintsToThePrinter()
		{
			using (var main = NewCaseInMain())
			{
				MainWindow.Open(main, "S01000_SHINK", "相続税の申告書（第１表）");
				MainWindow.Click(main, "再計算");
				int job = LastJob();
				var drawn = new List<string>();
				bool settings = false;
				OnNextPreview(drawn, preview =>
				{
					var tools = Find<ToolStrip>(preview, t => true).Items.Cast<ToolStripItem>();
					// The print button opens a print dialog, so the click on its "印刷(&P)" button
					// is queued first.
					Later(preview, k => Find<Button>(k, b => b.Text == "印刷(&P)").PerformClick());
					tools.First(i => i.Text == "印刷(&P)").PerformClick();
					// プレビューの印字設定ボタンは印字設定の画面を開く
					Later(preview, k => { settings = k is DialogInjiSettei; k.DialogResult = DialogResult.OK; });
					tools.First(i => i.Text == "印字設定(&Q)").PerformClick();
				});
				MainWindow.Click(main, "印刷プレビュー");
				// The active form, S01000, with one page.
				Assert.Equal("S01000 1", drawn[0]);
				// 法定相続人2人の基礎控除 3,000万円＋600万円×2
				Assert.Contains("S01000_T_1_2_1=2", drawn);
				Assert.Contains("S01000_T_1_2_2=42000000", drawn);
				// A higher job number means a new job reached the printer.
				Assert.True(LastJob() > job);
				Assert.True(settings);
			}
		}

		// 贈与税の申告書は選んでいるタブの表（第三表は KSA030）をプレビューする
		[Fact]
		public void TheGiftTaxPreviewShowsTheTabsTable()
		{
			using (var main = NewCaseInMain())
			{
				SelectTests.AddDonees(main, 1);
				MainWindow.OnNextModal(f => FormsTests.Choose(f, 0, 0));
				MainWindow.Open(main, "Z00000_ZOUYO", "贈与税の申告書");
				// Tab index 3 is the tab whose table is KSA030.
				Find<TabControl>(main.ActiveMdiChild, t => true).SelectedIndex = 3;
				var drawn = new List<string>();
				OnNextPreview(drawn);
				MainWindow.Click(main, "印刷プレビュー");
				Assert.Equal("KSA030", drawn[0].Split(' ')[0]);
			}
		}

		// 白紙印刷：一括印刷の画面でチェックした帳票だけが、データが無くても1枚ずつプリンタへ出る
		[Fact]
		public void BlankFormPrintPrintsTheTickedFormsToThePrinter()
		{
			using (var main = NewCaseInMain())
			{
				int job = LastJob();
				var printed = new List<string>();
				MainWindow.OnNextModal(f =>
				{
					var dialog = (PrintHakushiDialog)f;
					var grid = Find<HandDataGridView>(dialog, g => g.Parent is TabPage && ((TabPage)g.Parent).Text == "相続税申告書");
					foreach (DataGridViewRow row in grid.Rows)
					{
						string id = (string)row.Cells[(int)DataGridCol.ItemKey].Value;
						// Only S02000 and S15000 are ticked.
						row.Cells[(int)DataGridCol.Checkbox].Value = id == "S02000" || id == "S15000";
					}
					// onBeforePrint hands over the document built from the ticked rows, before it
					// prints.
					dialog.onBeforePrint += (ref HandDocument doc, DataGridView g) =>
					{
						foreach (DrawClass dc in doc.DrawClassList) printed.Add(dc.ID);
					};
					Find<Button>(dialog, b => b.Text == "印刷(&P)").PerformClick();
					dialog.Close();
				});
				MainWindow.Click(main, "白紙印刷");
				Assert.Equal(new[] { "S02000", "S15000" }, printed);
				Assert.True(LastJob() > job);
			}
		}

		// 専用の印刷クラスの無い帳票（第7表）は値のある行を1行1頁で、値のある行が無ければ1頁だけ印刷する
		[Fact]
		public void AFormWithoutItsOwnPrintClassPrintsTheRowsHoldingData()
		{
			// 法定相続分の無い相続人は第7表に載らない（第7表の行は入力したものだけ）
			using (var main = NewCaseInMain(0))
			{
				var rows = ((DB)MainWindow.Data(main).T).S070001;
				// The first pass has no filled rows, the second fills two; rows filled in the
				// first pass stay for the second.
				foreach (int filled in new[] { 0, 2 })
				{
					// Row i × 13 gives rows 0 and 13, the first row of each tab.
					for (int i = 0; i < filled; i++) rows[i * 13].C13 = 1000000m;  // 1つ目のタブの1行目、2つ目のタブの2行目
					var pages = new BitmapPages();
					MainWindow.OnNextModal(f =>
					{
						var dialog = (PrintHakushiDialog)f;
						dialog.PrintController = pages;
						var grid = Find<HandDataGridView>(dialog, g => g.Parent is TabPage && ((TabPage)g.Parent).Text == "相続税申告書");
						foreach (DataGridViewRow row in grid.Rows) row.Cells[(int)DataGridCol.Checkbox].Value = (string)row.Cells[(int)DataGridCol.ItemKey].Value == "S07000";
						Find<Button>(dialog, b => b.Text == "印刷(&P)").PerformClick();
						dialog.Close();
					});
					MainWindow.Click(main, "白紙印刷");
					// Worked example: 0 filled rows still prints 1 page, and 2 filled rows print
					// 2.
					Assert.Equal(Math.Max(filled, 1), pages.Count);
				}
			}
		}

		// 印刷（ツールバーとファイルのメニュー）は印刷のツールをまとめたメニュー：選んだツールが動く
		[Fact]
		public void ThePrintMenuHoldsThePrintToolsAndRunsThem()
		{
			using (var main = NewCaseInMain())
			{
				// Items of every ToolStrip on the main form, including the menu bar and the
				// toolbar.
				var items = main.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).ToList();
				var file = (ToolStripMenuItem)items.Single(i => i.Text == "ファイル");
				var menus = new[] { file.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "印刷"), items.Single(i => i.Text == "印刷") };
				foreach (ToolStripDropDownItem menu in menus)
				{
					Assert.True(menu.Enabled);
					Assert.Equal(new[] { "印刷プレビュー", "白紙印刷", "OCR印刷（相続税）", "OCR印刷（贈与税）", "遺産分割協議書印刷", "印字設定" },
						menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
				}
				Form shown = null;
				MainWindow.OnNextModal(f => { shown = f; f.Close(); });
				((ToolStripDropDownItem)menus[1]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "白紙印刷").PerformClick();
				Application.DoEvents();
				Assert.IsType<PrintHakushiDialog>(shown);
			}
		}

		// OCR 印刷：贈与税は受贈者が居なければ止める（SOZOKI044）。相続税は再計算してプリンタへ出る
		[Fact]
		public void OcrPrintStopsWithoutRecipientsAndPrintsTheInheritanceForms()
		{
			using (var main = NewCaseInMain())
			{
				int job = LastJob();
				string message = null;
				// Without donees, the gift tax OCR shows a message with this title and prints
				// nothing.
				MainWindow.OnNextModal(f => { message = f.Text; f.Close(); });
				MainWindow.Click(main, "OCR印刷（贈与税）");
				Assert.Equal("受贈者情報", message);
				MainWindow.Click(main, "OCR印刷（相続税）");
				Assert.True(LastJob() > job);
				// The stored total shows that the OCR print recalculated first: 30,000,000 +
				// 6,000,000 × 2 = 42,000,000.
				Assert.Equal(42000000m, MainWindow.Data(main)["S01000_T_1_2_2"].C);
			}
		}

		[Fact]
		public void TheFormsOwnPreviewButtonsShowTheirSheets()
		{
			using (var main = NewCaseInMain())
			{
				var drawn = new List<string>();
				MainWindow.OnNextModal(f =>
				{
					// The first dialog creates a new statement and confirms with OK.
					Find<Button>(f, b => b.Text.StartsWith("新規")).PerformClick();
					f.DialogResult = DialogResult.OK;
				});
				MainWindow.Open(main, "HHZ000_HYOKA", "取引相場のない株式（出資）の評価明細書");
				Find<TabControl>(main.ActiveMdiChild, t => true).SelectedIndex = 4;
				OnNextPreview(drawn);
				// The test expects this tool key to bring up the preview of the active form's
				// current tab.
				MainWindow.Click(main, "Tテキスト出力");
				// 判定表は新しい明細書（番号1）のもの
				Assert.Equal("HHZ0C1 1", drawn[0]);
				Assert.Contains("HHZ040_D_1_C1=1", drawn);

				drawn.Clear();
				MainWindow.Open(main, "S050F0_SHINK", "相続税の総額の計算書");
				MainWindow.OnNextModal(f =>
				{
					// The form's own preview button opens the preview over the dialog, so Later
					// captures it there.
					Later(f, p => { Inspect(p, drawn); p.Close(); });
					Find<Button>(f, b => b.Text == "印刷プレビュー(&P)").PerformClick();
					f.Close();
				});
				MainWindow.Click(main, "Tテキスト出力");
				// 基礎控除 4,200万円、相続人ごとの行
				Assert.Equal("S050F1 1", drawn[0]);
				Assert.Contains("S050F1_T_1_2_4=4200", drawn);
				Assert.Contains("S050F1_D_1_C3=次郎", drawn);

				// 小規模宅地等の選択のプレビューは、印を付けて区分を選んだ宅地を印刷する
				drawn.Clear();
				var db = (DB)MainWindow.Data(main).T;
				var lot = db.SZAIRI1.NewSZAIRI1Row();
				// A single land row that the lot selection dialog will list.
				lot.VIEWIDX = 1; lot.C1 = 1; lot.C2 = 1; lot.C3 = 1; lot.C101 = "宅　　　　地";
				db.SZAIRI1.AddSZAIRI1Row(lot);
				MainWindow.OnNextModal(f =>
				{
					// The chain runs from the first dialog to the selection dialog s, then from s
					// to its preview p.
					Later(f, s =>
					{
						Later(s, p => { Inspect(p, drawn); p.Close(); });
						var grid = s.Controls.OfType<DataGridView>().First();
						grid.Rows[0].Cells["Check"].Value = true;
						grid.Rows[0].Cells["C202"].Value = "80％特定居住用宅地等";
						Find<Button>(s, b => b.Text == "プレビュー(&P)").PerformClick();
						s.Close();
					});
					Find<Button>(f, b => b.Text.StartsWith("新規")).PerformClick();
					f.Close();
				});
				MainWindow.Open(main, "S11F21_SHINK", "小規模宅地等についての課税価格の計算明細書");
				Assert.Equal("S11F2X 1", drawn[0]);
				Assert.Contains("WSELTB_D_1_C202=80％特定居住用宅地等", drawn);
				Assert.Contains("WSELTB_D_1_C1=1", drawn);
			}
		}

		[Fact]
		public void OcrPrintsTheOcrFormsOfTheTaxAndOnlySchedule11Annex1WhenAmended()
		{
			var d = new DataManager();
			d.DataSet = new DB();
			d["X_SHINKOKUKUBUN"].S = "確定";
			// Bitmap pages keep the OCR prints off the printer.
			var print = new PrintSozoku(d) { PrintController = new BitmapPages() };
			print.OCR("OCR印刷（相続税）");
			// Each OCR call rebuilds the document's draw list, so PrintedForms shows only the
			// latest print.
			Assert.Equal(new[] { "S01000", "S08800", "S11F21", "S15000" }, PrintedForms(print));
			// 贈与税は受贈者毎：修正の受贈者だけに第三表（KSA030）が付く
			var db = (DB)d.DataSet;
			db.KZYUZO1.AddKZYUZO1Row(db.KZYUZO1.NewKZYUZO1Row());
			// Donee 1 is marked as amended and given a KSA0301 row, which the test expects to add
			// KSA030.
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
			// With the case marked amended, the inheritance tax OCR print is expected to hold only
			// S11F21.
			Assert.Equal(new[] { "S11F21" }, PrintedForms(print));
		}
	
		// 遺産分割協議書印刷：印刷の画面で選んだ側（設定に残る）に表題の頁、続いて一覧がプリンタへ出る
		[Fact]
		public void AgreementPrintPrintsTheTitleOnTheChosenSideThenTheList()
		{
			// The setting is global, so its old value is restored in finally.
			var setting = ConfigManager.GetInstance().Setting.SozokSetting;
			bool left = setting.IsPrintIsanbuTitleLeft;
			setting.IsPrintIsanbuTitleLeft = false;
			try
			{
				using (var main = NewCaseInMain())
				{
					int job = LastJob();
					var printed = new List<string>();
					MainWindow.OnNextModal(f =>
					{
						// Ticking the dialog's first check box is expected to save "title on the
						// left" to the setting.
						Find<CheckBox>(f, c => true).Checked = true;
						Find<Button>(f, b => b.Text == "印刷(&P)").PerformClick();
						foreach (DrawClass dc in ((PrintIsanbuDialog)f).Document.DrawClassList) if (!printed.Contains(dc.ID)) printed.Add(dc.ID);
					});
					MainWindow.Click(main, "遺産分割協議書印刷");
					// The title form comes first, then the list.
					Assert.Equal(new[] { "ISANCL", "ISANBU" }, printed.Take(2));
					Assert.True(setting.IsPrintIsanbuTitleLeft);
					Assert.True(LastJob() > job);
				}
			}
			finally
			{
				setting.IsPrintIsanbuTitleLeft = left;
			}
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
			// A record for the heir's number field, whose Row is the heir, so the lookup uses its
			// C1100 key.
			var rec = new OutRecClass(new FieldNameClass("KSOZK1_D_2_C1013"), RectangleF.Empty) { Row = heir };
			// パスワードが開かれていなければ番号は引けない
			Assert.Equal(string.Empty, PrintSozokuCommonCls.GetMyNumber_Sozok(rec, d, 0));
			d.CipherD.SetNewPassword("pw");
			// The number row is keyed by the heir's C1100 value "K1".
			d.CipherD.T.Tables["NUMBER1"].Rows.Add(1, "K1", "", "", "山田花子", "123456789018", "");
			string number = PrintSozokuCommonCls.GetMyNumber_Sozok(rec, d, 0);
			var setting = ConfigManager.GetInstance().Setting.SozokSetting;
			bool old = setting.IsS01000_T_P_2_1;
			try
			{
				setting.IsS01000_T_P_2_1 = true;
				PrintSozokuCommonCls.MyNumberPrintIsPrintSetting("S01000", ref rec, number, 0, 0);
				Assert.Equal("123456789018", rec.Text[0]);
				// The last argument 1 masks the number even with the setting on: 12 digits become
				// 12 asterisks.
				PrintSozokuCommonCls.MyNumberPrintIsPrintSetting("S01000", ref rec, number, 0, 1);
				Assert.Equal("************", rec.Text[0]);
				setting.IsS01000_T_P_2_1 = false;
				PrintSozokuCommonCls.MyNumberPrintIsPrintSetting("S01000", ref rec, number, 0, 0);
				// With the setting off, the last argument 0 masks too.
				Assert.Equal("************", rec.Text[0]);
			}
			finally
			{
				setting.IsS01000_T_P_2_1 = old;
			}
		}
	}
}
