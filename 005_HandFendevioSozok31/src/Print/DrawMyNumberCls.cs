/*
 * An immutable record, filled once in the constructor, of one draw pass: the ID, the document
 * name, the print action and whether a personal number was written.
 */
using System.Drawing.Printing;

namespace Hand.Fendevio.Lambda.Print
{
	/// <summary>
	/// 1回の描画で個人番号を印字したかの記録（マイナンバーのアクセスログ用）
	/// </summary>
	public class DrawMyNumberCls
	{
		public DrawMyNumberCls(string id_, string documentName_, PrintAction printAction_, bool isMyNumberWrite_)
		{
			ID = id_;
			DocumentName = documentName_;
			PrintAction = printAction_;
			IsMyNumberWrite = isMyNumberWrite_;
		}

		public string ID { get; private set; }

		public string DocumentName { get; private set; }

		public PrintAction PrintAction { get; private set; }

		public bool IsMyNumberWrite { get; private set; }
	}
}
