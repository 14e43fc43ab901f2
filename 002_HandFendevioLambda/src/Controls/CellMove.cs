/*
 * Cursor move directions, one for each Move property of Cell.
 */
namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>カーソルの移動方向</summary>
    public enum CellMove
    {
        cmNext,
        cmPrev,
        cmRight,
        cmLeft,
        cmUp,
        cmDown,
    }
}
