// Stand-in for the Infragistics data source (Infragistics.Win.UltraWinDataSource), which no registry serves.
// Built on System.Data: the band's columns are the columns of a DataTable and the rows are its rows,
// and a grid binds to it through IListSource. Only the members the program calls.
using System.Collections;
using System.ComponentModel;
using System.Data;

namespace Infragistics.Win.UltraWinDataSource
{
	public partial class UltraDataSource : Component, IListSource
	{
		private readonly DataTable table = new DataTable();
		private readonly UltraDataBand band;
		private readonly UltraDataRowsCollection rows;

		public UltraDataSource()
		{
			this.band = new UltraDataBand(this.table);
			this.rows = new UltraDataRowsCollection(this.table);
		}

		public UltraDataSource(IContainer container) : this()
		{
			if (container != null) container.Add(this);
		}

		public UltraDataBand Band { get { return this.band; } }

		public UltraDataRowsCollection Rows { get { return this.rows; } }

		bool IListSource.ContainsListCollection { get { return false; } }

		IList IListSource.GetList() { return this.table.DefaultView; }
	}

	public class UltraDataBand
	{
		private readonly DataTable table;
		private readonly UltraDataColumnsCollection columns;

		internal UltraDataBand(DataTable table)
		{
			this.table = table;
			this.columns = new UltraDataColumnsCollection(table);
		}

		public string Key
		{
			get { return this.table.TableName; }
			set { this.table.TableName = value; }
		}

		public UltraDataColumnsCollection Columns { get { return this.columns; } }
	}

	public partial class UltraDataColumn
	{
		public UltraDataColumn(string key)
		{
			this.Key = key;
		}

		public string Key { get; private set; }
	}

	public class UltraDataColumnsCollection
	{
		private readonly DataTable table;

		internal UltraDataColumnsCollection(DataTable table)
		{
			this.table = table;
		}

		public void AddRange(object[] columns)
		{
			foreach (UltraDataColumn column in columns)
				this.table.Columns.Add(column.Key, column.DataType ?? typeof(object));
		}

		public bool Exists(string key)
		{
			return this.table.Columns.Contains(key);
		}
	}

	public partial class UltraDataRowsCollection
	{
		private readonly DataTable table;

		internal UltraDataRowsCollection(DataTable table)
		{
			this.table = table;
		}

		public int Count { get { return this.table.Rows.Count; } }

		public UltraDataRow this[int index]
		{
			// Each read wraps the DataRow in a new UltraDataRow, so two reads of the same index
			// give different objects, unlike Infragistics, which keeps one row object per row.
			get { return new UltraDataRow(this.table.Rows[index]); }
		}
	}

	public partial class UltraDataRow
	{
		private readonly DataRow row;

		internal UltraDataRow(DataRow row)
		{
			this.row = row;
		}

		public object this[string key]
		{
			get { return this.row[key]; }
		}

		public object GetCellValue(string key)
		{
			return this.row[key];
		}
	}
}
