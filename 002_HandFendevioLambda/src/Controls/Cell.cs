using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 入力セル（行の上の1項目）。位置と大きさは桁・行の単位で持ち、描画時に ControlsManager の
    /// 補正値を掛けてピクセルにする。
    /// </summary>
    [Serializable]
    public class Cell
    {
        /// <summary>項目名（DataManager のキー）</summary>
        public string FieldName { get; set; } = string.Empty;
        /// <summary>位置（桁, 行）</summary>
        public Point Location { get; set; }
        /// <summary>大きさ（桁数, 行数）</summary>
        public Size Size { get; set; } = new Size(1, 1);
        /// <summary>データに属性がまだ無いときに使う属性</summary>
        public FieldAttribute Attribute { get; set; } = FieldAttribute.入力;
        /// <summary>入力に使うコントロールの種類</summary>
        public CellControl ControlType { get; set; } = CellControl.TextBox;
        /// <summary>入力に使うコントロールの名前（行の子コントロールの Name）</summary>
        public string Control { get; set; } = string.Empty;
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleLeft;
        public bool BorderOff { get; set; }
        public bool MultiLine { get; set; }
        /// <summary>複数行のときの最大行数</summary>
        public short MaxLine { get; set; }
        public ValueType ValueType { get; set; } = ValueType.文字列;
        /// <summary>数値は整数部の桁数、文字列は1行の最大バイト数（0以下は制限なし）</summary>
        public int MaxInt { get; set; }
        /// <summary>小数部の桁数</summary>
        public int MaxDec { get; set; }
        /// <summary>数値を文字列のまま扱う（桁区切り・小数の補完をしない）</summary>
        public bool StringNum { get; set; }
        /// <summary>数値を半角数字だけの文字列として扱う</summary>
        public bool HalfNum { get; set; }
        /// <summary>桁区切りのカンマを付けない</summary>
        public bool CommaOff { get; set; }
        public ImeMode ImeMode { get; set; } = ImeMode.NoControl;
        // 移動先の項目名（空なら位置で隣のセルを探す）
        public string MoveNext { get; set; } = string.Empty;
        public string MovePrev { get; set; } = string.Empty;
        public string MoveRight { get; set; } = string.Empty;
        public string MoveLeft { get; set; } = string.Empty;
        public string MoveUp { get; set; } = string.Empty;
        public string MoveDown { get; set; } = string.Empty;

        public override string ToString()
        {
            return FieldName;
        }
    }

    /// <summary>セルの入力コントロールの種類</summary>
    public enum CellControl
    {
        TextBox,
        ComboBox,
        CheckBox,
        RadioButton,
        Button,
    }

    /// <summary>セルの値の種類</summary>
    public enum ValueType
    {
        文字列,
        数値,
    }
}
