/*
 * Converts and opens the data set held by a DataManager. NewHenkan reads the filing settings and
 * runs a fresh conversion. Syusei reopens the data and picks an amended-return conversion based on
 * the stored filing category. Open first moves any old-format tables into the current data set and
 * reloads the menu. It then upgrades the fields step by step according to the stored version
 * number. Both conversion paths, and BeforeCovertProc, set the shared static
 * CalculateMain.IsCalculateGroup to 10.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Reflection;
using System.IO;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.MahoujinCommon2;
using Hand.Fendevio.Sozok31;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// データ変換処理
	/// </summary>
	public static class ConvertMain
	{
		/// <summary>
		/// 新規変換
		/// </summary>
		/// <param name="D"></param>
		public static void NewHenkan(DataManager D)
		{ 
			//申告日、申告区分、再計算情報の読込
			SozokCommonCls.Read15(D);

			ConvertHenkan.Execute(D);

			//変換後の全計算はリコンパイルとする
			CalculateMain.IsCalculateGroup = 10;
		}

		/// <summary>
		/// 修正更正変換 
		/// </summary>
		/// <param name="D"></param>
		public static void Syusei(DataManager D)
		{
			//修正更正の場合は Status を OPEN にする
			D["X_STATUS"].SS = DataStatusType.OPEN.ToString();

			//確定のDBを受け取った場合
			if (D["X_SHINKOKUKUBUN"].S == "確定")
			{
				// Only the exact string "確定" takes this branch; any other value, including an
				// empty one, goes to the amended-to-amended conversion. Both calls receive the
				// same X_Ban value.
				ConvertSyusei.Execute_Kakutei_To_Syusei(D, D["X_Ban"].S);
			}
				//修正更正のDBを受け取った場合
			else
			{
				ConvertSyusei.Execute_Syusei_To_Syusei(D, D["X_Ban"].S);
			}

			//変換後の全計算はリコンパイルとする
			CalculateMain.IsCalculateGroup = 10;
		}

		/// <summary>
		/// DataProviderBaseクラスが持つメソッド
		/// テーブルのロード前に呼びだす処理を記述します
		/// </summary>
		/// <param name="dataManager_"></param>
		public static void BeforeLoadProc(DataManager dataManager_)
		{

		}

		/// <summary>
		/// DataProviderBaseクラスが持つメソッド
		/// 変換前に呼びだす処理を記述します
		/// </summary>
		/// <param name="dataManager_"></param>
		public static void BeforeCovertProc(DataManager dataManager_, IDialogProgress dialog_, MessageManager messageMan_)
		{
			//計算場所フラグ
			CalculateMain.IsCalculateGroup = 10;
		}

		/// <summary>
		/// DataProviderBaseクラスが持つ仮想メソッド
		/// 変換後、計算後の処理を記述してください
		/// </summary>
		/// <param name="dataManager_"></param>
		public static void AfterCovertCalculateProc(DataManager dataManager_, IDialogProgress dialog_, MessageManager messageMan_)
		{

		}

		/// <summary>
		/// バージョンのチェックを行い、古いバージョンのDBを現在のバージョンに変換する
		/// </summary>
		/// <param name="D">データマネージャのデータセット</param>
		public static void Open(DataManager D)
		{
			// If X_Version cannot be parsed, version stays 0, TryParse returns false, and no field
			// upgrade runs.
			double version = 0;
			try
			{
				// This runs before X_Version is read, so the version that gets checked is the one
				// present after any migration into D.T.
				MatchingVersion(D);

				if (double.TryParse(D["X_Version"].S, out version))
				{
					// Upgrades are chained. For example, "1" or "0.5" runs 1→2 and then 2→3, and
					// "1.5" or "2" runs only 2→3. Any value above 2, such as "3", is left
					// untouched.
					if (version <= 1)
					{
						Convert100To200(D);
						Convert200To300(D);
					}
					else if (version <= 2)
					{
						Convert200To300(D);
					}
				}
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// バージョン1.00のDBにバージョン2.00で追加されたフィールドの初期値セットを行う
		/// </summary>
		/// <param name="D">処理対象データマネージャー</param>
		public static void Convert100To200(DataManager D)
		{
			// Each table is read in full, because the empty filter matches every row, and is
			// sorted by C1. Each new value gets its matching A_ attribute set to 2 in the same
			// edit.
			try
			{
				//相成債務
				foreach (DataRow n in ((DB)D.T).KSA0101.Select(string.Empty, "C1"))
				{
					DB.KSA0101Row row = (DB.KSA0101Row)n;
					
					row.BeginEdit();
					{
						row.C315 = 0;
						row.A_C315 = 2;
					}
					row.EndEdit();
				}

				//相成債務明細
				foreach (DataRow n in ((DB)D.T).KSA0111.Select(string.Empty, "C1"))
				{
					DB.KSA0111Row row = (DB.KSA0111Row)n;

					row.BeginEdit();
					{
						row.C322 = 0;
						row.A_C322 = 2;
						row.C611 = "";
						row.A_C611 = 2;
						row.C612 = 0;
						row.A_C612 = 2;
						row.C613 = 0;
						row.A_C613 = 2;
						row.C614 = 0;
						row.A_C614 = 2;
					}
					row.EndEdit();
				}

				//債務
				foreach (DataRow n in ((DB)D.T).KSA0301.Select(string.Empty, "C1"))
				{
					DB.KSA0301Row row = (DB.KSA0301Row)n;

					row.BeginEdit();
					{
						row.C315 = 0;
						row.A_C315 = 2;
						row.C1322 = 0;
						row.A_C1322 = 2;
					}
					row.EndEdit();
				}

				//障害者
				foreach (DataRow n in ((DB)D.T).TEA0651.Select(string.Empty, "C1"))
				{
					DB.TEA0651Row row = (DB.TEA0651Row)n;

					row.BeginEdit();
					{
						row.C254 = "無";
						row.A_C254 = 2;
						row.C255 = "無";
						row.A_C255 = 2;
						row.C644 = "無";
						row.A_C644 = 2;
						row.C645 = "無";
						row.A_C645 = 2;
					}
					row.EndEdit();
				}

				// A nonzero C10 is reduced by 30, so 45 becomes 15. A zero stays zero and a null
				// becomes 0. Running this twice would subtract 30 again, which is why Open only
				// calls it for version ≤ 1.
				foreach (DB.KZYUZO1Row row in ((DB)D.T).KZYUZO1.Select(string.Empty, "VIEWIDX"))
				{
					row.BeginEdit();
					{
						if (!row.IsC10Null())
						{
							if (row.C10 != 0)
							{
								row.C10 = row.C10 - 30;
							}
						}
						else 
						{
							//デフォルト値は0
							row.C10 = 0;
						}
					}
					row.EndEdit();
				}

				//所有不動産書面
				foreach (DB.KZTPZ11Row row in ((DB)D.T).KZTPZ11.Select(string.Empty, "VIEWIDX"))
				{
					row.BeginEdit();
					{
						// When A_C13 is null it becomes 4 first, so such rows fail the A_C13 == 3
						// test below and keep their C13. A row with A_C13 = 3 and C13 = 40 ends
						// with C13 = 10.
						if (row.IsA_C13Null()) { row.A_C13 = 4; }
						if (!row.IsC13Null())
						{
							if (row.A_C13 == 3 && row.C13 != 0)
							{ row.C13 = row.C13 - 30; }
						}
						else 
						{
							//デフォルト値は0
							row.C13 = 0;
						}
					}
					row.EndEdit();
				}

				//所有会員権書面
				foreach (DB.KZTPZ21Row row in ((DB)D.T).KZTPZ21.Select(string.Empty, "VIEWIDX"))
				{
					row.BeginEdit();
					{
						// Uses the same rule as KZTPZ11: a null attribute becomes 4, and only rows
						// with attribute 3 and a nonzero C13 are shifted by 30.
						if (row.IsA_C13Null()) { row.A_C13 = 4; }
						if (!row.IsC13Null())
						{
							if (row.A_C13 == 3 && row.C13 != 0)
							{ row.C13 = row.C13 - 30; }
						}
						else
						{
							//デフォルト値は0
							row.C13 = 0;
						}
					}
					row.EndEdit();
				}
			}
			catch
			{
				throw;
			}
		}
		
		/// <summary>
		/// バージョン2.00のDBを3.00のDBに変換する処理
		/// </summary>
		/// <param name="D">データマネージャー</param>
		public static void Convert200To300(DataManager D)
		{
			try
			{
				foreach (DB.TEZ0211Row row in ((DB)D.T).TEZ0211.Select())
				{
					row.BeginEdit();

					{
						// Nulls count as 0. For example, C1601..C1605 = 100, null, 50, 0, 20 gives
						// C1611 = 170. When C61 is null or not 1, C1611 keeps its old value.
						if ((!row.IsC61Null()) && (row.C61 == 1))
						{
							//1611　C61が1の場合のみこの算出を行う
							row.C1611 = (row.IsC1601Null() ? 0 : row.C1601)
										+ (row.IsC1602Null() ? 0 : row.C1602)
										+ (row.IsC1603Null() ? 0 : row.C1603)
										+ (row.IsC1604Null() ? 0 : row.C1604)
										+ (row.IsC1605Null() ? 0 : row.C1605);
						}

						if ((!row.IsC62Null()) && (row.C62 == 1))
						{
							//611　C62が1の場合のみこの算出を行う
							row.C611 = (row.IsC601Null() ? 0 : row.C601)
										+ (row.IsC602Null() ? 0 : row.C602)
										+ (row.IsC603Null() ? 0 : row.C603)
										+ (row.IsC604Null() ? 0 : row.C604)
										+ (row.IsC605Null() ? 0 : row.C605);
						}
						// The ten detail fields are zeroed whatever the C61/C62 flags are, so when
						// a flag is not 1 their amounts are cleared without being totalled.
						row.C601 = 0;
						row.C602 = 0;
						row.C603 = 0;
						row.C604 = 0;
						row.C605 = 0;

						row.C1601 = 0;
						row.C1602 = 0;
						row.C1603 = 0;
						row.C1604 = 0;
						row.C1605 = 0;
					}

					row.EndEdit();
				}
			}
			catch
			{
				throw;
			}
		}


		/// <summary>
		/// 旧DBの移行と、メニューの切り替え
		/// </summary>
		/// <param name="D"></param>
		private static void MatchingVersion(DataManager D)
		{
			try
			{
				// Migration happens only when the old data set holds at least one table; otherwise
				// D.T is kept as loaded.
				if (D.OldT.Tables.Count > 0)
				{
					MoveToNewDB(D);
				}

				//メニュー切り替え
				MenuControl(D);

			}
			catch
			{
				throw;
			}
		}


		/// <summary>
		/// メニューの切り替え
		/// </summary>
		/// <param name="D"></param>
		public static void MenuControl(DataManager D)
		{
			try
			{
				//データセット
				Hand.Fendevio.Lambda.MainMenuDataSet Ds = new Hand.Fendevio.Lambda.MainMenuDataSet();

				//アセンブリを取得
				System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();

				//現在、データセットに存在するデータをクリアする
				Ds.Clear();

				// The resource name must match the embedded MenuData.xml. Afterwards the MainMenu
				// table in D.T is cleared before AddMenuData, so the menu rows are replaced rather
				// than added to.
				System.IO.StreamReader textReader =
							new System.IO.StreamReader(myAssembly.GetManifestResourceStream("Hand.Fendevio.Sozok31.MenuData.xml"),
							System.Text.Encoding.GetEncoding("UTF-8"));

				//指定したxml をデータセットに読み込む
				Ds.ReadXml(textReader);

				//テーブル MainMenu の中身を一度クリアする
				D.T.Tables["MainMenu"].Clear();

				//代入元　代入先の順に設定
				Hand.Fendevio.Lambda.MenuManager.AddMenuData(Ds.Tables["MainMenu"], D.T.Tables["MainMenu"]);

			}
			catch
			{
				throw;
			}

		}


		/// <summary>
		/// 旧DBのデータセットを新DBへ移動する
		/// </summary>
		/// <param name="D">データマネージャのデータセット</param>
		private static void MoveToNewDB(DataManager D)
		{
			try
			{
				// D.T is emptied before the move, so it ends up holding only the migrated rows. A
				// false return from Utility.MoveToNewDB becomes a LambdaException.
				D.T.Clear();
				if (!Utility.MoveToNewDB(D, (List<string>)null, true))
				{
					throw new LambdaException("MoveToNewDB : DB移行失敗");
				}
			}    
			catch
			{
				throw;
			}

		}

	}
}
