/*
 * Brings a set of DataSet tables into line with the KZYUZO1 rows and then runs the calculations
 * for form "Z01000". Calculate first deletes rows in the dependent KSA, TEA and KSB tables whose
 * keys no longer match KZYUZO1 or its KTOKUT1 rows. ChangeUser then creates or updates one set of
 * dependent rows per KZYUZO1 row. RowCalculate then fills the computed columns for each key in a
 * fixed order, because later steps read totals written by earlier ones. Throughout, an A_ column
 * equal to 3 makes the code leave its paired value column as it is.
 */
namespace Hand.Fendevio.Sozok31
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using Hand.Fendevio.Lambda;
	
	/// <summary>
	/// Implements ICalculate for one form; every table is reached through ((DB)D.T), and rows are
	/// tied together by the KZYUZO1 column C2, which appears as C2 in the dependent tables.
	/// </summary>
	public class CalculateZ01000 : Hand.Fendevio.Lambda.ICalculate
	{
		/// <summary>
		/// The identifier this calculator reports through the interface.
		/// </summary>
		public string FormName { get { return "Z01000"; } }

		/// <summary>
		/// Entry point. The order is fixed: delete stale rows, synchronize the remaining rows, then
		/// calculate each KZYUZO1 key sorted by C1.
		/// </summary>
		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			DataRow[] KZYUZO1_Row_s = null;

			try
			{
				//// ★策定表以下のKeyがOneToMany Relationになっておらず、順番も入れ替わったため、
				//// ★ユーザーの変更データが残ってしまうとエラーになってしまうため、ここで一旦、初期化する。

				// ★2013/05/27改修　変更開始
				DeleteUserMeisai(D);
				// Must run after DeleteUserMeisai. Otherwise the rows that are re-created or
				// updated here could be removed again, or stale rows could survive into the
				// calculation.
				ChangeUser(D);
				// ★2013/05/27改修　変更終了
				
				KZYUZO1_Row_s = ((DB)D.T).KZYUZO1.Select(string.Empty, "C1");

				for (int _loop = 0; _loop < KZYUZO1_Row_s.Length; _loop++)
				{
					// C2 is read through the untyped indexer and cast to int. This is the Key_
					// that RowCalculate uses for every lookup and every Select filter.
					RowCalculate(D, eventArgs_, (int)KZYUZO1_Row_s[_loop]["C2"]);
				}
			}
			catch (Exception _e)
			{
				throw _e;
			}
		}

		/// <summary>
		/// Recalculates one KZYUZO1 key in a fixed order. KSA0101 pass 1 sets C101, C111 and C109.
		/// KSA0201 adds its C101 and C304 values into the two ref totals. Pass 2 copies those
		/// totals into KSA0101 C201 and C202. TEA0651 then sets its flags. Pass 3 combines C101,
		/// C111, C201, C109 and C202 into C301 and C302. Reordering these calls would make a step
		/// read values that have not been computed yet. Nothing happens when IsKZYUZO1Row finds no
		/// row for the key.
		/// </summary>
		public void RowCalculate(DataManager D, EventArgs eventArgs_, System.Int32 Key_)
		{
			DB.KZYUZO1Row _KZYUZO1Row = null;
			// Both totals start at 0 and are passed by value to pass 1, which ignores them. Only
			// RowCalculate_KSA0201 changes them, through ref, before pass 2 reads them.
			decimal C101SUM_ = 0;
			decimal C304SUM_ = 0;

			try
			{
				_KZYUZO1Row = CalculateCommon.IsKZYUZO1Row(D, Key_);

				if (_KZYUZO1Row != null)
				{
					C101SUM_ = 0;
					C304SUM_ = 0;

					// ★ユーザーによる変更処理
					ChangeUser_KSA1(D, _KZYUZO1Row);
					// The ChangeUser_* calls run again here for this key, so the row about to be
					// calculated carries the current KZYUZO1 and KTOKUT1 values even when
					// RowCalculate is called on its own.
					ChangeUser_KSA2(D, _KZYUZO1Row);
					if (_KZYUZO1Row.C31 == "修正")
					{
						ChangeUser_KSA3(D, _KZYUZO1Row);
					}
					ChangeUser_TEA6(D, _KZYUZO1Row);
					// KSB0101 rows are created only when C31 is not "修正". ChangeUser does not call
					// this step, so only RowCalculate reaches it.
					if (_KZYUZO1Row.C31 != "修正")
					{
						ChangeUser_KSB1(D, _KZYUZO1Row);
					}

					// KSA0111
					RowCalculate_KSA0111(D, Key_);
					// KSA0101 1回目
					RowCalculate_KSA0101(D, _KZYUZO1Row.C91, _KZYUZO1Row.C31, C101SUM_, C304SUM_, Key_, 1);
					// KSA0201
					RowCalculate_KSA0201(D, _KZYUZO1Row.C91, Key_, ref C101SUM_, ref C304SUM_);
					// KSA0101 2回目
					RowCalculate_KSA0101(D, _KZYUZO1Row.C91, _KZYUZO1Row.C31, C101SUM_, C304SUM_, Key_, 2);
					// TEA0651
					RowCalculate_TEA0651(D, Key_, _KZYUZO1Row);
					// KSA0101 3回目
					RowCalculate_KSA0101(D, _KZYUZO1Row.C91, _KZYUZO1Row.C31, C101SUM_, C304SUM_, Key_, 3);
				}
			}
			catch (Exception _e)
			{
				throw _e;
			}
		}

		// ★ユーザーによる変更処理
		private void ChangeUser(DataManager D)
		{
			try
			{
				// The same per-row synchronization as in RowCalculate, run over every KZYUZO1 row
				// sorted by C1, but without ChangeUser_KSB1.
				foreach (DB.KZYUZO1Row _KZYUZO1Row in ((DB)D.T).KZYUZO1.Select(string.Empty, "C1"))
				{
					ChangeUser_KSA1(D, _KZYUZO1Row);
					ChangeUser_KSA2(D, _KZYUZO1Row);
					if (_KZYUZO1Row.C31 == "修正")
					{
						ChangeUser_KSA3(D, _KZYUZO1Row);
					}
					ChangeUser_TEA6(D, _KZYUZO1Row);
				}
			}
			catch (Exception _e)
			{
				throw _e;
			}
		}

		/// <param name="_KZYUZO1Row">被相続人Row</param>
		private void ChangeUser_KSA1(DataManager D, DB.KZYUZO1Row _KZYUZO1Row)
		{
			// Makes sure this key has one KSA0101 row with two KSA0102 and two KSA0103 detail
			// rows, and one KSA0111 row, then copies header columns from KZYUZO1 into them.
			object _temp = null;
			DB.KSA0101Row _KSA0101Row = null;
			DB.KSA0102Row _KSA0102Row = null;
			DB.KSA0103Row _KSA0103Row = null;
			DB.KSA0111Row _KSA0111Row = null;

			try
			{
				_KSA0101Row = CalculateCommon.IsKSA0101Row(D, _KZYUZO1Row.C2);
				_KSA0111Row = CalculateCommon.IsKSA0111Row(D, _KZYUZO1Row.C2);

				if (_KSA0101Row == null)
				{
					// A new row's VIEWIDX is one more than the table's current maximum. Compute
					// returns DBNull when the table has no rows, so the first row gets 1. If the
					// maximum is 4, the new row gets 5.
					_KSA0101Row = ((DB)D.T).KSA0101.NewKSA0101Row();
					_temp = ((DB)D.T).KSA0101.Compute("MAX(VIEWIDX)", null);
					_KSA0101Row.VIEWIDX = _temp is System.DBNull ? 1 : ((int)_temp) + 1;
					_KSA0101Row.C2 = _KZYUZO1Row.C2;
					((DB)D.T).KSA0101.AddKSA0101Row(_KSA0101Row);

					// ★2013/04/15改修　行追加開始
					// ★取得財産（２面）No２　：明細
					for (int _index = 0; _index < 2; _index++)
					{
						_KSA0102Row = ((DB)D.T).KSA0102.NewKSA0102Row();
						_temp = ((DB)D.T).KSA0102.Compute("MAX(VIEWIDX)", null);
						_KSA0102Row.VIEWIDX = _temp is System.DBNull ? 1 : ((int)_temp) + 1;
						_KSA0102Row.C2 = _KZYUZO1Row.C2;
						_KSA0102Row.C5 = _index + 1;			// ★廃止だが、念のため　2013/04/15
						((DB)D.T).KSA0102.AddKSA0102Row(_KSA0102Row);
					}

					// ★取得財産（２面）No３　：明細
					for (int _index = 0; _index < 2; _index++)
					{
						_KSA0103Row = ((DB)D.T).KSA0103.NewKSA0103Row();
						_temp = ((DB)D.T).KSA0103.Compute("MAX(VIEWIDX)", null);
						_KSA0103Row.VIEWIDX = _temp is System.DBNull ? 1 : ((int)_temp) + 1;
						_KSA0103Row.C2 = _KZYUZO1Row.C2;
						_KSA0103Row.C5 = _index + 1;		// ★廃止だが、念のため　2013/04/15
						((DB)D.T).KSA0103.AddKSA0103Row(_KSA0103Row);
					}

// ★; 2013/04/15改修　行追加終了
				}

				// These header columns are copied on every run, whether the row is new or
				// existing, so edits made in KZYUZO1 always reach KSA0101.
				_KSA0101Row.C1 = _KZYUZO1Row.C1;
				_KSA0101Row.C10 = _KZYUZO1Row.C10;
				_KSA0101Row.C11 = _KZYUZO1Row.C11;
				_KSA0101Row.C12 = _KZYUZO1Row.C12;
				_KSA0101Row.C13 = _KZYUZO1Row.C13;
				_KSA0101Row.C14 = _KZYUZO1Row.C14;
				_KSA0101Row.C15 = _KZYUZO1Row.C15;
				_KSA0101Row.C16 = _KZYUZO1Row.C16;
				_KSA0101Row.C17 = _KZYUZO1Row.C17;
				_KSA0101Row.C18 = _KZYUZO1Row.C18;
				_KSA0101Row.C19 = _KZYUZO1Row.C19;
				_KSA0101Row.C20 = _KZYUZO1Row.C20;
				_KSA0101Row.C21 = _KZYUZO1Row.C21;
				_KSA0101Row.C22 = _KZYUZO1Row.C22;
				_KSA0101Row.C23 = _KZYUZO1Row.C23;
				_KSA0101Row.C24 = _KZYUZO1Row.C24;
				_KSA0101Row.C25 = _KZYUZO1Row.C25;
				_KSA0101Row.C26 = _KZYUZO1Row.C26;
				_KSA0101Row.C27 = _KZYUZO1Row.C27;
				_KSA0101Row.C28 = _KZYUZO1Row.C28;
				_KSA0101Row.C29 = _KZYUZO1Row.C29;
				_KSA0101Row.C30 = _KZYUZO1Row.C30;
				_KSA0101Row.C31 = _KZYUZO1Row.C31;

				// Counts the detail rows that already exist for this key and adds only enough to
				// reach two, numbering C5 from the current count. With one existing row, one row
				// is added with C5 = 2. With two or more, none are added.
				_temp = ((DB)D.T).KSA0102.Compute("COUNT(VIEWIDX)", "C2=" + _KZYUZO1Row.C2.ToString());
				// ★取得財産（２面）No２　：明細
				for (int _index = _temp is System.DBNull ? 0 : (int)_temp; _index < 2; _index++)
				{
					_KSA0102Row = ((DB)D.T).KSA0102.NewKSA0102Row();
					_temp = ((DB)D.T).KSA0102.Compute("MAX(VIEWIDX)", null);
					_KSA0102Row.VIEWIDX = _temp is System.DBNull ? 1 : ((int)_temp) + 1;
					_KSA0102Row.C2 = _KZYUZO1Row.C2;
					_KSA0102Row.C5 = _index + 1;			// ★廃止だが、念のため　2013/04/15
					((DB)D.T).KSA0102.AddKSA0102Row(_KSA0102Row);
				}

				_temp = ((DB)D.T).KSA0103.Compute("COUNT(VIEWIDX)", "C2=" + _KZYUZO1Row.C2.ToString());
				// ★取得財産（２面）No３　：明細
				for (int _index = _temp is System.DBNull ? 0 : (int)_temp; _index < 2; _index++)
				{
					_KSA0103Row = ((DB)D.T).KSA0103.NewKSA0103Row();
					_temp = ((DB)D.T).KSA0103.Compute("MAX(VIEWIDX)", null);
					_KSA0103Row.VIEWIDX = _temp is System.DBNull ? 1 : ((int)_temp) + 1;
					_KSA0103Row.C2 = _KZYUZO1Row.C2;
					_KSA0103Row.C5 = _index + 1;		// ★廃止だが、念のため　2013/04/15
					((DB)D.T).KSA0103.AddKSA0103Row(_KSA0103Row);
				}

				// KSA0111 is created only when it is missing and receives just C1, C17 and C31
				// from KZYUZO1.
				if (_KSA0111Row == null)
				{
					_KSA0111Row = ((DB)D.T).KSA0111.NewKSA0111Row();
					_temp = ((DB)D.T).KSA0111.Compute("MAX(VIEWIDX)", null);
					_KSA0111Row.VIEWIDX = _temp is System.DBNull ? 1 : ((int)_temp) + 1;
					_KSA0111Row.C2 = _KZYUZO1Row.C2;
					((DB)D.T).KSA0111.AddKSA0111Row(_KSA0111Row);
				}
				_KSA0111Row.C1 = _KZYUZO1Row.C1;
				_KSA0111Row.C17 = _KZYUZO1Row.C17;
				_KSA0111Row.C31 = _KZYUZO1Row.C31;
			}
			catch (Exception _e)
			{
				throw _e;
			}
		}

		/// <param name="_KZYUZO1Row">被相続人Row</param>
		private void ChangeUser_KSA2(DataManager D, DB.KZYUZO1Row _KZYUZO1Row)
		{
			// Builds one KSA0201 row, with three KSA0202 detail rows, for each KTOKUT1 row whose
			// C3 matches this key and whose C11 is not empty, sorted by C4. It then copies the
			// person and header columns into that row.
			object _temp = null;
			DataRow[] _KTOKUT1Row_s = null;
			DB.KTOKUT1Row _KTOKUT1Row = null;
			DB.KSA0201Row _KSA0201Row = null;
			DB.KSA0202Row _KSA0202Row = null;

			try
			{
				// ★該当の申告書ID（C3が被相続人,未記入項目取り除く）の特定人（KTOKUT1）データ取得
				_KTOKUT1Row_s = ((DB)D.T).KTOKUT1.Select("C3=" + _KZYUZO1Row.C2.ToString() + " AND C11<>''", "C4");

				foreach (DataRow _DataRow in _KTOKUT1Row_s)
				{
					_KTOKUT1Row = (DB.KTOKUT1Row)_DataRow;

					// ★取得財産（２面）No１　：基本
					_KSA0201Row = CalculateCommon.IsKSA0201Row(D, _KTOKUT1Row.C3, _KTOKUT1Row.C2);

					if (_KSA0201Row == null)
					{
						_KSA0201Row = ((DB)D.T).KSA0201.NewKSA0201Row();
						_temp = ((DB)D.T).KSA0201.Compute("MAX(VIEWIDX)", null);
						_KSA0201Row.VIEWIDX = _temp is System.DBNull ? 1 : ((int)_temp) + 1;
						_KSA0201Row.C2 = _KZYUZO1Row.C2;
						((DB)D.T).KSA0201.AddKSA0201Row(_KSA0201Row);

						// ★2013/04/15改修　行追加開始
						// ★取得財産（２面）No２　：明細
						for (int _index = 0; _index < 3; _index++)
						{
							_KSA0202Row = ((DB)D.T).KSA0202.NewKSA0202Row();
							_temp = ((DB)D.T).KSA0202.Compute("MAX(VIEWIDX)", null);
							_KSA0202Row.VIEWIDX = _temp is System.DBNull ? 1 : ((int)_temp) + 1;
							_KSA0202Row.C2 = _KZYUZO1Row.C2;
							_KSA0202Row.C3 = _KTOKUT1Row.C2;
							_KSA0202Row.C5 = _index + 1;			// ★廃止だが、念のため　2013/04/15
							((DB)D.T).KSA0202.AddKSA0202Row(_KSA0202Row);
						}
						// ★2013/04/15改修　行追加終了

					}

					_KSA0201Row.C1 = _KZYUZO1Row.C1;
					_KSA0201Row.C3 = _KTOKUT1Row.C2;
					_KSA0201Row.C4 = _KTOKUT1Row.C4;
					_KSA0201Row.C6 = _KZYUZO1Row.C10;
					_KSA0201Row.C7 = _KZYUZO1Row.C17;
					_KSA0201Row.C8 = _KZYUZO1Row.C31;
					_KSA0201Row.C10 = _KTOKUT1Row.C10;
					_KSA0201Row.C11 = _KTOKUT1Row.C11;

					// When KSA0201.C31 is 1, C12 to C14 and C20 are cleared. C15 to C18 are copied
					// from KTOKUT1 only when KZYUZO1.C91 is not 0; otherwise they are cleared or
					// zeroed. Any other C31 value copies all of them from KTOKUT1.
					if (_KSA0201Row.C31 == 1)
					{
						_KSA0201Row.C20 = string.Empty;
						_KSA0201Row.C12 = string.Empty;
						_KSA0201Row.C13 = string.Empty;
						_KSA0201Row.C14 = string.Empty;
						if (_KZYUZO1Row.C91 == 0)
						{
							_KSA0201Row.C15 = string.Empty;
							_KSA0201Row.C16 = 0;
							_KSA0201Row.C17 = 0;
							_KSA0201Row.C18 = 0;
						}
						else
						{
							_KSA0201Row.C15 = _KTOKUT1Row.C15;
							_KSA0201Row.C16 = _KTOKUT1Row.C16;
							_KSA0201Row.C17 = _KTOKUT1Row.C17;
							_KSA0201Row.C18 = _KTOKUT1Row.C18;
						}
					}
					else
					{
						_KSA0201Row.C20 = _KTOKUT1Row.C20;
						_KSA0201Row.C12 = _KTOKUT1Row.C12;
						_KSA0201Row.C13 = _KTOKUT1Row.C13;
						_KSA0201Row.C14 = _KTOKUT1Row.C14;
						_KSA0201Row.C15 = _KTOKUT1Row.C15;
						_KSA0201Row.C16 = _KTOKUT1Row.C16;
						_KSA0201Row.C17 = _KTOKUT1Row.C17;
						_KSA0201Row.C18 = _KTOKUT1Row.C18;
					}

					// ★2013/04/15改修　行追加開始
					_temp = ((DB)D.T).KSA0202.Compute("COUNT(VIEWIDX)", "C2=" + _KZYUZO1Row.C2.ToString() + " AND C3=" + _KTOKUT1Row.C2.ToString());
					// ★取得財産（２面）No２　：明細
					// ★ユーザが一度編集した場合は、Insertしない
					for (int _index = _temp is System.DBNull ? 0 : (int)_temp; _index < 3; _index++)
					{
						_KSA0202Row = ((DB)D.T).KSA0202.NewKSA0202Row();
						_temp = ((DB)D.T).KSA0202.Compute("MAX(VIEWIDX)", null);
						_KSA0202Row.VIEWIDX = _temp is System.DBNull ? 1 : ((int)_temp) + 1;
						_KSA0202Row.C2 = _KZYUZO1Row.C2;
						_KSA0202Row.C3 = _KTOKUT1Row.C2;
						_KSA0202Row.C5 = _index + 1;			// ★廃止だが、念のため　2013/04/15
						((DB)D.T).KSA0202.AddKSA0202Row(_KSA0202Row);
					}
					// ★2013/04/15改修　行追加終了
				}
			}
			catch (Exception _e)
			{
				throw _e;
			}
		}

		/// <param name="_KZYUZO1Row">被相続人Row</param>
		private void ChangeUser_KSA3(DataManager D, DB.KZYUZO1Row _KZYUZO1Row)
		{
			// Runs only when KZYUZO1.C31 is "修正". Ensures this key has one KSA0301 row, copies C1
			// and C17 into it, then makes one KSA0302 row per qualifying KTOKUT1 row. The KTOKUT1
			// filter matches ChangeUser_KSA2, apart from a trailing space in the expression.
			object _temp = null;
			DataRow[] _KTOKUT1Row_s = null;
			DB.KTOKUT1Row _KTOKUT1Row = null;
			DB.KSA0301Row _KSA0301Row = null;
			DB.KSA0302Row _KSA0302Row = null;

			try
			{
				_KSA0301Row = CalculateCommon.IsKSA0301Row(D, _KZYUZO1Row.C2);

				if (_KSA0301Row == null)
				{
					_KSA0301Row = ((DB)D.T).KSA0301.NewKSA0301Row();
					_temp = ((DB)D.T).KSA0301.Compute("MAX(VIEWIDX)", null);
					_KSA0301Row.VIEWIDX = _temp is System.DBNull ? 1 : ((int)_temp) + 1;
					_KSA0301Row.C2 = _KZYUZO1Row.C2;
					((DB)D.T).KSA0301.AddKSA0301Row(_KSA0301Row);
				}

				_KSA0301Row.C1 = _KZYUZO1Row.C1;
				_KSA0301Row.C17 = _KZYUZO1Row.C17;

				// ★該当の申告書ID（C3が被相続人,未記入項目取り除く,父母区分ソート）の特定人（KTOKUT1）データ取得
				_KTOKUT1Row_s = ((DB)D.T).KTOKUT1.Select("C3=" + _KZYUZO1Row.C2.ToString() + " AND C11<>'' ", "C4");

				foreach (DataRow _DataRow in _KTOKUT1Row_s)
				{
					_KTOKUT1Row = (DB.KTOKUT1Row)_DataRow;

					// ★取得財産（２面）No３　：基本
					_KSA0302Row = CalculateCommon.IsKSA0302Row(D, _KZYUZO1Row.C2, _KTOKUT1Row.C2);

					if (_KSA0302Row == null)
					{
						_KSA0302Row = ((DB)D.T).KSA0302.NewKSA0302Row();
						_temp = ((DB)D.T).KSA0302.Compute("MAX(VIEWIDX)", null);
						_KSA0302Row.VIEWIDX = _temp is System.DBNull ? 1 : ((int)_temp) + 1;
						_KSA0302Row.C2 = _KZYUZO1Row.C2;
						_KSA0302Row.C3 = _KTOKUT1Row.C2;
						((DB)D.T).KSA0302.AddKSA0302Row(_KSA0302Row);
					}

					_KSA0302Row.C4 = _KTOKUT1Row.C4;
					_KSA0302Row.C11 = _KTOKUT1Row.C11;
				}
			}
			catch (Exception _e)
			{
				throw _e;
			}
		}

		/// <param name="_KZYUZO1Row">被相続人Row</param>
		private void ChangeUser_TEA6(DataManager D, DB.KZYUZO1Row _KZYUZO1Row)
		{
			// Ensures this key has one TEA0651 row and copies nine KZYUZO1 columns into it.
			// RowCalculate_TEA0651 then reads that row's C2 as its key.
			object _temp = null;
			DB.TEA0651Row _TEA0651Row = null;

			try
			{
				_TEA0651Row = CalculateCommon.IsTEA0651Row(D, _KZYUZO1Row.C2);

				if (_TEA0651Row == null)
				{
					_TEA0651Row = ((DB)D.T).TEA0651.NewTEA0651Row();
					_temp = ((DB)D.T).TEA0651.Compute("MAX(VIEWIDX)", null);
					_TEA0651Row.VIEWIDX = _temp is System.DBNull ? 1 : ((int)_temp) + 1;
					_TEA0651Row.C2 = _KZYUZO1Row.C2;
					((DB)D.T).TEA0651.AddTEA0651Row(_TEA0651Row);
				}

				_TEA0651Row.C1 = _KZYUZO1Row.C1;
				_TEA0651Row.C10 = _KZYUZO1Row.C10;
				_TEA0651Row.C11 = _KZYUZO1Row.C11;
				_TEA0651Row.C17 = _KZYUZO1Row.C17;
				_TEA0651Row.C22 = _KZYUZO1Row.C22;
				_TEA0651Row.C23 = _KZYUZO1Row.C23;
				_TEA0651Row.C24 = _KZYUZO1Row.C24;
				_TEA0651Row.C25 = _KZYUZO1Row.C25;
				_TEA0651Row.C90 = _KZYUZO1Row.C90;
			}
			catch (Exception _e)
			{
				throw _e;
			}
		}

		// 2013/08/19障害対応　追加開始
		/// <param name="_KZYUZO1Row">被相続人Row</param>
		private void ChangeUser_KSB1(DataManager D, DB.KZYUZO1Row _KZYUZO1Row)
		{
			// Creates a KSB0101 row, keyed by C3 and C2 in the same way as KSA0201, for each
			// KTOKUT1 row of this key whose C19 is '作成する', then copies C1 and C4. The empty catch
			// drops any exception, so a failure ends the loop without stopping the calculation.
			object _temp = null;
			DB.KTOKUT1Row _KTOKUT1Row = null;
			DB.KSB0101Row _KSB0101Row = null;

			try
			{
				foreach (DataRow _DataRow in ((DB)D.T).KTOKUT1.Select("C3=" + _KZYUZO1Row.C2.ToString() + " AND C19='作成する'", "C4"))
				{
					_KTOKUT1Row = (DB.KTOKUT1Row)_DataRow;

					_KSB0101Row = CalculateCommon.IsKSB0101Row(D, _KTOKUT1Row.C3, _KTOKUT1Row.C2);
					if( _KSB0101Row == null )
					{
						_KSB0101Row = ((DB)D.T).KSB0101.NewKSB0101Row();
						_temp = ((DB)D.T).KSB0101.Compute("MAX(VIEWIDX)", null);
						_KSB0101Row.VIEWIDX = _temp is System.DBNull ? 1 : ((int)_temp) + 1;
						_KSB0101Row.C2 = _KTOKUT1Row.C3;
						_KSB0101Row.C3 = _KTOKUT1Row.C2;
						((DB)D.T).KSB0101.AddKSB0101Row(_KSB0101Row);
					}
						
					_KSB0101Row.C1 = _KTOKUT1Row.C1;
					_KSB0101Row.C4 = _KTOKUT1Row.C4;
				}
			}
			catch { }
		}
		// 2013/08/19障害対応　追加終了
		
		/// <summary>
		/// 被相続人一頁〜相続税の申告書（別紙１～４兼第11・第11の２表）まで
		/// それぞれの表の行単位で削除する処理
		/// </summary>
		/// <param name="D"></param>
		private void DeleteUserMeisai(DataManager D)
		{
			// 策定表の各行への固有な条件(個人などの特性がない検索条件
			string _tmpKakiteikey1 = string.Empty;
			// 策定表の各行の個人の特性ある検索条件
			string _tmpKakiteikey_KZYUZO1 = string.Empty;

			// Builds two filters. The first is a chain of "C2<>key" terms covering every KZYUZO1
			// key; with keys 5 and 7 it reads "C2<>5 AND C2<>7". The second, built per key, is
			// "C2=key AND (C3<>p1 AND C3<>p2 ...)", where p1, p2 and so on are the C2 values of
			// that key's KTOKUT1 rows with a non-empty C11. Each table name in the matching array
			// is passed to CalculateDefault.DeleteInitDBRows together with its filter.
			DataRow[] _KZYUZO1_Row_s = null;
			DataRow[] _KTOKUT1_Row_s = null;

			// 策定表の各行への固有な条件(個人などの特性がない検索条件
			string[] _KakiteiTable1_Array = new string[] { 
						"KSA0101", "KSA0102", "KSA0103", "KSA0111", "KSA0301", "TEA0651" };
			// 相続時精算課税選択届出書への条件式
			string[] _KakiteiTable2_Array = new string[] { 
						"KSA0201", "KSA0202", "KSA0302", "KSB0101"};

			try
			{
				_KZYUZO1_Row_s = ((DB)D.T).KZYUZO1.Select(string.Empty, "C1");

				for (int bi = 0; bi < _KZYUZO1_Row_s.Length; bi++)
				{
					// The per-person filter starts over for each KZYUZO1 row. The key filter keeps
					// growing across all rows and is used only after the loop.
					_tmpKakiteikey_KZYUZO1 = string.Empty;
					_tmpKakiteikey1 += _tmpKakiteikey1 == string.Empty ?
								"C2<>" + _KZYUZO1_Row_s[bi]["C2"].ToString() :
								" AND C2<>" + _KZYUZO1_Row_s[bi]["C2"].ToString();

					// Uses the same C3 and C11<>'' condition as ChangeUser_KSA2. That way the
					// people left out of the filter are exactly the ones ChangeUser_KSA2 keeps
					// rows for.
					_KTOKUT1_Row_s = ((DB)D.T).KTOKUT1.Select("C3=" + _KZYUZO1_Row_s[bi]["C2"].ToString() + " AND C11<>''", "C1");

					for (int bj = 0; bj < _KTOKUT1_Row_s.Length; bj++)
					{
						_tmpKakiteikey_KZYUZO1 += _tmpKakiteikey_KZYUZO1 == string.Empty ?
									"C3<>" + _KTOKUT1_Row_s[bj]["C2"].ToString() :
									" AND C3<>" + _KTOKUT1_Row_s[bj]["C2"].ToString();
					}

					// 相続時精算課税選択届出書への条件式
					foreach (string tmpTable in _KakiteiTable2_Array)
					{
						// When a key has no qualifying KTOKUT1 rows, the filter is just "C2=key"
						// and the bracketed part is left out.
						CalculateDefault.DeleteInitDBRows(D, tmpTable,
							"C2=" + _KZYUZO1_Row_s[bi]["C2"].ToString() +
							(_tmpKakiteikey_KZYUZO1 != string.Empty ? " AND (" + _tmpKakiteikey_KZYUZO1 + ")" : string.Empty));
					}
				}

				// 策定表の各行への固有な条件(個人などの特性がない検索条件
				foreach (string tmpTable in _KakiteiTable1_Array)
				{
					CalculateDefault.DeleteInitDBRows(D, tmpTable, _tmpKakiteikey1);
				}
			}
			catch (Exception _e)
			{
				throw _e;
			}
		}

		/// <summary>
		/// Fills derived columns in every KSA0111 row for the key. C190, C290, C490, C501 and C502
		/// are each computed only when their A_ flag is not 3. C311 is always C302 minus C303.
		/// </summary>
		private void RowCalculate_KSA0111(DataManager D, System.Int32 C2_)
		{
			try
			{
				foreach (DB.KSA0111Row _KSA0111Row in ((DB)D.T).KSA0111.Select("C2=" + C2_.ToString(), "C1"))
				{
					// "5 上記以外" sets A_C105 to 2 and leaves C105 as it is. Any other C110 sets
					// A_C105 to 1 and clears C105. The same rule runs for C210 and C205.
					if (_KSA0111Row.C110 == "5 上記以外")
					{
						_KSA0111Row.A_C105 = 2;
					}
					else
					{
						_KSA0111Row.A_C105 = 1;
						_KSA0111Row.C105 = string.Empty;
					}

					if (_KSA0111Row.A_C190 != 3)
					{
						_KSA0111Row.C190 = _KSA0111Row.C127 + _KSA0111Row.C137;
					}

					if (_KSA0111Row.C210 == "5 上記以外")
					{
						_KSA0111Row.A_C205 = 2;
					}
					else
					{
						_KSA0111Row.A_C205 = 1;
						_KSA0111Row.C205 = string.Empty;
					}
					if (_KSA0111Row.A_C290 != 3)
					{
						_KSA0111Row.C290 = _KSA0111Row.C227 + _KSA0111Row.C237;
					}

					_KSA0111Row.C311 = _KSA0111Row.C302 - _KSA0111Row.C303;

					if (_KSA0111Row.A_C490 != 3)
					{
						_KSA0111Row.C490 = _KSA0111Row.C401 + _KSA0111Row.C402;
					}

					// C501 and C502 read C190 and C290, so they must stay after the lines that may
					// recompute those two.
					if (_KSA0111Row.A_C501 != 3)
					{
						_KSA0111Row.C501 = _KSA0111Row.C190 - _KSA0111Row.C401;
					}

					if (_KSA0111Row.A_C502 != 3)
					{
						_KSA0111Row.C502 = _KSA0111Row.C290 - _KSA0111Row.C402;
					}
				}
			}
			catch (Exception _e)
			{
				throw _e;
			}
		}

		/// <summary>
		/// One method handles the three KSA0101 passes, selected by Pattern_. Pass 1 totals the
		/// detail rows and computes the tax columns. Pass 2 stores the KSA0201 totals. Pass 3
		/// combines everything into the summary and the "修正" differences. Any other Pattern_ value
		/// does nothing.
		/// </summary>
		private void RowCalculate_KSA0101(DataManager D, byte C91_, string C31_, decimal C101SUM_, decimal C304SUM_, System.Int32 C2_, Int32 Pattern_)
		{
			DataRow[] _DataRow_s = null;
			DB.KSA0102Row _KSA0102Row = null;
			DB.KSA0103Row _KSA0103Row = null;
			DB.KSA0301Row _KSA0301Row = null;
			decimal _C128_sum = 0;
			decimal _C104_sum = 0;

			try
			{
				foreach (DB.KSA0101Row _KSA0101Row in ((DB)D.T).KSA0101.Select("C2=" + C2_.ToString(), "C1"))
				{
					switch (Pattern_)
					{
						case 1:

							// ★取得財産（２面）No２　：明細
							foreach (DataRow _KSA0102Row_Row in ((DB)D.T).KSA0102.Select("C2=" + _KSA0101Row.C2.ToString(), "C5"))
							{
								_KSA0102Row = (DB.KSA0102Row)_KSA0102Row_Row;

								// Same A_C105 and C105 rule as KSA0111, here driven by C129.
								// KSA0103 also accepts "8 上記以外".
								if (_KSA0102Row.C129 == "5 上記以外")
								{
									_KSA0102Row.A_C105 = 2;
								}
								else
								{
									_KSA0102Row.A_C105 = 1;
									_KSA0102Row.C105 = string.Empty;
								}

								// When C91 is 1, A_C500, A_C501 and A_C130 are set to 2. Otherwise
								// they are set to 1, 1 and 5, and C500 and C130 are zeroed.
								if (C91_ == 1)
								{
									_KSA0102Row.A_C500 = 2;
									_KSA0102Row.A_C501 = 2;
									_KSA0102Row.A_C130 = 2;
								}
								else
								{
									_KSA0102Row.A_C500 = 1;
									_KSA0102Row.C500 = 0;
									_KSA0102Row.A_C501 = 1;
									_KSA0102Row.A_C130 = 5;
									_KSA0102Row.C130 = 0;
								}

								if (_KSA0102Row.A_C128 != 3)
								{
									// C128 is C122 times the numeric C123 when that product is
									// nonzero; otherwise it is C119 times C121, both converted
									// from strings, rounded down to 0 places. With C122 = 1000 and
									// C123 = "0", the product is 0, so the C119 × C121 branch is
									// used.
									if (_KSA0102Row.C122 * SozokuUtility.StringToDecimal(_KSA0102Row.C123) != 0)
									{
										_KSA0102Row.C128 = Utility.RoundDown(_KSA0102Row.C122 * SozokuUtility.StringToDecimal(_KSA0102Row.C123), 0);
									}
									else
									{
										_KSA0102Row.C128 = Utility.RoundDown(SozokuUtility.StringToDecimal(_KSA0102Row.C119) * SozokuUtility.StringToDecimal(_KSA0102Row.C121), 0);
									}
								}

								// The total includes rows whose A_C128 is 3, using the stored C128
								// as it stands.
								_C128_sum += _KSA0102Row.C128;
							}

							// ★取得財産（２面）No３　：明細
							foreach (DataRow _KSA0103Row_Row in ((DB)D.T).KSA0103.Select("C2=" + _KSA0101Row.C2.ToString(), "C5"))
							{
								_KSA0103Row = (DB.KSA0103Row)_KSA0103Row_Row;

								if (_KSA0103Row.C129 == "5 上記以外" || _KSA0103Row.C129 == "8 上記以外")
								{
									_KSA0103Row.A_C105 = 2;
								}
								else
								{
									_KSA0103Row.A_C105 = 1;
									_KSA0103Row.C105 = string.Empty;
								}

								if (C91_ == 1)
								{
									_KSA0103Row.A_C500 = 2;
									_KSA0103Row.A_C501 = 2;
									_KSA0103Row.A_C130 = 2;
								}
								else
								{
									_KSA0103Row.A_C500 = 1;
									_KSA0103Row.C500 = 0;
									_KSA0103Row.A_C501 = 1;
									_KSA0103Row.A_C130 = 5;
									_KSA0103Row.C130 = 0;
								}

								if (_KSA0103Row.A_C128 != 3)
								{
									if (_KSA0103Row.C122 * SozokuUtility.StringToDecimal(_KSA0103Row.C123) != 0)
									{
										_KSA0103Row.C128 = Utility.RoundDown(_KSA0103Row.C122 * SozokuUtility.StringToDecimal(_KSA0103Row.C123), 0);
									}
									else
									{
										_KSA0103Row.C128 = Utility.RoundDown(SozokuUtility.StringToDecimal(_KSA0103Row.C119) * SozokuUtility.StringToDecimal(_KSA0103Row.C121), 0);
									}
								}

								_C104_sum += _KSA0103Row.C128;
							}

							if (_KSA0101Row.A_C101 != 3)
							{
								_KSA0101Row.C101 = _C128_sum;
							}

							if (_KSA0101Row.A_C111 != 3)
							{
								_KSA0101Row.C111 = _C104_sum;
							}

							// C104 takes C103 but is capped at 20,000,000.
							_KSA0101Row.C104 = _KSA0101Row.C103 < 20000000 ? _KSA0101Row.C103 : 20000000;

							// Example: C101 = 3,000,000, C111 = 25,000,000 and C103 = 30,000,000
							// give C104 = 20,000,000, so C112 = 3,000,000 + 5,000,000 = 8,000,000.
							// C106 is then RoundDown(8,000,000 − 1,100,000, 3), which starts from
							// 6,900,000.
							_KSA0101Row.C112 = _KSA0101Row.C101 + Utility.NegativeToZero(_KSA0101Row.C111 - _KSA0101Row.C104);
							_KSA0101Row.C105 = 1100000;
							_KSA0101Row.C106 = Utility.RoundDown(Utility.NegativeToZero(_KSA0101Row.C112 - _KSA0101Row.C105), 3);
							// C151 and C153 come from two different SozokuUtility tables applied
							// to the same C106. Each applies only when its part (C101, or C111
							// above C104) is positive.
							_KSA0101Row.C151 = _KSA0101Row.C101 > 0 ? SozokuUtility.税額表D(_KSA0101Row.C106) : 0;
							if (_KSA0101Row.C101 > 0 && _KSA0101Row.C111 - _KSA0101Row.C104 > 0)
							{
								// When both parts are present, each table's tax is scaled by that
								// part's share of C112. In the example above, C152 =
								// RoundDown(C151 × 3,000,000 / 8,000,000, 0). The C112 == 0 check
								// guards the division.
								_KSA0101Row.C152 = _KSA0101Row.C112 == 0 ? 0 : Utility.RoundDown(_KSA0101Row.C151 * _KSA0101Row.C101 / _KSA0101Row.C112, 0);
							}
							else
							{
								_KSA0101Row.C152 = _KSA0101Row.C151;
							}
							_KSA0101Row.C153 = _KSA0101Row.C111 - _KSA0101Row.C104 > 0 ? SozokuUtility.税額表B(_KSA0101Row.C106) : 0;
							if (_KSA0101Row.C101 > 0 && _KSA0101Row.C111 - _KSA0101Row.C104 > 0)
							{
								_KSA0101Row.C154 = _KSA0101Row.C112 == 0 ? 0 : Utility.RoundDown(_KSA0101Row.C153 * (_KSA0101Row.C111 - _KSA0101Row.C104) / _KSA0101Row.C112, 0);
							}
							else
							{
								_KSA0101Row.C154 = _KSA0101Row.C153;
							}
							_KSA0101Row.C107 = _KSA0101Row.C152 + _KSA0101Row.C154;
							// C109 is C107 minus C108 and C110, floored at zero.
							_KSA0101Row.C109 = Utility.NegativeToZero(_KSA0101Row.C107 - _KSA0101Row.C108 - _KSA0101Row.C110);

							break;


						case 2:

							if (_KSA0101Row.A_C201 != 3)
							{
								// C101SUM_ and C304SUM_ are filled in by RowCalculate_KSA0201
								// between pass 1 and this pass.
								_KSA0101Row.C201 = C101SUM_;
							}

							if (_KSA0101Row.A_C202 != 3)
							{
								_KSA0101Row.C202 = C304SUM_;
							}

							break;


						case 3:

							// May be null; the "修正" differences below then subtract 0 in place of
							// the KSA0301 values.
							_KSA0301Row = CalculateCommon.IsKSA0301Row(D, _KSA0101Row.C2);

							// Reads C201 and C202 written in pass 2 and C109 written in pass 1, so
							// this pass must come last.
							_KSA0101Row.C301 = _KSA0101Row.C101 + _KSA0101Row.C111 + _KSA0101Row.C201;
							_KSA0101Row.C302 = Utility.RoundDown(_KSA0101Row.C109 + _KSA0101Row.C202, 2);
							_KSA0101Row.C321 = _KSA0101Row.C302 - _KSA0101Row.C311 - _KSA0101Row.C312
								 - _KSA0101Row.C314 - _KSA0101Row.C313 - _KSA0101Row.C315;
							// C331 and C332 are the differences from the KSA0301 row's C302 and
							// C321 when C31 is "修正", and 0 in every other case.
							_KSA0101Row.C331 = C31_ == "修正" ? _KSA0101Row.C302 - (_KSA0301Row != null ? _KSA0301Row.C302 : 0) : 0;
							_KSA0101Row.C332 = C31_ == "修正" ? _KSA0101Row.C321 - (_KSA0301Row != null ? _KSA0301Row.C321 : 0) : 0;

							break;

						default:
							break;
					}
				}
			}
			catch (Exception _e)
			{
				throw _e;
			}
		}

		/// <summary>
		/// For each KSA0201 row of the key, sorted by C4, this method totals C128 over that
		/// person's KSA0202 rows. It computes the person's columns C201 to C304, then adds C101 and
		/// C304 into the caller's ref totals, which persist across all rows.
		/// </summary>
		private void RowCalculate_KSA0201(DataManager D, byte C91_, System.Int32 C2_, ref decimal C101SUM_, ref decimal C304SUM_)
		{
			DataRow[] _DataRow_s = null;
			DB.KSA0202Row _KSA0202Row = null;
			decimal _C128_sum = 0;

			try
			{
				foreach (DB.KSA0201Row _KSA0201Row in ((DB)D.T).KSA0201.Select("C2=" + C2_.ToString(), "C4"))
				{
					// The detail rows are chosen by both C2 and this row's C3, so each person's
					// total covers only their own KSA0202 rows.
					_DataRow_s = ((DB)D.T).KSA0202.Select("C2=" + C2_.ToString() + " AND C3=" + _KSA0201Row.C3.ToString(), "C5");
					_C128_sum = 0;

					for (int _loop = 0; _loop < _DataRow_s.Length; _loop++)
					{
						_KSA0202Row = (DB.KSA0202Row)_DataRow_s[_loop];

						if (C91_ == 1)
						{
							_KSA0202Row.A_C500 = 2;
							_KSA0202Row.A_C501 = 2;
							_KSA0202Row.A_C130 = 2;
						}
						else
						{
							_KSA0202Row.A_C500 = 1;
							_KSA0202Row.C500 = 0;
							_KSA0202Row.A_C501 = 1;
							_KSA0202Row.A_C130 = 5;
							_KSA0202Row.C130 = 0;
						}

						if (_KSA0202Row.A_C128 != 3)
						{
							if (_KSA0202Row.C122 * SozokuUtility.StringToDecimal(_KSA0202Row.C123) != 0)
							{
								_KSA0202Row.C128 = Utility.RoundDown(_KSA0202Row.C122 * SozokuUtility.StringToDecimal(_KSA0202Row.C123), 0);
							}
							else
							{
								_KSA0202Row.C128 = Utility.RoundDown(SozokuUtility.StringToDecimal(_KSA0202Row.C119) * SozokuUtility.StringToDecimal(_KSA0202Row.C121), 0);
							}
						}
						_C128_sum += _KSA0202Row.C128;
					}

					if (_KSA0201Row.A_C101 != 3)
					{
						_KSA0201Row.C101 = _C128_sum;
					}

					// C201 is capped at 25,000,000.
					if (_KSA0201Row.C201 > 25000000)
					{
						_KSA0201Row.A_C201 = 1;
						_KSA0201Row.C201 = 25000000;
						_KSA0201Row.A_C201 = 2;
					}

					// C202 is what remains of 25,000,000 after C201. It is 0 unless C101 or C201
					// is nonzero or A_C203 is 3.
					_KSA0201Row.C202 = _KSA0201Row.C101 != 0 || _KSA0201Row.C201 != 0 || _KSA0201Row.A_C203 == 3 ? 25000000 - _KSA0201Row.C201 : 0;

					// When C8 is "修正", only A_C203 is set, to 2, and C203 stays as it was.
					// Otherwise, unless A_C203 is 3, C203 becomes the smaller of C101 and C202.
					if (_KSA0201Row.C8 == "修正")
					{
						_KSA0201Row.A_C203 = 2;
					}
					else if (_KSA0201Row.A_C203 != 3)
					{
						_KSA0201Row.A_C203 = 4;
						_KSA0201Row.C203 = _KSA0201Row.C101 < _KSA0201Row.C202 ? _KSA0201Row.C101 : _KSA0201Row.C202;
					}
					
					//// ★2012/07/03 独自対応 開始
					_KSA0201Row.C204 = _KSA0201Row.C101 != 0 || _KSA0201Row.C201 != 0 || _KSA0201Row.A_C203 == 3 ?
						25000000 - _KSA0201Row.C201 - _KSA0201Row.C203 : 0;
					//// ★2012/07/03 独自対応 終了

					_KSA0201Row.C301 = Utility.RoundDown(Utility.NegativeToZero(_KSA0201Row.C101 - _KSA0201Row.C203), 3);
					// C302 is 20% of C301, rounded down to 0 places. C304 is that amount less
					// C303, floored at zero.
					_KSA0201Row.C302 = Utility.RoundDown(_KSA0201Row.C301 * 0.2m, 0);
					_KSA0201Row.C304 = Utility.NegativeToZero(_KSA0201Row.C302 - _KSA0201Row.C303);

					C101SUM_ += _KSA0201Row.C101;
					C304SUM_ += _KSA0201Row.C304;
				}
			}
			catch (Exception _e)
			{
				throw _e;
			}

		}

		/// <summary>
		/// Fills the yes/no and attachment columns of each TEA0651 row for the key, using
		/// KSA0101.C31, KZYUZO1.C92 and C93, and row counts from KTOKUT1, HTOTI11 and KZYUZO1.
		/// </summary>
		private void RowCalculate_TEA0651(DataManager D, System.Int32 C2_,
			DB.KZYUZO1Row _KZYUZO1Row)
		{
			DB.KSA0301Row _KSA0301Row = null;
			object _temp = null;

			try
			{
				foreach (DB.TEA0651Row _TEA0651Row in ((DB)D.T).TEA0651.Select("C2=" + C2_.ToString(), "C1"))
				{
					// The KSA0101 row is read without a null check. ChangeUser_KSA1 runs earlier
					// in RowCalculate and adds a KSA0101 row for this key whenever IsKSA0101Row
					// returns null.
					DB.KSA0101Row _KSA0101Row = CalculateCommon.IsKSA0101Row(D, C2_);
					_KSA0301Row = CalculateCommon.IsKSA0301Row(D, C2_);

					if (_TEA0651Row.A_C103 != 3)
					{
						_TEA0651Row.C103 = "有";
					}

					if (_TEA0651Row.A_C113 != 3)
					{
						_TEA0651Row.C113 = _KZYUZO1Row.C93 == 1 ? "有" : "無";
					}

					_TEA0651Row.C123 = "無";
					_TEA0651Row.C124 = "無";

					if (_TEA0651Row.A_C133 != 3)
					{
						_TEA0651Row.C133 = _KZYUZO1Row.C92 == 1 ? "有" : "無";
					}

					// For "修正", C143 and C153 are set unless their flags are 3. C153 becomes "有"
					// when a KSA0301 row exists and any of the listed C1xxx columns is non-empty
					// or nonzero. Otherwise all four of C143, C144, C153 and C154 are reset to "無"
					// with flag 1.
					if (_KSA0101Row.C31 == "修正")
					{
						if (_TEA0651Row.A_C143 != 3)
						{
							_TEA0651Row.A_C143 = 4;
							_TEA0651Row.C143 = "有";
						}

						_TEA0651Row.A_C144 = 2;

						if (_TEA0651Row.A_C153 != 3)
						{
							_TEA0651Row.A_C153 = 4;

							if (_KSA0301Row != null)
							{
								if (_KSA0301Row.C1104 != string.Empty
									|| _KSA0301Row.C1190 != 0
									|| _KSA0301Row.C1204 != string.Empty
									|| _KSA0301Row.C1290 != 0
									|| _KSA0301Row.C1302 != 0
									|| _KSA0301Row.C1303 != 0
									|| _KSA0301Row.C1311 != 0
									|| _KSA0301Row.C1322 != 0
									|| _KSA0301Row.C1401 != 0
									|| _KSA0301Row.C1402 != 0
									|| _KSA0301Row.C1490 != 0
									|| _KSA0301Row.C1501 != 0
									|| _KSA0301Row.C1502 != 0
									)
								{
									_TEA0651Row.C153 = "有";
								}
								else
								{
									_TEA0651Row.C153 = "無";
								}
							}
							else
							{
								_TEA0651Row.C153 = "無";
							}
						}

						_TEA0651Row.A_C154 = 2;
					}
					else
					{
						_TEA0651Row.A_C143 = 1;
						_TEA0651Row.C143 = "無";
						_TEA0651Row.A_C144 = 1;
						_TEA0651Row.C144 = "無";
						_TEA0651Row.A_C153 = 1;
						_TEA0651Row.C153 = "無";
						_TEA0651Row.A_C154 = 1;
						_TEA0651Row.C154 = "無";
					}

					if (_KSA0101Row.C31 == "修正")
					{
						_TEA0651Row.A_C223 = 1;
						_TEA0651Row.C223 = "無";
					}
					else if (_TEA0651Row.A_C223 != 3)
					{
						_TEA0651Row.A_C223 = 4;

						// "有" when at least one KTOKUT1 row of this key has C19 '作成する', the same
						// selection ChangeUser_KSB1 uses.
						_temp = ((DB)D.T).KTOKUT1.Compute(
							"COUNT(VIEWIDX)",
							"C3=" + _TEA0651Row.C2.ToString() + " AND C19='作成する'"
							);

						if ((_temp is System.DBNull ? 0 : 1) == 1)
						{
							_TEA0651Row.C223 = 1 <= (int)_temp ? "有" : "無";
						}
						else
						{
							_TEA0651Row.C223 = "無";
						}
					}

					if (_KSA0101Row.C31 == "修正")
					{
						_TEA0651Row.A_C224 = 1;
						_TEA0651Row.C224 = "無";
					}
					else
					{
						_TEA0651Row.A_C224 = 2;
					}


					// F21, F51, F52 and F53 are each true when their count query matches at least
					// one row. A DBNull result leaves the flag false.
					_temp = ((DB)D.T).HTOTI11.Compute(
						"COUNT(VIEWIDX)",
						"C10002=" + _TEA0651Row.C2.ToString()
						);

					if ((_temp is System.DBNull ? 0 : 1) == 1)
					{
						_TEA0651Row.F21 = (int)_temp < 1 ? false : true;
					}
					else
					{
						_TEA0651Row.F21 = false;
					}

					_temp = ((DB)D.T).KZYUZO1.Compute(
						"COUNT(VIEWIDX)",
						"C2=" + _TEA0651Row.C2.ToString() + " AND C32='作成する'"
						);

					if ((_temp is System.DBNull ? 0 : 1) == 1)
					{
						_TEA0651Row.F51 = (int)_temp < 1 ? false : true;
					}
					else
					{
						_TEA0651Row.F51 = false;
					}

					_temp = ((DB)D.T).KZYUZO1.Compute(
						"COUNT(VIEWIDX)",
						"C2=" + _TEA0651Row.C2.ToString() + " AND C33='作成する'"
						);

					if ((_temp is System.DBNull ? 0 : 1) == 1)
					{
						_TEA0651Row.F52 = (int)_temp < 1 ? false : true;
					}
					else
					{
						_TEA0651Row.F52 = false;
					}

					_temp = ((DB)D.T).KZYUZO1.Compute(
						"COUNT(VIEWIDX)",
						"C2=" + _TEA0651Row.C2.ToString() + " AND C34='作成する'"
						);

					if ((_temp is System.DBNull ? 0 : 1) == 1)
					{
						_TEA0651Row.F53 = (int)_temp < 1 ? false : true;
					}
					else
					{
						_TEA0651Row.F53 = false;
					}

					// C801 is "評価明細書" when F21 is set. Otherwise it is "添付書面" when any of F51 to
					// F53 is set, and empty when none are.
					if (_TEA0651Row.A_C801 != 3)
					{
						_TEA0651Row.A_C801 = 4;
						_TEA0651Row.C801
							= _TEA0651Row.F21 ? "評価明細書"
							: !_TEA0651Row.F21 && IsTrueHantei(new bool[] { _TEA0651Row.F51, _TEA0651Row.F52, _TEA0651Row.F53 }, 1) ? "添付書面" : string.Empty;
					}

					// C802, C812 and C822 name the document for the first, second and
					// third-or-later true flag, taken in the order F21, F51, F52, F53. Example:
					// F51 and F53 true with the others false gives C802 "税務代理権限証書", C812 the 第2項
					// text, and C822 empty.
					if (_TEA0651Row.A_C802 != 3)
					{
						_TEA0651Row.C802 = _TEA0651Row.F21 ? "土地及び土地の上に存する権利の評価明細書"
							: _TEA0651Row.F51 ? "税務代理権限証書"
							: _TEA0651Row.F52 ? "税理士法第33条の2第1項の添付書面"
							: _TEA0651Row.F53 ? "税理士法第33条の2第2項の添付書面"
							: string.Empty;
					}

					if (_TEA0651Row.A_C803 != 3)
					{
						// The 有 and 無 columns C803, C813 and C823 need at least one, two and three
						// true flags respectively, and a non-empty name in the matching column.
						_TEA0651Row.C803 = IsTrueHantei(new bool[] { _TEA0651Row.F21, _TEA0651Row.F51, _TEA0651Row.F52, _TEA0651Row.F53 }, 1) && _TEA0651Row.C802 != string.Empty ? "有" : "無";
					}

					if (_TEA0651Row.A_C811 != 3)
					{
						_TEA0651Row.C811 = IsTrueHantei(new bool[] { _TEA0651Row.F21, _TEA0651Row.F51, _TEA0651Row.F52, _TEA0651Row.F53 }, 2) ? "添付書面" : string.Empty;
					}

					if (_TEA0651Row.A_C812 != 3)
					{
						_TEA0651Row.C812
							= _TEA0651Row.F21 && _TEA0651Row.F51 ? "税務代理権限証書"
							: _TEA0651Row.F52 && (!_TEA0651Row.F21 && _TEA0651Row.F51 || _TEA0651Row.F21 && !_TEA0651Row.F51) ? "税理士法第33条の2第1項の添付書面"
							: _TEA0651Row.F53 && (!_TEA0651Row.F21 && !_TEA0651Row.F51 && _TEA0651Row.F52 || !_TEA0651Row.F21 && !_TEA0651Row.F52 && _TEA0651Row.F51 || !_TEA0651Row.F51 && !_TEA0651Row.F52 && _TEA0651Row.F21) ? "税理士法第33条の2第2項の添付書面"
							: string.Empty;
					}

					if (_TEA0651Row.A_C813 != 3)
					{
						_TEA0651Row.C813 = IsTrueHantei(new bool[] { _TEA0651Row.F21, _TEA0651Row.F51, _TEA0651Row.F52, _TEA0651Row.F53 }, 2) && _TEA0651Row.C812 != string.Empty ? "有" : "無";
					}

					if (_TEA0651Row.A_C821 != 3)
					{
						_TEA0651Row.C821 = IsTrueHantei(new bool[] { _TEA0651Row.F21, _TEA0651Row.F51, _TEA0651Row.F52, _TEA0651Row.F53 }, 3) ? "添付書面" : string.Empty;
					}

					if (_TEA0651Row.A_C822 != 3)
					{
						// With all four flags true, the third and fourth flags are F52 and F53, so
						// both of their names are joined.
						_TEA0651Row.C822
							= IsTrueHantei(new bool[] { _TEA0651Row.F21, _TEA0651Row.F51, _TEA0651Row.F52, _TEA0651Row.F53 }, 4) ? "税理士法第33条の2第1項の添付書面、税理士法第33条の2第2項の添付書面"
							: IsTrueHantei(new bool[] { _TEA0651Row.F21, _TEA0651Row.F51, _TEA0651Row.F52 }, 3) == true && _TEA0651Row.F53 == false ? "税理士法第33条の2第1項の添付書面"
							: _TEA0651Row.F53 == true && (_TEA0651Row.F21 == false && IsTrueHantei(new bool[] { _TEA0651Row.F51, _TEA0651Row.F52 }, 2) == true || _TEA0651Row.F51 == false && IsTrueHantei(new bool[] { _TEA0651Row.F21, _TEA0651Row.F52 }, 2) == true || _TEA0651Row.F52 == false && IsTrueHantei(new bool[] { _TEA0651Row.F21, _TEA0651Row.F51 }, 2) == true) ? "税理士法第33条の2第2項の添付書面"
							: string.Empty;
					}

					if (_TEA0651Row.A_C823 != 3)
					{
						_TEA0651Row.C823 = IsTrueHantei(new bool[] { _TEA0651Row.F21, _TEA0651Row.F51, _TEA0651Row.F52, _TEA0651Row.F53 }, 3) && _TEA0651Row.C822 != string.Empty ? "有" : "無";
					}
				}
			}
			catch (Exception _e)
			{
				throw _e;
			}
		}

		/// <summary>
		/// Returns true once at least Count_ entries of the array are true, stopping at that entry;
		/// an empty array returns false. Example: {true, false, true} with Count_ 2 becomes true at
		/// the third entry. Because the check runs after each entry, a Count_ of 0 or less returns
		/// true for any non-empty array.
		/// </summary>
		private bool IsTrueHantei(bool[] BoolHantei_, int Count_)
		{
			bool _hantei = false;
			int _count = 0;

			try
			{
				foreach (bool _Hantei in BoolHantei_)
				{
					if (_Hantei)
					{
						_count += 1;
					}

					if (_count >= Count_)
					{
						_hantei = true;
						break;
					}
				}
			}
			catch
			{
			}

			return _hantei;
		}
	}
}
