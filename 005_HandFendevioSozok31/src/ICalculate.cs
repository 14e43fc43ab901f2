using System;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 帳票ごとの計算クラスの共通インタフェース。
	/// CalculateMain は実装クラスを計算順に並べ、Calculate を呼び出し、失敗時は FormName で帳票を示す。
	/// </summary>
	public interface ICalculate
	{
		/// <summary>計算対象の処理経路名（帳票ID）</summary>
		string FormName { get; }

		/// <summary>帳票の計算を行います。</summary>
		void Calculate(DataManager D, EventArgs eventArgs_);
	}
}
