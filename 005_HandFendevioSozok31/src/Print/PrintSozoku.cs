/*
 * Entry points for printing from the main form. Load turns a form ID into a print class: it first
 * looks for a Print<ID> type by reflection, and otherwise builds a generic class around a single
 * draw class. CreateDocument joins the draw classes of one or more print classes into a
 * SozokDocument and keeps it in Document. Preview shows that document in a dialog, OCR prints
 * straight through PrintOut and Print, and Hakushi and Isanbu hand the work to their own dialogs.
 * After each preview or print, the document and the DataManager go to the personal-number access
 * log.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Sozok31.Print
{
	/// <summary>
	/// FormMain の印刷の入口：プレビュー（Preview）、白紙印刷（Hakushi）、OCR 印刷（OCR）、
	/// 遺産分割協議書印刷（Isanbu）。帳票 ID から印刷クラス Print＜ID＞ を作り（Load）、
	/// その描画クラスを SozokDocument に並べて、プレビューかプリンタへ出す。
	/// </summary>
	public class PrintSozoku
	{
		/// <summary>
		/// 印刷・プレビューの実行中（二重起動の防止）
		/// </summary>
		public static bool IsActived;

		/// <summary>
		/// OCR 印刷（相続税）の帳票：OCR 用紙の第1表、第8の8表、第11表付表1、第15表
		/// </summary>
		private static readonly string[] OCR相続税 = { "S01000", "S08800", "S11F21", "S15000" };

		/// <summary>
		/// OCR 印刷（贈与税）の帳票：第一表、第一表の二、第二表、第三表
		/// </summary>
		private static readonly string[] OCR贈与税 = { "KSA010", "KSA011", "KSA020", "KSA030" };

		private DataManager dataManager;

		public PrintSozoku(DataManager dm_)
		{
			dataManager = dm_;
		}

		/// <summary>
		/// 呼出し元のメイン画面
		/// </summary>
		public Form IsFormMain { get; set; }

		/// <summary>
		/// プレビューの印字設定ボタンを使えるか
		/// </summary>
		public bool IsOption2 { get; set; }

		/// <summary>
		/// プレビューの印字設定ボタン
		/// </summary>
		public event PrintPreviewDialog.EventHandlerButtonClick Option2_Click;

		/// <summary>
		/// 印刷の出力先。null ならドキュメントの標準（システムのプリンタ）
		/// </summary>
		public PrintController PrintController { get; set; }

		/// <summary>
		/// 直近に作った印刷ドキュメント
		/// </summary>
		public SozokDocument Document { get; private set; }

		/// <summary>
		/// 帳票 ID の印刷クラス（Print＜ID＞、遺産分割協議書の ISANCL・ISANCR は PrintISANBU）を作る。
		/// 専用の印刷クラスの無い帳票は、その ID の描画クラス1つの印刷クラスにする（明細の表 ID＋1 があれば値のある行を1行1頁、無ければ1頁）。
		/// </summary>
		public static SozokuPrintClass Load(string id_, DataManager dm_)
		{
			// 一括印刷の一覧の ID は書式の ID に「_T」（提出用）・「_H」（控用）・「_C」（カラー）を付けたもの：その書式で印刷する
			if (id_.Length == 8 && id_[6] == '_')
			{
				// Only an 8-character ID with an underscore at index 6 is trimmed, for example
				// S01000_T to S01000; IDs of other shapes pass unchanged.
				id_ = id_.Substring(0, 6);
			}
			// For example, S01000 looks for Hand.Fendevio.Sozok31.PrintS01000 in this assembly,
			// while both ISANCL and ISANCR map to PrintISANBU.
			string className = (id_ == "ISANCL" || id_ == "ISANCR") ? "PrintISANBU" : "Print" + id_;
			Type type = typeof(PrintSozoku).Assembly.GetType("Hand.Fendevio.Sozok31." + className);
			SozokuPrintClass spc;
			// A type that is found but does not derive from SozokuPrintClass also falls back to
			// the generic print class.
			if (type != null && typeof(SozokuPrintClass).IsAssignableFrom(type))
			{
				// The type needs a public constructor taking a string and a DataManager; otherwise
				// CreateInstance throws.
				spc = (SozokuPrintClass)Activator.CreateInstance(type, id_, dm_);
				// 遺産分割協議書の表題は設定の側（左頁・右頁）に置く
				if (spc is PrintISANBU)
				{
					((PrintISANBU)spc).IsTitleLeft = ConfigManager.GetInstance().Setting.SozokSetting.IsPrintIsanbuTitleLeft;
				}
			}
			else
			{
				spc = new SozokuPrintClass(id_, dm_);
				spc.DrawClasses.Add(new SozokuDrawClass(id_, "SozokPrn31.dll", dm_));
				// 明細の表（ID＋1）があれば値のある行を1行1頁で印刷する（第７表の行は前もってタブ C1・表示位置 C5 を持つ）
				if (((System.Data.DataSet)dm_.T).Tables.Contains(id_ + "1"))
				{
					// For example, S01000 uses the detail table S010001, with its rows ordered by
					// VIEWIDX.
					spc.DBID = id_ + "1";
					spc.SortCol = "VIEWIDX";
					// Only S07000 passes columns to EmptyRowExclusion; every other form passes an
					// empty array.
					spc.EmptyRowExclusion = id_ == "S07000" ? new string[] { "C1", "C5" } : new string[0];
				}
			}
			return spc;
		}

		/// <summary>
		/// 白紙印刷：帳票を選ぶ画面（PrintHakushiDialog）を開き、選んだ帳票を白紙に印刷する
		/// </summary>
		public void Hakushi()
		{
			using (PrintHakushiDialog dialog = new PrintHakushiDialog())
			{
				dialog.DataManager = dataManager;
				dialog.PrintController = PrintController;
				dialog.ShowDialog(IsFormMain);
			}
		}

		/// <summary>
		/// OCR 印刷：key_ が「OCR印刷（贈与税）」なら贈与税の OCR 帳票、それ以外は相続税の OCR 帳票。
		/// 修正申告の相続税は第11表付表1だけを OCR 用紙に印刷する。
		/// </summary>
		public void OCR(string key_)
		{
			List<string> ids = new List<string>();
			if (key_ == "OCR印刷（贈与税）")
			{
				ids.AddRange(OCR贈与税);
			}
			else if (dataManager["X_SHINKOKUKUBUN"].S == "修正")
			{
				ids.Add("S11F21");
			}
			else
			{
				ids.AddRange(OCR相続税);
			}
			// key_ also becomes the document name, which is the job name of the print.
			PrintOut(ids, PrintByFormType.OCR, key_);
		}

		/// <summary>
		/// 帳票 id_ の印刷プレビューを表示する（pageNo_ が -1 でなければその頁から）
		/// </summary>
		public void Preview(string id_, int pageNo_)
		{
			SozokuPrintClass spc = Load(id_, dataManager);
			// Called without filters; PrintOut instead passes recipient filters for KSA forms.
			spc.SetSelectedItems();
			using (PrintPreviewDialog dialog = new PrintPreviewDialog(id_))
			{
				dialog.ID = id_;
				dialog.IsDataManager = dataManager;
				dialog.IsDefPageNo = pageNo_;
				// CreateDocument also stores the document in Document.
				dialog.Document = CreateDocument(new SozokuPrintClass[] { spc }, spc.DocumentName);
				dialog.Text = string.Format("印刷プレビュー《{0}》", spc.DocumentName);
				dialog.formMainBase = IsFormMain as FormMainBase;
				dialog.Option2 = IsOption2;
				if (Option2_Click != null)
				{
					dialog.Option2_Click += Option2_Click;
				}
				dialog.ShowDialog(IsFormMain);
				// 最後の描画（プレビューか、プレビューからの印刷）で個人番号を描いていればアクセスログに書く
				SozokMyNumberLog.WritePrintLog((Lambda.Print.HandDocument)dialog.Document, dataManager);
			}
		}

		/// <summary>
		/// 遺産分割協議書印刷：印刷の画面（PrintIsanbuDialog、用紙はプレビューと同じ B4）でプリンタ・表題の側（左頁 ISANCL か右頁 ISANCR）・部数を選び、
		/// OK で表題の頁と一覧の頁を印刷する
		/// </summary>
		public void Isanbu()
		{
			using (PrintIsanbuDialog dialog = new PrintIsanbuDialog())
			{
				dialog.DataManager = dataManager;
				dialog.Printer = new PrinterManager(PrintMode.ZOKUGARA_B);
				if (dialog.ShowDialog(IsFormMain) == DialogResult.OK)
				{
					// The log is written only when the dialog closed with OK, which happens after
					// its buttonOK_Click printed.
					SozokMyNumberLog.WritePrintLog(dialog.Document, dataManager);
				}
			}
		}

		#region 内部処理
		/// <summary>
		/// 帳票を順に印刷する。贈与税の帳票（KSA）は受贈者（KZYUZO1 の C2）毎に選ぶ
		/// </summary>
		private void PrintOut(List<string> ids_, PrintByFormType printBy_, string documentName_)
		{
			List<string> columns = new List<string>();
			List<int> recipients = new List<int>();
			// Rows are sorted by VIEWIDX, so recipients follow display order, and each one gets a
			// matching "C2=" condition that keeps the two lists the same length.
			foreach (DB.KZYUZO1Row row in ((DB)dataManager.T).KZYUZO1.Select(string.Empty, "VIEWIDX"))
			{
				columns.Add("C2=");
				recipients.Add(row.C2);
			}
			List<SozokuPrintClass> list = new List<SozokuPrintClass>();
			foreach (string id in ids_)
			{
				SozokuPrintClass spc = Load(id, dataManager);
				spc.PrintBy = printBy_;
				if (id.StartsWith("KSA"))
				{
					// Every KSA form receives the same recipient lists.
					spc.SetSelectedItems(columns, recipients);
				}
				else
				{
					spc.SetSelectedItems();
				}
				list.Add(spc);
			}
			Print(CreateDocument(list, documentName_));
		}

		/// <summary>
		/// 印刷クラスの描画クラスを順に並べたドキュメントを作る
		/// </summary>
		internal SozokDocument CreateDocument(IEnumerable<SozokuPrintClass> printClasses_, string documentName_)
		{
			SozokDocument doc = new SozokDocument();
			doc.DocumentName = documentName_;
			doc.IsMyNumberPrintHantei = true;
			doc.IsCopies = 1;
			foreach (SozokuPrintClass spc in printClasses_)
			{
				// Draw classes are appended in the order of printClasses_, which becomes the page
				// order of the printed document.
				doc.DrawClassList.AddRange(spc.DrawClasses);
			}
			Document = doc;
			return doc;
		}

		internal void Print(SozokDocument doc_)
		{
			if (PrintController != null)
			{
				doc_.PrintController = PrintController;
			}
			// PrintDocument.Print returns only after every page has been produced, so the log
			// below sees the finished run.
			doc_.Print();
			SozokMyNumberLog.WritePrintLog(doc_, dataManager);
		}
		#endregion
	}
}
