/*
 * Prepares the data for a two-form print job: a first form "S11F21" and, only when rows overflow
 * it, a continuation form "S11F22". SetSelectedItems gathers qualifying SZAKYO1 rows into a
 * 1-based dictionary. When two DataManager values are both zero, it also gathers the KSOZK11 rows,
 * and it derives the continuation page count from both row counts. For each draw class it calls
 * MakeKSOZK11DataTable and MakeSZAKYO1RowDataTable, which copy that form's slice into fresh
 * tables, pad them with blank rows and number them by VIEWIDX. The nested DrawS11F21_1 then reads
 * those tables per record through JyokenPrint, hiding or reformatting field text.
 */
using SZAKYO1Row = Hand.Fendevio.Sozok31.DB.SZAKYO1Row;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;
using System;
using System.Collections.Generic;
using System.Data;

namespace Hand.Fendevio.Sozok31
{
  class PrintS11F21 : SozokuPrintClass
  {
    /// <summary>
    /// Row capacities: 3 SZAKYO1 rows fit on the first form and 5 on each continuation page, while
    /// KSOZK11 rows go 6 per page, which MakeKSOZK11DataTable splits into two tables of 3.
    /// </summary>
    public static int ROWNUM_PERPAGE_21 = 3;
    public static int ROWNUM_PERPAGE_22 = 5;
    public static int ROWNUM_SOZOK = 6;

    public PrintS11F21(string id_, DataManager dm_)
      : base(id_, dm_)
    {
    }

