namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 行の上でセルを編集する入力コントロール
    /// </summary>
    public interface IInputCompo
    {
        /// <summary>セルに入る（セルの位置に出て、項目の値を表示する）</summary>
        void EnterCell(Cell cell_, DataItem item_);
        /// <summary>セルから出る（入力した値を項目に書く）</summary>
        void LeaveCell();
        /// <summary>項目の値と属性を表示し直す</summary>
        void RefreshCell();
        /// <summary>編集しているセルの項目名</summary>
        string GetFldNo();
    }
}
