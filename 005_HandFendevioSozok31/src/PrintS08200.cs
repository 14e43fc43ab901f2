/*
 * Builds page-aligned row arrays for a three-table printed form and decides, for each field and
 * page, what the print engine draws. For each selected S082001 header row, MeisaiSetting pulls its
 * S082002 and S082003 detail rows by C1. It sizes the group to the larger of the two page counts
 * and appends padded detail slots plus one page row per page to the draw class's DataRows. Flag
 * bits written into the page rows' C1 column then drive DrawS08200's callbacks, which show or
 * suppress header fields page by page. MakeDataTable runs before every fill so that blank rows can
 * be made from empty copies of the tables.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31.Print;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Sozok31
{
	public class PrintS08200 : SozokuPrintClass
	{
		/// <summary>
		/// Empty copies of the three source tables; they keep the column layout so NewRow can build
		/// blank page rows and padding rows.
		/// </summary>
		private DataTable camelDataTableS082001, camelDataTableS082002, camelDataTableS082003;
		/// <summary>
		/// Detail slots per printed page: eight S082002 rows and three S082003 rows, so a group of
		/// p pages reserves 8p and 3p slots.
		/// </summary>
		private const int PAGE_S082002 = 8;
		private const int PAGE_S082003 = 3;

		
		public PrintS08200(string id_, DataManager dm_) : base( id_, dm_ )
		{
			drawClasses.Add( new DrawS08200( id_, "SozokPrn31.dll", dm_ ) );
		}

		protected override void MakeDataTable()
		{
			try
			{
				// Copy carries both schema and rows; clearing the rows leaves only the schema.
				this.camelDataTableS082001 = (this.DataManager.T as DB).S082001.Copy();
				this.camelDataTableS082001.Rows.Clear();
				this.camelDataTableS082002 = (this.DataManager.T as DB).S082002.Copy();
				this.camelDataTableS082002.Rows.Clear();
				this.camelDataTableS082003 = (this.DataManager.T as DB).S082003.Copy();
				this.camelDataTableS082003.Rows.Clear();
			}
			catch
			{
			}
		}
		
		public override void SetSelectedItems( string columnName_, int value_ )
		{
			// Name and value are joined with no separator, so columnName_ must already hold any
			// operator the DataTable filter needs.
			this.MakeDataTable();
			this.MeisaiSetting( columnName_ + value_.ToString() );
		}

		public override void SetSelectedItems()
		{
			this.MakeDataTable();
			this.MeisaiSetting( string.Empty );
		}

		private void MeisaiSetting( string Where_ )
		{
			int MaxPage1 = 1;
			int MaxPage2 = 1;
			int MaxPage = 1;
			int MaxPageCount = 0;

			DB.S082001Row dr = null;
			DataRow[] MeisaiRows = null;
			DataRow[] MeisaiRows1 = null;
			DataRow[] MeisaiRows2 = null;

			try
			{
				foreach ( SozokuDrawClass dc in this.drawClasses )
				{
                    // Every header row passing the filter, ordered by C10, becomes one group of
                    // pages; an empty filter selects all rows.
                    MeisaiRows = (this.DataManager.T as DB).S082001.Select( Where_, "C10" );
					// Index 0 holds one page row per page, index 1 the S082002 slots and index 2
					// the S082003 slots; all three grow in step, so each page maps to a fixed
					// block in each array.
					dc.DataRows = new DataRow[ 3 ][];
					for ( int RowCount = 0 ; RowCount < MeisaiRows.Length ; RowCount++ )
					{
						dr = MeisaiRows[ RowCount ] as DB.S082001Row;
						// Detail lines are the rows with the same C1 and a nonzero C102, ordered
						// by C5.
						MeisaiRows1 = (this.DataManager.T as DB).S082002.Select( "C1=" + dr.C1.ToString() + " AND C102<>0", "C5" );
						if ( MeisaiRows1.Length == 0 )
						{
							//不足ケースが含まれていない場合は「説明及び母数に関する事項」の行を渡す。
							MeisaiRows1 = (this.DataManager.T as DB).S082002.Select( "C1=" + dr.C1.ToString() + " AND C5=1" );
						}
						MeisaiRows2 = (this.DataManager.T as DB).S082003.Select( "C1=" + dr.C1.ToString(), "C20" );
						MaxPage1 = PrintSozokuCommonCls.PageHantei( PAGE_S082002, MeisaiRows1.Length );
						MaxPage2 = PrintSozokuCommonCls.PageHantei( PAGE_S082003, MeisaiRows2.Length );
						// The group spans the longer of the two detail lists; if PageHantei gives
						// 2 and 1 pages, MaxPage is 2 and the S082003 block is padded to 6 slots.
						MaxPage = SozokuUtility.Biggest( new int[] { MaxPage1, MaxPage2 } );
						this.SetDBMeisai( MeisaiRows1, dc, MaxPage, 1, PAGE_S082002 );
						this.SetDBMeisai( MeisaiRows2, dc, MaxPage, 2, PAGE_S082003 );
						this.SetDBMain( dr, dc, 0, MaxPage, MaxPage1, MaxPage2 );
						// Running total of pages across all groups, passed on as the draw class's
						// last page number.
						MaxPageCount = MaxPageCount + MaxPage;
					}
					// With no header rows the arrays stay null; empty arrays take their place, and
					// the page count falls back to 1.
					if ( dc.DataRows[ 0 ] == null )
					{
                        dc.DataRows[0] = new DataRow[0];
					}
					if ( dc.DataRows[ 1 ] == null )
					{
                        dc.DataRows[1] = new DataRow[0];
					}
					if ( dc.DataRows[ 2 ] == null )
					{
                        dc.DataRows[2] = new DataRow[0];
					}
					dc.SetMaxPageNo( ( MaxPageCount == 0 ? 1 : MaxPageCount ) );
				}
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Appends MaxPage_ page rows for one header row to DataRows[DBID_] and marks them with bit
		/// flags in C1: 2 on the group's first page, 4 on the last S082002 page, 8 on the last
		/// S082003 page.
		/// </summary>
		private void SetDBMain( DB.S082001Row S082001Row_, SozokuDrawClass dc_, int DBID_, int MaxPage_, int MaxPage1_, int MaxPage2_ )
		{
			int DataRowCount = 0;
			try
			{
				if ( dc_.DataRows[ DBID_ ] == null )
				{
					dc_.DataRows[ DBID_ ] = new DataRow[ MaxPage_ ];
				}
				else
				{
					DataRowCount = dc_.DataRows[ DBID_ ].Length;
					// The receiver is evaluated before the argument, so the old array is copied
					// into the new, longer array that the assignment puts in its place.
					dc_.DataRows[ DBID_ ].CopyTo( dc_.DataRows[ DBID_ ] = new DataRow[ dc_.DataRows[ DBID_ ].Length + MaxPage_ ], 0 );
				}

				for ( int i = DataRowCount ; i < dc_.DataRows[ DBID_ ].Length ; i++ )
				{
					dc_.DataRows[ DBID_ ][ i ] = this.camelDataTableS082001.NewRow();
					// Every page row carries the header's C12, but only the first page row gets
					// the full set of header values.
					dc_.DataRows[ DBID_ ][ i ][ "C12" ] = S082001Row_.C12;
				}

				dc_.DataRows[ DBID_ ][ DataRowCount ].ItemArray = ( object[] )S082001Row_.ItemArray.Clone();
				// C1 is reused as the flag field, so the header's own C1 key is dropped from this
				// copy.
				dc_.DataRows[ DBID_ ][ DataRowCount ][ "C1" ] = 0;
				dc_.DataRows[ DBID_ ][ DataRowCount ][ "C1" ] = ( int )dc_.DataRows[ DBID_ ][ DataRowCount ][ "C1" ] | 2;
                
                // Example: MaxPage1_ 2 and MaxPage2_ 1 give the first page flags 2|8 = 10 and the
                // second page 4; when both lists end on page one, that page's flags are 14.
                dc_.DataRows[DBID_][DataRowCount + (MaxPage1_ - 1)]["C1"] = (int)dc_.DataRows[DBID_][DataRowCount + (MaxPage1_ - 1)]["C1"] | 4;
                dc_.DataRows[DBID_][DataRowCount + (MaxPage1_ - 1)]["C101"] = S082001Row_.C101;
                dc_.DataRows[DBID_][DataRowCount + (MaxPage1_ - 1)]["C201"] = S082001Row_.C201;
                dc_.DataRows[DBID_][DataRowCount + (MaxPage1_ - 1)]["C202"] = S082001Row_.C202;
                
                dc_.DataRows[DBID_][DataRowCount + (MaxPage2_ - 1)]["C1"] = (int)dc_.DataRows[DBID_][DataRowCount + (MaxPage2_ - 1)]["C1"] | 8;
                dc_.DataRows[DBID_][DataRowCount + (MaxPage2_ - 1)]["C101"] = S082001Row_.C101;
                dc_.DataRows[DBID_][DataRowCount + (MaxPage2_ - 1)]["C351"] = S082001Row_.C351;
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Appends MaxPage_ × PageMeisai_ slots to DataRows[DBID_] as blank rows from the matching
		/// empty table copy, then puts the source rows themselves into the first slots; e.g. 5 rows
		/// with MaxPage_ 2 and 8 per page fill slots 0–4 and leave 11 blank.
		/// </summary>
		private void SetDBMeisai( DataRow[] TargetRow_, SozokuDrawClass dc_, int MaxPage_, int DBID_, int PageMeisai_ )
		{
			int DataRowCount = 0;
			try
			{
				if ( dc_.DataRows[ DBID_ ] == null )
				{
					dc_.DataRows[ DBID_ ] = new DataRow[ MaxPage_ * PageMeisai_ ];
				}
				else
				{
					DataRowCount = dc_.DataRows[ DBID_ ].Length;
					dc_.DataRows[ DBID_ ].CopyTo( dc_.DataRows[ DBID_ ] = new DataRow[ dc_.DataRows[ DBID_ ].Length + MaxPage_ * PageMeisai_ ], 0 );
				}
				for ( int i = DataRowCount ; i < dc_.DataRows[ DBID_ ].Length ; i++ )
				{
					dc_.DataRows[ DBID_ ][ i ] = ( DBID_ == 1 ? this.camelDataTableS082002.NewRow() : this.camelDataTableS082003.NewRow() );
					dc_.DataRows[ DBID_ ][ i ].ItemArray = ( DBID_ == 1 ? ( object[] )this.camelDataTableS082002.NewRow().ItemArray.Clone() : ( object[] )this.camelDataTableS082003.NewRow().ItemArray.Clone() );
				}
				// Stops at the smaller of the reserved slots and the source rows, so the rest of
				// the block stays blank.
				for ( int i = 0 ; i < MaxPage_ * PageMeisai_ ; i++ )
				{
					if ( TargetRow_.Length <= i ) break;
					dc_.DataRows[ DBID_ ][ DataRowCount ] = TargetRow_[ i ]; DataRowCount++;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Print-time callbacks that read the current page's row in DataRows[0] and use its C1
		/// flags to decide which header fields appear on that page.
		/// </summary>
		private class DrawS08200 : SozokuDrawClass
		{
			public DrawS08200( string id_, string printdll_, DataManager dm_ ) : base( id_, printdll_, dm_ )
			{
				this.onJyokenZero += new DrawClass.JyokenZero( this.Exec_JyokenZero );
				this.onJudgeJyoken += new DrawClass.judgeJyoken( this.Exec_judgeJyoken );
			}

			public override void OnDataManager( ref OutRecClass outrec_, int recno_ )
			{
				// Fields whose 要素１ is "1" read the page row for the current page, so CurPageNo 3
				// uses record 2; other fields keep the engine's record number.
				base.OnDataManager( ref outrec_, ( outrec_.FieldName.要素１ == "1" ? this.CurPageNo - 1 : recno_ ) );
			}

			/// <summary>
			/// Returns true only when the field's page flag is set and that page row's C101 is
			/// nonzero; any other field, an unset flag or a failure gives false.
			/// </summary>
			public bool Exec_JyokenZero( FieldNameClass fieldname_, DataManager dm_, int recno_ )
			{
				byte iBlankFlg;
				try
				{
					// C1 holds at most 2|4|8 = 14, so it fits in a byte.
					iBlankFlg = byte.Parse( DataRows[ 0 ][ this.CurPageNo - 1 ][ "C1" ].ToString() );
					switch ( fieldname_.ToString() )
					{
//テーブル２
						case "S08200_D_1_C102":
						case "S08200_D_1_C104":
						case "S08200_D_1_C111":
						case "S08200_D_1_C112":
						case "S08200_D_1_C121":
						case "S08200_D_1_C131":
						case "S08200_D_1_C132":
						case "S08200_D_1_C301":
						case "S08200_D_1_C311":
						case "S08200_D_1_C313":
						case "S08200_D_1_C321":
						case "S08200_D_1_C323":
						case "S08200_D_1_C331":
						case "S08200_D_1_C332":
						case "S08200_D_1_C341":
							if ( ( iBlankFlg & 2 ) == 2 )
							{
								return ( decimal )DataRows[ 0 ][ this.CurPageNo-1][ "C101" ] != 0;
							}
							break;
//テーブル３
						case "S08200_D_1_C201":
						case "S08200_D_1_C202":
							if ( ( iBlankFlg & 4 ) == 4 )
							{
								return ( decimal )DataRows[ 0 ][ this.CurPageNo-1][ "C101" ] != 0;
							}
							break;
//計算書等
						case "S08200_D_1_C351":
							if ( ( iBlankFlg & 8 ) == 8 )
							{
								return ( decimal )DataRows[ 0 ][ this.CurPageNo-1][ "C101" ] != 0;
							}
							break;
					}
				}
				catch
				{
				}
				return false;
			}
			private void Exec_judgeJyoken( ref OutRecClass outrec_, DataManager dm_, int recno_ )
			{
				byte iBlankFlg;
				try
				{
					iBlankFlg = byte.Parse( DataRows[ 0 ][ this.CurPageNo - 1 ][ "C1" ].ToString() );
					switch ( outrec_.FieldName.ToString() )
					{
//テーブル２
						case "S08200_D_2_C111":
							// When 実体なし is set, the line is hidden past the end of the S082002
							// slots, or when C111 or C112 is zero, since their product is then
							// zero.
							if ( outrec_.Jyoken.実体なし )
							{
								if ( this.DataRows[ 1 ].Length <= recno_ )
								{
									outrec_.IsPrint = false;
								}
								else
								if ( ( int )this.DataRows[ 1 ][ recno_ ][ "C111" ] * ( int )this.DataRows[ 1 ][ recno_ ][ "C112" ] == 0 )
								{
									outrec_.IsPrint = false;
								}
							}
							break;
						case "S08200_D_1_C101":
						case "S08200_D_1_C102":
						case "S08200_D_1_C103":
						case "S08200_D_1_C104":
						case "S08200_D_1_C111":
						case "S08200_D_1_C112":
						case "S08200_D_1_C121":
						case "S08200_D_1_C122":
						case "S08200_D_1_C131":
						case "S08200_D_1_C132":
						case "S08200_D_1_C301":
						case "S08200_D_1_C311":
						case "S08200_D_1_C312":
						case "S08200_D_1_C313":
						case "S08200_D_1_C321":
						case "S08200_D_1_C322":
						case "S08200_D_1_C323":
						case "S08200_D_1_C331":
						case "S08200_D_1_C332":
						case "S08200_D_1_C341":
							// Table-2 header fields show only on the group's first page.
							if ( ( iBlankFlg & 2 ) != 2 )
							{
								outrec_.IsPrint = false;
							}
							break;
//テーブル３
						case "S08200_D_1_C201":
						case "S08200_D_1_C202":
							// These fields show only on the page flagged as the last S082002 page.
							if ( ( iBlankFlg & 4 ) != 4 )
							{
								outrec_.IsPrint = false;
							}
							break;
						case "S08200_D_1_C351":
							// C351 shows only on the page flagged as the last S082003 page.
							if ( ( iBlankFlg & 8 ) != 8 )
							{
								outrec_.IsPrint = false;
							}
							break;
					}
				}
				catch
				{
				}
			}
		}
	}
}
