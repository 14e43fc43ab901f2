/*
 * Prints a job by walking DrawClassList page by page, drawing the current draw class for one
 * target bit of HandDocument.targetflags per page and logging each draw in DrawMyNumberDictionary.
 * OnPrintPage does this only when IsMyNumberPrintHantei is true; otherwise it defers to
 * HandDocument.OnPrintPage. After drawing, it decides whether more pages follow, in order: target
 * bits still set, extra copies up to IsCopies, more pages of the same draw class, then the next
 * draw class. The finally block then prepares targetflags for the next page, advancing
 * CurrentPageNo up to EndPageNo. drawClassIndex, targetflags and the copy counters carry this
 * state between calls.
 */
namespace Hand.Fendevio.Sozok31
{
    using Hand.Fendevio.Lambda.Print;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// SozokDocumentクラス
    /// </summary>
    public class SozokDocument : HandDocument
    {
        private IContainer components;

        /// <summary>
        /// マイナンバー印字判定用
        /// </summary>
        public Boolean IsMyNumberPrintHantei { get; set; }

        /// <summary>
        /// お客様番付コピー部数
        /// </summary>
        public int IsCopies { get; set; }

        /// <summary>
        /// 現在の印刷部数
        /// </summary>
        private int IsCopiesCount { get; set; }

        /// <summary>
        /// マイナンバー印字判定用の指標
        /// </summary>
        private int IsRepertCount { get; set; }

