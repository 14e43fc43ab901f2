#pragma warning disable 1591

using System;

namespace Hand.Fendevio.Sozok31
{
	partial class Table_HHZ000
	{
		#region コード
		/// <summary>
		/// ActiveRowを一つ下に移動
		/// </summary>
		/// <param name="D"></param>
		/// <param name="mdi_"></param>
		public override void EditDown(Hand.Fendevio.Lambda.DataManager D, Hand.Fendevio.Lambda.FormMDIBase mdi_)
		{
			bool FlagCalcState = false;
            bool InvokeEvent = D.InvokeEvent;
			System.Data.DataRow dr = null;
			string TableName = string.Empty;
			int C3 = 0;
			System.Data.DataRow[] selRow = null;

			try
			{
				dr = mdi_.GetActiveRow();
				TableName = dr.Table.TableName;
                D.InvokeEvent = false;

				switch (TableName)
				{
					case "HHZ0102":
						C3 = (int)mdi_.GetActiveRow()["C3"];
						selRow = D.T.Tables[TableName].Select("C1=" + dr["C1"].ToString() + " AND C3=" + (C3 + 1));
						if (selRow.Length == 1)
						{
							FlagCalcState = true;
							if ((int)dr["C3"] == 1)
							{
								dr["C12"] = string.Empty;
							}
							dr["C3"] = selRow[0]["C3"];
							selRow[0]["C3"] = C3;
						}
						break;

					default:
						if (TableName == "HHZ0502" || TableName == "HHZ0503")
						{
							C3 = (int)mdi_.GetActiveRow()["C3"];
							selRow = D.T.Tables[TableName].Select("C1=" + dr["C1"].ToString() + " AND C3=" + (C3 + 1));
							if (selRow.Length == 1)
							{
								FlagCalcState = true;
								dr["C3"] = selRow[0]["C3"];
								selRow[0]["C3"] = C3;
							}
						}
						break;
				}
			}
			catch (Exception ex)
			{
				return;
			}
			finally
			{
                D.InvokeEvent = InvokeEvent;
				try
				{
					if (FlagCalcState)
					{
						//計算式
                        D.ForcedInvokeCalculate(TableName.Substring(0, 6));
						//コントロールイベント
						if (mdi_.Parent.Parent is Hand.Fendevio.Lambda.FormMainBase)
						{
							(mdi_.Parent.Parent as Hand.Fendevio.Lambda.FormMainBase).RedrawMDIChildren();
						}
						//移動
						if (mdi_.GetActiveRowIndex() + 1 < (mdi_.Row as Hand.Fendevio.Lambda.Controls.Rows).DataRows.Length)
						{
							mdi_.MoveFieldNo(mdi_.GetActiveFldNo(), mdi_.GetActiveRowIndex() + 1);
						}
						//状態更新
						mdi_.StateChange();
						mdi_.MoveFieldNo(mdi_.GetActiveFldNo(), mdi_.GetActiveRowIndex());
						if (TableName == "HHZ0102")
						{
							ControlRadioButton();
						}
					}
				}
				catch (Exception ex)
				{ }
			}
		}

		/// <summary>
		/// 複製点（二重行）
		/// </summary>
		/// <param name="D"></param>
		/// <param name="mdi_"></param>
		public override void EditInsert(Hand.Fendevio.Lambda.DataManager D, Hand.Fendevio.Lambda.FormMDIBase mdi_)
		{
			bool FlagCalcState = false;
            bool InvokeEvent = D.InvokeEvent;
			System.Data.DataRow dr = null;
			string TableName = string.Empty;
			int key = 0;
			int key3 = 0;

			try
			{
				dr = mdi_.GetActiveRow();
				TableName = dr.Table.TableName;
                D.InvokeEvent = false;
				switch (TableName)
				{
					case "HHZ0102":
						break;

					default:
						if (TableName == "HHZ0502" || TableName == "HHZ0503")
						{
							key = (int)dr["C1"];
							key3 = (int)dr["C3"];

							if (IsMaxDataHantei(D, TableName, "C1=" + key.ToString()))
							{
								if ((GetIsFinalRow()) || IsEnableInputData(D, IsFinalDataRow(D, TableName, "C3", "C1=" + key.ToString())))
								{
									D.MessageManKobetu.MessageShow("SOZOKI007");
								}
								else
								{
									FlagCalcState = true;
									INSERT_HHZ(D, dr, IsFinalDataRow(D, TableName, "C3", "C1=" + key.ToString()), TableName, key3);
								}
							}
							else
							{
								FlagCalcState = true;
								INSERT_HHZ(D, dr, null, TableName, key3);
							}
						}
						break;
				}
			}
			catch (Exception ex)
			{
				return;
			}
			finally
			{
                D.InvokeEvent = InvokeEvent;

				try
				{
					if (FlagCalcState)
					{
						//計算式
                        D.ForcedInvokeCalculate(TableName.Substring(0, 6));
						//コントロールイベント
						if (mdi_.Parent.Parent is Hand.Fendevio.Lambda.FormMainBase)
						{
							(mdi_.Parent.Parent as Hand.Fendevio.Lambda.FormMainBase).RedrawMDIChildren();
						}
						//状態更新
						mdi_.StateChange();
						mdi_.MoveFieldNo(mdi_.GetActiveFldNo(), mdi_.GetActiveRowIndex());
					}
				}
				catch (Exception ex)
				{ }
			}
		}