    /// <summary>
    /// Any exception anywhere in the build is swallowed by the empty catch, leaving drawClasses
    /// with whatever was added before the failure.
    /// </summary>
    public override void SetSelectedItems()
    {
      DataTable DT1 = null, DT2 = null,
        SZ = null;
      DataRow[] Select = null, Select2 = null;
      Dictionary<int, SZAKYO1Row> dic = new Dictionary<int, SZAKYO1Row>();
      int index = 1;      //1から出力する
      int SROWCOUNT = 0;
      int MaxPage = 0;
      int[] pagearray = new int[2];
      var dm = DataManager;
      try
      {
        // Key order follows SZAIRI1 ordered by C211, then each group's SZAKYO1 rows ordered by C5.
        // Only rows are taken whose C2 matches the SZAIRI1 row's C1, whose C101 is nonzero and
        // whose C211 is one of the four listed strings. Keys run without gaps from 1, and
        // MakeSZAKYO1RowDataTable maps print positions straight to these keys.
        Select = (dm.T as DB).SZAIRI1.Select("C211>0", "C211");
        for (int jj = 0; jj < Select.Length; jj++)
        {
          Select2 = (dm.T as DB).SZAKYO1.Select("C2=" + Select[jj]["C1"].ToString() + " AND C101<>0 AND C211 IN('特定事業用宅地等','特定居住用宅地等','特定同族会社事業用宅地等','貸付事業用宅地等')", "C5");
          for (int kk = 0; kk < Select2.Length; kk++)
          {
            dic.Add(index, Select2[kk] as SZAKYO1Row);
            index++;
          }

        }
        // Reset so that, unless both checks below pass, MakeKSOZK11DataTable receives null and
        // fills every KSOZK11 slot with a blank row, and SROWCOUNT stays 0. When they pass,
        // KSOZK11 rows with C37 zero and C1 nonzero are taken, ordered by C1.
        Select = null;

        if (dm[ "S11F10_T_3_1_1" ].I == 0)
        {
          //現存個数が0;
          if (dm[ "S11F20_T_3_1_1" ].I == 0)
          {
            Select = (dm.T as DB).KSOZK11.Select("C37=0 AND C1<>0", "C1");
            SROWCOUNT = Select.Length;
          }
        }
        // The first form is always added, even when nothing qualifies, in which case all of its
        // tables hold blank rows.
        var DClass = new DrawS11F21_1("S11F21", "SozokPrn31.dll", dm);
        drawClasses.Add(DClass);

        #region 続きの有無集計
        // Only overflow beyond the first form counts toward continuation pages: for example 9
        // SZAKYO1 rows leave 6 for pages of 5, and 14 KSOZK11 rows leave 8 for pages of 6. Each
        // overflow is passed with its page size to PageHantei, and MaxPage takes Biggest of the
        // two results, staying 0 when neither list overflows.
        pagearray[ 0 ] = index - 1 - ROWNUM_PERPAGE_21 > 0 ? PrintSozokuCommonCls.PageHantei(ROWNUM_PERPAGE_22, (index - 1 - ROWNUM_PERPAGE_21)) : 0;
        pagearray[ 1 ] = SROWCOUNT - ROWNUM_SOZOK > 0 ? PrintSozokuCommonCls.PageHantei(ROWNUM_SOZOK, SROWCOUNT - ROWNUM_SOZOK) : 0;
        if (pagearray.Biggest() != 0)
        {
          MaxPage = pagearray.Biggest();
        }
        #endregion

        #region 2ページ目がある時
        // A single S11F22 draw class covers all continuation pages, and its tables span MaxPage
        // pages of slots.
        if (MaxPage != 0)
        {
          var DClass2 = new DrawS11F21_1("S11F22", "SozokPrn31.dll", dm);
          drawClasses.Add(DClass2);
        }
        #endregion

        // Both forms get the same three-slot layout: slots 0 and 1 are the two KSOZK11 halves and
        // slot 2 the SZAKYO1 rows, which JyokenPrint reads as DataRows[2]. The ID decides which
        // slice each helper copies, and DT1, DT2 and SZ are replaced per form, so each form holds
        // its own tables.
        foreach (SozokuDrawClass DClassl in drawClasses)
        {

          switch (DClassl.ID)
          {
            case "S11F21":
              DClassl.DataRows = new DataRow[ 3 ][];
              MakeKSOZK11DataTable(Select, DClassl.ID, ref DT1, ref DT2, MaxPage);

              DClassl.DataRows[ 0 ] = DT1.Select(string.Empty, "VIEWIDX");   //財産明細
              DClassl.DataRows[ 1 ] = DT2.Select(string.Empty, "VIEWIDX");   //財産明細

              SZ = MakeSZAKYO1RowDataTable(dic, DClassl.ID, MaxPage);
              DClassl.DataRows[ 2 ] = SZ.Select(string.Empty, "VIEWIDX");   //財産明細

              DClassl.SetMaxPageNo(1);
              break;

            case "S11F22":
              DClassl.DataRows = new DataRow[ 3 ][];
              MakeKSOZK11DataTable(Select, DClassl.ID, ref DT1, ref DT2, MaxPage);

              DClassl.DataRows[ 0 ] = DT1.Select(string.Empty, "VIEWIDX");   //財産明細
              DClassl.DataRows[ 1 ] = DT2.Select(string.Empty, "VIEWIDX");   //財産明細

              SZ = MakeSZAKYO1RowDataTable(dic, DClassl.ID, MaxPage);
              DClassl.DataRows[ 2 ] = SZ.Select(string.Empty, "VIEWIDX");   //財産明細

              DClassl.SetMaxPageNo(MaxPage);
              break;
          }
        }

      }
      catch
      {
      }
    }
    /// <summary>
    /// The column and value lists are ignored; selection always follows the fixed rules of the
    /// parameterless overload.
    /// </summary>
    public override void SetSelectedItems(List<string> columnNameList, List<int> valueList)
    {
      this.SetSelectedItems();
    }

