using System.Collections.Generic;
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
		protected List<DrawClass> drawClasses = new List<DrawClass>();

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

		public List<DrawClass> DrawClasses
		{
			get { return drawClasses; }
		}
	}
}
