/*
 * Reports whether any input has been entered for one prefixed field group in a DataManager. Each
 * method builds item keys from a fixed stem, the caller's prefix and section, row and item
 * numbers, and reads each key's S string. It returns true at the first value that is neither "0"
 * nor "". The methods share no state and may be called in any order. Any exception during lookup
 * ends the scan with false, including when dm_ is null.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.MahoujinShared31
{
	/// <summary>
	/// Subクラス 入力データ有無チェック
	/// </summary>
	public class HoteiTempData
	{
		/// <summary>
		/// 健康保険標準賞与関連ののデータ限定チェック
		/// </summary>
		/// <param name="Field_">接頭語プレフィックス ex:E101=E</param>
		/// <param name="dm_">データマネージャ</param>
		/// <returns>True=入っている False=入っていない</returns>
		public static bool Gokei_Check(string Field_, DataManager dm_)
		{
			// A value counts as entered only when S is neither "0" nor the empty string, so a
			// field holding zero is treated the same as a blank one. If the indexer throws on any
			// key, the remaining keys are never read and the method returns false even when
			// earlier data was absent but later data exists.
			try
			{
				#region "賞与支払届（本人分）　G"
				//「賞与支払届（本人分）（特定機構別紙１　被保険者賞与額情報）ブロック」のデータをチェック
				//8.報酬月額以外
				for (int i = 1; i <= 14; i++)
				{
					// The key ending in _8 of section 1 row 1 is never read, so a value there
					// alone cannot make the result true.
					if (i != 8)
					{
						// With Field_ "E" and i = 3, the key is "GHOTEI_T_E1_1_3". A null Field_
						// concatenates as empty, giving "GHOTEI_T_1_1_3".
						if (dm_["GHOTEI_T_" + Field_ + "1_1_" + i].S != "0" && dm_["GHOTEI_T_" + Field_ + "1_1_" + i].S != "")
						{
							return true;
						}
					}
				}
				//「賞与支払届（本人分）（特定機構別紙１　賞与・報酬支払状況等記載欄）ブロック
				for (int i = 1; i <= 11; i++)
				{
					if (dm_["GHOTEI_T_" + Field_ + "2_1_" + i].S != "0" && dm_["GHOTEI_T_" + Field_ + "2_1_" + i].S != "")
					{
						return true;
					}
				}
				//特別支給金額
				if (dm_["GHOTEI_T_" + Field_ + "2_2_1"].S != "0" && dm_["GHOTEI_T_" + Field_ + "2_2_1"].S != "")
				{
					return true;
				}
				#endregion
				#region "賞与支払届（本人分）　健"
				//「賞与支払届（本人分）（特定機構別紙２　被保険者賞与額情報）ブロック」のデータをチェック
				for (int i = 1; i <= 6; i++)
				{
					if (dm_["GHOTEI_T_" + Field_ + "3_1_" + i].S != "0" && dm_["GHOTEI_T_" + Field_ + "3_1_" + i].S != "")
					{
						return true;
					}
				}
				//標準賞与額
				if (dm_["GHOTEI_T_" + Field_ + "3_2_1"].S != "0" && dm_["GHOTEI_T_" + Field_ + "3_2_1"].S != "")
				{
					return true;
				}
				#endregion
				#region "賞与支払届（本人分）　厚"
				//「賞与支払届（本人分）（特定機構別紙３　被保険者賞与額情報）ブロック」のデータをチェック
				for (int i = 1; i <= 4; i++)
				{
					// Covers rows 1 through 4 of section 4 with ten items each, 40 keys in all.
					// For example, i = 2 and j = 10 reads "GHOTEI_T_E4_2_10" when Field_ is "E".
					// Row 5 and the 6_1 item are checked separately below.
					for (int j = 1; j <= 10; j++)
					{
						if (dm_["GHOTEI_T_" + Field_ + "4_" + i + "_" + j].S != "0" && dm_["GHOTEI_T_" + Field_ + "4_" + i + "_" + j].S != "")
						{
							return true;
						}
					}
				}
				//「賞与支払届（本人分）（特定機構別紙３　賞与支払状況等記載欄）ブロック
				for (int i = 1; i <= 5; i++)
				{
					if (dm_["GHOTEI_T_" + Field_ + "4_5_" + i].S != "0" && dm_["GHOTEI_T_" + Field_ + "4_5_" + i].S != "")
					{
						return true;
					}
				}
				//特別支給金額
				if (dm_["GHOTEI_T_" + Field_ + "4_6_1"].S != "0" && dm_["GHOTEI_T_" + Field_ + "4_6_1"].S != "")
				{
					return true;
				}
				#endregion
				#region "賞与支払届（同時決定2人目以降分）　健"
				//「賞与支払届（同時決定２人目以降分）（特定機構別紙２　被保険者賞与額情報）ブロック」のデータをチェック
				for (int i = 1; i <= 4; i++)
				{
					if (dm_["GHOTEI_T_" + Field_ + "5_1_" + i].S != "0" && dm_["GHOTEI_T_" + Field_ + "5_1_" + i].S != "")
					{
						return true;
					}
				}
				//標準賞与額
				if (dm_["GHOTEI_T_" + Field_ + "5_2_1"].S != "0" && dm_["GHOTEI_T_" + Field_ + "5_2_1"].S != "")
				{
					return true;
				}
				#endregion
				#region "賞与支払届（同時決定２人目以降分）　厚"
				//「賞与支払届（同時決定２人目以降分）（特定機構別紙３　被保険者賞与額情報）ブロック」のデータをチェック
				for (int i = 1; i <= 4; i++)
				{
					if (dm_["GHOTEI_T_" + Field_ + "6_1_" + i].S != "0" && dm_["GHOTEI_T_" + Field_ + "6_1_" + i].S != "")
					{
						return true;
					}
				}
				//標準賞与額
				if (dm_["GHOTEI_T_" + Field_ + "6_2_1"].S != "0" && dm_["GHOTEI_T_" + Field_ + "6_2_1"].S != "")
				{
					return true;
				}
				#endregion
				#region "賞与不支給報告（同時決定２人目以降分）"
				//「賞与不支給報告（同時決定２人目以降分）（厚年）ブロック」
				for (int i = 1; i <= 4; i++)
				{
					if (dm_["GHOTEI_T_" + Field_ + "7_1_" + i].S != "0" && dm_["GHOTEI_T_" + Field_ + "7_1_" + i].S != "")
					{
						return true;
					}
				}
				//支給不を支払った者の全員の総額
				if (dm_["GHOTEI_T_" + Field_ + "7_2_1"].S != "0" && dm_["GHOTEI_T_" + Field_ + "7_2_1"].S != "")
				{
					return true;
				}
				#endregion
			}
			catch
			{
				//なにもしない
			}
			// Reached when every listed key is "0" or empty, or when a lookup threw.
			return false;
		}

		/// <summary>
		/// 健康保険標準靴別・情報明細のデータ限定チェック
		/// </summary>
		/// <param name="Field_">接頭語プレフィックス ex:E101=E</param>
		/// <param name="dm_">データマネージャ</param>
		/// <returns>True=入っている False=入っていない</returns>
		public static bool Hikju_Check(string Field_, DataManager dm_)
		{
			try
			{
				#region "1枚目"
				//「１枚目ブロック」のデータをチェック
				for (int i = 1; i <= 9; i++)
				{
					// Items 1 to 9 are scanned except 8, so eight keys of section 1 row 1 are
					// read.
					if (i != 8)
					{
						if (dm_["GHKYJU_T_" + Field_ + "1_1_" + i].S != "0" && dm_["GHKYJU_T_" + Field_ + "1_1_" + i].S != "")
						{
							return true;
						}
					}
				}
				#endregion
				#region "2枚目"
				// Page two is read as uneven blocks. Rows 1 to 3 hold ten items each, rows 4 and 5
				// hold five, and rows 6 to 8 hold two. Rows 9, 10 and 11 each have a single item.
				for (int i = 1; i <= 3; i++)
				{
					for (int j = 1; j <= 10; j++)
					{
						if (dm_["GHKYJU_T_" + Field_ + "2_" + i + "_" + j].S != "0" && dm_["GHKYJU_T_" + Field_ + "2_" + i + "_" + j].S != "")
						{
							return true;
						}
					}
				}
				for (int i = 4; i <= 5; i++)
				{
					for (int j = 1; j <= 5; j++)
					{
						if (dm_["GHKYJU_T_" + Field_ + "2_" + i + "_" + j].S != "0" && dm_["GHKYJU_T_" + Field_ + "2_" + i + "_" + j].S != "")
						{
							return true;
						}
					}
				}
				// Row 11 is read before rows 6 to 10. The order changes only which key is touched
				// first, not the result, unless a lookup throws.
				if (dm_["GHKYJU_T_" + Field_ + "2_11_1"].S != "0" && dm_["GHKYJU_T_" + Field_ + "2_11_1"].S != "")
				{
					return true;
				}
				for (int i = 6; i <= 8; i++)
				{
					for (int j = 1; j <= 2; j++)
					{
						if (dm_["GHKYJU_T_" + Field_ + "2_" + i + "_" + j].S != "0" && dm_["GHKYJU_T_" + Field_ + "2_" + i + "_" + j].S != "")
						{
							return true;
						}
					}
				}
				if (dm_["GHKYJU_T_" + Field_ + "2_9_1"].S != "0" && dm_["GHKYJU_T_" + Field_ + "2_9_1"].S != "")
				{
					return true;
				}
				if (dm_["GHKYJU_T_" + Field_ + "2_10_1"].S != "0" && dm_["GHKYJU_T_" + Field_ + "2_10_1"].S != "")
				{
					return true;
				}
				#endregion
				#region "3枚目"
				//「３枚目ブロック」のデータをチェック
				if (dm_["GHKYJU_T_" + Field_ + "3_1_1"].S != "0" && dm_["GHKYJU_T_" + Field_ + "3_1_1"].S != "")
				{
					return true;
				}
				#endregion
			}
			catch
			{
				//なにもしない
			}
			// Same outcome as the first method: false when nothing counts as entered or when any
			// lookup failed.
			return false;
		}


		/// <summary>
		/// 健康保険標準ㇾﾉ別・情報明細のデータ限定チェック
		/// </summary>
		/// <param name="Field_">接頭語プレフィックス ex:E101=E</param>
		/// <param name="dm_">データマネージャ</param>
		/// <returns>True=入っている False=入っていない</returns>
		public static bool Haito_Check(string Field_, DataManager dm_)
		{
			try
			{
				#region "1枚目"
				//「１枚目ブロック」のデータをチェック
				for (int i = 1; i <= 18; i++)
				{
					// Items 4 to 12 and 17 are skipped with continue. Only items 1, 2, 3, 13, 14,
					// 15, 16 and 18 of section 1 row 1 are examined, eight keys.
					switch (i)
					{
						case 4:
						case 5:
						case 6:
						case 7:
						case 8:
						case 9:
						case 10:
						case 11:
						case 12:
						case 17:
							continue;
					}
					if (dm_["GHAITO_T_" + Field_ + "1_1_" + i].S != "0" && dm_["GHAITO_T_" + Field_ + "1_1_" + i].S != "")
					{
						return true;
					}
				}
				#endregion
				#region "2枚目"
				// Section 2 rows 1 to 8 alternate in size: odd rows are checked for six items,
				// rows 2 and 6 for two, and rows 4 and 8 for four.
				for (int i = 1; i <= 6; i++)
				{
					if (dm_["GHAITO_T_" + Field_ + "2_1_" + i].S != "0" && dm_["GHAITO_T_" + Field_ + "2_1_" + i].S != "")
					{
						return true;
					}
				}
				for (int i = 1; i <= 2; i++)
				{
					if (dm_["GHAITO_T_" + Field_ + "2_2_" + i].S != "0" && dm_["GHAITO_T_" + Field_ + "2_2_" + i].S != "")
					{
						return true;
					}
				}
				for (int i = 1; i <= 6; i++)
				{
					if (dm_["GHAITO_T_" + Field_ + "2_3_" + i].S != "0" && dm_["GHAITO_T_" + Field_ + "2_3_" + i].S != "")
					{
						return true;
					}
				}
				for (int i = 1; i <= 4; i++)
				{
					if (dm_["GHAITO_T_" + Field_ + "2_4_" + i].S != "0" && dm_["GHAITO_T_" + Field_ + "2_4_" + i].S != "")
					{
						return true;
					}
				}
				for (int i = 1; i <= 6; i++)
				{
					if (dm_["GHAITO_T_" + Field_ + "2_5_" + i].S != "0" && dm_["GHAITO_T_" + Field_ + "2_5_" + i].S != "")
					{
						return true;
					}
				}
				for (int i = 1; i <= 2; i++)
				{
					if (dm_["GHAITO_T_" + Field_ + "2_6_" + i].S != "0" && dm_["GHAITO_T_" + Field_ + "2_6_" + i].S != "")
					{
						return true;
					}
				}
				for (int i = 1; i <= 6; i++)
				{
					if (dm_["GHAITO_T_" + Field_ + "2_7_" + i].S != "0" && dm_["GHAITO_T_" + Field_ + "2_7_" + i].S != "")
					{
						return true;
					}
				}
				for (int i = 1; i <= 4; i++)
				{
					if (dm_["GHAITO_T_" + Field_ + "2_8_" + i].S != "0" && dm_["GHAITO_T_" + Field_ + "2_8_" + i].S != "")
					{
						return true;
					}
				}
				//「報酬月額訂正（該当月：２人目以降分）ブロック」
				if (dm_["GHAITO_T_" + Field_ + "3_2_1"].S != "0" && dm_["GHAITO_T_" + Field_ + "3_2_1"].S != "")
				{
					// Only item 3_2_1 of section 3 is read. No 3_1 key is checked by this method.
					return true;
				}
				#endregion
			}
			catch
			{
				//なにもしない
			}
			// False either because every listed key is "0" or empty, or because the catch absorbed
			// a failure part way through.
			return false;
		}
	}
}
