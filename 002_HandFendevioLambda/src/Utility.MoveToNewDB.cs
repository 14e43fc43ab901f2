/*
 * Copies rows from the old-format tables into the current tables of a DataManager. Values are
 * converted column by column, and the whole copy is rolled back on any failure.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Hand.Fendevio.Lambda {
	public static partial class Utility {
		/// <summary>
		/// 旧形式のデータ D.OldT の表を、同じ名前の今の表 D.T へ移す。列は同じ名前のものだけ、今の列の型に変えて移す。
		/// tableNames_ が null なら全ての表。isClear_ なら移した表を D.OldT から除く。
		/// 移せない値があれば今の表を元に戻して false
		/// </summary>
		public static bool MoveToNewDB(DataManager D, List<string> tableNames_, bool isClear_) {
			DataSet newSet = D.DataSet;
			List<DataTable> moved = new List<DataTable>();
			bool invoke = D.InvokeEvent;
			// Change events are off during the copy, and the previous setting is restored in
			// finally.
			D.InvokeEvent = false;
			try {
				foreach (DataTable oldTable in D.OldT.Tables) {
					if (tableNames_ != null && !tableNames_.Contains(oldTable.TableName)) continue;
					DataTable newTable = newSet.Tables[oldTable.TableName];
					if (newTable == null) continue;
					foreach (DataRow oldRow in oldTable.Rows) {
						if (oldRow.RowState == DataRowState.Deleted) continue;
						DataRow newRow = newTable.NewRow();
						foreach (DataColumn oldColumn in oldTable.Columns) {
							DataColumn newColumn = newTable.Columns[oldColumn.ColumnName];
							// Null cells are skipped, so the new row keeps that column's default.
							if (newColumn == null || oldRow.IsNull(oldColumn)) continue;
							// Conversion uses the invariant culture, so the string "12.5" becomes
							// decimal 12.5 whatever the machine's locale.
							newRow[newColumn] = (newColumn.DataType == oldColumn.DataType) ? oldRow[oldColumn]
								: Convert.ChangeType(oldRow[oldColumn], newColumn.DataType, System.Globalization.CultureInfo.InvariantCulture);
						}
						newTable.Rows.Add(newRow);
					}
					moved.Add(oldTable);
				}
			} catch (Exception) {
				// RejectChanges undoes every uncommitted change in D.DataSet, not just the rows
				// added here.
				newSet.RejectChanges();
				return false;
			} finally {
				D.InvokeEvent = invoke;
			}
			if (isClear_) {
				foreach (DataTable table in moved) D.OldT.Tables.Remove(table);
			}
			return true;
		}
	}
}
