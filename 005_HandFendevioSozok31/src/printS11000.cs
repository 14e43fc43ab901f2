/*
 * Builds the row lists for a two-part property statement and decides, field by field, how each row
 * is drawn. SetSelectedItems calls MakeDataTable to get empty copies of the SZAIRI1 and SZAKYO1
 * tables, then fills the first row list with IsDataRow_S11000 and the second with a filtered
 * selection from S110001, and sets the page count to the larger of the two. IsDataRow_S11000 walks
 * the SZAIRI1 rows group by group, inserting co-owner rows and marker rows whose C2 is 100
 * (subtotal), 150 (group total), 200 (grand total) or 999 (empty placeholder). The nested
 * DrawS11000 reads those markers in its two callbacks, and it keeps layout state between fields
 * that the PRINT_HANTEI case sets and later cases read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

using Hand.Fendevio.Sozok31.Print;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// Holds the two empty table copies as row factories, so every output row is detached and can
    /// be edited without changing the source tables.
    /// </summary>
    class PrintS11000 : SozokuPrintClass
    {
        /// <summary>
        /// Empty copy of SZAIRI1 whose NewRow supplies every row placed in the first list, whether
        /// detail, co-owner or marker.
        /// </summary>
        private System.Data.DataTable camelDataTableSZAIRI1;
        /// <summary>
        /// Empty copy of SZAKYO1 used by the grouping overload of Write_SZAKYO1 to hold merged
        /// co-owner rows.
        /// </summary>
        private System.Data.DataTable camelDataTableSZAKYO1;

        /// <summary>
        /// Also used by IsTopHantei to tell where a page of the first list breaks.
        /// </summary>
        int PAGE_SZAIRI1 = 15;  // 財産を記載する明細書の記載できるページ数
        int PAGE_S110001 = 5;  // 財産の種類別の価額の表

        /// <summary>
        /// Registers a single DrawS11000 for the print DLL and sets S110001 as the DB id.
        /// </summary>
        public PrintS11000(string id_, Lambda.DataManager dm_) : base(id_, dm_)
        {
            this.drawClasses.Add(new DrawS11000(id_,"SozokPrn31.dll", dm_));
            this.DBID = "S110001";
        }

        /// <summary>
        /// Copy brings over the schema with the rows, and the rows are then cleared, so only the
        /// columns remain. Any exception is swallowed and leaves the fields as they were.
        /// </summary>
        protected override void MakeDataTable()
        {
			try
			{
				this.camelDataTableSZAIRI1 = (DataManager.T as DB).SZAIRI1.Copy();
				this.camelDataTableSZAKYO1 = (DataManager.T as DB).SZAKYO1.Copy();
				this.camelDataTableSZAIRI1.Rows.Clear();
				this.camelDataTableSZAKYO1.Rows.Clear();
            }
            catch { }
        }
		/// <summary>
		/// Rebuilds both lists on each call; MakeDataTable must run before IsDataRow_S11000, which
		/// calls NewRow on the empty copies.
		/// </summary>
		public override void SetSelectedItems()
		{
			// Index 0 holds the page count of the detail list and index 1 that of the value table;
			// the draw class gets the larger.
			int[] Page_ = new int[2];
			this.MakeDataTable();
			foreach (SozokuDrawClass sozokuDrawClass in this.drawClasses)
			{
				// Slot 0 feeds the fields named SZAIRI_D_1_* and slot 1 feeds S11000_D_2_*, as
				// Exec_JyokenZero reads them.
				sozokuDrawClass.DataRows = new DataRow[2][];

                // 財産を記載する明細書
                sozokuDrawClass.DataRows[0] = this.IsDataRow_S11000();
				// PageHantei is given the rows per page, 15 here and 5 below, together with the
				// row count.
				Page_[0] = PrintSozokuCommonCls.PageHantei(this.PAGE_SZAIRI1, sozokuDrawClass.DataRows[0].Length);

                // 財産の種類別の価額の表
                sozokuDrawClass.DataRows[1] = (DataManager.T as DB).S110001.Select("C2<>0 AND (C11<>0 OR C12<>0)", "C1");
				Page_[1] = PrintSozokuCommonCls.PageHantei(this.PAGE_S110001, sozokuDrawClass.DataRows[1].Length);

				// The longer list sets the page count, so the shorter one runs out on later pages.
				sozokuDrawClass.SetMaxPageNo(SozokuUtility.Biggest(Page_));
			}
		}

        /// <summary>
        /// Returns the first print list in this order: for each group C2 from 1 to 7, its detail
        /// rows each followed by their co-owner rows, then subtotals where the group has them, then
        /// the group total; after all groups comes one grand-total row. If no group has any rows,
        /// the list holds only one placeholder row with C2 999. On an exception it returns what was
        /// built so far, and it returns null if nothing was built.
        /// </summary>
        DataRow[] IsDataRow_S11000()
        {
            DataRow[] _Return = null;
            DataRow[] SZAIRI1Rows_ = null;
            DB.SZAIRI1Row SZAIRI1Row = null;
            DB.SZAKYO1Row SZAKYO1Row = null;
            string SelectString = string.Empty;
            string OrderByString = string.Empty;
            int SZAKYO1Count = 0;
            // Reset at the start of each group and flushed as a C2=100 row each time the group
            // name changes.
            decimal SUMC220 = 0;		//	"種類毎の小計", "-", -- 100 
            decimal TotalSUMC220 = 0;	//	"Total計", "-", -- 150 
            decimal AllSUMC220 = 0;	  //	"--全財産--","--全財産--", -- 200 
            bool IsNewKubun = false;
            bool IsGassan = false;
            bool IsDataRow = false;
            bool IsGassanKubun = false;

            // Event raising on the data manager is turned off while rows are built and restored in
            // finally, even when an exception is caught.
            bool bev = DataManager.InvokeEvent;

            try
            {
                DataManager.InvokeEvent = false;

                // Groups 1, 3, 4 and 7 get subtotal rows whenever the group name changes; groups
                // 2, 5 and 6 get only a group total.
                for (int n = 1; n <= 7; n++)
                {
                    switch (n)
                    {
                        case 1:
                        case 3:
                        case 4:
                        case 7:
                            IsGassanKubun = true;
                            break;
                        default:
                            IsGassanKubun = false;
                            break;
                    }
                    TotalSUMC220 = 0;
                    SUMC220 = 0;

                    // For n=7 the filter becomes "(C2=7 OR C2=8) AND " plus the shared SZAIRI1
                    // filter, so rows of 7 and 8 form one group; sorting by C2 then C3 keeps the 7
                    // rows ahead of the 8 rows.
                    SelectString = n == 7 ? "(C2=" + n.ToString() + " OR C2=8) AND " + SozokCommonCls.SZAIRI1_Where : "C2=" + n.ToString() + " AND " + SozokCommonCls.SZAIRI1_Where;

                    OrderByString = n == 7 ? "C2,C3" : "C3";

                    SZAIRI1Rows_ = (DataManager.T as DB).SZAIRI1.Select(SelectString, OrderByString);

                    for (int i = 0; i < SZAIRI1Rows_.Length; ++i)
                    {
                        // Records that at least one group had a row, which chooses between the
                        // grand-total row and the placeholder at the end.
                        if (!IsDataRow)
                        {
                            IsDataRow = true;
                        }

                        SZAIRI1Row = SZAIRI1Rows_[i] as DB.SZAIRI1Row;

                        IsNewKubun = false;

                        // A row is merged (IsGassan) when C201 or C401 equals 1; this picks how
                        // its co-owner data is written below.
                        if (SZAIRI1Row.C201 == 1
                        || SZAIRI1Row.C401 == 1)
                        {
                            IsGassan = true;
                        }
                        else
                        {
                            IsGassan = false;
                        }

                        // The first row of a group is never a new group name, since there is
                        // nothing before it to compare with.
                        if (i == 0)
                        {
                            // 初行
                        }
                        else
                        {
                            // Names go through ChangeKubunName before they are compared, so names
                            // that map to the same group do not break a subtotal.
                            if (string.Compare(ChangeKubunName(n,SZAIRI1Row.C101), ChangeKubunName(n,(string)SZAIRI1Rows_[i - 1]["C101"])) != 0)
                            {
                                IsNewKubun = true;
                            }
                        }
                        // 小計
                        if (IsGassanKubun && IsNewKubun)
                        {
                            _Return = Write_Sum(_Return, SUMC220);
                            SUMC220 = SZAIRI1Row.C220;
                        }
                        else
                        {
                            SUMC220 += SZAIRI1Row.C220;
                        }
                        // 出力データの作成
                        _Return = IsNewCopy(_Return);
                        // The detail row is a detached copy, so the C155, C413 and C414 values
                        // written below stay out of the SZAIRI1 table.
                        _Return[_Return.Length - 1] = camelDataTableSZAIRI1.NewRow();
                        _Return[_Return.Length - 1].ItemArray = (object[])SZAIRI1Row.ItemArray.Clone();


                        // Looks up the co-owner row for this property by its C1; a null result
                        // leaves the copied values as they are.
                        SZAKYO1Row = CalculateCommon.IsSZAKYO1Row(DataManager, SZAIRI1Row.C1);
                        if (SZAKYO1Row != null)
                        {
                            if (IsGassan)
                            {
                                // 合算する場合
                                SZAKYO1Count = SZAKYO1Row.C102;
                                _Return = Write_SZAKYO1(_Return, SZAIRI1Row, SZAKYO1Count);
                            }
                            else
                            {
                                // 合算しない場合
                                _Return[_Return.Length - 1]["C155"] = SZAKYO1Row.C219;
                                _Return[_Return.Length - 1]["C413"] = SZAKYO1Row.C112;
                                _Return[_Return.Length - 1]["C414"] = SZAKYO1Row.C113;
                            }
                        }
                        TotalSUMC220 += SZAIRI1Row.C220;
                        AllSUMC220 += SZAIRI1Row.C220;

                        // Appends one extra row for each further co-owner after the detail row,
                        // grouped by C102 when merged and one per SZAKYO1 row otherwise.
                        _Return = Write_SZAKYO1(_Return, SZAIRI1Row, IsGassan, SZAKYO1Count);
                    }

                    // Groups with no rows write neither a subtotal nor a total.
                    if (SZAIRI1Rows_.Length != 0)
                    {
                        if (IsGassanKubun)
                        {
                            _Return = Write_Sum(_Return, SUMC220);
                        }
                        _Return = Write_TotalSum(_Return, TotalSUMC220);
                    }

                }
                
                if (IsDataRow)
                {
                    // 全財産計
                    _Return = Write_AllSum(_Return, AllSUMC220);
                }
                else
                {
                    // The placeholder has every column at its default except C2=999, for which
                    // Exec_JyokenZero returns false on both C220 and C155.
                    _Return = IsNewCopy(_Return);
                    _Return[_Return.Length - 1] = camelDataTableSZAIRI1.NewRow();
                    _Return[_Return.Length - 1].ItemArray = (object[])camelDataTableSZAIRI1.NewRow().ItemArray.Clone();
                    _Return[_Return.Length - 1]["C2"] = 999;					
                }

            }
            catch { }
            finally
            {
                this.DataManager.InvokeEvent = bev;
            }
            return _Return;
        }

        /// <summary>
        /// Maps a C101 name to the name used to spot group changes within the group given by C2.
        /// The literals contain ideographic spaces and must match the stored text exactly. Under
        /// C2=2 only the two names listed map to a shared name and every other name maps to an
        /// empty string; under C2=3 and C2=4 unlisted names pass through unchanged, as they do for
        /// any other C2.
        /// </summary>
        string ChangeKubunName(int C2_, string C101_)
        {
            switch (C2_)
            {
                case 2:
                    if(C101_ == "家\u3000\u3000\u3000\u3000屋" || C101_ == "構\u3000 築\u3000 物") {
                        return "家屋構築物";
                    }
                    return string.Empty;
                case 3:
                    switch(C101_) {
                        case "機\u3000\u3000\u3000\u3000械":
                        case "器\u3000\u3000\u3000\u3000具":
                        case "農\u3000 機\u3000 具":
                        case "減価償却資産":
                            return "減価償却資産";
                        case "商\u3000\u3000\u3000\u3000品":
                        case "製\u3000\u3000\u3000\u3000品":
                        case "半\u3000 製\u3000 品":
                        case "原\u3000 材\u3000 料":
                        case "農 産 物 等":
                            return "棚 卸 資 産";
                        default:
                            return C101_;
                    }
                case 4:
                    if (C101_ == "証券投資信託" || C101_ == "貸 付 信 託") {
                        return "受 益 証 券";
                    }
                    return C101_;

                default:
                    return C101_;
            }
        }

        /// <summary>
        /// Returns false only when the newest row's index, Length-1, is a positive multiple of
        /// PAGE_SZAIRI1, meaning that row opens a new page. Example with 15 per page: Length 16
        /// gives index 15, and 15 % 15 = 0, so false; Length 1, index 0, and a null array give
        /// true.
        /// </summary>
        bool IsTopHantei(DataRow[] _Return)
        {
            if (_Return != null)
            {
                if ((_Return.Length - 1) != 0)
                {
                    if (((_Return.Length - 1) % this.PAGE_SZAIRI1) != 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

		/// <summary>
		/// Sums C219 over every SZAKYO1 row of the property (C2 equal to its C1) with the given
		/// C102, taken in C5 order. It writes that sum to C155 of the last row and the Lcm result
		/// for the collected numerators C112 and denominators C113 to C413 and C414. If no row
		/// matches, C155 becomes 0. Exceptions are swallowed and the array is returned unchanged in
		/// length.
		/// </summary>
		DataRow[] Write_SZAKYO1(DataRow[] _Rows, DB.SZAIRI1Row SZAIRI1Row_, int C102_)
		{
			DB.SZAKYO1Row SZAKYO1Row = null;

			int[] Bunshi_ = null;
			int[] Bunbo_ = null;
			int Bunshi = 0;
			int Bunbo = 0;
			string Name_ = string.Empty;
			decimal C219 = 0;
			try
			{
				foreach (DataRow dataRow in (DataManager.T as DB).SZAKYO1.Select("C2=" + SZAIRI1Row_.C1.ToString() + " AND C102=" + C102_.ToString(), "C5"))
				{
					SZAKYO1Row = dataRow as DB.SZAKYO1Row;

                    this.DataSetting(ref Name_, ref Bunshi_, ref Bunbo_, ref C219, SZAKYO1Row.C111, SZAKYO1Row.C112, SZAKYO1Row.C113, SZAKYO1Row.C219);
                }

				// C155 is written before the fraction is worked out, so it is kept even if an Lcm
				// call throws.
				_Rows[_Rows.Length - 1]["C155"] = C219;

                // Lcm returns the numerator at index 0 and the denominator at index 1.
                Bunshi = SozokuUtility.Lcm(Bunshi_, Bunbo_)[0];
                Bunbo = SozokuUtility.Lcm(Bunshi_, Bunbo_)[1];
				_Rows[_Rows.Length - 1]["C413"] = Bunshi;
				_Rows[_Rows.Length - 1]["C414"] = Bunbo;
			}
			catch
			{
			}
			return _Rows;
		}
		/// <summary>
		/// Appends one co-owner row per extra owner of the property, in C5 order and only for rows
		/// with C5 above 1 and a nonzero C102. When merged, rows matching the C102 already written
		/// onto the detail row are left out, and rows sharing a C102 are combined into one. Each
		/// new row carries F1=true, so Exec_JyokenZero can tell it from a detail row.
		/// </summary>
		DataRow[] Write_SZAKYO1(DataRow[] _Rows, DB.SZAIRI1Row SZAIRI1Row_, bool IsGassan_, int C102_)
		{
			// Keys are C102 values; each value is a detached copy that builds up the merged
			// fraction and amount for that key.
			Dictionary<int,DataRow> dictionary = new Dictionary<int,DataRow>();
            DataRow DataRowTemp = null;
            DataRow DataRowTemp2 = null;
			try
			{
				if (IsGassan_)
				{
					foreach (DataRow dataRow in (DataManager.T as DB).SZAKYO1.Select("C2=" + SZAIRI1Row_.C1.ToString() + " AND C5>1 AND C102<>0 AND C102<>" + C102_.ToString(), "C5"))
					{
						DataRowTemp = dataRow as DataRow;

                        // Dictionaryの処理開始 -- 以下でDictionaryのKeyをもとに,登記名、濃尾、C219を集計処理をしている
                        if (dictionary.ContainsKey((int)DataRowTemp["C102"]))
						{
							// 共有の登記簿が登場したら、計算する
                            if (dictionary.TryGetValue((int)DataRowTemp["C102"], out DataRowTemp2))
                            {
								// Lcm is called once, so the numerator and the denominator are
								// both computed from the same inputs.
								int[] lcm_ = SozokuUtility.Lcm(new int[] { (int)DataRowTemp["C112"], (int)DataRowTemp2["C112"] }, new int[] { (int)DataRowTemp["C113"], (int)DataRowTemp2["C113"] });
								// The Lcm result is written over the first row's fraction, and
								// C219 is added to its running amount, so a third row with the
								// same C102 combines with the merged value.
								DataRowTemp2["C112"] = lcm_[0];
                                DataRowTemp2["C113"] = lcm_[1];
								DataRowTemp2["C219"] = (decimal)DataRowTemp2["C219"] + (decimal)DataRowTemp["C219"];
							}
						}
						else
						{
							// The first row seen for a C102 is copied into the SZAKYO1 copy so the
							// merging never changes the source table.
							DataRowTemp2 = this.camelDataTableSZAKYO1.NewRow();
							DataRowTemp2.ItemArray = (object[])DataRowTemp.ItemArray.Clone();
							dictionary.Add((int)DataRowTemp["C102"], DataRowTemp2);
						}
						// Dictionaryの処理終了
					}
					foreach (DB.SZAKYO1Row SZAKYO1Row in dictionary.Values)
					{
						_Rows = this.IsNewCopy(_Rows);
						_Rows[_Rows.Length - 1] = this.camelDataTableSZAIRI1.NewRow();
						_Rows[_Rows.Length - 1].ItemArray = (object[])this.camelDataTableSZAIRI1.NewRow().ItemArray.Clone();
						// The owner name from C111 goes to C153 and the merged amount and fraction
						// to C155, C413 and C414.
						_Rows[_Rows.Length - 1]["C153"] = SZAKYO1Row.C111;
						_Rows[_Rows.Length - 1]["C155"] = SZAKYO1Row.C219;
						_Rows[_Rows.Length - 1]["C413"] = SZAKYO1Row.C112;
						_Rows[_Rows.Length - 1]["C414"] = SZAKYO1Row.C113;
						_Rows[_Rows.Length - 1]["F1"] = true;
						// A co-owner row that starts a new page also gets the parent's C2, C111
						// and C112, so the page does not open without its property.
						if (!IsTopHantei(_Rows))
						{
							_Rows[_Rows.Length - 1]["C2"] = SZAIRI1Row_.C2;
							_Rows[_Rows.Length - 1]["C111"] = SZAIRI1Row_.C111;
							_Rows[_Rows.Length - 1]["C112"] = SZAIRI1Row_.C112;
						}
					}
				}
				else
				{
					// Unmerged: every co-owner row is written as it stands, with no grouping by
					// C102.
					foreach (DataRow dataRow in (DataManager.T as DB).SZAKYO1.Select("C2=" + SZAIRI1Row_.C1.ToString() + " AND C5>1 AND C102<>0", "C5"))
					{
						DataRowTemp = dataRow as DB.SZAKYO1Row;

						_Rows = this.IsNewCopy(_Rows);
						_Rows[_Rows.Length - 1] = this.camelDataTableSZAIRI1.NewRow();
						_Rows[_Rows.Length - 1].ItemArray = (object[])this.camelDataTableSZAIRI1.NewRow().ItemArray.Clone();
						_Rows[_Rows.Length - 1]["C153"] = DataRowTemp["C111"];
						_Rows[_Rows.Length - 1]["C155"] = DataRowTemp["C219"];
						_Rows[_Rows.Length - 1]["C413"] = DataRowTemp["C112"];
						_Rows[_Rows.Length - 1]["C414"] = DataRowTemp["C113"];
						_Rows[_Rows.Length - 1]["F1"] = true;
						if (!IsTopHantei(_Rows))
						{
							_Rows[_Rows.Length - 1]["C2"] = SZAIRI1Row_.C2;
							_Rows[_Rows.Length - 1]["C111"] = SZAIRI1Row_.C111;
							_Rows[_Rows.Length - 1]["C112"] = SZAIRI1Row_.C112;
						}
                     }
				}
			}
			catch
			{
			}
			return _Rows;
		}

		/// <summary>
		/// Appends C112 to the numerator array and C113 to the denominator array, adds C219 to the
		/// running sum and keeps the last C111 in Name_. Both arrays are created with one slot on
		/// the first call, when Bunshi_ is null, and always grow together, so their indexes line up
		/// for Lcm.
		/// </summary>
		void DataSetting(ref string Name_, ref int[] Bunshi_, ref int[] Bunbo_, ref decimal SUMC219_, string C111_, int C112_, int C113_, decimal C219_)
		{

            try
			{
				if (Bunshi_ == null)
				{
					Bunshi_ = new int[1];
					Bunbo_ = new int[1];
				}
				else
				{
					// The receiver is read before the argument assigns the new array, so the old
					// contents are copied into the new, one-longer array.
					Bunshi_.CopyTo(Bunshi_ = new int[Bunshi_.Length + 1], 0);
					Bunbo_.CopyTo(Bunbo_ = new int[Bunbo_.Length + 1], 0);
				}
				Name_ = C111_;
				Bunshi_[Bunshi_.Length - 1] = C112_;
				Bunbo_[Bunbo_.Length - 1] = C113_;
				SUMC219_ += C219_;
			}
			catch
			{
			}

		}

        /// <summary>
        /// Appends a subtotal row: every column at its default except C2=100 and C220 holding the
        /// amount.
        /// </summary>
        DataRow[] Write_Sum(DataRow[] _Rows, decimal Sum_)
        {
            try
            {
                _Rows = IsNewCopy(_Rows);
                _Rows[_Rows.Length - 1] = camelDataTableSZAIRI1.NewRow();
                _Rows[_Rows.Length - 1].ItemArray = (object[])camelDataTableSZAIRI1.NewRow().ItemArray.Clone();
                _Rows[_Rows.Length - 1]["C2"] = 100;
                _Rows[_Rows.Length - 1]["C220"] = Sum_;
            }
            catch { }

            return _Rows;
        }

        /// <summary>
        /// Appends a group-total row with C2=150; PRINT_KAKKO element 2 prints on it.
        /// </summary>
        DataRow[] Write_TotalSum(DataRow[] _Rows, decimal Sum_)
        {
            try
            {
                _Rows = IsNewCopy(_Rows);
                _Rows[_Rows.Length - 1] = camelDataTableSZAIRI1.NewRow();
                _Rows[_Rows.Length - 1].ItemArray = (object[])camelDataTableSZAIRI1.NewRow().ItemArray.Clone();
                _Rows[_Rows.Length - 1]["C2"] = 150;
                _Rows[_Rows.Length - 1]["C220"] = Sum_;
            }
            catch { }
            return _Rows;
        }

        /// <summary>
        /// Appends the grand-total row with C2=200, written once after all groups when any row was
        /// found.
        /// </summary>
        DataRow[] Write_AllSum(DataRow[] _Rows, decimal Sum_)
        {
            try
            {
                _Rows = IsNewCopy(_Rows);
                _Rows[_Rows.Length - 1] = camelDataTableSZAIRI1.NewRow();
                _Rows[_Rows.Length - 1].ItemArray = (object[])camelDataTableSZAIRI1.NewRow().ItemArray.Clone();
                _Rows[_Rows.Length - 1]["C2"] = 200;
                _Rows[_Rows.Length - 1]["C220"] = Sum_;
            }
            catch { }

            return _Rows;
        }

        /// <summary>
        /// Returns an array one slot longer with the old rows kept and the new last slot null;
        /// every caller fills that slot at once. A null input gives a one-slot array.
        /// </summary>
        DataRow[] IsNewCopy(DataRow[] _Rows)
        {
            try
            {
                if (_Rows == null)
                {
                    _Rows = new DataRow[1];
                }
                else
                {
                    // As in DataSetting, CopyTo runs on the old array, and the argument assigns
                    // the larger one to _Rows.
                    _Rows.CopyTo(_Rows = new DataRow[_Rows.Length + 1], 0);
                }
            }
            catch
            {
            }
            return _Rows;
        }

        /// <summary>
        /// Draw callbacks for the statement. Exec_JyokenZero answers per field from the row
        /// markers, and Exec_judgeJyoken sets visibility, text and position. Fields set in the
        /// PRINT_HANTEI case carry the current row's layout choice to the cases handled after it.
        /// </summary>
        class DrawS11000 : SozokuDrawClass
        {
            /// <summary>
            /// One-line schedule text used by PRINT_TOORI element 2; empty when no schedule
            /// applies.
            /// </summary>
            string camelMongon = string.Empty;

            /// <summary>
            /// Three switches copied from the inheritance-tax settings by ConfigSet on page 1.
            /// </summary>
            bool camelIsTP11_1;
            bool camelIsTP11_2;
            bool camelIsTP11_3;

            /// <summary>
            /// Layout of the share text: 0 none, 1 a fraction placed in PRINT_PATERN1, 3 a
            /// "(持分a/b)" text in PRINT_PATERN3.
            /// </summary>
            int camelPattern;
            bool camelIsPrintMotibun;			
            string[] camelMongon1;
			/// <summary>
			/// 0 for no schedule text, 1 for the two-line form (PRINT_TOORI elements 3 and 4), 2
			/// for the one-line form (elements 1 and 2).
			/// </summary>
			int camelMongoniti;
	
            /// <summary>
            /// Base X for the fraction brackets; the two lists are offsets indexed by text length
            /// minus 5, with 23 entries each, covering lengths 5 through 27.
            /// </summary>
            float PRINT_PATERN1_1_X = 123.9f;
            float[] PRINT_PATERN1_1_LEFTLIST = { 1.5f, 0.7f, 1.5f, 0.5f, 1.0f, 0.5f, 1.0f, 0.5f, 0.7f, 0.2f, 0.5f, 0, 0.3f, 0f, 0.2f, -0.4f, 0, -0.5f, 0.2f, -0.7f, -0.2f, 0, -0.5f };
            float[] PRINT_PATERN1_1_RIGHTLIST = { 0.5f, -0.2f, 0.5f, -0.2f, 0f, -0.2f, -0.2f, -0.5f, -0.2f, -0.5f, -0.5f, -0.8f, -0.5f, -1.0f, -0.5f, -1.0f, -0.5f, -1.0f, -1.0f, -1.3f, -1.0f, 0, -1.2f };
            /// <summary>
            /// Set by PRINT_PATERN1 element １ and read by elements ３ and ４ to move the brackets.
            /// </summary>
            float PRINT_PATERN1_1Size;
            float PRINT_PATERN1_1_PLUS_LEFT;
            float PRINT_PATERN1_1_PLUS_RIGHT;


			/// <summary>
			/// Delegate.Combine adds these handlers after any already registered, rather than
			/// replacing them.
			/// </summary>
			public DrawS11000(string id_, string printdll_, Hand.Fendevio.Lambda.DataManager dm_)
				: base(id_, printdll_, dm_)
			{
				this.onJyokenZero = 
                    (Hand.Fendevio.Lambda.Print.DrawClass.JyokenZero)System.Delegate.Combine(this.onJyokenZero, new Hand.Fendevio.Lambda.Print.DrawClass.JyokenZero(this.Exec_JyokenZero));
				this.onJudgeJyoken = 
                    (Hand.Fendevio.Lambda.Print.DrawClass.judgeJyoken)System.Delegate.Combine(this.onJudgeJyoken, new Hand.Fendevio.Lambda.Print.DrawClass.judgeJyoken(this.Exec_judgeJyoken));
            }

			/// <summary>
			/// Returns a per-field flag for row recno_ of the list named by the field. Any field
			/// not listed, and any exception such as a failed cast, gives false.
			/// </summary>
			public bool Exec_JyokenZero(Hand.Fendevio.Lambda.Print.FieldNameClass fieldname_, Hand.Fendevio.Lambda.DataManager dm_, int recno_)
			{
				try
				{
					string a = fieldname_.ToString();
					switch (a)
					{
						// Marker rows 100, 150 and 200 give true and the placeholder 999 gives
						// false; other rows give false when F1 marks them as co-owner rows and
						// true otherwise.
						case "SZAIRI_D_1_C220":
							switch ((int)base.DataRows[0][recno_]["C2"])
							{
                                case 100:
                                    return true;
                                case 150:
									return true;
								case 200:
                                    return true;
                                case 999:
                                    return false;
							}
							if ((bool)base.DataRows[0][recno_]["F1"])
							{
								return false;
							}
							return true;
						// Every marker row, placeholder included, gives false; detail and co-owner
						// rows give true.
						case "SZAIRI_D_1_C155":
							switch ((int)base.DataRows[0][recno_]["C2"])
							{
                                case 100:
                                    return false;
                                case 150:
									return false;
								case 200:
                                    return false;
                                case 999:
                                    return false;
							}
							return true;
						case "S11000_D_2_C13":
							// The bounds check comes first, since the second list can be shorter
							// than the page being drawn.
							if (base.DataRows[1].Length > recno_ && (string)base.DataRows[1][recno_]["C10"] != string.Empty)
							{
								return true;
							}
							break;
					}
				}
				catch
				{
				}
				return false;
			}
            
			/// <summary>
			/// Sets IsPrint, Text or Range on outrec_ for the field being drawn in row recno_.
			/// Several cases read fields set by PRINT_HANTEI, so they show the record that last
			/// went through that case.
			/// </summary>
			private void Exec_judgeJyoken(ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_, Hand.Fendevio.Lambda.DataManager dm_, int recno_)
            {
                string a = outrec_.FieldName.ToString();
                switch (a)
                {
                    case "PRINT_KAKKO":
                        // Element 1 prints only on subtotal rows (C2=100) and element 2 only on
                        // group and grand totals (150 or 200); other elements are left as they
                        // are.
                        a = outrec_.Jyoken.個別判定要素;
                        if (!(a == "1"))
                        {
                            if (!(a == "2"))
                            {
                            }
                            else
                            {
                                // 記事
                                switch ((int)base.DataRows[0][recno_]["C2"])
                                {
                                    case 150:
                                    case 200:
                                        outrec_.IsPrint = true;
                                        break;
                                    default:
                                        outrec_.IsPrint = false;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // 合算の時のみ
                            if ((int)base.DataRows[0][recno_]["C2"] == 100)
                            {
                                outrec_.IsPrint = true;
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                                return;
                            }
                        }
                        break;
                    case "PRINT_TOORI":
                        // Shown only with the third setting on; elements 1 and 2 need
                        // camelMongoniti 2, elements 3 and 4 need 1, and each sets its text even
                        // when hidden.
                        if (this.camelIsTP11_3)
                        {
                            a = outrec_.Jyoken.個別判定要素;
                            if (!(a == "1"))
                            {
                                if (!(a == "2"))
                                {
                                    if (!(a == "3"))
                                    {
                                        if (!(a == "4"))
                                        {
                                        }
                                        else
                                        {
                                            // 物権の種類更正内容が0円のとき +　合算無しまたは合算有り
                                            if (this.camelMongoniti == 1)
                                            {
                                                outrec_.IsPrint = true;
                                            }
                                            else
                                            {
                                                outrec_.IsPrint = false;
                                            }
                                            // The two-line array from PRINT_HANTEI replaces the
                                            // whole text; it is null when camelMongoniti is 0.
                                            outrec_.Text = this.camelMongon1;
                                        }
                                    }
                                    else
                                    {
                                        // 物件の種類と更正内容が０円のとき＋（）
										if (this.camelMongoniti == 1)
										{
											outrec_.IsPrint = true;
										}
										else
										{
											outrec_.IsPrint = false;
										}
										outrec_.Text[0] = "（）";
                                    }
                                }
                                else
                                {
									if (this.camelMongoniti == 2)
									{
										outrec_.IsPrint = true;
									}
									else
									{
										outrec_.IsPrint = false;
									}
									outrec_.Text[0] = this.camelMongon;
                                }
                            }
                            else
                            {
								if (this.camelMongoniti == 2)
								{
									outrec_.IsPrint = true;
								}
								else
								{
									outrec_.IsPrint = false;
								}
								outrec_.Text[0] = "（）";
                            }
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "SZAIRI_D_1_C111":
                        // Rows with C211 equal to 50 hide the property name and the C112 field.
                        if ((int)base.DataRows[0][recno_]["C211"] == 50)
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "SZAIRI_D_1_C112":

                        if ((int)base.DataRows[0][recno_]["C211"] == 50)
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "PRINT_HANTEI":
                        // Settings are read only while page 1 is drawn, and later pages reuse
                        // them.
                        if (base.CurPageNo == 1)
                        {
                            this.ConfigSet();
                        }

                        // A share counts when C171 and C172 are both numbers with a nonzero
                        // product.
                        if (this.IsEnableWariai((string)base.DataRows[0][recno_]["C171"], (string)base.DataRows[0][recno_]["C172"]))
                        {
                            if (this.camelIsTP11_1)
                            {
                                // Pattern 1 needs C121 at zero and C122 and C123 empty; any of
                                // them set gives pattern 3.
                                if ((decimal)base.DataRows[0][recno_]["C121"] == 0m && (string)base.DataRows[0][recno_]["C122"] == string.Empty && (string)base.DataRows[0][recno_]["C123"] == string.Empty)
                                {
                                    this.camelPattern = 1;
                                }
                                else
                                {
                                    this.camelPattern = 3;
                                }
                            }
                            else
                            {
                                this.camelPattern = 0;
                            }
                            this.camelIsPrintMotibun = true;
                        }
                        else
                        {
                            // 他の持分がない場合
                            this.camelPattern = 0;
                            this.camelIsPrintMotibun = false;
                        }

                        // The schedule text is chosen only when C219 is not 0 and C201 or C401
                        // is set. Otherwise the text is cleared.
                        if ((decimal)base.DataRows[0][recno_]["C219"] != 0m && ((byte)base.DataRows[0][recno_]["C201"] == 1 || (byte)base.DataRows[0][recno_]["C401"] == 1))
                        {
                            // C201 wins over C401 when both are 1.
                            if ((byte)base.DataRows[0][recno_]["C201"] == 1)
                            {
                                this.camelMongon = "11・11の2表の付表1のとおり";
                                this.camelMongon1 = new string[]{"11・11の2表の",
									"付表1のとおり"};
                            }
                            else if ((byte)base.DataRows[0][recno_]["C401"] == 1)
                            {
                                this.camelMongon = "11・11の2表の付表4のとおり";
                                this.camelMongon1 = new string[]{"11・11の2表の",
									"付表4のとおり"};
                            }
                            // The two-line form (1) is used only with C122 and C123 empty and no
                            // share; anything else gives the one-line form (2).
                            if ((string)base.DataRows[0][recno_]["C122"] == string.Empty
								&& (string)base.DataRows[0][recno_]["C123"] == string.Empty
								&& !this.IsEnableWariai((string)base.DataRows[0][recno_]["C171"], (string)base.DataRows[0][recno_]["C172"]))
							{
								this.camelMongoniti = 1;
							}
							else
							{
								this.camelMongoniti = 2;
							}
						}
						else
						{
							this.camelMongon = string.Empty;
							this.camelMongon1 = null;
							this.camelMongoniti = 0;
						}
                        break;
                    case "PRINT_PATERN1":
                        if (this.camelPattern == 1 && this.camelIsPrintMotibun)
                        {
                            a = outrec_.Jyoken.個別判定要素;
                            // These elements compare with full-width digits, unlike the other
                            // cases.
                            if (!(a == "１"))
                            {
                                if (!(a == "２"))
                                {
                                    if (!(a == "３"))
                                    {
                                        if (!(a == "４"))
                                        {
                                        }
                                        else
                                        {
                                            // Example: a fraction text of 7 characters gives size
                                            // 7/2 = 3 by integer division, a left offset of 1.5
                                            // and a right offset of 0.5, so element ３ goes to X
                                            // 123.9 - 4.5 = 119.4 and element ４ to 123.9 + 3.5 =
                                            // 127.4.
                                            if (this.PRINT_PATERN1_1Size != 0f)
                                            {
                                                outrec_.Range = new RectangleF(this.PRINT_PATERN1_1_X + (this.PRINT_PATERN1_1Size + this.PRINT_PATERN1_1_PLUS_RIGHT), outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (this.PRINT_PATERN1_1Size != 0f)
                                        {
                                            outrec_.Range = new RectangleF(this.PRINT_PATERN1_1_X - (this.PRINT_PATERN1_1Size + this.PRINT_PATERN1_1_PLUS_LEFT), outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                outrec_.Text[0] = SozokuUtility.StringWariai((string)base.DataRows[0][recno_]["C171"], (string)base.DataRows[0][recno_]["C172"], "/");
                                // Texts shorter than 5 characters set the size to 0, which leaves
                                // the bracket positions unchanged.
                                this.PRINT_PATERN1_1Size = ((outrec_.Text[0].Length >= 5) ? ((float)(outrec_.Text[0].Length / 2)) : 0f);
                                this.PRINT_PATERN1_1_PLUS_LEFT = ((outrec_.Text[0].Length >= 5) ? this.PRINT_PATERN1_1_LEFTLIST[outrec_.Text[0].Length - 5] : 0f);
                                this.PRINT_PATERN1_1_PLUS_RIGHT = ((outrec_.Text[0].Length >= 5) ? this.PRINT_PATERN1_1_RIGHTLIST[outrec_.Text[0].Length - 5] : 0f);
                            }
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "PRINT_PATERN3":
                        if (this.camelPattern == 3 && this.camelIsPrintMotibun)
                        {
                            outrec_.Text[0] = this.HisozokuMotibun((string)base.DataRows[0][recno_]["C171"], (string)base.DataRows[0][recno_]["C172"]);
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "SZAIRI_D_1_C118":
                    case "SZAIRI_D_1_C120":
                        // The text already held in the field is reformatted in place by the
                        // StringWariai overload that takes outrec_.
                        outrec_.Text[0] = SozokuUtility.StringWariai(outrec_.Text[0], false, ref outrec_);
                        break;
                    case "SZAIRI_D_1_C122":
                    case "SZAIRI_D_1_C123":
                        // Pattern 0 prints on element "0" and pattern 3 on element "3". When both
                        // values are nonzero they are joined with "×", when one is nonzero it
                        // prints alone, and when both are zero the field is hidden; pattern 1
                        // always hides it.
                        switch (this.camelPattern)
                        {
                            case 0:
                                if (outrec_.Jyoken.個別判定要素 == "0")
                                {
                                    if (SozokuUtility.StringToDecimal((string)base.DataRows[0][recno_]["C122"]) != 0m && SozokuUtility.StringToDecimal((string)base.DataRows[0][recno_]["C123"]) != 0m)
                                    {
                                        outrec_.Text[0] = SozokuUtility.StringWariai((string)base.DataRows[0][recno_]["C122"], (string)base.DataRows[0][recno_]["C123"], "×");
                                    }
                                    else if (SozokuUtility.StringToDecimal((string)base.DataRows[0][recno_]["C122"]) != 0m && SozokuUtility.StringToDecimal((string)base.DataRows[0][recno_]["C123"]) == 0m)
                                    {
                                        outrec_.Text[0] = SozokuUtility.StringWariai((string)base.DataRows[0][recno_]["C122"], false);
                                    }
                                    else if (SozokuUtility.StringToDecimal((string)base.DataRows[0][recno_]["C122"]) == 0m && SozokuUtility.StringToDecimal((string)base.DataRows[0][recno_]["C123"]) != 0m)
                                    {
                                        outrec_.Text[0] = SozokuUtility.StringWariai((string)base.DataRows[0][recno_]["C123"], false);
                                    }
                                    else
                                    {
                                        outrec_.IsPrint = false;
                                    }

                                }
                                else
                                {
                                    outrec_.IsPrint = false;
                                }
                                break;
                            case 1:
                                outrec_.IsPrint = false;
                                break;
                            case 3:
                                if (outrec_.Jyoken.個別判定要素 == "3")
                                {
                                    if (SozokuUtility.StringToDecimal((string)base.DataRows[0][recno_]["C122"]) != 0m && SozokuUtility.StringToDecimal((string)base.DataRows[0][recno_]["C123"]) != 0m)
                                    {
                                        outrec_.Text[0] = SozokuUtility.StringWariai((string)base.DataRows[0][recno_]["C122"], (string)base.DataRows[0][recno_]["C123"], "×");
                                    }
                                    else if (SozokuUtility.StringToDecimal((string)base.DataRows[0][recno_]["C122"]) != 0m && SozokuUtility.StringToDecimal((string)base.DataRows[0][recno_]["C123"]) == 0m)
                                    {
                                        outrec_.Text[0] = SozokuUtility.StringWariai((string)base.DataRows[0][recno_]["C122"], false);
                                    }
                                    else if (SozokuUtility.StringToDecimal((string)base.DataRows[0][recno_]["C122"]) == 0m && SozokuUtility.StringToDecimal((string)base.DataRows[0][recno_]["C123"]) != 0m)
                                    {
                                        outrec_.Text[0] = SozokuUtility.StringWariai((string)base.DataRows[0][recno_]["C123"], false);
                                    }
                                    else
                                    {
                                        outrec_.IsPrint = false;
                                    }
                                }
                                else
                                {
                                    outrec_.IsPrint = false;
                                }
                                break;
                        }
                        break;
                    case "PRINT_MOTIBUN":
                        if (this.camelIsTP11_2)
                        {
                            // A zero numerator or denominator hides the share.
                            if ((int)base.DataRows[0][recno_]["C413"] * (int)base.DataRows[0][recno_]["C414"] != 0)
                            {
                                // Integer division hides any share whose quotient is 1, such as
                                // 3/3, while 1/2 gives 0 and prints "(持分1/2)".
                                if ((int)base.DataRows[0][recno_]["C413"] / (int)base.DataRows[0][recno_]["C414"] == 1)
                                {
                                    outrec_.IsPrint = false;
                                }
                                else
                                {
                                    outrec_.Text[0] = "(持分" + base.DataRows[0][recno_]["C413"] + "/" + base.DataRows[0][recno_]["C414"] + ")";
                                }
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                            }
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }

                        break;
                }
            }		

            /// <summary>
            /// Returns false for an empty value, a value that fails to convert, or a zero product.
            /// </summary>
            private bool IsEnableWariai(string C171_, string C172_)
            {
                try
                {
                    if (C171_ == string.Empty || C172_ == string.Empty)
                    {
                        return false;
                    }
                    if (Convert.ToDecimal(C171_) * Convert.ToDecimal(C172_) != 0)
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
            /// Returns an empty string if the fraction formatting throws.
            /// </summary>
            private string HisozokuMotibun(string C171_, string C172_)
            {
                string _Return = string.Empty;
                try
                {
                    _Return = "(持分" + SozokuUtility.StringWariai(C171_, C172_, "/") + ")";
                }
                catch
                {
                }
                return _Return;
            }

            /// <summary>
            /// Loads the three TP11 switches from the shared configuration instance; PRINT_HANTEI
            /// calls it on page 1.
            /// </summary>
            void ConfigSet()
            {
                Hand.Fendevio.FendevioCommon2.ConfigSettingSozok config_sozok = Hand.Fendevio.Lambda.ConfigManager.GetInstance().Setting.SozokSetting;
                this.camelIsTP11_1 = config_sozok.IsTP11_1_1;
                this.camelIsTP11_2 = config_sozok.IsTP11_1_2;
                this.camelIsTP11_3 = config_sozok.IsTP11_1_3;
            }
        }// end DrawS11000
    } // end PrintS11000
}// end Hand.Fendevio.Sozok31
