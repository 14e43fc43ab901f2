using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda {
	public static partial class Utility {
		/// <summary>
		/// 96dpi で決めた最小の大きさを画面の dpi に合わせてフォームに付ける
		/// </summary>
		public static void FormMinimumSizeChange(Form form_, Size size_) {
			using (Graphics g = form_.CreateGraphics()) {
				form_.MinimumSize = new Size((int)(size_.Width * g.DpiX / 96f), (int)(size_.Height * g.DpiY / 96f));
			}
		}
	}
}