    /// <summary>
    /// DataManager.InvokeEvent is switched off while the tables are built and restored in finally,
    /// even when the build throws.
    /// </summary>
    private void MakeKSOZK11DataTable(DataRow[] rows_, string ID_, ref DataTable DT1_, ref DataTable DT2_, int MaxPage_)
    {
      DataRow DR;
      var invokeEventBackup = DataManager.InvokeEvent;
      int viewidx1 = 1, viewidx2 = 1;
      try
      {
        DataManager.InvokeEvent = false;
        // Copy followed by Rows.Clear keeps the KSOZK11 schema, including VIEWIDX, while dropping
        // its data, so only the slots added below appear.
        DT1_ = (DataManager.T as DB).KSOZK11.Copy();
        DT2_ = (DataManager.T as DB).KSOZK11.Copy();
        DT1_.Rows.Clear();
        DT2_.Rows.Clear();
        // Each page holds six KSOZK11 slots: positions 0-2 go to DT1 and 3-5 to DT2. Each slot is
        // copied from rows_ when such a row exists and is blank otherwise, so both tables always
        // have three rows per page.
        if (ID_ == "S11F21")    //１ページ目
        {
          for (int kk = 0; kk < 6; kk++)
          {
            switch (kk)
            {
              case 0:
              case 1:
              case 2:
                DR = DT1_.NewRow();
                // Only the values are cloned, since a row already owned by KSOZK11 cannot be added
                // to DT1_.
                DR.ItemArray = rows_ == null ? (object[]) DT1_.NewRow().ItemArray.Clone() : rows_.Length > kk ? (object[]) rows_[ kk ].ItemArray.Clone() : (object[]) DT1_.NewRow().ItemArray.Clone();
                // On the first form VIEWIDX is the position plus one, so DT1 holds 1-3 and DT2
                // holds 4-6.
                DR[ "VIEWIDX" ] = ( kk + 1 );
                DT1_.Rows.Add(DR);
                break;
              case 3:
              case 4:
              case 5:
                DR = DT2_.NewRow();
                DR.ItemArray = rows_ == null ? (object[]) DT2_.NewRow().ItemArray.Clone() :rows_.Length > kk ? (object[]) rows_[ kk ].ItemArray.Clone() : (object[]) DT2_.NewRow().ItemArray.Clone();
                DR[ "VIEWIDX" ] = ( kk + 1 );
                DT2_.Rows.Add(DR);
                break;
            }

          }
        }
        else
        {
          // Continuation positions start at 6 and end before MaxPage*6+6. With MaxPage 2,
          // positions 6-8 and 12-14 land in DT1 and 9-11 and 15-17 in DT2, and each table numbers
          // its rows 1-6 through its own counter.
          for (int kk = 6; kk < ( MaxPage_ * ROWNUM_SOZOK ) + ROWNUM_SOZOK; kk++)
          {
            switch (kk % ROWNUM_SOZOK)
            {
              case 0:
              case 1:
              case 2:
                DR = DT1_.NewRow();
                DR.ItemArray = rows_ == null ? (object[]) DT1_.NewRow().ItemArray.Clone() :rows_.Length > kk ? (object[]) rows_[ kk ].ItemArray.Clone() : (object[]) DT1_.NewRow().ItemArray.Clone();
                DR[ "VIEWIDX" ] = viewidx1;
                DT1_.Rows.Add(DR);
                viewidx1++;
                break;
              case 3:
              case 4:
              case 5:
                DR = DT2_.NewRow();
                DR.ItemArray = rows_ == null ? (object[]) DT2_.NewRow().ItemArray.Clone() :  rows_.Length > kk ? (object[]) rows_[ kk ].ItemArray.Clone() : (object[]) DT2_.NewRow().ItemArray.Clone();
                DR[ "VIEWIDX" ] = viewidx2;
                DT2_.Rows.Add(DR);
                viewidx2++;
                break;
            }
          }
        }
      }
      catch
      {
      }
      finally
      {
        DataManager.InvokeEvent = invokeEventBackup;
      }
    }

    /// <summary>
    /// Slots are numbered by dictionary key: the first form takes keys 1-3, the continuation form
    /// keys 4 through MAXPage_*5+3, so MaxPage 2 yields keys 4-13. Missing keys become blank rows,
    /// and VIEWIDX keeps the key itself rather than restarting per form. If copying SZAKYO1 throws,
    /// the catch leaves the result null.
    /// </summary>
    private DataTable MakeSZAKYO1RowDataTable(Dictionary<int, SZAKYO1Row> Dic_, string ID_, int MAXPage_)
    {
      DataTable DT1_ = null;
      SZAKYO1Row SZrow = null;
      DataRow DR;
      int mincount = 0, maxcount = 0;
      var invokeEventBackup = DataManager.InvokeEvent;
      try
      {
        DataManager.InvokeEvent = false;
        DT1_ = (DataManager.T as DB).SZAKYO1.Copy();
        DT1_.Rows.Clear();
        if (ID_ == "S11F21")
        {
          mincount = 0;
          maxcount = ROWNUM_PERPAGE_21;
        }
        else
        {
          mincount = ROWNUM_PERPAGE_21;
          maxcount = ( MAXPage_ * ROWNUM_PERPAGE_22 ) + ROWNUM_PERPAGE_21;
        }

        for (int jj = mincount; jj < maxcount; jj++)
        {
          if (Dic_.ContainsKey(jj + 1))
          {
            if (Dic_.TryGetValue(jj + 1, out SZrow))
            {
              DR = DT1_.NewRow();
              DR.ItemArray =  (object[]) (SZrow.ItemArray.Clone());
              DR[ "VIEWIDX" ] = jj + 1;
              DT1_.Rows.Add(DR);
            }
          }
          else
          {
            DR = DT1_.NewRow();
            DR.ItemArray = (object[]) DT1_.NewRow().ItemArray.Clone();
            DR[ "VIEWIDX" ] = jj + 1;
            DT1_.Rows.Add(DR);
          }
        }
      }
      catch
      {
      }
      finally
      {
        DataManager.InvokeEvent = invokeEventBackup;
      }


      return DT1_;
    }

