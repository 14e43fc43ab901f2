/*
 * Keyboard navigation, row editing and focus handling for a tabbed MDI entry form. MovingCell
 * routes arrow, Return and Tab keys between the detail grids (meisai) and footers of several row
 * lists, and falls back to the base class when no route claims the key. RowAdd, EditDelete,
 * EditPaste and EditUp act on the HHZ0102, HHZ0502 and HHZ0503 tables by rewriting the key columns
 * C1, C3 and VIEWIDX. After changing rows they force a recalculation keyed by the first six
 * characters of the table name and redraw the MDI children. ChangeRowEditStateEx sets which edit
 * buttons are enabled, and ControlRadioButton shows or hides three radio groups from values in the
 * first row of rowList4.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// Table_HHZ000
    /// </summary>
    public partial class Table_HHZ000 : Hand.Fendevio.Lambda.FormMDIBaseSozok3
    {
        #region Overrideメソッド

        /// <summary>
        /// 移動先決定
        /// </summary>
        /// <param name="e_"></param>
        public override void FormMDIBase_MovingCell(Hand.Fendevio.Lambda.Controls.MoveEventArgs e_)
        {
            // Dispatch is first by the selected tab's index, then by the field number (FNo) of the
            // cell being left. Only tabs 0 and 5 have custom routes, so on every other tab the key
            // goes to the base navigation in finally.
            try
            {
                switch (ultraTabControl1.SelectedTab.Index)
                {
                    // Tab 0 links the rowList1 detail, the multi-row rowList2 detail with its
                    // footer, and the rowList4 detail.
                    case 0:
                        switch (e_.FNo)
                        {
                            // Down from C66, C67 or C68 jumps into the first row (index 0) of the
                            // rowList2 detail at column C11.
                            case "HHZ010_D_1_C66":
                            case "HHZ010_D_1_C67":
                            case "HHZ010_D_1_C68":
                                if (e_.KeyEventArgs.KeyCode == Keys.Down)
                                {
                                    rowList2.meisai.MoveFieldNo("HHZ010_D_2_C11", 0); e_.Handled = true;
                                }
                                break;

                            // C16 leaves forward into rowList2's first row on Down, or on Return
                            // or Tab without Shift. Shift+Return and Shift+Tab are left to the
                            // base class.
                            case "HHZ010_D_1_C16":
                                if (e_.KeyEventArgs.KeyCode == Keys.Down
                                    || (!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return)
                                    || (!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab))
                                {
                                    rowList2.meisai.MoveFieldNo("HHZ010_D_2_C11", 0); e_.Handled = true;
                                }
                                break;

                            // The two ifs are independent. On the first row, a backward key goes
                            // to C16 and Up goes to C66. With a single row, that row is both first
                            // and final, so Up reaches rowList1 and Down reaches footer field
                            // T_1_1_1.
                            case "HHZ010_D_2_C11":
                                if ((this.GetIsFirstRow() && e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return)
                                    || (this.GetIsFirstRow() && e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab))
                                {
                                    rowList1.meisai.MoveFieldNo("HHZ010_D_1_C16"); e_.Handled = true;
                                }

                                if (this.GetIsFirstRow() && e_.KeyEventArgs.KeyCode == Keys.Up)
                                {
                                    rowList1.meisai.MoveFieldNo("HHZ010_D_1_C66"); e_.Handled = true;
                                }
                                else if (this.GetIsFinalRow() && e_.KeyEventArgs.KeyCode == Keys.Down)
                                {
                                    rowList2.footer.MoveFieldNo("HHZ010_T_1_1_1"); e_.Handled = true;
                                }

                                break;
                            // These columns share the first-row Up rule. Down from the final row
                            // picks the footer field by column: C15 goes to T_1_1_2, C16 and C18
                            // go to T_1_1_5, and C12, C13 and C14 go to T_1_1_1.
                            case "HHZ010_D_2_C12":
                            case "HHZ010_D_2_C13":
                            case "HHZ010_D_2_C14":
                            case "HHZ010_D_2_C15":
                            case "HHZ010_D_2_C16":
                            case "HHZ010_D_2_C18":
                                if (this.GetIsFirstRow() && e_.KeyEventArgs.KeyCode == Keys.Up)
                                {
                                    rowList1.meisai.MoveFieldNo("HHZ010_D_1_C66"); e_.Handled = true;
                                }
                                else if (this.GetIsFinalRow() && e_.KeyEventArgs.KeyCode == Keys.Down)
                                {
                                    switch (e_.FNo)
                                    {
                                        case "HHZ010_D_2_C15":
                                            rowList2.footer.MoveFieldNo("HHZ010_T_1_1_2"); break;
                                        case "HHZ010_D_2_C16":
                                        case "HHZ010_D_2_C18":
                                            rowList2.footer.MoveFieldNo("HHZ010_T_1_1_5"); break;
                                        default:
                                            rowList2.footer.MoveFieldNo("HHZ010_T_1_1_1"); break;
                                    }
                                    // Handled is set once after the inner switch, so every branch
                                    // of it stops the base navigation.
                                    e_.Handled = true;
                                }
                                break;
                            // For C19 the first-row Up check is tested first. On the final row,
                            // forward Return or Tab goes to T_1_1_1, and Down goes to T_1_1_5.
                            case "HHZ010_D_2_C19":
                                if (this.GetIsFirstRow() && e_.KeyEventArgs.KeyCode == Keys.Up)
                                {
                                    rowList1.meisai.MoveFieldNo("HHZ010_D_1_C66"); e_.Handled = true;
                                }
                                else if (this.GetIsFinalRow() &&
                                   ((!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return) || (!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab)))
                                {
                                    rowList2.footer.MoveFieldNo("HHZ010_T_1_1_1"); e_.Handled = true;
                                }
                                else if (this.GetIsFinalRow() && e_.KeyEventArgs.KeyCode == Keys.Down)
                                {
                                    rowList2.footer.MoveFieldNo("HHZ010_T_1_1_5"); e_.Handled = true;
                                }
                                break;
                            // Footer fields return to the last detail row by passing RowsCount - 1
                            // as the row index. For example, with 4 rows, Up from T_1_1_1 lands on
                            // row 3 at C14, and a backward key lands on row 3 at C19.
                            case "HHZ010_T_1_1_1":
                                if (e_.KeyEventArgs.KeyCode == Keys.Up)
                                {
                                    rowList2.meisai.MoveFieldNo("HHZ010_D_2_C14", rowList2.meisai.RowsCount - 1); e_.Handled = true;
                                }
                                else if (e_.KeyEventArgs.KeyCode == Keys.Down)
                                {
                                    rowList4.meisai.MoveFieldNo("HHZ010_D_1_C301"); e_.Handled = true;
                                }
                                else if ((e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return) ||
                                    (e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab))
                                {
                                    rowList2.meisai.MoveFieldNo("HHZ010_D_2_C19", rowList2.meisai.RowsCount - 1); e_.Handled = true;
                                }
                                break;
                            // T_1_1_2 and T_1_1_5 only handle Up, returning to the detail column
                            // they were reached from (C15 and C16).
                            case "HHZ010_T_1_1_2":
                                if (e_.KeyEventArgs.KeyCode == Keys.Up)
                                {
                                    rowList2.meisai.MoveFieldNo("HHZ010_D_2_C15", rowList2.meisai.RowsCount - 1); e_.Handled = true;
                                }
                                break;
                            // Down from T_1_1_3 moves into rowList4; other keys are left to the
                            // base class.
                            case "HHZ010_T_1_1_3":
                                if (e_.KeyEventArgs.KeyCode == Keys.Down)
                                {
                                    rowList4.meisai.MoveFieldNo("HHZ010_D_1_C301"); e_.Handled = true;
                                }
                                break;
                            case "HHZ010_T_1_1_5":
                                if (e_.KeyEventArgs.KeyCode == Keys.Up)
                                {
                                    rowList2.meisai.MoveFieldNo("HHZ010_D_2_C16", rowList2.meisai.RowsCount - 1); e_.Handled = true;
                                }
                                break;
                            // T_1_1_6 is the forward exit of the rowList2 footer: Return or Tab
                            // without Shift, or Down, moves into rowList4 at C301.
                            case "HHZ010_T_1_1_6":
                                if ((!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return)
                                    || (!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab)
                                    || (e_.KeyEventArgs.KeyCode == Keys.Down))
                                {
                                    rowList4.meisai.MoveFieldNo("HHZ010_D_1_C301"); e_.Handled = true;
                                }
                                break;
                            // C301 mirrors the footer exits: backward keys return to T_1_1_6, and
                            // Up returns to T_1_1_1.
                            case "HHZ010_D_1_C301":
                                if ((e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return) ||
                                    (e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab))
                                {
                                    rowList2.footer.MoveFieldNo("HHZ010_T_1_1_6"); e_.Handled = true;
                                }
                                else if (e_.KeyEventArgs.KeyCode == Keys.Up)
                                {
                                    rowList2.footer.MoveFieldNo("HHZ010_T_1_1_1"); e_.Handled = true;
                                }
                                break;
                        }
                        break;
                    // Tab 5 links rowList9 (detail D_2, footer T_1), rowList10 (detail D_3, footer
                    // T_2), rowList11 and rowList12. None of these branches sets e_.Handled, so
                    // the base navigation in finally still runs after each MoveFieldNo here.
                    case 5:
                        switch (e_.FNo)
                        {
                            #region 被相続人領域
                            // Down from C102 or C103 on the final rowList9 row goes to the footer
                            // field under the same position (T_1_1_1 and T_1_1_2).
                            case "HHZ050_D_2_C102":
                                if (this.GetIsFinalRow() && e_.KeyEventArgs.KeyCode == Keys.Down)
                                {
                                    rowList9.footer.MoveFieldNo("HHZ050_T_1_1_1");
                                }
                                break;

                            case "HHZ050_D_2_C103":
                                if (this.GetIsFinalRow() && e_.KeyEventArgs.KeyCode == Keys.Down)
                                {
                                    rowList9.footer.MoveFieldNo("HHZ050_T_1_1_2");
                                }
                                break;

                            // On the final row, Down from C104 goes to T_1_1_3, and forward Return
                            // or Tab goes to the first footer field, T_1_1_1. On any other row,
                            // nothing is routed here.
                            case "HHZ050_D_2_C104":
                                if (this.GetIsFinalRow())
                                {
                                    if (e_.KeyEventArgs.KeyCode == Keys.Down)
                                    {
                                        rowList9.footer.MoveFieldNo("HHZ050_T_1_1_3");
                                    }
                                    else if ((!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return) ||
                                   (!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab))
                                    {
                                        rowList9.footer.MoveFieldNo("HHZ050_T_1_1_1");
                                    }
                                }
                                break;

                            // Footer fields go back to the last rowList9 row (RowsCount - 1). From
                            // T_1_1_1, Up goes to C102 and backward keys go to C104, the column
                            // whose forward exit leads here.
                            case "HHZ050_T_1_1_1":
                                if (e_.KeyEventArgs.KeyCode == Keys.Up)
                                {
                                    rowList9.meisai.MoveFieldNo("HHZ050_D_2_C102", rowList9.meisai.RowsCount - 1);
                                }
                                else if ((e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return) ||
                                    (e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab))
                                {
                                    rowList9.meisai.MoveFieldNo("HHZ050_D_2_C104", rowList9.meisai.RowsCount - 1);
                                }
                                break;

                            case "HHZ050_T_1_1_2":
                                if (e_.KeyEventArgs.KeyCode == Keys.Up)
                                {
                                    rowList9.meisai.MoveFieldNo("HHZ050_D_2_C103", rowList9.meisai.RowsCount - 1);
                                }
                                break;

                            case "HHZ050_T_1_1_3":
                                if (e_.KeyEventArgs.KeyCode == Keys.Up)
                                {
                                    rowList9.meisai.MoveFieldNo("HHZ050_D_2_C104", rowList9.meisai.RowsCount - 1);
                                }
                                break;

                            // T_1_1_9 and T_1_1_10 drop down into rowList11 at C420.
                            case "HHZ050_T_1_1_9":
                            case "HHZ050_T_1_1_10":
                                if (e_.KeyEventArgs.KeyCode == Keys.Down)
                                {
                                    rowList11.meisai.MoveFieldNo("HHZ050_D_1_C420");
                                }
                                break;
                            // From T_1_1_11, forward keys go to the first row (index 0) of
                            // rowList10 at C101, and Down goes to rowList11.
                            case "HHZ050_T_1_1_11":
                                if ((!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return) ||
                                    (!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab))
                                {
                                    rowList10.meisai.MoveFieldNo("HHZ050_D_3_C101", 0);
                                }
                                else if (e_.KeyEventArgs.KeyCode == Keys.Down)
                                {
                                    rowList11.meisai.MoveFieldNo("HHZ050_D_1_C420");
                                }
                                break;
                            #endregion

                            #region 第1順位相続人領域
                            // On the first rowList10 row, a backward key from C101 returns to
                            // T_1_1_11, reversing the route above. Because && binds tighter than
                            // ||, this condition reads as first row AND (Shift+Return OR
                            // Shift+Tab).
                            case "HHZ050_D_3_C101":
                                if (this.GetIsFirstRow() && (e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return ||
                                    e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab))
                                {
                                    rowList9.footer.MoveFieldNo("HHZ050_T_1_1_11");
                                }
                                break;

                            case "HHZ050_D_3_C102":
                                if (this.GetIsFinalRow() && e_.KeyEventArgs.KeyCode == Keys.Down)
                                {
                                    rowList10.footer.MoveFieldNo("HHZ050_T_2_1_1");
                                }
                                break;

                            case "HHZ050_D_3_C103":
                                if (this.GetIsFinalRow() && e_.KeyEventArgs.KeyCode == Keys.Down)
                                {
                                    rowList10.footer.MoveFieldNo("HHZ050_T_2_1_2");
                                }
                                break;

                            // The rowList10 pattern matches rowList9: on the final row, Down goes
                            // to T_2_1_3 and forward Return or Tab goes to T_2_1_1.
                            case "HHZ050_D_3_C104":
                                if (this.GetIsFinalRow() && e_.KeyEventArgs.KeyCode == Keys.Down)
                                {
                                    rowList10.footer.MoveFieldNo("HHZ050_T_2_1_3");
                                }
                                else if (this.GetIsFinalRow() && ((!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return) ||
                                    (!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab)))
                                {
                                    rowList10.footer.MoveFieldNo("HHZ050_T_2_1_1");
                                }
                                break;

                            // From T_2_1_1, Up goes to C102 and backward keys go to C104 on the
                            // last rowList10 row. Down goes to rowList12 at C520.
                            case "HHZ050_T_2_1_1":
                                if (e_.KeyEventArgs.KeyCode == Keys.Up)
                                {
                                    rowList10.meisai.MoveFieldNo("HHZ050_D_3_C102", rowList10.meisai.RowsCount - 1);
                                }
                                else if ((e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return) ||
                                    (e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab))
                                {
                                    rowList10.meisai.MoveFieldNo("HHZ050_D_3_C104", rowList10.meisai.RowsCount - 1);
                                }
                                else if (e_.KeyEventArgs.KeyCode == Keys.Down)
                                {
                                    rowList12.meisai.MoveFieldNo("HHZ050_D_1_C520");
                                }
                                break;

                            case "HHZ050_T_2_1_2":
                                if (e_.KeyEventArgs.KeyCode == Keys.Up)
                                {
                                    rowList10.meisai.MoveFieldNo("HHZ050_D_3_C103", rowList10.meisai.RowsCount - 1);
                                }
                                else if (e_.KeyEventArgs.KeyCode == Keys.Down)
                                {
                                    rowList12.meisai.MoveFieldNo("HHZ050_D_1_C520");
                                }
                                break;

                            // T_2_1_3 is the forward exit of the rowList10 footer into rowList11
                            // at C420, while Down from it goes to rowList12.
                            case "HHZ050_T_2_1_3":
                                if (e_.KeyEventArgs.KeyCode == Keys.Up)
                                {
                                    rowList10.meisai.MoveFieldNo("HHZ050_D_3_C104", rowList10.meisai.RowsCount - 1);
                                }
                                else if ((!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return)
                                    || (!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab))
                                {
                                    rowList11.meisai.MoveFieldNo("HHZ050_D_1_C420");
                                }
                                else if (e_.KeyEventArgs.KeyCode == Keys.Down)
                                {
                                    rowList12.meisai.MoveFieldNo("HHZ050_D_1_C520");
                                }
                                break;

                            // C420 (rowList11) and C520 (rowList12) are joined by Right and Left.
                            // Up from C420 goes to the rowList9 footer, and a backward key goes to
                            // the last rowList10 footer field.
                            case "HHZ050_D_1_C420":
                                if (e_.KeyEventArgs.KeyCode == Keys.Up)
                                {
                                    rowList9.footer.MoveFieldNo("HHZ050_T_1_1_10");
                                }
                                else if (e_.KeyEventArgs.KeyCode == Keys.Right)
                                {
                                    rowList12.meisai.MoveFieldNo("HHZ050_D_1_C520");
                                }
                                else if ((e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return) ||
                                    (e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab))
                                {
                                    rowList10.footer.MoveFieldNo("HHZ050_T_2_1_3");
                                }
                                break;

                            // Forward from C440 goes to C520, and a backward key from C520 returns
                            // to C440.
                            case "HHZ050_D_1_C440":
                                if ((!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return) ||
                                    (!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab))
                                {
                                    rowList12.meisai.MoveFieldNo("HHZ050_D_1_C520");
                                }
                                break;

                            // Up from C520 goes to T_2_1_2 in the rowList10 footer.
                            case "HHZ050_D_1_C520":
                                if (e_.KeyEventArgs.KeyCode == Keys.Up)
                                {
                                    rowList10.footer.MoveFieldNo("HHZ050_T_2_1_2");
                                }
                                else if (e_.KeyEventArgs.KeyCode == Keys.Left)
                                {
                                    rowList11.meisai.MoveFieldNo("HHZ050_D_1_C420");
                                }
                                else if ((e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return) ||
                                    (e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab))
                                {
                                    rowList11.meisai.MoveFieldNo("HHZ050_D_1_C440");
                                }
                                break;
                            #endregion
                        }
                        break;
                    default:
                        break;
                }
            }
            catch
            {
            }
            finally
            {
                // Finally runs even when a case throws. Any key that no case claimed (Handled
                // still false), including every key on tab 5, gets the base class's default
                // movement.
                if (!e_.Handled)
                {
                    base.FormMDIBase_MovingCell(e_);
                }
            }
        }

        /// <summary>
        /// 明細追加を行う
        /// </summary>
        /// <param name="index_">追加行目</param>
        /// <param name="tableId_">テーブル名</param>
        /// <param name="fieldNo_">項目No</param>
        public override void RowAdd(int index_, string tableId_, string fieldNo_)
        {
            DataRow dr = null;
            object o1 = null;
            // The caller's InvokeEvent setting is saved so finally can restore it. Events are
            // switched off while the new row is built and added.
            bool isEvent = this.D.InvokeEvent;
            try
            {
                this.D.InvokeEvent = false;
                // Only HHZ0502 and HHZ0503 get a row here; any other table ID adds nothing.
                switch (tableId_)
                {
                    default:
                        break;

                    case "HHZ0502":
                    case "HHZ0503":
                        // A row is added unless the rows whose C1 equals IsKey number exactly 37.
                        // The filter is built by concatenation, so IsKey 3 gives "C1=3".
                        if (this.D.T.Tables[tableId_].Select("C1" + "=" + this.IsKey.ToString(), string.Empty).Length != 37)
                        {
                            dr = this.D.T.Tables[tableId_].NewRow();
                            // VIEWIDX is one past the maximum over the whole table, while C3 is
                            // one past the maximum among rows with the same C1. Compute returns
                            // DBNull on an empty set, so the first row gets 1. Example: VIEWIDX
                            // 1..5 in the table and C3 1..2 for this key give VIEWIDX 6 and C3 3.
                            o1 = this.D.T.Tables[tableId_].Compute("MAX(VIEWIDX)", null);
                            dr["VIEWIDX"] = o1 is DBNull ? 1 : (int)o1 + 1;
                            dr["C1"] = this.IsKey;
                            o1 = this.D.T.Tables[tableId_].Compute("Max(C3)", "C1=" + this.IsKey.ToString());
                            dr["C3"] = o1 is DBNull ? 1 : (int)o1 + 1;

                            this.D.T.Tables[tableId_].Rows.Add(dr);
                        }
                        break;
                }
            }
            catch
            {
            }
            finally
            {
                // This restore runs on success and after a swallowed exception alike.
                this.D.InvokeEvent = isEvent;
            }
        }

        /// <summary>
        /// 編集ボタンのチェックを行う
        /// 編集ボタンの制御をできるだけ簡単にする
        /// </summary>
        protected override RowEditState ChangeRowEditStateEx()
        {
            // The base state is the default. The active row's table then decides the buttons. Any
            // table not listed gets a fresh RowEditState. An exception, such as having no active
            // row, returns whatever s held at that point.
            RowEditState s = base.ChangeRowEditStateEx();
            try
            {
                switch (this.GetActiveRow().Table.TableName)
                {
                    // HHZ0102 rows cannot be inserted, deleted, copied or pasted, only reordered.
                    // Top is off on the first row, and Bottom is off only when the active row
                    // index is 10.
                    case "HHZ0102":
                        s = base.ChangeRowEditStateEx();
                        s.IsInsert = false;
                        s.IsDelete = false;
                        s.IsCopy = false;
                        s.IsPaste = false;
                        s.IsTop = !this.GetIsFirstRow();
                        s.IsBottom = this.GetActiveRowIndex() != 10 ? true : false;
                        break;
                    // For HHZ0502 and HHZ0503, ChangeRowEditState_IsPaste adjusts paste and delete
                    // is always on. Top is switched off on the first row only when IsMaxDataHantei
                    // holds for this key's rows; otherwise the base's Top value stays.
                    case "HHZ0502":
                    case "HHZ0503":
                        s = base.ChangeRowEditStateEx();
                        this.ChangeRowEditState_IsPaste(ref s);
                        s.IsDelete = true;
                        if (this.IsMaxDataHantei(this.D, this.GetActiveRow().Table.TableName, "C1=" + this.IsKey.ToString()))
                        {
                            s.IsTop = !this.GetIsFirstRow();
                        }
                        break;
                    default:
                        s = new RowEditState();
                        break;
                }
            }
            catch
            {
            }
            return s;
        }

        /// <summary>
        ///　FormMDIBase_CalculatedCell
        /// </summary>
        /// <param name="fno_"></param>
        public override void FormMDIBase_CalculatedCell(string fno_)
        {
            // After the base recalculation, the footer is redrawn and the radio groups are
            // re-evaluated, so both reflect the recalculated values.
            base.FormMDIBase_CalculatedCell(fno_);
            this.FooterReDraw();
            ControlRadioButton();
        }

        /// <summary>
        ///　FormMDIBase_EnterCell
        /// </summary>
        /// <param name="sender"></param>
        public override void FormMDIBase_EnterCell(object sender)
        {
            // The base enter logic runs first. Then, entering C502 or C602 while the matching A_
            // column of the active row holds 1 moves focus on to C512 or C612 of the same row
            // list. The fields differ for rowList8 (HHZ040) and rowList14 (HHZ070).
            base.FormMDIBase_EnterCell(sender);
            try
            {
                switch (this.GetActiveFldNo())
                {
                    case "HHZ040_D_1_C502":
                        // The cast needs the A_ column to hold a boxed byte. A DBNull or another
                        // type throws, and the catch leaves focus where it is.
                        if ((byte)GetActiveRow()["A_C502"] == 1)
                        {
                            base.MoveFieldNo(rowList8, "HHZ040_D_1_C512", true);
                        }
                        break;
                    case "HHZ040_D_1_C602":
                        if ((byte)GetActiveRow()["A_C602"] == 1)
                        {
                            base.MoveFieldNo(rowList8, "HHZ040_D_1_C612", true);
                        }
                        break;
                    case "HHZ070_D_1_C502":
                        if ((byte)GetActiveRow()["A_C502"] == 1)
                        {
                            base.MoveFieldNo(rowList14, "HHZ070_D_1_C512", true);
                        }
                        break;
                    case "HHZ070_D_1_C602":
                        if ((byte)GetActiveRow()["A_C602"] == 1)
                        {
                            base.MoveFieldNo(rowList14, "HHZ070_D_1_C612", true);
                        }
                        break;
                }
            }
            catch
            {
            }
        }
        #endregion
        #region MyMethod

        /// <summary>
        /// ラジオボタンの制御を行う
        /// </summary>
        private void ControlRadioButton()
        {
            // Each group is hidden when its column (A_C302, A_C303 or A_C304) in the first
            // rowList4 row is 5, and shown for any other value. An exception, for example when
            // rowList4 has no rows, skips this and all later checks.
            try
            {
                // 遺言書の存否(法務局)
                if ((byte)rowList4.DataRows[0]["A_C302"] == 5)
                {
                    if (laRadioGroup3.Visible)
                    {
                        laRadioGroup3.Visible = false;
                    }
                }
                else
                {
                    laRadioGroup3.Visible = true;
                }
                // 遺言書の存否(家裁)
                if ((byte)rowList4.DataRows[0]["A_C303"] == 5)
                {
                    if (laRadioGroup4.Visible)
                    {
                        laRadioGroup4.Visible = false;
                    }
                }
                else
                {
                    laRadioGroup4.Visible = true;
                }
                // 遺言書の存否(その他)
                if ((byte)rowList4.DataRows[0]["A_C304"] == 5)
                {
                    if (laRadioGroup5.Visible)
                    {
                        laRadioGroup5.Visible = false;
                    }
                }
                else
                {
                    laRadioGroup5.Visible = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores the new tab index in IsSelectTab. When the form sits two parents below a
        /// FormMain, it passes 9 to MenuEnableControl for tab 4 and 12 for any other tab. Finally
        /// it moves focus to the tab's first field.
        /// </summary>
        private void ultraTabControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            IsSelectTab = e.Tab.Index;
            //テンプレート登録以外でテンプレート登録メニューを使用不可にする
            switch (e.Tab.Index)
            {
                //法定相続情報
                case 4:
                    if (this.Parent.Parent is FormMain)
                    {
                        (this.Parent.Parent as FormMain).MenuEnableControl(9);
                    }
                    break;
                default:
                    if (this.Parent.Parent is FormMain)
                    {
                        (this.Parent.Parent as FormMain).MenuEnableControl(12);
                    }
                    break;
            }
            MoveTabField(e.Tab.Index);
        }

        /// <summary>
        /// Maps tab indexes 0 to 8 to the row list and field that receive focus on entry; any other
        /// index does nothing. An exception from the move is swallowed.
        /// </summary>
        private void MoveTabField(int TabIndex_)
        {
            try
            {
                switch (TabIndex_)
                {
                    case 0:
                        base.MoveFieldNo(rowList1, "HHZ010_D_1_C11", true);
                        break;
                    case 1:
                        base.MoveFieldNo(rowList5, "HHZ012_D_1_C101", true);
                        break;
                    case 2:
                        base.MoveFieldNo(rowList6, "HHZ020_D_1_C401", true);
                        break;
                    case 3:
                        base.MoveFieldNo(rowList7, "HHZ030_D_1_C302", true);
                        break;
                    case 4:
                        base.MoveFieldNo(rowList8, "HHZ040_D_1_C111", true);
                        break;
                    case 5:
                        base.MoveFieldNo(rowList9, "HHZ050_D_2_C101", true);
                        break;
                    case 6:
                        base.MoveFieldNo(rowList13, "HHZ060_D_1_C302", true);
                        break;
                    case 7:
                        base.MoveFieldNo(rowList14, "HHZ070_D_1_C101", true);
                        break;
                    case 8:
                        // For tab 8, rowList15's meisai Editor is cleared before focus moves into
                        // C112.
                        rowList15.meisai.Editor = null;
                        base.MoveFieldNo(rowList15, "HHZ080_D_1_C112", true);
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// テーブルの行削除
        /// </summary>
        /// <param name="D"></param>
        /// <param name="mdi_"></param>
        public override void EditDelete(Hand.Fendevio.Lambda.DataManager D, Hand.Fendevio.Lambda.FormMDIBase mdi_)
        {
            DataRow dr = null;
            string tableName = string.Empty;
            bool isCalculate = false;
            int activeRowIndex = 0;
            int c1 = 0;
            int viewidx = 0;

            try
            {
                // 削除確認メッセージ
                dr = mdi_.GetActiveRow();
                // Confirmation is asked only when IsEnableInputData reports the active row as
                // holding input. Cancelling returns before isCalculate is set, so finally does no
                // recalculation.
                if (dr != null)
                {
                    if (this.IsEnableInputData(D, dr))
                    {
                        if (D.MessageManKobetu.MessageShow("SOZOKI001") != "OK")
                        {
                            return;
                        }
                    }
                }

                tableName = dr.Table.TableName;

                #region 明細の行削除

                // C1 identifies the group of rows for one key. viewidx is read through
                // IsCOUNTVIEWIDX for that group before anything is deleted, and is later handed to
                // INSERT_HHZ.
                c1 = (int)dr["C1"];

                viewidx = IsCOUNTVIEWIDX(D, tableName, "C1=" + c1.ToString());

                // The row index is captured before deleting, then passed to AfterDeleteRow in
                // finally.
                activeRowIndex = mdi_.GetActiveRowIndex();
                // From here on, finally recalculates, redraws and calls AfterDeleteRow, even if a
                // delete or insert below throws.
                isCalculate = true;

                // There are four outcomes. IsMaxDataHantei true on the final row: delete, then
                // INSERT_HHZ. True, not final, last row holding input: delete, then INSERT_HHZ.
                // True, not final, last row empty: delete only. False: delete, then INSERT_HHZ on
                // the final row or INSERT_NEW on any other row.
                if (IsMaxDataHantei(D, tableName, c1))
                {
                    // C1の最大値を削除したらC1を＋１して行挿入
                    if (this.GetIsFinalRow())
                    {
                        this.DELETE_HHZ(D, dr, tableName, "C1=" + c1.ToString());
                        this.INSERT_HHZ(D, tableName, c1, viewidx);
                    }
                    else
                    {
                        // IsFinalDataRow receives C3 as its column and the group's C1 filter. The
                        // input state of the row it returns decides whether a replacement row is
                        // created.
                        if (this.IsEnableInputData(D, this.IsFinalDataRow(D, tableName, "C3", "C1=" + c1.ToString())))
                        {
                            // 一番最後のデータが入力されていたら+1で作成する
                            this.DELETE_HHZ(D, dr, tableName, "C1=" + c1.ToString());
                            this.INSERT_HHZ(D, tableName, c1, viewidx);
                        }
                        else
                        {
                            // 単純にデータを削除
                            this.DELETE_HHZ(D, dr, tableName, "C1=" + c1.ToString());
                        }
                    }
                }
                else
                {
                    // 最終行が行削除されたら+1で作成する
                    if (this.GetIsFinalRow())
                    {
                        this.DELETE_HHZ(D, dr, tableName, "C1=" + c1.ToString());
                        this.INSERT_HHZ(D, tableName, c1, viewidx);
                    }
                    else
                    {
                        // 単純にデータを削除
                        this.DELETE_HHZ(D, dr, tableName, "C1=" + c1.ToString());
                        this.INSERT_NEW(D, this, tableName);
                    }
                }

                #endregion
            }
            catch
            {
            }
            finally
            {
                // The recalculation key is the first six characters of the table name; for
                // example, HHZ0502 gives HHZ050. All MDI children of the main form are then
                // redrawn before AfterDeleteRow places focus.
                if (isCalculate)
                {
                    D.ForcedInvokeCalculate(tableName.Substring(0, 6));

                    if (((System.Windows.Forms.Control)mdi_).Parent.Parent is FormMainBase)
                    {
                        (((System.Windows.Forms.Control)mdi_).Parent.Parent as FormMainBase).RedrawMDIChildren();
                    }

                    // 削除後
                    this.AfterDeleteRow(D, mdi_, activeRowIndex);
                }
            }
        }

        /// <summary>
        /// 貼付前メソッド
        /// </summary>
        /// <param name="D"></param>
        /// <param name="mdi_"></param>
        public override void EditPaste(Hand.Fendevio.Lambda.DataManager D, Hand.Fendevio.Lambda.FormMDIBase mdi_)
        {
            // 上書き確認
            if (this.IsEnableInputData(D, mdi_.GetActiveRow()))
            {
                // Pasting over a row that holds input requires confirmation; an empty row is
                // pasted without asking.
                if (D.MessageManKobetu.MessageShow("SOZOKI006") != "OK")
                {
                    return;
                }
            }

            // NoPasteField is cleared and refilled for each call, so a previous table's list does
            // not carry over. For HHZ0102 it lists C1, C3, C12 and A_C12; for HHZ0502 and HHZ0503
            // it lists C1 and C3. Any other table gets no paste.
            switch (mdi_.GetActiveRow().Table.TableName)
            {
                case "HHZ0102":
                    this.NoPasteField.Clear();
                    this.NoPasteField.Add("C1");
                    this.NoPasteField.Add("C3");
                    this.NoPasteField.Add("C12");
                    this.NoPasteField.Add("A_C12");
                    base.EditPaste(D, mdi_);
                    break;
                case "HHZ0502":
                case "HHZ0503":
                    this.NoPasteField.Clear();
                    this.NoPasteField.Add("C1");
                    this.NoPasteField.Add("C3");
                    // This base overload also receives C3 and a filter on the active row's C1. For
                    // example, C1 2 gives "C1=2".
                    base.EditPaste(D, mdi_, "C3", "C1=" + mdi_.GetActiveRow()["C1"].ToString());
                    break;
            }
        }

        /// <summary>
        /// 並び替え（上へ）
        /// </summary>
        /// <param name="D"></param>
        /// <param name="mdi_"></param>
        public override void EditUp(Hand.Fendevio.Lambda.DataManager D, Hand.Fendevio.Lambda.FormMDIBase mdi_)
        {
            bool isCalculate = false;
            bool isEvent = D.InvokeEvent;
            DataRow dr = null;
            string tableName = string.Empty;
            int j = 0;
            DataRow[] drs = null;

            try
            {
                dr = mdi_.GetActiveRow();
                tableName = dr.Table.TableName;

                // Events stay off during the swap. Finally restores them before the forced
                // recalculation.
                D.InvokeEvent = false;

                switch (tableName)
                {
                    default:
                        break;

                    // Moving up swaps C3 with the row of the same C1 whose C3 is one less.
                    // Example: active C3 3 swaps with the row at C3 2, so the active row becomes 2
                    // and the other becomes 3. With no such row (C3 1, or a gap), nothing changes
                    // and no recalculation runs.
                    case "HHZ0102":
                        j = (int)mdi_.GetActiveRow()["C3"];

                        drs = D.T.Tables[tableName].Select("C1" + "=" + dr["C1"].ToString() + " AND " + "C3" + "=" + (j - 1).ToString());
                        if (drs.Length == 1)
                        {
                            isCalculate = true;
                            // When the active row has C3 2, the row it displaces (C3 1) has its
                            // C12 cleared before it moves down to 2.
                            if ((int)dr["C3"] == 2)
                            {
                                drs[0]["C12"] = string.Empty;
                            }

                            // j holds the active row's old C3 and was read before this line
                            // overwrites it; the neighbor then receives j.
                            dr["C3"] = drs[0]["C3"];
                            drs[0]["C3"] = j;
                        }
                        break;

                    case "HHZ0502":
                    case "HHZ0503":
                        j = (int)mdi_.GetActiveRow()["C3"];

                        drs = D.T.Tables[tableName].Select("C1" + "=" + dr["C1"].ToString() + " AND " + "C3" + "=" + (j - 1).ToString());
                        // HHZ0502 and HHZ0503 swap in the same way, without the C12 rule.
                        if (drs.Length == 1)
                        {
                            isCalculate = true;
                            dr["C3"] = drs[0]["C3"];
                            drs[0]["C3"] = j;
                        }
                        break;
                }
            }
            catch
            {
                // Even after this return, finally restores InvokeEvent. It recalculates only if
                // isCalculate was set before the exception.
                return;
            }
            finally
            {
                D.InvokeEvent = isEvent;

                try
                {
                    if (isCalculate)
                    {
                        D.ForcedInvokeCalculate(tableName.Substring(0, 6));
                        if (((System.Windows.Forms.Control)mdi_).Parent.Parent is FormMainBase)
                        {
                            (((System.Windows.Forms.Control)mdi_).Parent.Parent as FormMainBase).RedrawMDIChildren();
                        }
                        // Focus follows the moved row: the cursor steps up one row unless it is on
                        // row 0. StateChange runs, and the active field is then re-entered at the
                        // resulting row index.
                        if (mdi_.GetActiveRowIndex() - 1 >= 0)
                        {
                            mdi_.MoveFieldNo(mdi_.GetActiveFldNo(), mdi_.GetActiveRowIndex() - 1);
                        }
                        mdi_.StateChange();
                        mdi_.MoveFieldNo(mdi_.GetActiveFldNo(), mdi_.GetActiveRowIndex());
                        // Only reordering HHZ0102 re-evaluates the radio groups.
                        if (tableName == "HHZ0102")
                        {
                            ControlRadioButton();
                        }
                    }
                }
                catch
                {
                }
            }
        }
        #endregion
    }
}
