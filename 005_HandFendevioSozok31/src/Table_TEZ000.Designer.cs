using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda.Controls;
using Infragistics.Win.UltraWinTabControl;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 特例の明細（TEZ000）の画面の部品の組立て：人の一覧の右に、キー C101〜C108 の8つのタブと表組（rowList1〜15）を置く。
    /// 入力のコントロールは画面に置く（行がセルに入るときに探して使う）。セルは .resx にある分だけ足す。
    /// </summary>
    public partial class Table_TEZ000
    {
        /// <summary>.resx の name, name1, name2, ... を順に返す（無くなったところで終わる）</summary>
        private static System.Collections.Generic.IEnumerable<T> ResourceItems<T>(ComponentResourceManager resources_, string name_) where T : class
        {
            for (int index = 0; ; index++)
            {
                T item = resources_.GetObject(name_ + (index == 0 ? string.Empty : index.ToString())) as T;
                if (item == null) yield break;
                yield return item;
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Table_TEZ000));
            this.components = new Container();
            this.SuspendLayout();
            this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            this.ultraTabControl1 = new UltraTabControl();
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.Dock = DockStyle.Fill;
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.rowList1 = new RowList();
            this.rowList1.Name = "rowList1";
            foreach (FixedCell cell in ResourceItems<FixedCell>(resources, "rowList1.HeaderFixedCells")) this.rowList1.HeaderFixedCells.Add(cell);
            foreach (Cell cell in ResourceItems<Cell>(resources, "rowList1.MeisaiCells")) this.rowList1.MeisaiCells.Add(cell);
            this.rowList2 = new RowList();
            this.rowList2.Name = "rowList2";
            foreach (FixedCell cell in ResourceItems<FixedCell>(resources, "rowList2.HeaderFixedCells")) this.rowList2.HeaderFixedCells.Add(cell);
            foreach (Cell cell in ResourceItems<Cell>(resources, "rowList2.MeisaiCells")) this.rowList2.MeisaiCells.Add(cell);
            this.rowList3 = new RowList();
            this.rowList3.Name = "rowList3";
            foreach (FixedCell cell in ResourceItems<FixedCell>(resources, "rowList3.HeaderFixedCells")) this.rowList3.HeaderFixedCells.Add(cell);
            foreach (Cell cell in ResourceItems<Cell>(resources, "rowList3.MeisaiCells")) this.rowList3.MeisaiCells.Add(cell);
            this.rowList4 = new RowList();
            this.rowList4.Name = "rowList4";
            foreach (FixedCell cell in ResourceItems<FixedCell>(resources, "rowList4.HeaderFixedCells")) this.rowList4.HeaderFixedCells.Add(cell);
            foreach (Cell cell in ResourceItems<Cell>(resources, "rowList4.MeisaiCells")) this.rowList4.MeisaiCells.Add(cell);
            this.rowList5 = new RowList();
            this.rowList5.Name = "rowList5";
            foreach (FixedCell cell in ResourceItems<FixedCell>(resources, "rowList5.HeaderFixedCells")) this.rowList5.HeaderFixedCells.Add(cell);
            foreach (Cell cell in ResourceItems<Cell>(resources, "rowList5.MeisaiCells")) this.rowList5.MeisaiCells.Add(cell);
            this.rowList6 = new RowList();
            this.rowList6.Name = "rowList6";
            foreach (FixedCell cell in ResourceItems<FixedCell>(resources, "rowList6.HeaderFixedCells")) this.rowList6.HeaderFixedCells.Add(cell);
            foreach (Cell cell in ResourceItems<Cell>(resources, "rowList6.MeisaiCells")) this.rowList6.MeisaiCells.Add(cell);
            this.rowList7 = new RowList();
            this.rowList7.Name = "rowList7";
            foreach (FixedCell cell in ResourceItems<FixedCell>(resources, "rowList7.HeaderFixedCells")) this.rowList7.HeaderFixedCells.Add(cell);
            foreach (Cell cell in ResourceItems<Cell>(resources, "rowList7.MeisaiCells")) this.rowList7.MeisaiCells.Add(cell);
            this.rowList8 = new RowList();
            this.rowList8.Name = "rowList8";
            foreach (FixedCell cell in ResourceItems<FixedCell>(resources, "rowList8.HeaderFixedCells")) this.rowList8.HeaderFixedCells.Add(cell);
            foreach (Cell cell in ResourceItems<Cell>(resources, "rowList8.MeisaiCells")) this.rowList8.MeisaiCells.Add(cell);
            this.rowList9 = new RowList();
            this.rowList9.Name = "rowList9";
            foreach (FixedCell cell in ResourceItems<FixedCell>(resources, "rowList9.HeaderFixedCells")) this.rowList9.HeaderFixedCells.Add(cell);
            foreach (Cell cell in ResourceItems<Cell>(resources, "rowList9.MeisaiCells")) this.rowList9.MeisaiCells.Add(cell);
            this.rowList10 = new RowList();
            this.rowList10.Name = "rowList10";
            foreach (FixedCell cell in ResourceItems<FixedCell>(resources, "rowList10.HeaderFixedCells")) this.rowList10.HeaderFixedCells.Add(cell);
            foreach (Cell cell in ResourceItems<Cell>(resources, "rowList10.MeisaiCells")) this.rowList10.MeisaiCells.Add(cell);
            this.rowList11 = new RowList();
            this.rowList11.Name = "rowList11";
            foreach (FixedCell cell in ResourceItems<FixedCell>(resources, "rowList11.HeaderFixedCells")) this.rowList11.HeaderFixedCells.Add(cell);
            foreach (Cell cell in ResourceItems<Cell>(resources, "rowList11.MeisaiCells")) this.rowList11.MeisaiCells.Add(cell);
            this.rowList12 = new RowList();
            this.rowList12.Name = "rowList12";
            foreach (FixedCell cell in ResourceItems<FixedCell>(resources, "rowList12.HeaderFixedCells")) this.rowList12.HeaderFixedCells.Add(cell);
            foreach (Cell cell in ResourceItems<Cell>(resources, "rowList12.MeisaiCells")) this.rowList12.MeisaiCells.Add(cell);
            this.rowList13 = new RowList();
            this.rowList13.Name = "rowList13";
            foreach (FixedCell cell in ResourceItems<FixedCell>(resources, "rowList13.HeaderFixedCells")) this.rowList13.HeaderFixedCells.Add(cell);
            foreach (Cell cell in ResourceItems<Cell>(resources, "rowList13.MeisaiCells")) this.rowList13.MeisaiCells.Add(cell);
            this.rowList14 = new RowList();
            this.rowList14.Name = "rowList14";
            foreach (FixedCell cell in ResourceItems<FixedCell>(resources, "rowList14.HeaderFixedCells")) this.rowList14.HeaderFixedCells.Add(cell);
            foreach (Cell cell in ResourceItems<Cell>(resources, "rowList14.MeisaiCells")) this.rowList14.MeisaiCells.Add(cell);
            this.rowList15 = new RowList();
            this.rowList15.Name = "rowList15";
            foreach (FixedCell cell in ResourceItems<FixedCell>(resources, "rowList15.HeaderFixedCells")) this.rowList15.HeaderFixedCells.Add(cell);
            foreach (Cell cell in ResourceItems<Cell>(resources, "rowList15.MeisaiCells")) this.rowList15.MeisaiCells.Add(cell);
            UltraTab[] tabs = new UltraTab[8];
            this.ultraTabPageControl1 = new UltraTabPageControl();
            this.ultraTabPageControl1.AutoScroll = true;
            this.rowList1.Location = new Point(0, 0);
            this.rowList1.Size = new Size(800, 480);
            this.ultraTabPageControl1.Controls.Add(this.rowList1);
            tabs[0] = new UltraTab();
            tabs[0].Key = "C101";
            tabs[0].TabPage = this.ultraTabPageControl1;
            tabs[0].Text = "C101";
            this.ultraTabPageControl2 = new UltraTabPageControl();
            this.ultraTabPageControl2.AutoScroll = true;
            this.rowList2.Location = new Point(0, 0);
            this.rowList2.Size = new Size(800, 480);
            this.ultraTabPageControl2.Controls.Add(this.rowList2);
            tabs[1] = new UltraTab();
            tabs[1].Key = "C102";
            tabs[1].TabPage = this.ultraTabPageControl2;
            tabs[1].Text = "C102";
            this.ultraTabPageControl3 = new UltraTabPageControl();
            this.ultraTabPageControl3.AutoScroll = true;
            this.rowList3.Location = new Point(0, 0);
            this.rowList3.Size = new Size(800, 480);
            this.ultraTabPageControl3.Controls.Add(this.rowList3);
            tabs[2] = new UltraTab();
            tabs[2].Key = "C103";
            tabs[2].TabPage = this.ultraTabPageControl3;
            tabs[2].Text = "C103";
            this.ultraTabPageControl4 = new UltraTabPageControl();
            this.ultraTabPageControl4.AutoScroll = true;
            this.rowList4.Location = new Point(0, 0);
            this.rowList4.Size = new Size(800, 160);
            this.ultraTabPageControl4.Controls.Add(this.rowList4);
            this.rowList5.Location = new Point(0, 160);
            this.rowList5.Size = new Size(800, 160);
            this.ultraTabPageControl4.Controls.Add(this.rowList5);
            this.rowList6.Location = new Point(0, 320);
            this.rowList6.Size = new Size(800, 160);
            this.ultraTabPageControl4.Controls.Add(this.rowList6);
            tabs[3] = new UltraTab();
            tabs[3].Key = "C104";
            tabs[3].TabPage = this.ultraTabPageControl4;
            tabs[3].Text = "C104";
            this.ultraTabPageControl5 = new UltraTabPageControl();
            this.ultraTabPageControl5.AutoScroll = true;
            this.rowList7.Location = new Point(0, 0);
            this.rowList7.Size = new Size(800, 240);
            this.ultraTabPageControl5.Controls.Add(this.rowList7);
            this.rowList8.Location = new Point(0, 240);
            this.rowList8.Size = new Size(800, 240);
            this.ultraTabPageControl5.Controls.Add(this.rowList8);
            tabs[4] = new UltraTab();
            tabs[4].Key = "C105";
            tabs[4].TabPage = this.ultraTabPageControl5;
            tabs[4].Text = "C105";
            this.ultraTabPageControl6 = new UltraTabPageControl();
            this.ultraTabPageControl6.AutoScroll = true;
            this.rowList9.Location = new Point(0, 0);
            this.rowList9.Size = new Size(800, 160);
            this.ultraTabPageControl6.Controls.Add(this.rowList9);
            this.rowList10.Location = new Point(0, 160);
            this.rowList10.Size = new Size(800, 160);
            this.ultraTabPageControl6.Controls.Add(this.rowList10);
            this.rowList11.Location = new Point(0, 320);
            this.rowList11.Size = new Size(800, 160);
            this.ultraTabPageControl6.Controls.Add(this.rowList11);
            tabs[5] = new UltraTab();
            tabs[5].Key = "C106";
            tabs[5].TabPage = this.ultraTabPageControl6;
            tabs[5].Text = "C106";
            this.ultraTabPageControl7 = new UltraTabPageControl();
            this.ultraTabPageControl7.AutoScroll = true;
            this.rowList12.Location = new Point(0, 0);
            this.rowList12.Size = new Size(800, 160);
            this.ultraTabPageControl7.Controls.Add(this.rowList12);
            this.rowList13.Location = new Point(0, 160);
            this.rowList13.Size = new Size(800, 160);
            this.ultraTabPageControl7.Controls.Add(this.rowList13);
            this.rowList14.Location = new Point(0, 320);
            this.rowList14.Size = new Size(800, 160);
            this.ultraTabPageControl7.Controls.Add(this.rowList14);
            tabs[6] = new UltraTab();
            tabs[6].Key = "C107";
            tabs[6].TabPage = this.ultraTabPageControl7;
            tabs[6].Text = "C107";
            this.ultraTabPageControl8 = new UltraTabPageControl();
            this.ultraTabPageControl8.AutoScroll = true;
            this.rowList15.Location = new Point(0, 0);
            this.rowList15.Size = new Size(800, 480);
            this.ultraTabPageControl8.Controls.Add(this.rowList15);
            tabs[7] = new UltraTab();
            tabs[7].Key = "C108";
            tabs[7].TabPage = this.ultraTabPageControl8;
            tabs[7].Text = "C108";
            this.ultraTabControl1.Tabs.AddRange(tabs);
            this.panel1.Controls.Add(this.ultraTabControl1);
            this.laComboBox1 = new laComboBox(); this.laComboBox1.Name = "laComboBox1"; this.laComboBox1.Visible = false; this.Controls.Add(this.laComboBox1);
            this.laTextBox1 = new laTextBox(); this.laTextBox1.Name = "laTextBox1"; this.laTextBox1.Visible = false; this.Controls.Add(this.laTextBox1);
            this.laCheckBox3 = new laCheckBox(); this.laCheckBox3.Name = "laCheckBox3"; this.laCheckBox3.Visible = false; this.Controls.Add(this.laCheckBox3);
            this.laCheckBox2 = new laCheckBox(); this.laCheckBox2.Name = "laCheckBox2"; this.laCheckBox2.Visible = false; this.Controls.Add(this.laCheckBox2);
            this.laCheckBox1 = new laCheckBox(); this.laCheckBox1.Name = "laCheckBox1"; this.laCheckBox1.Visible = false; this.Controls.Add(this.laCheckBox1);
            this.laTextBox2 = new laTextBox(); this.laTextBox2.Name = "laTextBox2"; this.laTextBox2.Visible = false; this.Controls.Add(this.laTextBox2);
            this.laCheckBox5 = new laCheckBox(); this.laCheckBox5.Name = "laCheckBox5"; this.laCheckBox5.Visible = false; this.Controls.Add(this.laCheckBox5);
            this.laCheckBox4 = new laCheckBox(); this.laCheckBox4.Name = "laCheckBox4"; this.laCheckBox4.Visible = false; this.Controls.Add(this.laCheckBox4);
            this.laTextBox3 = new laTextBox(); this.laTextBox3.Name = "laTextBox3"; this.laTextBox3.Visible = false; this.Controls.Add(this.laTextBox3);
            this.laCheckBox6 = new laCheckBox(); this.laCheckBox6.Name = "laCheckBox6"; this.laCheckBox6.Visible = false; this.Controls.Add(this.laCheckBox6);
            this.laCheckBox7 = new laCheckBox(); this.laCheckBox7.Name = "laCheckBox7"; this.laCheckBox7.Visible = false; this.Controls.Add(this.laCheckBox7);
            this.laTextBox6 = new laTextBox(); this.laTextBox6.Name = "laTextBox6"; this.laTextBox6.Visible = false; this.Controls.Add(this.laTextBox6);
            this.laTextBox5 = new laTextBox(); this.laTextBox5.Name = "laTextBox5"; this.laTextBox5.Visible = false; this.Controls.Add(this.laTextBox5);
            this.laTextBox4 = new laTextBox(); this.laTextBox4.Name = "laTextBox4"; this.laTextBox4.Visible = false; this.Controls.Add(this.laTextBox4);
            this.laCheckBox8 = new laCheckBox(); this.laCheckBox8.Name = "laCheckBox8"; this.laCheckBox8.Visible = false; this.Controls.Add(this.laCheckBox8);
            this.laCheckBox9 = new laCheckBox(); this.laCheckBox9.Name = "laCheckBox9"; this.laCheckBox9.Visible = false; this.Controls.Add(this.laCheckBox9);
            this.laTextBox8 = new laTextBox(); this.laTextBox8.Name = "laTextBox8"; this.laTextBox8.Visible = false; this.Controls.Add(this.laTextBox8);
            this.laTextBox7 = new laTextBox(); this.laTextBox7.Name = "laTextBox7"; this.laTextBox7.Visible = false; this.Controls.Add(this.laTextBox7);
            this.laCheckBox10 = new laCheckBox(); this.laCheckBox10.Name = "laCheckBox10"; this.laCheckBox10.Visible = false; this.Controls.Add(this.laCheckBox10);
            this.laCheckBox11 = new laCheckBox(); this.laCheckBox11.Name = "laCheckBox11"; this.laCheckBox11.Visible = false; this.Controls.Add(this.laCheckBox11);
            this.laTextBox11 = new laTextBox(); this.laTextBox11.Name = "laTextBox11"; this.laTextBox11.Visible = false; this.Controls.Add(this.laTextBox11);
            this.laCheckBox13 = new laCheckBox(); this.laCheckBox13.Name = "laCheckBox13"; this.laCheckBox13.Visible = false; this.Controls.Add(this.laCheckBox13);
            this.laCheckBox12 = new laCheckBox(); this.laCheckBox12.Name = "laCheckBox12"; this.laCheckBox12.Visible = false; this.Controls.Add(this.laCheckBox12);
            this.laTextBox10 = new laTextBox(); this.laTextBox10.Name = "laTextBox10"; this.laTextBox10.Visible = false; this.Controls.Add(this.laTextBox10);
            this.laTextBox9 = new laTextBox(); this.laTextBox9.Name = "laTextBox9"; this.laTextBox9.Visible = false; this.Controls.Add(this.laTextBox9);
            this.laCheckBox14 = new laCheckBox(); this.laCheckBox14.Name = "laCheckBox14"; this.laCheckBox14.Visible = false; this.Controls.Add(this.laCheckBox14);
            this.laCheckBox15 = new laCheckBox(); this.laCheckBox15.Name = "laCheckBox15"; this.laCheckBox15.Visible = false; this.Controls.Add(this.laCheckBox15);
            this.laTextBox13 = new laTextBox(); this.laTextBox13.Name = "laTextBox13"; this.laTextBox13.Visible = false; this.Controls.Add(this.laTextBox13);
            this.laTextBox12 = new laTextBox(); this.laTextBox12.Name = "laTextBox12"; this.laTextBox12.Visible = false; this.Controls.Add(this.laTextBox12);
            this.laTextBox14 = new laTextBox(); this.laTextBox14.Name = "laTextBox14"; this.laTextBox14.Visible = false; this.Controls.Add(this.laTextBox14);
            this.laCheckBox17 = new laCheckBox(); this.laCheckBox17.Name = "laCheckBox17"; this.laCheckBox17.Visible = false; this.Controls.Add(this.laCheckBox17);
            this.laCheckBox16 = new laCheckBox(); this.laCheckBox16.Name = "laCheckBox16"; this.laCheckBox16.Visible = false; this.Controls.Add(this.laCheckBox16);
            this.ClientSize = new Size(980, 560);
            // タブは人の一覧の右（一覧の下に敷かない）：パネルは一覧の幅から右へ広がる
            this.panel1.Size = new Size(820, 560);
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Name = "Table_TEZ000";
            this.Text = "Table_TEZ000";
            this.ResumeLayout(false);
        }
    }
}
