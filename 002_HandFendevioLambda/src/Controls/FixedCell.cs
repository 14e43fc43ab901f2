using System;
using System.Drawing;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 固定セル（見出しなど入力しない文字と枠）。位置と大きさは Cell と同じ単位。
    /// </summary>
    [Serializable]
    public class FixedCell
    {
        public Point Location { get; set; }
        public Size Size { get; set; } = new Size(1, 1);
        public string Text { get; set; } = string.Empty;
        public LaColorIndex BackColor { get; set; } = LaColorIndex.LightGray;
        public LaColorIndex ForeColor { get; set; } = LaColorIndex.Black;
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleLeft;
        public bool BorderOff { get; set; }
        public bool WordWrap { get; set; }
        /// <summary>均等割付</summary>
        public Evenness Evenness { get; set; } = Evenness.通常に戻す;
        /// <summary>斜線・中線など</summary>
        public CrossBorderStyle Slash { get; set; } = CrossBorderStyle.なし;

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>均等割付の種類</summary>
    public enum Evenness
    {
        通常に戻す,
        均等割横,
        均等割縦,
    }

    /// <summary>固定セルに引く線</summary>
    public enum CrossBorderStyle
    {
        なし,
        右上がり,
        左上がり,
        クロス,
        真ん中,
        上線,
        下線,
    }
}