    public class DrawS11F21_1 : SozokuDrawClass
    {
      /// <summary>
      /// Registers JyokenPrint so that each field's condition check runs through it.
      /// </summary>
      public DrawS11F21_1(string id_, string printdll_, DataManager dm_)
        : base(id_, printdll_, dm_)
      {
        this.onJudgeJyoken += this.JyokenPrint;
      }

      /// <summary>
      /// Only when IsTest is set, sample values are filled in so the layout of three SZAKYO fields
      /// can be checked. C211 prints "9" only under the one category string named and is hidden
      /// otherwise, while C214 and C216 get right-aligned nines in their integer parts.
      /// </summary>
      public override void OnEditData(ref OutRecClass outrec_)
      {
        if (IsTest)
        {
          switch (outrec_.FieldName.ToString())
          {
            case "SZAKYO_D_3_C211":
              if ("特定居住用宅地等" == outrec_.Jyoken.個別判定要素)
                    {
                    outrec_.Text[ 0 ] = "9";
                    }
                    else
                    {
                    outrec_.IsPrint = false;
                    }
                    break;
            case "SZAKYO_D_3_C214":
              if (outrec_.Jyoken.個別判定要素 == "整数部")
              {
                outrec_.Text[ 0 ] = ( "       99999" );
              }
              break;
            case "SZAKYO_D_3_C216":
              if (outrec_.Jyoken.個別判定要素 == "整数部")
              {
                outrec_.Text[ 0 ] = ( "         999" );
              }
              break;
          }
        }
      }

