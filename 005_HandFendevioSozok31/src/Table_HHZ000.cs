/*
 * Shows one record, chosen by the key passed to the constructor, across tabs 0 to 8 of an
 * Infragistics tab control. TabControl reads a flag row from HHZ0KN1 and shows each tab only when
 * its flag is 1. DBReDraw then binds each visible tab's RowList controls to rows whose C1 equals
 * the key, and finishes with FooterReDraw. FooterReDraw copies values and field attributes from
 * the first matching row into named DataManager entries for tabs 0 and 5, with D.InvokeEvent
 * switched off. Activation reapplies tab visibility, and DPISizeChange rescales the lists by a
 * shared factor.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

namespace Hand.Fendevio.Sozok31 {
    public partial class Table_HHZ000 : FormMDIBaseSozok3 {
        private System.ComponentModel.IContainer components;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl3;
        private UltraTabPageControl ultraTabPageControl4;
        private UltraTabPageControl ultraTabPageControl5;
        private UltraTabPageControl ultraTabPageControl6;
        private UltraTabPageControl ultraTabPageControl7;
        private UltraTabPageControl ultraTabPageControl8;
        private UltraTabPageControl ultraTabPageControl9;
        private RowList rowList1;
        private RowList rowList2;
        private RowList rowList3;
        private RowList rowList4;
        private laTextBox laTextBox5;
        private laTextBox laTextBox4;
        private laTextBox laTextBox3;
        private laTextBox laTextBox2;
        private laTextBox laTextBox1;
        private laCheckBox laCheckBox1;
        private laRadioGroup laRadioGroup1;
        private laRadioButton laRadioButton1;
        private laRadioButton laRadioButton2;
        private laRadioButton laRadioButton3;
        private laRadioGroup laRadioGroup2;
        private laRadioButton laRadioButton4;
        private laRadioButton laRadioButton5;
        private laComboBox laComboBox2;
        private laComboBox laComboBox1;
        private laRadioGroup laRadioGroup4;
        private laRadioButton laRadioButton8;
        private laRadioButton laRadioButton9;
        private laRadioGroup laRadioGroup3;
        private laRadioButton laRadioButton6;
        private laRadioButton laRadioButton7;
        private laRadioGroup laRadioGroup5;
        private laRadioButton laRadioButton10;
        private laRadioButton laRadioButton11;
        private RowList rowList5;
        private laRadioGroup laRadioGroup6;
        private laRadioButton laRadioButton12;
        private laRadioButton laRadioButton13;
        private laRadioButton laRadioButton14;
        private laTextBox laTextBox6;
        private RowList rowList6;
        private laRadioGroup laRadioGroup10;
        private laRadioButton laRadioButton21;
        private laRadioButton laRadioButton22;
        private laRadioGroup laRadioGroup9;
        private laRadioButton laRadioButton19;
        private laRadioButton laRadioButton20;
        private laRadioGroup laRadioGroup8;
        private laRadioButton laRadioButton17;
        private laRadioButton laRadioButton18;
        private laRadioGroup laRadioGroup7;
        private laRadioButton laRadioButton15;
        private laRadioButton laRadioButton16;
        private laTextBox laTextBox7;
        private laComboBox laComboBox3;
        private laComboBox laComboBox4;
        private RowList rowList7;
        private laTextBox laTextBox8;
        private RowList rowList8;
        private laComboBox laComboBox5;
        private laTextBox laTextBox9;
        private RowList rowList10;
        private RowList rowList9;
        private Row row1;
        private RowList rowList12;
        private RowList rowList11;
        private laTextBox laTextBox15;
        private laTextBox laTextBox14;
        private laTextBox laTextBox13;
        private laComboBox laComboBox7;
        private laTextBox laTextBox12;
        private laTextBox laTextBox11;
        private laComboBox laComboBox6;
        private laTextBox laTextBox10;
        private laTextBox laTextBox16;
        private RowList rowList13;
        private RowList rowList14;
        private laComboBox laComboBox8;
        private laTextBox laTextBox17;
        private RowList rowList15;
        private laTextBox laTextBox18;
        /// <summary>
        /// DBReDraw and FooterReDraw use the Visible state of Tabs 0 to 8, set by TabControl, to
        /// decide which lists and footers to load.
        /// </summary>
        public UltraTabControl ultraTabControl1;
        private laComboBox laComboBox9;

        /// <summary>
        /// Only builds the controls; the data manager, the key and the table settings are not
        /// assigned here.
        /// </summary>
        public Table_HHZ000() {
            InitializeComponent();
        }
        /// <summary>
        /// C1_ becomes IsKey, the value every filter in this form matches against column C1.
        /// KeyListSetting and ChangeIndex_EnableButton run only after the Is* members are set, so
        /// they see this form's id, table, filter, sort and field name.
        /// </summary>
        public Table_HHZ000(DataManager D, int C1_) : base(D) {
            InitializeComponent();
            this.D = D;
            cameMaxData = 37;
            IsKey = C1_;
            IsId = "HHZ000";
            IsTableName = "HTOTIK1";
            IsWhere = "C3=5";
            IsSort = "C2";
            IsFieldName = "C1";
            KeyListSetting();
            ChangeIndex_EnableButton();
        }
        private void Table_HHZ000_Load(object sender, EventArgs e) {
        }
        /// <summary>
        /// Hides the base form's dummy scroll control and lets the tab control fill the form.
        /// </summary>
        protected override void MDIScrollControl() {
            DummyScrollControl.Visible = false;
            ultraTabControl1.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Multiplies each list's current position and height by SozokCommonCls.BaseDPISize and
        /// truncates with an int cast. For example, with a factor of 1.25, location (100, 40) and
        /// height 200 become (125, 50) and 250. The current values are used, so each call scales
        /// again. An exception stops the remaining lists from scaling and is swallowed.
        /// </summary>
        public override void DPISizeChange() {
            base.DPISizeChange();
            try {
                rowList1.Location = new Point((int)(rowList1.Location.X * SozokCommonCls.BaseDPISize), (int)(rowList1.Location.Y * SozokCommonCls.BaseDPISize));
                rowList1.Height = (int)(rowList1.Height * SozokCommonCls.BaseDPISize);
                rowList2.Location = new Point((int)(rowList2.Location.X * SozokCommonCls.BaseDPISize), (int)(rowList2.Location.Y * SozokCommonCls.BaseDPISize));
                rowList2.Height = (int)(rowList2.Height * SozokCommonCls.BaseDPISize);
                rowList3.Location = new Point((int)(rowList3.Location.X * SozokCommonCls.BaseDPISize), (int)(rowList3.Location.Y * SozokCommonCls.BaseDPISize));
                rowList3.Height = (int)(rowList3.Height * SozokCommonCls.BaseDPISize);
                rowList4.Location = new Point((int)(rowList4.Location.X * SozokCommonCls.BaseDPISize), (int)(rowList4.Location.Y * SozokCommonCls.BaseDPISize));
                rowList4.Height = (int)(rowList4.Height * SozokCommonCls.BaseDPISize);
                // Lists 5 to 8 and 13 to 15 get only their height scaled; their location stays as
                // designed.
                rowList5.Height = (int)(rowList5.Height * SozokCommonCls.BaseDPISize);
                rowList6.Height = (int)(rowList6.Height * SozokCommonCls.BaseDPISize);
                rowList7.Height = (int)(rowList7.Height * SozokCommonCls.BaseDPISize);
                rowList8.Height = (int)(rowList8.Height * SozokCommonCls.BaseDPISize);
                rowList9.Location = new Point((int)(rowList9.Location.X * SozokCommonCls.BaseDPISize), (int)(rowList9.Location.Y * SozokCommonCls.BaseDPISize));
                rowList9.Height = (int)(rowList9.Height * SozokCommonCls.BaseDPISize);
                rowList10.Location = new Point((int)(rowList10.Location.X * SozokCommonCls.BaseDPISize), (int)(rowList10.Location.Y * SozokCommonCls.BaseDPISize));
                rowList10.Height = (int)(rowList10.Height * SozokCommonCls.BaseDPISize);
                rowList11.Location = new Point((int)(rowList11.Location.X * SozokCommonCls.BaseDPISize), (int)(rowList11.Location.Y * SozokCommonCls.BaseDPISize));
                rowList11.Height = (int)(rowList11.Height * SozokCommonCls.BaseDPISize);
                rowList12.Location = new Point((int)(rowList12.Location.X * SozokCommonCls.BaseDPISize), (int)(rowList12.Location.Y * SozokCommonCls.BaseDPISize));
                rowList12.Height = (int)(rowList12.Height * SozokCommonCls.BaseDPISize);
                rowList13.Height = (int)(rowList13.Height * SozokCommonCls.BaseDPISize);
                rowList14.Height = (int)(rowList14.Height * SozokCommonCls.BaseDPISize);
                rowList15.Height = (int)(rowList15.Height * SozokCommonCls.BaseDPISize);
            } catch {
            }
        }

        /// <summary>
        /// TabControl runs first so the visibility checks below use the current flag row. Lists on
        /// hidden tabs are not rebound and keep whatever rows they had. Any exception skips the
        /// rest, including the footer refresh.
        /// </summary>
        public override void DBReDraw() {
            try {
                TabControl();
                if (ultraTabControl1.Tabs[0].Visible == true) {
                    // The key is an int, so the filter is a plain number comparison. With IsKey
                    // 42, for example, the filter is "C1=42". Lists 1, 3 and 4 each get the same
                    // HHZ0101 selection.
                    rowList1.DataRows = ((DB)D.T).HHZ0101.Select("C1=" + IsKey.ToString());
                    // The second argument sorts the selected rows by C3.
                    rowList2.DataRows = ((DB)D.T).HHZ0102.Select("C1=" + IsKey.ToString(), "C3");
                    rowList3.DataRows = ((DB)D.T).HHZ0101.Select("C1=" + IsKey.ToString());
                    rowList4.DataRows = ((DB)D.T).HHZ0101.Select("C1=" + IsKey.ToString());
                }
                if (ultraTabControl1.Tabs[1].Visible == true) {
                    rowList5.DataRows = ((DB)D.T).HHZ0121.Select("C1=" + IsKey.ToString());
                }
                if (ultraTabControl1.Tabs[2].Visible == true) {
                    rowList6.DataRows = ((DB)D.T).HHZ0201.Select("C1=" + IsKey.ToString());
                }
                if (ultraTabControl1.Tabs[3].Visible == true) {
                    rowList7.DataRows = ((DB)D.T).HHZ0301.Select("C1=" + IsKey.ToString());
                }
                if (ultraTabControl1.Tabs[4].Visible == true) {
                    rowList8.DataRows = ((DB)D.T).HHZ0401.Select("C1=" + IsKey.ToString());
                }
                if (ultraTabControl1.Tabs[5].Visible == true) {
                    // Lists 9 and 10 are sorted by C3. Lists 11 and 12 share the HHZ0501 rows that
                    // FooterSetting5 also reads.
                    rowList9.DataRows = ((DB)D.T).HHZ0502.Select("C1=" + IsKey.ToString(), "C3");
                    rowList10.DataRows = ((DB)D.T).HHZ0503.Select("C1=" + IsKey.ToString(), "C3");
                    rowList11.DataRows = ((DB)D.T).HHZ0501.Select("C1=" + IsKey.ToString());
                    rowList12.DataRows = ((DB)D.T).HHZ0501.Select("C1=" + IsKey.ToString());
                }
                if (ultraTabControl1.Tabs[6].Visible == true) {
                    rowList13.DataRows = ((DB)D.T).HHZ0601.Select("C1=" + IsKey.ToString());
                }
                if (ultraTabControl1.Tabs[7].Visible == true) {
                    rowList14.DataRows = ((DB)D.T).HHZ0701.Select("C1=" + IsKey.ToString());
                }
                if (ultraTabControl1.Tabs[8].Visible == true) {
                    rowList15.DataRows = ((DB)D.T).HHZ0801.Select("C1=" + IsKey.ToString());
                }

                // Runs after all the lists are bound, so the footer refresh calls in
                // FooterSetting1 and FooterSetting5 act on the lists' new rows.
                FooterReDraw();
            } catch {
            }
        }

        /// <summary>
        /// Only tabs 0 and 5 have footer entries. A footer is filled only when its tab is visible.
        /// </summary>
        private void FooterReDraw() {
            // Saves the caller's flag so it can be put back exactly, whether it was true or false.
            var IE = D.InvokeEvent;
            try {
                D.InvokeEvent = false;
                if (ultraTabControl1.Tabs[0].Visible == true) {
                    FooterSetting1();
                }
                if (ultraTabControl1.Tabs[5].Visible == true) {
                    FooterSetting5();
                }
                return;
            } catch {
                return;
            } finally {
                // The finally block restores the saved flag after either return, including when a
                // footer step throws.
                D.InvokeEvent = IE;
            }
        }
        /// <summary>
        /// Takes the first HHZ0101 row for the key. If no row matches, it returns and leaves every
        /// entry as it was. Each numbered entry gets its attribute (EAA) from the matching A_
        /// column, and then its value (ESS). An exception part way leaves the earlier entries
        /// written and skips the rowList2 refresh.
        /// </summary>
        private void FooterSetting1() {
            DataRow[] DR = null;
            DB.HHZ0101Row R1 = null;
            try {
                DR = ((DB)D.T).HHZ0101.Select("C1=" + IsKey.ToString());
                if (DR.Length <= 0) {
                    return;
                }
                // If several rows match the key, only the first is used.
                R1 = (DB.HHZ0101Row)DR[0];
                // This entry gets only the key value, with no attribute.
                D["HHZ010_T_0_0_0"].ESS = R1.C1.ToString();
                D["HHZ010_T_1_1_1"].EAA = (FieldAttribute)R1.A_C71;
                D["HHZ010_T_1_1_1"].ESS = R1.C71;
                D["HHZ010_T_1_1_2"].EAA = (FieldAttribute)R1.A_C81;
                D["HHZ010_T_1_1_2"].ESS = R1.C81.ToString();
                D["HHZ010_T_1_1_3"].EAA = (FieldAttribute)R1.A_C101;
                D["HHZ010_T_1_1_3"].ESS = R1.C101.ToString();
                D["HHZ010_T_1_1_4"].EAA = (FieldAttribute)R1.A_C102;
                D["HHZ010_T_1_1_4"].ESS = R1.C102.ToString();
                D["HHZ010_T_1_1_5"].EAA = (FieldAttribute)R1.A_C103;
                D["HHZ010_T_1_1_5"].ESS = R1.C103.ToString();
                D["HHZ010_T_1_1_6"].EAA = (FieldAttribute)R1.A_C104;
                D["HHZ010_T_1_1_6"].ESS = R1.C104.ToString();
                D["HHZ010_T_1_1_7"].EAA = (FieldAttribute)R1.A_C105;
                D["HHZ010_T_1_1_7"].ESS = R1.C105.ToString();
                D["HHZ010_T_1_1_8"].EAA = (FieldAttribute)R1.A_C106;
                D["HHZ010_T_1_1_8"].ESS = R1.C106.ToString();
                // Redraws rowList2 after the entries have been written.
                rowList2.Refresh();
            } catch {
                return;
            }
        }
        /// <summary>
        /// Same pattern as FooterSetting1, but for the first HHZ0501 row. Entries HHZ050_T_1_1_1 to
        /// _11 come from the C1xx and C3xx columns, and HHZ050_T_2_1_1 to _3 from C202 to C204. If
        /// no row matches, nothing is changed. An exception leaves the earlier entries written and
        /// skips both refreshes.
        /// </summary>
        private void FooterSetting5() {
            DataRow[] DR = null;
            DB.HHZ0501Row R1 = null;
            try {
                DR = ((DB)D.T).HHZ0501.Select("C1=" + IsKey.ToString());
                if (DR.Length <= 0) {
                    return;
                }
                R1 = (DB.HHZ0501Row)DR[0];

                D["HHZ050_T_1_1_1"].EAA = (FieldAttribute)R1.A_C102;
                D["HHZ050_T_1_1_1"].ESS = R1.C102.ToString();
                D["HHZ050_T_1_1_2"].EAA = (FieldAttribute)R1.A_C103;
                D["HHZ050_T_1_1_2"].ESS = R1.C103.ToString();
                D["HHZ050_T_1_1_3"].EAA = (FieldAttribute)R1.A_C104;
                D["HHZ050_T_1_1_3"].ESS = R1.C104;
                D["HHZ050_T_1_1_4"].EAA = (FieldAttribute)R1.A_C302;
                D["HHZ050_T_1_1_4"].ESS = R1.C302.ToString();
                D["HHZ050_T_1_1_5"].EAA = (FieldAttribute)R1.A_C303;
                D["HHZ050_T_1_1_5"].ESS = R1.C303.ToString();
                D["HHZ050_T_1_1_6"].EAA = (FieldAttribute)R1.A_C304;
                D["HHZ050_T_1_1_6"].ESS = R1.C304;
                D["HHZ050_T_1_1_7"].EAA = (FieldAttribute)R1.A_C312;
                D["HHZ050_T_1_1_7"].ESS = R1.C312.ToString();
                D["HHZ050_T_1_1_8"].EAA = (FieldAttribute)R1.A_C314;
                D["HHZ050_T_1_1_8"].ESS = R1.C314;
                D["HHZ050_T_1_1_9"].EAA = (FieldAttribute)R1.A_C322;
                D["HHZ050_T_1_1_9"].ESS = R1.C322.ToString();
                D["HHZ050_T_1_1_10"].EAA = (FieldAttribute)R1.A_C323;
                D["HHZ050_T_1_1_10"].ESS = R1.C323.ToString();
                D["HHZ050_T_1_1_11"].EAA = (FieldAttribute)R1.A_C324;
                D["HHZ050_T_1_1_11"].ESS = R1.C324;

                // Second group of entries for tab 5, from columns C202 to C204.
                D["HHZ050_T_2_1_1"].EAA = (FieldAttribute)R1.A_C202;
                D["HHZ050_T_2_1_1"].ESS = R1.C202.ToString();
                D["HHZ050_T_2_1_2"].EAA = (FieldAttribute)R1.A_C203;
                D["HHZ050_T_2_1_2"].ESS = R1.C203.ToString();
                D["HHZ050_T_2_1_3"].EAA = (FieldAttribute)R1.A_C204;
                D["HHZ050_T_2_1_3"].ESS = R1.C204;

                // rowList9 and rowList10 are redrawn together after both groups are written.
                rowList9.Refresh();
                rowList10.Refresh();
            } catch {
                return;
            }
        }
        /// <summary>
        /// Uses the first HHZ0KN1 row for the key. Columns C21 to C29 map in order to tabs 0 to 8,
        /// and a tab is visible only when its column equals 1. For example, C23 = 0 or 2 hides tab
        /// 2. With no matching row, every tab keeps its previous visibility.
        /// </summary>
        protected override void TabControl() {
            DataRow[] d1 = null;
            DB.HHZ0KN1Row k = null;
            try {
                d1 = ((DB)D.T).HHZ0KN1.Select("C1=" + IsKey.ToString());
                if (d1.Length > 0) {
                    k = (DB.HHZ0KN1Row)d1[0];
                    // An exception on any of these lines leaves the later tabs at their previous
                    // visibility.
                    ultraTabControl1.Tabs[0].Visible = k.C21 == 1;
                    ultraTabControl1.Tabs[1].Visible = k.C22 == 1;
                    ultraTabControl1.Tabs[2].Visible = k.C23 == 1;
                    ultraTabControl1.Tabs[3].Visible = k.C24 == 1;
                    ultraTabControl1.Tabs[4].Visible = k.C25 == 1;
                    ultraTabControl1.Tabs[5].Visible = k.C26 == 1;
                    ultraTabControl1.Tabs[6].Visible = k.C27 == 1;
                    ultraTabControl1.Tabs[7].Visible = k.C28 == 1;
                    ultraTabControl1.Tabs[8].Visible = k.C29 == 1;
                }
            } catch {
                return;
            }
        }

        /// <summary>
        /// Reapplies the flag-based tab visibility each time the form becomes active, then passes
        /// the selected tab's index to MoveTabField.
        /// </summary>
        private void Table_HHZ000_Activated(object sender, EventArgs e) {
            TabControl();
            MoveTabField(ultraTabControl1.SelectedTab.Index);
        }
    }
}
