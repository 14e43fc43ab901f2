/*
 * Prints an ordered list of draw classes as one run of pages. OnBeginPrint resets every cursor and
 * skips to the first class that has target bits, and it also skips forward to FromPage when a page
 * range is set. Each OnPrintPage draws one target of the current class page, and NextPage then
 * advances the shared cursor made of drawClassIndex, targetflags and CurrentPageNo. Each class
 * page is printed once for every set bit in TargetFlags & Target.Target, lowest bit first, before
 * OnMorePage moves the class on. targetflags is static, so all instances share it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace Hand.Fendevio.Lambda.Print
{
	/// <summary>
	/// 描画クラスの並び（DrawClassList）を頁順に印刷するドキュメント。
	/// 1頁は1つの描画クラスの1頁を1つのターゲット（提出用・控用）で描いたもの。
	/// 描画クラスの頁を進め（OnMorePage）、尽きたら次の描画クラスへ進む。
	/// </summary>
	public class HandDocument : PrintDocument
	{
		/// <summary>
		/// 現在頁でまだ描いていないターゲット（Targets のビット和）
		/// </summary>
		public static int targetflags;

		/// <summary>
		/// 描画中の描画クラスの位置
		/// </summary>
		protected int drawClassIndex;

		public HandDocument()
		{
			DrawClassList = new ArrayList();
			DrawMyNumberDictionary = new Dictionary<int, DrawMyNumberCls>();
			EndPageNo = int.MaxValue;
		}

		public ArrayList DrawClassList { get; private set; }

		/// <summary>
		/// 描画毎の個人番号印字の記録
		/// </summary>
		public Dictionary<int, DrawMyNumberCls> DrawMyNumberDictionary { get; private set; }

		/// <summary>
		/// 印刷中の進行表示（印刷の間だけある）
		/// </summary>
		public HandPrintingDialog PrintingDlg { get; private set; }

		/// <summary>
		/// true にすると次の頁の前で印刷を止める
		/// </summary>
		public bool IsAbort { get; set; }

		/// <summary>
		/// 通しの頁番号（1から）
		/// </summary>
		public int CurrentPageNo { get; set; }

		/// <summary>
		/// 印刷する最後の通し頁番号
		/// </summary>
		public int EndPageNo { get; set; }

		/// <summary>
		/// プリンタの印刷可能領域
		/// </summary>
		public RectangleF PrintableRect { get; set; }

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			IsAbort = false;
			EndPageNo = int.MaxValue;
			drawClassIndex = 0;
			CurrentPageNo = 1;
			DrawMyNumberDictionary.Clear();
			foreach (DrawClass dc in DrawClassList)
			{
				dc.CurPageNo = 1;
				dc.PrintAction = e.PrintAction;
			}
			// 最初に描けるターゲットのある描画クラスから始める
			targetflags = 0;
			while (drawClassIndex < DrawClassList.Count && targetflags == 0)
			{
				DrawClass dc = (DrawClass)DrawClassList[drawClassIndex];
				// The targets to print are the bits present in both the class's TargetFlags and
				// its Target's Target.
				targetflags = dc.TargetFlags & dc.Target.Target;
				if (targetflags == 0) drawClassIndex++;
			}
			// 頁指定の印刷は FromPage の頁まで描かずに進める
			if (PrinterSettings.PrintRange == PrintRange.SomePages)
			{
				EndPageNo = PrinterSettings.ToPage;
				while (drawClassIndex < DrawClassList.Count && CurrentPageNo < PrinterSettings.FromPage)
				{
					// Clears the lowest set bit, as OnPrintPage does after drawing it, for example
					// 6 & 5 = 4. The page is therefore passed over without being drawn.
					targetflags &= targetflags - 1;
					NextPage();
				}
			}
			// Cancelling here means OnPrintPage never runs. That happens when no class has
			// targets, or when the skip has passed ToPage; for example, with FromPage 5 and ToPage
			// 3, CurrentPageNo 5 is greater than EndPageNo 3.
			if (drawClassIndex >= DrawClassList.Count || CurrentPageNo > EndPageNo)
			{
				e.Cancel = true;
				return;
			}
			// The dialog is created for previews too, because OnPrintPage always writes to it, but
			// it is shown only when printing to a printer.
			PrintingDlg = new HandPrintingDialog();
			if (e.PrintAction == PrintAction.PrintToPrinter)
			{
				PrintingDlg.Show();
			}
		}

		protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
		{
			base.OnQueryPageSettings(e);
			// This check runs before each page, so a stop requested during a page ends the run at
			// the next page, not in the middle of one.
			if (IsAbort)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// 現在の描画クラスの現在頁を、残っているターゲットのうち最小のもので描く
		/// </summary>
		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			// drawClassIndex is in range here, because OnBeginPrint and HasMorePages let a page
			// start only while targetflags is nonzero, and NextPage leaves it nonzero only on a
			// valid index.
			DrawClass dc = (DrawClass)DrawClassList[drawClassIndex];
			PrintingDlg.Caption = dc.DocumentName;
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;
			// GetValues returns the values in ascending order, so the lowest remaining target is
			// drawn, and the break ensures exactly one target per page.
			foreach (int target in Enum.GetValues(typeof(Targets)))
			{
				if ((targetflags & target) != 0)
				{
					// Colour is used only for a colour form that is drawn for the OFFICIAL target.
					dc.IsColor = dc.IsColorForm && target == (int)Targets.OFFICIAL;
					dc.Draw(e.Graphics, target);
					targetflags &= ~target;
					break;
				}
			}
			PrintingDlg.Value++;

			NextPage();
			// Printing continues while bits remain and the next page number is within EndPageNo;
			// for example, with ToPage 3, printing stops after page 3 because CurrentPageNo has
			// become 4.
			e.HasMorePages = targetflags != 0 && CurrentPageNo <= EndPageNo;
			if (PrintingDlg.IsCancel)
			{
				// The abort takes effect in OnQueryPageSettings of the next page.
				IsAbort = true;
			}
		}

		/// <summary>
		/// 次の頁へ：同じ頁の残りのターゲット、描画クラスの次頁、次の描画クラスの順
		/// </summary>
		private void NextPage()
		{
			// If targets remain for the same class page, only the page number advances and the
			// same class is drawn again with its next bit.
			if (targetflags != 0)
			{
				CurrentPageNo++;
				return;
			}
			CurrentPageNo++;
			DrawClass dc = (DrawClass)DrawClassList[drawClassIndex];
			// When OnMorePage reports another page, that page's target bits are reloaded;
			// otherwise targetflags stays 0 and the loop below moves to the next class.
			if (dc.OnMorePage())
			{
				targetflags = dc.TargetFlags & dc.Target.Target;
			}
			// The loop skips classes that have no target bits. When none remain, it ends with
			// drawClassIndex equal to Count and targetflags equal to 0, which OnPrintPage reads as
			// the last page.
			while (targetflags == 0 && ++drawClassIndex < DrawClassList.Count)
			{
				DrawClass next = (DrawClass)DrawClassList[drawClassIndex];
				targetflags = next.TargetFlags & next.Target.Target;
			}
		}

		protected override void OnEndPrint(PrintEventArgs e)
		{
			base.OnEndPrint(e);
			// PrintingDlg is null when OnBeginPrint cancelled before creating it. Setting it to
			// null afterwards makes the next run create a fresh dialog.
			if (PrintingDlg != null)
			{
				PrintingDlg.Dispose();
				PrintingDlg = null;
			}
		}
	}
}
