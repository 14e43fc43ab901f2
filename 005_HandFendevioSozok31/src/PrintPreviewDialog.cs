/*
 * A preview dialog built on HandPreviewDialog that lets the user open printer setup, change print
 * settings or switch the previewed form, then redraws the preview. The constructor wires the print
 * and option-2 buttons and inserts a two-item combo box into toolStrip1; on Load that combo is
 * shown only when base.ID is "SZAIRI", where the saved choice is read back and turned into an ID
 * ("S11000" or "SZAIRI"). Changing the combo, or a positive answer from Option2_Click for certain
 * IDs, rebuilds Document.DrawClassList through PrintSozoku.Load before invalidating the preview.
 * IsDefPageNo links Load and PreviewGenerated, and the combo choice is written back to the config
 * on FormClosing.
 */
namespace Hand.Fendevio.Sozok31
{
    using Hand.Fendevio.Lambda;
    using Hand.Fendevio.Lambda.Print;
    using Hand.Fendevio.FendevioCommon2;
    using Hand.Fendevio.Sozok31.Print;
    using Infragistics.Win.UltraWinGrid;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    /// <summary>
    /// 印刷プレビューダイアログクラス
    /// </summary>
    public class PrintPreviewDialog : HandPreviewDialog
    {
        /// <summary>
        /// The bool result decides whether ButtonPrintOption2_Click goes on to the caution check
        /// and redraw; false leaves the preview untouched.
        /// </summary>
        public delegate bool EventHandlerButtonClick(object sender, string id_);
        /// <summary>
        /// Raised by the option-2 button with the current preview ID; with no subscriber the button
        /// click does nothing.
        /// </summary>
        public event EventHandlerButtonClick Option2_Click;

        /// <summary>
        /// 財産表示区分ＣＢ
        /// </summary>
        public ToolStripComboBox comboBoxZaisan11Change;

        private IContainer components;

        /// <summary>
        /// データマネージャ配列参照変数
        /// </summary>
        public DataManager IsDataManager
        {
            get;
            set;
        }

        /// <summary>
        /// 株式の処理で使用するインデックス
        /// </summary>
        /// <remarks>
        /// 株式は相続人一人毎の分割プレビュー
        /// このプレビューダイアログを開いた時点の相続人のDataSetのRowIndex
        /// </remarks>
        public int IsRowIndex
        {
            get;
            set;
        }

        /// <summary>
        /// ページ番号
        /// </summary>
        public int IsDefPageNo
        {
            // -1 means no target page. Any other value makes Load call BeginUpdate and
            // PreviewControl_PreviewGenerated jump to that page before EndUpdate.
            get;
            set;
        }

        /// <summary>
        /// Write-only; shows and enables, or hides and disables, the print button in one step.
        /// </summary>
        public bool EnableButtonPrintOut
        {
            set
            {
                ButtonPrintOut.Visible = value;
                ButtonPrintOut.Enabled = value;
            }
        }

        /// <summary>
        /// 機能ボタン１表示可否
        /// </summary>
        public bool Option1
        {
            set
            {
                ButtonPrintOption1.Visible = value;
                ButtonPrintOption1.Enabled = value;
            }
        }

        /// <summary>
        /// 機能ボタン２表示可否
        /// </summary>
        public bool Option2
        {
            set
            {
                ButtonPrintOption2.Visible = value;
                ButtonPrintOption2.Enabled = value;
            }
        }

        /// <summary>
        /// 機能ボタン３表示可否
        /// </summary>
        public bool Option3
        {
            set
            {
                ButtonPrintOption3.Visible = value;
                ButtonPrintOption3.Enabled = value;
            }
        }


        /// <summary>
        /// ID_ is checked only for "ISANBU", which gets a PrinterManager built with
        /// PrintMode.ZOKUGARA_B; every other ID keeps the printer from the base class. The combo
        /// box must exist before InitializeComboBoxZaisan11Change fills it and places it on the
        /// tool strip.
        /// </summary>
        public PrintPreviewDialog(string ID_)
        {
            this.InitializeComponent();

            //ページ番号を未定義
            this.IsDefPageNo = -1;

            //東京の封筒対応
            if (ID_ == "ISANBU")
            {
                //印刷情報設定
                this.Printer = new Hand.Fendevio.Lambda.Print.PrinterManager(PrintMode.ZOKUGARA_B);
            }

            //財産リスト⇔申告書第11表切り替えコンボボックス
            this.comboBoxZaisan11Change = new ToolStripComboBox();
            this.InitializeComboBoxZaisan11Change();

            this.ButtonPrintOut.Click += new EventHandler(this.ButtonPrintOut_Click);
            this.ButtonPrintOption2.Click += new EventHandler(this.ButtonPrintOption2_Click);
            this.ButtonPrintOption2.Text = "印字設定(&Q)";

            //印刷ボタンの表示可否
            this.ButtonPrintOut.Visible = this.ButtonPrintOut.Enabled = true;
        }

