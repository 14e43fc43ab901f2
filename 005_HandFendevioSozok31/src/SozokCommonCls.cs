/*
 * Static helpers shared by the inheritance screens. Public static fields hold per-form selection
 * indices and UI strings. The methods query the typed DB tables reached through DataManager.T,
 * build sorted and subtotalled row arrays for printing, and return correction factors and
 * bracketed tax amounts from hard-coded tables. FirstSetting and ReadRuijiFields fill static
 * culture and dictionary state that later calls read, so they need to run first. Most methods wrap
 * their work in an empty catch and fall back to zero, false, null or an empty string. Methods that
 * write through DataManager switch D.InvokeEvent off and put its earlier value back in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;							 // Stream.
using System.Reflection;					 // Assembly.
using System.Text;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 相続共通 クラス
	/// </summary>
	public partial class SozokCommonCls
	{
		/// <summary>チップごとのキャプション</summary>
		public const string TOOLTIP_CAPTION1 = "データ受入(&T)";
		/// <summary>
		/// The letter after &amp; is the access key in Windows Forms caption text. CAPTION1 through
		/// CAPTION8 line up by number with TOOLTIP1 through TOOLTIP8 below.
		/// </summary>
		public const string TOOLTIP_CAPTION2 = "テキスト出力(&X)";
		public const string TOOLTIP_CAPTION3 = "相続税の総額(&X)";
		public const string TOOLTIP_CAPTION4 = "認定承継会社(&X)";
		public const string TOOLTIP_CAPTION5 = "一の宅地選択(&T)";
		public const string TOOLTIP_CAPTION6 = "特例農地選択(&T)";
		public const string TOOLTIP_CAPTION7 = "（C1）判定(&X)";
		public const string TOOLTIP_CAPTION8 = "認定医療法人(&X)";

		/// <summary>チップごとの表示内容</summary>
		public const string TOOLTIP1 = "データの受入を行います";
		/// <summary>
		/// Nothing in this class reads these strings; they are public constants for callers that
		/// build the tooltips.
		/// </summary>
		public const string TOOLTIP2 = "テキストファイルとして出力を行います";
		public const string TOOLTIP3 = "相続税の総額の計算書（第５表の付表用）の画面を表示します";
		public const string TOOLTIP4 = "認定承継会社等の画面を表示します";
		public const string TOOLTIP5 = "一の宅地等の選択画面を表示します";
		public const string TOOLTIP6 = "特例農地等の選択画面を表示します";
		public const string TOOLTIP7 = "(C1)判定のプレビュー画面を表示します";
		public const string TOOLTIP8 = "認定医療法人の画面を表示します";

		// 相続メインフォーム.
		#region 
		public static int SelectIndex_KSOZK1;
		// 相続人情報フォーム.
		public static int SelectIndex_KZYUZO;
		/// <summary>
		/// Like SelectIndex_KSOZK1 and the rest of this block, each field is a static int, so one
		/// value per process is shared by every form instance and every field starts at 0.
		/// Get_SelectForm_Index and Set_SelectForm_Index reach them by the six-character form id
		/// that ends the field name.
		/// </summary>
		public static int SelectIndex_KZDIRS;
		public static int SelectIndex_KZTPS1;
		public static int SelectIndex_KZTPS2;
		// 受贈者情報フォーム.
		public static int SelectIndex_KZDIRZ;
		public static int SelectIndex_KZTPZ1;
		public static int SelectIndex_KZTPZ2;
		// その他フォーム.
		public static int SelectIndex_HTOTI1;
		public static int SelectIndex_HSYAK1;
		public static int SelectIndex_HNOUTI;
		public static int SelectIndex_HEIGYO;
		public static int SelectIndex_HHZ000;
		public static int SelectIndex_HTEIKI;
		// 財産選択フォーム.
		public static int SelectIndex_S11F21;
		public static int SelectIndex_S11F23;
		public static int SelectIndex_S11F40;

		/// <summary>
		/// SelectIndex_Z00000 sits outside the grouped comments but is still mapped by the id
		/// "Z00000" in both switch methods.
		/// </summary>
		public static int SelectIndex_Z00000;


		#endregion

		// 認定承継.
		#region 
		public static int SelectIndex_KSB010;
		#endregion

		// 認定医療法人.
		#region 
		public static int SelectIndex_MUL010;
		#endregion

		/// <summary>相続のサブフォーム</summary>
		public static FormMDIBase camelFormMDIBaseSozokSubForm;
		/// <summary>
		/// These are static references, so only one sub form of each kind is remembered at a time.
		/// Assigning a new form replaces the reference but does nothing to the previous form.
		/// </summary>
		public static FormMDIBase camelFormMDIBaseSozokSubForm1;

		/// <summary>
		/// 西暦表示用のカルチャ
		/// </summary>
		private static CultureInfo camelculture;

		/// <summary>
		/// 株価用データすべてが入った辞書
		/// </summary>
		private static Dictionary<int, RuijiGyosyu> camelDRuijiFields = null;

		/// <summary>
		/// 個別明細エリアからでた時に、１と２が入る。
		/// </summary>
		public struct AnbunLst
		{
			/// <summary>
			/// 改頁数と一緒にして文字を出力する時
			/// </summary>
			public DB.KSOZK11Row KSOZK11Row_;
			/// <summary>
			/// 改頁数
			/// </summary>
			public int No_;
			/// <summary>
			/// '財産資産：遺言書の場合０、以外１
			/// </summary>
			public int Code_;
			/// <summary>
			/// 相続分欄の割合の部分の値
			/// </summary>
			public decimal AnbunWariai;
			/// <summary>
			/// 法定相続人の１で改頁された数
			/// </summary>
			public decimal AnbunWariai1;
			/// <summary>
			/// AnbunLst is a struct, so assigning it or storing it in a collection copies every
			/// field. Changing a copy leaves the original untouched, except for the KSOZK11Row
			/// object that both copies still reference.
			/// </summary>
			public int YukoSuMinus1;
		}

		/// <summary>
		/// 類似業種の比準価額で使用。
		/// </summary>
		public struct RuijiGyosyu
		{
			/// <summary>
			/// 類似業種名
			/// </summary>
			public string 類似業種名;
			/// <summary>
			/// 配当
			/// </summary>
			public decimal 配当;
			/// <summary>
			/// 利益
			/// </summary>
			public decimal 利益;
			/// <summary>
			/// 簿価
			/// </summary>
			public decimal 薄価;
			/// <summary>
			/// 平均
			/// </summary>
			public decimal 平均;
		}

		/// <summary>ＳＺＡＩＲＩ１の入力有無の抽出条件</summary>
		public static string SZAIRI1_Where = "(C101<>'' OR C102<>0 OR C111<>'' OR C112<>'' OR C113<>'' OR C114<>'' OR C115<>'' OR C116<>'' OR C117<>'' OR C118<>'' OR C119<>'' OR C121<>0 OR C174<>'' OR C124<>0 OR C120<>'' OR C122<>'' OR C123<>'' OR C125 <>'' OR C126<>'' OR C132<>'' OR C133<>'' OR C134<>'' OR C135<>'' OR C136<>'' OR C151<>0 OR C154<>'' OR C153<>'' OR C155<>0)";
		/// <summary>
		/// SZAIRI1_Where1 is the negation of SZAIRI1_Where over the same columns: every &lt;&gt;
		/// becomes =, and every OR becomes AND. As a result, a row with no nulls in these columns
		/// matches exactly one of the two filters. Text columns are tested against '' and numeric
		/// ones against 0. Adding a column to one string but not the other breaks that pairing.
		/// Both fields are public static and writable, so a change affects every later user.
		/// </summary>
		public static string SZAIRI1_Where1 = "(C101='' AND C102=0 AND C111='' AND C112='' AND C113='' AND C114='' AND C115='' AND C116='' AND C117='' AND C118='' AND C119='' AND C121=0 AND C174='' AND C124=0 AND C120='' AND C122='' AND C123='' AND C125='' AND C126='' AND C132='' AND C133='' AND C134='' AND C135='' AND C136='' AND C151=0 AND C154='' AND C153='' AND C155=0)";

		/// <summary>３桁区切り表示パターン</summary>
		public static string FORMAT_LINE12 = "###,###,###,###,##0";
		/// <summary>
		/// In these custom numeric formats, # drops leading digits that are absent and the final 0
		/// keeps a zero visible. So 0 prints as "0" and 1234567 as "1,234,567", using the current
		/// culture's group separator. LINE12 and LINE15 differ only in how many groups the pattern
		/// spells out; larger values still print with all their integer digits.
		/// </summary>
		public static string FORMAT_LINE15 = "###,###,###,###,###,##0";
		/// <summary>
		/// FORMAT_LINE15_1 adds up to fourteen optional decimals. So 1234.5 prints "1,234.5", and 2
		/// prints "2" with no decimal point or trailing zeros.
		/// </summary>
		public static string FORMAT_LINE15_1 = "###,###,###,###,###,##0.##############";

		/// <summary>
		/// One Stopwatch is shared by all code in the process. Nothing in this class starts or
		/// reads it, so any timing depends on callers coordinating Start, Stop and Reset.
		/// </summary>
		public static System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();

		/*****************************************************************************
		*	ＳＴＲＵＣＴＵＲＥ．
		******************************************************************************/
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SozokCommonCls() { }
		/// <summary>
		/// 参照相続データと画面の相続情報各データ判別
		/// </summary>
		public enum SozokKind : int
		{
			/// <summary>
			/// The enum values are written out explicitly, so casting to and from int gives fixed
			/// numbers. The same holds for the other enums below.
			/// </summary>
			相続人情報 = 0,
			受贈者情報 = 1,
			その他 = 2
		}
		/// <summary>
		/// 財産選択フォームの種類
		/// </summary>
		public enum ZaisanSelectFormType : int
		{
			/// <summary>
			/// With None = 0, a field of this type that was never assigned reads as None. The same
			/// holds for SOZOKFORMTYPE and SozokuSelectFormType.
			/// </summary>
			None = 0,
			第11表付表2の1の2 = 1,
			第11表付表2の3 = 2,
			第11表付表4 = 3,
			第12表 = 4
		}

		/// <summary>
		/// 相続フォームの種類を判別する
		/// </summary>
		public enum SOZOKFORMTYPE : int
		{
			None = 0,
			添付書面 = 1,
			財産選択 = 2,
			認定承継会社 = 3,
			評価明細 = 4
		}

		/// <summary>
		/// 添付書面にあるボタンの編集処理内容
		/// </summary>
		public enum SOZOKEditType : int
		{
			/// <summary>
			/// This enum has no None member, so default(SOZOKEditType) and any unassigned field of
			/// this type read as 最初.
			/// </summary>
			最初 = 0,
			前へ = 1,
			次へ = 2,
			最後 = 3,
			データ一覧 = 4,
			財産リスト = 5,
			データ受入 = 6,
			一の宅地選択 = 7,
			特例農地選択 = 8,
			テキスト出力 = 9,
			判定 = 10,
			相続税の総額 = 11,
			認定承継会社 = 12,
			認定医療法人 = 13,
		}

		/// <summary>
		/// 使用箇所別から添付書面で選択されたページの
		/// デザインリソースデータテーブルを判断する
		/// </summary>
		public enum SozokuSelectFormType : int
		{
			None = 0,
			代理権限証書相続 = 1,
			三十三条の二第一項相続 = 2,
			三十三条の二第二項相続 = 3,
			代理権限証書贈与 = 4,
			三十三条の二第一項贈与 = 5,
			三十三条の二第二項贈与 = 6,
		}

		/// <summary>
		/// Ｕｌｔｒａの設定をするときに使うデータ。
		/// </summary>
		public struct SozokUltraGridSetting
		{
			/// <summary>
			/// TableName_が修正用か
			/// </summary>
			public bool IsSyusei;
			public string FuhyoType;
			public string DistinctTableName;
			public string TableName;
			public string Where;
			public string Sort;
			/// <summary>
			/// _ColumnFields is an array inside a struct. Copying a SozokUltraGridSetting copies
			/// the reference, so both copies see the same ColumnFields elements.
			/// </summary>
			public SozokCommonCls.ColumnFields[] _ColumnFields;
		}

		/// <summary>
		/// Ｕｌｔｒａで使用するフィールド設定
		/// </summary>
		public struct ColumnFields
		{
			/// <summary>
			/// フィールド名
			/// </summary>
			public string FieldName;
			/// <summary>
			/// ヘッダー要素名前
			/// </summary>
			public string HeaderName;
			/// <summary>
			/// HAlign comes from the Infragistics.Win library. Visible and Width default to false
			/// and 0 when ColumnFields is created with new, so they need explicit values.
			/// </summary>
			public Infragistics.Win.HAlign TextHAlign;
			public bool Visible;
			public int Width;
		}

		/*****************************************************************************
		*	プロパティ．
		******************************************************************************/

		/// <summary>現在のＤＰＩの値を返す</summary>
		public static float BaseDPISize
		{
			// Divides the DPI by 96, the baseline Windows DPI, so 96 gives 1.0, 120 gives 1.25 and
			// 144 gives 1.5. Any exception from ControlsManager falls back to 1.0.
			get
			{
				try
				{
					return ControlsManager.GetInstance().DPI / (float)96;
				}
				catch
				{
				}
				return 1.0F;
			}
		}

		/// <summary>DPIの値を返す</summary>
		public static float GetDPI
		{
			get
			{
				// Unlike BaseDPISize, this getter has no try block, so an exception from
				// ControlsManager.GetInstance reaches the caller.
				return ControlsManager.GetInstance().DPI;
			}
		}

		/*****************************************************************************
		*	関数．
		******************************************************************************/

		/// <summary>
		/// ＤａｔａＣｏｍｐｕｔｅメソッドは
		/// 式を求める計算をする情報を返す。
		/// </summary>
		public static decimal IsCompute(DataManager D, string TableName_, string expression_, string filter_)
		{
			// Passes expression_ and filter_ unchanged to DataTable.Compute on the named table. An
			// aggregate over no matching rows gives DBNull, which maps to 0.
			object Com_ = null;

			try
			{
				Com_ = D.T.Tables[TableName_].Compute(expression_, filter_);
				// The unboxing cast succeeds only when Compute returns a boxed decimal. A SUM over
				// an int column or any COUNT yields a boxed int, which throws here, as does a
				// missing table or a bad expression; the catch turns all of these into 0, so 0
				// also stands for failure. Example: SUM(X) over a decimal column holding 100 and
				// 250 returns 350.
				if (Com_ is DBNull)
					return decimal.Zero;
				else
					return (decimal)Com_;
			}
			catch
			{
			}
			return decimal.Zero;
		}

		/// <summary>
		/// 法定相続分の合計が１になるかを判定する。
		/// </summary>
		public static bool 法定相続分の合計(DataManager D)
		{
			// Collects C30 and C31 from every KSOZK11 row whose C1 is not 0, sorted by C1, into
			// two parallel arrays. It then takes a two-element result from SozokuUtility.Lcm and
			// returns true only when both elements are equal and nonzero.
			System.Data.DataRow[] rows_ = null;
			DB.KSOZK11Row Row_ = null;
			int[] hantei3list = null;
			int[] hantei4list = null;

			try
			{
				rows_ = ((DB)D.T).KSOZK11.Select("C1<>0", "C1");
				// 判定用リスト作成.
				foreach (System.Data.DataRow Row1_ in rows_)
				{
					Row_ = Row1_ as DB.KSOZK11Row;
					// The arrays grow by one slot per row. In a.CopyTo(a = new int[a.Length + 1],
					// 0), the old array is evaluated as the receiver before the assignment runs,
					// so the old contents land in the new, longer array. This class uses the same
					// idiom for every growing array.
					if (hantei3list == null)
					{
						hantei3list = new int[1];
						hantei4list = new int[1];
					}
					else
					{
						// hantei3listの要素値をhantei3listに代入し、
						hantei3list.CopyTo(hantei3list = new int[hantei3list.Length + 1], 0);
						// hantei4listの要素値をhantei4listに代入
						hantei4list.CopyTo(hantei4list = new int[hantei4list.Length + 1], 0);
					}

					// Index i of hantei3list and index i of hantei4list always come from the same
					// row. Three rows give two arrays of length 3, in C1 order.
					hantei3list[hantei3list.Length - 1] = Row_.C30;
					hantei4list[hantei4list.Length - 1] = Row_.C31;
				}

				// When every C30 and C31 is zero, the check passes at once. If no row has C1 other
				// than 0, the arrays stay null, IsAllZero throws on the null array, and the catch
				// returns false.
				if (IsAllZero(hantei3list) && IsAllZero(hantei4list))
				{
					return true;
				}
				int[] getLcm = SozokuUtility.Lcm(hantei3list, hantei4list);
				// A zero in either element returns false before the division, so the decimal
				// division never divides by zero. Example: a result of {6, 6} returns true and {5,
				// 6} returns false.
				if (getLcm[0] * getLcm[1] == 0)
				{
					return false;
				}
				return (((decimal)getLcm[0] / (decimal)getLcm[1] == 1) ? true : false);
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// 全ての値が０か判定する処理で使用。
		/// </summary>
		private static bool IsAllZero(int[] Hanteiti_)
		{
			// Returns true for an empty array because the loop never runs. The first nonzero
			// element ends the scan. A null array throws, and callers here leave that to their own
			// catch.
			bool result_ = true;
			foreach (int i in Hanteiti_)
			{
				if (i != 0)
				{
					result_ = false;
					break;
				}
			}

			return result_;
		}

		/// <summary>
		/// 合計未分割の判定処理
		/// </summary>
		public static bool 合計未分割判定(DataManager D)
		{
			// There are two ways to return true. First, KSOZK11 has at least one row with C1 >= 1
			// and some SZASUM1 row with C4 = 0 has C12 different from C14. Second, SZASUM1 has a
			// row with C4 = 1 and a negative C12. Any exception, including a failed cast, gives
			// false.
			bool goukeimibunkatu_ = false;

			try
			{
				// COUNT in DataTable.Compute returns a boxed int, which this cast expects. With no
				// qualifying KSOZK11 rows the count is 0 and the C12/C14 comparison is skipped.
				if ((int)((DB)D.T).KSOZK11.Compute("COUNT(C1)", "C1>=1") > 0)
				{
					goukeimibunkatu_ = true;
				}
				if (goukeimibunkatu_)
				{
					goukeimibunkatu_ = false;
					// Once KSOZK11 qualifies, the flag is reset and set again only by this scan,
					// which stops at the first SZASUM1 row whose C12 and C14 differ.
					foreach (DB.SZASUM1Row Row_ in (DB.SZASUM1Row[])((DB)D.T).SZASUM1.Select("C4=0", ""))
					{
						if (Row_.C12 != Row_.C14)
						{
							goukeimibunkatu_ = true;
							break;
						}
					}
				}


				if (goukeimibunkatu_)
				{
					return true;
				}

				// This second test also runs when KSOZK11 has no row with C1 >= 1, so a negative
				// C12 on a C4 = 1 row is enough for true.
				if ((int)((DB)D.T).SZASUM1.Compute("COUNT(C1)", "C4=1 AND C12<0") > 0)
				{
					return true;
				}
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// 被相続人からみた農業相続人が６５％未満で対象者が配偶者
		/// で申告書区分が確定で相続税額が０または申告書区分が修正で
		/// 相続税額適応差引税額が０のとき相続税額が０であることの
		/// メッセージ。
		/// </summary>
		public static void 農業相続人配偶者(DataManager D)
		{
			// Looks only at the first KSOZK11 row with C27 = 0 and C39 = 0, in whatever order
			// Select returns with no sort. Other matching rows are ignored, and with no match the
			// method returns without a message.
			System.Data.DataRow[] rows_ = null;
			DB.KSOZK11Row Row_ = null;

			try
			{
				rows_ = ((DB)D.T).KSOZK11.Select("C27=0 AND C39=0");

				if (rows_.Length != 0)
				{
					Row_ = rows_[0] as DB.KSOZK11Row;
				}

				if (Row_ == null)
					return;


				// The exact string "確定" chooses between the two CalculateCommon lookups keyed by
				// the row's C2. Message SOZOKI017 is shown when that row's C701 is zero. If the
				// lookup returns null, reading C701 throws and the catch hides it, so no message
				// appears.
				if (D["X_SHINKOKUKUBUN"].S == "確定")
				{
					if (CalculateCommon.IsS010001Row(D, Row_.C2).C701 == decimal.Zero)
						D.MessageManKobetu.MessageShow("SOZOKI017");
				}
				else
				{
					if (CalculateCommon.IsS010S01Row(D, Row_.C2).C701 == decimal.Zero)
						D.MessageManKobetu.MessageShow("SOZOKI017");
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// 申告区分が確定であるか否か
		/// </summary>
		public static bool IsKakutei(DataManager dm_)
		{
			// Same test as the branch in 農業相続人配偶者. Only the exact value "確定" counts, so any other
			// text, even with added spaces, returns false.
			if (dm_["X_SHINKOKUKUBUN"].S == "確定")
				return true;
			return false;
		}


		/// <summary>
		/// 指定コードの取得額の情報でソートを行う
		/// </summary>
		public static System.Data.DataRow[] S12000_SORT1(DataManager D, System.Data.DataTable Dt_, int Code_, bool Print_)
		{
			// D.InvokeEvent stays off for the whole run and is restored in the finally block even
			// if a step throws. There is no catch here, but each helper called below has its own.
			System.Data.DataRow[] RowsSyutoku_ = null;
			string[] syutokuJyokenC1202_;
			string[] syutokuJyokenC1201_;

			bool bef = D.InvokeEvent;

			try
			{
				D.InvokeEvent = false;
				syutokuJyokenC1201_ = Get_WSELTB_D_1_C1201(D);
				syutokuJyokenC1202_ = Get_WSELTB_D_1_C1202(D);
				// The C1202 list is passed as the primary key and the C1201 list as the secondary
				// key. Swapping the two arguments changes the sort order.
				RowsSyutoku_ = JyokenSORT1(D, Code_, syutokuJyokenC1202_, syutokuJyokenC1201_, Print_);

				if (Print_)
				{
					// Only the print path gets subtotal rows. The screen path returns the sorted
					// SZAKYO1 rows themselves, while the print path returns new detached copies.
					RowsSyutoku_ = S12000_PrintSum(Dt_, RowsSyutoku_);
				}
			}
			finally
			{
				D.InvokeEvent = bef;
			}
			return RowsSyutoku_;
		}

		/// <summary>
		/// 指定コードの取得額の情報でソートを行う
		/// </summary>
		private static System.Data.DataRow[] JyokenSORT1(DataManager D, int Code_, string[] JyokenC1202_, string[] JyokenC1201_, bool IsPrint = false)
		{
			// Sorts the SZAKYO1 rows with C102 equal to Code_, C3 = 1 and C1200 = 1 by three keys.
			// The first key is the position of C1202 in JyokenC1202_, the second is the position
			// of C1201 in JyokenC1201_, and the third is C3 of the related SZAIRI1 row.
			// SearchJyoken gives 0 for values missing from a list, so unlisted values sort before
			// every listed one.
			System.Collections.Generic.Dictionary<int, DB.SZAKYO1Row> Dsyutoku = new System.Collections.Generic.Dictionary<int, DB.SZAKYO1Row>();
			System.Collections.Generic.Dictionary<int, DB.SZAIRI1Row> Dzaisan = new System.Collections.Generic.Dictionary<int, DB.SZAIRI1Row>();

			DB.SZAKYO1Row Row1_ = null;
			DB.SZAKYO1Row Row2_ = null;
			DB.SZAIRI1Row RowZaisan1_ = null;
			DB.SZAIRI1Row RowZaisan2_ = null;

			System.Data.DataRow[] RetRows_ = null;

			bool Hantei_ = false;
			int i = 0;
			int j = 0;
			int NOWROW_ = 0;

			int[] Sort_ = null;

			try
			{
				Dsyutoku.Clear();
				Dzaisan.Clear();

				// Code_ is concatenated into the filter text. A null sort argument leaves the
				// starting order to Select. Sort_ and RetRows_ get one slot per selected row.
				DB.SZAKYO1Row[] ROWS_ = (DB.SZAKYO1Row[])((DB)D.T).SZAKYO1.Select("C102=" + Code_.ToString() + " AND C3=1 AND C1200=1", null);
				Sort_ = new int[ROWS_.Length];
				RetRows_ = new System.Data.DataRow[ROWS_.Length];

				foreach (DB.SZAKYO1Row Row_ in ROWS_)
				{
					// SZAIRI1 rows are cached under their own C1 for the tie-break below; a null
					// lookup just leaves no entry. If two SZAKYO1 rows share C1, Dsyutoku.Add
					// throws. The catch then returns RetRows_ with every slot still null, because
					// the array is filled only after sorting.
					RowZaisan1_ = CalculateCommon.IsSZAIRI1Row(D, Row_.C2);

					if (RowZaisan1_ != null)
					{
						if (Dzaisan.ContainsKey(RowZaisan1_.C1) == false)
						{
							Dzaisan.Add(RowZaisan1_.C1, RowZaisan1_);
						}
					}
					Dsyutoku.Add(Row_.C1, Row_);
					Sort_[i] = Row_.C1;
					i++;
				}

				// An exchange sort: the row at position ar is compared with every later row and
				// swapped whenever it ranks higher. After the inner loop, position ar holds the
				// smallest remaining row. Example: primary ranks 2, 0, 1 become 0, 2, 1 on the
				// first pass and 0, 1, 2 on the second. Equal rows are never swapped with each
				// other, but swaps with other rows can still change their relative order.
				for (int ar = 0; ar < Sort_.Length - 1; ar++)
				{
					Hantei_ = false;

					NOWROW_ = Sort_[ar];
					Dsyutoku.TryGetValue(NOWROW_, out Row1_);
					for (int Cnt2 = ar + 1; Cnt2 < Sort_.Length; Cnt2++)
					{
						Hantei_ = false;
						if (Dsyutoku.TryGetValue(Sort_[Cnt2], out Row2_))
						{
							// Each comparison calls SearchJyoken again on both rows, so the cost
							// grows with the list length times the square of the row count.
							if (SearchJyoken(JyokenC1202_, Row1_.C1202) > SearchJyoken(JyokenC1202_, Row2_.C1202))
							{
								Hantei_ = true;
							}
							else if (SearchJyoken(JyokenC1202_, Row1_.C1202) == SearchJyoken(JyokenC1202_, Row2_.C1202))
							{
								if (SearchJyoken(JyokenC1201_, Row1_.C1201) > SearchJyoken(JyokenC1201_, Row2_.C1201))
								{
									Hantei_ = true;
								}
								else if (SearchJyoken(JyokenC1201_, Row1_.C1201) == SearchJyoken(JyokenC1201_, Row2_.C1201))
								{
									// The C3 tie-break applies only when both rows' C2 values are
									// keys in Dzaisan. Otherwise, two rows equal on both ranks are
									// left where they are.
									if (Dzaisan.TryGetValue(Row1_.C2, out RowZaisan1_) && Dzaisan.TryGetValue(Row2_.C2, out RowZaisan2_))
									{
										if (RowZaisan1_.C3 > RowZaisan2_.C3)
										{
											Hantei_ = true;
										}
									}
								}
							}
						}

						if (Hantei_)
						{
							j = Sort_[ar];
							Sort_[ar] = Sort_[Cnt2];
							Sort_[Cnt2] = j;
							// After a swap, Row1_ is reloaded so the remaining comparisons in this
							// pass use the row now at position ar.
							NOWROW_ = Sort_[ar];
							Dsyutoku.TryGetValue(NOWROW_, out Row1_);
						}
					}
				}

				// Every key in Sort_ came from Dsyutoku, so the lookup always succeeds and
				// RetRows_ fills front to back in sorted order.
				i = 0;
				foreach (int Num_ in Sort_)
				{
					if (Dsyutoku.TryGetValue(Num_, out Row1_))
					{
						RetRows_[i] = Row1_;
						i++;
					}
				}
			}
			catch
			{
			}

			return RetRows_;
		}

		/// <summary>
		/// Builds one print array for several codes. For each value in valueList_, the rows are
		/// sorted and subtotalled, the page count from PrintSozokuCommonCls.PageHantei is added to
		/// Page_, and blank rows pad the group to pages × MaisaiMaxPage_. Each group's length is
		/// therefore a multiple of MaisaiMaxPage_. Example: if PageHantei gives 2 for 13 rows and
		/// MaisaiMaxPage_ is 10, that group takes 20 slots, 7 of them blank.
		/// </summary>
		public static System.Data.DataRow[] S12000_SORT1(DataManager D, System.Data.DataTable Dt_, List<int> valueList_, int MaisaiMaxPage_, ref List<int> Page_)
		{
			System.Data.DataRow[] RowsSyutoku_ = null;
			System.Data.DataRow[] RetRows_ = null;
			string[] syutokuJyokenC1202_;
			string[] syutokuJyokenC1201_;

			try
			{

				syutokuJyokenC1201_ = Get_WSELTB_D_1_C1201(D);
				syutokuJyokenC1202_ = Get_WSELTB_D_1_C1202(D);

				foreach (int Num_ in valueList_)
				{
					RowsSyutoku_ = JyokenSORT1(D, Num_, syutokuJyokenC1202_, syutokuJyokenC1201_, true);
					RowsSyutoku_ = S12000_PrintSum(Dt_, RowsSyutoku_);
					// A code with no matching rows makes S12000_PrintSum return null. It still
					// counts as one page, and MakeNullMeisai pads it to MaisaiMaxPage_ blank rows.
					if (RowsSyutoku_ == null)
					{
						Page_.Add(1);
					}
					else
					{
						// Page_ gets exactly one entry per value in valueList_, in the same order.
						// The caller's list is appended to, not cleared.
						Page_.Add(PrintSozokuCommonCls.PageHantei(MaisaiMaxPage_, RowsSyutoku_.Length));
					}

					// 空白を足りない分足して出力する。
					RowsSyutoku_ = MakeNullMeisai(Dt_, RowsSyutoku_, Page_[Page_.Count - 1] * MaisaiMaxPage_);
					// Unlike the other overload, InvokeEvent is switched off only around this
					// merge step. The two ranking lists are read once, before the loop.
					bool bef = D.InvokeEvent;
					try
					{
						D.InvokeEvent = false;
						if (RetRows_ == null)
						{
							RetRows_ = RowsSyutoku_;
						}
						else
						{
							foreach (System.Data.DataRow RowItemTime_ in RowsSyutoku_)
							{
								// Rows are appended one at a time with the growing-array idiom, so
								// the merged array keeps each group's internal order.
								RetRows_.CopyTo(RetRows_ = new System.Data.DataRow[RetRows_.Length + 1], 0);
								RetRows_[RetRows_.Length - 1] = RowItemTime_;
							}
						}
					}
					catch
					{
					}
					finally
					{
						D.InvokeEvent = bef;
					}
				}
			}

			catch
			{
			}

			return RetRows_;
		}

		/// <summary>
		/// 足りない空白を足す処理
		/// </summary>
		private static System.Data.DataRow[] MakeNullMeisai(System.Data.DataTable D, System.Data.DataRow[] Rows_, int MeisaiSu_)
		{
			// Pads Rows_ with new blank rows until it holds MeisaiSu_ entries; if it already has
			// that many or more, it comes back unchanged. A null Rows_ with a MeisaiSu_ of 0 or
			// less stays null. D.NewRow creates rows that are not attached to the table, so
			// nothing is added to D.
			try
			{
				int suu = 0;
				if (Rows_ != null)
				{
					suu = Rows_.Length;
				}

				// 空白を足りない分足して出力する。
				for (int i = suu; i < MeisaiSu_; i++)
				{
					// A null input is treated as zero rows, so the first padding row creates the
					// array.
					if (Rows_ == null)
					{
						Rows_ = new System.Data.DataRow[1];
					}
					else
					{
						Rows_.CopyTo(Rows_ = new System.Data.DataRow[Rows_.Length + 1], 0);
					}
					Rows_[Rows_.Length - 1] = D.NewRow();
					// The padding row receives the item array of another fresh row, so it holds
					// the column defaults that NewRow supplies.
					Rows_[Rows_.Length - 1].ItemArray = (object[])D.NewRow().ItemArray.Clone();
				}
			}
			catch
			{
			}

			return Rows_;
		}

		/// <summary>
		/// 帳票時に合計を付け加える
		/// </summary>
		private static System.Data.DataRow[] S12000_PrintSum(System.Data.DataTable D, System.Data.DataRow[] Rows_)
		{
			System.Data.DataRow[] RetRows_ = null;

			decimal KINGAKU_ = decimal.Zero;
			decimal KAZEI_ = decimal.Zero;
			decimal HUYO_ = decimal.Zero;

			bool Count_ = false;
			int i = 0;

			try
			{

				foreach (System.Data.DataRow Row1_ in Rows_)
				{
					if (RetRows_ == null)
					{
						RetRows_ = new System.Data.DataRow[1];
					}
					else
					{
						RetRows_.CopyTo(RetRows_ = new System.Data.DataRow[RetRows_.Length + 1], 0);
					}

					RetRows_[RetRows_.Length - 1] = D.NewRow();
					RetRows_[RetRows_.Length - 1].ItemArray = (object[])Row1_.ItemArray.Clone();

					// The last row always closes its run, so every input ends with a subtotal row.
					if (i < Rows_.Length - 1)
					{
						// The string cast throws for a DBNull C1202, and the decimal casts below
						// throw for DBNull amounts. The catch then returns the rows built so far,
						// without the pending subtotal.
						if (string.Compare((string)Row1_["C1202"], (string)Rows_[i + 1]["C1202"]) != 0)
						{
							Count_ = true;
						}
					}
					else
					{
						Count_ = true;
					}

					KINGAKU_ += (decimal)Row1_["C1217"];
					KAZEI_ += (decimal)Row1_["C1219"];
					HUYO_ += (decimal)Row1_["C1220"];

					// The running sums reset after each subtotal, so every 計 row covers only its
					// own run.
					if (Count_)
					{
						if (RetRows_ == null)
						{
							RetRows_ = new System.Data.DataRow[1];
						}
						else
						{
							RetRows_.CopyTo(RetRows_ = new System.Data.DataRow[RetRows_.Length + 1], 0);
						}
						RetRows_[RetRows_.Length - 1] = D.NewRow();
						RetRows_[RetRows_.Length - 1].ItemArray = (object[])D.NewRow().ItemArray.Clone();
						// Columns other than C1202, C1217, C1219 and C1220 in the subtotal row
						// keep NewRow defaults.
						RetRows_[RetRows_.Length - 1]["C1202"] = "　（計）　";
						RetRows_[RetRows_.Length - 1]["C1217"] = KINGAKU_;
						RetRows_[RetRows_.Length - 1]["C1219"] = KAZEI_;
						RetRows_[RetRows_.Length - 1]["C1220"] = HUYO_;
						Count_ = false;
						KINGAKU_ = decimal.Zero;
						KAZEI_ = decimal.Zero;
						HUYO_ = decimal.Zero;

					}
					i++;
				}
			}
			catch
			{
			}

			return RetRows_;
		}

		private static int SearchJyoken(string[] Jyoken_, string Str_)
		{
			// Returns the 1-based position of the first list entry equal to Str_ after
			// SozokuUtility.SuperTrim is applied to both. It returns 0 when nothing matches or the
			// list is null. Example: for {"甲", "乙", ""}, the value "乙" gives 2 and an unlisted
			// value gives 0.
			int i = 0;
			bool su = false;
			try
			{
				for (int cnt = 0; cnt < Jyoken_.Length; cnt++)
				{
					// SuperTrim is applied to Str_ again on every pass of the loop.
					if (SozokuUtility.SuperTrim(Jyoken_[cnt]) == SozokuUtility.SuperTrim(Str_))
					{
						su = true;
						i = cnt + 1;
					}

					if (su)
						break;
				}
			}
			catch { }
			return i;
		}

		/// <summary>
		/// ＷＳＥＬＴＢ＿Ｄ＿１＿Ｃ１２０１をチェック
		/// </summary>
		private static string[] Get_WSELTB_D_1_C1201(DataManager D)
		{
			// Reads the list stored under "WSELTB_D_1_C1201" as a two-dimensional string array. It
			// keeps column 0 of rows 2 onward, then appends an empty string as the last entry. Any
			// exception returns null or the list built so far.
			string[] JYOKEN_ = null;
			string[,] JYOKENSTRING_ = null;

			try
			{
				// チェックリストを配列に格納。
				JYOKENSTRING_ = D["WSELTB_D_1_C1201"].L[(DataRow)null];

				// Length of a [,] array counts every element, so Length / 2 equals the row count
				// only when each row has two columns. Example: 3 rows of 2 give Length 6, so only
				// row 2 is kept.
				for (int i = 2; i < JYOKENSTRING_.Length / 2; i++)
				{
					if (JYOKEN_ == null)
					{
						JYOKEN_ = new string[1];
					}
					else
					{
						JYOKEN_.CopyTo(JYOKEN_ = new string[JYOKEN_.Length + 1], 0);
					}
					JYOKEN_[JYOKEN_.Length - 1] = JYOKENSTRING_[i, 0];
				}

				if (JYOKEN_ == null)
				{
					JYOKEN_ = new string[1];
				}
				else
				{
					JYOKEN_.CopyTo(JYOKEN_ = new string[JYOKEN_.Length + 1], 0);
				}
				// The appended entry is always last. In SearchJyoken, a value that trims to the
				// same text as this entry ranks after every listed value, while an unlisted value
				// ranks 0.
				JYOKEN_[JYOKEN_.Length - 1] = string.Empty;
			}
			catch
			{
			}

			return JYOKEN_;
		}

		/// <summary>
		/// ＷＳＥＬＴＢ＿Ｄ＿１＿Ｃ１２０２をチェック
		/// </summary>
		private static string[] Get_WSELTB_D_1_C1202(DataManager D)
		{
			// Same extraction as Get_WSELTB_D_1_C1201, but from the "WSELTB_D_1_C1202" list, which
			// JyokenSORT1 uses as its primary key.
			string[] JYOKEN_ = null;
			string[,] JYOKENSTRING_ = null;

			try
			{
				// チェックリストを配列に格納。
				JYOKENSTRING_ = D["WSELTB_D_1_C1202"].L[(DataRow)null];

				for (int i = 2; i < JYOKENSTRING_.Length / 2; i++)
				{
					if (JYOKEN_ == null)
					{
						JYOKEN_ = new string[1];
					}
					else
					{
						JYOKEN_.CopyTo(JYOKEN_ = new string[JYOKEN_.Length + 1], 0);
					}
					JYOKEN_[JYOKEN_.Length - 1] = JYOKENSTRING_[i, 0];
				}

				if (JYOKEN_ == null)
				{
					JYOKEN_ = new string[1];
				}
				else
				{
					JYOKEN_.CopyTo(JYOKEN_ = new string[JYOKEN_.Length + 1], 0);
				}
				JYOKEN_[JYOKEN_.Length - 1] = string.Empty;
			}
			catch
			{
			}

			return JYOKEN_;
		}

		/// <summary>
		///  Ｓ１３０００＿Ｄ＿１＿Ｃ１０のチェックリストを返す
		/// </summary>
		public static string[] Get_S13000_D_1_C10(DataManager D)
		{
			// Same extraction again for "S13000_D_1_C10", but public. Example: 5 rows of 2 columns
			// give Length 10, so rows 2, 3 and 4 are kept and an empty string follows, giving four
			// entries.
			string[] JYOKEN_ = null;
			string[,] JYOKENSTRING_ = null;

			try
			{
				// チェックリストを配列に格納。
				JYOKENSTRING_ = D["S13000_D_1_C10"].L[(DataRow)null];

				for (int i = 2; i < JYOKENSTRING_.Length / 2; i++)
				{
					if (JYOKEN_ == null)
					{
						JYOKEN_ = new string[1];
					}
					else
					{
						JYOKEN_.CopyTo(JYOKEN_ = new string[JYOKEN_.Length + 1], 0);
					}
					JYOKEN_[JYOKEN_.Length - 1] = JYOKENSTRING_[i, 0];
				}

				if (JYOKEN_ == null)
				{
					JYOKEN_ = new string[1];
				}
				else
				{
					JYOKEN_.CopyTo(JYOKEN_ = new string[JYOKEN_.Length + 1], 0);
				}
				JYOKEN_[JYOKEN_.Length - 1] = string.Empty;
			}
			catch
			{
			}

			return JYOKEN_;
		}

		/// <summary>
		/// 同じ文字があるかを検索する処理
		/// </summary>
		public static bool SameNameHantei(DataManager D, string Value_, string TableName_, string ColName_, string Where_)
		{
			// Returns true when any row of TableName_ matching Where_ holds Value_ in ColName_.
			// The comparison uses string.CompareTo, which is culture-sensitive, not ordinal. A
			// null Value_, a DBNull cell, a missing table or a bad filter all end in the catch and
			// return false.
			bool rs = false;
			bool suu = false;
			try
			{
				foreach (System.Data.DataRow Row_ in D.T.Tables[TableName_].Select(Where_))
				{
					if (Value_.CompareTo((string)Row_[ColName_]) == 0)
					{
						rs = true;
						suu = true;
					}
					if (suu)
						break;
				}
			}
			catch
			{
			}
			return rs;
		}
		/// <summary>
		/// Created with useUserOverride true. FirstSetting then sets its calendar to
		/// JapaneseCalendar, so dates formatted with it use era years; until FirstSetting runs it
		/// keeps the default ja-JP Gregorian calendar.
		/// </summary>
		private static CultureInfo camelcIfo = new CultureInfo("ja-JP", true);

		/// <summary>
		/// 初期設定
		/// </summary>
		public static void FirstSetting()
		{
			// Needs to run before any code formats with camelcIfo or camelculture, because
			// camelculture stays null until this point.
			try
			{
				camelcIfo.DateTimeFormat.Calendar = new JapaneseCalendar();

				// The current culture is cloned because the object from CurrentCulture can be
				// read-only and would reject a new calendar, while the clone is writable.
				// Localized selects the localized variant of the Gregorian calendar.
				camelculture = (CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
				GregorianCalendar gc = new GregorianCalendar();
				gc.CalendarType = GregorianCalendarTypes.Localized;

				camelculture.DateTimeFormat.Calendar = gc;
			}
			catch
			{
			}
		}

		/// <summary>
		/// 指定されたリソースからCSVファイルを読み込む処理
		/// 判定等使うために辞書に株価のすべてのデータを収めている。
		/// </summary>
		public static void ReadRuijiFields(string NameSpace_)
		{
			// Rebuilds camelDRuijiFields from the embedded resource named NameSpace_, read as
			// Shift-JIS text one line at a time. Only lines with exactly six comma-separated
			// fields and an integer second field are stored, keyed by that integer. Fields 3 to 6
			// fill the four decimals, and any that fail to parse stay 0. Example:
			// "名称,12,5,30,250,400" is stored under key 12.
			int saveKey_ = 0;
			decimal saveDecimalValue_ = decimal.Zero;
			try
			{
				camelDRuijiFields = new Dictionary<int, RuijiGyosyu>();
				// GetManifestResourceStream returns null for an unknown name, which makes the
				// StreamReader constructor throw; the catch then leaves an empty dictionary. The
				// dictionary is replaced before reading, so earlier contents are lost either way.
				using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(NameSpace_))
				{
					StreamReader cs = new StreamReader(stream, Encoding.GetEncoding("Shift-JIS"));
					string innerText = string.Empty;

					while ((innerText = cs.ReadLine()) != null)
					{
						string[] splitInnerText = innerText.Split(',');

						// Split does not understand quoted fields, so a name containing a comma
						// produces more than six fields and the line is skipped.
						if (splitInnerText.Length == 6)
						{
							RuijiGyosyu Str = new RuijiGyosyu();
							if (int.TryParse(splitInnerText[1], out saveKey_))
							{
								Str.類似業種名 = splitInnerText[0].SpaceConvert();
								if (decimal.TryParse(splitInnerText[2], out saveDecimalValue_))
									Str.配当 = saveDecimalValue_;
								if (decimal.TryParse(splitInnerText[3], out saveDecimalValue_))
									Str.利益 = saveDecimalValue_;
								if (decimal.TryParse(splitInnerText[4], out saveDecimalValue_))
									Str.薄価 = saveDecimalValue_;
								if (decimal.TryParse(splitInnerText[5], out saveDecimalValue_))
									Str.平均 = saveDecimalValue_;

								// A repeated key makes Add throw, and the catch ends the whole
								// load while keeping the entries read before that line.
								camelDRuijiFields.Add(saveKey_, Str);
							}
						}
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// フォームIDから選択中のインデックスを返す
		/// </summary>
		public static int Get_SelectForm_Index(string id_)
		{
			// Maps a form id to its static SelectIndex_ field. An unknown id returns 0, the same
			// as a form that was never set.
			switch (id_)
			{
				case "KSOZK1":
					return SelectIndex_KSOZK1;
				case "KZYUZO":
					return SelectIndex_KZYUZO;
				case "KZDIRS":
					return SelectIndex_KZDIRS;
				case "KZTPS1":
					return SelectIndex_KZTPS1;
				case "KZTPS2":
					return SelectIndex_KZTPS2;
				case "KZDIRZ":
					return SelectIndex_KZDIRZ;
				case "KZTPZ1":
					return SelectIndex_KZTPZ1;
				case "KZTPZ2":
					return SelectIndex_KZTPZ2;
				case "HTOTI1":
					return SelectIndex_HTOTI1;
				case "HSYAK1":
					return SelectIndex_HSYAK1;
				case "HNOUTI":
					return SelectIndex_HNOUTI;
				case "HEIGYO":
					return SelectIndex_HEIGYO;
				case "HHZ000":
					return SelectIndex_HHZ000;
				case "HTEIKI":
					return SelectIndex_HTEIKI;
				case "S11F21":
					return SelectIndex_S11F21;
				case "S11F23":
					return SelectIndex_S11F23;
				case "S11F40":
					return SelectIndex_S11F40;
				case "Z00000":
					return SelectIndex_Z00000;
				case "KSB010":
					return SelectIndex_KSB010;
				case "MUL010":
					return SelectIndex_MUL010;
				default:
					return 0;
			}
		}

		/// <summary>
		/// フォームIDに選択中のインデックスを設定する
		/// </summary>
		public static void Set_SelectForm_Index(string id_, int index_)
		{
			// Stores index_ in the field for id_; an unknown id is ignored with no error, so a
			// mistyped id makes later reads return 0. Adding a form needs a new field plus a case
			// in both switches.
			switch (id_)
			{
				case "KSOZK1":
					SelectIndex_KSOZK1 = index_;
					break;
				case "KZYUZO":
					SelectIndex_KZYUZO = index_;
					break;
				case "KZDIRS":
					SelectIndex_KZDIRS = index_;
					break;
				case "KZTPS1":
					SelectIndex_KZTPS1 = index_;
					break;
				case "KZTPS2":
					SelectIndex_KZTPS2 = index_;
					break;
				case "KZDIRZ":
					SelectIndex_KZDIRZ = index_;
					break;
				case "KZTPZ1":
					SelectIndex_KZTPZ1 = index_;
					break;
				case "KZTPZ2":
					SelectIndex_KZTPZ2 = index_;
					break;
				case "HTOTI1":
					SelectIndex_HTOTI1 = index_;
					break;
				case "HSYAK1":
					SelectIndex_HSYAK1 = index_;
					break;
				case "HNOUTI":
					SelectIndex_HNOUTI = index_;
					break;
				case "HEIGYO":
					SelectIndex_HEIGYO = index_;
					break;
				case "HHZ000":
					SelectIndex_HHZ000 = index_;
					break;
				case "HTEIKI":
					SelectIndex_HTEIKI = index_;
					break;
				case "S11F21":
					SelectIndex_S11F21 = index_;
					break;
				case "S11F23":
					SelectIndex_S11F23 = index_;
					break;
				case "S11F40":
					SelectIndex_S11F40 = index_;
					break;
				case "Z00000":
					SelectIndex_Z00000 = index_;
					break;
				case "KSB010":
					SelectIndex_KSB010 = index_;
					break;
				case "MUL010":
					SelectIndex_MUL010 = index_;
					break;
			}
		}

		/// <summary>
		/// 第１５表の並び順をリソースから読み込む
		/// </summary>
		public static void Read15(DataManager D)
		{
			// Replaces every row of _15SORT1 with the embedded resource
			// "Hand.Fendevio.Sozok31.15Sort.xml", read as UTF-8, while D.InvokeEvent is off. There
			// is no catch: a missing resource or bad XML throws to the caller after the table has
			// already been cleared, and only InvokeEvent is restored.
			bool bef = D.InvokeEvent;
			Assembly asm_ = Assembly.GetExecutingAssembly();
			D.InvokeEvent = false;
			try
			{
				((DB)D.T)._15SORT1.Rows.Clear();
				StreamReader sr = new StreamReader(asm_.GetManifestResourceStream("Hand.Fendevio.Sozok31.15Sort.xml"), Encoding.GetEncoding("UTF-8"));
				((DB)D.T)._15SORT1.ReadXml(sr);
			}
			finally
			{
				D.InvokeEvent = bef;
			}
		}

		/// <summary>
		/// 基となる税額（一般）
		/// </summary>
		public static decimal 基となる税額一般(decimal Syutokukingaku_, int TargetNen_)
		{
			// Applies the bracket formula amount × rate − deduction, then passes the result to
			// Utility.RoundDown with 0 digits. Example: 20,000,000 falls in the second bracket,
			// giving 20,000,000 × 0.15 − 500,000 = 2,500,000.
			decimal rs = decimal.Zero;
			try
			{
				if (Syutokukingaku_ <= new decimal(10000000))
				{
					// new decimal(lo, mid, hi, isNegative, scale) builds lo × 10^-scale, so (1, 0,
					// 0, false, 1) is 0.1 and (15, 0, 0, false, 2) is 0.15. Every rate and factor
					// in this class is written this way.
					rs = Syutokukingaku_ * new decimal(1, 0, 0, false, 1);
				}
				else if (Syutokukingaku_ > new decimal(10000000) && Syutokukingaku_ <= new decimal(30000000))
				{
					rs = Syutokukingaku_ * new decimal(15, 0, 0, false, 2) - new decimal(500000);
				}
				else if (Syutokukingaku_ > new decimal(30000000) && Syutokukingaku_ <= new decimal(50000000))
				{
					rs = Syutokukingaku_ * new decimal(2, 0, 0, false, 1) - new decimal(2000000);
				}
				else if (Syutokukingaku_ > new decimal(50000000) && Syutokukingaku_ <= new decimal(100000000))
				{
					rs = Syutokukingaku_ * new decimal(3, 0, 0, false, 1) - new decimal(7000000);
				}
				else if (Syutokukingaku_ > new decimal(100000000) && Syutokukingaku_ <= new decimal(200000000))
				{
					rs = Syutokukingaku_ * new decimal(4, 0, 0, false, 1) - new decimal(17000000);
				}
				else if (Syutokukingaku_ > new decimal(200000000) && Syutokukingaku_ <= new decimal(300000000))
				{
					rs = Syutokukingaku_ * new decimal(45, 0, 0, false, 2) - new decimal(27000000);
				}
				else if (Syutokukingaku_ > new decimal(300000000) && Syutokukingaku_ <= new decimal(600000000))
				{
					rs = Syutokukingaku_ * new decimal(5, 0, 0, false, 1) - new decimal(42000000);
				}
				else
				{
					// Amounts above 600,000,000 take this last rate. The brackets meet without
					// jumps: at 30,000,000, both the 0.15 and the 0.2 formulas give 4,000,000. A
					// negative amount falls into the first bracket and gives a negative result.
					rs = Syutokukingaku_ * new decimal(55, 0, 0, false, 2) - new decimal(72000000);
				}
			}
			catch { }

			// Rounding happens only after the bracket formula, so deductions apply to the
			// unrounded product.
			return Utility.RoundDown(rs, 0);
		}

		/// <summary>
		/// 税額表Ｃ（千円単位）
		/// </summary>
		public static decimal 税額表Ｃ(decimal Syutokukingaku_)
		{
			// Same brackets as 基となる税額一般, scaled down by 1,000, and with no rounding, so fractions
			// survive. Example: 20,000 gives 20,000 × 0.15 − 500 = 2,500, and 10,500.5 gives
			// 1,075.075.
			decimal rs = decimal.Zero;
			try
			{
				if (Syutokukingaku_ <= new decimal(10000))
				{
					rs = Syutokukingaku_ * new decimal(1, 0, 0, false, 1);
				}
				else if (Syutokukingaku_ > new decimal(10000) && Syutokukingaku_ <= new decimal(30000))
				{
					rs = Syutokukingaku_ * new decimal(15, 0, 0, false, 2) - new decimal(500);
				}
				else if (Syutokukingaku_ > new decimal(30000) && Syutokukingaku_ <= new decimal(50000))
				{
					rs = Syutokukingaku_ * new decimal(2, 0, 0, false, 1) - new decimal(2000);
				}
				else if (Syutokukingaku_ > new decimal(50000) && Syutokukingaku_ <= new decimal(100000))
				{
					rs = Syutokukingaku_ * new decimal(3, 0, 0, false, 1) - new decimal(7000);
				}
				else if (Syutokukingaku_ > new decimal(100000) && Syutokukingaku_ <= new decimal(200000))
				{
					rs = Syutokukingaku_ * new decimal(4, 0, 0, false, 1) - new decimal(17000);
				}
				else if (Syutokukingaku_ > new decimal(200000) && Syutokukingaku_ <= new decimal(300000))
				{
					rs = Syutokukingaku_ * new decimal(45, 0, 0, false, 2) - new decimal(27000);
				}
				else if (Syutokukingaku_ > new decimal(300000) && Syutokukingaku_ <= new decimal(600000))
				{
					rs = Syutokukingaku_ * new decimal(5, 0, 0, false, 1) - new decimal(42000);
				}
				else
				{
					rs = Syutokukingaku_ * new decimal(55, 0, 0, false, 2) - new decimal(72000);
				}
			}
			catch { }

			return rs;
		}


		// 文字列フォーマットパターン。
		/// <summary>
		/// メソッドは引数のストリングに対して
		/// 文字列フォーマット情報を返します。
		/// </summary>
		public static string AnbunWariaiStringFormat(DataManager D)
		{
			// Returns a string of zeros one longer than D["KKIHON_T_1_1_2"].I, which is read again
			// on every loop test. For example, 3 gives "0000", 0 gives "0", and a negative value
			// gives an empty string.
			string rs = string.Empty;

			for (int i = 0; i <= D["KKIHON_T_1_1_2"].I; i++)
			{
				rs += "0";
			}

			return rs;
		}

		/// <summary>
		/// 奥行価格補正率
		/// </summary>
		public static decimal 奥行価格補正率(string Tikukubun_, decimal Okuiki_)
		{
			// Looks up a factor by district (after SuperTrim) and depth. Each band includes its
			// lower bound and excludes its upper bound, and an unmatched district returns 0.
			// Example: 普通住宅地区 gives 0.97 for both 25 and exactly 24, since 24 starts that band.
			decimal rs = decimal.Zero;
			try
			{
				switch (SozokuUtility.SuperTrim(Tikukubun_))
				{
					case "ビル街地区":
						#region
						// In ビル街地区, factors rise to 1.00 between 44 and 92, then fall again,
						// ending at 0.95 from 100 upward.
						if (Okuiki_ < 6)
						{
							rs = new decimal(80, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 6 && Okuiki_ < 8)
						{
							rs = new decimal(84, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 8 && Okuiki_ < 10)
						{
							rs = new decimal(88, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 10 && Okuiki_ < 12)
						{
							rs = new decimal(90, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 12 && Okuiki_ < 14)
						{
							rs = new decimal(91, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 14 && Okuiki_ < 16)
						{
							rs = new decimal(92, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 16 && Okuiki_ < 20)
						{
							rs = new decimal(93, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 20 && Okuiki_ < 24)
						{
							rs = new decimal(94, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 24 && Okuiki_ < 28)
						{
							rs = new decimal(95, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 28 && Okuiki_ < 32)
						{
							rs = new decimal(96, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 32 && Okuiki_ < 36)
						{
							rs = new decimal(97, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 36 && Okuiki_ < 40)
						{
							rs = new decimal(98, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 40 && Okuiki_ < 44)
						{
							rs = new decimal(99, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 44 && Okuiki_ < 92)
						{
							rs = new decimal(100, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 92 && Okuiki_ < 96)
						{
							rs = new decimal(99, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 96 && Okuiki_ < 100)
						{
							rs = new decimal(97, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 100)
						{
							rs = new decimal(95, 0, 0, false, 2);
						}
						#endregion
						break;
					case "高度商業地区":
						#region
						if (Okuiki_ < 4)
						{
							rs = new decimal(90, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 4 && Okuiki_ < 6)
						{
							rs = new decimal(92, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 6 && Okuiki_ < 8)
						{
							rs = new decimal(94, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 8 && Okuiki_ < 10)
						{
							rs = new decimal(96, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 10 && Okuiki_ < 12)
						{
							rs = new decimal(98, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 12 && Okuiki_ < 14)
						{
							rs = new decimal(99, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 14 && Okuiki_ < 48)
						{
							// 高度商業地区 reaches 1.00 only between 14 and 48. From 100 upward the
							// factor stays at 0.80.
							rs = new decimal(100, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 48 && Okuiki_ < 52)
						{
							rs = new decimal(99, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 52 && Okuiki_ < 56)
						{
							rs = new decimal(98, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 56 && Okuiki_ < 60)
						{
							rs = new decimal(97, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 60 && Okuiki_ < 64)
						{
							rs = new decimal(96, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 64 && Okuiki_ < 68)
						{
							rs = new decimal(95, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 68 && Okuiki_ < 72)
						{
							rs = new decimal(94, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 72 && Okuiki_ < 76)
						{
							rs = new decimal(93, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 76 && Okuiki_ < 80)
						{
							rs = new decimal(92, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 80 && Okuiki_ < 84)
						{
							rs = new decimal(90, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 84 && Okuiki_ < 88)
						{
							rs = new decimal(88, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 88 && Okuiki_ < 92)
						{
							rs = new decimal(86, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 92 && Okuiki_ < 96)
						{
							rs = new decimal(84, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 96 && Okuiki_ < 100)
						{
							rs = new decimal(82, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 100)
						{
							rs = new decimal(80, 0, 0, false, 2);
						}
						#endregion
						break;
					case "繁華街地区":
						#region
						if (Okuiki_ < 4)
						{
							rs = new decimal(90, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 4 && Okuiki_ < 6)
						{
							rs = new decimal(92, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 6 && Okuiki_ < 8)
						{
							rs = new decimal(95, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 8 && Okuiki_ < 10)
						{
							rs = new decimal(97, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 10 && Okuiki_ < 12)
						{
							rs = new decimal(99, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 12 && Okuiki_ < 28)
						{
							rs = new decimal(100, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 28 && Okuiki_ < 32)
						{
							rs = new decimal(98, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 32 && Okuiki_ < 36)
						{
							rs = new decimal(96, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 36 && Okuiki_ < 40)
						{
							rs = new decimal(94, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 40 && Okuiki_ < 44)
						{
							rs = new decimal(92, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 44 && Okuiki_ < 48)
						{
							rs = new decimal(90, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 48 && Okuiki_ < 52)
						{
							rs = new decimal(88, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 52 && Okuiki_ < 56)
						{
							rs = new decimal(87, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 56 && Okuiki_ < 60)
						{
							rs = new decimal(86, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 60 && Okuiki_ < 64)
						{
							rs = new decimal(85, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 64 && Okuiki_ < 68)
						{
							rs = new decimal(84, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 68 && Okuiki_ < 72)
						{
							rs = new decimal(83, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 72 && Okuiki_ < 76)
						{
							rs = new decimal(82, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 76 && Okuiki_ < 80)
						{
							rs = new decimal(81, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 80)
						{
							rs = new decimal(80, 0, 0, false, 2);
						}
						#endregion
						break;
					case "普通商業・併用住宅地区":
						#region
						if (Okuiki_ < 4)
						{
							rs = new decimal(90, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 4 && Okuiki_ < 6)
						{
							rs = new decimal(92, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 6 && Okuiki_ < 8)
						{
							rs = new decimal(95, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 8 && Okuiki_ < 10)
						{
							rs = new decimal(97, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 10 && Okuiki_ < 12)
						{
							rs = new decimal(99, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 12 && Okuiki_ < 32)
						{
							rs = new decimal(100, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 32 && Okuiki_ < 36)
						{
							rs = new decimal(97, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 36 && Okuiki_ < 40)
						{
							rs = new decimal(95, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 40 && Okuiki_ < 44)
						{
							rs = new decimal(93, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 44 && Okuiki_ < 48)
						{
							rs = new decimal(91, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 48 && Okuiki_ < 52)
						{
							rs = new decimal(89, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 52 && Okuiki_ < 56)
						{
							rs = new decimal(88, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 56 && Okuiki_ < 60)
						{
							rs = new decimal(87, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 60 && Okuiki_ < 64)
						{
							rs = new decimal(86, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 64 && Okuiki_ < 68)
						{
							rs = new decimal(85, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 68 && Okuiki_ < 72)
						{
							rs = new decimal(84, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 72 && Okuiki_ < 76)
						{
							rs = new decimal(83, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 76 && Okuiki_ < 80)
						{
							rs = new decimal(82, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 80 && Okuiki_ < 84)
						{
							rs = new decimal(81, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 84)
						{
							rs = new decimal(80, 0, 0, false, 2);
						}
						#endregion
						break;
					case "普通住宅地区":
						#region
						if (Okuiki_ < 4)
						{
							rs = new decimal(90, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 4 && Okuiki_ < 6)
						{
							rs = new decimal(92, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 6 && Okuiki_ < 8)
						{
							rs = new decimal(95, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 8 && Okuiki_ < 10)
						{
							rs = new decimal(97, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 10 && Okuiki_ < 24)
						{
							rs = new decimal(100, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 24 && Okuiki_ < 28)
						{
							rs = new decimal(97, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 28 && Okuiki_ < 32)
						{
							rs = new decimal(95, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 32 && Okuiki_ < 36)
						{
							rs = new decimal(93, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 36 && Okuiki_ < 40)
						{
							rs = new decimal(92, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 40 && Okuiki_ < 44)
						{
							rs = new decimal(91, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 44 && Okuiki_ < 48)
						{
							rs = new decimal(90, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 48 && Okuiki_ < 52)
						{
							rs = new decimal(89, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 52 && Okuiki_ < 56)
						{
							rs = new decimal(88, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 56 && Okuiki_ < 60)
						{
							rs = new decimal(87, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 60 && Okuiki_ < 64)
						{
							rs = new decimal(86, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 64 && Okuiki_ < 68)
						{
							rs = new decimal(85, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 68 && Okuiki_ < 72)
						{
							rs = new decimal(84, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 72 && Okuiki_ < 80)
						{
							rs = new decimal(83, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 80 && Okuiki_ < 88)
						{
							rs = new decimal(82, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 88 && Okuiki_ < 100)
						{
							rs = new decimal(81, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 100)
						{
							rs = new decimal(80, 0, 0, false, 2);
						}
						#endregion
						break;
					case "中小工場地区":
						#region
						if (Okuiki_ < 4)
						{
							rs = new decimal(85, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 4 && Okuiki_ < 6)
						{
							rs = new decimal(90, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 6 && Okuiki_ < 8)
						{
							rs = new decimal(93, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 8 && Okuiki_ < 10)
						{
							rs = new decimal(95, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 10 && Okuiki_ < 12)
						{
							rs = new decimal(96, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 12 && Okuiki_ < 14)
						{
							rs = new decimal(97, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 14 && Okuiki_ < 16)
						{
							rs = new decimal(98, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 16 && Okuiki_ < 20)
						{
							rs = new decimal(99, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 20 && Okuiki_ < 60)
						{
							rs = new decimal(100, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 60 && Okuiki_ < 64)
						{
							rs = new decimal(99, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 64 && Okuiki_ < 68)
						{
							rs = new decimal(98, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 68 && Okuiki_ < 72)
						{
							rs = new decimal(97, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 72 && Okuiki_ < 80)
						{
							rs = new decimal(96, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 80 && Okuiki_ < 88)
						{
							rs = new decimal(93, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 88)
						{
							rs = new decimal(90, 0, 0, false, 2);
						}
						#endregion
						break;
					case "大工場地区":
						#region
						if (Okuiki_ < 4)
						{
							rs = new decimal(85, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 4 && Okuiki_ < 6)
						{
							rs = new decimal(90, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 6 && Okuiki_ < 8)
						{
							rs = new decimal(93, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 8 && Okuiki_ < 10)
						{
							rs = new decimal(95, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 10 && Okuiki_ < 12)
						{
							rs = new decimal(96, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 12 && Okuiki_ < 14)
						{
							rs = new decimal(97, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 14 && Okuiki_ < 16)
						{
							rs = new decimal(98, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 16 && Okuiki_ < 20)
						{
							rs = new decimal(99, 0, 0, false, 2);
						}
						else if (Okuiki_ >= 20)
						{
							rs = new decimal(100, 0, 0, false, 2);
						}
						#endregion
						break;
				}
			}
			catch { }

			return rs;
		}

		/// <summary>
		/// 間口狭小補正率
		/// </summary>
		public static decimal 間口狭小補正率(string Tikukubun_, decimal MagutiKyori_)
		{
			// Same lookup shape, but for frontage. Example: 普通商業・併用住宅地区 with 5 gives 0.97, and an
			// unmatched district gives 0.
			decimal rs = decimal.Zero;
			try
			{
				switch (SozokuUtility.SuperTrim(Tikukubun_))
				{
					case "ビル街地区":
						#region
						// In ビル街地区 the first band starts at 8, so a frontage below 8 matches no
						// branch and returns 0.
						if (MagutiKyori_ >= 8 && MagutiKyori_ < 10)
						{
							rs = new decimal(95, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 10 && MagutiKyori_ < 16)
						{
							rs = new decimal(97, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 16 && MagutiKyori_ < 22)
						{
							rs = new decimal(98, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 22 && MagutiKyori_ < 28)
						{
							rs = new decimal(99, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 28)
						{
							rs = new decimal(100, 0, 0, false, 2);
						}
						#endregion
						break;
					case "高度商業地区":
						#region
						if (MagutiKyori_ < 4)
						{
							rs = new decimal(85, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 4 && MagutiKyori_ < 6)
						{
							rs = new decimal(94, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 6 && MagutiKyori_ < 8)
						{
							rs = new decimal(97, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 8)
						{
							rs = new decimal(100, 0, 0, false, 2);
						}
						#endregion
						break;
					case "繁華街地区":
						#region
						if (MagutiKyori_ < 4)
						{
							rs = new decimal(90, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 4)
						{
							rs = new decimal(100, 0, 0, false, 2);
						}
						#endregion
						break;
					case "普通商業・併用住宅地区":
						#region
						if (MagutiKyori_ < 4)
						{
							rs = new decimal(90, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 4 && MagutiKyori_ < 6)
						{
							rs = new decimal(97, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 6)
						{
							rs = new decimal(100, 0, 0, false, 2);
						}
						#endregion
						break;
					case "普通住宅地区":
						#region
						if (MagutiKyori_ < 4)
						{
							rs = new decimal(90, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 4 && MagutiKyori_ < 6)
						{
							rs = new decimal(94, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 6 && MagutiKyori_ < 8)
						{
							rs = new decimal(97, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 8)
						{
							rs = new decimal(100, 0, 0, false, 2);
						}
						#endregion
						break;
					case "中小工場地区":
						#region
						if (MagutiKyori_ < 4)
						{
							rs = new decimal(80, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 4 && MagutiKyori_ < 6)
						{
							rs = new decimal(85, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 6 && MagutiKyori_ < 8)
						{
							rs = new decimal(90, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 8 && MagutiKyori_ < 10)
						{
							rs = new decimal(95, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 10)
						{
							rs = new decimal(100, 0, 0, false, 2);
						}
						#endregion
						break;
					case "大工場地区":
						#region
						if (MagutiKyori_ < 4)
						{
							rs = new decimal(80, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 4 && MagutiKyori_ < 6)
						{
							rs = new decimal(85, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 6 && MagutiKyori_ < 8)
						{
							rs = new decimal(90, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 8 && MagutiKyori_ < 10)
						{
							rs = new decimal(95, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 10 && MagutiKyori_ < 16)
						{
							rs = new decimal(97, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 16 && MagutiKyori_ < 22)
						{
							rs = new decimal(98, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 22 && MagutiKyori_ < 28)
						{
							rs = new decimal(99, 0, 0, false, 2);
						}
						else if (MagutiKyori_ >= 28)
						{
							rs = new decimal(100, 0, 0, false, 2);
						}
						#endregion
						break;
				}
			}
			catch { }

			return rs;
		}

		/// <summary>
		/// 奥行長大補正率
		/// </summary>
		public static decimal 奥行長大補正率(string Tikukubun_, decimal Kyori_)
		{
			// ビル街地区 and 大工場地区 return 1.00 whatever Kyori_ is. Example: 普通住宅地区 with 4.5 gives 0.94,
			// while 中小工場地区 with the same value gives 0.98.
			decimal rs = decimal.Zero;

			try
			{
				switch (SozokuUtility.SuperTrim(Tikukubun_))
				{
					case "ビル街地区":
						#region
						rs = new decimal(100, 0, 0, false, 2);
						#endregion
						break;
					// These three case labels fall through to one shared table, so changing a band
					// here changes all three districts.
					case "高度商業地区":
					case "繁華街地区":
					case "普通商業・併用住宅地区":
						#region
						if (Kyori_ < 3)
						{
							rs = new decimal(100, 0, 0, false, 2);
						}
						else if (Kyori_ >= 3 && Kyori_ < 4)
						{
							rs = new decimal(99, 0, 0, false, 2);
						}
						else if (Kyori_ >= 4 && Kyori_ < 5)
						{
							rs = new decimal(98, 0, 0, false, 2);
						}
						else if (Kyori_ >= 5 && Kyori_ < 6)
						{
							rs = new decimal(96, 0, 0, false, 2);
						}
						else if (Kyori_ >= 6 && Kyori_ < 7)
						{
							rs = new decimal(94, 0, 0, false, 2);
						}
						else if (Kyori_ >= 7 && Kyori_ < 8)
						{
							rs = new decimal(92, 0, 0, false, 2);
						}
						else if (Kyori_ >= 8)
						{
							rs = new decimal(90, 0, 0, false, 2);
						}
						#endregion
						break;
					case "普通住宅地区":
						#region
						if (Kyori_ < 2)
						{
							rs = new decimal(100, 0, 0, false, 2);
						}
						else if (Kyori_ >= 2 && Kyori_ < 3)
						{
							rs = new decimal(98, 0, 0, false, 2);
						}
						else if (Kyori_ >= 3 && Kyori_ < 4)
						{
							rs = new decimal(96, 0, 0, false, 2);
						}
						else if (Kyori_ >= 4 && Kyori_ < 5)
						{
							rs = new decimal(94, 0, 0, false, 2);
						}
						else if (Kyori_ >= 5 && Kyori_ < 6)
						{
							rs = new decimal(92, 0, 0, false, 2);
						}
						else if (Kyori_ >= 6)
						{
							rs = new decimal(90, 0, 0, false, 2);
						}
						#endregion
						break;
					case "中小工場地区":
						#region

						if (Kyori_ < 3)
						{
							rs = new decimal(100, 0, 0, false, 2);
						}
						else if (Kyori_ >= 3 && Kyori_ < 4)
						{
							rs = new decimal(99, 0, 0, false, 2);
						}
						else if (Kyori_ >= 4 && Kyori_ < 5)
						{
							rs = new decimal(98, 0, 0, false, 2);
						}
						else if (Kyori_ >= 5 && Kyori_ < 6)
						{
							rs = new decimal(96, 0, 0, false, 2);
						}
						else if (Kyori_ >= 6 && Kyori_ < 7)
						{
							rs = new decimal(94, 0, 0, false, 2);
						}
						else if (Kyori_ >= 7 && Kyori_ < 8)
						{
							rs = new decimal(92, 0, 0, false, 2);
						}
						else if (Kyori_ >= 8)
						{
							rs = new decimal(90, 0, 0, false, 2);
						}
						#endregion
						break;
					case "大工場地区":
						#region
						rs = new decimal(100, 0, 0, false, 2);
						#endregion
						break;
				}
			}
			catch { }
			return rs;
		}

		/// <summary>
		/// がけ地補正率   
		/// </summary>
		public static decimal がけ地補正率(byte Houi_, decimal Tiseki_)
		{
			// Houi_ 0 to 3 picks one of four tables, each falling as Tiseki_ grows in steps of
			// 0.10. Any other Houi_ returns 0. Example: Houi_ 2 with 0.35 gives 0.86, and Houi_ 3
			// with 0.95 gives 0.53.
			decimal rs = decimal.Zero;

			try
			{
				switch (Houi_)
				{
					// In every table, a Tiseki_ below 0.10 gives 0.00. Callers receive 0 rather
					// than 1.00 for that range.
					case 0:
						#region
						if (Tiseki_ < new decimal(10, 0, 0, false, 2))
						{
							rs = new decimal(0, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(10, 0, 0, false, 2) && Tiseki_ < new decimal(20, 0, 0, false, 2))
						{
							rs = new decimal(96, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(20, 0, 0, false, 2) && Tiseki_ < new decimal(30, 0, 0, false, 2))
						{
							rs = new decimal(92, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(30, 0, 0, false, 2) && Tiseki_ < new decimal(40, 0, 0, false, 2))
						{
							rs = new decimal(88, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(40, 0, 0, false, 2) && Tiseki_ < new decimal(50, 0, 0, false, 2))
						{
							rs = new decimal(85, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(50, 0, 0, false, 2) && Tiseki_ < new decimal(60, 0, 0, false, 2))
						{
							rs = new decimal(82, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(60, 0, 0, false, 2) && Tiseki_ < new decimal(70, 0, 0, false, 2))
						{
							rs = new decimal(79, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(70, 0, 0, false, 2) && Tiseki_ < new decimal(80, 0, 0, false, 2))
						{
							rs = new decimal(76, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(80, 0, 0, false, 2) && Tiseki_ < new decimal(90, 0, 0, false, 2))
						{
							rs = new decimal(73, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(90, 0, 0, false, 2))
						{
							rs = new decimal(70, 0, 0, false, 2);
						}
						#endregion
						break;
					case 1:
						#region
						if (Tiseki_ < new decimal(10, 0, 0, false, 2))
						{
							rs = new decimal(0, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(10, 0, 0, false, 2) && Tiseki_ < new decimal(20, 0, 0, false, 2))
						{
							rs = new decimal(95, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(20, 0, 0, false, 2) && Tiseki_ < new decimal(30, 0, 0, false, 2))
						{
							rs = new decimal(91, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(30, 0, 0, false, 2) && Tiseki_ < new decimal(40, 0, 0, false, 2))
						{
							rs = new decimal(87, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(40, 0, 0, false, 2) && Tiseki_ < new decimal(50, 0, 0, false, 2))
						{
							rs = new decimal(84, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(50, 0, 0, false, 2) && Tiseki_ < new decimal(60, 0, 0, false, 2))
						{
							rs = new decimal(81, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(60, 0, 0, false, 2) && Tiseki_ < new decimal(70, 0, 0, false, 2))
						{
							rs = new decimal(77, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(70, 0, 0, false, 2) && Tiseki_ < new decimal(80, 0, 0, false, 2))
						{
							rs = new decimal(74, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(80, 0, 0, false, 2) && Tiseki_ < new decimal(90, 0, 0, false, 2))
						{
							rs = new decimal(70, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(90, 0, 0, false, 2))
						{
							rs = new decimal(65, 0, 0, false, 2);
						}
						#endregion
						break;
					case 2:
						#region
						if (Tiseki_ < new decimal(10, 0, 0, false, 2))
						{
							rs = new decimal(0, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(10, 0, 0, false, 2) && Tiseki_ < new decimal(20, 0, 0, false, 2))
						{
							rs = new decimal(94, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(20, 0, 0, false, 2) && Tiseki_ < new decimal(30, 0, 0, false, 2))
						{
							rs = new decimal(90, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(30, 0, 0, false, 2) && Tiseki_ < new decimal(40, 0, 0, false, 2))
						{
							rs = new decimal(86, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(40, 0, 0, false, 2) && Tiseki_ < new decimal(50, 0, 0, false, 2))
						{
							rs = new decimal(82, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(50, 0, 0, false, 2) && Tiseki_ < new decimal(60, 0, 0, false, 2))
						{
							rs = new decimal(78, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(60, 0, 0, false, 2) && Tiseki_ < new decimal(70, 0, 0, false, 2))
						{
							rs = new decimal(74, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(70, 0, 0, false, 2) && Tiseki_ < new decimal(80, 0, 0, false, 2))
						{
							rs = new decimal(70, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(80, 0, 0, false, 2) && Tiseki_ < new decimal(90, 0, 0, false, 2))
						{
							rs = new decimal(66, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(90, 0, 0, false, 2))
						{
							rs = new decimal(60, 0, 0, false, 2);
						}
						#endregion
						break;
					case 3:
						#region
						if (Tiseki_ < new decimal(10, 0, 0, false, 2))
						{
							rs = new decimal(0, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(10, 0, 0, false, 2) && Tiseki_ < new decimal(20, 0, 0, false, 2))
						{
							rs = new decimal(93, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(20, 0, 0, false, 2) && Tiseki_ < new decimal(30, 0, 0, false, 2))
						{
							rs = new decimal(88, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(30, 0, 0, false, 2) && Tiseki_ < new decimal(40, 0, 0, false, 2))
						{
							rs = new decimal(83, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(40, 0, 0, false, 2) && Tiseki_ < new decimal(50, 0, 0, false, 2))
						{
							rs = new decimal(78, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(50, 0, 0, false, 2) && Tiseki_ < new decimal(60, 0, 0, false, 2))
						{
							rs = new decimal(73, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(60, 0, 0, false, 2) && Tiseki_ < new decimal(70, 0, 0, false, 2))
						{
							rs = new decimal(68, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(70, 0, 0, false, 2) && Tiseki_ < new decimal(80, 0, 0, false, 2))
						{
							rs = new decimal(63, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(80, 0, 0, false, 2) && Tiseki_ < new decimal(90, 0, 0, false, 2))
						{
							rs = new decimal(58, 0, 0, false, 2);
						}
						else if (Tiseki_ >= new decimal(90, 0, 0, false, 2))
						{
							rs = new decimal(53, 0, 0, false, 2);
						}
						#endregion
						break;
				}
			}
			catch { }

			return rs;
		}

		/// <summary>
		/// 特別警戒区域補正率
		/// </summary>
		public static decimal 特別警戒区域(decimal Tiseki_)
		{
			decimal rs = decimal.Zero;

			// This method has no try block. Each lower bound belongs to the following band, so
			// exactly 0.40 gives 0.80 and exactly 0.70 gives 0.70, while anything below 0.10 gives
			// 0.
			if (Tiseki_ >= new decimal(10, 0, 0, false, 2) && Tiseki_ < new decimal(40, 0, 0, false, 2))
			{
				rs = new decimal(90, 0, 0, false, 2);
			}
			else if (Tiseki_ >= new decimal(40, 0, 0, false, 2) && Tiseki_ < new decimal(70, 0, 0, false, 2))
			{
				rs = new decimal(80, 0, 0, false, 2);
			}
			else if (Tiseki_ >= new decimal(70, 0, 0, false, 2))
			{
				rs = new decimal(70, 0, 0, false, 2);
			}

			return rs;
		}

		#region（Ｃ４）

		/// <summary>
		/// 地積区分
		/// </summary>
		public static string 地積区分(string Tikukubun_, decimal Tiseki_)
		{
			// Classifies an area as "A", "B" or "C" using district-specific limits. These are the
			// letters 不整形地補正率 switches on. ビル街地区 and unknown districts give an empty string.
			// Example: 普通住宅地区 with 600 gives "B".
			string rs = string.Empty;
			try
			{
				switch (SozokuUtility.SuperTrim(Tikukubun_))
				{
					case "高度商業地区":
						#region
						if (Tiseki_ < 1000)
						{
							rs = "A";
						}
						else if (Tiseki_ >= 1000 && Tiseki_ < 1500)
						{
							rs = "B";
						}
						else if (Tiseki_ >= 1500)
						{
							rs = "C";
						}
						#endregion
						break;
					case "繁華街地区":
						#region
						if (Tiseki_ < 450)
						{
							rs = "A";
						}
						else if (Tiseki_ >= 450 && Tiseki_ < 700)
						{
							rs = "B";
						}
						else if (Tiseki_ >= 700)
						{
							rs = "C";
						}
						#endregion
						break;
					case "普通商業・併用住宅地区":
						#region
						if (Tiseki_ < 650)
						{
							rs = "A";
						}
						else if (Tiseki_ >= 650 && Tiseki_ < 1000)
						{
							rs = "B";
						}
						else if (Tiseki_ >= 1000)
						{
							rs = "C";
						}
						#endregion
						break;
					case "普通住宅地区":
						#region
						if (Tiseki_ < 500)
						{
							rs = "A";
						}
						else if (Tiseki_ >= 500 && Tiseki_ < 750)
						{
							rs = "B";
						}
						else if (Tiseki_ >= 750)
						{
							rs = "C";
						}
						#endregion
						break;
					case "中小工場地区":
						#region
						if (Tiseki_ < 3500)
						{
							rs = "A";
						}
						else if (Tiseki_ >= 3500 && Tiseki_ < 5000)
						{
							rs = "B";
						}
						else if (Tiseki_ >= 5000)
						{
							rs = "C";
						}
						#endregion
						break;
					case "大工場地区":
						#region
						if (Tiseki_ < 3500)
						{
							rs = "A";
						}
						else if (Tiseki_ >= 3500 && Tiseki_ < 5000)
						{
							rs = "B";
						}
						else if (Tiseki_ >= 5000 && Tiseki_ <= 9000)
						{
							// Only 大工場地区 has an upper limit. An area above 9000 matches no branch
							// and returns an empty string, which 不整形地補正率 would turn into 0.
							rs = "C";
						}
						#endregion
						break;
				}
			}
			catch { }


			return rs;
		}

		/// <summary>
		/// 不整形地補正率
		/// </summary>
		public static decimal 不整形地補正率(string Tikukubun_, string Tisekikubun_, decimal kagewariai_)
		{
			// Chooses a table by district and the A/B/C letter, then a band of 5 by kagewariai_.
			// In every table a kagewariai_ below 10 gives 0. Example: 普通住宅地区 with "B" and 42 gives
			// 0.88, while a district in the shared group with "B" and 42 gives 0.93.
			decimal rs = decimal.Zero;

			try
			{
				switch (SozokuUtility.SuperTrim(Tikukubun_))
				{
					case "ビル街地区":
					case "高度商業地区":
					case "繁華街地区":
					case "普通商業・併用住宅地区":
					case "中小工場地区":
					case "大工場地区":
						#region
						// Tisekikubun_ is compared without trimming, so only exactly "A", "B" or
						// "C" match, and anything else, including an empty string, returns 0.
						switch (Tisekikubun_)
						{
							case "A":
								#region
								if (kagewariai_ < new decimal(10))
								{
									rs = new decimal(0, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(10) && kagewariai_ < new decimal(15))
								{
									rs = new decimal(99, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(15) && kagewariai_ < new decimal(20))
								{
									rs = new decimal(98, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(20) && kagewariai_ < new decimal(25))
								{
									rs = new decimal(97, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(25) && kagewariai_ < new decimal(30))
								{
									rs = new decimal(96, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(30) && kagewariai_ < new decimal(35))
								{
									rs = new decimal(94, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(35) && kagewariai_ < new decimal(40))
								{
									rs = new decimal(92, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(40) && kagewariai_ < new decimal(45))
								{
									rs = new decimal(90, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(45) && kagewariai_ < new decimal(50))
								{
									rs = new decimal(87, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(50) && kagewariai_ < new decimal(55))
								{
									rs = new decimal(84, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(55) && kagewariai_ < new decimal(60))
								{
									rs = new decimal(80, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(60) && kagewariai_ < new decimal(65))
								{
									rs = new decimal(76, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(65))
								{
									rs = new decimal(70, 0, 0, false, 2);
								}
								#endregion
								break;
							case "B":
								#region
								if (kagewariai_ < new decimal(10))
								{
									rs = new decimal(0, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(10) && kagewariai_ < new decimal(15))
								{
									rs = new decimal(99, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(15) && kagewariai_ < new decimal(20))
								{
									rs = new decimal(99, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(20) && kagewariai_ < new decimal(25))
								{
									rs = new decimal(98, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(25) && kagewariai_ < new decimal(30))
								{
									rs = new decimal(98, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(30) && kagewariai_ < new decimal(35))
								{
									rs = new decimal(97, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(35) && kagewariai_ < new decimal(40))
								{
									rs = new decimal(95, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(40) && kagewariai_ < new decimal(45))
								{
									rs = new decimal(93, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(45) && kagewariai_ < new decimal(50))
								{
									rs = new decimal(91, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(50) && kagewariai_ < new decimal(55))
								{
									rs = new decimal(89, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(55) && kagewariai_ < new decimal(60))
								{
									rs = new decimal(87, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(60) && kagewariai_ < new decimal(65))
								{
									rs = new decimal(84, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(65))
								{
									rs = new decimal(75, 0, 0, false, 2);
								}
								#endregion
								break;
							case "C":
								#region
								if (kagewariai_ < new decimal(10))
								{
									rs = new decimal(0, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(10) && kagewariai_ < new decimal(15))
								{
									rs = new decimal(100, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(15) && kagewariai_ < new decimal(20))
								{
									rs = new decimal(99, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(20) && kagewariai_ < new decimal(25))
								{
									rs = new decimal(99, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(25) && kagewariai_ < new decimal(30))
								{
									rs = new decimal(99, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(30) && kagewariai_ < new decimal(35))
								{
									rs = new decimal(98, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(35) && kagewariai_ < new decimal(40))
								{
									rs = new decimal(98, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(40) && kagewariai_ < new decimal(45))
								{
									rs = new decimal(97, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(45) && kagewariai_ < new decimal(50))
								{
									rs = new decimal(95, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(50) && kagewariai_ < new decimal(55))
								{
									rs = new decimal(93, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(55) && kagewariai_ < new decimal(60))
								{
									rs = new decimal(90, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(60) && kagewariai_ < new decimal(65))
								{
									rs = new decimal(86, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(65))
								{
									rs = new decimal(80, 0, 0, false, 2);
								}
								#endregion
								break;
						}
						#endregion
						break;
					// 普通住宅地区 has its own set of tables; the other six districts share the tables
					// above through their fall-through labels.
					case "普通住宅地区":
						#region
						switch (Tisekikubun_)
						{
							case "A":
								#region
								if (kagewariai_ < new decimal(10))
								{
									rs = new decimal(0, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(10) && kagewariai_ < new decimal(15))
								{
									rs = new decimal(98, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(15) && kagewariai_ < new decimal(20))
								{
									rs = new decimal(96, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(20) && kagewariai_ < new decimal(25))
								{
									rs = new decimal(94, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(25) && kagewariai_ < new decimal(30))
								{
									rs = new decimal(92, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(30) && kagewariai_ < new decimal(35))
								{
									rs = new decimal(90, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(35) && kagewariai_ < new decimal(40))
								{
									rs = new decimal(88, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(40) && kagewariai_ < new decimal(45))
								{
									rs = new decimal(85, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(45) && kagewariai_ < new decimal(50))
								{
									rs = new decimal(82, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(50) && kagewariai_ < new decimal(55))
								{
									rs = new decimal(79, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(55) && kagewariai_ < new decimal(60))
								{
									rs = new decimal(75, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(60) && kagewariai_ < new decimal(65))
								{
									rs = new decimal(70, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(65))
								{
									rs = new decimal(60, 0, 0, false, 2);
								}
								#endregion
								break;
							case "B":
								#region
								if (kagewariai_ < new decimal(10))
								{
									rs = new decimal(0, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(10) && kagewariai_ < new decimal(15))
								{
									rs = new decimal(99, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(15) && kagewariai_ < new decimal(20))
								{
									rs = new decimal(98, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(20) && kagewariai_ < new decimal(25))
								{
									rs = new decimal(97, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(25) && kagewariai_ < new decimal(30))
								{
									rs = new decimal(95, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(30) && kagewariai_ < new decimal(35))
								{
									rs = new decimal(93, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(35) && kagewariai_ < new decimal(40))
								{
									rs = new decimal(91, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(40) && kagewariai_ < new decimal(45))
								{
									rs = new decimal(88, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(45) && kagewariai_ < new decimal(50))
								{
									rs = new decimal(85, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(50) && kagewariai_ < new decimal(55))
								{
									rs = new decimal(82, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(55) && kagewariai_ < new decimal(60))
								{
									rs = new decimal(78, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(60) && kagewariai_ < new decimal(65))
								{
									rs = new decimal(73, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(65))
								{
									rs = new decimal(65, 0, 0, false, 2);
								}
								#endregion
								break;
							case "C":
								#region
								if (kagewariai_ < new decimal(10))
								{
									rs = new decimal(0, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(10) && kagewariai_ < new decimal(15))
								{
									rs = new decimal(99, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(15) && kagewariai_ < new decimal(20))
								{
									rs = new decimal(99, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(20) && kagewariai_ < new decimal(25))
								{
									rs = new decimal(98, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(25) && kagewariai_ < new decimal(30))
								{
									rs = new decimal(97, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(30) && kagewariai_ < new decimal(35))
								{
									rs = new decimal(96, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(35) && kagewariai_ < new decimal(40))
								{
									rs = new decimal(94, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(40) && kagewariai_ < new decimal(45))
								{
									rs = new decimal(92, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(45) && kagewariai_ < new decimal(50))
								{
									rs = new decimal(90, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(50) && kagewariai_ < new decimal(55))
								{
									rs = new decimal(87, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(55) && kagewariai_ < new decimal(60))
								{
									rs = new decimal(83, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(60) && kagewariai_ < new decimal(65))
								{
									rs = new decimal(78, 0, 0, false, 2);
								}
								else if (kagewariai_ >= new decimal(65))
								{
									rs = new decimal(70, 0, 0, false, 2);
								}
								#endregion
								break;
						}
						#endregion
						break;
				}
			}
			catch
			{
			}

			return rs;
		}

		#endregion

		/// <summary>
		/// 企業者報酬計算
		/// </summary>
		public static decimal 企業者報酬計算要素１(decimal Rieki_)
		{
			// Returns a rate from the same profit bands as 企業者報酬計算要素２: 0.3 up to 100,000,000, then
			// 0.2 up to 300,000,000, 0.1 up to 500,000,000, and 0.05 above that. Zero or negative
			// profit gives 0. Example: 200,000,000 gives 0.2 here and 20,000,000 from 要素２.
			decimal rs = decimal.Zero;

			try
			{
				if (Rieki_ <= decimal.Zero)
				{
					rs = decimal.Zero;
				}
				else if (Rieki_ > decimal.Zero && Rieki_ <= new decimal(100000000))
				{
					rs = new decimal(3, 0, 0, false, 1);
				}
				else if (Rieki_ > new decimal(100000000) && Rieki_ <= new decimal(300000000))
				{
					rs = new decimal(2, 0, 0, false, 1);
				}
				else if (Rieki_ > new decimal(300000000) && Rieki_ <= new decimal(500000000))
				{
					rs = new decimal(1, 0, 0, false, 1);
				}
				else if (Rieki_ > new decimal(500000000))
				{
					rs = new decimal(5, 0, 0, false, 2);
				}
			}
			catch { }

			return rs;
		}

		/// <summary>
		/// 企業者報酬計算要素２
		/// </summary>
		public static decimal 企業者報酬計算要素２(decimal Rieki_)
		{
			// Each upper bound belongs to its own band, so exactly 100,000,000 gives 10,000,000
			// and 100,000,001 gives 20,000,000.
			decimal rs = decimal.Zero;

			try
			{
				if (Rieki_ <= decimal.Zero)
				{
					rs = decimal.Zero;
				}
				else if (Rieki_ > decimal.Zero && Rieki_ <= new decimal(100000000))
				{
					rs = new decimal(10000000);
				}
				else if (Rieki_ > new decimal(100000000) && Rieki_ <= new decimal(300000000))
				{
					rs = new decimal(20000000);
				}
				else if (Rieki_ > new decimal(300000000) && Rieki_ <= new decimal(500000000))
				{
					rs = new decimal(50000000);
				}
				else if (Rieki_ > new decimal(500000000))
				{
					rs = new decimal(75000000);
				}
			}
			catch { }

			return rs;
		}

		/// <summary>
		/// 株価用データすべての辞書から目的の番号が含まれるか
		/// 含まれていれば、RuijiGyosyu構造体を返す
		/// </summary>
		public static RuijiGyosyu 類似業種比準価額(int GyousyumokuNum)
		{
			// Returns the stored entry for GyousyumokuNum, or a default struct with a null name
			// and four zeros when the key is missing. If ReadRuijiFields has not run, the
			// dictionary is null, ContainsKey throws, and the catch returns the same default.
			RuijiGyosyu SaveRuijiGyotu_ = new RuijiGyosyu();

			try
			{
				if (camelDRuijiFields.ContainsKey(GyousyumokuNum))
				{
					camelDRuijiFields.TryGetValue(GyousyumokuNum, out SaveRuijiGyotu_);
				}
			}
			catch { }

			return SaveRuijiGyotu_;
		}

		#region （Ｃ７）

		/// <summary>
		/// 規模格差補正率
		/// </summary>
		public static decimal 規模格差補正率(byte Sandaitishi_, string Totitikukubun_, string Kigou_, decimal Tiseki_)
		{
			// Sandaitishi_ 0 or 1 selects a band set, and only 普通商業・併用住宅地区 and 普通住宅地区 can give a
			// nonzero result. Kigou_ "B" yields a fraction and "C" a whole number. Any other
			// Sandaitishi_, district or Kigou_ returns 0.
			decimal rs = decimal.Zero;
			try
			{
				string hantei_;
				if (Sandaitishi_ == 0)
				{
					hantei_ = SozokuUtility.SuperTrim(Totitikukubun_);

					if (hantei_ == "普通商業・併用住宅地区" || hantei_ == "普通住宅地区")
					{
						switch (Kigou_)
						{
							case "B":
								#region
								if (Tiseki_ < new decimal(500))
								{
									rs = decimal.Zero;
								}
								else if (Tiseki_ >= new decimal(500) && Tiseki_ < new decimal(1000))
								{
									rs = new decimal(95, 0, 0, false, 2);
								}
								else if (Tiseki_ >= new decimal(1000) && Tiseki_ < new decimal(3000))
								{
									rs = new decimal(9, 0, 0, false, 1);
								}
								else if (Tiseki_ >= new decimal(3000) && Tiseki_ < new decimal(5000))
								{
									rs = new decimal(85, 0, 0, false, 2);
								}
								else if (Tiseki_ >= new decimal(5000))
								{
									rs = new decimal(8, 0, 0, false, 1);
								}
								#endregion
								break;
							case "C":
								#region
								if (Tiseki_ < new decimal(500))
								{
									rs = decimal.Zero;
								}
								else if (Tiseki_ >= new decimal(500) && Tiseki_ < new decimal(1000))
								{
									// Example: Sandaitishi_ 0, 普通住宅地区 and area 800 give 0.95 for
									// "B" and 25 for "C". With Sandaitishi_ 1, both give 0,
									// because that set starts at 1000.
									rs = new decimal(25);
								}
								else if (Tiseki_ >= new decimal(1000) && Tiseki_ < new decimal(3000))
								{
									rs = new decimal(75);
								}
								else if (Tiseki_ >= new decimal(3000) && Tiseki_ < new decimal(5000))
								{
									rs = new decimal(225);
								}
								else if (Tiseki_ >= new decimal(5000))
								{
									rs = new decimal(475);
								}
								#endregion
								break;
						}
					}
				}
				else if (Sandaitishi_ == 1)
				{
					// Same district check as the branch above; only the band limits and the "C"
					// amounts differ.
					hantei_ = SozokuUtility.SuperTrim(Totitikukubun_);

					if (hantei_ == "普通商業・併用住宅地区" || hantei_ == "普通住宅地区")
					{
						switch (Kigou_)
						{
							case "B":
								#region
								if (Tiseki_ < new decimal(1000))
								{
									rs = decimal.Zero;
								}
								else if (Tiseki_ >= new decimal(1000) && Tiseki_ < new decimal(3000))
								{
									rs = new decimal(9, 0, 0, false, 1);
								}
								else if (Tiseki_ >= new decimal(3000) && Tiseki_ < new decimal(5000))
								{
									rs = new decimal(85, 0, 0, false, 2);
								}
								else if (Tiseki_ >= new decimal(5000))
								{
									rs = new decimal(8, 0, 0, false, 1);
								}
								#endregion
								break;
							case "C":
								if (Tiseki_ < new decimal(1000))
								{
									rs = decimal.Zero;
								}
								else if (Tiseki_ >= new decimal(1000) && Tiseki_ < new decimal(3000))
								{
									rs = new decimal(100);
								}
								else if (Tiseki_ >= new decimal(3000) && Tiseki_ < new decimal(5000))
								{
									rs = new decimal(250);
								}
								else if (Tiseki_ >= new decimal(5000))
								{
									rs = new decimal(500);
								}
								break;
						}
					}
				}
			}
			catch { }

			return rs;
		}

		#endregion


		/// <summary>
		/// 側方路線影響加算率
		/// </summary>
		public static decimal 側方路線影響加算率(string Tikukubun_, byte TotiKubun_)
		{
			// TotiKubun_ 0 or 1 picks one of the two rates for the district; any other value and
			// any unknown district return 0. Example: 普通商業・併用住宅地区 gives 0.08 for 0 and 0.04 for 1.
			decimal Rkasan_ = decimal.Zero;
			try
			{
				switch (SozokuUtility.SuperTrim(Tikukubun_))
				{
					case "ビル街地区":
						#region
						if (TotiKubun_ == 0)
						{
							Rkasan_ = new decimal(7, 0, 0, false, 2);
						}
						else if (TotiKubun_ == 1)
						{
							Rkasan_ = new decimal(3, 0, 0, false, 2);
						}
						#endregion
						break;
					case "高度商業地区":
					case "繁華街地区":
						#region
						if (TotiKubun_ == 0)
						{
							Rkasan_ = new decimal(10, 0, 0, false, 2);
						}
						else if (TotiKubun_ == 1)
						{
							Rkasan_ = new decimal(5, 0, 0, false, 2);
						}
						#endregion
						break;
					case "普通商業・併用住宅地区":
						#region
						if (TotiKubun_ == 0)
						{
							Rkasan_ = new decimal(8, 0, 0, false, 2);
						}
						else if (TotiKubun_ == 1)
						{
							Rkasan_ = new decimal(4, 0, 0, false, 2);
						}
						#endregion
						break;
					case "普通住宅地区":
					case "中小工場地区":
						#region
						if (TotiKubun_ == 0)
						{
							Rkasan_ = new decimal(3, 0, 0, false, 2);
						}
						else if (TotiKubun_ == 1)
						{
							Rkasan_ = new decimal(2, 0, 0, false, 2);
						}
						#endregion
						break;
					case "大工場地区":
						#region
						if (TotiKubun_ == 0)
						{
							Rkasan_ = new decimal(2, 0, 0, false, 2);
						}
						else if (TotiKubun_ == 1)
						{
							Rkasan_ = new decimal(1, 0, 0, false, 2);
						}
						#endregion
						break;
				}
			}
			catch { }

			return Rkasan_;
		}

		/// <summary>
		/// 二方路線影響加算率
		/// </summary>
		public static decimal 二方路線影響加算率(string Tikukubun_)
		{
			// One rate per district, with several districts sharing a case; unknown districts
			// return 0. Unlike most methods here, there is no try block, so anything thrown by
			// SozokuUtility.SuperTrim reaches the caller. Example: 繁華街地区 gives 0.07.
			decimal rs = decimal.Zero;

			switch (SozokuUtility.SuperTrim(Tikukubun_))
			{
				case "ビル街地区":
					rs = new decimal(3, 0, 0, false, 2);
					break;
				case "高度商業地区":
				case "繁華街地区":
					rs = new decimal(7, 0, 0, false, 2);
					break;
				case "普通商業・併用住宅地区":
					rs = new decimal(5, 0, 0, false, 2);
					break;
				case "普通住宅地区":
				case "中小工場地区":
				case "大工場地区":
					rs = new decimal(2, 0, 0, false, 2);
					break;
			}

			return rs;
		}
	}
}
