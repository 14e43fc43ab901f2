namespace Hand.Fendevio.Sozok31.Print
{
	/// <summary>
	/// 明細の表が描画クラスの DataRows の何番目にあるか（帳票毎の並び）
	/// </summary>
	public enum DB_ID
	{
		S082S01 = 0,
		S082S02 = 1,
		S082002 = 2,
		S083S01 = 0,
		S084002 = 0,
	}
}
