/*
 * Holds the version, year and file-name constants the program shares, along with the entry point.
 * Main checks for a running instance keyed on PRODUCTNAME, starts Splash.exe as a separate
 * process, then sets up WinForms rendering and runs FormMain until it closes.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	static class Program
	{
		//■■↓↓変更場所(相続31のバージョンアップ時もここ)↓↓■■
		public const string VERSION = "3.0";    //プログラムのバージョン
		public const string ONEN = "30";       //指定した年(表示用。例：28)
		public const string NEN = "31";       //指定した年(内部処理用。例：28)
		public const int EDITION_VER = 2019;     //スキーマバージョンの作成基準となる年(令和2年度版は2020になる)
        public const int OLD_EDITION_VER = 2018; //移行処理開始時ににおけるスキーマバージョンの古い年(令和2年度版は2019になる)
        public const string COPYRIGHT_YEAR = "2019";            //Aboutで表示する年
		public const string LAMBDA_VER = "3.0.4.0";				//const 参照Lambdaのバージョン
		public const string COMMON_VER = "3.0.2.0";				//const 参照Commonのバージョン
        public const string SHARED_VER = "1.0.1.0";             //const 参照Secr_Sharedのバージョン
        public const string DENSHI_VER = "4.0.1.0";             //const 参照電子申告のバージョン
        public const string SCHEMACHECK_DLL_VER = "1.0.9.0";    //SchemaCheckのバージョン
		//↑↑↑製品IDをセットしていただく場所ね。
		///■■↑↑変更場所(相続31のバージョンアップ時もここ)↑↑■■

		public const string PRODUCT_ID = "";        //製品ID(FendevioCommon2.CommonUtility参照のこと)

		//■よく使用する変数
		public const string MSDLL = "FendevioShared31.dll";         //FendevioShared31.dllの定義
        public const string EXE = "Sozoku31.exe";                   //相続31のexeを定義

        public const string PRINTDLL = "SozokPrn31.dll";			//PrintDll.dll の定義
        /// <summary>
        /// Not const because it is built at type initialization from NEN and ProductType.SZ31
        /// through CommonUtility.GetBanString; Main passes it to the duplicate-run check, so
        /// changing it changes which instance counts as already running.
        /// </summary>
        public static string PRODUCTNAME = "魔法陣 相続税 " + CommonUtility.GetBanString(Program.NEN, ProductType.SZ31) + "年改訂版";    //■■実際使ってるプログラム名

        /// <summary>
        /// The 2019 in this name is the same year as EDITION_VER holds.
        /// </summary>
        public const string DB_SCHEMA = "Hand.Fendevio.Sozok31.Sozok2019.xsd";

        /// <summary>
        /// Holds the same value as NEN here, and OLDNEN holds the same value as ONEN.
        /// </summary>
        public const string NENDO = "31";                   //当年度（令和元年改訂なら30、令和2年改訂なら31）
        public const string OLDNEN = "30";                  //昨年度（令和元年改訂なら29、令和2年改訂なら30）
                        
        public const string DISPLAYNAME = "令和元年改訂版"; //「アプリケーションのバージョン：$$$」の$$$と同じになるように
        public const string HELP = "Sozok31.pdf";			//PDFヘルプファイル名

        //プロセス起動に使用
        [DllImport("shell32.dll")]
        static extern IntPtr ShellExecute(IntPtr hWnd, String lpVerb, String lpFile, String lpParameters, String lpDirectory, Int32 nShowCmd);

		//スプラッシュを表示するメインメソッド
		[STAThread]
		static void Main()
		{
            //二重起動回避メソッドを追加します。-----------------
            if (Utility.IsDuplexExecution(PRODUCTNAME) == false)
            {

                //二重起動していないよ

                //スプラッシュ起動
                ShellExecute((IntPtr)0, "open", "Splash.exe", null, null, 5);

                // Both settings must come before any window is created;
                // SetCompatibleTextRenderingDefault throws once a window exists.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Blocks until FormMain closes, after which Main returns and the process ends.
                Application.Run(new FormMain());
            }
		}
	
    }
}
