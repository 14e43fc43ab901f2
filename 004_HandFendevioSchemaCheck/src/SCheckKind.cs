namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// 複数のフィールドで１項目になるもののチェックの種類
    /// </summary>
    public enum SCheckKind
    {
        /// <summary>１つの項目（組のチェックなし）</summary>
        項目,
        /// <summary>すべて入力するか、すべて空にする組</summary>
        組,
        /// <summary>日付（元号、年、月、日）</summary>
        日付,
        /// <summary>電話番号（市外局番、局番、番号）</summary>
        電話番号,
    }
}
