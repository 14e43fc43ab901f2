using System;
using System.Collections;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// カーソル移動イベントの引数。Handled を true にすると移動しない。
    /// </summary>
    public class MoveEventArgs : EventArgs
    {
        public MoveEventArgs(string fieldNo_, KeyEventArgs keyEventArgs_, bool handled_)
        {
            this.FieldNo = fieldNo_;
            this.KeyEventArgs = keyEventArgs_;
            this.Handled = handled_;
        }

        /// <summary>移動元の項目名</summary>
        public string FieldNo { get; private set; }
        /// <summary>移動のきっかけになったキー</summary>
        public KeyEventArgs KeyEventArgs { get; private set; }
        public bool Handled { get; set; }
    }

    /// <summary>
    /// 計算前イベントの引数。Handled を true にすると値を書かない（計算しない）。
    /// </summary>
    public class CalcEventArgs : EventArgs
    {
        public CalcEventArgs(string fieldNo_, string value_, bool handled_)
        {
            this.FieldNo = fieldNo_;
            this.Value = value_;
            this.Handled = handled_;
        }

        /// <summary>書こうとしている項目名</summary>
        public string FieldNo { get; private set; }
        /// <summary>書こうとしている値</summary>
        public string Value { get; private set; }
        public bool Handled { get; set; }
    }

    /// <summary>
    /// 入力欄の幅の変更イベントの引数。Handled を true にすると Width の幅を使う。
    /// </summary>
    public class SizeChangeEventArgs : EventArgs
    {
        public SizeChangeEventArgs(string fieldNo_, int width_, bool handled_)
        {
            this.FieldNo = fieldNo_;
            this.Width = width_;
            this.Handled = handled_;
        }

        public string FieldNo { get; private set; }
        public int Width { get; set; }
        public bool Handled { get; set; }
    }

    /// <summary>
    /// リスト作成イベントの引数。Handled を true にすると ReturnList をリストに使う。
    /// </summary>
    public class MakeListEventArg : EventArgs
    {
        public MakeListEventArg(string text_, ComboBox.ObjectCollection itemList_, ArrayList itemCodeList_, bool handled_)
        {
            this.Text = text_;
            this.ItemList = itemList_;
            this.ItemCodeList = itemCodeList_;
            this.Handled = handled_;
        }

        /// <summary>現在の文字</summary>
        public string Text { get; private set; }
        public ComboBox.ObjectCollection ItemList { get; private set; }
        public ArrayList ItemCodeList { get; private set; }
        public bool Handled { get; set; }
        /// <summary>0行目が現在の文字とコード、1行目以降が名称とコード</summary>
        public string[,] ReturnList { get; set; }
    }
}
