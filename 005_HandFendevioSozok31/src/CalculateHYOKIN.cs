using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 預貯金の評価明細書 HYOKIN（HYOKIN1）の計算。
	/// 財産リストの行（SZAIRI1 の C2=5・C104=9）とは CalculateCommon.IsSZAIRI1Row(D, C103, "HYOKIN", false) でつながる。
	/// 評価の計算に使う欄がどの列に当たるかがコードから決められないため、この計算は何も書き換えない。
	/// </summary>
	public class CalculateHYOKIN : ICalculate
	{
		public string FormName
		{
			get{return "HYOKIN";}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
		}
	}
}