		/// <summary>
		/// 複製点（一行）
		/// </summary>
		/// <param name="D"></param>
		/// <param name="mdi_"></param>
		/// <param name="TableName_"></param>
		public override void INSERT_NEW(Hand.Fendevio.Lambda.DataManager D, Hand.Fendevio.Lambda.FormMDIBase mdi_, string TableName_)
		{
			System.Data.DataRow dr = null;
			System.Data.DataRow dr_ = null;
			object viewidx = null;
            bool InvokeEvent = D.InvokeEvent;

			try
			{
				dr_ = mdi_.GetActiveRow();
                D.InvokeEvent = false;
				//最新データ行追加
				dr = D.T.Tables[TableName_].NewRow();
				//表示順の作成
				viewidx = D.T.Tables[TableName_].Compute("MAX(VIEWIDX)", string.Empty);
				dr["VIEWIDX"] = (viewidx is DBNull) ? 1 : (int)viewidx + 1;
				//画面上key作成
				switch (TableName_)
				{
					default:
						//2階層
						dr["C1"] = (int)dr_["C1"];
						viewidx = D.T.Tables[TableName_].Compute("MAX(C3)", "C1=" + dr_["C1"].ToString());
						dr["C3"] = (viewidx is DBNull) ? 1 : (int)viewidx + 1;
						D.T.Tables[TableName_].Rows.Add(dr);
						break;
				}
			}
			catch (Exception ex)
			{ }
			finally
			{
                D.InvokeEvent = InvokeEvent;
			}
		}

		/// <summary>
		/// 複製点(二重行）
		/// </summary>
		/// <param name="D"></param>
		/// <param name="TableName_">Table名</param>
		/// <param name="C1_">自分のKey</param>
		/// <param name="C3_">表示順</param>
		/// <returns></returns>
		private void INSERT_HHZ(Hand.Fendevio.Lambda.DataManager D, string TableName_, int C1_, int C3_)
		{
			System.Data.DataRow dr = null;
            bool InvokeEvent = D.InvokeEvent;
			
			try
			{
				//InvokeEvent
                D.InvokeEvent = false;
				//最新データ行追加
				dr = D.T.Tables[TableName_].NewRow();
				dr["VIEWIDX"] = (D.T.Tables[TableName_].Compute("MAX(VIEWIDX)", string.Empty) is DBNull) ? 1 : (int)D.T.Tables[TableName_].Compute("MAX(VIEWIDX)", string.Empty) + 1;
				dr["C1"] = C1_;
				dr["C3"] = C3_;
				D.T.Tables[TableName_].Rows.Add(dr);
			}
			catch (Exception ex)
			{ }
			finally
			{
                D.InvokeEvent = InvokeEvent;
			}
		}

		/// <summary>
		/// 複製点(二重行）
		/// </summary>
		/// <param name="D"></param>
		/// <param name="TableName_"></param>
		/// <param name="ActiveRow_"></param>
		private void INSERT_HHZ(Hand.Fendevio.Lambda.DataManager D, System.Data.DataRow ActiveRow_, System.Data.DataRow FinalRow_, string TableName_, int C3_)
		{
			System.Data.DataRow dr = null;
			System.Data.DataRow[] penRows = null;
			object viewidx = null;

			try
			{
				//プレ行削除
				if (FinalRow_ != null)
				{
					D.T.Tables[TableName_].Rows.Remove(FinalRow_);
				}
				//最新データ行追加
				dr = D.T.Tables[TableName_].NewRow();
				//表示順の作成
				viewidx = D.T.Tables[TableName_].Compute("MAX(VIEWIDX)", null);
				dr["VIEWIDX"] = (viewidx is DBNull) ? 1 : (int)viewidx + 1;
				//画面上key作成
				dr["C1"] = ActiveRow_["C1"];
				dr["C3"] = ActiveRow_["C3"];
				//後の行の表示順を加算
				penRows = D.T.Tables[TableName_].Select("C1=" + ActiveRow_["C1"].ToString() + " AND C3>=" + C3_.ToString(), "C3");
				for (int i = 0; i < penRows.Length; i++)
				{
					penRows[i]["C3"] = C3_ + (i + 1);
				}
				D.T.Tables[TableName_].Rows.Add(dr);
			}
			catch (Exception ex)
			{ }
		}

		/// <summary>
		/// 削除点
		/// </summary>
		/// <param name="D"></param>
		/// <param name="ActiveRow_"></param>
		/// <param name="TableName_"></param>
		/// <param name="Where_"></param>
		private void DELETE_HHZ(Hand.Fendevio.Lambda.DataManager D, System.Data.DataRow ActiveRow_, string TableName_, string Where_)
		{
            bool InvokeEvent = D.InvokeEvent;
			System.Data.DataRow[] penRows = null;

			try
			{
                D.InvokeEvent = false;
				D.T.Tables[TableName_].Rows.Remove(ActiveRow_);
				//後の行の表示順を振り直し
				penRows = D.T.Tables[TableName_].Select(Where_, "C3");
				for (int i = 0; i < penRows.Length; i++)
				{
					penRows[i]["C3"] = (int)(i + 1);
				}
			}
			catch (Exception ex)
			{ }
			finally
			{
                D.InvokeEvent = InvokeEvent;
			}
		}

