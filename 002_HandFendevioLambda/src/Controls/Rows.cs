namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 明細の行（同じセルの並びで複数のレコードを表示する行）。項目の属性はレコードの "A_" 列に持つので、
    /// 画面は Rows の行かどうかで属性の読み先を変える。
    /// </summary>
    public class Rows : Row
    {
    }
}
