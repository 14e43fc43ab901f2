using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 山林の評価明細書 HSANRI（HSANRI1）の計算。
	/// 財産リストの行（立木 SZAIRI1 の C2=7・C104=11、林地 C2=1・C104=10）とは CalculateCommon.IsSZAIRI1Row(D, C103, "HSANRI", 林地か) でつながる。
	/// 評価の計算に使う欄がどの列に当たるかがコードから決められないため、この計算は何も書き換えない。
	/// </summary>
	public class CalculateHSANRI : ICalculate
	{
		public string FormName
		{
			get{return "HSANRI";}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
		}
	}
}
