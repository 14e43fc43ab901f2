/*
 * Carries which field changed and its previous value into the calculation path; DataManager also
 * puts table names or marker names in fieldName.
 */
using System;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 項目の何が変わったか
	/// </summary>
	public enum EventType {
		値,
		属性,
	}

	/// <summary>
	/// 項目変更イベントの引数。data は変更前の値（属性なら変更前の属性名）
	/// </summary>
	public class DataItemEventArgs : EventArgs {
		public EventType eventType;
		public string fieldName;
		public string data;

		public DataItemEventArgs(EventType eventType_, string fieldName_, string data_) {
			this.eventType = eventType_;
			this.fieldName = fieldName_;
			this.data = data_;
		}
	}
}
