/*
 * Dispatches data-change and item events to calculator objects kept in static fields, and runs
 * ordered lists of those calculators for larger recalculations. Execute skips events during an
 * update or a full run. It then lets ExecuteHantei derive a route name, a Calc_ flag and a pending
 * group number, fills default rows, and calls one calculator, a row calculation, or
 * RealTimeCalculate over calculateOrder. The static IsCalculateGroup picks which lists AllExecute
 * runs for the ALL route, and it is reset to 0 afterwards. Until Make_CalculateGroup runs the
 * lists are empty, so group runs do nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Sozok31.DB;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 計算処理 の概要の説明です
	/// </summary>
	public class CalculateMain : CalcManager
	{
		#region フィールド
		// 各計算クラス
		private static CalculateKKIHON camelCalculateKKIHON;
		/// <summary>
		/// These calculators are static, so every CalculateMain and every static helper share one
		/// set, and each constructor call replaces all of them. KSOZK1 also backs IsCloseKoseiForm.
		/// That property and Make_CalculateGroup therefore need a constructed instance first, or
		/// the null field throws a NullReferenceException.
		/// </summary>
		private static CalculateKSOZK1 camelCalculateKSOZK1;
		private static CalculateKZYUZO camelCalculateKZYUZO;
		private static CalculateKZDIRS camelCalculateKZDIRS;
		private static CalculateKZTPS1 camelCalculateKZTPS1;
		private static CalculateKZTPS2 camelCalculateKZTPS2;
		private static CalculateKZDIRZ camelCalculateKZDIRZ;
		private static CalculateKZTPZ1 camelCalculateKZTPZ1;
		private static CalculateKZTPZ2 camelCalculateKZTPZ2;
		private static CalculateKZKIHO camelCalculateKZKIHO;
		private static CalculateHTOTI1 camelCalculateHTOTI1;
		private static CalculateHSYAK1 camelCalculateHSYAK1;
		private static CalculateHNOUTI camelCalculateHNOUTI;
		private static CalculateHEIGYO camelCalculateHEIGYO;
		private static CalculateHZYOZY camelCalculateHZYOZY;
		private static CalculateHTENTO camelCalculateHTENTO;
		private static CalculateHYOKIN camelCalculateHYOKIN;
		private static CalculateHSANRI camelCalculateHSANRI;
		private static CalculateHTEIKI camelCalculateHTEIKI;
		private static CalculateHHZ000 camelCalculateHHZ000;
		private static CalculateSZASUM camelCalculateSZASUM;
		private static CalculateSZAIRI camelCalculateSZAIRI;
		private static CalculateS01000 camelCalculateS01000;
		private static CalculateS01001 camelCalculateS01001;
		private static CalculateS010F1 camelCalculateS010F1;
		private static CalculateS010F2 camelCalculateS010F2;
		private static CalculateS02000 camelCalculateS02000;
		private static CalculateS03000 camelCalculateS03000;
		private static CalculateS03001 camelCalculateS03001;
		private static CalculateS04000 camelCalculateS04000;
		private static CalculateS040F0 camelCalculateS040F0;
		private static CalculateS04020 camelCalculateS04020;
		private static CalculateS05000 camelCalculateS05000;
		private static CalculateS050F0 camelCalculateS050F0;
		private static CalculateS06000 camelCalculateS06000;
		private static CalculateS07000 camelCalculateS07000;
		private static CalculateS08000 camelCalculateS08000;
		private static CalculateS08001 camelCalculateS08001;
		private static CalculateS0820A camelCalculateS0820A;
		private static CalculateS08200 camelCalculateS08200;
		private static CalculateS082F1 camelCalculateS082F1;
		private static CalculateS082F2 camelCalculateS082F2;
		private static CalculateS082F3 camelCalculateS082F3;
		private static CalculateS0822A camelCalculateS0822A;
		private static CalculateS08220 camelCalculateS08220;
		private static CalculateS08221 camelCalculateS08221;
		private static CalculateS08222 camelCalculateS08222;
		private static CalculateS08400 camelCalculateS08400;
		private static CalculateS0850A camelCalculateS0850A;
		private static CalculateS08500 camelCalculateS08500;
		private static CalculateS085F1 camelCalculateS085F1;
		private static CalculateS084F1 camelCalculateS084F1;
		private static CalculateS08300 camelCalculateS08300;
		private static CalculateS08800 camelCalculateS08800;
		private static CalculateS09000 camelCalculateS09000;
		private static CalculateS09001 camelCalculateS09001;
		private static CalculateS10000 camelCalculateS10000;
		private static CalculateS11000 camelCalculateS11000;
		private static CalculateS11200 camelCalculateS11200;
		private static CalculateS11F10 camelCalculateS11F10;
		private static CalculateS11F20 camelCalculateS11F20;
		private static CalculateS11F21 camelCalculateS11F21;
		private static CalculateS11F23 camelCalculateS11F23;
		private static CalculateS11F30 camelCalculateS11F30;
		private static CalculateS11F41 camelCalculateS11F41;
		private static CalculateS12000 camelCalculateS12000;
		private static CalculateS13000 camelCalculateS13000;
		private static CalculateS14000 camelCalculateS14000;
		private static CalculateS15000 camelCalculateS15000;
		private static CalculateCRZ310 camelCalculateCRZ310;
		private static CalculateCRZ160 camelCalculateCRZ160;
		private static CalculateTEZ020 camelCalculateTEZ020;
		private static CalculateMUL010 camelCalculateMUL010;
		private static CalculateZ01000 camelCalculateZ01000;
		private static CalculateKSB010 camelCalculateKSB010;
		private static CalculateTEA068 camelCalculateTEA068;
		private static CalculateWZAKYO camelCalculateWZAKYO;
		private static CalculateWSELTB camelCalculateWSELTB;
		private static CalculateWKYOFU camelCalculateWKYOFU;

		// 第１５表の区分
		public const string Hyo15_1 = "全\u3000\u3000\u3000\u3000て,\u3000\u3000 田,\u3000\u3000 畑,宅\u3000\u3000\u3000\u3000地,山\u3000\u3000\u3000\u3000林,その他の土地";
		public const string Hyo15_3 = "全\u3000\u3000\u3000\u3000て,減価償却資産,棚 卸 資 産,売\u3000 掛\u3000 金,その他の財産";
		public const string Hyo15_4 = "全\u3000\u3000\u3000\u3000て,同族配当還元,同族その他,その他の株式,公債及び社債,受 益 証 券";
		public const string Hyo15_7 = "全\u3000\u3000\u3000\u3000て,生命保険金等,退職手当金等,立\u3000\u3000\u3000\u3000木,そ\u3000 の\u3000 他";
		public const string Hyo15_OTHER = "全\u3000\u3000\u3000\u3000て";

		// プルダウン文字列の区切り文字
		private static readonly char DELIMITER = '\t';

		// 全計算中かどうか
		private static bool camelAllCalcFlg = false;

		// 計算グループ
		private static List< ICalculate > calculateOrder = new List< ICalculate >();
		/// <summary>
		/// Each list is called Type1, Type2_1 and so on after its field name, and only its
		/// GroupTypeN method fills it. That method clears the list first, so rebuilding never
		/// stacks copies. One instance can still appear several times in a list and runs once per
		/// appearance. The lists hold the instances that existed when they were built, so after a
		/// new constructor call they keep the old objects until rebuilt.
		/// </summary>
		private static List< ICalculate > calculatelCalculateGroupType1 = new List< ICalculate >();
		private static List< ICalculate > calculatelCalculateGroupType2_1 = new List< ICalculate >();
		private static List< ICalculate > calculatelCalculateGroupType2_2 = new List< ICalculate >();
		private static List< ICalculate > calculatelCalculateGroupType3 = new List< ICalculate >();
		private static List< ICalculate > calculatelCalculateGroupType4 = new List< ICalculate >();
		private static List< ICalculate > calculatelCalculateGroupType4_5 = new List< ICalculate >();
		private static List< ICalculate > calculatelCalculateGroupType6 = new List< ICalculate >();
		#endregion

		#region プロパティ
		/// <summary>実行する計算グループ</summary>
		public static int IsCalculateGroup { get; set; }

		/// <summary>計算中の処理経路名</summary>
		public static string IsCalculateDBName { get; set; }

		/// <summary>更新中フラグ</summary>
		public static bool IsOnlyFlg { get; set; }

		/// <summary>対象テーブルフラグ</summary>
		public static bool IsTargetTable { get; set; }

		/// <summary>編集判定フラグ</summary>
		public static bool IsEditHantei { get; set; }

		/// <summary>編集削除判定フラグ</summary>
		public static bool IsEditDeleteHantei { get; set; }

		/// <summary>メッセージ表示判定フラグ</summary>
		public static bool IsShowMessageHantei { get; set; }

		/// <summary>構成画面を閉じるかどうか</summary>
		public static bool IsCloseKoseiForm
		{
			// Reads and writes go straight to the shared KSOZK1 calculator. This is the value
			// Make_CalculateGroup sets to false and the one RealTimeCalculate and AllExecute test
			// before raising CloseTEZ.
			get
			{
				return camelCalculateKSOZK1.IsCloseKoseiForm;
			}
			set
			{
				camelCalculateKSOZK1.IsCloseKoseiForm = value;
			}
		}
		#endregion

		#region メイン欄処理経路
		/// <summary>コンストラクタ</summary>
		public CalculateMain( DataManager D ) : base( D )
		{
			// Runs on every construction and replaces all the static calculators shared across
			// instances. Lists built earlier keep pointing at the previous objects until
			// Make_CalculateGroup is called again.
			FirstSetting();
		}
	
		/// <summary>初期設定</summary>
		private void FirstSetting()
		{
			// 格納用クラスのインスタンス化　

			// 基礎
			camelCalculateKKIHON  = new CalculateKKIHON();
			// 相続人
			camelCalculateKSOZK1  = new CalculateKSOZK1();
			// 相続人（遺贈）
			camelCalculateKZYUZO  = new CalculateKZYUZO();
			// 相続人の分割
			camelCalculateKZDIRS  = new CalculateKZDIRS();
			// 相続人の持分１
			camelCalculateKZTPS1  = new CalculateKZTPS1();
			// 相続人の持分２
			camelCalculateKZTPS2  = new CalculateKZTPS2();
			// 遺贈者の分割
			camelCalculateKZDIRZ  = new CalculateKZDIRZ();
			// 遺贈者の持分１
			camelCalculateKZTPZ1  = new CalculateKZTPZ1();
			// 遺臓者の持分
			camelCalculateKZTPZ2  = new CalculateKZTPZ2();
			// 税理士の法定相続分
			camelCalculateKZKIHO  = new CalculateKZKIHO();
			// 取得財産
			camelCalculateHTOTI1  = new CalculateHTOTI1();
			// 譲渡所得
			camelCalculateHSYAK1  = new CalculateHSYAK1();
			// 農地
			camelCalculateHNOUTI = new CalculateHNOUTI();
			// 営業権
			camelCalculateHEIGYO = new CalculateHEIGYO();
			// 山林
			camelCalculateHZYOZY = new CalculateHZYOZY();
			// 転もう
			camelCalculateHTENTO = new CalculateHTENTO();
			// 預託
			camelCalculateHYOKIN = new CalculateHYOKIN();
			// 株式等
			camelCalculateHSANRI = new CalculateHSANRI();
			// 定期金付債権
			camelCalculateHTEIKI = new CalculateHTEIKI();
			// 贈与（その他の財産）
			camelCalculateHHZ000 = new CalculateHHZ000();
			// 相続財産の価額集計
			camelCalculateSZASUM = new CalculateSZASUM();
			// 相続財産
			camelCalculateSZAIRI = new CalculateSZAIRI();
			// 第11・13表
			camelCalculateS01000 = new CalculateS01000();
			// 課稅遺産総額
			camelCalculateS01001 = new CalculateS01001();
			// 相続人
			camelCalculateS010F1 = new CalculateS010F1();
			// 被相続人
			camelCalculateS010F2 = new CalculateS010F2();
			// 第２表
			camelCalculateS02000 = new CalculateS02000();
			// 第３表
			camelCalculateS03000 = new CalculateS03000();
			// 第１５表
			camelCalculateS03001 = new CalculateS03001();
			// 第４表
			camelCalculateS04000 = new CalculateS04000();
			// 第４表の付表
			camelCalculateS040F0 = new CalculateS040F0();
			// 第４表の４
			camelCalculateS04020 = new CalculateS04020();
			// 第５表
			camelCalculateS05000 = new CalculateS05000();
			// 第５表の付表（その３）
			camelCalculateS050F0 = new CalculateS050F0();
			// 第６表
			camelCalculateS06000 = new CalculateS06000();
			// 第７表（その１）
			camelCalculateS07000 = new CalculateS07000();
			// 第８表
			camelCalculateS08000 = new CalculateS08000();
			// 第８表_計算式
			camelCalculateS08001 = new CalculateS08001();
			// 第８の２表の付表
			camelCalculateS0820A = new CalculateS0820A();
			// 第８の２表（１）
			camelCalculateS08200 = new CalculateS08200();
			// 第８の２表の付表１
			camelCalculateS082F1 = new CalculateS082F1();
			// 第８の２表の付表２
			camelCalculateS082F2 = new CalculateS082F2();
			// 第８の２表の付表３
			camelCalculateS082F3 = new CalculateS082F3();
			// 第８の２表（２）
			camelCalculateS08220 = new CalculateS08220();
			// 第８の２表（２）の定型継承
			camelCalculateS08221 = new CalculateS08221();
			// 第８の２表（２）の定型継承の付表
			camelCalculateS08222 = new CalculateS08222();
			// 第８の２表（２）の付表
			camelCalculateS0822A = new CalculateS0822A();
			// 第８表の２
			camelCalculateS08400 = new CalculateS08400();
			// 第８表の２の付表１
			camelCalculateS0850A = new CalculateS0850A();
			// 第８表の２の付表１（２）
			camelCalculateS08500 = new CalculateS08500();
			// 第８表の２の付表２
			camelCalculateS084F1 = new CalculateS084F1();
			// 第８表の２の付表２（２）
			camelCalculateS08300 = new CalculateS08300();
			// 第８表の２の付表２（３）
			camelCalculateS085F1 = new CalculateS085F1();
			// 第８表の２の２
			camelCalculateS08800 = new CalculateS08800();
			// 第９表
			camelCalculateS09000 = new CalculateS09000();
			// 第１０表
			camelCalculateS10000 = new CalculateS10000();
			// 第１3表（２）
			camelCalculateS09001 = new CalculateS09001();
			// 第１１表
			camelCalculateS11000 = new CalculateS11000();
			// 第１１の２表
			camelCalculateS11200 = new CalculateS11200();
			// 第１１表付表１
			camelCalculateS11F10 = new CalculateS11F10();
			// 第１１表付表１の２
			camelCalculateS11F20 = new CalculateS11F20();
			// 第１１・１１の２表付表２
			camelCalculateS11F21 = new CalculateS11F21();
			// 第１１・１１の２表付表２の２
			camelCalculateS11F23 = new CalculateS11F23();
			// 第１１表付表３
			camelCalculateS11F30 = new CalculateS11F30();
			// 第１１・１１の２表付表４
			camelCalculateS11F41 = new CalculateS11F41();
			// 第１２表
			camelCalculateS12000 = new CalculateS12000();
			// 第１３表（１）
			camelCalculateS13000 = new CalculateS13000();
			// 第14表
			camelCalculateS14000 = new CalculateS14000();
			// 第１５表
			camelCalculateS15000 = new CalculateS15000();
			// 債務控除-入力チェック
			camelCalculateCRZ310 = new CalculateCRZ310();
			// 債務控除-明細書
			camelCalculateCRZ160 = new CalculateCRZ160();
			// 当初申告
			camelCalculateTEZ020 = new CalculateTEZ020();
			// 国税の延納等に関する申請書
			camelCalculateMUL010 = new CalculateMUL010();
			// 相続財産に係る国税の物納に関する申請書
			camelCalculateZ01000 = new CalculateZ01000();
			// 事業承継税制
			camelCalculateKSB010 = new CalculateKSB010();
			// 修正申告
			camelCalculateTEA068 = new CalculateTEA068();
			// 税理士の被相続人繰越資料
			camelCalculateWZAKYO = new CalculateWZAKYO();
			// 選択情報
			camelCalculateWSELTB = new CalculateWSELTB();
			// 共有
			camelCalculateWKYOFU = new CalculateWKYOFU();
		}
		#endregion

		#region 計算用メソッド
		/// <summary>計算用のイベント</summary>
		public static event Event_CloseTEZ CloseTEZ;
		/// <summary>
		/// Handlers receive a group number: RealTimeCalculate passes 0, and AllExecute passes
		/// IsCalculateGroup before resetting it. Both raise the event only when IsCloseKoseiForm is
		/// true. They invoke it directly, so a handler must be attached before any such run.
		/// </summary>
		public delegate void Event_CloseTEZ(int GroUpCode_);


		/// <summary>計算用のグループを作成します。</summary>
		/// <param name="D"></param>
		public static void Make_CalculateGroup( DataManager D )
		{
			// X_KOSEIWIN起動フラグを有効に設定
			camelCalculateKSOZK1.IsCloseKoseiForm = false;
		
			// 全計算。
			GroupOrder( D );
			// 相続人計算群
			GroupType1( D );
			// 相続財産計算群1
			GroupType2( D );
			// 相続財産計算群2
			GroupType3( D );
			// 相続人計算群2
			GroupType4( D );
			// 相続人計算群3
			GroupType5( D );
			// 課税価格計算群1
			GroupType6( D );
		}

		/// <summary>始めに計算するようのグループを作ります。</summary>
		/// <param name="D"></param>
		private static void GroupOrder( DataManager D )
		{
			// Builds calculateOrder, which RealTimeCalculate runs front to back. S01001 is added
			// again after most blocks so it runs once more after those calculators.
			// X_SHINKOKUKUBUN is read now, so the list reflects the filing type at build time
			// until the groups are rebuilt. An exception is swallowed and leaves the list filled
			// only as far as it got.
			try
			{
				#region	Group1ー1
				// 計算用のリストをクリア
				calculateOrder.Clear();
				// * 入力チェック
				calculateOrder.Add( camelCalculateCRZ160 );
				// CRZ160 and CRZ310 lead this list, followed by S03000 and S03001 and then S01000
				// and S01001; the Type3 list instead opens with SZAIRI, SZASUM and the 第11表
				// calculators.
				calculateOrder.Add( camelCalculateCRZ310 );

				// * 第１３表（１）
				calculateOrder.Add( camelCalculateS03000 );
				calculateOrder.Add( camelCalculateS03001 );
				// * 第１１・１３表
				calculateOrder.Add( camelCalculateS01000 );
				calculateOrder.Add( camelCalculateS01001 );
				// * ２－２．債務控除
				calculateOrder.Add( camelCalculateS040F0 );
				calculateOrder.Add( camelCalculateS04000 );
				calculateOrder.Add( camelCalculateS04020 );
				calculateOrder.Add( camelCalculateS01001 );
				// * ２－３．相続開始年中に被相続人から受けた贈与財産
				calculateOrder.Add( camelCalculateS05000 );
				// S05000 runs both before and after S050F0, so its second pass comes after S050F0
				// has finished. The block ends with another S01001.
				calculateOrder.Add( camelCalculateS050F0 );
				calculateOrder.Add( camelCalculateS05000 );
				calculateOrder.Add( camelCalculateS01001 );
				// * 第６表
				calculateOrder.Add( camelCalculateS06000 );
				// S06000 runs on both sides of S01001, again giving it a second pass after S01001.
				calculateOrder.Add( camelCalculateS01001 );
				calculateOrder.Add( camelCalculateS06000 );
				// * 第７表（その１）
				calculateOrder.Add( camelCalculateS07000 );
				calculateOrder.Add( camelCalculateS01001 );
				// * ４．余命年数表
				calculateOrder.Add( camelCalculateS08000 );
				// S08000 and S08001 are added here. For a filing type other than 修正 they are added
				// once more below; for 修正 that second slot runs S03001 instead.
				calculateOrder.Add( camelCalculateS08001 );
				calculateOrder.Add( camelCalculateS01001 );

				// * ４．余命年数表
				if( D[ "X_SHINKOKUKUBUN" ].S != "修正" )
				{
					calculateOrder.Add( camelCalculateS08000 );
					calculateOrder.Add( camelCalculateS08001 );
				}
				else
				{
					calculateOrder.Add( camelCalculateS03001 );
				}
				calculateOrder.Add( camelCalculateS01001 );
				// * ５－１．特例の適用がある場合[付表２]
				calculateOrder.Add( camelCalculateS0820A );
				// The 付表2 block runs fifteen entries in this fixed order. S085F1, S08500 and
				// S08300 then run a second time as the 付表3 block.
				calculateOrder.Add( camelCalculateS082F1 );
				calculateOrder.Add( camelCalculateS082F2 );
				calculateOrder.Add( camelCalculateS082F3 );
				calculateOrder.Add( camelCalculateS08200 );
				calculateOrder.Add( camelCalculateS0822A );
				calculateOrder.Add( camelCalculateS08221 );
				calculateOrder.Add( camelCalculateS08222 );
				calculateOrder.Add( camelCalculateS08220 );
				calculateOrder.Add( camelCalculateS084F1 );
				calculateOrder.Add( camelCalculateS08400 );
				calculateOrder.Add( camelCalculateS0850A );
				calculateOrder.Add( camelCalculateS085F1 );
				calculateOrder.Add( camelCalculateS08500 );
				calculateOrder.Add( camelCalculateS08300 );
				//-- ５－１．特例の適用がある場合[付表３] --//
				calculateOrder.Add( camelCalculateS085F1 );
				calculateOrder.Add( camelCalculateS08500 );
				calculateOrder.Add( camelCalculateS08300 );
				// * ５－２．医療法人の持分の定済みの場合
				calculateOrder.Add( camelCalculateS08800 );
				calculateOrder.Add( camelCalculateS01001 );
				#endregion

				#region	Group1ー2
				// 修正の場合
				if( D[ "X_SHINKOKUKUBUN" ].S == "修正" )
				{
					// * １－４．第１５表関連
					calculateOrder.Add( camelCalculateKSOZK1 );
				}
				// * 第１５表
				calculateOrder.Add( camelCalculateS15000 );
				// * ６－１．相続税の総額の計算
				calculateOrder.Add( camelCalculateS010F1 );
				// * ６－２．課税価格及び相続税額の計算
				if( D[ "X_SHINKOKUKUBUN" ].S == "修正" )
				{
					// * 当初申告税額等
					calculateOrder.Add( camelCalculateTEZ020 );
				}
				#endregion

				#region	Group1ー2
				// * 修正申告税額等
				// ＋納付すべき相続税額の修正申告税額等
				calculateOrder.Add( camelCalculateTEA068 );
				#endregion
			}
			catch
			{
			}
		}
		/// <summary>相続人計算を、グループ化</summary>
		/// <param name="D"></param>
		private static void GroupType1( DataManager D )
		{
			// Builds the heir list, which runs first for groups 1 and 10 and which
			// ZeirishiCalcExecute also walks. The order is: basic items, heir acquisition, legal
			// shares, the heir split and two share calculators, the property calculators, and
			// finally CRZ160 and CRZ310. HTOTI1 is not in this list; it is in Type4_5.
			try
			{
				#region	★相続人計算群１
				// 計算用のリストをクリア
				calculatelCalculateGroupType1.Clear();
				// 各基礎事項
				calculatelCalculateGroupType1.Add( camelCalculateKKIHON );
				// * 相続人等への遺産の取得状況
				calculatelCalculateGroupType1.Add( camelCalculateKSOZK1 );
				// * 税理士の法定相続分
				calculatelCalculateGroupType1.Add( camelCalculateKZKIHO );
				//-- 相続人の分割 --//
				calculatelCalculateGroupType1.Add( camelCalculateKZDIRS );
				//-- 相続人の持分１ --//
				calculatelCalculateGroupType1.Add( camelCalculateKZTPS1 );
				//-- 相続人の持分２ --//
				calculatelCalculateGroupType1.Add( camelCalculateKZTPS2 );
				//-- 取得した財産の価額
				calculatelCalculateGroupType1.Add( camelCalculateHSYAK1 );
				//-- 農地等を取得した場合の納税猶予税額の計算明細書
				calculatelCalculateGroupType1.Add( camelCalculateHEIGYO );
				//-- 山林を取得した場合の納税猶予税額の計算明細書
				calculatelCalculateGroupType1.Add( camelCalculateHZYOZY );
				//-- 転もうの場合の納税猶予税額の計算明細書
				calculatelCalculateGroupType1.Add( camelCalculateHTENTO );
				//-- 贈与（その他の財産） --//
				calculatelCalculateGroupType1.Add( camelCalculateHHZ000 );
				//-- 安全の取得財産の価額の計算明細書 --//
				calculatelCalculateGroupType1.Add( camelCalculateHTEIKI );
				//-- 預託の場合の納税猶予税額の計算明細書 --//
				calculatelCalculateGroupType1.Add( camelCalculateHYOKIN );
				// * 第３表　債務控除前の各人の算出税額の計算A
				calculatelCalculateGroupType1.Add( camelCalculateCRZ160 );
				// * 第３表　債務控除前の各人の算出税額の計算A
				calculatelCalculateGroupType1.Add( camelCalculateCRZ310 );
				#endregion
			}
			catch
			{
			}
		}

		/// <summary>相続人計算を、グループ化</summary>
		/// <param name="D"></param>
		private static void GroupType2( DataManager D )
		{
			// Type2_1 holds S09000 then S10000, and Type2_2 holds S09001. Groups 1 and 2 run both
			// lists in that order, while group 10 runs only Type2_1.
			try
			{
				#region	★相続人計算1
				calculatelCalculateGroupType2_1.Clear();
				calculatelCalculateGroupType2_1.Add( camelCalculateS09000 );
				calculatelCalculateGroupType2_1.Add( camelCalculateS10000 );
				#endregion

				#region	★相続人計算2
				calculatelCalculateGroupType2_2.Clear();
				calculatelCalculateGroupType2_2.Add( camelCalculateS09001 );
				#endregion
			}
			catch
			{
			}
		}
		/// <summary>相続人計算を、グループ化</summary>
		/// <param name="D"></param>
		private static void GroupType3( DataManager D )
		{
			// Builds the largest list, used by groups 1, 2, 3 and 10. It starts with SZAIRI,
			// SZASUM and the 第11表 family, then follows largely the calculateOrder sequence. It
			// differs in these ways: S08000 runs once and the non-修正 branch adds only S08001,
			// MUL010 is included, and TEA068 is added only for 確定.
			try
			{
				#region	Group4
				calculatelCalculateGroupType3.Clear();
				calculatelCalculateGroupType3.Add( camelCalculateSZAIRI );
				calculatelCalculateGroupType3.Add( camelCalculateSZASUM );
				calculatelCalculateGroupType3.Add( camelCalculateS11000 );
				calculatelCalculateGroupType3.Add( camelCalculateS11F10 );
				calculatelCalculateGroupType3.Add( camelCalculateS11F21 );
				calculatelCalculateGroupType3.Add( camelCalculateS11F41 );
				calculatelCalculateGroupType3.Add( camelCalculateS11200 );
				calculatelCalculateGroupType3.Add( camelCalculateS12000 );
				calculatelCalculateGroupType3.Add( camelCalculateS11F23 );
				calculatelCalculateGroupType3.Add( camelCalculateS11F30 );
				calculatelCalculateGroupType3.Add( camelCalculateS11F20 );
				// Second S11F10 entry, so S11F10 runs again after S11F23, S11F30 and S11F20 have
				// run.
				calculatelCalculateGroupType3.Add( camelCalculateS11F10 );
				calculatelCalculateGroupType3.Add( camelCalculateS13000 );
				calculatelCalculateGroupType3.Add( camelCalculateS14000 );
				calculatelCalculateGroupType3.Add( camelCalculateS01000 );
				calculatelCalculateGroupType3.Add( camelCalculateS03000 );
				calculatelCalculateGroupType3.Add( camelCalculateS02000 );
				calculatelCalculateGroupType3.Add( camelCalculateS03001 );
				calculatelCalculateGroupType3.Add( camelCalculateS01001 );
				// * ２－２．債務控除
				calculatelCalculateGroupType3.Add( camelCalculateS040F0 );
				calculatelCalculateGroupType3.Add( camelCalculateS04000 );
				calculatelCalculateGroupType3.Add( camelCalculateS04020 );
				calculatelCalculateGroupType3.Add( camelCalculateS01001 );
				// * ２－３．相続開始年中に被相続人から受けた贈与財産
				calculatelCalculateGroupType3.Add( camelCalculateS05000 );
				calculatelCalculateGroupType3.Add( camelCalculateS050F0 );
				calculatelCalculateGroupType3.Add( camelCalculateS05000 );
				calculatelCalculateGroupType3.Add( camelCalculateS01001 );
				// * 第６表
				calculatelCalculateGroupType3.Add( camelCalculateS06000 );
				calculatelCalculateGroupType3.Add( camelCalculateS01001 );
				calculatelCalculateGroupType3.Add( camelCalculateS06000 );
				// * 第７表（その１）
				calculatelCalculateGroupType3.Add( camelCalculateS07000 );
				calculatelCalculateGroupType3.Add( camelCalculateS01001 );
				// * ４．余命年数表
				calculatelCalculateGroupType3.Add( camelCalculateS08000 );
				calculatelCalculateGroupType3.Add( camelCalculateS01001 );
				// * ４．余命年数表
				if( D[ "X_SHINKOKUKUBUN" ].S != "修正" )
				{
					// S08000 has already run just above, so only S08001 follows for a type other
					// than 修正; for 修正 S03001 runs here.
					calculatelCalculateGroupType3.Add( camelCalculateS08001 );
				}
				else
				{
					calculatelCalculateGroupType3.Add( camelCalculateS03001 );
				}

				// * ５－１．特例の適用がある場合[付表２]
				calculatelCalculateGroupType3.Add( camelCalculateS0820A );
				calculatelCalculateGroupType3.Add( camelCalculateS082F1 );
				calculatelCalculateGroupType3.Add( camelCalculateS082F2 );
				calculatelCalculateGroupType3.Add( camelCalculateS082F3 );
				calculatelCalculateGroupType3.Add( camelCalculateS08200 );
				calculatelCalculateGroupType3.Add( camelCalculateS0822A );
				calculatelCalculateGroupType3.Add( camelCalculateS08221 );
				calculatelCalculateGroupType3.Add( camelCalculateS08222 );
				calculatelCalculateGroupType3.Add( camelCalculateS08220 );
				calculatelCalculateGroupType3.Add( camelCalculateS084F1 );
				calculatelCalculateGroupType3.Add( camelCalculateS08400 );
				calculatelCalculateGroupType3.Add( camelCalculateS0850A );
				calculatelCalculateGroupType3.Add( camelCalculateS085F1 );
				calculatelCalculateGroupType3.Add( camelCalculateS08500 );
				calculatelCalculateGroupType3.Add( camelCalculateS08300 );
				// * ５－１．特例の適用がある場合[付表３]
				calculatelCalculateGroupType3.Add( camelCalculateS085F1 );
				calculatelCalculateGroupType3.Add( camelCalculateS08500 );
				calculatelCalculateGroupType3.Add( camelCalculateS08300 );
				// * ５－２．医療法人の持分の定済みの場合
				calculatelCalculateGroupType3.Add( camelCalculateS08800 );
				calculatelCalculateGroupType3.Add( camelCalculateS01001 );
				// 修正の場合
				if( D[ "X_SHINKOKUKUBUN" ].S == "修正" )
				{
					// * １－４．第１５表関連
					calculatelCalculateGroupType3.Add( camelCalculateKSOZK1 );
				}
				// * 第１５表
				calculatelCalculateGroupType3.Add( camelCalculateS15000 );
				// * ６－１．相続税の総額の計算
				calculatelCalculateGroupType3.Add( camelCalculateS010F1 );
				// * ６－２．課税価格及び相続税額の計算
				if( D[ "X_SHINKOKUKUBUN" ].S == "修正" )
				{
					calculatelCalculateGroupType3.Add( camelCalculateTEZ020 );
				}
				// * 国税の延納等に関する申請書
				calculatelCalculateGroupType3.Add( camelCalculateMUL010 );
				// * 修正申告税額等
				// ＋納付すべき相続税額の修正申告税額等
				if( D[ "X_SHINKOKUKUBUN" ].S == "確定" )
				{
					// With a filing type that is neither 修正 nor 確定, this list gets neither TEZ020
					// nor TEA068, while calculateOrder still ends with TEA068.
					calculatelCalculateGroupType3.Add( camelCalculateTEA068 );
				}
				#endregion
			}
			catch
			{
			}
		}
		/// <summary>相続人計算を、グループ化</summary>
		/// <param name="D"></param>
		private static void GroupType4( DataManager D )
		{
			// Builds the bequest list: KZYUZO, then the bequest split and two share calculators,
			// then Z01000 and KSB010. Group 1 and ZeirishiCalcExecute run this list.
			try
			{
				#region	★相続人計算群２
				calculatelCalculateGroupType4.Clear();
				// * 遺贈者の分割
				calculatelCalculateGroupType4.Add( camelCalculateKZYUZO );
				//-- 遺贈者の分割 --//
				calculatelCalculateGroupType4.Add( camelCalculateKZDIRZ );
				//-- 遺贈者の持分１ --//
				calculatelCalculateGroupType4.Add( camelCalculateKZTPZ1 );
				//-- 遺贈者の持分２ --//
				calculatelCalculateGroupType4.Add( camelCalculateKZTPZ2 );
				//-- 贈与者への遺産の取得状況 --//
				calculatelCalculateGroupType4.Add( camelCalculateZ01000 );
				//-- 事業承継税制 --//
				calculatelCalculateGroupType4.Add( camelCalculateKSB010 );
				#endregion
			}
			catch
			{
			}
		}
		/// <summary>相続人計算を、グループ化</summary>
		/// <param name="D"></param>
		private static void GroupType5( DataManager D )
		{
			// Fills Type4_5, which matches Type4 except that HTOTI1 is inserted after KZTPZ2.
			// Groups 4, 5 and 10 run it. A change to HTOTI1 column C10000 or C10100 marks group 5.
			try
			{
				#region	★相続人計算群２_３
				calculatelCalculateGroupType4_5.Clear();
				// * 遺贈者の分割
				calculatelCalculateGroupType4_5.Add( camelCalculateKZYUZO );
				//-- 遺贈者の分割 --//
				calculatelCalculateGroupType4_5.Add( camelCalculateKZDIRZ );
				//-- 遺贈者の持分１ --//
				calculatelCalculateGroupType4_5.Add( camelCalculateKZTPZ1 );
				//-- 遺贈者の持分２ --//
				calculatelCalculateGroupType4_5.Add( camelCalculateKZTPZ2 );
				//-- 取得した財産の価額 --//
				calculatelCalculateGroupType4_5.Add( camelCalculateHTOTI1 );
				//-- 贈与者への遺産の取得状況 --//
				calculatelCalculateGroupType4_5.Add( camelCalculateZ01000 );
				//-- 事業承継税制 --//
				calculatelCalculateGroupType4_5.Add( camelCalculateKSB010 );
				#endregion
			}
			catch
			{
			}
		}

		/// <summary>相続人計算を、グループ化</summary>
		/// <param name="D"></param>
		private static void GroupType6( DataManager D )
		{
			// Holds HNOUTI and HSANRI. Only group 10 runs this list, as its last step.
			try
			{
				#region	★課税価格計算
				calculatelCalculateGroupType6.Clear();
				//-- 農地等を相続した場合の納税猶予税額の計算明細書 --//
				calculatelCalculateGroupType6.Add( camelCalculateHNOUTI );
				//-- 非上場株式等を相続した場合の納税猶予税額の計算明細書 --//
				calculatelCalculateGroupType6.Add( camelCalculateHSANRI );
				#endregion
			}
			catch
			{
			}
		}
		#endregion

		#region 再計算（親フォームから呼出／すぐに計算）
		/// <summary>計算クラスからの再計算メソッド</summary>
		/// <param name="FormName_">イベント元の処理経路名</param>
		/// <param name="eventArgs_">計算時の引数</param>
		private void RealTimeCalculate( string FormName_, EventArgs eventArgs_ )
		{
			// Runs every calculator in calculateOrder with the same D and event arguments,
			// whichever form raised the change. If calculateOrder was never built, the loop does
			// nothing and only the finally block acts.
			try
			{
				// Runs the whole calculation order list. The first failure stops the loop, and the
				// wrapped exception is passed up to the caller.
				for( int i = 0; i < calculateOrder.Count; i++ )
				{
					// Each calculator gets its own try, so the message can name the FormName of
					// the one that failed.
					try
					{
						// 計算を実行します。
						calculateOrder[ i ].Calculate( D, eventArgs_ );
					}
					catch( Exception e )
					{
						// 計算の時にどの計算で錯誤があったかを表す文字列
						string calcFormMsg = "Calculation FormName = " + calculateOrder[ i ].FormName;

						// An incoming LambdaException keeps its inner exception and gets the form
						// name appended on a new line. Any other exception becomes the inner
						// exception of a new LambdaException that carries only the line
						// Calculation FormName = followed by the failing calculator's FormName.
						if( e is LambdaException )
						{
							throw new LambdaException( e.Message + Environment.NewLine + calcFormMsg, e.InnerException );
						}
						else
						{
							throw new LambdaException( calcFormMsg, e );
						}
					}
				}
			}
			finally
			{
				// 計算前の起動フラグが有効な場合のみ
				if( camelCalculateKSOZK1.IsCloseKoseiForm )
				{
					// Raised with 0 whether the loop finished or stopped on an exception; in the
					// second case the exception continues upward after the handlers return.
					CloseTEZ( 0 );
				}
			}
		}

		/// <summary>計算を行います。</summary>
		/// <param name="sender_"></param>
		/// <param name="eventArgs_"></param>
		public override void Execute( object sender_, EventArgs eventArgs_ )
		{
			// 結果格納用変数
			string formName_ = "";
			string columnName_ = "";
			string tableName_ = "";
			// These start empty and false. If ExecuteHantei cannot work out a route, the switch
			// reaches default and does nothing. Calc_ becomes true when an item field name
			// contains CALC after its first character. Most cases use it to choose a full
			// Calculate over a row calculation, and to skip marking a group.
			bool Calc_ = false;

			// Every return and every exception passes the finally block, so IsEditHantei is false
			// again after each call, including the early returns below.
			try
			{
				// 更新中ならなにもしない
				if( IsOnlyFlg )
				{
					// While IsOnlyFlg is true every event is ignored before ExecuteHantei runs, so
					// IsCalculateGroup keeps whatever value it had.
					return;
				}
				// 計算中なら何もしない
				if( camelAllCalcFlg )
				{
					// camelAllCalcFlg is true only inside AllExecute. Calls arriving during a full
					// run stop here instead of starting another dispatch.
					return;
				}

				// 計算する処理経路と条件を判定する
				this.ExecuteHantei( sender_, eventArgs_, ref formName_, ref columnName_, ref tableName_, ref Calc_ );
				// 各データベースにデフォルト値を登録する
				DefaultCaluc( D );

				// 計算中の処理経路名を保持する
				IsCalculateDBName = formName_;
			
				// 処理経路ごとに処理を分ける
				switch( formName_ )
				{
					#region	計算危険度１に値する計算
					// ALL comes from the X_Calculate item, or from a CALC field while a group is
					// pending. In both cases ExecuteHantei has restored the group number that
					// AllExecute will run.
					case "ALL":
						// 全計算
						AllExecute( D, eventArgs_ );
						break;
					// Without Calc_, a basic-item change marks group 1, the widest set: Type1,
					// Type2_1, Type2_2, Type3 and Type4. KKIHON itself is still calculated right
					// away.
					case "KKIHON":
						if( Calc_ == false )
						{
							IsCalculateGroup = 1;
						}
						// 各基礎事項の計算
						camelCalculateKKIHON.Calculate( D, eventArgs_ );
						break;
					case "KZKIHO":
						if( Calc_ == false )
						{
							IsCalculateGroup = 1;
						}
						// 相続人：法定相続割合
						camelCalculateKZKIHO.Calculate( D, eventArgs_ );
						break;
					#endregion

					#region	計算危険度２に値する計算
					// A change in the column captioned C100 counts as a Calc_ event, so it does
					// not mark group 1. The row is cast with as, so a row from another table
					// reaches RowCalculate as null. Item events mark the group but calculate
					// nothing.
					case "KSOZK1":
						if( eventArgs_ is DataColumnChangeEventArgs )
						{
							if( ( eventArgs_ as DataColumnChangeEventArgs ).Column.Caption == "C100" )
							{
								Calc_ = true;
							}
						}
						if( Calc_ == false )
						{
							IsCalculateGroup = 1;
						}
						if( eventArgs_ is DataColumnChangeEventArgs )
						{
							DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
							camelCalculateKSOZK1.RowCalculate( D, eventArgs_, row as DB.KSOZK11Row );
						}
						else if( eventArgs_ is DataRowChangeEventArgs )
						{
							DataRow row = ( eventArgs_ as DataRowChangeEventArgs ).Row;
							camelCalculateKSOZK1.RowCalculate( D, eventArgs_, row as DB.KSOZK11Row );
						}
						break;
					// Marks group 4 (Type4_5) unless Calc_ is set. The key is the row's C2 value,
					// which must hold an int, or the unboxing cast throws and Execute rethrows it
					// as a LambdaException.
					case "KZYUZO":
						if( Calc_ == false )
						{
							IsCalculateGroup = 4;
						}
						// 行が変更された場合のみ計算を行う。
						if( eventArgs_ is DataColumnChangeEventArgs )
						{
							DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
							int key = (int) row[ "C2" ];
							camelCalculateKZYUZO.RowCalculate( D, eventArgs_, key );
						}
						else if( eventArgs_ is DataRowChangeEventArgs )
						{
							DataRow row = ( eventArgs_ as DataRowChangeEventArgs ).Row;
							int key = (int) row[ "C2" ];
							camelCalculateKZYUZO.RowCalculate( D, eventArgs_, key );
						}
						break;
					// Only KTOKUT1 rows count. Their C3 value finds the matching KZYUZO1 row
					// through CalculateCommon.IsKZYUZO1Row, and nothing runs when that returns
					// null.
					case "KTOKUT":
						if( Calc_ == false )
						{
							IsCalculateGroup = 4;
						}
						// 特例対象者
						if( eventArgs_ is DataColumnChangeEventArgs )
						{
							DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
							if( row is DB.KTOKUT1Row )
							{
								var rows = CalculateCommon.IsKZYUZO1Row( D, (int) row[ "C3" ] );
								if( rows != null )
								{
									camelCalculateKZYUZO.RowCalculate_KTOKUT( D, rows );
								}
							}
						}
						else if( eventArgs_ is DataRowChangeEventArgs )
						{
							// Deleted rows are skipped because a deleted DataRow's current values
							// cannot be read, and reading C3 would throw.
							if( ( eventArgs_ as DataRowChangeEventArgs ).Action != DataRowAction.Delete )
							{
								DataRow row = ( eventArgs_ as DataRowChangeEventArgs ).Row;
								if( row is DB.KTOKUT1Row )
								{
									var rows = CalculateCommon.IsKZYUZO1Row( D, (int) row[ "C3" ] );
									if( rows != null )
									{
										camelCalculateKZYUZO.RowCalculate_KTOKUT( D, rows );
									}
								}
							}
						}
						break;
					// For KZDIRS, KZTPS1 and KZTPS2, Calc_ runs the whole table and a column
					// change runs only the row keyed by C2. Row inserts and deletes do nothing,
					// and no group is marked.
					case "KZDIRS":
						if( Calc_ )
						{
							camelCalculateKZDIRS.Calculate( D, eventArgs_ );
						}
						else if( eventArgs_ is DataColumnChangeEventArgs )
						{
							DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
							int key = (int) row[ "C2" ];
							camelCalculateKZDIRS.RowCalculate( D, eventArgs_, key );
						}
						break;
					case "KZTPS1":
						if( Calc_ )
						{
							camelCalculateKZTPS1.Calculate( D, eventArgs_ );
						}
						else if( eventArgs_ is DataColumnChangeEventArgs )
						{
							DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
							int key = (int) row[ "C2" ];
							camelCalculateKZTPS1.RowCalculate( D, eventArgs_, key );
						}
						break;
					case "KZTPS2":
						if( Calc_ )
						{
							camelCalculateKZTPS2.Calculate( D, eventArgs_ );
						}
						else if( eventArgs_ is DataColumnChangeEventArgs )
						{
							DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
							int key = (int)row[ "C2" ];
							camelCalculateKZTPS2.RowCalculate( D, eventArgs_, key );
						}
						break;
					// The bequest split and share routes react only to column changes and have no
					// full-calculation branch, so a CALC item event for them does nothing.
					case "KZDIRZ":
						if( eventArgs_ is DataColumnChangeEventArgs )
						{
							DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
							int key = (int) row[ "C2" ];
							camelCalculateKZDIRZ.RowCalculate( D, eventArgs_, key );
						}
						break;
					case "KZTPZ1":
						if( eventArgs_ is DataColumnChangeEventArgs )
						{
							DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
							int key = (int) row[ "C2" ];
							camelCalculateKZTPZ1.RowCalculate( D, eventArgs_, key );
						}
						break;
					case "KZTPZ2":
						if( eventArgs_ is DataColumnChangeEventArgs )
						{
							DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
							int key = (int) row[ "C2" ];
							camelCalculateKZTPZ2.RowCalculate( D, eventArgs_, key );
						}
						break;
					// These routes rerun the whole calculateOrder list. A column change or item
					// event qualifies, but a row insert or delete does not unless Calc_ is set.
					// IsCalculateGroup stays as ExecuteHantei left it.
					case "S01000":
					case "S010S0":
					case "S03000":
					case "S030S0":
					case "S04000":
					case "S04020":
					case "S050F0":
					case "S07000":
					case "S08400":
					case "S084S0":
					case "S08300":
					case "S083S0":
					case "CRZ310":
					case "CRZ160":
					case "S040F0":
						if( Calc_ || eventArgs_ is DataColumnChangeEventArgs || eventArgs_ is DataItemEventArgs )
						{
							// 危険度を見て計算する
							this.RealTimeCalculate( formName_, eventArgs_ );
						}
						break;

					// Same rerun as above, but afterwards group 3 (Type3) is marked when Calc_ is
					// false.
					case "S08500":
					case "S085S0":
					case "S085F1":
						// 危険度を見て計算する
						if( Calc_ || eventArgs_ is DataColumnChangeEventArgs || eventArgs_ is DataItemEventArgs )
						{
							RealTimeCalculate( formName_, eventArgs_ );
							if( Calc_ == false )
							{
								IsCalculateGroup = 3;
							}
						}
						break;
					// This set also reacts to row inserts and deletes, which the previous two sets
					// ignore.
					case "S06000":
					case "S08000":
					case "S080S0":
					case "S084F1":
						// 危険度を見て計算する
						if( Calc_ || eventArgs_ is DataRowChangeEventArgs || eventArgs_ is DataColumnChangeEventArgs || eventArgs_ is DataItemEventArgs )
						{
							RealTimeCalculate( formName_, eventArgs_ );
						}
						break;
					// A change to C10000 or C10100 marks group 5, which runs Type4_5 including
					// HTOTI1; other columns only recalculate the row. ExecuteHantei has already
					// restored the previous group for HTOTI11 column changes, so that value
					// survives changes to other columns.
					case "HTOTI1":
						if( Calc_ )
						{
							camelCalculateHTOTI1.Calculate( D, eventArgs_ );
						}
						else if( eventArgs_ is DataColumnChangeEventArgs )
						{
							string ColumnName = ( eventArgs_ as DataColumnChangeEventArgs ).Column.ColumnName;
							if( ColumnName == "C10000" || ColumnName == "C10100" )
							{
								IsCalculateGroup = 5;
							}
							DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
							camelCalculateHTOTI1.RowCalculate( D, eventArgs_, row as DB.HTOTI11Row );
						}
						break;

					// HSYAK1, HNOUTI, HEIGYO and HTEIKI share one pattern. Without Calc_, only a
					// column change recalculates, and only its own typed row; with Calc_, the
					// whole calculator runs.
					case "HSYAK1":
						if( Calc_ == false )
						{
							if( eventArgs_ is DataColumnChangeEventArgs )
							{
								DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
								camelCalculateHSYAK1.RowCalculate( D, eventArgs_, row as DB.HSYAK11Row );
							}
						}
						else
						{
							camelCalculateHSYAK1.Calculate( D, eventArgs_ );
						}
						break;
					case "HNOUTI":
						// 危険度と計算の条件を見て計算する
						if( Calc_ == false )
						{
							if( eventArgs_ is DataColumnChangeEventArgs )
							{
								DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
								camelCalculateHNOUTI.RowCalculate( D, eventArgs_, row as DB.HNOUTI1Row );
							}
						}
						else
						{
							camelCalculateHNOUTI.Calculate( D, eventArgs_ );
						}
						break;
					case "HEIGYO":
						// 危険度と計算の条件を見て計算する
						if( Calc_ == false )
						{
							if( eventArgs_ is DataColumnChangeEventArgs )
							{
								DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
								camelCalculateHEIGYO.RowCalculate( D, eventArgs_, row as DB.HEIGYO1Row );
							}
						}
						else
						{
							camelCalculateHEIGYO.Calculate( D, eventArgs_ );
						}
						break;
					// HZYOZY, HTENTO, HYOKIN and HSANRI always run in full, for any event type and
					// whatever Calc_ holds.
					case "HZYOZY":
						// 危険度と計算の条件を見て計算する
						camelCalculateHZYOZY.Calculate( D, eventArgs_ );
						break;
					case "HTENTO":
						// 危険度と計算の条件を見て計算する
						camelCalculateHTENTO.Calculate( D, eventArgs_ );
						break;
					case "HYOKIN":
						// 危険度と計算の条件を見て計算する
						camelCalculateHYOKIN.Calculate( D, eventArgs_ );
						break;
					case "HSANRI":
						// 危険度と計算の条件を見て計算する
						camelCalculateHSANRI.Calculate( D, eventArgs_ );
						break;
					case "HTEIKI":
						// 危険度と計算の条件を見て計算する
						if( Calc_ == false )
						{
							if( eventArgs_ is DataColumnChangeEventArgs )
							{
								DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
								camelCalculateHTEIKI.RowCalculate( D, eventArgs_, row as DB.HTEIKI1Row );
							}
						}
						else
						{
							camelCalculateHTEIKI.Calculate( D, eventArgs_ );
						}
						break;
					// All ten HHZ routes share the HHZ000 calculator. A column change recalculates
					// the row keyed by the row's C1 value. Without a column change, only HHZ010
					// and HHZ050 have special calculations, and the other names do nothing.
					case "HHZ000":
					case "HHZ010":
					case "HHZ012":
					case "HHZ020":
					case "HHZ030":
					case "HHZ040":
					case "HHZ050":
					case "HHZ060":
					case "HHZ070":
					case "HHZ080":
						// 危険度と計算の条件を見て計算する
						if( Calc_ == false )
						{
							if( eventArgs_ is DataColumnChangeEventArgs )
							{
								DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
								camelCalculateHHZ000.RowCalculate( D, eventArgs_, (int) row[ "C1" ] );	
							}
							else
							{
								if( formName_ == "HHZ010" )
								{
									camelCalculateHHZ000.Calculate_NODATABASE_HHZ0101( D, eventArgs_ );
								}
								else if( formName_ == "HHZ050" )
								{
									camelCalculateHHZ000.Calculate_NODATABASE_HHZ0501( D, eventArgs_ );
								}
							}
						}
						else
						{
							camelCalculateHHZ000.Calculate( D, eventArgs_ );
						}
						break;
					// Marks group 3 unless Calc_ is set. A column change recalculates the row and
					// then the totals, but only when the row's F2 is false. An item event runs
					// Calculate_HISOZOK instead.
					case "SZAIRI": 
						if( Calc_ == false )
						{
							IsCalculateGroup = 3;
						}
						// 危険度と計算の条件を見て計算する
						if( eventArgs_ is DataColumnChangeEventArgs )
						{
							DB.SZAIRI1Row row = ( eventArgs_ as DataColumnChangeEventArgs ).Row as DB.SZAIRI1Row;
							if( row.F2 == false )
							{
								camelCalculateSZAIRI.RowCalculate( D, eventArgs_, row );
								camelCalculateSZASUM.Calculate( D, eventArgs_ );
							}
						}
						else if( eventArgs_ is DataItemEventArgs )
						{
							camelCalculateSZAIRI.Calculate_HISOZOK( D );
						}
						break;
					// The active form name sets IsCalculateDBName to S11F21, S11F40 or S12000 and
					// marks group 3. WZAKYO_SHINK marks group 3 but keeps the route name SZAKYO,
					// and any other form marks nothing.
					case "SZAKYO":
						string activeFormName = D["X_ACTIVEFORMNAME"].S;
						switch( activeFormName )
						{
							case "S11F21_SHINK" :
								IsCalculateDBName = "S11F21";
								IsCalculateGroup = 3;
								break;
							case "S11F40_SHINK" :
								IsCalculateDBName = "S11F40";
								IsCalculateGroup = 3;
								break;
							case "S12000_SHINK" :
								IsCalculateDBName = "S12000";
								IsCalculateGroup = 3;
								break;
							// 共有分割財産を閉じた後の書き戻し（第11表などは取得者で集める）
							case "WZAKYO_SHINK" :
								IsCalculateGroup = 3;
								break;
						}
						// 危険度と計算の条件を見て計算する
						if( eventArgs_ is DataColumnChangeEventArgs )
						{
							// The changed row's C2 locates the SZAIRI1 row, and that row's flags
							// pick the follow-up calculators. Example: C201=1 and C231=1 run
							// S11F21 and then S11F23 for the key in C233; C401=1 adds S11F41, and
							// a true F1 adds S12000. If no SZAIRI1 row has that key, nothing runs.
							DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
							int key = (int) row[ "C2" ];
							DB.SZAIRI1Row SZAIRI1row = CalculateCommon.IsSZAIRI1Row( D, key );
							if( SZAIRI1row != null )
							{
								camelCalculateSZAIRI.RowCalculate( D, eventArgs_, key );
								if( SZAIRI1row.C201 == 1 )
								{
									camelCalculateS11F21.Calculate( D, eventArgs_ );

									if( SZAIRI1row.C231 == 1 )
									{
										camelCalculateS11F23.RowCalculate( D, eventArgs_, SZAIRI1row.C233 );
									}
								}
								if( SZAIRI1row.C401 == 1 )
								{
									camelCalculateS11F41.Calculate( D, eventArgs_ );
								}
								if( SZAIRI1row.F1 )
								{
									camelCalculateS12000.Calculate( D, eventArgs_ );
								}

							}
						}
						break;
					// Marks group 3 unless Calc_ is set; both branches then run SZASUM in full.
					case "SZASUM":
						if( Calc_ == false )
						{
							IsCalculateGroup = 3;
						}
						// 危険度と計算の条件を見て計算する
						if( Calc_ == false )
						{
							camelCalculateSZASUM.Calculate( D, eventArgs_ );
						}
						else
						{
							camelCalculateSZASUM.Calculate( D, eventArgs_ );
						}
						break;
					// Calc_ runs S010F1 over everything, while a column change recalculates only
					// the row keyed by C1.
					case "S010F1":
						// 危険度と計算の条件を見て計算する
						if( Calc_ )
						{
							camelCalculateS010F1.Calculate( D, eventArgs_ );
						}
						else
						{
							// 列のついた再計算
							if( eventArgs_ is DataColumnChangeEventArgs )
							{
								DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
								int key = (int) row[ "C1" ];
								camelCalculateS010F1.RowCalculate( D, eventArgs_, key );
							}
						}
						break;
					case "S010F2":
						// 危険度と計算の条件を見て計算する
						camelCalculateS010F2.Calculate( D, eventArgs_ );
						break;
					// The line key comes from the form field S08200_T_1_1_1, not from the changed
					// row. S082S0 below uses the same calculator, with its own key field and the
					// Syusei variant.
					case "S08200":
						// 危険度と計算の条件を見て計算する
						if( Calc_ )
						{
							camelCalculateS08200.Calculate( D, eventArgs_ );
						}
						else
						{
							if( eventArgs_ is DataColumnChangeEventArgs )
							{
								// 危険度
								IsCalculateGroup = 3;
								// ラインキー値
								int Key_ = D[ "S08200_T_1_1_1" ].I;
								// 確定申告の場合
								camelCalculateS08200.RowCalculate_Kakutei( D, eventArgs_, Key_ );
							}
						}
						break;
					case "S082S0":
						// 危険度と計算の条件を見て計算する
						if( Calc_ )
						{
							camelCalculateS08200.Calculate( D, eventArgs_ );
						}
						else
						{
							if( eventArgs_ is DataColumnChangeEventArgs )
							{
								// 危険度
								IsCalculateGroup = 3;
								// ラインキー値
								int Key_ = D[ "S082S0_T_1_1_1" ].I;
								// 修正申告の場合
								camelCalculateS08200.RowCalculate_Syusei( D, eventArgs_, Key_ );
							}
						}
						break;
					// S082F1, S082F2, S082F3, S08221 and S08222 pass the row's C11 and C21 as two
					// keys and mark group 3 unless Calc_ is set. For any other event type they
					// only mark the group.
					case "S082F1":
						// 危険度と計算の条件を見て計算する
						if( Calc_ == false )
						{
							IsCalculateGroup = 3;
						}
						if( eventArgs_ is DataColumnChangeEventArgs )
						{
							DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
							int Key1_ = (int) row[ "C11" ];
							int Key2_ = (int) row[ "C21" ];
							camelCalculateS082F1.Calculate( D, eventArgs_, Key1_, Key2_ );
						}
						break;
					case "S082F2":
						// 危険度と計算の条件を見て計算する
						if( Calc_ == false )
						{
							IsCalculateGroup = 3;
						}
						if( eventArgs_ is DataColumnChangeEventArgs )
						{
							DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
							int Key1_ = (int) row[ "C11" ];
							int Key2_ = (int) row[ "C21" ];
							camelCalculateS082F2.Calculate( D, eventArgs_, Key1_, Key2_ );
						}
						break;
					case "S082F3":
						// 危険度と計算の条件を見て計算する
						if( Calc_ == false )
						{
							IsCalculateGroup = 3;
						}
						if( eventArgs_ is DataColumnChangeEventArgs )
						{
							DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
							int Key1_ = (int) row[ "C11" ];
							int Key2_ = (int) row[ "C21" ];
							camelCalculateS082F3.Calculate( D, eventArgs_, Key1_, Key2_ );
						}
						break;
					case "S08220":
						// 危険度と計算の条件を見て計算する
						if( Calc_ )
						{
							camelCalculateS08220.Calculate( D, eventArgs_ );
						}
						else
						{
							if( eventArgs_ is DataColumnChangeEventArgs )
							{
								// 危険度
								IsCalculateGroup = 3;
								// ラインキー値
								int Key_ = D[ "S08220_T_1_1_1" ].I;
								// 確定申告の場合
								camelCalculateS08220.RowCalculate_Kakutei( D, eventArgs_, Key_ );
							}
						}
						break;
					case "S0822S":
						// 危険度と計算の条件を見て計算する
						if( Calc_ )
						{
							camelCalculateS08220.Calculate( D, eventArgs_ );
						}
						else
						{
							if( eventArgs_ is DataColumnChangeEventArgs )
							{
								// 危険度
								IsCalculateGroup = 3;
								// ラインキー値
								int Key_ = D[ "S0822S_T_1_1_1" ].I;
								// 修正申告の場合
								camelCalculateS08220.RowCalculate_Syusei( D, eventArgs_, Key_ );
							}
						}
						break;
					case "S08221":
						// 危険度と計算の条件を見て計算する
						if( Calc_ == false )
						{
							IsCalculateGroup = 3;
						}
						if( eventArgs_ is DataColumnChangeEventArgs )
						{
							DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
							int Key1_ = (int) row[ "C11" ];
							int Key2_ = (int) row[ "C21" ];
							camelCalculateS08221.Calculate( D, eventArgs_, Key1_, Key2_ );
						}
						break;
					case "S08222":
						// 危険度と計算の条件を見て計算する
						if( Calc_ == false )
						{
							IsCalculateGroup = 3;
						}
						if( eventArgs_ is DataColumnChangeEventArgs )
						{
							DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
							int Key1_ = (int) row[ "C11" ];
							int Key2_ = (int) row[ "C21" ];
							camelCalculateS08222.Calculate( D, eventArgs_, Key1_, Key2_ );
						}
						break;
					// Both route names run S08800 in full for any event.
					case "S08800":
					case "S088S0":
						// 危険度と計算の条件を見て計算する
						if( Calc_ == false )
						{
							IsCalculateGroup = 3;
						}
						camelCalculateS08800.Calculate( D, eventArgs_ );
						break;
					// S09000 and S10000 mark group 2, which runs Type2_1, Type2_2 and Type3.
					case "S09000":
						// 危険度と計算の条件を見て計算する
						if( Calc_ == false )
						{
							IsCalculateGroup = 2;
						}
						camelCalculateS09000.Calculate( D, eventArgs_ );
						break;
					case "S10000":
						// 危険度と計算の条件を見て計算する
						if( Calc_ == false )
						{
							IsCalculateGroup = 2;
						}
						camelCalculateS10000.Calculate( D, eventArgs_ );
						break;
					case "S11000":
						// 危険度と計算の条件を見て計算する
						camelCalculateS11000.Calculate( D, eventArgs_ );
						break;
					case "S11F10":
						// 危険度と計算の条件を見て計算する
						if( Calc_ == false )
						{
							IsCalculateGroup = 3;
						}
						camelCalculateS11F10.Calculate( D, eventArgs_ );
						break;
					case "S11F20":
						// 危険度と計算の条件を見て計算する
						if( Calc_ == false )
						{
							IsCalculateGroup = 3;
						}
						camelCalculateS11F20.Calculate( D, eventArgs_ );
						break;
					// An item event whose field name contains S11200_T_10_1 leaves through break
					// before group 3 is marked, so such fields change nothing here. Column changes
					// are handled by table: S112001 gets the row calculation and S112003 the full
					// one, while other tables only mark the group.
					case "S11200":
						// 危険度と計算の条件を見て計算する
						if( Calc_ == false )
						{
							if( eventArgs_ is DataItemEventArgs )
							{
								DataItemEventArgs d = eventArgs_ as DataItemEventArgs;
								if( d.fieldName.IndexOf( "S11200_T_10_1" ) >= 0 )
								{
									break;
								}
							}
							IsCalculateGroup = 3;
							if( eventArgs_ is DataColumnChangeEventArgs )
							{
								DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
								string tableName = row.Table.TableName;
								switch( tableName )
								{
									case "S112001":
										camelCalculateS11200.RowCalculate( D, eventArgs_ );
										break;
									case "S112003":
										camelCalculateS11200.Calculate( D, eventArgs_ );
										break;
								}
							}
						}
						else
						{
							camelCalculateS11200.Calculate( D, eventArgs_ );
						}
						break;
					case "S11F21":
						// 危険度と計算の条件を見て計算する
						if( Calc_ )
						{
							camelCalculateS11F21.Calculate( D, eventArgs_ );
						}
						else
						{
							IsCalculateGroup = 3;
							camelCalculateS11F21.Calculate( D, eventArgs_ );
						}
						break;
					case "S11F23":
						// 危険度と計算の条件を見て計算する
						if( eventArgs_ is DataColumnChangeEventArgs )
						{
							DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
							int Key_ = (int) row[ "C1" ];
							camelCalculateS11F23.RowCalculate( D, eventArgs_, Key_ );
						}
						break;
					case "S11F30":
						// 危険度と計算の条件を見て計算する
						if( Calc_ == false )
						{
							IsCalculateGroup = 3;
						}
						camelCalculateS11F30.Calculate( D, eventArgs_ );
						break;
					// Without Calc_, S11F40 calls the S11F41 calculator with the key held in field
					// S11F40_T_0_0_0 instead of the event arguments.
					case "S11F40":
						// 危険度と計算の条件を見て計算する
						if( Calc_ )
						{
							camelCalculateS11F41.Calculate( D, eventArgs_ );
						}
						else
						{
							camelCalculateS11F41.Calculate( D, D[ "S11F40_T_0_0_0" ].I );
						}
						break;
					case "S11F41":
						// 危険度と計算の条件を見て計算する
						if( Calc_ == false )
						{
							IsCalculateGroup = 3;
						}
						camelCalculateS11F41.Calculate( D, eventArgs_ );
						break;
					case "S13000":
						// 危険度と計算の条件を見て計算する
						if( Calc_ == false )
						{
							IsCalculateGroup = 3;
						}
						camelCalculateS13000.Calculate( D, eventArgs_ );
						break;
					// Without Calc_, a row or column change picks a partial calculation by table
					// name and marks group 3. The fields S14000_T_2_1_3 and S14000_T_2_1_4 only
					// mark group 3. For S140003 and S140004 column changes, ExecuteHantei has
					// already restored the earlier group, and this overwrites it with 3.
					case "S14000":
						// 危険度と計算の条件を見て計算する
						if( Calc_ == false )
						{
							if( eventArgs_ is DataColumnChangeEventArgs || eventArgs_ is DataRowChangeEventArgs )
							{
								DataRow row = ( eventArgs_ is DataColumnChangeEventArgs ) ? ( eventArgs_ as DataColumnChangeEventArgs ).Row : ( eventArgs_ as DataRowChangeEventArgs ).Row;
								string tableName = row.Table.TableName;
								switch( tableName )
								{
									case "S140001":
										IsCalculateGroup = 3;
										camelCalculateS14000.Calculate_S140001( D );
										break;
									case "S140003":
										IsCalculateGroup = 3;
										camelCalculateS14000.Calculate_S140003( D );
										break;
									case "S140004":
										IsCalculateGroup = 3;
										camelCalculateS14000.Calculate_S140004( D );
										break;
								}
							}
							else if( eventArgs_ is DataItemEventArgs )
							{
								DataItemEventArgs d = eventArgs_ as DataItemEventArgs;
								// 贈与日と贈与税額控除用合計欄
								if( d.fieldName == "S14000_T_2_1_3" || d.fieldName == "S14000_T_2_1_4" )
								{
									// 特例税率の行位置が変わる可能性があるのでここでリコンパイルする
									IsCalculateGroup = 3;
								}
							}
						}
						else
						{
							camelCalculateS14000.Calculate( D, eventArgs_ );
						}
						break;
					case "S15000":
						camelCalculateS15000.Calculate( D, eventArgs_ );
						break;
					// All eight TEZ routes share one calculator. A column change recalculates the
					// line whose key is stored in field TEZ028_T_1_1_1, whichever of these forms
					// raised it.
					case "TEZ020":
					case "TEZ021":
					case "TEZ022":
					case "TEZ028":					
					case "TEZ090":
					case "TEZ091":
					case "TEZ092":
					case "TEZ096":
						// 危険度と計算の条件を見て計算する
						if( Calc_ )
						{
							camelCalculateTEZ020.Calculate( D, eventArgs_ );
						}
						else
						{
							if( eventArgs_ is DataColumnChangeEventArgs )
							{
								DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
								camelCalculateTEZ020.RowCalculate( D, eventArgs_, D[ "TEZ028_T_1_1_1" ].I );
							}
						}
						break;
					case "MUL010":
						// 危険度と計算の条件を見て計算する
						if( Calc_ )
						{
							camelCalculateMUL010.Calculate( D, eventArgs_ );
						}
						else
						{
							if( eventArgs_ is DataColumnChangeEventArgs )
							{
								DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
								int Key_ = (int) row[ "C2" ];
								camelCalculateMUL010.RowCalculate( D, eventArgs_, Key_ );
							}
						}
						break;
					// The KSA routes and TEA065 share the Z01000 calculator, keyed by field
					// KSA010_T_1_1_1. KBS010 below uses the KSB010 calculator, keyed by
					// KBS010_T_1_1_1.
					case "KSA010":
					case "KSA011":
					case "KSA020":
					case "KSA030":
					case "TEA065":
						// 危険度と計算の条件を見て計算する
						if( Calc_ )
						{
							camelCalculateZ01000.Calculate( D, eventArgs_ );
						}
						else
						{
							if( eventArgs_ is DataColumnChangeEventArgs )
							{
								camelCalculateZ01000.RowCalculate( D, eventArgs_, D[ "KSA010_T_1_1_1" ].I );
							}
						}
						break;
					case "KBS010":
						// 危険度と計算の条件を見て計算する
						if( Calc_ )
						{
							camelCalculateKSB010.Calculate( D, eventArgs_ );
						}
						else
						{
							if( eventArgs_ is DataColumnChangeEventArgs )
							{
								camelCalculateKSB010.RowCalculate( D, eventArgs_, D[ "KBS010_T_1_1_1" ].I );
							}
						}
						break;
					case "TEA068":
						// 危険度と計算の条件を見て計算する
						camelCalculateTEA068.Calculate( D, eventArgs_ );
						break;
					// Marks group 3 only when the active form is WZAKYO_SHINK, then always runs
					// WZAKYO in full. WKYOFU below does the same for SKYOFU_SHINK.
					case "WZAKYO":
						if( D["X_ACTIVEFORMNAME"].S == "WZAKYO_SHINK" )
						{
							IsCalculateGroup = 3;
						}
						// 危険度と計算の条件を見て計算する
						camelCalculateWZAKYO.Calculate( D, eventArgs_ );
						break;
					// Only column changes act. The row, cast as WSELTB1Row, goes to RowCalculate
					// without the event arguments.
					case "WSELTB":
						// 危険度と計算の条件を見て計算する
						if( eventArgs_ is DataColumnChangeEventArgs )
						{
							DataRow row = ( eventArgs_ as DataColumnChangeEventArgs ).Row;
							camelCalculateWSELTB.RowCalculate( D, row as DB.WSELTB1Row );
						}
						break;
					#endregion

					#region	取りあえず計算して
					case "WKYOFU":
						if( D["X_ACTIVEFORMNAME"].S == "SKYOFU_SHINK" )
						{
							IsCalculateGroup = 3;
						}
						// 計算を行う。
						camelCalculateWKYOFU.Calculate( D, eventArgs_ );
						break;
					#endregion
					// Unknown route names end here without work. So do the empty name from X_MEMO
					// or from a failed analysis, and the blanked SZA names.
					default:
						break;
				}
			}
			catch( OverflowException )
			{
				// 桁あふれのメッセージを表示する
				D.MessageManKobetu.MessageShow( "SOZOKI048" );
			}
			catch( Exception e )
			{
				// 計算の時にどの計算で錯誤があったかを表す文字列
				string calcFormMsg = "Calculation FormName = " + formName_;
				// An OverflowException from any case is caught first, shown as message SOZOKI048
				// and not rethrown. Everything else is rethrown as a LambdaException naming the
				// route. An overflow inside RealTimeCalculate arrives already wrapped as a
				// LambdaException, so it gets a second form-name line here instead of the message.
				if( e is LambdaException )
				{
					throw new LambdaException( e.Message + Environment.NewLine + calcFormMsg, e.InnerException );
				}
				else
				{
					throw new LambdaException( calcFormMsg, e );
				}
			}
			finally
			{
				// Reset on every exit, so IsEditHantei affects only the ExecuteHantei call for the
				// current event.
				IsEditHantei = false;
			}
		}

		/// <summary>全計算メソッド</summary>
		/// <param name="eventArgs_">計算時の引数</param>
		public override void AllExecute( EventArgs eventArgs_ )
		{
			// 全計算を行う。 
			base.AllExecute( eventArgs_ );
		}

		/// <summary>計算グループごとの実行</summary>
		/// <param name="D">データマネージャ</param>
		/// <param name="eventArgs_">いべんと</param>
		/// <param name="calculateGroup_">計算者リスト</param>
		public static void CalculateGroupExecute( DataManager D, EventArgs eventArgs_, List< ICalculate > calculateGroup_ )
		{
			// 計算を行う。
			foreach ( ICalculate calculate in calculateGroup_ )
			{
				// Calculators run in list order. An overflow shows SOZOKI048 and moves on to the
				// next calculator. Any other exception is wrapped with that calculator's FormName
				// and ends the group and, through AllExecute, the whole run.
				try
				{
					// 計算を実行します。
					calculate.Calculate( D, eventArgs_ );
				}
				catch( OverflowException )
				{
					// 桁あふれのメッセージを表示する
					D.MessageManKobetu.MessageShow( "SOZOKI048" );
				}
				catch( Exception e )
				{
					// 計算の時にどの計算で錯誤があったかを表す文字列
					string calcFormMsg = "Calculation FormName = " + calculate.FormName;
					if( e is LambdaException )
					{
						throw new LambdaException( e.Message + Environment.NewLine + calcFormMsg, e.InnerException );
					}
					else
					{
						throw new LambdaException( calcFormMsg, e );
					}
				}
			}
		}


		/// <summary>全計算を行います。</summary>
		/// <param name="D"></param>
		/// <param name="eventArgs_"></param>
		public static void AllExecute( DataManager D, EventArgs eventArgs_ )
		{
			// While this runs, camelAllCalcFlg makes Execute ignore calls. The finally block
			// always clears the flag and sets IsCalculateGroup back to 0, so a group number is
			// used by at most one run. CloseTEZ receives the number before that reset.
			try
			{
				// 計算中とする。
				camelAllCalcFlg = true;

				// バージョンが異なる場合
				if( eventArgs_ is DataItemEventArgs && ( eventArgs_ as DataItemEventArgs ).fieldName == "DifferentVersion" )
				{
					// リコンパイルとする
					IsCalculateGroup = 10;
				}

				// 引数によって計算を分ける
				switch( IsCalculateGroup )
				{
					// Group 1 runs Type1, Type2_1, Type2_2, Type3 and Type4; 2 runs Type2_1,
					// Type2_2 and Type3; 3 runs Type3; 4 and 5 run Type4_5. Group 10, also forced
					// by the DifferentVersion item, rebuilds all lists and runs Type1, Type2_1,
					// Type3, Type4_5 and Type6. Zero or any other number runs nothing, so the call
					// only resets the flags.
					case 1:
						CalculateGroupExecute( D, eventArgs_, calculatelCalculateGroupType1 );
						CalculateGroupExecute( D, eventArgs_, calculatelCalculateGroupType2_1 );
						CalculateGroupExecute( D, eventArgs_, calculatelCalculateGroupType2_2 );
						CalculateGroupExecute( D, eventArgs_, calculatelCalculateGroupType3 );
						CalculateGroupExecute( D, eventArgs_, calculatelCalculateGroupType4 );
						break;
					case 2:
						// 計算群3つ
						CalculateGroupExecute( D, eventArgs_, calculatelCalculateGroupType2_1 );
						CalculateGroupExecute( D, eventArgs_, calculatelCalculateGroupType2_2 );
						CalculateGroupExecute( D, eventArgs_, calculatelCalculateGroupType3 );
						break;
					case 3:
						CalculateGroupExecute( D, eventArgs_, calculatelCalculateGroupType3 );
						break;
					case 4:
						CalculateGroupExecute( D, eventArgs_, calculatelCalculateGroupType4_5 );
						break;
					case 5:
						CalculateGroupExecute( D, eventArgs_, calculatelCalculateGroupType4_5 );
						break;
					case 10:
						// リコンパイルのときの指定
						// 全計算マクロの作りなおし
						Make_CalculateGroup( D );
						
						// 計算
						CalculateGroupExecute( D, eventArgs_, calculatelCalculateGroupType1 );
						CalculateGroupExecute( D, eventArgs_, calculatelCalculateGroupType2_1 );
						CalculateGroupExecute( D, eventArgs_, calculatelCalculateGroupType3 );
						CalculateGroupExecute( D, eventArgs_, calculatelCalculateGroupType4_5 );
						CalculateGroupExecute( D, eventArgs_, calculatelCalculateGroupType6 );
						break;
				}
			}
			catch
			{
				// The exception goes up unchanged, after the finally block has reset the flag and
				// the group.
				throw;
			}
			finally
			{
				// 計算前の起動フラグが有効な場合のみ
				if( camelCalculateKSOZK1.IsCloseKoseiForm )
				{
					CloseTEZ( IsCalculateGroup );
				}
				// 計算をやめる。
				camelAllCalcFlg = false;
				// どの計算もない。
				IsCalculateGroup = 0;
			}
		}

		/// <summary>税理士情報シート計算メソッド</summary>
		/// <param name="D"></param>
		/// <param name="eventArgs_"></param>
		public static void ZeirishiCalcExecute( DataManager D, EventArgs eventArgs_ )
		{
			// An empty Type1 list means Make_CalculateGroup has not run yet, so only Type1 and
			// Type4 are built here and the other lists stay empty. There is no per-calculator
			// overflow handling here, so the first exception of any kind stops the loops and is
			// rethrown unchanged.
			try
			{
				// 計算グループを作る
				if( calculatelCalculateGroupType1.Count == 0 )
				{
					GroupType1( D );
					GroupType4( D );
				}
				// 税理士の法定相続分計算
				camelCalculateKZKIHO.PartExecute_Calculate( D, eventArgs_ );

				// 計算グループごとに計算を行う
				foreach ( ICalculate calculate in calculatelCalculateGroupType1 )
				{
					calculate.Calculate( D, eventArgs_ );
				}
				foreach ( ICalculate calculate in calculatelCalculateGroupType4 )
				{
					calculate.Calculate( D, eventArgs_ );
				}
			}
			catch
			{
				// エラーを発生元に返す
				throw;
			}
		}

		/// <summary>危険度を確認する処理</summary>
		/// <param name="sender_">Sender</param>
		/// <param name="eventArgs_">引数</param>
		/// <param name="formName_">計算する処理経路の名前→計算方法／危険度ごとの計算方法</param>
		/// <param name="columnName_">列名→計算方法/危険度ごとの処理方法</param>
		/// <param name="tableName_">テーブル名→危険度ごとの処理方法</param>
		/// <param name="Calc_">計算の条件があるかどうか→条件によっての計算方法</param>
		public void ExecuteHantei( object sender_, EventArgs eventArgs_, ref string formName_, ref string columnName_, ref string tableName_, ref bool Calc_ )
		{
			// リコンパイルかどうか
			int oldIsCalculateGroup = IsCalculateGroup;

			// IsCalculateGroup is cleared on entry and restored from oldIsCalculateGroup only in
			// the cases below, so most edits drop a pending group unless their Execute case marks
			// a new one. formName_ is the first six characters of the field or table name: item
			// S06000_D_1_C12 gives S06000, and table S140003 gives S14000. A field name shorter
			// than six characters makes Substring throw. That exception is swallowed and formName_
			// stays empty.
			try
			{
				IsCalculateGroup = 0;

				#region	危険度と計算の必要性を確認する処理
				// 画面ロード時の処理
				if( eventArgs_ is Lambda.DataItemEventArgs )
				{
					// 全体計算に値する「X_」から始まるDB名（データベース名）
					if( ( eventArgs_ as Lambda.DataItemEventArgs ).fieldName.StartsWith( "X_" ) )
					{
						// X_Calculate starts the full run with the group that was pending. Other
						// X_ fields route to KZKIHO (names containing X_ZEIRISHI), do nothing
						// (X_MEMO), or route to KKIHON.
						if( ( eventArgs_ as Lambda.DataItemEventArgs ).fieldName == "X_Calculate" )
						{
							// 全計算とする。
							formName_ = "ALL";
							// リコンパイルに戻す
							IsCalculateGroup = oldIsCalculateGroup;
						}
						else if( ( eventArgs_ as Lambda.DataItemEventArgs ).fieldName.IndexOf( "X_ZEIRISHI") != -1 )
						{
							// 相続人・法定相続分
							formName_ = "KZKIHO";
						}
						else if( ( ( eventArgs_ as Lambda.DataItemEventArgs ).fieldName == "X_MEMO" ) )
						{
						}
						else
						{
							formName_ = "KKIHON";
						}
					}
					else
					{
						// 処理経路の名前
						formName_ = ( eventArgs_ as Lambda.DataItemEventArgs ).fieldName.Substring( 0, 6 );
						// CALCの文字列数即ちDB名によって計算するかどうかを決める
						Calc_ = ( ( ( eventArgs_ as Lambda.DataItemEventArgs ).fieldName.IndexOf( "CALC" ) > 0 ) ? true : false );
						// リコンパイルの時
						if( ( oldIsCalculateGroup != 0 ) && Calc_ && !IsEditHantei)
						{
							// 再計算に必要な処理経路か
							switch ( formName_ )
							{
								// While a group is pending and the event is a CALC field not
								// raised during editing, the SZA routes are silenced with an empty
								// name, and every other route becomes ALL. The pending group then
								// runs instead of a single calculator.
								case "SZAHIS":
								case "SZAIKA":
								case "SZAKYO":
								case "SZASUM":
									// イベントが入らないようにする
									formName_ = "";
									// X_リコンパイルを入れる
									IsCalculateGroup = oldIsCalculateGroup;
									break;
								default:
									// 全計算
									formName_ = "ALL";
									// X_リコンパイルを入れる
									IsCalculateGroup = oldIsCalculateGroup;
									break;
							}
						}
						else if(oldIsCalculateGroup != 0 && !IsEditHantei)
						{
							// For a non-CALC item with a group pending, only S14000 keeps that
							// group; every other item field drops it.
							switch ( formName_ )
							{
								case "S14000":
									// X_リコンパイルを入れる
									IsCalculateGroup = oldIsCalculateGroup;
									break;
							}
						}
					}
				}
			
				// エンターキーなどでのイベント時の処理
				else if( eventArgs_ is System.Data.DataColumnChangeEventArgs )
				{
					// テーブル名
					tableName_ = ( eventArgs_ as System.Data.DataColumnChangeEventArgs ).Column.Table.TableName;
					// 計算する処理経路名
					formName_   = ( eventArgs_ as System.Data.DataColumnChangeEventArgs ).Column.Table.TableName.Substring( 0, 6 );
					// 列の名前
					columnName_ = ( eventArgs_ as System.Data.DataColumnChangeEventArgs ).Column.ColumnName;
					// Column changes on S140003, S140004 and HTOTI11 keep the pending group, and
					// other tables drop it; table HTOTI11 gives route HTOTI1. Row inserts and
					// deletes, handled next, always keep the pending group.
					string DbName = ( eventArgs_ as System.Data.DataColumnChangeEventArgs ).Column.Table.TableName;
					switch ( DbName )
					{
						case "S140003":
						case "S140004":
						case "HTOTI11":
							// X_リコンパイルを入れる
							IsCalculateGroup = oldIsCalculateGroup;
							break;
					}

				}
				// インサート・削除時の処理
				else if ( eventArgs_ is System.Data.DataRowChangeEventArgs )
				{
					// 計算する処理経路名
					formName_   = ( eventArgs_ as System.Data.DataRowChangeEventArgs ).Row.Table.TableName.Substring( 0, 6 );
					// テーブル名
					tableName_   = ( eventArgs_ as System.Data.DataRowChangeEventArgs ).Row.Table.TableName;
					// X_リコンパイルを入れる
					IsCalculateGroup = oldIsCalculateGroup;
				}
				#endregion

			}
			catch
			{}
		}

		/// <summary>相続人・相続人の分割をして計算するメソッド</summary>
		/// <param name="D"></param>
		/// <param name="ksozk11Row_"></param>
		public static void ExecuteKSOZK11(  DataManager D, DB.KSOZK11Row ksozk11Row_ )
		{
			// Recalculates one heir row, then the split and two share calculators for that heir's
			// C2 key, passing null event arguments. Exceptions are swallowed, so a failure just
			// skips the remaining steps.
			try
			{
				camelCalculateKSOZK1.RowCalculate( D, null, ksozk11Row_ );
				camelCalculateKZDIRS.RowCalculate( D, null, ksozk11Row_.C2 );
				camelCalculateKZTPS1.RowCalculate( D, null, ksozk11Row_.C2 );
				camelCalculateKZTPS2.RowCalculate( D, null, ksozk11Row_.C2 );
			}
			catch
			{
			}
		}

		/// <summary>相続人の代襲数変更のための計算を行うメソッド</summary>
		/// <param name="D"></param>
		/// <param name="ksozk11Row_"></param>
		public static void ExecuteKSOZK11_Change(  DataManager D, DB.KSOZK11Row ksozk11Row_ )
		{
			// Calls the KSOZK1 change calculation directly. There is no try/catch here, so
			// exceptions reach the caller.
			camelCalculateKSOZK1.RowCalculate_Change( D, null, ksozk11Row_ );
		}

		/// <summary>遺贈者を計算をするメソッド　へ</summary>
		/// <param name="D"></param>
		public static void ExecuteKZYUZO1(  DataManager D )
		{
			try
			{
				// Runs KZYUZO's X_RowCalculate over D, swallowing any exception.
				camelCalculateKZYUZO.X_RowCalculate( D );
			}
			catch
			{
			}
		}

		/// <summary>遺贈者から相続人に取得遺産を渡す操作を行うメソッド</summary>
		/// <param name="D"></param>
		/// <param name="Key_"></param>
		public static void ExecuteKZYUZO1(  DataManager D, int Key_ )
		{
			try
			{
				// Same order as ExecuteKSOZK11, but for a bequest key: the KZYUZO row first, then
				// its split and two share calculators.
				camelCalculateKZYUZO.RowCalculate( D, null, Key_ );
				camelCalculateKZDIRZ.RowCalculate( D, null, Key_ );
				camelCalculateKZTPZ1.RowCalculate( D, null, Key_ );
				camelCalculateKZTPZ2.RowCalculate( D, null, Key_ );
			}
			catch
			{
			}
		}

		/// <summary>相続財産の計算をするメソッド</summary>
		/// <param name="D"></param>
		public static void ExecuteSZAIRI(  DataManager D )
		{
			// イベントの発生状態を保存する
			bool bbb = D.InvokeEvent;
			// InvokeEvent is saved, switched off while SZAIRI and then SZASUM run, and restored.
			// The catch swallows every exception, so the restore and the Modified update after it
			// run even on failure. Modified ends up true in every case, since it is written only
			// when false.
			try
			{
				D.InvokeEvent = false;
				camelCalculateSZAIRI.Calculate( D, (EventArgs) null );
				camelCalculateSZASUM.Calculate( D, null );
			}
			catch
			{
			}
			D.InvokeEvent = bbb;
			if( D.Modified == false )
			{
				D.Modified = true;
			}
		}

		/// <summary>相続財産の計算をするメソッド（プログレスバー）</summary>
		/// <param name="D"></param>
		public static void ExecuteSZAIRI( DataManager D, bool NoSort_ )
		{
			// イベントの発生状態を保存する
			bool bbb = D.InvokeEvent;
			// Same as the overload above, with NoSort_ passed on to the SZAIRI calculation.
			try
			{
				D.InvokeEvent = false;
				camelCalculateSZAIRI.Calculate( D, (EventArgs) null, NoSort_ );
				camelCalculateSZASUM.Calculate( D, null );
			}
			catch
			{
			}
			D.InvokeEvent = bbb;
			if( D.Modified == false )
			{
				D.Modified = true;
			}
		}

		/// <summary>相続財産取消法人以外の分の計算をするメソッド</summary>
		/// <param name="D"></param>
		/// <param name="Key_"></param>
		public static void ExecuteSZAIRI( DataManager D, int Key_ )
		{
			// イベントの発生状態を保存する
			bool bbb = D.InvokeEvent;
			// Recalculates one SZAIRI row by key without the totals. InvokeEvent is restored in
			// finally, and Modified is not touched.
			try
			{
				D.InvokeEvent = false;
				camelCalculateSZAIRI.RowCalculate( D, (EventArgs) null, Key_ );
			}
			catch
			{
			}
			finally
			{
				D.InvokeEvent = bbb;
			}
		}
		/// <summary>相続財産の分取消法人以外の分の計算をするメソッド</summary>
		/// <param name="D"></param>
		/// <param name="szairi1Row_"></param>
		public static void ExecuteSZAIRI( DataManager D, DB.SZAIRI1Row szairi1Row_ )
		{
			// イベントの発生状態を保存する
			bool bbb = D.InvokeEvent;
			// Typed-row variant: recalculates only the given SZAIRI1 row, again without the
			// totals.
			try
			{
				D.InvokeEvent = false;
				camelCalculateSZAIRI.RowCalculate( D, (EventArgs) null, szairi1Row_ );
			}
			catch
			{
			}
			finally
			{
				D.InvokeEvent = bbb;
			}
		}

		/// <summary>相続財産取消法人以外の分の計算情報のみをつくるメソッド</summary>
		/// <param name="D"></param>
		/// <param name="szairi1Row_"></param>
		public static void ExecuteSZAIRI( DataManager D, DB.SZAIRI1Row szairi1Row_, bool IsEdit_ )
		{
			// イベントの発生状態を保存する
			bool bbb = D.InvokeEvent;
			// Group 3 and route SZAIRI are set even when IsEdit_ is false, so a following
			// X_Calculate run uses group 3 whether or not the row was calculated here.
			try
			{
				IsCalculateGroup = 3;
				IsCalculateDBName = "SZAIRI";
				D.InvokeEvent = false;
				if( IsEdit_ )
				{
					camelCalculateSZAIRI.RowCalculate( D, (EventArgs) null, szairi1Row_ );
					camelCalculateSZASUM.Calculate( D, null );
				}
			}
			catch
			{
			}
			finally
			{
				D.InvokeEvent = bbb;
			}
		}
		/// <summary>相続財産合計を計算するメソッド</summary>
		/// <param name="D"></param>
		public static void ExecuteSZASUM( DataManager D )
		{
			// イベントの発生状態を保存する
			bool bbb = D.InvokeEvent;
			// Runs only the totals calculator with InvokeEvent off, swallows errors, and restores
			// the saved InvokeEvent value in finally.
			try
			{
				D.InvokeEvent = false;
				camelCalculateSZASUM.Calculate( D, null );
			}
			catch
			{
			}
			finally
			{
				D.InvokeEvent = bbb;
			}
		}

		/// <summary>
		/// 備考欄の計算をするメソッド
		/// </summary>
		/// <param name="D"></param>
		public static void ExecuteWZAKYO1(  DataManager D )
		{
			// イベントの発生状態を保存する
			bool bbb = D.InvokeEvent;
			// Same shape for the WZAKYO calculator: the full Calculate with null arguments and
			// events off.
			try
			{
				D.InvokeEvent = false;
				camelCalculateWZAKYO.Calculate( D, null );
			}
			catch
			{
			}
			finally
			{
				D.InvokeEvent = bbb;
			}
		}

		/// <summary>次の代を取得している人の該当項目を計算するメソッド</summary>
		/// <param name="D"></param>
		/// <param name="Key_"></param>
		public static void ExecuteS11F23(  DataManager D, int Key_ )
		{
			// イベントの発生状態を保存する
			bool bbb = D.InvokeEvent;
			try
			{
				D.InvokeEvent = false;
				// Recalculates the S11F23 line for Key_ with events off; the SZAKYO route in
				// Execute makes the same call with the row's C233 value.
				camelCalculateS11F23.RowCalculate( D, null, Key_ );
			}
			catch
			{
			}
			finally
			{
				D.InvokeEvent = bbb;
			}
		}

		/// <summary>第１２表の計算を外から行うメソッド</summary>
		/// <param name="D"></param>
		public static void ExecuteS12000(  DataManager D )
		{
			// イベントの発生状態を保存する
			bool bbb = D.InvokeEvent;
			try
			{
				D.InvokeEvent = false;
				camelCalculateS12000.Calculate( D, null );
			}
			catch
			{
			}
			finally
			{
				D.InvokeEvent = bbb;
			}
		}

		/// <summary>第１３表の計算を外から行うメソッド</summary>
		/// <param name="D"></param>
		public static void ExecuteS13000(  DataManager D )
		{
			// イベントの発生状態を保存する
			bool bbb = D.InvokeEvent;
			try
			{
				D.InvokeEvent = false;
				camelCalculateS13000.Calculate( D, null );
			}
			catch
			{
			}
			finally
			{
				D.InvokeEvent = bbb;
			}
		}

		/// <summary>贈与財産を評価するメソッド</summary>
		/// <param name="D"></param>
		/// <param name="Key_"></param>
		public static void ExecuteHyoka(  DataManager D, int Key_ )
		{
			try
			{
				// Recalculates the HHZ000 row keyed by Key_. Unlike the helpers above, it leaves
				// InvokeEvent as it is, and errors are swallowed.
				camelCalculateHHZ000.RowCalculate( D, null, Key_ );
			}
			catch
			{
			}
		}

		/// <summary>各贈与財産のメソッド</summary>
		/// <param name="D"></param>
		/// <param name="Id_">Id_</param>
		/// <param name="TargetRow_">TargetRow_</param>
		public static void ExecuteHyoka(  DataManager D, string Id_, DataRow TargetRow_ )
		{
			try
			{
				// Id_ picks the calculator, and TargetRow_ is cast with as to that table's typed
				// row, so a row from another table arrives as null. An unknown Id_ does nothing.
				switch(Id_)
				{
					case "HTOTI1":
						camelCalculateHTOTI1.RowCalculate( D, null, TargetRow_ as DB.HTOTI11Row );
						break;
					case "HSYAK1":
						camelCalculateHSYAK1.RowCalculate( D, null, TargetRow_ as DB.HSYAK11Row );
						break;
					case "HNOUTI":
						camelCalculateHNOUTI.RowCalculate( D, null, TargetRow_ as DB.HNOUTI1Row );
						break;
					case "HEIGYO":
						camelCalculateHEIGYO.RowCalculate( D, null, TargetRow_ as DB.HEIGYO1Row );
						break;
					case "HTEIKI":
						camelCalculateHTEIKI.RowCalculate( D, null, TargetRow_ as DB.HTEIKI1Row );
						break;
				}
			}
			catch
			{
			}
		}

		/// <summary>入力枠から納付すべき相続税額の算出をするメソッド</summary>
		/// <param name="D"></param>
		/// <param name="Id_"></param>
		/// <param name="Key_"></param>
		public static void ExecuteUkeire(  DataManager D, string Id_, int Key_ )
		{
			try
			{
				// After CRZ310 or CRZ160 runs Ukeire, the field Id_ plus _T_0_0_0 is rewritten.
				// Its value is saved, blanked through SS and SC is set to 1 with events in their
				// current state, then the saved value is written back with InvokeEvent off. The
				// finally block sets InvokeEvent to true whatever it was before. An unknown Id_
				// skips Ukeire but still tries the rewrite.
				switch( Id_ )
				{
					case "CRZ310":
						camelCalculateCRZ310.Ukeire( D, Key_ );
						break;
					case "CRZ160":
						camelCalculateCRZ160.Ukeire( D, Key_ );
						break;
				}
				try
				{
					string S = D[ Id_ + "_T_0_0_0" ].S;
					D[ Id_ + "_T_0_0_0" ].SS = "";
					D[ Id_ + "_T_0_0_0" ].SC = "1";
					D.InvokeEvent = false;
					D[ Id_ + "_T_0_0_0" ].SS = S;
				}
				catch
				{}
				finally
				{
					D.InvokeEvent = true;
				}
			}
			catch
			{}
		}

		/// <summary>通常贈与財産を外から評価を行うメソッド</summary>
		/// <param name="D"></param>
		/// <param name="Key_"></param>
		public static void ExecuteZ01000(  DataManager D, int Key_ )
		{
			try
			{
				// Recalculates the Z01000 line for Key_, with errors swallowed and events
				// untouched.
				camelCalculateZ01000.RowCalculate( D, null, Key_ );
			}
			catch
			{
			}
		}

		/// <summary>取得財産の価額の計算を外から行うメソッド</summary>
		/// <param name="D"></param>
		/// <param name="Key_"></param>
		public static void ExecuteMUL010(  DataManager D, int Key_ )
		{
			try
			{
				// Recalculates the MUL010 line for Key_, the same call the MUL010 route makes with
				// the row's C2.
				camelCalculateMUL010.RowCalculate( D, null, Key_ );
			}
			catch
			{
			}
		}

		/// <summary>テンポラリー計算メソッド</summary>
		/// <param name="D"></param>
		/// <param name="FormName_"></param>
		/// <param name="Key_"></param>
		public static void ExecuteTemp_Sozok(  DataManager D, string FormName_, int Key_ )
		{
			// イベントの発生状態を保存する
			bool bbb = D.InvokeEvent;
			// Runs one bequest split or share row, chosen by name, with events off; other names do
			// nothing. Unlike ExecuteKZYUZO1, only the named calculator runs, not the whole chain.
			try
			{
				D.InvokeEvent = false;
				switch( FormName_ )
				{
					case "KZDIRZ":
						camelCalculateKZDIRZ.RowCalculate( D, null, Key_ );
						break;
					case "KZTPZ1":
						camelCalculateKZTPZ1.RowCalculate( D, null, Key_ );
						break;
					case "KZTPZ2":
						camelCalculateKZTPZ2.RowCalculate( D, null, Key_ );
						break;
				}
			}
			catch
			{
			}
			finally
			{
				D.InvokeEvent = bbb;
			}
		}

		/// <summary>各データベースにデフォルト値を登録する処理</summary>
		/// <param name="D"></param>
		private static void DefaultCaluc(  DataManager D )
		{
			// イベントの発生状態を保存する
			bool bbb = D.InvokeEvent;
			// Runs before every dispatch in Execute, with InvokeEvent off and restored in finally.
			// The KSOZK1 totals and SZAIRI1 defaults are set first. Then each table gets initial
			// rows with the count shown, and S010001 and S030001 only for 確定. An exception skips
			// every table after the failing one.
			try
			{
				D.InvokeEvent = false;
				#region	初期値の設定
				// 相続財産の合計値の計算
				CalculateDefault.DefaultKSOZK1_SUM( D );
				// 相続財産の該当する割合などの初期値を設定
				CalculateDefault.MakeDefult_SZAIRI1( D );

				if( D[ "X_SHINKOKUKUBUN" ].S == "確定" )
				{
					// 行無しデータの時のデフォルト値
					D.CreateInitDBRows( "S010001", 10 );
					CalculateDefault.CreateInitDBRows( D, "S030001", 10 );	
				}
				
				// 行無しデータの時のデフォルト値
				D.CreateInitDBRows( "S010F21",		5 );
				D.CreateInitDBRows( "S020001",		15 );
				CalculateDefault.CreateInitDBRows( D, "S040001", 15 );
				D.CreateInitDBRows( "S040002",		15 );
				D.CreateInitDBRows( "S050F11",		15 );
				D.CreateInitDBRows( "S060001",		15 );
				D.CreateInitDBRows( "S060002",		15 );
				D.CreateInitDBRows( "S060003",		15 );
				D.CreateInitDBRows( "S060004",		15 );
				D.CreateInitDBRows( "S060005",		15 );
				// S070001 and S070002 are each requested twice through CalculateDefault, with a
				// fourth argument of 1 and then 2.
				CalculateDefault.CreateInitDBRows( D, "S070001", 12, 1 );
				CalculateDefault.CreateInitDBRows( D, "S070002", 12, 1 );
				CalculateDefault.CreateInitDBRows( D, "S070001", 12, 2 );
				CalculateDefault.CreateInitDBRows( D, "S070002", 12, 2 );
				D.CreateInitDBRows( "S080001",		10 );
				D.CreateInitDBRows( "S080002",		10 );
				D.CreateInitDBRows( "S084002",		15 );
				D.CreateInitDBRows( "S084F11",		20 );
				D.CreateInitDBRows( "S090001",		10 );
				D.CreateInitDBRows( "S100001",		10 );
				D.CreateInitDBRows( "S110001",		15 );
				CalculateDefault.CreateInitDBRows( D, "S112001", 6 );
				D.CreateInitDBRows( "S112002",		4 );
				D.CreateInitDBRows( "S112003",		10 );
				D.CreateInitDBRows( "S11F301",		20 );
				D.CreateInitDBRows( "S11F411",		20 );
				CalculateDefault.CreateInitDBRows( D, "S130001", 10 );
				CalculateDefault.CreateInitDBRows( D, "S130002", 10 );
				CalculateDefault.CreateInitDBRows( D, "S130003", 4 );
				CalculateDefault.CreateInitDBRows( D, "S140001", 5 );
				D.CreateInitDBRows( "S140002",		10 );
				D.CreateInitDBRows( "S140003",		3 );
				D.CreateInitDBRows( "S140004",		3 );
				D.CreateInitDBRows( "S150001",		10 );

				CalculateDefault.CreateInitDBRows( D, "HZYOZY1", 20 );
				CalculateDefault.CreateInitDBRows( D, "HTENTO1", 20 );
				CalculateDefault.CreateInitDBRows( D, "HYOKIN1", 20 );
				CalculateDefault.CreateInitDBRows( D, "HSANRI1", 10 );

				D.CreateInitDBRows( "ISANBU1",		20 );
				D.CreateInitDBRows( "ISANBU2",		20 );
				#endregion
			}
			catch
			{}
			finally
			{
				D.InvokeEvent = bbb;
			}
		}
		#endregion

		#region	リストボックス用
		/// <summary>リストボックスのイベントで必要な処理（マクロ）をここに書く</summary>
		/// <param name="fieldName_">DB名</param>
		/// <param name="deleteItem_">消された行の文字列</param>
		/// <returns></returns>
		public static bool ListDeleteClickAfter( DataManager D, string fieldName_, string deleteItem_ )
		{
			// Returns true for every field and deleted item, doing nothing else.
			return true;
		}

		/// <summary>リストを作るメソッド</summary>
		/// <param name="D"></param>
		/// <param name="fieldName_"></param>
		/// <param name="row_"></param>
		/// <param name="isDenshi_"></param>
		/// <returns></returns>
		public static string GetListName( DataManager D, string fieldName_, DataRow row_, ref bool isDenshi_ )
		{
			// Returns display text for a list field, or an empty string for unknown names or a
			// null row. isDenshi_ is only ever set to true, for names that GetDenshiList builds
			// arrays for; other names leave the caller's value unchanged.
			Object enzan;
			string temp = string.Empty;
			switch ( fieldName_ )
			{
				case "S06000_D_1_C12":
				case "S06000_D_2_C12":
				case "S06000_D_3_C12":
				case "S06000_D_4_C12":
				case "S06000_D_5_C12":
				case "S08000_D_1_C12":
				case "S04000_D_2_C12":
				case "S09000_D_1_C20":
				case "S10000_D_1_C22":
				case "S13000_D_1_C26":
				case "S13000_D_2_C26":
				case "S13000_D_4_C12":
				case "S14000_D_1_C13":
				case "S14000_D_4_C25":
				case "S11F41_D_1_C17":
				case "S11200_D_3_C3":
				case "S11F30_D_1_C18":
				case "SZAIRI_D_1_C153":
				case "WKYOFU_D_1_C12":
				case "WZAKYO_D_1_C111":
				case "SZAKYO_D_1_C111":
				case "S14000_T_2_1_3":
				case "HTEIKI_D_1_C17":
				case "HTOTI1_D_1_C10100":
				case "S082F1_T_1_1_1":
				case "S082F2_T_1_1_1":
				case "S082F3_T_1_1_1":
				case "S0822A_T_1_1_11":
				case "S082A0_T_1_1_11":
				case "S08400_T_1_1_11":
				case "S085A0_T_1_1_12":
					isDenshi_ = true;
					break;
				// C2 codes 1 to 4 have their own labels, and any other code gives the generic
				// その他の財産 label.
				case "SZAIRI_D_1_C101":
					if( row_ != null )
					{
						//　相続財産選択
						switch ( (int) row_["C2"] )
						{
							case 1:
								temp = "土地";
								break;
							case 2:
								temp = "家屋構築物";
								break;
							case 3:
								temp = "事業用財産";
								break;
							case 4:
								temp = "有価証券";
								break;
							default:
								temp = "その他の財産";
								break;
						}
					}
					break;
				// Here codes 1 to 8 each have a label, and any other code leaves the text empty.
				case "SZAIRI_D_1_C111":
				case "SZAIRI_D_1_C112":
				case "SZAIRI_D_1_C113":
				case "SZAIRI_D_1_C114":
				case "SZAIRI_D_1_C116":
				case "SZAIRI_D_1_C117":
					if( row_ != null )
					{
						//　相続財産選択
						switch ( (int) row_["C2"] )
						{
							case 1:
								temp = "土地";
								break;
							case 2:
								temp = "家屋建築物";
								break;
							case 3:
								temp = "事業用財産";
								break;
							case 4:
								temp = "有価証券";
								break;
							case 5:
								temp = "現金預貯金等";
								break;
							case 6:
								temp = "家庭用財産";
								break;
							case 7:
								temp = "その他の財産";
								break;
							case 8:
								temp = "代償財産";
								break;
						}
					}
					break;
				// Codes 1, 2, 4 and 5 have labels; 3 and anything outside these give 他.
				case "SZAIRI_D_1_C119":
					if( row_ != null )
					{
						switch ( (int) row_["C2"] )
						{
							case 1:
								temp = "土地";
								break;
							case 2:
								temp = "家屋建築物";
								break;
							case 4:
								temp = "有価証券";
								break;
							case 5:
								temp = "現金預貯金等";
								break;
							default:
								temp = "他";
								break;
						}
					}
					break;
				// The label depends on both C2 and C101 after SozokuUtility.SuperTrim. Example:
				// C2=1 with C101 田 or 畑 gives E田畑, and C2=5 gives E預貯金 whatever C101 holds. Any
				// combination not listed gives an empty string.
				case "SZAIRI_D_1_C126":
					if( row_ != null )
					{
						string type;
						switch ( (int) row_["C2"] )
						{
							case 1:
								type = SozokuUtility.SuperTrim((string)row_["C101"]);
								switch ( type )
								{
									case "田":
									case "畑":
										temp = "E田畑";
										break;
									case "宅地":
										temp = "E宅地";
										break;
									case "山林":
										temp = "E山林";
										break;
									case "その他の土地":
										temp = "Eその他の土地";
										break;
								}
								break;
							case 2:
								type = SozokuUtility.SuperTrim((string)row_["C101"]);
								switch ( type )
								{
									case "家屋":
										temp = "E家屋";
										break;
									case "構築物":
										temp = "E構築物";
										break;
								}
								break;
							case 3:
								type = SozokuUtility.SuperTrim((string)row_["C101"]);
								switch ( type )
								{
									case "減価償却資産":
										temp = "E減価償却資産";
										break;
									case "その他の財産":
										temp = "Eその他の財産";
										break;
								}
								break;
							case 5:
								temp = "E預貯金";
								break;
							case 7:
								type = SozokuUtility.SuperTrim((string)row_["C101"]);
								switch ( type )
								{
									case "その他":
										temp = "Eその他";
										break;
								}
								break;
						}
					}
					break;
				#region	特定宅地の選択
				case "WZAKYO_D_1_C231":
				case "SZAKYO_D_1_C231":
					// Only rows whose F2 is true get a label. The three 特定 kinds give 該当イ and
					// 貸付事業用宅地等 gives 上書き. Any other C211 gives 該当イ when C111 is not empty, and an
					// empty string otherwise.
					if( row_ != null && (bool)row_["F2"] == true )
					{
						switch ( (string) row_["C211"] )
						{
							case "特定事業用宅地等":
							case "特定居住用宅地等":
							case "特定同族会社事業用宅地等":
								temp = "該当イ";
								break;
							case "貸付事業用宅地等":
								temp = "上書き";
								break;
							default:
								if( (string) row_["C111"] != string.Empty )
								{
									temp = "該当イ";
								}
								else
								{
									temp = string.Empty;
								}
								break;
						}
					}
					break;
				#endregion
				case "SZAKYO_D_1_C211":
					if( row_ != null )
					{
						// Counts KSOZK11 rows with C53=0 through DataTable.Compute. A DBNull
						// result or a count of 0 gives 非該当, and any positive count gives 該当. The
						// row argument is only checked for null.
						enzan = ( D.T as DB ).KSOZK11.Compute( "COUNT(VIEWIDX)", "C53=0" );
						temp = enzan is System.DBNull ? "非該当" : ( (int) enzan ) > 0 ? "該当" : "非該当";
					}
					break;
			}

			return temp;
		}

		/// <summary>
		/// プルダウン内の行と内部データの作成処理
		/// 文字列配列をつくる
		/// [0]に表示、[1]に内部値を入れる。
		/// </summary>
		/// <param name="D"></param>
		/// <param name="fieldName_"></param>
		/// <param name="row_"></param>
		/// <returns></returns>
		public static string[,] GetDenshiList( DataManager D, string fieldName_, DataRow row_ )
		{
			// Returns a two-column array, column 0 for display and column 1 for the stored value.
			// It returns null for names without a case and after any exception.
			string[ , ] temp = null;

			DataRow[] makeRow;
			try
			{
				switch ( fieldName_ )
				{
					case "S06000_D_1_C12":
					case "S06000_D_2_C12":
					case "S06000_D_3_C12":
					case "S06000_D_4_C12":
					case "S06000_D_5_C12":
					case "S08000_D_1_C12":
					case "S04000_D_2_C12":
					case "S09000_D_1_C20":
					case "S10000_D_1_C22":
					case "S13000_D_1_C26":
					case "S13000_D_2_C26":
					case "S13000_D_4_C12":
					case "S14000_D_1_C13":
					case "S14000_D_4_C25":
					case "WKYOFU_D_1_C12":
					case "WZAKYO_D_1_C111":
					case "HTEIKI_D_1_C17":
					case "SZAIRI_D_1_C153":
					case "SZAKYO_D_1_C111":
						// Heirs from KSOZK11 with VIEWIDX other than 1, sorted by C1. Rows 0 and 1
						// are blank and row i+2 shows heir i's C11. For example, three heirs give
						// a 5 by 2 array whose value column is empty throughout.
						makeRow = ( D.T as DB ).KSOZK11.Select( "VIEWIDX<>1", "C1" );

						temp = new string[ makeRow.Length + 2, 2 ];
						for ( int i = 0; i < makeRow.Length + 2; i++ )
						{
							if( i == 0 || i == 1 )
							{
								temp[ i, 0 ] = string.Empty;
							}
							else
							{
								temp[ i, 0 ] = (string) makeRow[ i - 2 ]["C11"];
							}
							temp[ i, 1 ] = string.Empty;
						}
						break;

					case "S11200_D_3_C3":
					case "S11F30_D_1_C18":
					case "S11F41_D_1_C17":
						// Same layout, limited to heirs whose C48 is 1.
						makeRow = ( D.T as DB ).KSOZK11.Select( "VIEWIDX<>1 AND C48=1", "C1" );

						temp = new string[ makeRow.Length + 2, 2 ];
						for ( int i = 0; i < makeRow.Length + 2; i++ )
						{
							if( i == 0 || i == 1 )
							{
								temp[ i, 0 ] = string.Empty;
							}
							else
							{
								temp[ i, 0 ] = (string) makeRow[ i - 2 ]["C11"];
							}
							temp[ i, 1 ] = string.Empty;
						}
						break;
					case "S14000_T_2_1_3":
						// Same layout, limited to heirs whose C27 is 0.
						makeRow = ( D.T as DB ).KSOZK11.Select( "VIEWIDX<>1 AND C27=0", "C1" );

						temp = new string[ makeRow.Length + 2, 2 ];
						for ( int i = 0; i < makeRow.Length + 2; i++ )
						{
							if( i == 0 || i == 1 )
							{
								temp[ i, 0 ] = string.Empty;
							}
							else
							{
								temp[ i, 0 ] = (string) makeRow[ i - 2 ]["C11"];
							}
							temp[ i, 1 ] = string.Empty;
						}
						break;
					case "S082A0_T_1_1_11":
						// 登録画面の相続人：項目には内部コード（C2）を入れる（登録で会社の C11 になる）
						makeRow = ( D.T as DB ).KSOZK11.Select( "VIEWIDX<>1 AND C40=0", "C1" );

						// From row 2 on, the value column holds the heir's C2 as text while the
						// display is C11. GetDenshiListView turns that stored number back into a
						// name through IsKSOZK11Row.
						temp = new string[ makeRow.Length + 2, 2 ];
						for ( int i = 0; i < makeRow.Length + 2; i++ )
						{
							if( i == 0 || i == 1 )
							{
								temp[ i, 0 ] = string.Empty;
							}
							else
							{
								temp[ i, 0 ] = (string) makeRow[ i - 2 ]["C11"];
							}
							temp[ i, 1 ] = ( i == 0 || i == 1 ) ? string.Empty : makeRow[ i - 2 ]["C2"].ToString();
						}
						break;
					case "S08400_T_1_1_11":
						// 第8の4表の相続人（C47=0 の人）：項目には内部コード（C2）を入れる
						makeRow = ( D.T as DB ).KSOZK11.Select( "VIEWIDX<>1 AND C47=0", "C1" );

						// Heirs with C47=0, shown by C11 with C2 stored. GetDenshiListView shows
						// field S08400_T_1_1_12 for this field instead of decoding the code.
						temp = new string[ makeRow.Length + 2, 2 ];
						for ( int i = 0; i < makeRow.Length + 2; i++ )
						{
							if( i == 0 || i == 1 )
							{
								temp[ i, 0 ] = string.Empty;
								temp[ i, 1 ] = string.Empty;
							}
							else
							{
								temp[ i, 0 ] = (string) makeRow[ i - 2 ]["C11"];
								temp[ i, 1 ] = makeRow[ i - 2 ]["C2"].ToString();
							}
						}
						break;
					case "S085A0_T_1_1_12":
						// 登録画面の相続人：項目には内部コード（C2）を入れる（登録で会社の C11 になる）
						makeRow = ( D.T as DB ).KSOZK11.Select( "VIEWIDX<>1 AND C49=0", "C1" );

						// Same pattern with the C49=0 filter; the S0822A case below uses C51=0.
						temp = new string[ makeRow.Length + 2, 2 ];
						for ( int i = 0; i < makeRow.Length + 2; i++ )
						{
							if( i == 0 || i == 1 )
							{
								temp[ i, 0 ] = string.Empty;
							}
							else
							{
								temp[ i, 0 ] = (string) makeRow[ i - 2 ]["C11"];
							}
							temp[ i, 1 ] = ( i == 0 || i == 1 ) ? string.Empty : makeRow[ i - 2 ]["C2"].ToString();
						}
						break;
					case "S0822A_T_1_1_11":
						// 登録画面の相続人：項目には内部コード（C2）を入れる（登録で会社の C11 になる）
						makeRow = ( D.T as DB ).KSOZK11.Select( "VIEWIDX<>1 AND C51=0", "C1" );

						temp = new string[ makeRow.Length + 2, 2 ];
						for ( int i = 0; i < makeRow.Length + 2; i++ )
						{
							if( i == 0 || i == 1 )
							{
								temp[ i, 0 ] = string.Empty;
							}
							else
							{
								temp[ i, 0 ] = (string) makeRow[ i - 2 ]["C11"];
							}
							temp[ i, 1 ] = ( i == 0 || i == 1 ) ? string.Empty : makeRow[ i - 2 ]["C2"].ToString();
						}
						break;
					case "S082F1_T_1_1_1":
					case "S082F2_T_1_1_1":
					case "S082F3_T_1_1_1":
						// The table is the field's first six characters plus 1; for example,
						// S082F1_T_1_1_1 reads table S082F11. It is filtered on C11 equal to the
						// text of field S082F1_T_0_0_0 and sorted by C20. An empty value leaves a
						// filter Select cannot parse, and the method returns null. Only one blank
						// row leads, and column 0 holds C22.
						makeRow = D.T.Tables[ fieldName_.Substring( 0, 6 ) + "1" ].Select( "C11=" + D[ fieldName_.Substring( 0, 6 ) + "_T_0_0_0" ].S, "C20" );
						
						temp = new string[ makeRow.Length + 1, 2 ];
						for ( int i = 0; i < makeRow.Length + 1; i++ )
						{
							if( i == 0 )
							{
								temp[ i, 0 ] = string.Empty;
							}
							else
							{
								temp[ i, 0 ] = (string) makeRow[ i - 1 ]["C22"];
							}
							temp[ i, 1 ] = string.Empty;
						}
						break;
					case "HTOTI1_D_1_C10100":
						// Bequest recipients from KZYUZO1 with C91=1, sorted by C1. Each display
						// entry is C1 formatted by MojiLeftSpaceC10100, then a space, then C17.
						makeRow = ( D.T as DB ).KZYUZO1.Select( "C91=1", "C1" );
						temp = new string[ makeRow.Length + 2, 2 ];
						for ( int i = 0; i < makeRow.Length + 2; i++ )
						{
							if( i == 0 || i == 1 )
							{
								temp[ i, 0 ] = string.Empty;
							}
							else
							{
								temp[ i, 0 ] = string.Format( "{0} {1}", SozokuUtility.MojiLeftSpaceC10100( makeRow[ i - 2 ]["C1"].ToString() ), (string) makeRow[ i - 2 ]["C17"] );
							}
							temp[ i, 1 ] = string.Empty;
						}
						break;
					}
			}
			catch
			{}
			return temp;
		}


		/// <summary>プルダウンの文字列をからつくるメソッド</summary>
		/// <param name="inString_">プルダウンの文字列</param>
		/// <returns></returns>
		private static string[ , ] StrToArray( string inString_ )
		{
			string[] inStringsrrow;


			// Splits on DELIMITER into display/value pairs. With fewer than two pieces, one row of
			// two nulls is returned. Otherwise pieces pair up in order, so a\tb\tc\td gives
			// {a,b},{c,d}. An odd last piece is dropped, because row is the piece count divided by
			// 2.
			if( inString_.Split( DELIMITER ).Length < 2 )
			{
				inStringsrrow = new string[ 2 ];	
			}
			else
			{
				inStringsrrow = inString_.Split( DELIMITER );
			}

			int row = inStringsrrow.Length / 2;
			string[ , ] outString = new string[ row, 2 ];

			int ind = 0;
			for( int i = 0; i < row; i++ )
			{
				for( int j = 0; j < 2; j++ )
				{
					outString[ i, j ] = inStringsrrow[ ind ];
					ind++;
				}
			}

			return outString;
		}

		/// <summary>プルダウン後のプルダウン外の処理のメソッド</summary>
		/// <param name="D"></param>
		/// <param name="fieldName_"></param>
		/// <param name="row_"></param>
		/// <returns></returns>
		public static string GetDenshiListView( DataManager D, string fieldName_, DataRow row_ )
		{
			string temp = "";

			// With a row, the value comes from a column: a fixed one for each listed name,
			// otherwise the fourth underscore-separated part of the field name, so S06000_D_1_C12
			// reads C12. A name with a different number of parts, such as S14000_T_2_1_3, gives an
			// empty string, and so does a cast or column error.
			if ( row_ != null )
			{
				try
				{
					switch ( fieldName_ )
					{
						case "WZAKYO_D_1_C111":
						case "SZAKYO_D_1_C111":
							temp = (string) row_["C111"];
							break;
						case "SZAIRI_D_1_C153":
							temp = (string) row_["C153"];
							break;
						case "S09000_D_1_C20":
							temp = (string) row_["C20"];
							break;
						case "S10000_D_1_C22":
							temp = (string) row_["C22"];
							break;
						case "S11F41_D_1_C17":
							temp = (string) row_["C17"];
							break;
						case "WZAKYO_D_1_C231":
							temp = (string) row_["C231"];
							break;
						default:
							// アンダースコアで区切り、4つ目の要素を列名とする
							string[] enzan = fieldName_.Split( '_' );
							if( enzan.Length == 4 )
							{
								temp = (string) row_[ enzan[ 3 ] ];
							}
							break;
					}
				}
				catch
				{}
			}
			else
			{
				// When there is no row, the field's own value is returned.
				// 第8の4表の相続人は内部コードを持つので、氏名を出す
				temp = fieldName_ == "S08400_T_1_1_11" ? D[ "S08400_T_1_1_12" ].S : D[ fieldName_ ].S;
				// 登録画面の相続人も内部コードを持つので、その人の氏名を出す
				int code;
				// For these three registration fields the stored text is an heir's C2 code. If it
				// parses as an int, the heir's C11 is shown, or an empty string when no heir has
				// that code. Non-numeric text is shown as stored.
				if( ( fieldName_ == "S082A0_T_1_1_11" || fieldName_ == "S0822A_T_1_1_11" || fieldName_ == "S085A0_T_1_1_12" ) && int.TryParse( temp, out code ) )
				{
					DB.KSOZK11Row heir = CalculateCommon.IsKSOZK11Row( D, code );
					temp = heir == null ? string.Empty : heir.C11;
				}
			}
			return temp;
		}
		#endregion
		#region コンテキストメニュー用
		/// <summary>コンテキストメニュー用</summary>
		/// <param name="fieldName_"></param>
		/// <returns></returns>
		public static List< string > NotDeleteListItems( string fieldName_ )
		{
			// Returns a new empty list on every call, so no items are reported for any field.
			return new System.Collections.Generic.List< string >();
		}
		#endregion
	}
}
