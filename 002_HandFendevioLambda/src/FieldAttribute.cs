namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 項目の属性（データの A_ 列に byte で保存される）
	/// </summary>
	public enum FieldAttribute : byte {
		デフォルト = 0,
		入力,
		計算,
		上書入力,
		上書計算,
		淡色化,
		非表示,
	}
}
