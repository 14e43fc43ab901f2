/*
 * Fills the era code KKIHON_T_1_1_8 from the era text X_SOZOKUDAYera each time Calculate runs;
 * every other field is left as entered.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 基本情報（KKIHON）の計算。
	/// 入力欄がほとんどで、計算で求めるのは相続開始日の年号コード（KKIHON_T_1_1_8）だけ。
	/// 第７表（S07000）が経過年数の計算でこの年号コードを読む。
	/// </summary>
	public class CalculateKKIHON : ICalculate
	{
		public string FormName
		{
			get{return "KKIHON";}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				// 年号コード（例：令和なら令和のコード、年号が空なら 0）
				D["KKIHON_T_1_1_8"].I = Utility.GengoNo(D["X_SOZOKUDAYera"].S);
			}
			catch (Exception E)
			{
				throw E;
			}
		}
	}
}
