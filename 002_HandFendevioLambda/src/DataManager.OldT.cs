using System.Data;

namespace Hand.Fendevio.Lambda {
	public partial class DataManager {
		private DataSet oldDataSet = new DataSet();

		/// <summary>
		/// 旧形式のデータ（今の表の形に無い、古い形の表）。表があれば ConvertMain.Open が
		/// Utility.MoveToNewDB で今の表へ移す。無ければ表の無いデータセット
		/// </summary>
		public DataSet OldT {
			get { return oldDataSet; }
			set { oldDataSet = value ?? new DataSet(); }
		}
	}
}
