/*
 * A typed DataSet for backup and restore logs, built by hand in code. BackupDB creates one LOGLST
 * table, and LOGLSTDataTable defines its eleven columns. Its overrides of GetRowType and
 * NewRowFromBuilder make every row it creates a LOGLSTRow, which keeps the casts in the indexer
 * and in NewLOGLSTRow valid. LOGLSTRow exposes each column as a typed property.
 */
using System;
using System.Data;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// バックアップ・リストアのログのデータセット。表 LOGLST にファイル一件ごとの結果を持つ
	/// </summary>
	public class BackupDB : DataSet {
		private LOGLSTDataTable tableLOGLST;

		public BackupDB() {
			this.DataSetName = "BackupDB";
			tableLOGLST = new LOGLSTDataTable();
			this.Tables.Add(tableLOGLST);
		}

		public LOGLSTDataTable LOGLST {
			get { return tableLOGLST; }
		}

		public class LOGLSTDataTable : DataTable {
			public LOGLSTDataTable() : base("LOGLST") {
				Columns.Add("FILENAME", typeof(string));
				Columns.Add("SOURCE", typeof(string));
				Columns.Add("DESTINATION", typeof(string));
				Columns.Add("DATETIME", typeof(DateTime));
				Columns.Add("SHUBETSU", typeof(string));
				Columns.Add("NO", typeof(string));
				Columns.Add("NAME", typeof(string));
				Columns.Add("KUBUN", typeof(string));
				Columns.Add("NENDO", typeof(string));
				Columns.Add("VERSION", typeof(string));
				Columns.Add("RESULT", typeof(string));
			}

			public int Count {
				get { return Rows.Count; }
			}

			public LOGLSTRow this[int index_] {
				get { return (LOGLSTRow)Rows[index_]; }
			}

			public LOGLSTRow NewLOGLSTRow() {
				return (LOGLSTRow)NewRow();
			}

			public void AddLOGLSTRow(LOGLSTRow row_) {
				Rows.Add(row_);
			}

			public void RemoveLOGLSTRow(LOGLSTRow row_) {
				Rows.Remove(row_);
			}

			protected override Type GetRowType() {
				return typeof(LOGLSTRow);
			}

			/// <summary>
			/// DataTable.NewRow calls this. Without the override, rows would be plain DataRow
			/// objects and the LOGLSTRow casts in this class would throw.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder_) {
				return new LOGLSTRow(builder_);
			}
		}

		public class LOGLSTRow : DataRow {
			internal LOGLSTRow(DataRowBuilder builder_) : base(builder_) {
			}

			public string FILENAME { get { return Get("FILENAME"); } set { this["FILENAME"] = value; } }
			public string SOURCE { get { return Get("SOURCE"); } set { this["SOURCE"] = value; } }
			public string DESTINATION { get { return Get("DESTINATION"); } set { this["DESTINATION"] = value; } }
			/// <summary>
			/// DATETIME is read by a direct cast, so it has to be set before it is read; a DBNull
			/// value makes the cast throw.
			/// </summary>
			public DateTime DATETIME { get { return (DateTime)this["DATETIME"]; } set { this["DATETIME"] = value; } }
			public string SHUBETSU { get { return Get("SHUBETSU"); } set { this["SHUBETSU"] = value; } }
			public string NO { get { return Get("NO"); } set { this["NO"] = value; } }
			public string NAME { get { return Get("NAME"); } set { this["NAME"] = value; } }
			public string KUBUN { get { return Get("KUBUN"); } set { this["KUBUN"] = value; } }
			public string NENDO { get { return Get("NENDO"); } set { this["NENDO"] = value; } }
			public string VERSION { get { return Get("VERSION"); } set { this["VERSION"] = value; } }
			public string RESULT { get { return Get("RESULT"); } set { this["RESULT"] = value; } }

			private string Get(string column_) {
				// String columns holding DBNull read as string.Empty instead of throwing, so
				// callers can compare them without null checks.
				return IsNull(column_) ? string.Empty : (string)this[column_];
			}
		}
	}
}
