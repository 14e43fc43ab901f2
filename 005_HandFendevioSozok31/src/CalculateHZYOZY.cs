using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 上場株式の評価明細書 HZYOZY（HZYOZY1）の計算。
	/// 財産リストの行（SZAIRI1 の C2=4・C104=5）とは CalculateCommon.IsSZAIRI1Row(D, C103, "HZYOZY", false) でつながる。
	/// 評価の計算に使う欄がどの列に当たるかがコードから決められないため、この計算は何も書き換えない。
	/// </summary>
	public class CalculateHZYOZY : ICalculate
	{
		public string FormName
		{
			get{return "HZYOZY";}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
		}
	}
}
