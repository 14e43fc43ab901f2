/*
 * Lets any object, such as an enum value, name a field through ToString.
 */
namespace Hand.Fendevio.Lambda {
	public partial class DataManager {
		/// <summary>
		/// 名前（fieldName_.ToString()）で項目を返す。無ければ作る
		/// </summary>
		public DataItem this[object fieldName_] {
			get { return this[fieldName_.ToString()]; }
		}
	}
}