      /// <summary>
      /// Decides per record and field whether and how text prints. For fields tagged SZAKYO it
      /// reads the record at recno_ from DataRows[2], the table MakeSZAKYO1RowDataTable built. Any
      /// exception is swallowed, leaving the field as it was at that point.
      /// </summary>
      private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
      {
        int iView = 0;
        string getText = string.Empty;
        try
        {
          decimal tmpDec =  decimal.Zero;
          SZAKYO1Row tmpRow = null;
          if (outrec_.FieldName.タグ名 == "SZAKYO")
          {
            tmpRow = (SZAKYO1Row)base.DataRows[ 2 ][ recno_ ];
          }

          switch (outrec_.FieldName.ToString())
          {
            // Appends C1216 to the text already held by the C1215 field.
            case ("SZAKYO_D_3_C1215"):
              outrec_.Text[ 0 ] += tmpRow.C1216;
              break;
            case ("SZAKYO_D_3_C214"):
              // A zero value hides both the integer and the fractional part. The integer part is
              // right-aligned in 12 characters. The fractional part takes the digits after '.',
              // cut or space-padded to 6, so "12.5" prints "5" followed by five spaces, and a
              // value without digits after a '.' prints nothing.
              tmpDec = tmpRow.C214.StringToDecimal();
              if ( tmpDec == 0 )
              {
                    outrec_.IsPrint = false;
              }
              else
              {
                    if ( outrec_.Jyoken.個別判定要素 == "整数部" )
                    {
                            outrec_.Text[ 0 ] =  Utility.Integer( tmpDec ).ToString();
                            if ( outrec_.Text[ 0 ].Length < 12 )
                            {
                                  outrec_.Text[ 0 ] =  new string( ' ', 12 - outrec_.Text[ 0 ].Length ) + outrec_.Text[ 0 ];
                            }
                    }
                    else if ( outrec_.Jyoken.個別判定要素 == "小数部" )
                    {
                    var pos =  tmpRow.C214.IndexOf( "." );
                          if ( 0 <= pos && pos + 1 < tmpRow.C214.Length )
                          {
                                string st =  tmpRow.C214.Substring( pos + 1 );
                                if ( st.Length > 6 ) { st =  st.Substring( 0, 6 ); }
                                else                 { st += new string( ' ', 6 - st.Length ); }
                                outrec_.Text[ 0 ] = st;
                          }
                          else
                          {
                                outrec_.Text[ 0 ] = string.Empty;
                          }
                    }
              }
              break;
            case ("SZAKYO_D_3_C216"):
              // Handled like C214, except that the fractional part is fitted to 8 characters.
              tmpDec = tmpRow.C216.StringToDecimal();
              if ( tmpDec == 0 )
              {
                    outrec_.IsPrint = false;
              }
              else
              {
                    if ( outrec_.Jyoken.個別判定要素 == "整数部" )
                    {
                            outrec_.Text[ 0 ] =  Utility.Integer( tmpDec ).ToString();
                            if ( outrec_.Text[ 0 ].Length < 12 )
                            {
                                  outrec_.Text[ 0 ] =  new string( ' ', 12 - outrec_.Text[ 0 ].Length ) + outrec_.Text[ 0 ];
                            }
                    }
                    else if ( outrec_.Jyoken.個別判定要素 == "小数部" )
                    {
                    var pos =  tmpRow.C216.IndexOf( "." );
                          if ( 0 <= pos && pos + 1 < tmpRow.C216.Length )
                          {
                                string st =  tmpRow.C216.Substring( pos + 1 );
                                if ( st.Length > 8 ) { st =  st.Substring( 0, 8 ); }
                                else                 { st += new string( ' ', 8 - st.Length ); }
                                outrec_.Text[ 0 ] = st;
                          }
                          else
                          {
                                outrec_.Text[ 0 ] = string.Empty;
                          }
                    }
              }
              break;

            case ("S11F21_T_1_1_2"):
            case ("S11F21_T_1_1_1"):

            case ("S11F21_T_1_1_7"):
            case ("S11F21_T_1_1_4"):
            case ("S11F21_T_1_1_8"):
                    #region 各印刷不要チェック
                    // Records marked "1" print only when S11F21_T_1_1_6 is zero, and those marked
                    // "2" only when it is nonzero; any other marker skips this check.
                    switch (outrec_.Jyoken.個別判定要素)
                    {
                      case ("1"):
                              if (DataManager[ "S11F21_T_1_1_6" ].C != 0)
                              {
                                      outrec_.IsPrint = false;
                              }
                              break;

                            case ("2"):
                              if (DataManager[ "S11F21_T_1_1_6" ].C == 0)
                              {
                                    outrec_.IsPrint = false;
                              }
                              break;
                    }
                    #endregion

                    // Zero values are hidden whatever the check above decided.
                    if ( outrec_.Text[ 0 ].StringToDecimal() ==  decimal.Zero )
                    {
                          outrec_.IsPrint = false;
                    }

                    #region ７桁まで処理
                    if ( outrec_.IsPrint)
                    {
                      // Commas are removed first so the length checks below count only digits and
                      // the dot.
                      getText = outrec_.Text[ 0 ].Replace(",", string.Empty);

                      iView = getText.IndexOf('.');
                      if (0 <= iView)
                      {
                              // An integer part over 10 digits is regrouped with commas and its
                              // fraction dropped, so "12345678901.5" becomes "12,345,678,901".
                              // Otherwise the text goes through StringWariai and is cut to 13
                              // characters, and a dot left at the end of the cut is removed.
                              if ( getText.Substring( 0, iView).Length > 10 )
                              {
                                      getText =  getText.Substring( 0, iView).StringToDecimal().ToString( "###,###,###,###,###,###,##0" );
                              }
                              else
                              {
                                getText = getText.StringWariai();
                                      if ( getText.Length > 13 )
                                      {
                                            getText =  getText.Substring(0, 13);
                                            iView = getText.IndexOf('.');
                                            if (( getText.Length - 1 ) == iView )
                                            {
                                                  getText =  getText.Substring( 0, getText.Length - 1);
                                            }
                                      }
                              }
                              outrec_.Text[ 0 ] = getText;
                      }
                      else
                      {
                        // Values without a dot go straight through StringWariai, with no length
                        // limit applied.
                        outrec_.Text[0] = outrec_.Text[0].StringWariai();
                      }
                      #endregion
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
