using System.Collections.Generic;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 相続人の画面（KSOZK1 の表の、キー C2 の相続人の行を表組で入力する）。
	/// 最初・前へ・次へ・最後は相続人（KSOZK11 の C1≠0 の行）を C1 の順に替える
	/// </summary>
	public class Table_KSOZK1 : FormMDIBaseTable
	{
		/// <summary>表のタブ（dpi が 96 でないときメイン画面が Dock を外す）</summary>
		public Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;

		protected override System.Windows.Forms.TabControl CreateTabControl()
		{
			ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			return ultraTabControl1;
		}

		public Table_KSOZK1(DataManager D, int C2_) : base(D, "KSOZK1", "KSOZK1", "C2", C2_)
		{
			SetSelectTable("KSOZK11", "C2", "C1<>0", "C1");
		}

		/// <summary>表示している相続人の氏名</summary>
		public string IsName { get; set; }

		/// <summary>相続人（KSOZK11 の C1≠0 の行）の氏名（C11）を C1 の順に返す。氏名の無い行は除く</summary>
		public static List<string> GetSozokNameList(DataManager D)
		{
			List<string> names = new List<string>();
			foreach (DataRow row in ((DB)D.T).KSOZK11.Select("C1<>0 AND C11<>''", "C1"))
			{
				names.Add((string)row["C11"]);
			}
			return names;
		}
	}
}