		/// <summary>
		/// 複製点関数　共通判定部分
		/// </summary>
		/// <param name="D"></param>
		/// <param name="TableName_"></param>
		/// <param name="C1_"></param>
		/// <returns></returns>
		private bool IsMaxDataHantei(Hand.Fendevio.Lambda.DataManager D, string TableName_, int C1_)
		{
			object C3 = null;
			bool rtn = false;
			
			try
			{
				C3 = D.T.Tables[TableName_].Compute("COUNT(VIEWIDX)", "C1=" + C1_.ToString());
				rtn = !(C3 is DBNull) && (int)C3 == cameMaxData;
			}
			catch (Exception ex)
			{
				rtn = false;
			}
			return rtn;
		}

		/// <summary>
		/// データ入力かどうか畔定
		/// </summary>
		/// <param name="D"></param>
		/// <param name="ActiveRow_"></param>
		/// <returns></returns>
		public override bool IsEnableInputData(Hand.Fendevio.Lambda.DataManager D, System.Data.DataRow ActiveRow_)
		{
			bool ret = false;
			try
			{
				switch (ActiveRow_.Table.TableName)
				{
					case "HHZ0102":
						if ((string)ActiveRow_["C11"] != string.Empty
							|| (string)ActiveRow_["C12"] != string.Empty
							|| (string)ActiveRow_["C13"] != string.Empty
							|| (string)ActiveRow_["C14"] != string.Empty
							|| (decimal)ActiveRow_["C15"] != 0
							|| (decimal)ActiveRow_["C16"] != 0
							|| (decimal)ActiveRow_["C17"] != 0
							|| (string)ActiveRow_["C18"] != string.Empty
							|| (string)ActiveRow_["C19"] != string.Empty)
						{
							ret = true;//入力チェック
						}
						break;

					default:
						if (ActiveRow_.Table.TableName == "HHZ0502"
							|| ActiveRow_.Table.TableName == "HHZ0503")
						{
							if ((string)ActiveRow_["C101"] != string.Empty
								|| (decimal)ActiveRow_["C102"] != 0
								|| (decimal)ActiveRow_["C103"] != 0
								|| (string)ActiveRow_["C104"] != string.Empty)
							{
								ret = true;//入力チェック
							}
							break;
						}
						break;
				}
			}
			catch (Exception ex)
			{
				return ret;
			}
			return ret;
		}
		#endregion

		#region Designer Management

		#region インデックス変更
		/// <summary>
		/// 入力欄最初のフィールドに移動
		/// </summary>
		protected override void ChangeIndex_MoveFirstField()
		{
			try
			{
				ultraTabControl1.SelectedTab = ultraTabControl1.Tabs[0];
				base.MoveFieldNo(rowList1, "HHZ010_D_1_C11", true);
				if (laRadioGroup3.Visible)
				{
					laRadioGroup3.Visible = false;
				}
				if (laRadioGroup4.Visible)
				{
					laRadioGroup4.Visible = false;
				}
				if (laRadioGroup5.Visible)
				{
					laRadioGroup5.Visible = false;
				}
			}
			catch (Exception ex)
			{
			}
		}
		#endregion

		#region 表示内容更新
		/// <summary>
		/// データ部分のコントロールを更新
		/// </summary>
		protected override void TargetReflesh()
		{
			//タブの表示・非表示に従った条件分岐
			if (ultraTabControl1.Tabs[0].Visible)
			{
				//再描写
				rowList1.Refresh();
				rowList2.Refresh();
				rowList3.Refresh();
				rowList4.Refresh();
			}
			if (ultraTabControl1.Tabs[1].Visible)
			{
				//再描写
				rowList5.Refresh();
			}
			if (ultraTabControl1.Tabs[2].Visible)
			{
				//再描写
				rowList6.Refresh();
			}
			if (ultraTabControl1.Tabs[3].Visible)
			{
				//再描写
				rowList7.Refresh();
			}
			if (ultraTabControl1.Tabs[4].Visible)
			{
				//再描写
				rowList8.Refresh();
			}
			if (ultraTabControl1.Tabs[5].Visible)
			{
			//再描写
				rowList9.Refresh();
				rowList10.Refresh();
				rowList11.Refresh();
				rowList12.Refresh();
			}
			if (ultraTabControl1.Tabs[6].Visible)
			{
				//再描写
				rowList13.Refresh();
			}
			if (ultraTabControl1.Tabs[7].Visible)
			{
				//再描写
				rowList14.Refresh();
			}
			if (ultraTabControl1.Tabs[8].Visible)
			{
				//再描写
				rowList15.Refresh();
			}
		}
		#endregion

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion
	}
}

#pragma warning restore 1591