        /// <summary>
        /// Both inserts use the index of toolStripSeparator1 at the moment of the call, so the new
        /// separator lands first and the combo box then goes between it and toolStripSeparator1.
        /// </summary>
        private void InitializeComboBoxZaisan11Change()
        {
            this.comboBoxZaisan11Change.Items.AddRange(new object[] { "財産リスト", "申告書第11表" });
            this.comboBoxZaisan11Change.Name = "comboBoxZaisan11Change";
            this.comboBoxZaisan11Change.Size = new Size(121, 39);
            this.comboBoxZaisan11Change.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxZaisan11Change.Margin = new System.Windows.Forms.Padding(8);
            this.comboBoxZaisan11Change.Visible = false;
            // The default is the second item, "申告書第11表"; it is set before the handler is attached,
            // so it triggers no rebuild.
            this.comboBoxZaisan11Change.SelectedIndex = 1;
            this.comboBoxZaisan11Change.SelectedIndexChanged += new EventHandler(comboBoxZaisan11Change_SelectedIndexChanged);

            //区切り追加
            this.toolStrip1.Items.Insert(
                this.toolStrip1.Items.IndexOf(this.toolStripSeparator1),
                new ToolStripSeparator()
            );
            //コンボボックスを追加
            this.toolStrip1.Items.Insert(
                this.toolStrip1.Items.IndexOf(this.toolStripSeparator1),
                this.comboBoxZaisan11Change
            );
        }

        /// <summary>
        /// ロード時に財産表示区分コンボボックスの表示を設定する
        /// </summary>
        private void PrintPreviewDialog_Load(object sender, System.EventArgs e)
        {
            string id = base.ID;

            // Only "SZAIRI" uses the combo box. Afterwards base.ID may become "S11000", but the
            // combo stays visible, so FormClosing still saves the choice.
            if (id == "SZAIRI")
            {
                //ドキュメントの再生成は不要

                //コンボボックスを使用する
                this.comboBoxZaisan11Change.Visible = true;
                //設定ファイルを読む
                this.LoadSetting();
                //設定値に従いIDを更新する
                this.SetIDfromComboBoxZaisan11();
            }
            else
            {
                this.comboBoxZaisan11Change.Visible = false;
            }

            // Paired with EndUpdate in PreviewControl_PreviewGenerated, which first moves to
            // IsDefPageNo.
            if (IsDefPageNo != -1)
            {
                this.PreviewControl.BeginUpdate();
            }
        }

        /// <summary>
        /// 設定ファイルを読む
        /// </summary>
        private void LoadSetting()
        {
            // Any saved value other than "財産リスト" selects "申告書第11表". If this changes the index from
            // the default 1, SelectedIndexChanged fires at once and rebuilds the document before
            // SetIDfromComboBoxZaisan11 runs in Load.
            if (ConfigManager.GetInstance().Setting.SozokSetting.PreviewComboBoxSelectedValue == "財産リスト")
            {
                this.comboBoxZaisan11Change.SelectedIndex = this.comboBoxZaisan11Change.FindString("財産リスト");
            }
            else
            {
                this.comboBoxZaisan11Change.SelectedIndex = this.comboBoxZaisan11Change.FindString("申告書第11表");
            }
        }

        /// <summary>
        /// 設定ファイルに書き出す
        /// </summary>
        private void SaveSetting()
        {
            // Stores the item text, which LoadSetting compares against "財産リスト" on the next Load.
            ConfigManager.GetInstance().Setting.SozokSetting.PreviewComboBoxSelectedValue = this.comboBoxZaisan11Change.SelectedItem.ToString();
        }


