/*
 * Index values into Row.LaColor for row backgrounds and fixed-cell colors. MOVE and LightSteelBlue
 * are aliases with no index of their own: they equal LightGray and Byuu.
 */
namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>Row.LaColor の添字（行の背景色・固定セルの色）</summary>
    public enum LaColorIndex
    {
        Black = 0,
        White = 1,
        LightGray = 2,
        Aqua = 3,
        Lime = 4,
        Select = 5,
        NonSelect1 = 6,
        NonSelect2 = 7,
        Green = 8,
        Red = 9,
        Purple = 10,
        Byuu = 11,
        Sunny = 12,
        Patch = 13,
        Violet = 14,
        GreenYellow = 15,
        GrayText = 16,
        Gainsboro = 17,
        // 設計時の既定色（グレー）と同じ
        MOVE = LightGray,
        // 青系の背景
        LightSteelBlue = Byuu,
    }
}
