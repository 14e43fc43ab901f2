/*
 * Builds, in code, a fixed-size dialog that lists the tyohyo the bulk check will cover and runs
 * that check on demand. The list comes from GetTargetTyohyos with the same isSozok_ flag that
 * Execute later receives, so the names shown match the tyohyo checked. The start button is enabled
 * only when data is open and the list is not empty. Clicking it runs Execute with recalculation
 * requested and then closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// 電子申告データエラーチェックの画面。チェックする帳票を見せ、「チェック開始」で一括チェックを行います
    /// （結果は一括チェックの AfterExecute がエラー一覧に出します）。チェックの定義は一括チェックが持つものを使います
    /// </summary>
    public class FormSchemaCheck_Sozok : Form
    {
        /// <summary>
        /// Kept from the constructor so the click handler checks the same tax kind the list was
        /// built for.
        /// </summary>
        private SchemaIkkatsuCheck camelIkkatsuCheck;
        private bool camelIsSozok;

        private Label labelMessage = new Label();
        private ListBox listTyohyo = new ListBox();
        private Button buttonStart = new Button();
        private Button buttonCancel = new Button();

        public FormSchemaCheck_Sozok(SchemaClass schemaClass_, DataManager dataManager_, SchemaIkkatsuCheck ikkatsuCheck_, bool isSozok_)
        {
            camelIkkatsuCheck = ikkatsuCheck_;
            camelIsSozok = isSozok_;

            Text = "電子申告データエラーチェック（" + (isSozok_ ? "相続税" : "贈与税") + "）";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 320);

            labelMessage.Text = "次の帳票の入力内容を電子申告のスキーマでチェックします。";
            labelMessage.SetBounds(12, 12, 396, 20);
            listTyohyo.SetBounds(12, 36, 396, 236);
            foreach (string[] tyohyo in camelIkkatsuCheck.GetTargetTyohyos(isSozok_))
            {
                // Each entry is ID, kubun and node text; only the text at index 2 is shown.
                listTyohyo.Items.Add(tyohyo[2]);
            }
            buttonStart.Text = "チェック開始";
            buttonStart.SetBounds(216, 282, 92, 28);
            buttonStart.Click += buttonStart_Click;
            // データを開いていなければチェックできない
            buttonStart.Enabled = dataManager_.IsDataAlive && listTyohyo.Items.Count > 0;
            buttonCancel.Text = "キャンセル";
            buttonCancel.SetBounds(316, 282, 92, 28);
            buttonCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { labelMessage, listTyohyo, buttonStart, buttonCancel });
            AcceptButton = buttonStart;
            CancelButton = buttonCancel;
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                camelIkkatsuCheck.Execute(camelIsSozok, true);
            }
            finally
            {
                Cursor = Cursors.Default;
                // This is in finally, so the cursor is reset and the dialog closes with OK even
                // when Execute throws.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
