/*
 * Joins X_ZEIRISHIADR1 and X_ZEIRISHIADR2 into X_ZEIRISHIADR, and splits that value back into the
 * two items.
 */
using System;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Sozok31.DB;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// ＣａｌｃｕｌａｔｅＫＺＫＩＨＯ の概要の説明です。
	/// </summary>
	public class CalculateKZKIHO : ICalculate
	{
		public string FormName
		{
			get{return "KZKIHO";}
		}

		/// <summary>
		///  印刷時に連結して表示するために、連結フィールドに値を入れる
		/// </summary>
		public void Calculate(DataManager D, EventArgs eventArgs_)
		{

			try
			{
				// Skipped when X_SAIKEISAN is 1; otherwise ADR1 passes through MojiRightSpaceAdd
				// with 24 before ADR2 is appended.
				if(D["X_SAIKEISAN"].I == 1) return;
				D["X_ZEIRISHIADR"].S = SozokuUtility.MojiRightSpaceAdd(D["X_ZEIRISHIADR1"].S, 24) + D["X_ZEIRISHIADR2"].S;
			}
			catch (Exception E)
			{
				throw E;
			}
		}


		/// <summary>
		///  連結フィールドの値を分割して、各フィールドに値を入れる
		/// </summary>
		public void PartExecute_Calculate(DataManager D, EventArgs eventArgs_)
		{

			try
			{
				string[] sAddr = SozokuUtility.Sozok_Addr(D["X_ZEIRISHIADR"].S);
				// Only a split into exactly two parts is written back; any other count leaves both
				// items unchanged.
				if(sAddr.Length == 2)
				{
					D["X_ZEIRISHIADR1"].SS = SozokuUtility.AddressTrim(sAddr[0]);
					D["X_ZEIRISHIADR2"].SS = SozokuUtility.AddressTrim(sAddr[1]);
				}
			}
			catch
			{
				// Any exception returns silently, keeping whichever assignment was already made.
				return;
			}
		}
	}
}
