// Stand-in for the display library of the accounting-data link (DataIntegrationForCloudDisp.dll), which can't
// be had: the list of linked data. 連動 stores the case's data set (and the values of the cells in
// FieldCellInfoDic) through the link library; 取込 reads the chosen one back into the case.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.DataIntegrationForCloudDisp.DataSelect
{
    public class FormDataList : Form
    {
        private const string FIELD_TABLE = "FieldCells";
        private readonly dynamic dicInstance;
        private readonly DataManager dm;
        private readonly ListBox listBoxData = new ListBox { Name = "listBoxData", Location = new Point(12, 12), Size = new Size(270, 160) };
        private readonly Button buttonUpload = new Button { Name = "buttonUpload", Text = "連動", Location = new Point(12, 180) };
        private readonly Button buttonDownload = new Button { Name = "buttonDownload", Text = "取込", Location = new Point(100, 180) };
        private readonly Button buttonClose = new Button { Name = "buttonClose", Text = "閉じる", Location = new Point(188, 180), DialogResult = DialogResult.Cancel };

        public FormDataList(object dicInstance_, Icon icon_, DataManager dm_)
        {
            this.dicInstance = dicInstance_;
            this.dm = dm_;
            this.Text = "会計データ連動";
            if (icon_ != null) this.Icon = icon_;
            this.ClientSize = new Size(294, 214);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.AddRange(new Control[] { this.listBoxData, this.buttonUpload, this.buttonDownload, this.buttonClose });
            this.CancelButton = this.buttonClose;
            this.buttonUpload.Click += this.buttonUpload_Click;
            this.buttonDownload.Click += this.buttonDownload_Click;
            this.Load += (s, e) => this.ListUp();
        }

        /// <summary>連動できるセル（項目名 → FieldCellInfo）</summary>
        public Dictionary<string, object> FieldCellInfoDic { get; set; }

        private void ListUp()
        {
            this.listBoxData.Items.Clear();
            this.listBoxData.Items.AddRange((string[])this.dicInstance.GetDataList(this));
            if (this.listBoxData.Items.Count > 0) this.listBoxData.SelectedIndex = 0;
        }

        private void buttonUpload_Click(object sender, EventArgs e)
        {
            DataSet data = this.dm.DataSet == null ? new DataSet() : this.dm.DataSet.Copy();
            DataTable fields = data.Tables.Add(FIELD_TABLE);
            fields.Columns.Add("FieldName");
            fields.Columns.Add("Value");
            if (this.FieldCellInfoDic != null)
            {
                foreach (string name in this.FieldCellInfoDic.Keys) fields.Rows.Add(name, this.dm[name].S);
            }
            this.dicInstance.Upload(data, this);
            this.ListUp();
        }

        private void buttonDownload_Click(object sender, EventArgs e)
        {
            if (this.listBoxData.SelectedItem == null || this.dm.IsReadOnly) return;
            DataSet data = (DataSet)this.dicInstance.Download((string)this.listBoxData.SelectedItem, this);
            foreach (DataTable table in data.Tables)
            {
                if (table.TableName == FIELD_TABLE || this.dm.DataSet == null || !this.dm.DataSet.Tables.Contains(table.TableName)) continue;
                DataTable target = this.dm.DataSet.Tables[table.TableName];
                target.Clear();
                target.Merge(table, false, MissingSchemaAction.Ignore);
            }
            if (data.Tables.Contains(FIELD_TABLE) && this.FieldCellInfoDic != null)
            {
                foreach (DataRow row in data.Tables[FIELD_TABLE].Rows)
                {
                    object info;
                    string value = row["Value"] as string ?? string.Empty;
                    if (this.FieldCellInfoDic.TryGetValue((string)row["FieldName"], out info) && ((FieldCellInfo)info).Fits(value))
                    {
                        this.dm[(string)row["FieldName"]].SC = value;
                    }
                }
            }
            this.dm.Modified = true;
            this.DialogResult = DialogResult.OK;
        }
    }
}
