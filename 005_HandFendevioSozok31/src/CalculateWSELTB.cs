/*
 * Both entry points have empty bodies. Neither Calculate nor RowCalculate reads or writes any
 * table, so recalculating the form registered as "WSELTB" has no effect on the data.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 財産の選択作業表（WSELTB1、小規模宅地等・一の宅地・特例農地の選択画面の行）の計算。
	/// 選んだ行（C2=1）の区分（C202）と面積（C204）は、作成ボタン（CalculateCommon.F11MakeButtonClick・
	/// F23MakeButtonClick）がそのまま財産リストに写す入力値で、行の変更で計算して求める欄はコードからは見つからない。
	/// そのためこの計算は何も書き換えない。
	/// </summary>
	public class CalculateWSELTB : ICalculate
	{
		public string FormName
		{
			get{return "WSELTB";}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
		}

		/// <summary>
		/// 選択画面で行が変更されたときの計算
		/// </summary>
		public void RowCalculate(DataManager D, DB.WSELTB1Row WSELTB1Row_)
		{
		}
	}
}
