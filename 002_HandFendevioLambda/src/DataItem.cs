/*
 * Stores one field's value as text along with a FieldAttribute. The value lives either in the
 * item's own fields or, for a detail record, in a DataRow column, with the attribute in an
 * optional "A_" column. Typed properties (B, C, D, DT, I, G, S) convert to and from that text.
 * Most setters check owner.IsReadOnly first, and several also refuse when the attribute is 上書入力 or
 * 入力. SC and AC report changes through owner.OnDataItemChange and put the old value back if that
 * call throws. ListWrapper and ListViewWrapper fetch a field's choice list on each call, through
 * callbacks on the owner or through ListManager.
 */
using Hand.Fendevio.FendevioCommon2;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda {
	public class DataItem {
		private string fieldName;
		/// <summary>
		/// Backing attribute used when there is no row, or when the row's table has no "A_" +
		/// column.
		/// </summary>
		private FieldAttribute attributeValue;
		/// <summary>
		/// Backing value for an item with no row; it starts empty, so an unbound item reads as ""
		/// rather than null until it is set.
		/// </summary>
		private string dataValue = string.Empty;
		/// <summary>明細の行の項目なら、値を持つレコードと列（属性は "A_" + 列）</summary>
		private DataRow row;
		private string column;
		public DataItem(DataManager owner_, string fieldName_) {
			this.owner = owner_;
			this.fieldName = fieldName_;
		}

		/// <summary>
		/// 明細の1レコードの項目。値は row_ の列 column_ に、属性は列 "A_" + column_（あれば）に読み書きする
		/// </summary>
		public DataItem(DataManager owner_, string fieldName_, DataRow row_, string column_) : this(owner_, fieldName_) {
			this.row = row_;
			this.column = column_;
		}

		private string data {
			get {
				if(row == null) return dataValue;
				object value = row[column];
				return (value == DBNull.Value) ? string.Empty : Convert.ToString(value);
			}
			set {
				if(row == null) { dataValue = value; return; }
				// 空は列の既定値。列の型にならない値（数の列の文字など）は書かず、前の値のまま
				if(string.IsNullOrEmpty(value)) { row[column] = row.Table.Columns[column].DefaultValue; return; }
				try { row[column] = value; } catch(ArgumentException) { }
			}
		}

		/// <summary>
		/// The attribute is stored in the row as a byte. For example, a cell holding 3 reads back
		/// as (FieldAttribute)3, and DBNull reads as デフォルト.
		/// </summary>
		private FieldAttribute attribute {
			get {
				if(row == null || !row.Table.Columns.Contains("A_" + column)) return attributeValue;
				object value = row["A_" + column];
				return (value == DBNull.Value) ? FieldAttribute.デフォルト : (FieldAttribute)Convert.ToByte(value);
			}
			set {
				if(row == null || !row.Table.Columns.Contains("A_" + column)) { attributeValue = value; return; }
				row["A_" + column] = (byte)value;
			}
		}

		/// <summary>
		/// The change event fires only when the value actually differs. If a handler throws, the
		/// previous value is put back and the exception is passed on.
		/// レコードの列は同じ値でも書く（表の変更イベントで計算する。計算前の処理がイベント無しで先に書いた値でも計算される）
		/// </summary>
		private void setData(string value_) {
			// Each case sets Modified before writing, so Modified stays true even if the write or
			// the event handler throws and the value is restored.
			if(owner.IsReadOnly == false && (row != null || string.Equals(data, value_) == false)) {
				string d = data;
				try {
					owner.Modified = true;
					data = value_;
					// レコードの列の変更は表の変更イベントが計算を呼ぶ
					if(row != null) return;
					// The event carries the value from before the change, so handlers can compare
					// old and new.
					owner.OnDataItemChange(this, new DataItemEventArgs(EventType.値, fieldName, d));

				} catch {
					data = d;
					throw;
				}
			}
		}

		/// <summary>
		/// 他のDataItemにデータをコピーする
		/// </summary>
		/// <param name="destItem_">コピー先</param>
		public void CopyTo(DataItem destItem_) {
			destItem_.fieldName = this.fieldName;
			destItem_.data = this.data;
			destItem_.attribute = this.attribute;
			destItem_.tag = this.tag;
			destItem_.listtag = this.listtag;
			destItem_.listItems = this.listItems;
		}

		public override string ToString() {
			return "field : " + fieldName + ", data : " + data + ", attribute : " + attribute.ToString();
		}

		#region プロパティ
		/// <summary>
		/// The setter only checks read-only, with no event and no Modified flag. EAA below does the
		/// same without even the read-only check.
		/// </summary>
		public FieldAttribute A {
			get {
				return this.attribute;
			}
			set {
				if(owner.IsReadOnly == false) {
					attribute = value;
				}
			}
		}

		public FieldAttribute EAA {
			get {
				return attribute;
			}
			set {
				attribute = value;
			}
		}

		/// <summary>
		/// Setting the same attribute again does nothing. Modified is raised only when the old
		/// attribute's byte is non-zero, so a change from 0 to another value fires the event but
		/// leaves Modified as it was.
		/// </summary>
		public FieldAttribute AC {
			set {
				bool m = true;
				if(owner.IsReadOnly == false && attribute != value) {
					FieldAttribute a = attribute;
					try {
						if((byte)attribute != 0) {
							owner.Modified |= m;
						}
						attribute = value;
						// The old attribute is passed as its enum name (a.ToString()), not as a
						// number.
						owner.OnDataItemChange(this, new DataItemEventArgs(EventType.属性, fieldName, a.ToString()));

					} catch {
						attribute = a;
						throw;
					}
				}
			}
		}

		public bool B {
			get {
				try {
					// Empty text reads as false. Other text must be "True" or "False" in any case,
					// otherwise bool.Parse throws FormatException.
					return (string.IsNullOrEmpty(data) == false) ? bool.Parse(data) : false;
				} catch {
					throw;
				}
			}
			set {
				try {
					if(owner.IsReadOnly == false && attribute != FieldAttribute.上書入力 && attribute != FieldAttribute.入力) {
						owner.Modified |= data != value.ToString();
						data = value.ToString();
					}
				} catch {
					throw;
				}
			}
		}

		public decimal C {
			get {
				try {
					return (string.IsNullOrEmpty(data) == false) ? decimal.Parse(data) : decimal.Zero;
				} catch {
					throw;
				}
			}
			set {
				try {
					if(owner.IsReadOnly == false && attribute != FieldAttribute.上書入力 && attribute != FieldAttribute.入力) {
						// Any zero is written as "0", so 0.00m is stored as "0" rather than
						// "0.00". Parsing uses the current culture.
						data = (value != decimal.Zero) ? value.ToString() : "0";
					}
				} catch {
					throw;
				}
			}
		}

		public double D {
			get {
				try {
					return (string.IsNullOrEmpty(data) == false) ? double.Parse(data) : 0;
				} catch {
					throw;
				}
			}
			set {
				try {
					if(owner.IsReadOnly == false && attribute != FieldAttribute.上書入力 && attribute != FieldAttribute.入力) {
						data = (value != 0) ? value.ToString() : "0";
					}
				} catch {
					throw;
				}
			}
		}

		public DateTime DT {
			get {
				try {
					// Empty text reads as DateTime.MinValue. Writing with ToString and reading
					// with Parse both use the current culture, so a culture change between the two
					// can break the round trip.
					return (string.IsNullOrEmpty(data) == false) ? DateTime.Parse(data) : DateTime.MinValue;
				} catch {
					throw;
				}
			}
			set {
				try {
					if(owner.IsReadOnly == false && attribute != FieldAttribute.上書入力 && attribute != FieldAttribute.入力) {
						data = value.ToString();
					}
				} catch {
					throw;
				}
			}

		}

		public string FieldName {
			get {
				return fieldName;
			}
			set {
				if(owner.IsReadOnly == false) {
					fieldName = value;
				}
			}
		}

		/// <summary>
		/// The text holds the image's bytes as Base64. The setter has no read-only or attribute
		/// gate.
		/// </summary>
		public Image G {
			get {
				try {
					ImageConverter imgConverter = new ImageConverter();
					byte[] imgBytes = Convert.FromBase64String(data);
					return (Image)imgConverter.ConvertFrom(imgBytes);
				} catch {
					throw;
				}
			}
			set {
				try {
					ImageConverter imgConverter = new ImageConverter();
					byte[] imgBytes = (byte[])imgConverter.ConvertTo(value, typeof(byte[]));
					data = Convert.ToBase64String(imgBytes);
				} catch {
					throw;
				}
			}
		}

		public int I {
			get {
				try {
					// NumberStyles.Any also accepts the current culture's group separators and
					// currency symbol; for example, "1,234" reads as 1234 under a culture that
					// groups with commas.
					return (!string.IsNullOrEmpty(data)) ? int.Parse(data, System.Globalization.NumberStyles.Any) : 0;
				} catch {
					throw;
				}
			}
			set {
				try {
					if(owner.IsReadOnly == false && attribute != FieldAttribute.上書入力 && attribute != FieldAttribute.入力) {
						data = (value != 0) ? value.ToString() : "0";
					}
				} catch {
					throw;
				}
			}
		}

		public string LName {
			get {
				return listtag;
			}
			set {
				if(owner.IsReadOnly == false) {
					listtag = value;
				}
			}
		}

		public string LItems {
			get {
				return listItems;
			}
			set {
				if(owner.IsReadOnly == false) {
					listItems = value;
				}
			}
		}

		/// <summary>
		/// A new wrapper is made on each access. It is keyed by field name, not by this item.
		/// </summary>
		/// <summary>項目の選択肢（行の無い選択肢は string[,] との間で代入できる）</summary>
		public ListWrapper L {
			get {
				return new ListWrapper(owner, fieldName);
			}
			set {
				// Assigning through the null row key sets only the list that has no row.
				new ListWrapper(owner, fieldName)[null] = value;
			}
		}

		public ListViewWrapper LV {
			get {
				return new ListViewWrapper(owner, fieldName);
			}
		}

		public string S {
			get {
				try {
					return data;
				} catch {
					throw;
				}
			}
			set {
				try {
					if(owner.IsReadOnly == false && attribute != FieldAttribute.上書入力 && attribute != FieldAttribute.入力) {
						data = value;
					}
				} catch {
					throw;
				}
			}
		}

		/// <summary>
		/// The only value setter that raises the change event, by way of setData. It has no
		/// attribute gate.
		/// </summary>
		public string SC {
			set {
				try {
					setData(value);
				} catch {
					throw;
				}
			}
		}

		/// <summary>
		/// Ignores the attribute but still respects read-only. ESS below ignores both. Neither
		/// raises an event.
		/// </summary>
		public string SS {
			set {
				if(owner.IsReadOnly == false) {
					data = value;
				}
			}
		}

		public string ESS {
			set {
				data = value;
			}
		}

		public string Tag {
			get {
				return tag;
			}
			set {
				if(owner.IsReadOnly == false) {
					tag = value;
				}
			}
		}
		#endregion

		#region フィールド
		private string tag;
		private string listtag;
		private string listItems;
		/// <summary>
		/// Set once by the constructor; every guarded member dereferences it.
		/// </summary>
		private DataManager owner;
		#endregion
	}

	public class ListWrapper {
		private string _fieldName;
		private DataManager _owner;
		private bool _isDenshi;
		/// <summary>
		/// _isDenshi and _listName are overwritten by each indexer call; they are scratch values
		/// and not cached state.
		/// </summary>
		private string _listName;
		public ListWrapper(DataManager owner_, string FieldName_) {
			_owner = owner_;
			_fieldName = FieldName_;
		}

		// 項目につながない選択肢（string[,] から代入するとき）
		private string[,] _list;
		private ListWrapper(string[,] list_) {
			_list = list_;
		}

		/// <summary>行の無い選択肢（this[null]）</summary>
		public static implicit operator string[,](ListWrapper list_) {
			// Gives the list that has no row. For a wrapper built from string[,] this is the array
			// itself.
			return list_[null];
		}

		/// <summary>DataItem.L に代入する選択肢</summary>
		public static implicit operator ListWrapper(string[,] list_) {
			return new ListWrapper(list_);
		}

		public string[,] this[DataRow row_] {
			get {
				// A wrapper made from string[,] has no owner and returns its array for any row.
				if(_owner == null) return _list;
				if(_owner.getListNameProc != null) {
					_isDenshi = false;
					// The callback chooses the list name and sets _isDenshi through ref, which
					// decides which source is read.
					_listName = _owner.getListNameProc(_owner, _fieldName, row_, ref _isDenshi);
					if(_isDenshi) {
						return _owner.getDenshiListProc(_owner, _fieldName, row_);
					} else {
						return ListManager.GetList(_owner, _fieldName, _listName);
					}
				} else {
					// With no name callback, the result is an empty 0×0 array, not null.
					return new string[0, 0];
				}
			}
			set {
				// Nothing is stored while read-only, when no name callback is set, or when the
				// callback marks the list as denshi; only ListManager-backed lists are written.
				if(_owner.IsReadOnly == false && _owner.getListNameProc != null) {
					_isDenshi = false;
					_listName = _owner.getListNameProc(_owner, _fieldName, row_, ref _isDenshi);
					if(!_isDenshi) {
						ListManager.SetList(_owner, _fieldName, _listName, value);
					}
				}
			}
		}
	}

	public class ListViewWrapper {
		private string _fieldName;
		private DataManager _owner;
		private bool _isDenshi;
		public ListViewWrapper(DataManager owner_, string FieldName_) {
			_owner = owner_;
			_fieldName = FieldName_;
		}

		public string this[DataRow row_] {
			get {
				if(_owner.getListNameProc != null) {
					_isDenshi = false;
					string listName = _owner.getListNameProc(_owner, _fieldName, row_, ref _isDenshi);
					if(_isDenshi) {
						// The denshi path falls back to an empty string when no view procedure is
						// set.
						return (_owner.getDenshiListViewProc == null) ? string.Empty : _owner.getDenshiListViewProc(_owner, _fieldName, row_);
					} else {
						// The row is passed to ListManager so the value can depend on the record.
						return ListManager.GetValue(_owner, _fieldName, listName, row_);
					}
				} else {
					return string.Empty;
				}
			}
		}
	}
}
