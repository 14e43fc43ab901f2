/*
 * Base class for supplementary table screens; it adds no behavior, and both constructors pass
 * straight through to FormMDIBaseSozokBase.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormBase
{
	/// <summary>
	/// 相続税申告書以外の付表（明細を表組で表示するだけの画面）の基本クラス
	/// </summary>
	public class FormMDIBaseOther : FormMDIBaseSozokBase
	{
		public FormMDIBaseOther()
		{
		}

		public FormMDIBaseOther(DataManager D_) : base(D_)
		{
		}
	}
}
