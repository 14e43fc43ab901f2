/*
 * Holds one form's ID, its document name (initially the ID) and its draw classes in print order.
 * The DataSet constructor stores no DataManager, so that property stays null.
 */
using System.Data;

namespace Hand.Fendevio.Lambda.Print
{
	/// <summary>
	/// 1つの印刷物（帳票1種類）を表すクラス。描画クラス（DrawClass）を印刷順に持つ。
	/// </summary>
	public class PrintClass
	{
		/// <summary>
		/// 印刷順の描画クラス
		/// </summary>
		protected DrawClassCollection drawClasses = new DrawClassCollection();

		public PrintClass(string id_, DataSet ds_)
		{
			ID = id_;
			DocumentName = id_;
		}

		public PrintClass(string id_, DataManager dm_)
		{
			ID = id_;
			DocumentName = id_;
			DataManager = dm_;
		}

		public string ID { get; set; }

		public string DocumentName { get; set; }

		public DataManager DataManager { get; private set; }

		public DrawClassCollection DrawClasses
		{
			get { return drawClasses; }
		}
	}
}
