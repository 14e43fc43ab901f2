using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 気配相場等のある株式の評価明細書 HTENTO（HTENTO1）の計算。
	/// 財産リストの行（SZAIRI1 の C2=4・C104=6）とは CalculateCommon.IsSZAIRI1Row(D, C103, "HTENTO", false) でつながる。
	/// 評価の計算に使う欄がどの列に当たるかがコードから決められないため、この計算は何も書き換えない。
	/// </summary>
	public class CalculateHTENTO : ICalculate
	{
		public string FormName
		{
			get{return "HTENTO";}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
		}
	}
}
