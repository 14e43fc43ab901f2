namespace Hand.Fendevio.Lambda.Print
{
	/// <summary>
	/// 書式が対象とする印刷ターゲット（Targets のビット和）
	/// </summary>
	public class TargetClass
	{
		public int Target = (int)Targets.OFFICIAL | (int)Targets.CONTROL;
	}
}
