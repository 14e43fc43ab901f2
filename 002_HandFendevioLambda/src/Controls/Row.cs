/*
 * Paints one form row of fixed label cells and data-bound input cells, and moves a single active
 * input control (the Editor) among those cells. Setting DataManager collects the laTextBox,
 * laComboBox, laCheckBox, laRadioGroup and laButton children, hides the text and combo boxes, and
 * turns on double-buffered user painting. OnPaint draws fixed cells first, then cells. Text and
 * combo cells are painted as text from DataManager items, while check, radio and button cells
 * place their real controls over the cell. Mouse clicks and keyboard moves end in MoveControl,
 * which swaps the Editor and scrolls it into view. Host-supplied events can veto moves and
 * calculations, adjust widths or build combo lists.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Hand.Fendevio.FendevioCommon2;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 行を表現するクラス
    /// </summary>
    [System.ComponentModel.Designer(typeof(Hand.Fendevio.Lambda.Controls.RowEditor))]
    public class Row : System.Windows.Forms.Control
    {
        /// <summary>
        /// コントロールを初期化する
        /// </summary>
        public Row()
        {
            // この呼び出しはデザイナで必要です。
            InitializeComponent();
        }


        #region 宣言

        /// <summary>
        /// Designer container; it stays null here, so Dispose skips it unless something assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 入力コントロールのリスト
        /// </summary>
        private System.Collections.ArrayList inputControlList = new System.Collections.ArrayList();

        /// <summary>
        /// 移動に失敗したfieldNoを保持するリストです。
        /// </summary>
        protected System.Collections.ArrayList failureFNoList = new System.Collections.ArrayList();

        /// <summary>
        /// OnPaintWaitの待機状態true。
        /// </summary>
        protected bool _isStopPaint = false;

        /// <summary>
        /// OnPaintWaitの待機状態true。
        /// </summary>
        public bool IsStopPaint
        {
            get { return _isStopPaint; }
            set
            {
            }
        }
        protected Bitmap _graphics = null;
        /// <summary>
        /// When true, MoveControl gives an incoming laTextBox or laComboBox the outgoing editor's
        /// size and location and a white background, then shows and focuses it, before hiding the
        /// old editor.
        /// </summary>
        protected bool _isScrollEx = false;
        public bool IsScrollEx
        {
            get { return _isScrollEx; }
            set {  _isScrollEx = value; }
        }
        /// <summary>
        /// MoveControl switches editors only while this is true. The DataManager setter sets it to
        /// true after the first redraw.
        /// </summary>
        private bool _isMoveControl = true;
        public bool IsMoveControl
        {
            get { return true; }
            set { _isMoveControl = true; }
        }
        /// <summary>
        /// The palette is indexed by casting a LaColorIndex (for example _calcColor or a cell's
        /// BackColor/ForeColor) to int, and SetAttr and DrawInputCell also use the literal indices
        /// 1, 3, 4, 16 and 17. Reordering entries changes every colour that is picked this way.
        /// </summary>
        public static readonly Color[] LaColor = 
        {
            ColorTranslator.FromHtml("0x000000"), //黒        0
            ColorTranslator.FromHtml("0xFFFFFF"), //白        1
            ColorTranslator.FromHtml("0xD3D3D3"), //グレー    2
            ColorTranslator.FromHtml("0x00FFFF"), //水色      3
            ColorTranslator.FromHtml("0x00FF00"), //ライム    4
            ColorTranslator.FromHtml("0x316AC5"), //選択      5
            ColorTranslator.FromHtml("0xECE9D8"), //非選択1   6
            ColorTranslator.FromHtml("0xACA899"), //非選択2   7
            ColorTranslator.FromHtml("0x339966"), //緑        8
            ColorTranslator.FromHtml("0xFF0000"), //赤        9
            ColorTranslator.FromHtml("0x800080"), //紫        10
            ColorTranslator.FromHtml("0x00CCFF"), //Byuu      11
            ColorTranslator.FromHtml("0xFF9900"), //Sunny     12
            ColorTranslator.FromHtml("0x3366FF"), //Patch     13
            ColorTranslator.FromHtml("0xFF00FF"), //Violet    14
            ColorTranslator.FromHtml("0x99CC00"), //Green     15
            ColorTranslator.FromHtml("0xA0A0A0"), //GrayText  16
            ColorTranslator.FromHtml("0xDCDCDC")  //Gainsboro 17
        };
        /// <summary>
        /// Row colour used in several places. OnPaint uses it as the row background, and SetAttr
        /// uses it as the fill for 計算, 非表示 and 淡色化 cells. DrawInputCell uses it as the text colour
        /// of 非表示 cells, so their text matches their fill. DrawFixedCell uses it in place of a
        /// fixed cell's LightGray background whenever it is not LightGray itself.
        /// </summary>
        private LaColorIndex _calcColor = LaColorIndex.LightGray;
        public LaColorIndex CalcColor
        {
            get { return _calcColor; }
            set { _calcColor = value; }
        }
        private System.Collections.ArrayList _MinusCancelFNoList = new System.Collections.ArrayList();
        /// <summary>
        /// The input control that currently holds the cursor. MoveControl replaces it, and
        /// ChangeOverWrite, ChangeSelectComboBox, ExecuteLeaveCell and MoveCell cast it to
        /// laTextBox, laComboBox or IInputCompo.
        /// </summary>
        private object _editor;       
        [Browsable(false)]
        public object Editor
        {
            get { return _editor; }
            set { _editor = value; }
        }
        /// <summary>
        /// Cleared by Calculated after CalculatedCell returns normally, and by BeforeCalc whenever
        /// the host vetoes a calculation. Nothing in this class sets it to true.
        /// </summary>
        private bool _isAtrCalc = false;
        [Browsable(false)]
        public bool IsAtrCalc
        {
            get { return _isAtrCalc; }
            set { _isAtrCalc = value; }
        }
        [Browsable(false)]
        public System.Collections.ArrayList MinusCancelFNoList
        {
            get { return _MinusCancelFNoList; }
            set { _MinusCancelFNoList = value; }
        }
        /// <summary>
        /// Owning MDI form. OnMouseDown focuses it, and DrawInputCell reads its IsDebugFieldNo to
        /// show abbreviated field names instead of values.
        /// </summary>
        private FormMDIBase _mdi;        
        [Browsable(false)]
        public FormMDIBase MDI
        {
            get { return _mdi; }
            set { _mdi = value; }
        }
        private DataManager _dataManager;        
        [Browsable(false)]
        public DataManager DataManager
        {
            get { return _dataManager; }
            set
            {
                try
                {
                    // A null value is ignored, so the previous manager and its setup stay in
                    // place.
                    if (value == null) return;
                    _dataManager = value;
                    // Every successful assignment resets the row font, replacing whatever the
                    // designer or caller set.
                    Font = new Font("ＭＳ ゴシック",9.75f);
                    // inputControlの登録と非表示
                    inputControlList.Clear();
                    // The list is rebuilt from the current child controls, so controls added after
                    // this assignment are only found later through GetInputControl's form-wide
                    // search.
                    SetInputControlList(this.Controls);
                    // Text and combo boxes are hidden because DrawInputCell paints their values as
                    // text. Check boxes, radio groups and buttons stay visible and are
                    // repositioned over their cells while drawing.
                    foreach (Control control in inputControlList)
                    {
                        if (control is laTextBox || control is laComboBox)
                        {
                            control.Visible = false;
                        }
                    }
                    // User paint with double buffering: OnPaint does all drawing, off-screen, and
                    // WM_ERASEBKGND is skipped.
                    SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
                    // The immediate redraw does more than paint. For each cell it places its
                    // check, radio or button control. It also copies the cell's Attribute into any
                    // DataManager item whose A is still デフォルト.
                    CellReDraw();
                    _isMoveControl = true; 
                }
                catch
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Content serialization makes the designer write out each FixedCell in the collection
        /// rather than the collection reference.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public System.Collections.ObjectModel.Collection<FixedCell> FixedCells
        {
            get { return _fixed; }
            set { _fixed = value; }
        }
        private System.Collections.ObjectModel.Collection<FixedCell> _fixed
            = new System.Collections.ObjectModel.Collection<FixedCell>();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public System.Collections.ObjectModel.Collection<Cell> Cells
        {
            get { return _cells; }
            set { _cells = value; }
        }
        private System.Collections.ObjectModel.Collection<Cell> _cells
            = new System.Collections.ObjectModel.Collection<Cell>();

        #region 列幅・行高さの変更イベントデリゲート

        /// <summary>
        /// 変更イベントデリゲート
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        public delegate void InvokeInputAreaSizeChange(SizeChangeEventArgs e);
        /// <summary>
        /// 変更イベント
        /// </summary>
        /// <remarks></remarks>
        public event InvokeInputAreaSizeChange InputAreaSizeChange;

        #endregion

        #region フィールド移動のデリゲート

        /// <summary>
        /// 移動イベントデリゲート
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        public delegate void InvokeMoveCell(MoveEventArgs e);
        /// <summary>
        /// 移動イベント
        /// </summary>
        /// <remarks></remarks>
        public event InvokeMoveCell MovingCell;

        #endregion

        #region カーソル移動のデリゲート

        /// <summary>
        /// カーソル移動イベントデリゲート
        /// </summary>
        /// <param name="sender"></param>
        /// <remarks></remarks>
        public delegate void InvokeEnterCell(object sender);
        /// <summary>
        /// カーソル移動イベント
        /// </summary>
        /// <remarks></remarks>
        public event InvokeEnterCell EnterCell;

        #endregion

        #region 計算終了のデリゲート

        /// <summary>
        /// 計算終了イベントデリゲート
        /// </summary>
        /// <param name="fno"></param>
        /// <remarks></remarks>
        public delegate void InvokeCalculatedCell(string fno);
        /// <summary>
        /// 計算終了イベント
        /// </summary>
        /// <remarks></remarks>
        public event InvokeCalculatedCell CalculatedCell;

        #endregion

        #region 計算開始前のデリゲート

        /// <summary>
        /// 計算開始前イベントデリゲート
        /// </summary>
        /// <param name="calc_"></param>
        /// <remarks></remarks>
        public delegate void InvokeBeforeCalculate(CalcEventArgs calc_);
        /// <summary>
        /// 計算開始前イベント
        /// </summary>
        /// <remarks></remarks>
        public event InvokeBeforeCalculate BeforeCalculate;

        #endregion
        
        #region コンボボックス用デリゲート

        /// <summary>
        /// リスト作成イベントデリゲート
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        public delegate void InvokeMakeList(MakeListEventArg  e);
        /// <summary>
        /// リスト作成イベント
        /// </summary>
        /// <remarks></remarks>
        public event InvokeMakeList MakeList;

        /// <summary>
        /// リストデータを作成する
        /// </summary>
        /// <param name="text_"></param>
        /// <param name="itemList_"></param>
        /// <param name="itemCodeList_"></param>
        /// <returns></returns>
        public string[,] MakeListData(
            string text_, System.Windows.Forms.ComboBox.ObjectCollection itemList_, System.Collections.ArrayList itemCodeList_)
        {
            // Builds the [text, code] table for a combo box. MakeList is invoked without a null
            // check, so a handler must be attached. If the handler sets Handled, its ReturnList is
            // returned unchanged. Otherwise row 0 holds text_ and the code of the first item whose
            // string equals it (null if none), and rows 1..n copy every item with its code. For
            // example, items {"A","B"}, codes {"1","2"} and text "B" give
            // {{"B","2"},{"A","1"},{"B","2"}}. itemCodeList_ must have at least as many entries as
            // itemList_.
            try
            {
                MakeListEventArg e = new MakeListEventArg(text_, itemList_, itemCodeList_, false);

                this.MakeList(e);

                if (e.Handled) return e.ReturnList;

                string[,] result = new string[itemList_.Count + 1, 2];
                result[0, 0] = text_;
                for (int index = 0; index < itemList_.Count; index++)
                {
                    if (itemList_[index].ToString() == text_)
                    {
                        result[0, 1] = itemCodeList_[index].ToString();
                        break;
                    }
                }
                for (int index = 0; index < itemList_.Count; index++)
                {
                    result[index + 1, 0] = itemList_[index].ToString();
                    result[index + 1, 1] = itemCodeList_[index].ToString();
                }
                // Clone returns a new array with the same string references.
                return (string[,])result.Clone();
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #endregion

        #region イベント
        /// <summary>
        /// デバッグモード確認
        /// </summary>
        /// <param name="fNo_"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        public static void DebugFieldNoMemory(string fNo_, System.Windows.Forms.MouseEventArgs e)
        {
            // Copies the field name to the clipboard only in debug mode and only on a right click.
            // Any exception, such as a clipboard that cannot be opened, is ignored.
            try
            {
                // デバックモード
                if (ConfigManager.GetInstance().Setting.IsDebugMode)
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        //名前をクリップボードにコピー
                        Clipboard.SetDataObject(fNo_);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// OnMouseDownイベントのオーバーライド
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Kept outside the try so that the code after base.OnMouseDown can refocus the same
            // MDI child that was active when the click arrived.
            FormMDIBase genka04 = null;
            try
            {
                // For 原価計算 products, two flag fields are raised on the DataManager before the
                // click is handled and deleted after base.OnMouseDown. Modified is saved and
                // restored around the writes so that setting the flags does not mark the data as
                // changed.
                if (!(this is Rows) && DataManager.Product == Hand.Fendevio.FendevioCommon2.ProductType.原価計算 &&
                    this.MDI.MdiParent.ActiveMdiChild is FormMDIBase)
                {
                    genka04 = this.MDI.MdiParent.ActiveMdiChild as FormMDIBase;
                    bool modify = this.DataManager.Modified;
                    this.DataManager["GenkaDataCheck_OnMouseDownFlg"].B = true;
                    this.DataManager["GenkaDataCheck_NonMessageFlg"].B = false;
                    this.DataManager.Modified = modify;
                }
            }
            catch { }
            // Hit test. Each cell's design-unit rectangle is scaled by ControlsManager's
            // AdjustmentWidth/Height, and the click must lie inside it, edges included. For
            // example, X=10 and Width=5 with AdjustmentWidth 8 accept e.X from 80 to 120. The
            // first cell in collection order that matches is the only one handled.
            try
            {
                if (!(this is Rows))
                {
                    foreach (Cell cell in this.Cells)
                    {
                        if (cell.Location.X * ControlsManager.GetInstance().AdjustmentWidth > e.X) continue;
                        if (!(e.X <= cell.Location.X * ControlsManager.GetInstance().AdjustmentWidth + cell.Size.Width * ControlsManager.GetInstance().AdjustmentWidth)) continue;
                        if (cell.Location.Y * ControlsManager.GetInstance().AdjustmentHeight > e.Y) continue;
                        if (!(e.Y <= cell.Location.Y * ControlsManager.GetInstance().AdjustmentHeight + cell.Size.Height * ControlsManager.GetInstance().AdjustmentHeight)) continue;
                        // The debug copy runs before the enterability check, so right-clicking a
                        // calculated or hidden cell still copies its name.
                        Row.DebugFieldNoMemory(cell.FieldName, e);
                        // A click on a cell that cannot take the cursor ends the search without
                        // moving the editor.
                        if (!this.IsMoveCell(cell.FieldName)) break;
                        // In 相続税申告支援 products, SOZOKDataCheck_OnMouseDownFlag is true only while
                        // MDI.Focus runs, so code that runs during that focus change can see it.
                        // If that code sets SOZOKDataCheck_EndFlag, the click returns without
                        // moving. The finally block deletes both fields and restores Modified on
                        // both the return path and the normal path.
                        if (this.DataManager.Product == Hand.Fendevio.FendevioCommon2.ProductType.相続税申告支援)
                        {
                            bool modify = this.DataManager.Modified;
                            try
                            {
                                this.DataManager["SOZOKDataCheck_OnMouseDownFlag"].B = true;
                                if (!this.MDI.Focused) this.MDI.Focus();
                                this.DataManager["SOZOKDataCheck_OnMouseDownFlag"].B = false;
                                if (this.DataManager["SOZOKDataCheck_EndFlag"].B)
                                {
                                    this.DataManager["SOZOKDataCheck_EndFlag"].B = false;
                                    return;
                                }
                            }
                            finally
                            {
                                this.DataManager.DeleteField("SOZOKDataCheck_OnMouseDownFlag");
                                this.DataManager.DeleteField("SOZOKDataCheck_EndFlag");
                                this.DataManager.Modified = modify;
                            }
                            this.MoveControl(cell);
                            (this.Editor as Control).Focus();
                            break;
                        }
                        else
                        {
                            // For other products, the search for the main form starts at the row's
                            // parent. If a different MDI child is active and its FormValidating
                            // returns false, the click is dropped, so the cursor cannot leave a
                            // form that fails validation.
                            Control FormMain = GetFormMainBase(this.Parent);
                            if (FormMain is FormMainBase)
                            {
                                FormMainBase fMainBase_ = (FormMainBase)FormMain;
                                if (fMainBase_.ActiveMdiChild is FormMDIBase)
                                {
                                    FormMDIBase activeChild = (FormMDIBase)fMainBase_.ActiveMdiChild;
                                    if (this.MDI != activeChild && !activeChild.FormValidating()) return;
                                }
                            }
                            if (!this.MDI.Focused) this.MDI.Focus();
                            this.MoveControl(cell);
                            (this.Editor as Control).Focus();
                            break;
                        }
                    }
                }
            }
            catch { }
            // The base handler runs after the editor has already moved, so MouseDown subscribers
            // see the new Editor.
            base.OnMouseDown(e);
            if (!(this is Rows))
            {
                try
                {
                    // Runs only for 原価計算 products. If NonMessageFlg was set during the click,
                    // focus and activation go back to the MDI child captured at the start. Both
                    // flag fields are then removed from the DataManager.
                    if (DataManager.Product == Hand.Fendevio.FendevioCommon2.ProductType.原価計算)
                    {
                        if (this.DataManager["GenkaDataCheck_NonMessageFlg"].B)
                        {
                            genka04.Focus();
                            genka04.Activate();
                        }
                        this.DataManager.DeleteField("GenkaDataCheck_OnMouseDownFlg");
                        this.DataManager.DeleteField("GenkaDataCheck_NonMessageFlg");
                    }
                }
                catch { }
            }
        }


        /// <summary>
        /// Recursive walk up the parent chain that returns the first ancestor whose Parent is a
        /// FormMainBase, returning that parent. It yields null when the chain ends without one. The
        /// test is on control.Parent, so OnMouseDown, which passes this.Parent, effectively starts
        /// checking at the row's grandparent.
        /// </summary>
        private Control GetFormMainBase(Control control)
        {
            if (control == null) return null;
            if (control.Parent is FormMainBase) return control.Parent;
            return GetFormMainBase(control.Parent);
        }
        #endregion

        #region 描画系
        /// <summary>
        /// 固定セルの描画
        /// </summary>
        /// <param name="f_">セル</param>
        /// <param name="g_">オブジェクト</param>
        /// <remarks></remarks>
        private void DrawFixedCell(FixedCell f_, Graphics g_)
        {
            // Draws the border, fill, text and slash lines of one fixed cell. Layout uses the
            // float rectangle r scaled by the adjustment factors. Borders, fills and lines use the
            // rounded integer rect, so edges land on whole pixels.
            try
            {
                RectangleF r = new RectangleF(
                    f_.Location.X * ControlsManager.GetInstance().AdjustmentWidth,
                    f_.Location.Y * ControlsManager.GetInstance().AdjustmentHeight,
                    f_.Size.Width * ControlsManager.GetInstance().AdjustmentWidth,
                    f_.Size.Height * ControlsManager.GetInstance().AdjustmentHeight);
                Rectangle rect = Rectangle.Round(r);

                if (!f_.BorderOff) g_.DrawRectangle(Pens.Black, rect);
                // A cell with no text gets only its border and slash lines, with no fill.
                if (!string.IsNullOrEmpty(f_.Text))
                {
                    // Fills stay 1 pixel inside the rectangle so the black border drawn just
                    // before is not covered. A cell whose BackColor is LightGray adopts the row's
                    // calc colour whenever that colour is not LightGray.
                    if (this._calcColor != LaColorIndex.LightGray)
                    {
                        if (f_.BackColor == LaColorIndex.LightGray)
                        {
                            g_.FillRectangle(new SolidBrush(LaColor[(int)_calcColor]),
                                rect.Location.X + 1, rect.Location.Y + 1, rect.Size.Width - 1, rect.Size.Height - 1);
                        }
                        else
                        {
                            g_.FillRectangle(new SolidBrush(LaColor[(int)f_.BackColor]),
                                rect.Location.X + 1, rect.Location.Y + 1, rect.Size.Width - 1, rect.Size.Height - 1);
                        }
                    }
                    else
                    {
                        g_.FillRectangle(new SolidBrush(LaColor[(int)f_.BackColor]),
                            rect.Location.X + 1, rect.Location.Y + 1, rect.Size.Width - 1, rect.Size.Height - 1);
                    }

                    // Maps ContentAlignment to StringFormat. LineAlignment is vertical and
                    // Alignment is horizontal, with Near meaning top/left and Far meaning
                    // bottom/right.
                    StringFormat stringFormat = new StringFormat();
                    switch (f_.Alignment)
                    {
                        case System.Drawing.ContentAlignment.BottomCenter:
                            stringFormat.LineAlignment = StringAlignment.Far;
                            stringFormat.Alignment = StringAlignment.Center;
                            break;
                        case System.Drawing.ContentAlignment.BottomLeft:
                            stringFormat.LineAlignment = StringAlignment.Far;
                            stringFormat.Alignment = StringAlignment.Near;
                            break;
                        case System.Drawing.ContentAlignment.BottomRight:
                            stringFormat.LineAlignment = StringAlignment.Far;
                            stringFormat.Alignment = StringAlignment.Far;
                            break;
                        case System.Drawing.ContentAlignment.MiddleCenter:
                            stringFormat.LineAlignment = StringAlignment.Center;
                            stringFormat.Alignment = StringAlignment.Center;
                            break;
                        case System.Drawing.ContentAlignment.MiddleLeft:
                            stringFormat.LineAlignment = StringAlignment.Center;
                            stringFormat.Alignment = StringAlignment.Near;
                            break;
                        case System.Drawing.ContentAlignment.MiddleRight:
                            stringFormat.LineAlignment = StringAlignment.Center;
                            stringFormat.Alignment = StringAlignment.Far;
                            break;
                        case System.Drawing.ContentAlignment.TopCenter:
                            stringFormat.LineAlignment = StringAlignment.Near;
                            stringFormat.Alignment = StringAlignment.Center;
                            break;
                        case System.Drawing.ContentAlignment.TopLeft:
                            stringFormat.LineAlignment = StringAlignment.Near;
                            stringFormat.Alignment = StringAlignment.Near;
                            break;
                        case System.Drawing.ContentAlignment.TopRight:
                            stringFormat.LineAlignment = StringAlignment.Near;
                            stringFormat.Alignment = StringAlignment.Far;
                            break;
                    }
                    // Wrapping is off unless WordWrap is set. It is never turned off for 均等割縦,
                    // whose tokens are drawn one per band.
                    if (!f_.WordWrap && f_.Evenness != Evenness.均等割縦)
                        stringFormat.FormatFlags |= StringFormatFlags.NoWrap;

                    // Plain drawing for 通常に戻す or for text longer than 32 characters. The spaced
                    // path gives every character at most one measurable range, and GDI+ accepts at
                    // most 32 measurable character ranges per StringFormat.
                    if (f_.Evenness == Evenness.通常に戻す || f_.Text.Length > 32)
                    {
                        g_.DrawString(f_.Text, this.Font, new SolidBrush(LaColor[(int)f_.ForeColor]), r, stringFormat);
                    }
                    else
                    {
                        // First measurement: the whole text as one range. Its width is what the
                        // horizontal spacing subtracts from the cell width.
                        CharacterRange[] characterRanges = { new CharacterRange(0, f_.Text.Length) };
                        stringFormat.SetMeasurableCharacterRanges(characterRanges);
                        Region[] oregion = g_.MeasureCharacterRanges(f_.Text, this.Font, r, stringFormat);

                        System.Collections.ArrayList newStrList = new System.Collections.ArrayList();
                        StringBuilder halfSb = new StringBuilder();
                        // Splits the text into tokens. A run of consecutive characters in
                        // 0x21–0x7E or the half-width katakana block stays together as one token,
                        // and every other character is a token of its own. For example, "AB漢字12"
                        // becomes "AB", "漢", "字", "12".
                        Regex halfTest = new Regex(@".*[\u0021-\u007e].*");
                        Regex halfTest2 = new Regex(@".*[\uff61-\uff9f].*");

                        for (int index = 0; index < f_.Text.Length; index++)
                        {
                            if (halfTest.IsMatch(f_.Text.Substring(index, 1)) || halfTest2.IsMatch(f_.Text.Substring(index, 1)))
                            {
                                halfSb.Append(f_.Text.Substring(index, 1));
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(halfSb.ToString()))
                                {
                                    newStrList.Add(halfSb.ToString());
                                    halfSb = new StringBuilder();
                                }
                                newStrList.Add(f_.Text.Substring(index, 1));
                            }
                        }
                        if (!string.IsNullOrEmpty(halfSb.ToString())) newStrList.Add(halfSb.ToString());

                        // The ranges are laid end to end, each starting where the previous one
                        // stopped, so range i covers exactly token i in the original text.
                        CharacterRange[] characterRanges2 = new CharacterRange[newStrList.Count];

                        int addNum = 0;
                        for (int index = 0; index < newStrList.Count; index++)
                        {
                            characterRanges2[index] = new CharacterRange(addNum, newStrList[index].ToString().Length);
                            addNum += newStrList[index].ToString().Length;
                        }

                        stringFormat.SetMeasurableCharacterRanges(characterRanges2);
                        Region[] newregion = g_.MeasureCharacterRanges(f_.Text, this.Font, r, stringFormat);

                        // Horizontal spreading. The gap is (cell width − whole-text width − 4) /
                        // (tokens − 1). Each token is drawn left-aligned at r.X, then r.X advances
                        // by that token's measured width plus the gap. For example, width 100,
                        // text width 40 and 3 tokens give a gap of 28.
                        if (f_.Evenness == Evenness.均等割横)
                        {
                            stringFormat.Alignment = StringAlignment.Near;
                            float sa_next = (r.Width - oregion[0].GetBounds(g_).Width - 4) / (newStrList.Count - 1);
                            r.Y += 1;
                            for (int index = 0; index < newStrList.Count; index++)
                            {
                                g_.DrawString(newStrList[index].ToString(),
                                    this.Font, new SolidBrush(LaColor[(int)f_.ForeColor]), r, stringFormat);
                                r.X += (float)(newregion[index].GetBounds(g_).Width + sa_next);
                            }
                        }
                        else
                        {
                            // Vertical spreading. The gap is (cell height − 4 − sum of token
                            // heights) / (tokens − 1). Each token is centred in a band of its own
                            // height plus s. s is 4 when the window's horizontal DPI is not 96,
                            // and 2 otherwise.
                            stringFormat.LineAlignment = StringAlignment.Center;
                            float sa_next = (r.Height - 4);
                            for (int index = 0; index < newStrList.Count; index++)
                                sa_next -= newregion[index].GetBounds(g_).Height;

                            sa_next /= (newStrList.Count - 1);
                            r.Y += 2;
                            int s;
                            if (Graphics.FromHwnd(this.Handle).DpiX != 96) s = 4; else s = 2;
                            for (int index = 0; index < newStrList.Count; index++)
                            {
                                r.Height = (float)(newregion[index].GetBounds(g_).Height + s);
                                g_.DrawString(newStrList[index].ToString(),
                                    this.Font, new SolidBrush(LaColor[(int)f_.ForeColor]), r, stringFormat);
                                r.Y += (float)(newregion[index].GetBounds(g_).Height + sa_next);
                            }
                        }
                    }
                }
                // Optional rule lines: 右上がり runs bottom-left to top-right, and 左上がり runs top-left
                // to bottom-right. クロス draws both. 真ん中 is a horizontal line at the vertical
                // midpoint, drawn only when that midpoint is above 0. 上線 and 下線 trace the top and
                // bottom edges.
                Pen pen = new Pen(Color.Black, 1);
                switch (f_.Slash)
                {
                    case CrossBorderStyle.右上がり:
                        g_.DrawLine(pen, new Point(rect.Left, rect.Bottom), new Point(rect.Right, rect.Top));
                        break;
                    case CrossBorderStyle.左上がり:
                        g_.DrawLine(pen, new Point(rect.Left, rect.Top), new Point(rect.Right, rect.Bottom));
                        break;
                    case CrossBorderStyle.クロス:
                        g_.DrawLine(pen, new Point(rect.Left, rect.Top), new Point(rect.Right, rect.Bottom));
                        g_.DrawLine(pen, new Point(rect.Left, rect.Bottom), new Point(rect.Right, rect.Top));
                        break;
                    case CrossBorderStyle.真ん中:
                        int c = (rect.Bottom + rect.Top) / 2;
                        if (c > 0)
                        {
                            g_.DrawLine(pen, new Point(rect.Left, c), new Point(rect.Right, c));
                        }
                        break;
                    case CrossBorderStyle.上線:
                        g_.DrawLine(pen, new Point(rect.Left, rect.Top), new Point(rect.Right, rect.Top));
                        break;
                    case CrossBorderStyle.下線:
                        g_.DrawLine(pen, new Point(rect.Left, rect.Bottom), new Point(rect.Right, rect.Bottom));
                        break;
                }
            }
            catch
            {
                throw;
            }
        }

       
        /// <summary>
        /// 行に描かれたコントロールの大きさを測る
        /// </summary>
        /// <returns>最大幅と最大高さ</returns>
        /// <remarks></remarks>
        /// 
        public virtual Size GetRowSize()
        {
            // Returns the furthest right and bottom pixel edge reached by any fixed cell or cell.
            // Each edge is scaled and rounded per cell, and empty collections give 0×0. Math.Round
            // rounds halves to even, so an extent of 3 with a factor of 1.5 (4.5) becomes 4. An
            // exception during the scan returns the maxima found so far.
            Size size = new Size();

            int width = 0;
            int height = 0;
            try
            {
                foreach (FixedCell fixedCell in this.FixedCells)
                {
                    if (height < fixedCell.Location.Y * ControlsManager.GetInstance().AdjustmentHeight + fixedCell.Size.Height * ControlsManager.GetInstance().AdjustmentHeight)
                        height = (int)Math.Round(fixedCell.Location.Y * ControlsManager.GetInstance().AdjustmentHeight + fixedCell.Size.Height * ControlsManager.GetInstance().AdjustmentHeight);
                    if (width < fixedCell.Location.X * ControlsManager.GetInstance().AdjustmentWidth + fixedCell.Size.Width * ControlsManager.GetInstance().AdjustmentWidth)
                        width = (int)Math.Round((double)(fixedCell.Location.X * ControlsManager.GetInstance().AdjustmentWidth + fixedCell.Size.Width * ControlsManager.GetInstance().AdjustmentWidth));
                }
                foreach (Cell cell in this.Cells)
                {
                    if (height < cell.Location.Y * ControlsManager.GetInstance().AdjustmentHeight + cell.Size.Height * ControlsManager.GetInstance().AdjustmentHeight)
                        height = (int)Math.Round((double)(cell.Location.Y * ControlsManager.GetInstance().AdjustmentHeight + cell.Size.Height * ControlsManager.GetInstance().AdjustmentHeight));
                    if (width < cell.Location.X * ControlsManager.GetInstance().AdjustmentWidth + cell.Size.Width * ControlsManager.GetInstance().AdjustmentWidth)
                        width = (int)Math.Round((double)(cell.Location.X * ControlsManager.GetInstance().AdjustmentWidth + cell.Size.Width * ControlsManager.GetInstance().AdjustmentWidth));
                }
            }
            catch { /* コントロールが空「スペースを入れた」 */}
            size.Width = width;
            size.Height = height;
            return size;
        }
        /// <summary>
        /// 行に描かれたコントロールの大きさを測る
        /// </summary>
        /// <returns>最大幅と最大高さ</returns>
        /// <remarks></remarks>
        /// 
        public virtual Size GetRowSizeEx()
        {
            // Same extents as GetRowSize, but the maxima are taken in unscaled design units and
            // then scaled and rounded once. Rounding can therefore differ by a pixel from the
            // per-cell version.
            Size size = new Size();

            int width = 0;
            int height = 0;
            try
            {
                foreach (FixedCell fixedCell in this.FixedCells)
                {
                    height = Math.Max(height, (fixedCell.Location.Y + fixedCell.Size.Height));
                    width = Math.Max(width, (fixedCell.Location.X + fixedCell.Size.Width));
                }
                foreach (Cell cell in this.Cells)
                {
                    height = Math.Max(height, (cell.Location.Y + cell.Size.Height));
                    width = Math.Max(width, (cell.Location.X + cell.Size.Width));
                }
            }
            catch { /* コントロールが空「スペースを入れた」 */}
            size.Width = (int)Math.Round((double)(width * ControlsManager.GetInstance().AdjustmentWidth));
            size.Height = (int)Math.Round((double)(height * ControlsManager.GetInstance().AdjustmentHeight));
            return size;
        }
        /// <summary>
        /// ユーザが指定するCell幅が、元の大きさか否かを判定する
        /// </summary>
        /// <param name="fNo_">現在編集しているFieldNo</param>
        /// <param name="inputSize_">Cellの大きさ</param>
        /// <returns>幅</returns>
        /// <remarks></remarks>
        public int SizeChange(string fNo_, int inputSize_)
        {
            // Lets a host override an input area width. If an InputAreaSizeChange handler sets
            // Handled, its Width is returned. Otherwise the requested size is returned. Any
            // exception, including having no subscriber, also returns inputSize_.
            try
            {
                SizeChangeEventArgs e = new SizeChangeEventArgs(fNo_, inputSize_, false);
                this.InputAreaSizeChange(e);
                if (e.Handled) return e.Width;
                return inputSize_;
            }
            catch
            {
                return inputSize_;
            }
        }
        /// <summary>
        /// Attributeに応じてコントロールのEnabledを設定する
        /// </summary>
        /// <param name="atr_">Attribute</param>
        /// <param name="c_">対象コントロール</param>
        /// <remarks></remarks>
        protected void SetAttr(FieldAttribute atr_, Control c_)
        {
            // Disables the control for 計算 and 淡色化 and enables it for every other attribute. The
            // draw methods for check, radio and button cells call this on every repaint.
            try
            {
                Control com = (c_ as Control);
                if (atr_ == FieldAttribute.計算 || atr_ == FieldAttribute.淡色化)
                    com.Enabled = false;
                else 
                    com.Enabled = true;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Cellを描く前にAttributeに応じて背景を塗りつぶす
        /// </summary>
        /// <param name="g_">Graphicsオブジェクト</param>
        /// <param name="r_">Cellの矩形</param>
        /// <param name="atr_">Attribute</param>
        /// <remarks></remarks>
        protected void SetAttr(Graphics g_, Rectangle r_, FieldAttribute atr_)
        {
            // Fills the cell interior, 1 pixel inside the border, by attribute. 入力 gets palette 1.
            // 計算, 非表示 and 淡色化 get the row calc colour. 上書計算 gets palette 3 and 上書入力 gets palette
            // 4. Any attribute not listed, such as デフォルト, paints nothing, so the row background
            // shows through.
            try
            {
                SolidBrush solidBrush = new SolidBrush(Color.Black);
                switch (atr_)
                {
                    case FieldAttribute.入力:
                        solidBrush = new SolidBrush(LaColor[1]);//白
                        g_.FillRectangle(solidBrush,
                            r_.Location.X + 1, r_.Location.Y + 1, r_.Size.Width - 1, r_.Size.Height - 1);
                        break;
                    case FieldAttribute.計算:
                    case FieldAttribute.非表示:
                    case FieldAttribute.淡色化:
                        solidBrush = new SolidBrush(LaColor[(int)_calcColor]);
                        g_.FillRectangle(solidBrush,
                            r_.Location.X + 1, r_.Location.Y + 1, r_.Size.Width - 1, r_.Size.Height - 1);
                        break;
                    case FieldAttribute.上書計算:
                        solidBrush = new SolidBrush(LaColor[3]);
                        g_.FillRectangle(solidBrush,
                            r_.Location.X + 1, r_.Location.Y + 1, r_.Size.Width - 1, r_.Size.Height - 1);
                        break;
                    case FieldAttribute.上書入力:
                        solidBrush = new SolidBrush(LaColor[4]);
                        g_.FillRectangle(solidBrush,
                            r_.Location.X + 1, r_.Location.Y + 1, r_.Size.Width - 1, r_.Size.Height - 1);
                        break;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 塗りつぶし
        /// </summary>
        private void DrawInputCell(Cell c_, Graphics g_)
        {
            // Paints a text or combo cell: border, attribute fill, then the value as text. The
            // real input control is not shown here. It becomes visible only when
            // MoveControl/EnterCell makes it the editor.
            try
            {
                RectangleF r = new RectangleF(
                    c_.Location.X * ControlsManager.GetInstance().AdjustmentWidth,
                    c_.Location.Y * ControlsManager.GetInstance().AdjustmentHeight,
                    c_.Size.Width * ControlsManager.GetInstance().AdjustmentWidth,
                    c_.Size.Height * ControlsManager.GetInstance().AdjustmentHeight);
                Rectangle rect = Rectangle.Round(r);
                if (!c_.BorderOff) g_.DrawRectangle(Pens.Black, rect);

                // If the item's A is still デフォルト, the cell's design attribute is used and copied
                // into the item, so the first paint seeds it. Later paints follow the item's A,
                // which ChangeOverWrite and other code can change at run time.
                if (_dataManager != null)
                {
                    if (_dataManager[c_.FieldName].A == FieldAttribute.デフォルト)
                    {
                        this.SetAttr(g_, rect, c_.Attribute);
                        _dataManager[c_.FieldName].A = c_.Attribute;
                    }
                    else this.SetAttr(g_, rect, _dataManager[c_.FieldName].A);
                }
                else this.SetAttr(g_, rect, c_.Attribute);

                StringFormat stringFormat = new StringFormat();
                switch (c_.Alignment)
                {
                    case System.Drawing.ContentAlignment.BottomCenter:
                        stringFormat.LineAlignment = StringAlignment.Far;
                        stringFormat.Alignment = StringAlignment.Center;
                        break;
                    case System.Drawing.ContentAlignment.BottomLeft:
                        stringFormat.LineAlignment = StringAlignment.Far;
                        stringFormat.Alignment = StringAlignment.Near;
                        break;
                    case System.Drawing.ContentAlignment.BottomRight:
                        stringFormat.LineAlignment = StringAlignment.Far;
                        stringFormat.Alignment = StringAlignment.Far;
                        break;
                    case System.Drawing.ContentAlignment.MiddleCenter:
                        stringFormat.LineAlignment = StringAlignment.Center;
                        stringFormat.Alignment = StringAlignment.Center;
                        break;
                    case System.Drawing.ContentAlignment.MiddleLeft:
                        stringFormat.LineAlignment = StringAlignment.Center;
                        stringFormat.Alignment = StringAlignment.Near;
                        break;
                    case System.Drawing.ContentAlignment.MiddleRight:
                        stringFormat.LineAlignment = StringAlignment.Center;
                        stringFormat.Alignment = StringAlignment.Far;
                        break;
                    case System.Drawing.ContentAlignment.TopCenter:
                        stringFormat.LineAlignment = StringAlignment.Near;
                        stringFormat.Alignment = StringAlignment.Center;
                        break;
                    case System.Drawing.ContentAlignment.TopLeft:
                        stringFormat.LineAlignment = StringAlignment.Near;
                        stringFormat.Alignment = StringAlignment.Near;
                        break;
                    case System.Drawing.ContentAlignment.TopRight:
                        stringFormat.LineAlignment = StringAlignment.Near;
                        stringFormat.Alignment = StringAlignment.Far;
                        break;
                }
                stringFormat.FormatFlags = StringFormatFlags.NoWrap;
                // Text is black by default. 淡色化 uses palette 16, or 17 when the calc colour is
                // GrayText, so the text never matches the fill. 非表示 uses the calc colour itself,
                // so the text matches its fill and disappears.
                Brush white = new SolidBrush(Color.Black);
                if (_dataManager != null && _dataManager[c_.FieldName].A != FieldAttribute.デフォルト)
                {
                    switch (_dataManager[c_.FieldName].A)
                    {
                        case FieldAttribute.淡色化:
                            if (_calcColor == LaColorIndex.GrayText)
                                white = new SolidBrush(LaColor[17]);
                            else
                                white = new SolidBrush(LaColor[16]);
                            break;
                        case FieldAttribute.非表示:
                            white = new SolidBrush(LaColor[(int)_calcColor]);
                            break;
                    }
                }
                else
                {
                    switch (c_.Attribute)
                    {
                        case FieldAttribute.淡色化:
                            if (_calcColor == LaColorIndex.GrayText)
                                white = new SolidBrush(LaColor[17]);
                            else
                                white = new SolidBrush(LaColor[16]);
                            break;
                        case FieldAttribute.非表示:
                            white = new SolidBrush(LaColor[(int)_calcColor]);
                            break;
                    }
                }
                // Without a DataManager, as in the designer, the raw field name is drawn. With
                // MDI.IsDebugFieldNo set, the abbreviated field name is drawn instead of the
                // value. MDI is only read when a DataManager exists.
                if (_dataManager == null || MDI.IsDebugFieldNo)
                {
                    if (_dataManager == null)
                    {
                        g_.DrawString(c_.FieldName, Font, white, r, stringFormat);
                    }
                    else g_.DrawString(this.GetAbbreviationFieldNo(c_.FieldName), Font, white, r, stringFormat);
                }
                else if (c_.ControlType == CellControl.ComboBox)
                {
                    // A combo cell shows the item's LV entry looked up with a null key.
                    g_.DrawString(_dataManager[c_.FieldName].LV[null], Font, white, r, stringFormat);
                }
                else if (c_.ControlType == CellControl.TextBox && c_.MultiLine && c_.MaxLine > 0 && c_.ValueType == ValueType.文字列)
                {
                    // Multi-line string cells get a dotted guide on every inner line boundary:
                    // 2-pixel dashes every 5 pixels. For example, MaxLine 3 draws guides one and
                    // two design rows below the cell top.
                    try
                    {
                        for (int index = 1; index < c_.MaxLine; index++)
                        {
                            float drawY = (c_.Location.Y + index) * ControlsManager.GetInstance().AdjustmentHeight;
                            for (int drawX = (int)r.Left; drawX < (int)r.Right; drawX += 5)
                            {
                                g_.DrawLine(Pens.LightGray, new Point(drawX, (int)drawY), new Point(drawX + 1, (int)drawY));
                            }
                        }
                    }
                    catch { }
                    // A TextBox splits the formatted text into lines. Line i is drawn in the
                    // one-row band starting at design row Location.Y + i. Lines beyond MaxLine are
                    // not drawn.
                    string text = GetDisplayValue(c_, _dataManager[c_.FieldName]);
                    TextBox tb_work = new TextBox();
                    tb_work.Text = text;
                    for (int index = 0; index < c_.MaxLine; index++)
                    {
                        if (string.IsNullOrEmpty(text)) break;
                        r.Y = (c_.Location.Y + index) * ControlsManager.GetInstance().AdjustmentHeight;
                        r.Height = ControlsManager.GetInstance().AdjustmentHeight;
                        if (index < tb_work.Lines.Length)
                        {
                            g_.DrawString(tb_work.Lines[index], Font, white, r, stringFormat);
                        }
                    }
                }
                else
                {
                    // Single-line display: line breaks are removed so the whole value stays on one
                    // unwrapped line.
                    g_.DrawString(GetDisplayValue(c_, _dataManager[c_.FieldName]).Replace(Environment.NewLine, string.Empty), Font, white, r, stringFormat);                    
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// laCheckBoxの描画
        /// </summary>
        /// <param name="c_">Cell</param>
        /// <param name="g_">Graphicsオブジェクト</param>
        /// <remarks></remarks>
        private void DrawCheckCell(Cell c_, Graphics g_)
        {
            // Places the cell's laCheckBox 4 px right of and 3 px below the cell's top-left
            // corner. Unless AutoSize is set, it is also sized 4 px narrower and 3 px shorter than
            // the cell. The control is then bound to the cell and its DataManager item. Its
            // enabled state follows the attribute, seeded as in DrawInputCell, and it is checked
            // exactly when the item's C equals 1. The border is drawn even when no control is
            // found.
            try
            {
                laCheckBox control = (laCheckBox)GetInputControl(c_);
                if (control != null)
                {
                    control.Location = new System.Drawing.Point((int)(c_.Location.X * ControlsManager.GetInstance().AdjustmentWidth + 4), (int)(c_.Location.Y * ControlsManager.GetInstance().AdjustmentHeight) + 3);
                    if (!control.AutoSize)
                    {
                        control.Size = new System.Drawing.Size((int)(c_.Size.Width * ControlsManager.GetInstance().AdjustmentWidth - 4), (int)(c_.Size.Height * ControlsManager.GetInstance().AdjustmentHeight) - 3);
                    }
                    control.Font = Font;
                    control.Cell = c_;
                    control.DataItem = _dataManager[c_.FieldName];
                    control.BackColor = LaColor[(int)_calcColor];
                    if (_dataManager != null)
                    {
                        if (_dataManager[c_.FieldName].A == FieldAttribute.デフォルト)
                        {
                            this.SetAttr(c_.Attribute, control);
                            _dataManager[c_.FieldName].A = c_.Attribute;
                        }
                        else this.SetAttr(_dataManager[c_.FieldName].A, control);
                    }
                    else this.SetAttr(c_.Attribute, control);
                    if (_dataManager != null)control.Checked = (_dataManager[c_.FieldName].C == 1) ? true : false;
                }
                RectangleF r = new RectangleF(
                    c_.Location.X * ControlsManager.GetInstance().AdjustmentWidth,
                    c_.Location.Y * ControlsManager.GetInstance().AdjustmentHeight,
                    c_.Size.Width * ControlsManager.GetInstance().AdjustmentWidth,
                    c_.Size.Height * ControlsManager.GetInstance().AdjustmentHeight);
                Rectangle rect = Rectangle.Round(r);
                if (!c_.BorderOff) g_.DrawRectangle(Pens.Black, rect);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// laRadioGroupの描画
        /// </summary>
        /// <param name="c_">Cell</param>
        /// <param name="g_">Graphicsオブジェクト</param>
        /// <remarks></remarks>
        private void DrawRadioCell(Cell c_, Graphics g_)
        {
            // Same placement pattern for a laRadioGroup, offset 4 px right and 1 px down. The
            // button whose index equals the item's C is checked. A C outside the button range
            // checks none.
            try
            {
                laRadioGroup control = (laRadioGroup)GetInputControl(c_);
                if (control != null)
                {
                    control.Location = new System.Drawing.Point((int)(c_.Location.X * ControlsManager.GetInstance().AdjustmentWidth + 4), (int)(c_.Location.Y * ControlsManager.GetInstance().AdjustmentHeight) + 1);
                    control.Size = new System.Drawing.Size((int)(c_.Size.Width * ControlsManager.GetInstance().AdjustmentWidth - 4), (int)(c_.Size.Height * ControlsManager.GetInstance().AdjustmentHeight) - 1);
                    control.Font = Font;
                    control.Cell = c_;
                    control.DataItem = _dataManager[c_.FieldName];
                    control.BackColor = LaColor[(int)_calcColor];
                    if (_dataManager != null)
                    {
                        if (_dataManager[c_.FieldName].A == FieldAttribute.デフォルト)
                        {
                            this.SetAttr(c_.Attribute, control);
                            _dataManager[c_.FieldName].A = c_.Attribute;
                        }
                        else this.SetAttr(_dataManager[c_.FieldName].A, control);
                    }
                    else this.SetAttr(c_.Attribute, control);
                    if (_dataManager != null)
                    {
                        for (int index = 0; index < control.RadioButton.Count; index++)
                        {
                            if (index == _dataManager[c_.FieldName].C)
                                control.RadioButton[index].Checked = true;
                        }
                    }
                }
                RectangleF r = new RectangleF(
                    c_.Location.X * ControlsManager.GetInstance().AdjustmentWidth,
                    c_.Location.Y * ControlsManager.GetInstance().AdjustmentHeight,
                    c_.Size.Width * ControlsManager.GetInstance().AdjustmentWidth,
                    c_.Size.Height * ControlsManager.GetInstance().AdjustmentHeight);
                Rectangle rect = Rectangle.Round(r);
                if (!c_.BorderOff) g_.DrawRectangle(Pens.Black, rect);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// laButtonの描画
        /// </summary>
        /// <param name="c_">Cell</param>
        /// <param name="g_">Graphicsオブジェクト</param>
        /// <remarks></remarks>
        private void DrawButtonCell(Cell c_, Graphics g_)
        {
            // Buttons are drawn with AutoSize off at the cell's scaled rectangle. A one-row cell
            // gets the button raised 2 px and made 4 px taller. For example, Y=3, Height=1 and
            // AdjustmentHeight 20 give top 61−2=59 and height 19+4=23.
            try
            {
                laButton control = (laButton)GetInputControl(c_);
                if (control != null)
                {
                    control.AutoSize = false;
                    control.Location = new System.Drawing.Point((int)(c_.Location.X * ControlsManager.GetInstance().AdjustmentWidth), (int)(c_.Location.Y * ControlsManager.GetInstance().AdjustmentHeight + 1) - (c_.Size.Height == 1 ? 2 : 0));
                    control.Size = new System.Drawing.Size((int)(c_.Size.Width * ControlsManager.GetInstance().AdjustmentWidth), (int)(c_.Size.Height * ControlsManager.GetInstance().AdjustmentHeight - 1) + (c_.Size.Height == 1 ? 4 : 0));
                    control.Font = Font;
                    control.Cell = c_;
                    // A button cell without a field name gets no DataItem and no attribute, so its
                    // Enabled state is left as it was.
                    if (c_.FieldName != null && c_.FieldName != string.Empty)
                    {
                        control.DataItem = this._dataManager[c_.FieldName];

                        if (_dataManager != null)
                        {
                            if (_dataManager[c_.FieldName].A == FieldAttribute.デフォルト)
                            {
                                SetAttr(c_.Attribute, control);
                                _dataManager[c_.FieldName].A = c_.Attribute;
                            }
                            else SetAttr(_dataManager[c_.FieldName].A, control);
                        }
                        else SetAttr(c_.Attribute, control);
                    }
                }
                RectangleF r = new RectangleF(
                    c_.Location.X * ControlsManager.GetInstance().AdjustmentWidth,
                    c_.Location.Y * ControlsManager.GetInstance().AdjustmentHeight,
                    c_.Size.Width * ControlsManager.GetInstance().AdjustmentWidth,
                    c_.Size.Height * ControlsManager.GetInstance().AdjustmentHeight);
                Rectangle rect = Rectangle.Round(r);
                if (!c_.BorderOff) g_.DrawRectangle(Pens.Black, rect);
            }
            catch
            {
                throw;
            }
        }
        #endregion
        /// <summary>
        /// リサイズイベントのオーバーライド
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnResize(System.EventArgs e)
        {
        }
        
        /// <summary>
        /// サイズ変更イベントのオーバーライド
        /// </summary>
        /// <param name="e"></param>
        /// <remarks>ユーザがコントロールの高さと幅を変更できないようにする</remarks>
        protected override void OnSizeChanged(System.EventArgs e)
        {            
        }
        /// <summary>
        /// 描画イベントのオーバーライド
        /// </summary>
        /// <param name="pe"></param>
        /// <remarks></remarks>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            // Drawing cells moves and resizes child controls, so layout is suspended for the pass.
            // The finally block resumes it even if drawing throws. The row background is reset
            // from the calc colour on every paint. Fixed cells are drawn first, then input cells
            // on top.
            try
            {
                SuspendLayout();
                this.BackColor = LaColor[(int)_calcColor];
                Graphics graphics = pe.Graphics;
                foreach (FixedCell fixedCell in _fixed)
                    this.DrawFixedCell(fixedCell, graphics);
                foreach (Cell cell in _cells)
                    this.DrawCell(cell, graphics);
            }
            catch
            {
                throw;
            }
            finally
            {
                ResumeLayout();
            }
        }
        /// <summary>
        /// ComboBox/TextBoxにContextMenuを設定
        /// </summary>
        /// <param name="menu_"></param>
        /// <remarks></remarks>
        public void SetContextMenu(ContextMenuStrip menu_)
        {
            // Assigns the menu to the row and to each control collected by the DataManager setter.
            // Controls reparented later by GetInputControl's form-wide search are not in that
            // list. A failure on one entry skips only that entry.
            this.ContextMenuStrip = menu_;
            for (int index = 0; index < this.inputControlList.Count; index++)
            {
                try
                {
                    (this.inputControlList[index] as Control).ContextMenuStrip = menu_;
                }
                catch { }
            }
        }
        /// <summary>
        /// 上書の設定
        /// </summary>
        public virtual void ChangeOverWrite()
        {
            // Toggles the active editor's item between 上書計算 and 上書入力, then redraws it and raises
            // CalculatedCell. A BeforeCalculate veto stops before any change. The first test goes
            // through GetAttribute, so an item still at デフォルト counts as 上書計算 if its cell says so.
            // The second test reads the item's A directly. For any other attribute nothing
            // changes, but BeforeCalculate has still fired.
            try
            {
                if (Editor is laTextBox)
                {
                    laTextBox lt = (laTextBox)Editor;
                    if (!BeforeCalc(lt.GetFldNo(), "")) return;
                    if (GetAttribute(lt.Cell, lt.DataItem) == FieldAttribute.上書計算)
                    {
                        lt.DataItem.AC = FieldAttribute.上書入力;
                        ((IInputCompo)lt).RefreshCell();
                        this.Calculated(lt.GetFldNo());
                    }
                    else if (lt.DataItem.A == FieldAttribute.上書入力)
                    {
                        lt.DataItem.AC = FieldAttribute.上書計算;
                        ((IInputCompo)lt).RefreshCell();
                        this.Calculated(lt.GetFldNo());
                    }
                }
                else if (Editor is laComboBox)
                {
                    laComboBox lc = (laComboBox)Editor;
                    if (!BeforeCalc(lc.GetFldNo(), "")) return;
                    if (GetAttribute(lc.Cell, lc.DataItem) == FieldAttribute.上書計算)
                    {
                        lc.DataItem.AC = FieldAttribute.上書入力;
                        ((IInputCompo)lc).RefreshCell();
                        this.Calculated(lc.GetFldNo());
                    }
                    else if (lc.DataItem.A == FieldAttribute.上書入力)
                    {
                        lc.DataItem.AC = FieldAttribute.上書計算;
                        ((IInputCompo)lc).RefreshCell();
                        this.Calculated(lc.GetFldNo());
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// コンボボックス用のキーイベントフック
        /// </summary>
        /// <param name="isShift_">Shiftキー情報</param>
        public void ChangeSelectComboBox(bool isShift_)
        {
            // Cycles the active combo box selection with wrap-around: Shift steps backward,
            // otherwise forward. With 3 items, index 0 plus Shift gives 2, and index 2 without
            // Shift gives 0. An index of −1 moves to the last item with Shift and to the first
            // without. On an empty list, setting index 0 throws, and the catch ignores it.
            try
            {
                if (Editor is laComboBox)
                {
                    laComboBox lc = (laComboBox)Editor;
                    if (isShift_)
                        lc.SelectedIndex = lc.SelectedIndex <= 0 ? lc.Items.Count - 1 : lc.SelectedIndex - 1;
                    else
                        lc.SelectedIndex = lc.SelectedIndex == lc.Items.Count - 1 ? 0 : lc.SelectedIndex + 1;
                }
            }
            catch
            { }
        }
        /// <summary>
        /// コントロールの退行
        /// </summary>
        public void ExecuteLeaveCell()
        {
            // Ends editing in the current editor. Editor must implement IInputCompo when it is
            // set.
            try
            {
                if (Editor != null)
                {
                    (Editor as IInputCompo).LeaveCell();
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// コントロールの退行
        /// </summary>
        public void ExecuteLeaveCellEx()
        {
            // Does the same as ExecuteLeaveCell.
            try
            {
                if (Editor != null)
                {
                    (Editor as IInputCompo).LeaveCell();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Cell表示（※今後は表示を分ける可能性あり）
        /// </summary>
        /// <param name="c_">Cell</param>
        /// <param name="g_">Graphicsオブジェクト</param>
        /// <remarks></remarks>
        protected virtual void DrawCell(Cell c_, Graphics g_)
        {
            // Sends each cell to its draw method by ControlType. Text and combo cells share
            // DrawInputCell, and any other control type draws nothing.
            try
            {
                if (c_.ControlType == CellControl.TextBox || c_.ControlType == CellControl.ComboBox)
                {
                    DrawInputCell(c_, g_);
                }
                else if (c_.ControlType == CellControl.CheckBox)
                {
                    DrawCheckCell(c_, g_);
                }
                else if (c_.ControlType == CellControl.RadioButton)
                {
                    DrawRadioCell(c_, g_);
                }
                else if (c_.ControlType == CellControl.Button)
                {
                    DrawButtonCell(c_, g_);
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 計算してます
        /// </summary>
        public void Calculated(string fno_)
        {
            // CalculatedCell is invoked without a null check. _isAtrCalc is cleared only after the
            // handler returns normally. Any exception, including having no subscriber, is rethrown
            // with the flag unchanged.
            try
            {
                this.CalculatedCell(fno_);
                _isAtrCalc = false;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 計算前
        /// </summary>
        public bool BeforeCalc(string fno_, string val_)
        {
            // Asks BeforeCalculate handlers for permission, starting with Handled false. A handler
            // that sets Handled makes this return false and clears _isAtrCalc. Any exception,
            // including having no subscriber, leaves the result true.
            bool result = true;
            try
            {
                CalcEventArgs e = new CalcEventArgs(fno_, val_, false);
                this.BeforeCalculate(e);
                if (e.Handled) result = false;
            }
            catch { }
            if (!result)
            {
                _isAtrCalc = false;
            }
            return result;
        }
        /// <summary>
        /// 計算前
        /// </summary>
        public bool BeforeCalc(string fno_, string val_, bool handle_)
        {
            // As above, but Handled starts at handle_. With handle_ true, a handler that leaves
            // Handled alone makes this return false. If there is no subscriber, the exception is
            // thrown before Handled is read, so it returns true.
            bool result = true;
            try
            {
                CalcEventArgs e = new CalcEventArgs(fno_, val_, handle_);
                this.BeforeCalculate(e);
                if (e.Handled) result = false;
            }
            catch { }
            if (!result)
            {
                _isAtrCalc = false;
            }
            return result;
        }
        #region ユーティリティ

        #region Cell系
        /// <summary>
        /// Cellの再描画
        /// </summary>
        public void CellReDraw()
        {
            // Redraws only the input cells, through a Graphics created for the control. Anything
            // painted this way is replaced on the next OnPaint. The lasting effects are the
            // control placement and attribute seeding that the draw methods perform.
            SuspendLayout(); try
            {
                Graphics g_ = this.CreateGraphics();
                foreach (Cell cell in _cells)
                    DrawCell(cell, g_);
            }
            catch
            {
                throw;
            }
            finally
            {
                ResumeLayout();
            }
        }
        /// <summary>
        /// Cellの取得
        /// </summary>
        /// <param name="fNo_">取得するセルフィールド名</param>
        /// <returns>Cell</returns>
        /// <remarks></remarks>
        public Cell GetCell(string fNo_)
        {
            // Linear search by FieldName. With duplicate names the first cell in collection order
            // wins, and an unknown name returns null.
            try
            {
                foreach (Cell cell in this.Cells)
                {
                    if (cell.FieldName == fNo_)
                    {
                        return cell;
                    }
                }
                return null;
            }
            catch { return null; }
        }
        #region カーソルが移動可能なセルか
        /// <summary>
        /// 移動可能セルの判定をするメソッド
        /// </summary>
        /// <param name="fNo_">判定をする項目名</param>
        /// <returns>移動可能ならばTrue</returns>
        /// <remarks></remarks>
        public virtual bool IsMoveCell(string fNo_)
        {
            // Decides whether the cursor may enter a field. The item's A takes priority: 計算, 淡色化
            // or 非表示 block entry. When A is デフォルト, the cell's own attribute decides, and 計算, 淡色化,
            // デフォルト and 非表示 block. For example, A=上書計算 allows entry whatever the cell says, while
            // A=デフォルト with cell 入力 also allows it. A name with no cell in this row returns false.
            try
            {
                bool result = true;
                if (this.GetCell(fNo_) != null || fNo_ == string.Empty)
                {
                    Cell cell = this.GetCell(fNo_);
                    if (_dataManager[fNo_].A == FieldAttribute.計算 || _dataManager[fNo_].A == FieldAttribute.淡色化 || _dataManager[fNo_].A == FieldAttribute.非表示)
                    {
                        result = false;
                    }
                    else if (_dataManager[fNo_].A == FieldAttribute.デフォルト &&
                        (cell.Attribute == FieldAttribute.計算 || cell.Attribute == FieldAttribute.淡色化 || cell.Attribute == FieldAttribute.デフォルト || cell.Attribute == FieldAttribute.非表示))
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
                return result;
            }
            catch { throw; }
        }
        #endregion
        #region カーソルが移動する先のFieldNo取得
        /// <summary>
        /// 次に移動するフィールド名取得
        /// </summary>
        /// <param name="fNo_">取得したいフィールド名</param>
        /// <param name="cellMove_">取得したい方向</param>
        /// <returns>fNo</returns>
        /// <remarks></remarks>
        protected string GetMoveFNo(string fNo_, CellMove cellMove_)
        {
            // Returns the neighbour name configured on the cell for the direction, or an empty
            // string when the source or target is not a cell of this row. The empty string is how
            // MoveCell knows to fall back to geometric search.
            string result = string.Empty;
            try
            {
                if (GetCell(fNo_) != null)
                {
                    Cell cell = GetCell(fNo_);
                    switch (cellMove_)
                    {
                        case CellMove.cmNext:
                            result = cell.MoveNext;
                            break;
                        case CellMove.cmPrev:
                            result = cell.MovePrev;
                            break;
                        case CellMove.cmRight:
                            result = cell.MoveRight;
                            break;
                        case CellMove.cmLeft:
                            result = cell.MoveLeft;
                            break;
                        case CellMove.cmUp:
                            result = cell.MoveUp;
                            break;
                        case CellMove.cmDown:
                            result = cell.MoveDown;
                            break;
                    }
                    if (GetCell(result) == null)
                        result = string.Empty;
                }
            }
            catch { }
            return result;
        }
        #endregion
        #region Controlの取得
        /// <summary>
        /// InputControlList作成
        /// </summary>
        /// <param name="cc_">コントロールコレクション</param>
        /// <remarks></remarks>
        private void SetInputControlList(Control.ControlCollection cc_)
        {
            // Depth-first search of the control tree. Each la* input control is added and its own
            // children are not searched. Any other control with children is searched further.
            try
            {
                foreach (Control con in cc_)
                {
                    if (con is laTextBox ||
                        con is laComboBox ||
                        con is laCheckBox ||
                        con is laRadioGroup ||
                        con is laButton)
                    {
                        this.inputControlList.Add(con);
                    }
                    else if (con.HasChildren) this.SetInputControlList(con.Controls);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Cellに関わるInputCompoの取得
        /// </summary>
        /// <param name="cell_">指定セル</param>
        /// <returns>InputCompoを返します</returns>
        /// <remarks></remarks>
        protected object GetInputControl(Cell cell_)
        {
            // Finds the control for a cell by type and by Name equal to cell_.Control, and the
            // first match in the list wins.
            object result = null;
            try
            {
                foreach (Control con in this.inputControlList)
                {
                    switch (cell_.ControlType)
                    {
                        case CellControl.TextBox:
                            if (con is laTextBox && cell_.Control == con.Name)
                            {
                                result = con;
                            }
                            break;
                        case CellControl.RadioButton:
                            if (con is laRadioGroup && cell_.Control == con.Name)
                            {
                                result = con;
                            }
                            break;
                        case CellControl.ComboBox:
                            if (con is laComboBox && cell_.Control == con.Name)
                            {
                                result = con;
                            }
                            break;
                        case CellControl.CheckBox:
                            if (con is laCheckBox && cell_.Control == con.Name)
                            {
                                result = con;
                            }
                            break;
                        case CellControl.Button:
                            if (con is laButton && cell_.Control == con.Name)
                            {
                                result = con;
                            }
                            break;
                    }
                    if (result != null) break;
                }
            }
            catch {/* 正常にCellに関わるInputCompoを探し出せなかった */ }
            // 入力コントロールを画面（行の外）に置いた画面では、画面から名前で探し、テキスト・リスト・チェックは行に移す（チェックも行の中で Enter・Tab で動き、押すと書く）
            if (result == null && this.FindForm() != null)
            {
                // Form-wide lookup by name, searching all descendants. Here any IInputCompo
                // qualifies, whatever the cell's control type.
                Control[] found = this.FindForm().Controls.Find(cell_.Control, true);
                if (found.Length > 0 && found[0] is IInputCompo) result = found[0];
            }
            // Adding a control to this row's Controls removes it from its previous parent. Only
            // text, combo and check controls are moved this way. Radio groups and buttons found
            // elsewhere stay where they are.
            if ((result is laTextBox || result is laComboBox || result is laCheckBox) && (result as Control).Parent != this) this.Controls.Add((Control)result);
            return result;
        }
        #endregion
        /// <summary>
        /// CellのFieldNoをもとに隣接したCellの取得
        /// </summary>
        /// <param name="fNo_">調べたい場所</param>
        /// <param name="cellMove_">カーソルを移動する方向</param>
        /// <returns>フィールド名</returns>
        /// <remarks></remarks>
        private Cell GetNextCell(string fNo_, CellMove cellMove_)
        {
            // Finds the nearest cell in a direction using design coordinates. An unknown fNo_
            // makes Base null: the four arrow directions then throw and return null, while cmNext
            // yields the first cell.
            Cell result = null;
            try
            {
                Cell Base = this.GetCell(fNo_);


                switch (cellMove_)
                {
                    // Up considers cells in the same column that lie above. It keeps the one with
                    // the largest Y, the closest. The scan stops early at a cell directly one row
                    // above. For example, Base Y=5 with cells at Y=1 and 3 picks 3.
                    case CellMove.cmUp:
                        foreach (Cell cell in _cells)
                        {
                            if (Base.Location.X == cell.Location.X)
                            {
                                if (Base.Location.Y > cell.Location.Y)
                                {
                                    //最高地点での座標
                                    result = result == null ? cell : result.Location.Y > cell.Location.Y ? result : cell;
                                    if (result.Location.Y == Base.Location.Y - 1) break;
                                }
                            }
                        }
                        break;
                    // Down keeps the closest cell below, the one with the smallest Y. The scan
                    // stops early at a cell that starts exactly at Base's bottom edge.
                    case CellMove.cmDown:
                        foreach (Cell cell in _cells)
                        {
                            if (Base.Location.X == cell.Location.X)
                            {
                                if (Base.Location.Y < cell.Location.Y)
                                {
                                    //同列の中で一番高い座標
                                    result = result == null ? cell : result.Location.Y < cell.Location.Y ? result : cell;
                                    if (result.Location.Y == Base.Location.Y + Base.Size.Height) break;
                                }
                            }
                        }
                        break;
                    // Left keeps the closest cell to the left in the same row, the one with the
                    // largest X. It has no early exit, so the whole collection is scanned.
                    case CellMove.cmLeft:
                        foreach (Cell cell in _cells)
                        {
                            if (Base.Location.Y == cell.Location.Y)
                            {
                                if (Base.Location.X > cell.Location.X)
                                {
                                    result = result == null ? cell : result.Location.X > cell.Location.X ? result : cell;
                                }
                            }
                        }
                        break;
                    // Right keeps the closest cell to the right, the one with the smallest X. The
                    // scan stops early at a cell starting exactly at Base's right edge.
                    case CellMove.cmRight:
                        foreach (Cell cell in _cells)
                        {
                            if (Base.Location.Y == cell.Location.Y)
                            {
                                if (Base.Location.X < cell.Location.X)
                                {//同行の中で一番左の座標

                                    result = result == null ? cell : result.Location.X < cell.Location.X ? result : cell;
                                    if (result.Location.X == Base.Location.X + Base.Size.Width) break;
                                }
                            }
                        }
                        break;
                    case CellMove.cmNext:
                    case CellMove.cmPrev:
                        // 次・前（Enter・Tab）は、移動先の無いセルではセルの並び順の次・前のセル
                        int index = _cells.IndexOf(Base) + (cellMove_ == CellMove.cmNext ? 1 : -1);
                        // Falling off either end of the collection returns null, so MoveCell then
                        // re-enters the current editor's cell.
                        if (index >= 0 && index < _cells.Count) result = _cells[index];
                        break;
                }
            }
            catch { }
            return result;
        }

        #endregion

        #region Controlの移動

        /// <summary>
        /// Walks up the parent chain and stops before an MdiClient or FormMainBase. Every
        /// ScrollableControl with AutoScroll on is collected, nearest ancestor first.
        /// </summary>
        protected void SetParentList(Control c_, ArrayList parentList_)
        {
            try
            {
                if (c_.Parent != null && !(c_.Parent is MdiClient) && !(c_.Parent is FormMainBase))
                {
                    if (c_.Parent is ScrollableControl && (c_.Parent as ScrollableControl).AutoScroll)
                        parentList_.Add(c_.Parent);
                    SetParentList(c_.Parent, parentList_);
                }
            }
            catch { }
        }
        /// <summary>
        /// Wraps SetParentList; on failure it returns whatever was collected so far.
        /// </summary>
        protected ArrayList GetParentList()
        {
            ArrayList parentList = new ArrayList();
            try
            {
                SetParentList(this, parentList);
            }
            catch { }
            return parentList;
        }

        /// <summary>
        /// コントロール移動
        /// </summary>
        /// <param name="cell_">移動先のCell</param>
        /// <remarks></remarks>
        public void MoveControl(Cell cell_)
        {
            // Switches the editor to the cell's control. This runs only when a control exists for
            // the cell and _isMoveControl is true. The current editor always gets LeaveCell, even
            // when it is the same control. It is hidden only when it changes and is not a check,
            // radio or button control, which stay visible on the row.
            try
            {
                if (this.GetInputControl(cell_) != null && _isMoveControl)
                {
                    object input = this.GetInputControl(cell_);
                    if (_editor != null)
                    {
                        (_editor as IInputCompo).LeaveCell();
                        if (_editor != input && !(_editor is laCheckBox) && !(_editor is laRadioGroup) && !(_editor is laButton))
                        {
                            if (_isScrollEx)
                            {
                                try
                                {
                                    if (input is laTextBox || input is laComboBox)
                                    {
                                        (input as Control).BackColor = LaColor[1];
                                        (input as Control).Size = (_editor as Control).Size;
                                        (input as Control).Location = (_editor as Control).Location;
                                    }
                                    (input as Control).Visible = true;
                                    (input as Control).Focus();
                                }
                                catch { }
                            }
                            (_editor as Control).Visible = false;
                        }
                    }
                    // The outgoing text or combo editor is emptied after leaving. A laTextBox is
                    // first set to a space, so its Text changes even when it was already empty.
                    if (_editor is laTextBox || _editor is laComboBox)
                    {
                        if (_editor is laTextBox)
                            (_editor as laTextBox).Text = " ";
                        (_editor as Control).Text = string.Empty;
                    }
                    _editor = input;                  

                    //Scroll
                    ArrayList parentList = GetParentList();
                    // AutoScroll is switched off on every collected container, outermost first,
                    // while EnterCell shows and focuses the editor, so these containers do not
                    // scroll on their own during that step. The finally block switches it back on
                    // for all of them, nearest first, even if EnterCell throws. Every entry had
                    // AutoScroll on when it was collected.
                    try
                    {
                        for (int index = parentList.Count - 1; index >= 0; index--)
                        {
                            if (parentList[index] is ScrollableControl)
                            {
                                (parentList[index] as ScrollableControl).SuspendLayout();
                                (parentList[index] as ScrollableControl).AutoScroll = false;
                            }
                        }
                        (_editor as IInputCompo).EnterCell(cell_, this._dataManager[cell_.FieldName]);
                    }
                    finally
                    {
                        for (int index = 0; index < parentList.Count; index++)
                        {
                            if (parentList[index] is ScrollableControl)
                            {
                                (parentList[index] as ScrollableControl).AutoScroll = true;
                                (parentList[index] as ScrollableControl).ResumeLayout();
                            }
                        }
                    }
                    // The scroll containers then explicitly scroll the new editor into view,
                    // outermost first.
                    for (int index = parentList.Count - 1; index >= 0; index--)
                    {
                        if (parentList[index] is ScrollableControl)
                        {
                            (parentList[index] as ScrollableControl).ScrollControlIntoView((Control)this.Editor);
                        }
                    }
                    // EnterCell is invoked without a null check, so a handler must be attached
                    // before any move.
                    this.EnterCell(this);
                }
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// 指定フィールドへの移動
        /// </summary>
        /// <param name="fno_">移動先のフィールド名</param>
        /// <remarks></remarks>
        public virtual void MoveFieldNo(string fno_)
        {
            // Jumps to a field by name. If it cannot take the cursor, navigation continues from it
            // with cmNext. The null key arguments mean MovingCell is not raised.
            try
            {
                if (IsMoveCell(fno_))
                    this.MoveControl(this.GetCell(fno_));
                else
                    this.MoveCell(fno_, CellMove.cmNext, null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Same as the single-argument version, but a blocked field is skipped in the given
        /// direction.
        /// </summary>
        public void MoveFieldNo(string fno_, CellMove cellMove_)
        {
            try
            {
                if (IsMoveCell(fno_))
                    this.MoveControl(this.GetCell(fno_));
                else
                    this.MoveCell(fno_, cellMove_, null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Entry point for click-driven moves from check, radio and button controls: the editor
        /// moves to the cell the control is bound to. Other sender types do nothing.
        /// </summary>
        public void MoveCell(object sender)
        {
            if (sender is laCheckBox)
            {
                MoveControl((sender as laCheckBox).Cell);
            }
            else if (sender is laRadioGroup)
            {
                MoveControl((sender as laRadioGroup).Cell);
            }
            else if (sender is laButton)
            {
                MoveControl((sender as laButton).Cell);
            }
        }
        /// <summary>
        ///  Cellの移動
        /// </summary>
        /// <param name="fNo_">Cellのフィールド名</param>
        /// <param name="cellMove_">Cell移動方向</param>
        /// <param name="e_">ハンドルイベント（Nullの場合、移動できる）</param>
        /// <remarks></remarks>
        public virtual void MoveCell(string fNo_, CellMove cellMove_, KeyEventArgs e_)
        {
            // Moves the cursor from fNo_ in a direction. With key arguments, a MovingCell handler,
            // which must be attached, can cancel by setting Handled. The explicit neighbour name
            // is tried first, then the geometric neighbour. A blocked target is skipped by
            // recursing from it. failureFNoList records the starting fields along the chain so a
            // closed loop ends. For example, A→B, B→C and C→B with B and C blocked records A, B
            // and C. When B is reached again, the cursor returns to the first recorded field A if
            // A can take it.
            try
            {
                MoveEventArgs e = new MoveEventArgs(fNo_, e_, false);
                if (e_ != null)
                {
                    this.MovingCell(e);
                }
                else { e.Handled = false; }
                if (!e.Handled)
                {
                    string fno = this.GetMoveFNo(fNo_, cellMove_);
                    if (fno == string.Empty)//動かない
                    {
                        // Without an explicit neighbour, the geometric neighbour is used. If it is
                        // blocked and already recorded, the move ends where it is. With no
                        // neighbour at all, the current editor's own cell is re-entered.
                        Cell cell = GetNextCell(fNo_, cellMove_);
                        if (cell != null)
                        {
                            if (this.IsMoveCell(cell.FieldName))
                            {
                                this.MoveControl(cell);
                            }
                            else
                            {
                                foreach (string fNo in this.failureFNoList)
                                {
                                    if (cell.FieldName == fNo) return;
                                }
                                failureFNoList.Add(fNo_);
                                this.MoveCell(cell.FieldName, cellMove_, e_);
                            }
                        }
                        else
                        {
                            if (this.IsMoveCell((Editor as IInputCompo).GetFldNo()))
                            {
                                this.MoveControl(this.GetCell((Editor as IInputCompo).GetFldNo()));
                            }
                        }
                    }
                    else if (fNo_ != fno)
                    {
                        // An explicit target that cannot take the cursor is skipped by recursing
                        // from it. When fNo_ itself is already recorded, the chain has looped, and
                        // the first recorded field is tried before giving up.
                        if (IsMoveCell(fno))
                        {
                            this.MoveControl(this.GetCell(fno));
                        }
                        else
                        {
                            foreach (string fno_ in failureFNoList)
                            {
                                if (fNo_ == fno_)
                                {
                                    if (IsMoveCell((string)failureFNoList[0]))
                                    {
                                        MoveControl(GetCell((string)failureFNoList[0]));
                                    }
                                    return;
                                }
                            }
                            failureFNoList.Add(fNo_);
                            this.MoveCell(fno, cellMove_, e_);
                        }
                    }
                    else
                    {
                        // The explicit neighbour names the cell itself, so the current editor's
                        // cell is re-entered instead.
                        if (this.IsMoveCell((Editor as IInputCompo).GetFldNo()))
                        {
                            this.MoveControl(this.GetCell((Editor as IInputCompo).GetFldNo()));
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // Each recursive frame clears the list in finally. Entries therefore build up only
                // while the recursion goes deeper and are gone once the call returns, so every new
                // top-level move starts with an empty list.
                this.failureFNoList.Clear();
            }
        }
        #endregion

        #region 表示形式への変換

        /// <summary>項目の属性。デフォルトならセルの属性（描くときと同じ）</summary>
        public static FieldAttribute GetAttribute(Cell cell_, DataItem item_)
        {
            // Uses the same precedence as the draw methods: for example, an item at デフォルト on a 計算
            // cell reports 計算.
            return item_.A == FieldAttribute.デフォルト ? cell_.Attribute : item_.A;
        }

        /// <summary>
        /// Picks the raw text to display. Strings, and numeric cells marked StringNum or HalfNum,
        /// use the item's S, with null shown as empty. Other cells use C converted with ToString.
        /// The result always passes through the numeric formatter, which leaves non-numeric cells
        /// unchanged.
        /// </summary>
        public static string GetDisplayValue(Cell cell_, DataItem item_)
        {
            string result = string.Empty;
            try
            {
                if (cell_.ValueType == ValueType.文字列 ||
                    (cell_.ValueType == ValueType.数値 && cell_.StringNum) ||
                    (cell_.ValueType == ValueType.数値 && cell_.HalfNum))
                {
                    if (item_.S == null)
                        result = string.Empty;
                    else result = item_.S;
                }
                else
                {

                    result = item_.C.ToString();
                }
            }
            catch { }
            return Row.GetDisplayValue(cell_, result);
        }

        /// <summary>
        /// 表示形式へ変換
        /// </summary>
        /// <param name="cell_">判断に使用するCell</param>
        /// <param name="text_">表示するデータ</param>
        /// <returns>変換後の文字列</returns>
        /// <remarks></remarks>
        public static string GetDisplayValue(Cell cell_, string text_)
        {
            // Formats text for numeric cells and returns any other cell's text unchanged. Any
            // exception, such as a decimal parse failure or an empty input, returns result as last
            // assigned.
            string result = text_;
            try
            {
                if (cell_.ValueType == ValueType.数値)
                {
                    // Removes every minus sign after the first character so only a leading sign
                    // survives, for example "-12-3" becomes "-123". On a one-character text the
                    // search starts at 0, so a lone "-" is removed. Empty text gives a start of
                    // −1, which throws and returns the input.
                    int minusIndex = Math.Min(1, text_.Length - 1);
                    while ((minusIndex = text_.IndexOf("-", minusIndex)) != -1)
                    {
                        text_ = text_.Remove(minusIndex, 1);
                    }
                    StringBuilder stringBuilder = new StringBuilder();
                    result = string.Empty;
                    // HalfNum cells keep only ASCII digits, cut to MaxInt when MaxInt is positive.
                    // For example, "1a23" with MaxInt 2 gives "12".
                    if (cell_.HalfNum)
                    {
                        foreach (char t_ in text_)
                        {
                            Regex halfTest = new Regex(@".*[\u0030-\u0039].*");
                            if (halfTest.IsMatch(t_.ToString()))
                            {
                                stringBuilder.Append(t_.ToString());
                            }
                        }
                        result = stringBuilder.ToString();
                        if (cell_.MaxInt > 0 && result.Length > cell_.MaxInt)
                        {
                            result = result.Substring(0, cell_.MaxInt);
                        }
                    }
                    else
                    {
                        // Keeps only the first decimal point by removing later ones, for example
                        // "1.2.3" becomes "1.23". Without a point the start index is 0 and the
                        // search finds nothing.
                        int periodIndex = text_.IndexOf(".", 0) + 1;
                        if (periodIndex < text_.Length - 1)
                        {
                            while ((periodIndex = text_.IndexOf(".", periodIndex)) != -1)
                            {
                                text_ = text_.Remove(periodIndex, 1);
                            }
                        }
                        // Keeps only ASCII digits, '-' and '.'; result is refreshed after every
                        // character.
                        foreach (char t_ in text_)
                        {
                            Regex halfTest = new Regex(@".*[\u0030-\u0039].*");
                            Regex halfTest2 = new Regex(@".*[\u002d-\u002e].*");

                            if (halfTest.IsMatch(t_.ToString()) || halfTest2.IsMatch(t_.ToString()))
                            {
                                stringBuilder.Append(t_.ToString());
                            }
                            result = stringBuilder.ToString();
                        }
                        if (!string.IsNullOrEmpty(result))
                        {
                            string minusString = string.Empty;
                            // Limits the integer part to MaxInt digits, one more if a minus sign
                            // is present. Without StringNum, the integer part is cut and the
                            // fraction kept, for example "12345.67" with MaxInt 3 gives "123.67".
                            // With StringNum, the whole string is cut to that length.
                            if (cell_.MaxInt > 0)
                            {
                                int num = cell_.MaxInt;
                                if (result.ToString().IndexOf("-") != -1) num++;

                                if (cell_.StringNum == false)
                                {
                                    if (result.IndexOf(".", 0) != -1 && result.Substring(0, result.IndexOf(".", 0)).Length > num)
                                    {
                                        string t_ = result;
                                        result = t_.Substring(0, t_.IndexOf(".", 0)).Substring(0, num);
                                        result += t_.Substring(t_.IndexOf(".", 0), t_.Length - t_.IndexOf(".", 0));
                                    }
                                    else if (result.IndexOf(".", 0) == -1 && result.Length > num)
                                    {
                                        result = result.Substring(0, num);
                                    }
                                }
                                else
                                {
                                    if (result.Length > num)
                                    {
                                        result = result.Substring(0, num);
                                        if (result.IndexOf(".", 0) == result.Length)
                                            result = result.Substring(0, num - 1);
                                    }
                                }
                            }
                            decimal v = 0;
                            stringBuilder = new StringBuilder();
                            // The integer part is parsed separately so it can be regrouped. A
                            // leading "." gets a "0" prefix first. s keeps the fraction with its
                            // point.
                            if (result.IndexOf(".") != -1)
                            {
                                if (result.IndexOf(".", 0) == 0)
                                {
                                    result = "0" + result;
                                }

                                if (result.IndexOf("-") != -1)
                                    minusString = "-";
                                v = decimal.Parse(result.Substring(0, result.IndexOf(".")));
                                string s = result.Substring(result.IndexOf("."),
                                    result.Length - result.IndexOf("."));
                                if (cell_.StringNum == false)
                                {
                                    // The point and exactly MaxDec digits are kept, padded with
                                    // zeros. For example, ".5" with MaxDec 3 gives ".500", and
                                    // ".12345" with MaxDec 2 gives ".12". With MaxDec 0 the
                                    // fraction is dropped entirely.
                                    if (cell_.MaxDec > 0)//小数部
                                    {
                                        for (int index = 0; index < cell_.MaxDec + 1; index++)
                                        {
                                            result = s.Length > index ? s[index].ToString() : "0";
                                            stringBuilder.Append(result);
                                        }
                                    }
                                }
                                else
                                {
                                    stringBuilder.Append(s);
                                }
                            }
                            else
                            {
                                if (result.IndexOf("-") != -1)
                                    minusString = "-";
                                v = decimal.Parse(result);
                                // An integer on a cell with decimals gets "." and MaxDec zeros,
                                // for example 12 with MaxDec 2 gives "12.00".
                                if (cell_.MaxDec > 0 && cell_.StringNum == false)
                                {
                                    stringBuilder.Append(".");
                                    for (int index = 0; index < cell_.MaxDec; index++)
                                    {
                                        stringBuilder.Append("0");
                                    }
                                }
                            }
                            // N0 groups the integer part with the current culture's separator,
                            // while F0 does not. For example, 1234567 with ".50" gives
                            // "1,234,567.50" under a culture that groups with commas.
                            if (cell_.CommaOff)
                                result = v.ToString("F0") + stringBuilder.ToString();
                            else
                                result = v.ToString("N0") + stringBuilder.ToString();
                            // Restores a sign lost in parsing. "-0.5" parses its integer part "-0"
                            // as 0, which prints as "0", so the minus is put back to give "-0.5".
                            if (result.IndexOf("-") == -1 && minusString != string.Empty)
                            {
                                result = minusString + result;
                            }
                        }
                    }
                }
            }
            catch { }
            return result;
        }
        #endregion


        #region エディットボックスへの入力制限
        /// <summary>
        /// 半角判定
        /// </summary>
        /// <param name="str_"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static bool IsHalfWidth(string str_)
        {
            // Returns true when the string contains at least one character in 0x20–0x7E, space
            // included, or in the half-width katakana block. An empty string returns false. The
            // limit checks below call it one character at a time and count such characters as
            // width 1.
            bool IsFlag = false;
            try
            {
                try
                {
                    //半角を含んでいたら半角区分とする
                    Regex halfTest = new Regex(@".*[\u0020-\u007e].*");
                    // 半角カタカナも半角と判定する
                    Regex halfTest2 = new Regex(@".*[\uff61-\uff9f].*");
                    if (halfTest.IsMatch(str_) || halfTest2.IsMatch(str_))
                    {
                        IsFlag = true;
                    }
                }
                catch { }
            }
            catch { }
            return IsFlag;
        }
        /// <summary>
        /// 文字列をCellの最大バイト数で指定された長さに切り出す
        /// </summary>
        /// <param name="cell_">判断に使用するCell</param>
        /// <param name="text_">入力文字列</param>
        /// <returns>最大バイト数まで切り出した文字列</returns>
        public string LimitInputCheckStr(Cell cell_, string text_)
        {
            // Cuts text so its width stays within MaxInt, counting half-width characters as 1 and
            // all others as 2. The character that would go past the limit and everything after it
            // are dropped. For example, MaxInt 5 on "ab漢字c" gives "ab漢". Trailing whitespace is
            // trimmed even when MaxInt is 0.
            string result = text_;
            try
            {
                //入力制限を行う
                if (cell_.MaxInt > 0)
                {
                    int taken = 0;
                    StringBuilder sb = new StringBuilder();
                    for (int index = 0; index < text_.Length; index++)
                    {
                        taken += Row.IsHalfWidth(text_[index].ToString()) ? 1 : 2;
                        if (taken > cell_.MaxInt) break;
                        sb.Append(text_[index].ToString());
                    }
                    result = sb.ToString();
                }
                result = result.TrimEnd();
                return result;
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// 文字列を1行あたりの最大バイト数と最大行数に収まるよう折り返して切り出す
        /// </summary>
        /// <param name="cell_">判断に使用するCell</param>
        /// <param name="text_">入力文字列</param>
        /// <returns>折り返し・切り出し後の文字列</returns>
        public string MultiInputCheckStr(Cell cell_, string text_)
        {
            // Wraps text into lines of at most MaxInt width units, half-width counting 1 and
            // others 2, and at most MaxLine lines. Because '\r' is outside the half-width ranges,
            // existing CR LF pairs are detected in the full-width branch and start a new line. An
            // overflowing character is pushed to a new line through index--. For example, MaxInt 4
            // and MaxLine 2 on "abcdefghij" give "abcd", a line break, then "efgh".
            int taken = cell_.MaxInt;
            int maxLine = cell_.MaxLine;
            string result = text_;
            try
            {
                if (maxLine > 0 && taken > 0)
                {
                    int takenNow = 0, takenLine = 0;
                    StringBuilder sb = new StringBuilder();
                    for (int index = 0; index < text_.Length; index++)
                    {
                        if (Row.IsHalfWidth(text_[index].ToString()))
                            takenNow++;
                        else
                        {
                            if (text_.Length > index + 1 &&
                                (text_[index].ToString() + text_[index + 1].ToString()) == Environment.NewLine)
                            {
                                takenLine++;
                                if (takenLine >= maxLine) break;
                                sb.Append(Environment.NewLine);
                                takenNow = 0;
                                index++;
                                continue;
                            }
                            takenNow += 2;
                        }
                        if (takenNow <= taken)
                        {
                            sb.Append(text_[index].ToString());
                        }
                        else
                        {
                            takenLine++;
                            if (takenLine >= maxLine) break;
                            index--;
                            sb.Append(Environment.NewLine);
                            takenNow = 0;
                        }
                    }
                    result = sb.ToString();
                }
                return result;
            }
            catch
            {
                throw;
            }
        }
        #endregion
        
        #region デリゲートイベント系フック
        /// <summary>
        /// Null-checked raiser for MovingCell, available to subclasses; handler exceptions
        /// propagate.
        /// </summary>
        protected virtual void OnMovingCell(MoveEventArgs e_)
        {

            if (MovingCell != null)
            {
                try
                {
                    MovingCell(e_);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Null-checked raiser for EnterCell, available to subclasses; handler exceptions
        /// propagate.
        /// </summary>
        protected virtual void OnEnterCell(Object sender)
        {

            if (EnterCell != null)
            {
                try
                {
                    EnterCell(sender);
                }
                catch
                {
                    throw;
                }
            }
        }
        #endregion
        #endregion

        #region 隠れユーティリティ
        /// <summary>
        /// 短縮Fno
        /// </summary>
        /// <param name="fno_"></param>
        /// <returns></returns>
        protected string GetAbbreviationFieldNo(string fno_)
        {
            // Shortens a field name for debug display. A leading "X_" is removed and the rest is
            // split on '_'. Two or three parts give the second, four parts give the fourth, and
            // five or more give parts three to five joined with '_'. For example, "X_AB_CD" gives
            // "CD", and "P_Q_R_S_T_U" gives "R_S_T". A name with no '_' throws and comes back
            // unchanged.
            string result = fno_;
            try
            {
                if (fno_.StartsWith("X_"))
                {
                    result = fno_.Substring(2);
                }
                string[] strArray = result.Split('_');

                if (strArray.Length < 4)
                {
                    result = strArray[1];
                }
                else if (strArray.Length < 5)
                {
                    result = strArray[3];
                }
                else
                {
                    result = strArray[2] + "_" + strArray[3] + "_" + strArray[4];
                }
            }
            catch { result = fno_; }
            return result;

        }
        #endregion
     
        /// <summary>
        /// Disposes the designer container when present, then lets the base control release its
        /// handle and children.
        /// </summary>
        protected override void Dispose(bool disposing)
        { 
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer defaults: LightGray background, the same font the DataManager setter applies,
        /// and TabStop off so the row itself is never a tab stop.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = System.Drawing.Color.LightGray;
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TabStop = false;
            this.ResumeLayout(false);
        }
    }
}
