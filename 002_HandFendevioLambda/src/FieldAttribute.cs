namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 項目の属性（データの A_ 列に byte で保存される）
	/// </summary>
	public enum FieldAttribute : byte {
		デフォルト = 0,
		計算,
		入力,
		上書入力,
		上書計算,
		淡色化,
		非表示,

		// 製品のコードが使う別名（同じ値）
		Normal = デフォルト,
		Visible = デフォルト,
		Item = デフォルト,
		Input = 入力,
		Special = 入力,
		Calc = 計算,
		Auto = 計算,
		ゼンキ = 計算,
		Fixed = 上書入力,
		トウキ = 上書入力,
		ゼン廃光 = 上書計算,
		Infor = 淡色化,
		Hidden = 非表示,

		// 計算（CalculateS11F10 など）での一文字の呼び名
		/// <summary>計算した値を表示する欄（使う）</summary>
		C = 計算,
		/// <summary>表示だけの欄（使わない。入力欄から戻るとき値を消す）</summary>
		D = 淡色化,
		/// <summary>入力する欄</summary>
		I = 入力,
		/// <summary>計算を上書きして入力した欄（計算はその値を残す）</summary>
		N = 上書入力,
		/// <summary>計算を上書きして入力した欄（計算が書き換えない）</summary>
		Readonly = 上書入力,

		// 上書きモード（F9）での呼び名
		/// <summary>計算を上書きして入力している（上書きモードがオン）</summary>
		OVERWRITE = 上書入力,
		/// <summary>上書きできる計算の欄（上書きモードがオフ）</summary>
		MODIFIED_OVER = 上書計算,

		// 電子申告チェック（SchemaCheck）での呼び名
		/// <summary>手で入力した項目（リアル時間チェックの対象）</summary>
		M = 入力,
		/// <summary>計算を上書きして入力した項目（リアル時間チェックの対象）</summary>
		L = 上書入力,
		/// <summary>入力できない項目（組のチェックに加えない）</summary>
		DoNotEdit = 淡色化,
		/// <summary>入力していない（既定のままの）項目。必須でない項目の e-Tax チェックに使う</summary>
		NotRequire = デフォルト,
		/// <summary>手で入力した数値の項目（桁数のチェックの対象）</summary>
		Num = 入力,

		// 印刷（一括印刷の全選択）での呼び名：計算が表示（Normal）・非表示（Hidden）にする欄
		/// <summary>表示していて入力する欄</summary>
		REQUIRED_INPUT = デフォルト,
		/// <summary>計算が隠した（入力しない）欄</summary>
		INPUT_READ_ONLY = 非表示,
	}
}
