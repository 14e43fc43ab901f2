using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSub
{
	/// <summary>
	/// 二次相続のシミュレーション（MUL010）の画面。選んだシミュレーション（MUL0101 の C2＝IsKey）の行と、その明細（MUL0102 の C2＝IsKey）を表組で入力する。
	/// </summary>
	public class Table_MUL010 : FormMDIBaseTable
	{
		public Table_MUL010(DataManager D, int C2_) : base(D, "MUL010", "二次相続", "C2", C2_)
		{
			this.Name = "Table_MUL010";
		}

		/// <summary>
		/// 按分割合の桁（基本情報 KKIHON_T_1_1_5 が 1 なら広い桁、Table_HKIHON と同じ）に合わせて表示し直す。
		/// 表組の列は値に合わせた幅で出るので、桁の数で欄の位置と幅を変える必要はなく、表示し直すだけでよい
		/// </summary>
		public void ChangeCellSize(bool Check_)
		{
			ReDraw();
		}

		/// <summary>データ受入の後：受け入れた値を表示し直す</summary>
		public void UkeireAfter()
		{
			DBReDraw();
			ReDraw();
		}
	}
}