        /// <summary>
        /// 印刷プレビューから印刷画面を呼び出す
        /// </summary>
        /// <remarks>
        /// 取り置きのプレビューを廃止し、バッチ印刷で対応する形に戻しました。
        /// </remarks>
        private void ButtonPrintOut_Click(object sender, EventArgs e)
        {
            // The cursor is restored in finally; an exception from either branch is reported with
            // message "M64" and goes no further.
            Cursor = Cursors.WaitCursor;

            try
            {
                #region 東京の封筒用に用意した特殊処理
                // "ISANCL" and "ISANCR" go through PrintIsanbuDialog; all other IDs go through
                // PrintKobetsuDialog.
                if (this.ID == "ISANCL" || this.ID == "ISANCR")  //左頁または右頁のとき
                {
                    using (var frm = new PrintIsanbuDialog())
                    {
                        //相続人DoＥキーからIDを取得するデータマネージャ参照
                        frm.DataManager = this.IsDataManager;
                        //個別印刷なのでプレビューIDで取得させる。
                        frm.IsKobetsu = true;
                        //最大頁
                        frm.MaxPageNo = this.MaxPageNo;
                        //現在の頁
                        frm.CurrentPageNo = this.CurrentPageNo;

                        DialogResult dr = frm.ShowDialog();

                        //設定ファイル設定値
                        bool isTitleLeft = Hand.Fendevio.Lambda.ConfigManager.GetInstance().Setting.SozokSetting.IsPrintIsanbuTitleLeft;

                        // True when the shown page disagrees with the configured title side. For
                        // example, ID "ISANCR" with IsPrintIsanbuTitleLeft true gives true, so
                        // when the chosen printer name passes IsValid, the printer is applied and
                        // the preview swaps to "ISANCL" even if the dialog was not closed with OK.
                        bool isRightLeftTitleReverse =
                            (((this.ID == "ISANCR") && isTitleLeft) || ((this.ID == "ISANCL") && !isTitleLeft));

                        //右頁・左頁 切り替え時 情報損失されるためデフォルト内容を取得
                        if ((dr == DialogResult.OK || isRightLeftTitleReverse) && frm.Printer.IsValid(frm.Printer.PrinterName))
                        {
                            //プリンタ情報
                            base.Printer = frm.Printer;
                            base.Document.PrinterSettings = frm.Printer.PrinterSettings;
                            //プリンタの印刷可能領域
                            base.Document.PrintableRect = frm.Printer.PrintableRect;
                            //左右頁切り替えを行っている場合はプレビューIDを差し替える
                            if (isRightLeftTitleReverse)
                            {
                                // Only the first DrawClass is replaced, and only when the list is
                                // not empty, while base.ID is switched in every case, so the next
                                // click takes the opposite branch.
                                if (this.ID == "ISANCR")
                                {
                                    //DrawClassも左頁に付け替え
                                    if (base.Document.DrawClassList.Count > 0)
                                    {
                                        base.Document.DrawClassList[0] = new SozokuDrawClass("ISANCL", "SozokPrn31.dll", this.IsDataManager);
                                    }
                                    base.ID = "ISANCL";
                                }
                                else if (this.ID == "ISANCL")
                                {
                                    //DrawClassも右頁に付け替え
                                    if (base.Document.DrawClassList.Count > 0)
                                    {
                                        base.Document.DrawClassList[0] = new SozokuDrawClass("ISANCR", "SozokPrn31.dll", this.IsDataManager);
                                    }
                                    base.ID = "ISANCR";
                                }
                            }
                            //再描画
                            this.PreviewControl.InvalidatePreview();
                        }
                    }
                }
                #endregion
                else
                {
                    using (PrintKobetsuDialog frm = new PrintKobetsuDialog())
                    {
                        #region 財産リスト、申告書第１１表切り替え時
                        // For "DATLST" and "LOGLST" the dialog gets the preview ID. Otherwise it
                        // takes the ID of the first DrawClass, and if that entry is not a
                        // SozokuDrawClass the cast throws and the catch shows "M64".
                        if (base.ID == "DATLST" ||
                            base.ID == "LOGLST")
                        {
                            frm.ID = base.ID;
                        }
                        else
                        {
                            frm.ID = ((SozokuDrawClass)this.Document.DrawClassList[0]).ID;
                        }
                        #endregion

                        // The dialog receives this preview's Document, data manager, message
                        // manager, current page and printer.
                        frm.Document = this.Document;

                        //相続人DoＥキーからIDを取得するデータマネージャ参照
                        frm.DataManager = IsDataManager;
                        //メッセージマネージャのコピー
                        frm.MessageMan = MessageMan;

                        //現在の頁
                        frm.CurrentPageNo = this.CurrentPageNo;

                        //2016/07/14 追加========================================================
                        frm.Printer = this.Printer;
                        //=======================================================================

                        if (frm.ShowDialog() == DialogResult.OK && frm.Printer.IsValid(frm.Printer.PrinterName))
                        {
                            //プリンタ情報
                            base.Printer = frm.Printer;
                            // This makes the same printer update as the ISANCL/ISANCR branch, but
                            // only after OK and a valid printer name.
                            base.Document.PrinterSettings = frm.Printer.PrinterSettings;
                            //プリンタの印刷可能領域
                            base.Document.PrintableRect = frm.Printer.PrintableRect;
                            //再描画
                            this.PreviewControl.InvalidatePreview();
                        }
                    }
                }
            }
            catch
            {
                MessageMan.MessageShow("M64");
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// 印字設定
        /// </summary>
        private void ButtonPrintOption2_Click(object sender, EventArgs e)
        {
            //イベント処理を2回嵐打ちするのを修正
            if (this.Option2_Click != null)
            {
                // Snapshot of the five print flags taken before the handler runs, so
                // InjiSettingChange can compare them with the values afterwards.
                List<bool> InjiSetting_before = BeforeInjiSetting();

                //派生クラスのイベントを呼び出す
                if (this.Option2_Click(sender, ID))
                {
                    //2016/07/14 追加ここから
                    if (!formMainBase.MessageShowCautionPrintPreview(
                        base.ID, 
                        base.Document.DocumentName, 
                        IsRowIndex,false, InjiSettingChange( InjiSetting_before)))
                    {
                        // When MessageShowCautionPrintPreview returns false the preview closes and
                        // nothing is redrawn.
                        this.Close(); return;
                    }
                    //2016/07/14 追加ここまで

                    #region 切り替え比較用の暫定コード
                    if (base.ID == "S01000" || base.ID == "S010S0" || base.ID == "S03000" ||
                        base.ID == "S030S0" || base.ID == "S15000" || base.ID == "S150S0")
                    {
                        // For these six IDs the draw classes are rebuilt, so the changed settings
                        // take effect; other IDs are only invalidated and redrawn with the
                        // existing draw classes.
                        SozokuPrintClass spc = PrintSozoku.Load(this.ID, IsDataManager);
                        spc.SetSelectedItems();
                        base.Document.DrawClassList.Clear();
                        base.Document.DrawClassList.AddRange(spc.DrawClasses);
                    }
                    #endregion
                    //再描画
                    this.PreviewControl.InvalidatePreview();
                }
            }
        }
        /// <summary>
        /// The order is fixed and matches the indexes read by InjiSettingChange: 0 IsS01000, 1
        /// IsS010S0, 2 IsS010F1, 3 IsTEZ020, 4 IsKSA010. If reading the config throws, the returned
        /// list holds only the flags read before the failure.
        /// </summary>
        private List<bool> BeforeInjiSetting()
        {
            List<bool> InjiSetting_before = new List<bool>();
            try
            {
                ConfigSettingSozok Setting = ConfigManager.GetInstance().Setting.SozokSetting;
                InjiSetting_before.Add(Setting.IsS01000_T_P_2_1); //１表以外の次の人
                InjiSetting_before.Add(Setting.IsS010S0_T_P_2_1); //配偶者以外の代償分割の対象としないを選択した人
                InjiSetting_before.Add(Setting.IsS010F1_T_P_2_1);//配偶者
                InjiSetting_before.Add(Setting.IsTEZ020_T_P_1_1);//１表以外の次の人
                InjiSetting_before.Add(Setting.IsKSA010_T_P_3_1);//１表以外の次の人
            }
            catch
            { }
            return InjiSetting_before;
        }
        /// <summary>
        /// Returns true only when the flag for the current ID has just turned from false to true.
        /// For example, with ID "S01000", before false and now true gives true, while true to false
        /// gives false. Case "TEZ000" compares IsTEZ020_T_P_1_1 at index 3, and IDs without a case
        /// give false.
        /// </summary>
        private bool InjiSettingChange(List<bool> InjiSetting_)
        {
            ConfigSettingSozok Setting = ConfigManager.GetInstance().Setting.SozokSetting;
            switch (base.ID)
            {
                case "S01000":
                    if (InjiSetting_[0] != Setting.IsS01000_T_P_2_1 && Setting.IsS01000_T_P_2_1)
                    { return true; }
                    break;
                case "S010S0":
                    if (InjiSetting_[1] != Setting.IsS010S0_T_P_2_1 && Setting.IsS010S0_T_P_2_1)
                    { return true; }
                    break;
                case "S010F1":
                    if (InjiSetting_[2] != Setting.IsS010F1_T_P_2_1 && Setting.IsS010F1_T_P_2_1)
                    { return true; }
                    break;
                case "TEZ000":
                    if (InjiSetting_[3] != Setting.IsTEZ020_T_P_1_1 && Setting.IsTEZ020_T_P_1_1)
                    { return true; }
                    break;
                case "KSA010":
                    if (InjiSetting_[4] != Setting.IsKSA010_T_P_3_1 && Setting.IsKSA010_T_P_3_1)
                    { return true; }
                    break;
            }
            return false;
        }
        /// <summary>
        /// Runs once the preview is built; it moves to IsDefPageNo when one is set, then ends the
        /// update.
        /// </summary>
        private void PreviewControl_PreviewGenerated(object sender, System.EventArgs e)
        {
            if (this.IsDefPageNo != -1)
            {
                this.CurrentPageNo = this.IsDefPageNo;
            }

            this.PreviewControl.EndUpdate();
        }
        private void PrintPreviewDialog_Activated(object sender, EventArgs e)
        {
        }
        private void PrintPreviewDialog_Shown(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Saves only when the combo was shown, which happens only for previews loaded with ID
        /// "SZAIRI".
        /// </summary>
        private void PrintPreviewDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.comboBoxZaisan11Change.Visible)
            {
                //設定ファイルに保存する
                this.SaveSetting();
            }
        }


        /// <summary>
        /// 財産表示区分
        /// </summary>
        private void comboBoxZaisan11Change_SelectedIndexChanged(object sender, EventArgs e)
        {
            //設定値に従いIDを更新する
            this.SetIDfromComboBoxZaisan11();

            //再生成
            SozokuPrintClass spc = PrintSozoku.Load(this.ID, IsDataManager);
            // PrintSozoku.Load uses the ID set just before, so choosing "申告書第11表" loads "S11000"
            // and "財産リスト" loads "SZAIRI"; the draw class list is replaced as a whole.
            spc.SetSelectedItems();
            base.Document.DrawClassList.Clear();
            base.Document.DrawClassList.AddRange(spc.DrawClasses);

            #region ドキュメント名を再設定
            //ドキュメント名
            base.Document.DocumentName = spc.DocumentName;
            //タイトルバーを入れ替える
            this.Text = string.Format("印刷プレビュー《{0}》", spc.DocumentName);
            //暫定処理
            //PreviewDlg("1",...)の1が継承できてないのかプレビューがダイアログ起動時にスタートページへ
            //移動してしまう。この処理で１ページ目のときはなにも（PaintPreview）してないため
            //画面が改善する。
            this.IsDefPageNo = 1;
            #endregion

            //再描画
            this.PreviewControl.InvalidatePreview();
        }
        /// <summary>
        /// Item text other than the two known items leaves base.ID unchanged.
        /// </summary>
        private void SetIDfromComboBoxZaisan11()
        {
            string selecteditem = this.comboBoxZaisan11Change.SelectedItem.ToString();
            if (selecteditem == "申告書第11表")
            { base.ID = "S11000"; return; }
            if (selecteditem == "財産リスト")
            { base.ID = "SZAIRI"; return; }
        }


        /// <summary>
        /// This is the only place Load, Activated, Shown, FormClosing and PreviewGenerated are
        /// hooked up. The preview shows one page at a time (one row, one column) with immediate
        /// scrolling, and the form stays TopMost.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            //2016/06/18 財産リスト印刷時プレビュー画面がおかしくなるため修正追加ここから
            Cursor = Cursors.Default;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.Activated += new System.EventHandler(this.PrintPreviewDialog_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrintPreviewDialog_FormClosing);
            this.Load += new System.EventHandler(this.PrintPreviewDialog_Load);
            this.Shown += new System.EventHandler(this.PrintPreviewDialog_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.PreviewControl)).BeginInit();
            this.SuspendLayout();
            this.PreviewControl.PreviewGenerated += new System.EventHandler(this.PreviewControl_PreviewGenerated);
            this.PreviewControl.Settings.Columns = 1;
            this.PreviewControl.Settings.Rows = 1;
            this.PreviewControl.Settings.ScrollMode = Infragistics.Win.UltraWinScrollBar.ScrollMode.Immediate;
            this.PreviewControl.Size = new System.Drawing.Size(1509, 949);
            this.ClientSize = new System.Drawing.Size(1712, 1043);
            this.Name = "PrintPreviewDialog";
            ((System.ComponentModel.ISupportInitialize)(this.PreviewControl)).EndInit();
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
            //2016/06/18 財産リスト印刷時プレビュー画面がおかしくなるため修正追加ここまで
        }

        /// <summary>
        /// components is disposed only when it was created; base disposal always follows.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
