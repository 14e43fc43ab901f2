/*
 * Handles key navigation, redraws after recalculation and a code-picker dialog for a tabbed form
 * built on FormMDIBaseSozok2. Each overridden cell hook either handles the event itself or falls
 * back to the base implementation. CalculatedCell clears a C500 code that DenshiCode rejects,
 * MovingCell maps Tab, Return and arrow keys between detail lists on tabs 0, 2 and 3, and
 * EnterCell refreshes drawing. The button handler opens a modal sub form and writes its result
 * back through SetC500, using the row and field captured before the form opened. The
 * camelIsShowForm1 flag blocks a second dialog while one is showing.
 */
using System;
using System.Windows.Forms;

using Hand.Fendevio.Sozok31.FormSelectSub;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Lambda;


using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabbedMdi;




namespace Hand.Fendevio.Sozok31
{
    public partial class Table_Z00000 : FormMDIBaseSozok2
    {
        /// <summary>
        /// Runs after a cell value is recalculated. For the three C500 fields, a nonzero code that
        /// DenshiCode returns 0 for is reset to 0 first, so the base handler called afterward sees
        /// the cleared value. Fields in the KSA010_D_2, KSA010_D_3 and KSA020_D_2 lists go to the
        /// base handler only, and every other field triggers a redraw instead.
        /// </summary>
        public override void FormMDIBase_CalculatedCell(string fno_)
        {
            try
            {
                // This is an exact match, not a prefix match, so only the C500 column of these
                // three lists is checked here. Any exception, such as the cell not holding a boxed
                // int, is swallowed and processing continues to the dispatch below.
                if (fno_ == "KSA010_D_2_C500" || fno_ == "KSA010_D_3_C500" || fno_ == "KSA020_D_2_C500")
                {
                    // Example: C500 holds 123 and DenshiCode(123, fno_) returns 0, so the cell
                    // becomes 0. A C500 of 0 skips the DenshiCode call entirely.
                    if ((int)GetActiveRow()["C500"] != 0 && DenshiCode((int)GetActiveRow()["C500"], fno_) == 0)
                    {
                        GetActiveRow()["C500"] = 0;
                    }
                }
            }
            catch { }

            // IndexOf matches anywhere in the field number, so every column of these three lists,
            // not only C500, returns after the base handler and skips the redraw below.
            if (fno_.IndexOf("KSA010_D_2") >= 0 || fno_.IndexOf("KSA010_D_3") >= 0 || fno_.IndexOf("KSA020_D_2") >= 0)
            {
                base.FormMDIBase_CalculatedCell(fno_);
                return;
            }
            // Layout is suspended around the redraw and is resumed in finally, even when the
            // redraw throws.
            this.SuspendLayout();
            try
            {
                // In dialog mode the form redraws itself and asks its DialogFormMainBase to redraw
                // the MDI children. Otherwise only a FormMainBase grandparent is asked to redraw;
                // if the grandparent is another type, nothing is redrawn.
                if (this.IsDialog)
                {
                    this.ReDraw();
                    this.DialogFormMainBase.RedrawMDIChildren();
                }
                else if (this.Parent.Parent is FormMainBase) (this.Parent.Parent as FormMainBase).RedrawMDIChildren();
            }
            catch
            {
                // Any failure in the redraw path falls back to redrawing just this form.
                this.ReDraw();
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Overrides key navigation between cells. The outer switch is keyed on the selected tab
        /// index, so remapping happens only on tabs 0, 2 and 3, and any other index goes straight
        /// to the base handler. A case sets e_.Handled when it moves focus itself, which suppresses
        /// the base move at the end.
        /// </summary>
        public override void FormMDIBase_MovingCell(MoveEventArgs e_)
        {
            int i = this.ultraTabControl1.SelectedTab.Index;
            switch (i)
            {
                // Tab 0 links rowList2 (KSA010_D_2), rowList10 (KSA010_D_3) and rowList1
                // (KSA010_D_1). Leaving the last D_2 row enters D_3, and leaving the last D_3 row
                // mostly enters D_1_C111.
                case 0:
                    switch (e_.FNo)
                    {
                        case "KSA010_D_2_C101":
                            // Shift+Tab or Shift+Return from the first column wraps to C133 of the
                            // previous row. On the first row nothing is handled and the base
                            // handler decides.
                            if (e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab || e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return) { if (!this.GetIsFirstRow()) { this.rowList2.meisai.MoveFieldNo("KSA010_D_2_C133", this.GetActiveRowIndex() - 1); e_.Handled = true; } } break;
                        case "KSA010_D_2_C106": case "KSA010_D_2_C107": case "KSA010_D_2_C108": case "KSA010_D_2_C109":
                            // Down from these columns on the last D_2 row jumps into D_3_C101. On
                            // other rows the base handler moves down normally.
                            if (e_.KeyEventArgs.KeyCode == Keys.Down && GetIsFinalRow()) { this.MoveFieldNo(this.rowList10, "KSA010_D_3_C101", true); e_.Handled = true; } break;
                        case "KSA010_D_2_C110":
                            // Down from C110 first visits optional cells of the same row: C501
                            // when A_C501 is 2, else C130 when A_C130 is 2. Only when neither
                            // applies does it go to the next row's C110, or to D_3_C110 from the
                            // last row.
                            if (e_.KeyEventArgs.KeyCode == Keys.Down)
                            {
                                // The flags are read from the bound data row at the active index
                                // and unboxed as byte, so any other stored type throws here.
                                if ((byte)rowList2.DataRows[this.GetActiveRowIndex()]["A_C501"] == 2) this.rowList2.meisai.MoveFieldNo("KSA010_D_2_C501", this.GetActiveRowIndex());
                                else if ((byte)rowList2.DataRows[this.GetActiveRowIndex()]["A_C130"] == 2) this.rowList2.meisai.MoveFieldNo("KSA010_D_2_C130", this.GetActiveRowIndex());
                                else if (this.GetIsFinalRow()) this.MoveFieldNo(this.rowList10, "KSA010_D_3_C110", true);
                                else this.rowList2.meisai.MoveFieldNo("KSA010_D_2_C110", this.GetActiveRowIndex() + 1); e_.Handled = true;
                            } break;
                        case "KSA010_D_2_C112": case "KSA010_D_2_C114":
                            // Up from C112/C114 goes to C117 of the previous row rather than the
                            // cell straight above. On the first row the base handler takes over.
                            if (e_.KeyEventArgs.KeyCode == Keys.Up && !this.GetIsFirstRow()) { this.rowList2.meisai.MoveFieldNo("KSA010_D_2_C117", this.GetActiveRowIndex() - 1); e_.Handled = true; } break;
                        case "KSA010_D_2_C125": case "KSA010_D_2_C126": case "KSA010_D_2_C127":
                            if (e_.KeyEventArgs.KeyCode == Keys.Up && !this.GetIsFirstRow()) { this.rowList2.meisai.MoveFieldNo("KSA010_D_2_C133", this.GetActiveRowIndex() - 1); e_.Handled = true; } break;
                        case "KSA010_D_2_C133":
                            // The nested if has no braces, and break belongs to the case, so on
                            // non-final rows the key falls through to the base handler.
                            if (this.GetIsFinalRow())
                                if (!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab || !e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return || e_.KeyEventArgs.KeyCode == Keys.Down)
                                { this.rowList1.meisai.MoveFieldNo("KSA010_D_1_C101"); e_.Handled = true; } break;
                        case "KSA010_D_2_C105":
                            if (e_.KeyEventArgs.KeyCode == Keys.Down)
                            {
                                // Unlike D_3_C105, no A_C105 flag is checked here. Down goes to
                                // the next row's C101, or to D_3_C101 from the last row.
                                if (this.GetIsFinalRow()) this.MoveFieldNo(this.rowList10, "KSA010_D_3_C101", true);
                                else this.rowList2.meisai.MoveFieldNo("KSA010_D_2_C101", this.GetActiveRowIndex() + 1);
                                e_.Handled = true;
                            } break;
                        case "KSA010_D_2_C129":
                            if (e_.KeyEventArgs.KeyCode == Keys.Down)
                            {
                                // Example: if A_C105 of the active row is 2, Down stays in the
                                // same row at C105. Otherwise it moves to the next row's C101, or
                                // to D_3_C101 from the last row.
                                if ((byte)rowList2.DataRows[this.GetActiveRowIndex()]["A_C105"] == 2) { this.rowList2.meisai.MoveFieldNo("KSA010_D_2_C105", this.GetActiveRowIndex()); e_.Handled = true; }
                                else if (this.GetIsFinalRow()) { this.MoveFieldNo(this.rowList10, "KSA010_D_3_C101", true); e_.Handled = true; }
                                else { this.rowList2.meisai.MoveFieldNo("KSA010_D_2_C101", this.GetActiveRowIndex() + 1); e_.Handled = true; }
                            } break;
                        // C130 redirects only on the last row. From other rows Down is left to the
                        // base handler.
                        case "KSA010_D_2_C130": if (this.GetIsFinalRow() && e_.KeyEventArgs.KeyCode == Keys.Down) { this.MoveFieldNo(this.rowList10, "KSA010_D_3_C110", true); e_.Handled = true; } break;
                        case "KSA010_D_2_C117":
                            if (e_.KeyEventArgs.KeyCode == Keys.Down)
                            {
                                // On the last D_2 row, C117 maps to D_3_C112, so focus stays in
                                // the same column group when crossing into D_3.
                                if (this.GetIsFinalRow()) this.MoveFieldNo(this.rowList10, "KSA010_D_3_C112", true);
                                else { this.rowList2.meisai.MoveFieldNo("KSA010_D_2_C112", this.GetActiveRowIndex() + 1); } e_.Handled = true;
                            } break;
                        // Only the last row is redirected. C122 on other rows moves down under
                        // base rules.
                        case "KSA010_D_2_C122": if (e_.KeyEventArgs.KeyCode == Keys.Down && this.GetIsFinalRow()) { this.MoveFieldNo(this.rowList10, "KSA010_D_3_C118", true); e_.Handled = true; } break;
                        case "KSA010_D_2_C123":
                            if (e_.KeyEventArgs.KeyCode == Keys.Down)
                            {
                                // Down from C123 lands on C121 of the next row, or on D_3_C121
                                // from the last row.
                                if (this.GetIsFinalRow()) this.MoveFieldNo(this.rowList10, "KSA010_D_3_C121", true);
                                else { this.rowList2.meisai.MoveFieldNo("KSA010_D_2_C121", this.GetActiveRowIndex() + 1); } e_.Handled = true;
                            } break;
                        // D_3's entry column. Backward keys go to D_1_C101 from the first row,
                        // otherwise to the previous row's C128. Up from the first row goes back to
                        // D_2_C109.
                        case "KSA010_D_3_C101":
                            if (e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab || e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return)
                            {
                                // e_.Handled = true follows the if/else, so it applies to both
                                // backward branches.
                                if (this.GetIsFirstRow()) this.rowList1.meisai.MoveFieldNo("KSA010_D_1_C101");
                                else this.rowList10.meisai.MoveFieldNo("KSA010_D_3_C128", this.GetActiveRowIndex() - 1); e_.Handled = true;
                            }
                            else if (e_.KeyEventArgs.KeyCode == Keys.Up && this.GetIsFirstRow()) { this.MoveFieldNo(this.rowList2, "KSA010_D_2_C109", false); e_.Handled = true; }
                            break;
                        case "KSA010_D_3_C106": case "KSA010_D_3_C107": case "KSA010_D_3_C108": case "KSA010_D_3_C109":
                            // On the last D_3 row, Down leaves the lists for D_1_C111.
                            if (e_.KeyEventArgs.KeyCode == Keys.Down && GetIsFinalRow()) { this.rowList1.meisai.MoveFieldNo("KSA010_D_1_C111"); e_.Handled = true; } break;
                        case "KSA010_D_3_C110":
                            if (e_.KeyEventArgs.KeyCode == Keys.Down)
                            {
                                // Uses the same order as D_2_C110: same-row C501, then same-row
                                // C130, then D_1_C111 from the last row or the next row's C110.
                                if ((byte)rowList10.DataRows[this.GetActiveRowIndex()]["A_C501"] == 2) this.rowList10.meisai.MoveFieldNo("KSA010_D_3_C501", this.GetActiveRowIndex());
                                else if ((byte)rowList10.DataRows[this.GetActiveRowIndex()]["A_C130"] == 2) this.rowList10.meisai.MoveFieldNo("KSA010_D_3_C130", this.GetActiveRowIndex());
                                else if (this.GetIsFinalRow()) this.rowList1.meisai.MoveFieldNo("KSA010_D_1_C111");
                                else this.rowList10.meisai.MoveFieldNo("KSA010_D_3_C110", this.GetActiveRowIndex() + 1); e_.Handled = true;
                            } break;
                        case "KSA010_D_3_C112": case "KSA010_D_3_C114":
                            if (e_.KeyEventArgs.KeyCode == Keys.Up)
                            {
                                // Up from the first D_3 row crosses back to C117 in D_2. It passes
                                // false as the MoveFieldNo flag, as the other backward moves do.
                                if (this.GetIsFirstRow()) this.MoveFieldNo(this.rowList2, "KSA010_D_2_C117", false);
                                else this.rowList10.meisai.MoveFieldNo("KSA010_D_3_C117", this.GetActiveRowIndex() - 1); e_.Handled = true;
                            } break;
                        case "KSA010_D_3_C125": case "KSA010_D_3_C126": case "KSA010_D_3_C127":
                            if (e_.KeyEventArgs.KeyCode == Keys.Up)
                            {
                                // From the first D_3 row, Up goes to D_1_C101, not to D_2.
                                if (this.GetIsFirstRow()) this.rowList1.meisai.MoveFieldNo("KSA010_D_1_C101");
                                else this.rowList10.meisai.MoveFieldNo("KSA010_D_3_C128", this.GetActiveRowIndex() - 1); e_.Handled = true;
                            } break;
                        case "KSA010_D_3_C128":
                            // Forward keys from C128 on the last D_3 row go to D_1_C111. On other
                            // rows they fall through to the base handler.
                            if (this.GetIsFinalRow())
                                if (!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab || !e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return || e_.KeyEventArgs.KeyCode == Keys.Down)
                                { this.rowList1.meisai.MoveFieldNo("KSA010_D_1_C111"); e_.Handled = true; } break;
                        case "KSA010_D_3_C105":
                            if (e_.KeyEventArgs.KeyCode == Keys.Down)
                            {
                                // The last-row check comes first here. Otherwise Down goes to the
                                // next row, choosing C101 when the active row's A_C105 is 2 and
                                // C129 when it is not.
                                if (this.GetIsFinalRow()) this.rowList1.meisai.MoveFieldNo("KSA010_D_1_C111");
                                else if ((byte)rowList10.DataRows[this.GetActiveRowIndex()]["A_C105"] == 2) this.rowList10.meisai.MoveFieldNo("KSA010_D_3_C101", this.GetActiveRowIndex() + 1);
                                else this.rowList10.meisai.MoveFieldNo("KSA010_D_3_C129", this.GetActiveRowIndex() + 1);
                                e_.Handled = true;
                            } break;
                        case "KSA010_D_3_C129":
                            if (e_.KeyEventArgs.KeyCode == Keys.Down)
                            {
                                // Mirrors D_2_C129, except that the last row leads to D_1_C111
                                // through the three-argument MoveFieldNo.
                                if ((byte)rowList10.DataRows[this.GetActiveRowIndex()]["A_C105"] == 2) { this.rowList10.meisai.MoveFieldNo("KSA010_D_3_C105", this.GetActiveRowIndex()); e_.Handled = true; }
                                else if (this.GetIsFinalRow()) { this.MoveFieldNo(this.rowList1, "KSA010_D_1_C111", true); e_.Handled = true; }
                                else { this.rowList10.meisai.MoveFieldNo("KSA010_D_3_C101", this.GetActiveRowIndex() + 1); e_.Handled = true; }
                            } break;
                        case "KSA010_D_3_C130": if (this.GetIsFinalRow() && e_.KeyEventArgs.KeyCode == Keys.Down) { this.MoveFieldNo(this.rowList1, "KSA010_D_1_C111", true); e_.Handled = true; } break;
                        case "KSA010_D_3_C117":
                            if (e_.KeyEventArgs.KeyCode == Keys.Down)
                            {
                                // The last row leaves to D_1_C111, and other rows go to the next
                                // row's C112.
                                if (this.GetIsFinalRow()) this.MoveFieldNo(this.rowList1, "KSA010_D_1_C111", true);
                                else this.rowList10.meisai.MoveFieldNo("KSA010_D_3_C112", this.GetActiveRowIndex() + 1); e_.Handled = true;
                            } break;
                        case "KSA010_D_3_C122": if (e_.KeyEventArgs.KeyCode == Keys.Down && this.GetIsFinalRow()) { this.MoveFieldNo(this.rowList1, "KSA010_D_1_C111", true); e_.Handled = true; } break;
                        case "KSA010_D_3_C123":
                            if (e_.KeyEventArgs.KeyCode == Keys.Down)
                            {
                                // The last row leaves to D_1_C111, and other rows go to the next
                                // row's C121.
                                if (this.GetIsFinalRow()) this.MoveFieldNo(this.rowList1, "KSA010_D_1_C111", true);
                                else this.rowList10.meisai.MoveFieldNo("KSA010_D_3_C121", this.GetActiveRowIndex() + 1);
                                e_.Handled = true;
                            } break;
                        // D_1_C101 links the two grids: going backward leads to D_2's last row,
                        // forward leads to D_3's first row, and Down leads to D_3_C127. Where the list
                        // has no such cell or no record, the move stays in 第一表 (C101 → C111).
                        case "KSA010_D_1_C101":
                            // Backward keys are tested before forward keys, so a Shift+Tab never
                            // reaches the forward branch. Here e_.Handled takes MoveFieldNo's
                            // return value, so a move that does not happen leaves the key to the
                            // base handler.
                            if (e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab || e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return || e_.KeyEventArgs.KeyCode == Keys.Up)
                            { e_.Handled = this.MoveFieldNo(this.rowList2, "KSA010_D_2_C133", false); }
                            else if (!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab || !e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return)
                            { e_.Handled = this.MoveFieldNo(this.rowList10, "KSA010_D_3_C101", true); }
                            else if (e_.KeyEventArgs.KeyCode == Keys.Down) { e_.Handled = this.MoveFieldNo(this.rowList10, "KSA010_D_3_C127", true); }
                            break;
                        case "KSA010_D_1_C111":
                            // Backward keys from D_1_C111 return to C128 in D_3. Other keys are
                            // left to the base handler.
                            if (e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab || e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return || e_.KeyEventArgs.KeyCode == Keys.Up)
                            { e_.Handled = this.MoveFieldNo(this.rowList10, "KSA010_D_3_C128", false); }
                            break;
                    }
                    break;
                // Tab 2 links rowList4 (KSA020_D_1) with rowList5 (KSA020_D_2). D_1_C41 leads into
                // D_2, and leaving the last D_2 row goes to D_1_C101.
                case 2:
                    switch (e_.FNo)
                    {
                        case "KSA020_D_1_C41":
                            // Forward keys or Down from C41 enter D_2_C110 with the true flag.
                            if (!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab || !e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return || e_.KeyEventArgs.KeyCode == Keys.Down)
                            { this.MoveFieldNo(this.rowList5, "KSA020_D_2_C110", true); e_.Handled = true; }
                            break;
                        case "KSA020_D_2_C110":
                            // On the first row, backward keys and Up return to D_1_C41.
                            if (this.GetIsFirstRow())
                            {
                                if (e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab || e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return || e_.KeyEventArgs.KeyCode == Keys.Up)
                                { this.rowList4.meisai.MoveFieldNo("KSA020_D_1_C41"); e_.Handled = true; }
                            }
                            else if (e_.KeyEventArgs.KeyCode == Keys.Up)
                            {
                                // Up checks the previous row in the reverse order of Down: C130
                                // first, then C501. If neither flag is 2, Handled stays false and
                                // the base handler moves up.
                                if ((byte)rowList5.DataRows[this.GetActiveRowIndex() - 1]["A_C130"] == 2) { this.rowList5.meisai.MoveFieldNo("KSA020_D_2_C130", this.GetActiveRowIndex() - 1); e_.Handled = true; }
                                else if ((byte)rowList5.DataRows[this.GetActiveRowIndex() - 1]["A_C501"] == 2) { this.rowList5.meisai.MoveFieldNo("KSA020_D_2_C501", this.GetActiveRowIndex() - 1); e_.Handled = true; }
                            }
                            else if (e_.KeyEventArgs.KeyCode == Keys.Down)
                            {
                                // Down mirrors tab 0: same-row C501, then same-row C130, then
                                // D_1_C101 from the last row or the next row's C110.
                                if ((byte)rowList5.DataRows[this.GetActiveRowIndex()]["A_C501"] == 2) { this.rowList5.meisai.MoveFieldNo("KSA020_D_2_C501", this.GetActiveRowIndex()); e_.Handled = true; }
                                else if ((byte)rowList5.DataRows[this.GetActiveRowIndex()]["A_C130"] == 2) { this.rowList5.meisai.MoveFieldNo("KSA020_D_2_C130", this.GetActiveRowIndex()); e_.Handled = true; }
                                else if (this.GetIsFinalRow()) { this.rowList4.meisai.MoveFieldNo("KSA020_D_1_C101"); e_.Handled = true; }
                                else { this.rowList5.meisai.MoveFieldNo("KSA020_D_2_C110", this.GetActiveRowIndex() + 1); e_.Handled = true; }
                            }
                            break;
                        case "KSA020_D_2_C112": case "KSA020_D_2_C114":
                            if (e_.KeyEventArgs.KeyCode == Keys.Up)
                            {
                                // Up from the first row leaves D_2 for D_1_C41. Other rows go to
                                // the previous row's C117.
                                if (!this.GetIsFirstRow()) { this.rowList5.meisai.MoveFieldNo("KSA020_D_2_C117", this.GetActiveRowIndex() - 1); e_.Handled = true; }
                                else { rowList4.meisai.MoveFieldNo("KSA020_D_1_C41"); e_.Handled = true; }
                            }
                            break;
                        // C118/C121 redirect Up only on the first row. Elsewhere the base handler
                        // moves.
                        case "KSA020_D_2_C118": case "KSA020_D_2_C121":
                            if (e_.KeyEventArgs.KeyCode == Keys.Up && this.GetIsFirstRow())
                            { this.rowList4.meisai.MoveFieldNo("KSA020_D_1_C41"); e_.Handled = true; }
                            break;
                        case "KSA020_D_2_C117":
                            if (e_.KeyEventArgs.KeyCode == Keys.Down)
                            {
                                // Down from C117 goes to the next row's C112, or back out to
                                // D_1_C101 from the last row.
                                if (this.GetIsFinalRow()) { this.rowList4.meisai.MoveFieldNo("KSA020_D_1_C101"); e_.Handled = true; }
                                else { this.rowList5.meisai.MoveFieldNo("KSA020_D_2_C112", this.GetActiveRowIndex() + 1); e_.Handled = true; }
                            } break;
                        case "KSA020_D_2_C122":
                            // Up from C122 stays on the same row at C119, whatever the row
                            // position.
                            if (e_.KeyEventArgs.KeyCode == Keys.Up) { this.rowList5.meisai.MoveFieldNo("KSA020_D_2_C119", this.GetActiveRowIndex()); e_.Handled = true; }
                            else if (e_.KeyEventArgs.KeyCode == Keys.Down)
                            {
                                if (this.GetIsFinalRow()) this.rowList4.meisai.MoveFieldNo("KSA020_D_1_C101");
                                else this.rowList5.meisai.MoveFieldNo("KSA020_D_2_C118", this.GetActiveRowIndex() + 1);
                                e_.Handled = true;
                            } break;
                        case "KSA020_D_2_C123":
                            if (e_.KeyEventArgs.KeyCode == Keys.Down)
                            {
                                // Down from C123 goes to the next row's C121, or to D_1_C101 from
                                // the last row.
                                if (!this.GetIsFinalRow()) { this.rowList5.meisai.MoveFieldNo("KSA020_D_2_C121", this.GetActiveRowIndex() + 1); e_.Handled = true; }
                                else {rowList4.meisai.MoveFieldNo("KSA020_D_1_C101"); e_.Handled = true; }
                            } break;
                        case "KSA020_D_2_C125": case "KSA020_D_2_C126": case "KSA020_D_2_C127":
                            if (e_.KeyEventArgs.KeyCode == Keys.Up)
                            {
                                // Up from these columns goes to the previous row's C128, or to
                                // D_1_C41 from the first row.
                                if (!this.GetIsFirstRow()) { this.rowList5.meisai.MoveFieldNo("KSA020_D_2_C128", this.GetActiveRowIndex() - 1); e_.Handled = true; }
                                else {rowList4.meisai.MoveFieldNo("KSA020_D_1_C41"); e_.Handled = true; }
                            } break;
                        case "KSA020_D_2_C128":
                            // Forward keys or Down from C128 on the last row return to D_1_C101.
                            if (this.GetIsFinalRow())
                                if (!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab
                                    || !e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return
                                    || e_.KeyEventArgs.KeyCode == Keys.Down)
                                { this.rowList4.meisai.MoveFieldNo("KSA020_D_1_C101"); e_.Handled = true; }
                            break;
                        case "KSA020_D_2_C501":
                            if (e_.KeyEventArgs.KeyCode == Keys.Down)
                            {
                                // From C501, C130 of the same row comes next when A_C130 is 2.
                                // Otherwise focus goes to the next row's C110, or to D_1_C101 from
                                // the last row.
                                if ((byte)rowList5.DataRows[this.GetActiveRowIndex()]["A_C130"] == 2) { this.rowList5.meisai.MoveFieldNo("KSA020_D_2_C130", this.GetActiveRowIndex()); e_.Handled = true; }
                                else if (this.GetIsFinalRow()) { this.rowList4.meisai.MoveFieldNo("KSA020_D_1_C101"); e_.Handled = true; }
                                else { this.rowList5.meisai.MoveFieldNo("KSA020_D_2_C110", this.GetActiveRowIndex() + 1); e_.Handled = true; }
                            } break;
                        case "KSA020_D_2_C130":
                            // Only the last row's Down is redirected. Other rows use base
                            // navigation.
                            if (e_.KeyEventArgs.KeyCode == Keys.Down && this.GetIsFinalRow())
                            { this.rowList4.meisai.MoveFieldNo("KSA020_D_1_C101"); e_.Handled = true; } break;
                        case "KSA020_D_1_C101":
                            // Backward keys from D_1_C101 enter D_2_C128 with the false flag. Here
                            // Handled is set whatever MoveFieldNo returns, unlike the tab-0 D_1
                            // cases.
                            if (e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab || e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return || e_.KeyEventArgs.KeyCode == Keys.Up)
                            {
                                this.MoveFieldNo(this.rowList5, "KSA020_D_2_C128", false);
                                e_.Handled = true;
                            } break;
                    }
                    break;
                // Tab 3 links rowList6 (KSA030_D_1) and rowList7 (KSA030_D_2). C321 leads into
                // D_2_C101, and D_2_C304 leads back out to C501 on Tab or Return and to C511 on
                // Down.
                case 3:
                    switch (e_.FNo)
                    {
                        case "KSA030_D_1_C321":
                            // Forward keys or Down from C321 enter the D_2 list at C101 with the
                            // true flag.
                            if (!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab || !e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return || e_.KeyEventArgs.KeyCode == Keys.Down) { this.MoveFieldNo(this.rowList7, "KSA030_D_2_C101", true); e_.Handled = true; } break;
                        case "KSA030_D_2_C101":
                            // Backward keys or Up from D_2_C101 return to C321 with the false
                            // flag.
                            if (e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab || e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return || e_.KeyEventArgs.KeyCode == Keys.Up) { this.MoveFieldNo(this.rowList6, "KSA030_D_1_C321", false); e_.Handled = true; } break;
                        case "KSA030_D_2_C304":
                            if (!e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab || !e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return) { this.MoveFieldNo(this.rowList6, "KSA030_D_1_C501", true); e_.Handled = true; }
                            else if (e_.KeyEventArgs.KeyCode == Keys.Down) { this.MoveFieldNo(this.rowList6, "KSA030_D_1_C511", true); e_.Handled = true; }
                            break;
                        case "KSA030_D_1_C501":
                            // Backward keys or Up from C501, and only Up from C511, return to
                            // D_2_C304.
                            if (e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Tab || e_.KeyEventArgs.Shift && e_.KeyEventArgs.KeyCode == Keys.Return || e_.KeyEventArgs.KeyCode == Keys.Up)
                            { this.MoveFieldNo(this.rowList7, "KSA030_D_2_C304", false); e_.Handled = true; } break;
                        case "KSA030_D_1_C511":
                            if (e_.KeyEventArgs.KeyCode == Keys.Up) { this.MoveFieldNo(this.rowList7, "KSA030_D_2_C304", false); e_.Handled = true; } break;
                    }
                    break;
            }
            // Base navigation runs only when no case above set Handled.
            if (!e_.Handled) base.FormMDIBase_MovingCell(e_);
        }

        /// <summary>
        /// The base enter logic runs first. The redraw after it is wrapped, so a failure in
        /// ReDrawReflesh never stops cell entry.
        /// </summary>
        public override void FormMDIBase_EnterCell(object sender)
        {
            base.FormMDIBase_EnterCell(sender);
            try
            {
                this.ReDrawReflesh();
            }
            catch { }
        }

        private void laButton1_Click(object sender, EventArgs e)
        {
            this.laButton1Click_ShowForm();
        }

        /// <summary>
        /// Opens the code list as a modal sub form for the active D_2 row and writes the picked
        /// code back. SetC500 and the final focus move use the field number, row number and C500
        /// value captured before ShowDialog, whatever changes while the dialog is open.
        /// </summary>
        private void laButton1Click_ShowForm()
        {
            try
            {
                // A true camelIsShowForm1 means a dialog is already open, so a repeated click
                // returns at once.
                if (this.camelIsShowForm1) return;
                string fno = this.GetActiveFldNo();
                int rownum = this.rowList2.meisai.CurrentRowNum;
                // The current code is read as a boxed int. A nonzero value is handed to the sub
                // form through its IsC500 property.
                int c500 = (int)this.rowList2.DataRows[rowList2.meisai.CurrentRowNum]["C500"];
                try
                {
                    // The dialog opens only when the grandparent is a FormMain. Otherwise the flag
                    // stays false and only the finally block runs.
                    if (this.Parent.Parent is FormMain)
                    {
                        // The flag and the MDI parent's IsShowSubForm are set before the sub form
                        // is built. The finally block below clears them.
                        this.camelIsShowForm1 = true;
                        (this.MdiParent as FormMain).IsShowSubForm = true;
                        this.SubFormItemClear();
                        // The sub form is held in a static field on SozokCommonCls while it is
                        // shown, and the finally block resets that field to null.
                        SozokCommonCls.camelFormMDIBaseSozokSubForm = (this.Parent.Parent as FormMain).MakeSubMdiBase("KSA000", "ZOUYO", "種類・細目のコード一覧");
                        if (c500 != 0) ((SozokCommonCls.camelFormMDIBaseSozokSubForm) as FormKSA000Select).IsC500 = c500;
                        SozokCommonCls.camelFormMDIBaseSozokSubForm.ShowDialog();
                        // Only OK writes back, using the IsC500 value read from the same form, so
                        // a cancelled dialog leaves the cell unchanged.
                        if (SozokCommonCls.camelFormMDIBaseSozokSubForm.DialogResult == DialogResult.OK)
                        {
                            SetC500(fno, rownum, (SozokCommonCls.camelFormMDIBaseSozokSubForm as FormKSA000Select).IsC500, 1);
                        }
                        // Clearing the flag here is what lets the finally block run its cleanup.
                        camelIsShowForm1 = false;
                    }
                }
                catch { }
                finally
                {
                    // Cleanup runs only when the flag is false. It clears IsShowSubForm and the
                    // shared sub form reference, returns focus to C501 of the captured row, and
                    // calls ChangeMenuList(true) on the MDI parent.
                    if (!this.camelIsShowForm1)
                    {
                        (this.MdiParent as FormMain).IsShowSubForm = false;
                        SozokCommonCls.camelFormMDIBaseSozokSubForm = null;
                        // Focus goes to C501 after both OK and Cancel, using the row number
                        // captured before the dialog opened.
                        this.rowList2.meisai.MoveFieldNo("KSA010_D_2_C501", rownum);
                        (this.MdiParent as FormMain).ChangeMenuList(true);
                    }
                }
            }
            catch { }
        }
    }
}
