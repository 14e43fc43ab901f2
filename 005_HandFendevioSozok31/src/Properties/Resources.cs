/*
 * Supplies one icon per screen group, each created on first access and then cached in its static
 * field. Every icon is a blank 16x16 image, or the system application icon if creating one fails.
 */
using System;
using System.Drawing;

namespace Hand.Fendevio.Sozok31.Properties
{
	/// <summary>
	/// プログラムの画像（帳票の区分ごとの画面のアイコン）。絵は無いので、白紙のアイコンを区分ごとに一つ作る
	/// </summary>
	internal static class Resources
	{
		private static Icon kihon;
		private static Icon hojinzei;
		private static Icon tihouzei;
		private static Icon itiran;

		/// <summary>基本情報の画面</summary>
		internal static Icon Kihon { get { return kihon ?? (kihon = Blank()); } }
		/// <summary>評価明細書の画面</summary>
		internal static Icon Hojinzei { get { return hojinzei ?? (hojinzei = Blank()); } }
		/// <summary>申告書の画面</summary>
		internal static Icon Tihouzei { get { return tihouzei ?? (tihouzei = Blank()); } }
		/// <summary>その他・贈与税などの画面</summary>
		internal static Icon Itiran { get { return itiran ?? (itiran = Blank()); } }

		private static Icon Blank()
		{
			try
			{
				// GetHicon makes a separate icon handle, so disposing the bitmap here leaves the
				// returned icon usable.
				using (Bitmap bitmap = new Bitmap(16, 16))
				{
					return Icon.FromHandle(bitmap.GetHicon());
				}
			}
			catch (Exception)
			{
				return SystemIcons.Application;
			}
		}
	}
}
