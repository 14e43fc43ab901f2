/*
 * Limits a row in the designer to moving, with no resize handles, because its cells set its size.
 */
using System.Windows.Forms.Design;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 行のデザイナ。行の大きさはセルで決まるので、デザイナでは移動だけを許す。
    /// </summary>
    public class RowEditor : ControlDesigner
    {
        public override SelectionRules SelectionRules
        {
            get { return SelectionRules.Moveable | SelectionRules.Visible; }
        }
    }
}
