/*
 * Two members of one partial form class keep parts of the form in line with its row lists.
 * ControlCheckBox takes a key from C102 to C108 and picks one row list and a pair of check boxes
 * for it. It sets the first box from the byte flag C61 and the second from C62, both read from
 * that list's first data row. FormMDIBase_MovingCell overrides the base form's cell-move hook and
 * reroutes Up, Down, Tab and Return, where Shift reverses direction, between header fields (D_1)
 * and detail fields (D_3) in three sections: TEZ028, TEZ092 and TEZ091. Each reroute reads A_
 * flags from the first data rows, moves the cursor and sets e_.Handled; any key left unhandled
 * goes to the base handler in a finally block. rowList4, rowList9 and rowList12 are read by both
 * members.
 */
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using laCheckBox = Hand.Fendevio.Lambda.Controls.laCheckBox;
using laComboBox = Hand.Fendevio.Lambda.Controls.laComboBox;
using laTextBox = Hand.Fendevio.Lambda.Controls.laTextBox;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 提出データヘッダ情報
    /// </summary>
    public partial class Table_TEZ000 : FormMDIBaseSozokBase
    {
        #region -Col2- ControlCheckBox -Col2-
        /// <summary>
        /// データの値に合わせてチェックボックスの状態を設定します。
        /// </summary>
        /// <param name="Key_"></param>
        private void ControlCheckBox(string Key_)
        {
            // Each case reads two flags from DataRows[0] of one row list. The empty catch absorbs
            // any exception, such as an empty DataRows or a value that can't be cast to byte, so
            // boxes after the failing read keep their state. A key with no matching case does
            // nothing.
            try {
                // C102
                // C103 サーバーの設置等
                // C104 コンピュータ設置場所と保管先との位置関係                                              
                // C105 電気通信回線を通じて提出をする旨
                // C106 様式の電子化に使用するソフトウェア
                // C107 ソフトウェアの入手先
                // C108 使用することができないデータ性質
                switch (Key_)
                {
                    // 国
                    case "C102":

                        // A flag only counts when it is 0 or 1, and any other value leaves the box
                        // as it is. Checked is assigned only when it differs from the data. For
                        // example, C61 = 1 with laCheckBox4 unchecked sets it to true, while C61 =
                        // 1 with the box already checked takes neither branch.
                        if ((byte)rowList2.DataRows[0]["C61"] == 0 && laCheckBox4.Checked)
                        {
                            // A flag of 0 unticks a box that is currently ticked.
                            laCheckBox4.Checked = false;
                        }
                        else if ((byte)rowList2.DataRows[0]["C61"] == 1 && !laCheckBox4.Checked)
                        {
                            // A flag of 1 ticks a box that is currently unticked.
                            laCheckBox4.Checked = true;
                        }
                        // C62 drives the second box of the pair by the same rule. Because it runs
                        // after C61, an exception while reading C61 leaves this box untouched.
                        if ((byte)rowList2.DataRows[0]["C62"] == 0 && laCheckBox5.Checked)
                        {
                            laCheckBox5.Checked = false;
                        }
                        else if ((byte)rowList2.DataRows[0]["C62"] == 1 && !laCheckBox5.Checked)
                        {
                            laCheckBox5.Checked = true;
                        }
                        // Each case touches only its own two boxes and its own row list.
                        break;
                    // サーバーの設置
                    case "C103":

                        // C103 reads rowList3 and drives boxes 6 and 7.
                        if ((byte)rowList3.DataRows[0]["C61"] == 0 && laCheckBox6.Checked)
                        {
                            laCheckBox6.Checked = false;
                        }
                        else if ((byte)rowList3.DataRows[0]["C61"] == 1 && !laCheckBox6.Checked)
                        {
                            laCheckBox6.Checked = true;
                        }
                        if ((byte)rowList3.DataRows[0]["C62"] == 0 && laCheckBox7.Checked)
                        {
                            laCheckBox7.Checked = false;
                        }
                        else if ((byte)rowList3.DataRows[0]["C62"] == 1 && !laCheckBox7.Checked)
                        {
                            laCheckBox7.Checked = true;
                        }
                        break;
                    // コンピュータ設置場所と保管先との位置関係
                    case "C104":

                        // C104 reads rowList4, the same list whose A_ flags steer the TEZ028
                        // navigation in FormMDIBase_MovingCell.
                        if ((byte)rowList4.DataRows[0]["C61"] == 0 && laCheckBox8.Checked)
                        {
                            laCheckBox8.Checked = false;
                        }
                        else if ((byte)rowList4.DataRows[0]["C61"] == 1 && !laCheckBox8.Checked)
                        {
                            laCheckBox8.Checked = true;
                        }
                        if ((byte)rowList4.DataRows[0]["C62"] == 0 && laCheckBox9.Checked)
                        {
                            laCheckBox9.Checked = false;
                        }
                        else if ((byte)rowList4.DataRows[0]["C62"] == 1 && !laCheckBox9.Checked)
                        {
                            laCheckBox9.Checked = true;
                        }
                        break;
                    // 電気通信回線
                    case "C105":

                        // C105 reads rowList7, and boxes 10 and 11 follow its flags.
                        if ((byte)rowList7.DataRows[0]["C61"] == 0 && laCheckBox10.Checked)
                        {
                            laCheckBox10.Checked = false;
                        }
                        else if ((byte)rowList7.DataRows[0]["C61"] == 1 && !laCheckBox10.Checked)
                        {
                            laCheckBox10.Checked = true;
                        }
                        if ((byte)rowList7.DataRows[0]["C62"] == 0 && laCheckBox11.Checked)
                        {
                            laCheckBox11.Checked = false;
                        }
                        else if ((byte)rowList7.DataRows[0]["C62"] == 1 && !laCheckBox11.Checked)
                        {
                            laCheckBox11.Checked = true;
                        }
                        break;
                    // 様式の電子化に使用するソフトウェアの名称
                    case "C106":

                        // C106 reads rowList9, which the TEZ091 navigation also reads.
                        if ((byte)rowList9.DataRows[0]["C61"] == 0 && laCheckBox12.Checked)
                        {
                            laCheckBox12.Checked = false;
                        }
                        else if ((byte)rowList9.DataRows[0]["C61"] == 1 && !laCheckBox12.Checked)
                        {
                            laCheckBox12.Checked = true;
                        }
                        if ((byte)rowList9.DataRows[0]["C62"] == 0 && laCheckBox13.Checked)
                        {
                            laCheckBox13.Checked = false;
                        }
                        else if ((byte)rowList9.DataRows[0]["C62"] == 1 && !laCheckBox13.Checked)
                        {
                            laCheckBox13.Checked = true;
                        }
                        break;
                    // ソフトウェアの入手先
                    case "C107":

                        // C107 reads rowList12, which the TEZ092 navigation also reads.
                        if ((byte)rowList12.DataRows[0]["C61"] == 0 && laCheckBox14.Checked)
                        {
                            laCheckBox14.Checked = false;
                        }
                        else if ((byte)rowList12.DataRows[0]["C61"] == 1 && !laCheckBox14.Checked)
                        {
                            laCheckBox14.Checked = true;
                        }
                        if ((byte)rowList12.DataRows[0]["C62"] == 0 && laCheckBox15.Checked)
                        {
                            laCheckBox15.Checked = false;
                        }
                        else if ((byte)rowList12.DataRows[0]["C62"] == 1 && !laCheckBox15.Checked)
                        {
                            laCheckBox15.Checked = true;
                        }
                        break;
                    // 使用することができないデータ性質
                    case "C108":
                        // C108 reads rowList15 and drives boxes 16 and 17, the last pair handled
                        // here.
                        if ((byte)rowList15.DataRows[0]["C61"] == 0 && laCheckBox16.Checked)
                        {
                            laCheckBox16.Checked = false;
                        }
                        else if ((byte)rowList15.DataRows[0]["C61"] == 1 && !laCheckBox16.Checked)
                        {
                            laCheckBox16.Checked = true;
                        }
                        if ((byte)rowList15.DataRows[0]["C62"] == 0 && laCheckBox17.Checked)
                        {
                            laCheckBox17.Checked = false;
                        }
                        else if ((byte)rowList15.DataRows[0]["C62"] == 1 && !laCheckBox17.Checked)
                        {
                            laCheckBox17.Checked = true;
                        }
                        break;
                }

            } catch { } ;
        }
        #endregion

        #region -Col2- FormMDIBase_MovingCell V1.2.0 -Col2-

        /// <summary>
        /// 動的なカーソル移動処理を定義します。
        /// </summary>

        public override void FormMDIBase_MovingCell(MoveEventArgs e_)
        {
            // Every branch that moves the cursor calls a MoveFieldNo overload and then sets
            // e_.Handled. Any branch that leaves Handled false passes the key on to the base
            // handler in the finally block.
            try {

                // FNo names the field the cursor is leaving. A field with no case here gets no
                // special handling and goes straight to the base move.
                switch (e_.FNo) {
                    #region TEZ028 '雇用保険資格取得状況' TEZ028_D_1_C1341 ～ TEZ028_D_3_C101
                    // TEZ028 keeps its header fields (D_1) in rowList4 and its detail fields (D_3)
                    // in rowList6. Down from C1341 enters detail C1101 only when that column's
                    // flag is 2, and skips to header C1351 when there are no detail rows.
                    case "TEZ028_D_1_C1341":
                        if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Down) {
                            // When detail rows exist but A_C1101 is not 2, nothing is handled here
                            // and the base handler makes the move.
                            if (rowList6.DataRows.Length > 0) {
                                if ((byte)rowList6.DataRows[0]["A_C1101"] == 2) {
                                    // Two move paths are used in this method: the form's own
                                    // MoveFieldNo(rowList, field, flag) and the row list's
                                    // meisai.MoveFieldNo(field, 0). This call passes true; other
                                    // calls pass false.
                                    MoveFieldNo(rowList6, "TEZ028_D_3_C1101", true);
                                    e_.Handled = true;
                                }
                            } else {
                                // With an empty rowList6 the cursor skips the detail block and
                                // lands on header C1351.
                                rowList4.meisai.MoveFieldNo("TEZ028_D_1_C1351", 0);
                                e_.Handled = true;
                            }
                        }
                        break;
                    // Down from C341 reads rowList6 row 0 without a row-count check. If that read
                    // throws, the catch ends the case and the finally block lets the base handler
                    // move the cursor.
                    case "TEZ028_D_1_C341":
                        if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Down) {
                            // 日数 数値形式判定
                            if ((byte)rowList6.DataRows[0]["A_C101"] == 2) {
                                rowList6.meisai.MoveFieldNo("TEZ028_D_3_C101", 0);
                                e_.Handled = true;
                            }
                        } else if ((e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Tab && e_.KeyEventArgs.Shift == false) || (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Return && e_.KeyEventArgs.Shift == false)) {
                            if (rowList6.DataRows.Length > 0) {
                                // C1101 takes priority over C101. If both flags are 2 the cursor
                                // goes to C1101, and if neither is, the base handler decides.
                                if ((byte)rowList6.DataRows[0]["A_C1101"] == 2) {
                                    rowList6.meisai.MoveFieldNo("TEZ028_D_3_C1101", 0);
                                    e_.Handled = true;
                                } else if ((byte)rowList6.DataRows[0]["A_C101"] == 2) {
                                    rowList6.meisai.MoveFieldNo("TEZ028_D_3_C101", 0);
                                    e_.Handled = true;
                                }
                            } else {
                                // No detail rows means a forward move goes from C341 straight to
                                // header C1351.
                                rowList4.meisai.MoveFieldNo("TEZ028_D_1_C1351", 0);
                                e_.Handled = true;
                            }
                        }
                        break;
                    // The first-row and last-row checks are separate ifs with disjoint key sets,
                    // so a detail block of one row can take either branch without moving twice.
                    case "TEZ028_D_3_C1101":
                        if (GetIsFirstRow()) {
                            // A backward move from the first detail row returns to header C341
                            // when its flag is 2, otherwise to C1341.
                            if ((e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Tab && e_.KeyEventArgs.Shift) || (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Return && e_.KeyEventArgs.Shift)) {
                                if ((byte)rowList4.DataRows[0]["A_C341"] == 2) {
                                    MoveFieldNo(rowList4, "TEZ028_D_1_C341", false);
                                    e_.Handled = true;
                                } else {
                                    MoveFieldNo(rowList4, "TEZ028_D_1_C1341", false);
                                    e_.Handled = true;
                                }
                            } else if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Up) {
                                // Up from the first row always goes to C1341, whatever A_C341
                                // holds.
                                MoveFieldNo(rowList4, "TEZ028_D_1_C1341", false);
                                e_.Handled = true;
                            }
                        }
                        // Leaving the last detail row downward or forward moves the cursor back up
                        // to the header's C1351.
                        if (GetIsFinalRow()) {
                            if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Down) {
                                MoveFieldNo(rowList4, "TEZ028_D_1_C1351", false);
                                e_.Handled = true;
                            } else if (((e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Tab && e_.KeyEventArgs.Shift == false) || (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Return && e_.KeyEventArgs.Shift == false)) && (byte)rowList6.DataRows[0]["A_C101"] != 2) {
                                MoveFieldNo(rowList4, "TEZ028_D_1_C1351", false);
                                e_.Handled = true;
                            }
                        }
                        break;
                    // Detail C101 mirrors C1101. Up from the first row goes to header C341, and
                    // leaving the last row goes toward C351 or C1351.
                    case "TEZ028_D_3_C101":
                        if (GetIsFirstRow()) {
                            if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Up) {
                                MoveFieldNo(rowList4, "TEZ028_D_1_C341", false);
                                e_.Handled = true;
                            }
                        }
                        if (GetIsFinalRow()) {
                            if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Down) {
                                // Down from the last row goes to C351, not to C1351 as it does
                                // from C1101.
                                MoveFieldNo(rowList4, "TEZ028_D_1_C351", false);
                                e_.Handled = true;
                            } else if ((e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Tab && e_.KeyEventArgs.Shift == false) || (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Return && e_.KeyEventArgs.Shift == false)) {
                                // A forward move prefers C1351 when its flag is 2, then C351. For
                                // example, A_C1351 = 0 and A_C351 = 2 lead to C351, and with both
                                // not 2 the base handler moves.
                                if ((byte)rowList4.DataRows[0]["A_C1351"] == 2) {
                                    MoveFieldNo(rowList4, "TEZ028_D_1_C1351", false);
                                    e_.Handled = true;
                                } else if ((byte)rowList4.DataRows[0]["A_C351"] == 2) {
                                    MoveFieldNo(rowList4, "TEZ028_D_1_C351", false);
                                    e_.Handled = true;
                                }
                            }
                        }
                        break;
                    // Up from C1351 re-enters detail C1101 only when its flag is 2, and otherwise
                    // falls to the base handler.
                    case "TEZ028_D_1_C1351":
                        if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Up) {
                            if ((byte)rowList6.DataRows[0]["A_C1101"] == 2) {
                                MoveFieldNo(rowList6, "TEZ028_D_3_C1101", false);
                                e_.Handled = true;
                            }
                        } else if ((e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Tab && e_.KeyEventArgs.Shift) || (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Return && e_.KeyEventArgs.Shift)) {
                            // Backward order is the reverse of forward order: C101 is tried before
                            // C1101, so the later detail column is reached first.
                            if ((byte)rowList6.DataRows[0]["A_C101"] == 2) {
                                MoveFieldNo(rowList6, "TEZ028_D_3_C101", false);
                                e_.Handled = true;
                            } else if ((byte)rowList6.DataRows[0]["A_C1101"] == 2) {
                                MoveFieldNo(rowList6, "TEZ028_D_3_C1101", false);
                                e_.Handled = true;
                            }
                        }
                        break;
                    // Up from C351 goes to detail C101 when its flag is 2, and otherwise skips the
                    // detail block.
                    case "TEZ028_D_1_C351":
                        if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Up) {
                            if ((byte)rowList6.DataRows[0]["A_C101"] == 2) {
                                // 日数形式
                                MoveFieldNo(rowList6, "TEZ028_D_3_C101", false);
                                e_.Handled = true;
                            } else {
                                // Without the C101 flag, the cursor goes up to header C341 in
                                // rowList4.
                                MoveFieldNo(rowList4, "TEZ028_D_1_C341", false);
                                e_.Handled = true;
                            }
                        }
                        break;
                    #endregion
                    #region TEZ092 '求職者本人からのメッセージ'
                    // TEZ092 keeps its header fields in rowList12 and its detail fields in
                    // rowList14. Here the fallback tests !e_.Handled rather than an else, so it
                    // covers both an empty rowList14 and a flag that is not 2, where TEZ028 would
                    // leave the latter to the base handler.
                    case "TEZ092_D_1_C1341":
                        if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Down) {
                            

                            // V1.1.0より追加
                            if (rowList14.DataRows.Length > 0) {
                                if ((byte)rowList14.DataRows[0]["A_C1101"] == 2) {
                                    // 半角数字
                                    MoveFieldNo(rowList14, "TEZ092_D_3_C1101", true);
                                    e_.Handled = true;
                                }
                            }

                            // This fallback depends on e_.Handled being false on entry. It runs
                            // when nothing above moved the cursor.
                            if (!e_.Handled) {
                                // For example, with rowList14 present and A_C1101 = 0, Down from
                                // C1341 lands on C1351.
                                rowList12.meisai.MoveFieldNo("TEZ092_D_1_C1351", 0);
                                e_.Handled = true;
                            }
                        }
                        break;
                    // Down from C341 enters detail C101 when its flag is 2, and otherwise goes to
                    // header C351.
                    case "TEZ092_D_1_C341":
                        if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Down) {
                            // V1.1.0より追加
                            if (rowList14.DataRows.Length > 0) {
                                if ((byte)rowList14.DataRows[0]["A_C101"] == 2) {
                                    // 半角数字
                                    rowList14.meisai.MoveFieldNo("TEZ092_D_3_C101", 0);
                                    e_.Handled = true;
                                }
                            }

                            // The fallback covers both an empty rowList14 and A_C101 not being 2.
                            if(! e_.Handled) {
                                rowList12.meisai.MoveFieldNo("TEZ092_D_1_C351", 0);
                                e_.Handled = true;
                            }
                        } else if ((e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Tab && e_.KeyEventArgs.Shift == false) || (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Return && e_.KeyEventArgs.Shift == false)) {
                            // V1.1.0より追加
                            if (rowList14.DataRows.Length > 0) {
                                // The forward order tries C1101 first and then C101, the same
                                // order TEZ028 uses.
                                if ((byte)rowList14.DataRows[0]["A_C1101"] == 2) {
                                    // 半角数字
                                    MoveFieldNo(rowList14, "TEZ092_D_3_C1101", true);
                                    e_.Handled = true;
                                } else if ((byte)rowList14.DataRows[0]["A_C101"] == 2) {
                                    // 半角数字
                                    MoveFieldNo(rowList14, "TEZ092_D_3_C101", true);
                                    e_.Handled = true;
                                }
                            }

                            // When no detail column qualifies, the cursor moves on in the header
                            // instead.
                            if (!e_.Handled) {
                                // 情報料
                                if ((byte)rowList12.DataRows[0]["A_C1351"] == 2) {
                                    rowList12.meisai.MoveFieldNo("TEZ092_D_1_C1351", 0);
                                    e_.Handled = true;
                                } else {
                                    rowList12.meisai.MoveFieldNo("TEZ092_D_1_C351", 0);
                                    e_.Handled = true;
                                }
                            }
                        }
                        break;
                    // Up from the first row of detail C1101 returns to header C1341.
                    case "TEZ092_D_3_C1101":
                        if (GetIsFirstRow()) {
                            if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Up) {
                                MoveFieldNo(rowList12, "TEZ092_D_1_C1341", false);
                                e_.Handled = true;
                            } else if ((e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Tab && e_.KeyEventArgs.Shift) || (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Return && e_.KeyEventArgs.Shift)) {
                                // A backward move returns to C341 when its flag is 2, otherwise to
                                // C1341.
                                if ((byte)rowList12.DataRows[0]["A_C341"] == 2) {
                                    // 文字 
                                    MoveFieldNo(rowList12, "TEZ092_D_1_C341", false);
                                    e_.Handled = true;
                                } else {
                                    // 文字 
                                    MoveFieldNo(rowList12, "TEZ092_D_1_C1341", false);
                                    e_.Handled = true;
                                }
                            }
                        }
                        // Down from the last row always goes to header C1351.
                        if (GetIsFinalRow()) {
                            if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Down) {
                                MoveFieldNo(rowList12, "TEZ092_D_1_C1351", false);
                                e_.Handled = true;
                            } else if ((e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Tab && e_.KeyEventArgs.Shift == false) || (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Return && e_.KeyEventArgs.Shift == false)) {
                                // A forward move leaves the detail block only when rowList14's
                                // A_C101 is not 2. When it is 2, the base handler moves the cursor
                                // on to C101.
                                if ((byte)rowList14.DataRows[0]["A_C101"] != 2) {
                                    // 半角数字 以外
                                    // 情報料
                                    if ((byte)rowList12.DataRows[0]["A_C1351"] == 2) {
                                        rowList12.meisai.MoveFieldNo("TEZ092_D_1_C1351", 0);
                                        e_.Handled = true;
                                    } else {
                                        rowList12.meisai.MoveFieldNo("TEZ092_D_1_C351", 0);
                                        e_.Handled = true;
                                    }
                                }
                            }
                        }
                        break;
                    // Detail C101 goes up to header C341 from the first row, and from the last row
                    // goes down to C351 or forward to C1351 or C351.
                    case "TEZ092_D_3_C101":
                        if (GetIsFirstRow()) {
                            if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Up) {
                                MoveFieldNo(rowList12, "TEZ092_D_1_C341", false);
                                e_.Handled = true;
                            }
                        }
                        if (GetIsFinalRow()) {
                            if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Down) {
                                // Down from the last C101 row goes to C351, whatever A_C1351
                                // holds.
                                MoveFieldNo(rowList12, "TEZ092_D_1_C351", false);
                                e_.Handled = true;
                            } else if ((e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Tab && e_.KeyEventArgs.Shift == false) || (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Return && e_.KeyEventArgs.Shift == false)) {
                                // 情報料
                                if ((byte)rowList12.DataRows[0]["A_C1351"] == 2) {
                                    // 半角数字
                                    rowList12.meisai.MoveFieldNo("TEZ092_D_1_C1351", 0);
                                    e_.Handled = true;
                                } else {
                                    rowList12.meisai.MoveFieldNo("TEZ092_D_1_C351", 0);
                                    e_.Handled = true;
                                }
                            }
                        }
                        break;
                    // Up from C1351 enters detail C1101 when there are rows and its flag is 2, and
                    // otherwise goes to header C1341.
                    case "TEZ092_D_1_C1351":
                        if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Up) {
                            // V1.1.0より追加
                            if (rowList14.DataRows.Length > 0) {
                                if ((byte)rowList14.DataRows[0]["A_C1101"] == 2) {
                                    // 半角数字
                                    MoveFieldNo(rowList14, "TEZ092_D_3_C1101", false);
                                    e_.Handled = true;
                                }
                            }

                            // This covers both an empty detail list and A_C1101 not being 2.
                            if (!e_.Handled) {
                                MoveFieldNo(rowList12, "TEZ092_D_1_C1341", false);
                                e_.Handled = true;
                            }
                        } else if ((e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Tab && e_.KeyEventArgs.Shift) || (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Return && e_.KeyEventArgs.Shift)) {
                            // V1.1.0より追加
                            if (rowList14.DataRows.Length > 0) {
                                // A backward move tries C101 before C1101, so the later detail
                                // column comes first.
                                if ((byte)rowList14.DataRows[0]["A_C101"] == 2) {
                                    // 半角数字
                                    MoveFieldNo(rowList14, "TEZ092_D_3_C101", false);
                                    e_.Handled = true;
                                } else if ((byte)rowList14.DataRows[0]["A_C1101"] == 2) {
                                    // 半角数字
                                    MoveFieldNo(rowList14, "TEZ092_D_3_C1101", false);
                                    e_.Handled = true;
                                }
                            }

                            // With no detail target, the backward move stays in the header: C341
                            // if its flag is 2, else C1341.
                            if (!e_.Handled) {
                                //5/26 Add S
                                // 文字 
                                if ((byte)rowList12.DataRows[0]["A_C341"] == 2) {
                                    MoveFieldNo(rowList12, "TEZ092_D_1_C341", false);
                                    e_.Handled = true;
                                } else {
                                    MoveFieldNo(rowList12, "TEZ092_D_1_C1341", false);
                                    e_.Handled = true;
                                }
                                //5/26 Add E
                            }
                        } else if ((e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Tab && e_.KeyEventArgs.Shift == false) || (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Return && e_.KeyEventArgs.Shift == false)) {
                            // 文字 
                            rowList12.meisai.MoveFieldNo("TEZ092_D_1_C351", 0);
                            e_.Handled = true;
                        }
                        break;
                    // Up from C351 enters detail C101 when its flag is 2, and otherwise goes to
                    // header C341.
                    case "TEZ092_D_1_C351":    // 文字 
                        if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Up) {
                            // V1.1.0より追加
                            if (rowList14.DataRows.Length > 0) {
                                if ((byte)rowList14.DataRows[0]["A_C101"] == 2) {
                                    // 半角数字
                                    MoveFieldNo(rowList14, "TEZ092_D_3_C101", false);
                                    e_.Handled = true;
                                }
                            }

                            if (!e_.Handled) {
                                MoveFieldNo(rowList12, "TEZ092_D_1_C341", false);
                                e_.Handled = true;
                            }
                        } else if ((e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Tab && e_.KeyEventArgs.Shift) || (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Return && e_.KeyEventArgs.Shift)) {
                            // 情報料
                            if ((byte)rowList12.DataRows[0]["A_C1351"] == 2) {
                                // A backward move from C351 first tries header C1351, then the
                                // detail columns C101 and C1101, then header C341.
                                rowList12.meisai.MoveFieldNo("TEZ092_D_1_C1351", 0);
                                e_.Handled = true;
                            } else if (rowList14.DataRows.Length > 0) {
                                if ((byte)rowList14.DataRows[0]["A_C101"] == 2) {
                                    // 半角数字
                                    MoveFieldNo(rowList14, "TEZ092_D_3_C101", false);
                                    e_.Handled = true;
                                } else if ((byte)rowList14.DataRows[0]["A_C1101"] == 2) {
                                    // 半角数字
                                    MoveFieldNo(rowList14, "TEZ092_D_3_C1101", false);
                                    e_.Handled = true;
                                }
                            }

                            // For example, with A_C1351 = 0, an empty rowList14 and Shift+Tab, the
                            // cursor lands on C341.
                            if (!e_.Handled) {
                                MoveFieldNo(rowList12, "TEZ092_D_1_C341", false);
                                e_.Handled = true;
                            }
                        }
                        break;
                    #endregion
                    #region TEZ091 '住宅喪失状態』' TEZ091_D_1_C1341 ～ TEZ091_D_1_C1350 V1.1.0
                    // 1回目と２回目が同じ
                    case "TEZ091_D_1_C1341":
                        if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Down) {


                            // V1.1.0より追加
                            if (rowList11.DataRows.Length > 0) {
                                if ((byte)rowList11.DataRows[0]["A_C1101"] == 2) {
                                    // 半角数字
                                    MoveFieldNo(rowList11, "TEZ091_D_3_C1101", true);
                                    e_.Handled = true;
                                }
                            }

                            // Either an empty rowList11 or A_C1101 not being 2 sends the cursor to
                            // header C1350.
                            if (!e_.Handled) {
                                rowList9.meisai.MoveFieldNo("TEZ091_D_1_C1350", 0);
                                e_.Handled = true;
                            }
                        }
                        break;
                    // As in TEZ028, Down reads rowList11 row 0 without a row-count check, and a
                    // flag that is not 2 leaves the move to the base handler.
                    case "TEZ091_D_1_C341":
                        if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Down) {
                            // 日数 数値形式判定
                            if ((byte)rowList11.DataRows[0]["A_C101"] == 2) {
                                rowList11.meisai.MoveFieldNo("TEZ091_D_3_C101", 0);
                                e_.Handled = true;
                            }
                        } else if ((e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Tab && e_.KeyEventArgs.Shift == false) || (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Return && e_.KeyEventArgs.Shift == false)) {
                            // V1.1.0より追加
                            if (rowList11.DataRows.Length > 0) {
                                // With detail rows present, C1101 is tried before C101. If neither
                                // flag is 2, nothing is handled here.
                                if ((byte)rowList11.DataRows[0]["A_C1101"] == 2) {
                                    // 半角数字
                                    rowList11.meisai.MoveFieldNo("TEZ091_D_3_C1101", 0);
                                    e_.Handled = true;
                                } else if ((byte)rowList11.DataRows[0]["A_C101"] == 2) {
                                    // 半角数字
                                    rowList11.meisai.MoveFieldNo("TEZ091_D_3_C101", 0);
                                    e_.Handled = true;
                                }
                            } else {
                                // Only an empty rowList11 sends a forward move straight to header
                                // C1350.
                                rowList9.meisai.MoveFieldNo("TEZ091_D_1_C1350", 0);
                                e_.Handled = true;
                            }
                        }
                        break;
                    // From the first row, a backward move goes to C341 or C1341 by A_C341, and Up
                    // goes to C1341. From the last row, Down goes to C1350.
                    case "TEZ091_D_3_C1101":
                        if (GetIsFirstRow()) {
                            if ((e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Tab && e_.KeyEventArgs.Shift) || (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Return && e_.KeyEventArgs.Shift)) {
                                // 文字 
                                if ((byte)rowList9.DataRows[0]["A_C341"] == 2) {
                                    MoveFieldNo(rowList9, "TEZ091_D_1_C341", false);
                                    e_.Handled = true;
                                } else {
                                    MoveFieldNo(rowList9, "TEZ091_D_1_C1341", false);
                                    e_.Handled = true;
                                }
                            } else if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Up) {
                                MoveFieldNo(rowList9, "TEZ091_D_1_C1341", false);
                                e_.Handled = true;
                            }
                        }
                        if (GetIsFinalRow()) {
                            if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Down) {
                                MoveFieldNo(rowList9, "TEZ091_D_1_C1350", false);
                                e_.Handled = true;
                            } else if ((e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Tab && e_.KeyEventArgs.Shift == false) || (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Return && e_.KeyEventArgs.Shift == false)) {
                                // A forward move leaves the detail block only when rowList11's
                                // A_C101 is not 2. Otherwise the base handler moves the cursor on
                                // to C101.
                                if ((byte)rowList11.DataRows[0]["A_C101"] != 2) {
                                    // 半角数字 以外
                                    MoveFieldNo(rowList9, "TEZ091_D_1_C1350", false);
                                    e_.Handled = true;
                                }
                            }
                        }
                        break;
                    // Up from the first row of detail C101 goes to header C341.
                    case "TEZ091_D_3_C101":
                        if (GetIsFirstRow()) {
                            if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Up) {
                                MoveFieldNo(rowList9, "TEZ091_D_1_C341", false);
                                e_.Handled = true;
                            }
                        }
                        if (GetIsFinalRow()) {
                            if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Down) {
                                // Down from the last row goes to C350.
                                MoveFieldNo(rowList9, "TEZ091_D_1_C350", false);
                                e_.Handled = true;
                            } else if ((e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Tab && e_.KeyEventArgs.Shift == false) || (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Return && e_.KeyEventArgs.Shift == false)) {
                                // A forward move prefers C1350, then C350. If neither flag is 2,
                                // the base handler moves.
                                if ((byte)rowList9.DataRows[0]["A_C1350"] == 2) {
                                    // 半角数字
                                    MoveFieldNo(rowList9, "TEZ091_D_1_C1350", false);
                                    e_.Handled = true;
                                } else if ((byte)rowList9.DataRows[0]["A_C350"] == 2) {
                                    // 半角数字
                                    MoveFieldNo(rowList9, "TEZ091_D_1_C350", false);
                                    e_.Handled = true;
                                }
                            }
                        }
                        break;
                    // Up from C1350 enters detail C1101 only when its flag is 2, and otherwise the
                    // base handler moves.
                    case "TEZ091_D_1_C1350":
                        if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Up) {
                            if ((byte)rowList11.DataRows[0]["A_C1101"] == 2) {
                                // 半角数字
                                MoveFieldNo(rowList11, "TEZ091_D_3_C1101", false);
                                e_.Handled = true;
                            }
                        } else if ((e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Tab && e_.KeyEventArgs.Shift) || (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Return && e_.KeyEventArgs.Shift)) {
                            // A backward move tries C101 before C1101. If neither flag is 2, the
                            // base handler moves.
                            if ((byte)rowList11.DataRows[0]["A_C101"] == 2) {
                                // 半角数字
                                MoveFieldNo(rowList11, "TEZ091_D_3_C101", false);
                                e_.Handled = true;
                            } else if ((byte)rowList11.DataRows[0]["A_C1101"] == 2) {
                                // 半角数字
                                MoveFieldNo(rowList11, "TEZ091_D_3_C1101", false);
                                e_.Handled = true;
                            }
                        }
                        break;
                    // Up from C350 goes to detail C101 when its flag is 2, and otherwise to header
                    // C341.
                    case "TEZ091_D_1_C350":
                        if (e_.KeyEventArgs.KeyCode == System.Windows.Forms.Keys.Up) {
                            if ((byte)rowList11.DataRows[0]["A_C101"] == 2) {
                                MoveFieldNo(rowList11, "TEZ091_D_3_C101", false);
                                e_.Handled = true;
                            } else {
                                MoveFieldNo(rowList9, "TEZ091_D_1_C341", false);
                                e_.Handled = true;
                            }
                        }
                        break;
                    #endregion
                }
                // Returning here still runs the finally block.
                return;
            } catch {
                // Any exception, such as a failed cast or an empty DataRows, ends the switch.
                // e_.Handled keeps whatever value it had reached, and the finally block still
                // runs.
                return;
            }
            finally {
                // 下位へ移動させる
                if (e_.Handled == false) {
                    // The base handler runs only when no case claimed the key, so a key that was
                    // already redirected does not move the cursor a second time.
                    base.FormMDIBase_MovingCell(e_);
                }
            }
        }
        #endregion

    }
}