        /// <summary>
        /// 現在選択している印刷クラス
        /// </summary>
        private DrawClass CurrentDrawClass
        {
            // Indexed by the base class field drawClassIndex, which OnPrintPage advances.
            get
            {
                return (DrawClass)DrawClassList[drawClassIndex];
            }
        }
      
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SozokDocument()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// When IsMyNumberPrintHantei is set, the page is handled here and the method returns from
        /// try or catch, so base.OnPrintPage runs only when it is false. An exception ends the page
        /// without a message, keeping whatever HasMorePages was set so far.
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            // Marks this page as an extra copy. The progress value then does not advance, and the
            // finally block reprints with targetflags 1 instead of moving to the next page.
            bool IsAddCopies = false;
            if (IsMyNumberPrintHantei)
            {
                try
                {

                    if (PrintingDlg != null)
                    {
                        PrintingDlg.Caption = CurrentDrawClass.DocumentName;
                    }

                    //印刷情報の単位をミリメートルに設定
                    e.Graphics.PageUnit = GraphicsUnit.Millimeter;

                    //切り替えなし 一枚物のみ
                    foreach (int target in Enum.GetValues(typeof(Targets)))
                    {
                        #region プリントターゲットのビットが全滅していなかったら続ける
                        //プリントターゲットのビットが全滅していなかったら続ける
                        if ((HandDocument.targetflags & target) != 0)
                        {
                            #region 印刷ターゲットを対象とする書式だったら描画する
                            //印刷ターゲットを対象とする書式だったら描画する
                            if ((CurrentDrawClass.Target.Target & target) != 0)
                            {
                                //カラーかブラックかフォーム毎に判定
                                CurrentDrawClass.IsColor = CurrentDrawClass.IsColorForm && target.Equals(1);

                                // Cleared before Draw, so the value logged afterwards is whatever
                                // Draw leaves in it.
                                CurrentDrawClass.IsMyNumberWrite = false;
                                // 0 for the first copy and counting up for each extra copy.
                                CurrentDrawClass.RepeatCount = IsCopiesCount; //コピー部数

                                #region 印刷アクション

                                CurrentDrawClass.Draw(e.Graphics, target);

                                #endregion 印刷ターゲット

                                // IsRepertCount only grows, so each drawn target gets its own key
                                // for the whole job.
                                DrawMyNumberDictionary.Add(
                                    IsRepertCount,
                                    new DrawMyNumberCls(
                                        CurrentDrawClass.ID,
                                        CurrentDrawClass.DocumentNameForLog,
                                        CurrentDrawClass.PrintAction,
                                        CurrentDrawClass.IsMyNumberWrite));
                                IsRepertCount++;

                                //バックグラウンド処理に対する印刷の取り消し処理
                                Application.DoEvents();
                                // DoEvents lets the printing dialog handle a cancel click before
                                // IsCancel is read.
                                if (PrintingDlg != null && PrintingDlg.IsCancel)
                                {
                                    base.IsAbort = true;
                                }
                            }
                            #endregion

                            //対象プリントターゲットをOFFにしたマスクを適用する
                            HandDocument.targetflags &= ~target;
                            // Only the first Targets value, in Enum.GetValues order, whose bit is
                            // in targetflags is handled per call; its bit is cleared even when the
                            // draw class does not target it, so each call covers at most one
                            // target.
                            break;
                        }
                        #endregion 
                    }

                    //MoreのチェックOFFならページ切り替え
                    #region 何かまだページがあるかどうかの判定

                    //切り替えあり 連続紙のとき確認処理

                    if (!HandDocument.targetflags.Equals(0))
                    {
                        // Bits still set mean the same page is printed again for the next target.
                        e.HasMorePages = true;
                    }
                    else if (IsCopies - 1 > IsCopiesCount && IsCopies > 1)  //お客様控の時
                    {
                        // Example: with IsCopies 3, the count goes 0 to 1 and 1 to 2, giving two
                        // extra copies; at 2 the test 2 > 2 fails and printing moves on.
                        IsAddCopies = true;
                        e.HasMorePages = true;
                        IsCopiesCount++;
                    }
                    else if (CurrentDrawClass.OnMorePage())
                    {
                        IsCopiesCount = 0;
                        e.HasMorePages = true;
                    }

                    //次のDrawClassへ
                    else if (++drawClassIndex < base.DrawClassList.Count)
                    {
                        // The test above increments drawClassIndex even when it fails, so after
                        // the last class the index points past the end.
                        IsCopiesCount = 0;
                        e.HasMorePages = true;
                    }
                    else
                    {
                        IsCopiesCount = 0;
                        //ページは無かったぜいってなヘイヘイ
                        e.HasMorePages = false;

                    }

                    #endregion

                    return;
                }
                catch
                {
                    return;
                }
                finally
                {
                    //ターゲットフラグが全滅したらページをスキップする
                    if (HandDocument.targetflags.Equals(0))
                    {
                        //印刷が終わったから次に
                        if (PrintingDlg != null && !IsAddCopies)
                        {
                            // Progress advances once per finished page, not for each extra copy.
                            PrintingDlg.Value++;
                        }

                        if (e.HasMorePages)
                        {

                            // Repeats until the next page has a target bit or printing ends.
                            // Otherwise CurrentPageNo moves on, stopping past EndPageNo; it
                            // reloads the draw class's TargetFlags when they share a bit with its
                            // Target, or else moves to the next draw class and tries again.
                            do
                            {
                                if (IsAddCopies)
                                {
                                    // Only bit 1 is set, so an extra copy is drawn just for target
                                    // value 1.
                                    HandDocument.targetflags = 1;
                                }
                                else
                                {
                                    //ページ番号を増やした状態を保存
                                    base.CurrentPageNo++;

                                    if (base.CurrentPageNo > base.EndPageNo)
                                    {
                                        //お客様番付部数の対応
                                        IsCopiesCount = 0;
                                        e.HasMorePages = false;
                                    }
                                    else if ((CurrentDrawClass.TargetFlags & CurrentDrawClass.Target.Target) != 0)
                                    {
                                        HandDocument.targetflags = CurrentDrawClass.TargetFlags;
                                    }
                                    else if (++drawClassIndex >= DrawClassList.Count)
                                    {

                                        //お客様番付部数の対応
                                        IsCopiesCount = 0;
                                        e.HasMorePages = false;
                                    }
                                }
                            }
                            while (e.HasMorePages && HandDocument.targetflags == 0);

                        }
                    }

                }

            }
            // Reached only when IsMyNumberPrintHantei is false.
            base.OnPrintPage(e);
        }

        /// <summary>
        /// components is disposed only when it exists; base disposal always follows.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
