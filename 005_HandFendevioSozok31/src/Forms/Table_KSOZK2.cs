using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 修正申告の相続人の画面（表示と入力は Table_KSOZK1 と同じ）
	/// </summary>
	public class Table_KSOZK2 : Table_KSOZK1
	{
		public Table_KSOZK2(DataManager D, int C2_) : base(D, C2_)
		{
		}
	}
}
