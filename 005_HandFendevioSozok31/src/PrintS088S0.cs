/*
 * Splits the sorted S088S01 rows into two arrays per four-row page and shows or hides coded fields
 * by whether their values are nonzero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31.Print;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Sozok31
{
	class PrintS088S0 : SozokuPrintClass
	{
		private const int ROWNUM_PERPAGE = 4;

		public PrintS088S0( string id_, DataManager dm_ ) : base( id_, dm_ )
		{
			drawClasses.Add( new DrawS088S0( id_, "SozokPrn31.dll", dm_ ) );
		}

		public override void SetSelectedItems()
		{
			DataRow[] dr = null;
			List<DataRow> drTmp1 = new List<DataRow>();
			List<DataRow> drTmp2 = new List<DataRow>();
			try
			{
				dr = ( this.DataManager.T as DB ).S088S01.Select( string.Empty, "C1" );
				//４行ごとに、１行目と２行目をDBID＝１、３行目と４行目をDBID＝２とする
				for( int i = 0; i < dr.Length; i++ )
				{
					// Example: six rows put positions 0, 1, 4 and 5 in the first array and 2 and 3
					// in the second; the page count comes from PageHantei with four rows per page.
					if( ( ( i % ( ROWNUM_PERPAGE ) ) < 2 ) )
					{
						drTmp1.Add( dr[i] );
					}
					else
					{
						drTmp2.Add( dr[i] );
					}
				}
				// Only the single draw class added in the constructor is filled.
				SozokuDrawClass dc = ( SozokuDrawClass )drawClasses[0];
				dc.DataRows = new DataRow[2][];
				dc.DataRows[0] = drTmp1.ToArray();
				dc.DataRows[1] = drTmp2.ToArray();
				dc.SetMaxPageNo( PrintSozokuCommonCls.PageHantei( (int)ROWNUM_PERPAGE, dr.Length ) );
			}
			catch
			{
			}
		}

		private class DrawS088S0 : SozokuDrawClass
		{
			/// <summary>
			/// Field codes that get the nonzero check in Exec_JyokenZero.
			/// </summary>
			private List<int> _j1 = new List<int>();

			public DrawS088S0( string id_, string printdll_, DataManager dm_ ) : base( id_, printdll_, dm_ )
			{
				this.JyokenSetting();
				this.onJyokenZero += new DrawClass.JyokenZero( this.Exec_JyokenZero );
			}

			private void JyokenSetting()
			{
				_j1.AddRange( new int[] {   2101,
											2102,
											2103,
											2104,
											2105,
											2106,
											2107,
											2111 } );
			}

			/// <summary>
			/// 要素１ picks the array (1 means DataRows[0]) and 要素３ the code; for a listed code the
			/// column is the code minus 1000, so 2101 reads C1101, and a nonzero value returns
			/// true. Unparsable parts, unlisted codes, zero values or any exception give false.
			/// </summary>
			private bool Exec_JyokenZero( FieldNameClass fieldname_, DataManager dm_, int recno_ )
			{
				int i2 = 0;
				int i3;
				int DBID = 0;
				try
				{
					if( !int.TryParse( fieldname_.要素１, out DBID ) )
					{
						return false;
					}
					
					if( !int.TryParse( fieldname_.要素３, out i2 ) )
					{
						return false;
					}

					if( _j1.IndexOf( i2 ) >= 0 )
					{
						i3 = i2 - 1000;

						if( ( decimal )this.DataRows[ DBID - 1][ recno_][ "C" + i3.ToString() ] != 0 )
						{
							return true;
						}
					}
				}
				catch
				{
				}
				return false;
			}
		}
	}
}
