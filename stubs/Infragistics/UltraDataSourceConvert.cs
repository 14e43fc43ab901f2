// Stand-in for the Infragistics data source (Infragistics.Win.UltraWinDataSource), which no registry
// serves: initialization, the type of a column, adding a row and setting a cell, on the rows of its DataTable.
using System;
using System.ComponentModel;
using System.Data;

namespace Infragistics.Win.UltraWinDataSource
{
	public partial class UltraDataSource : ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
	}

	public partial class UltraDataColumn
	{
		/// <summary>Type of the column's values; set it before adding the column to the band.</summary>
		public Type DataType { get; set; }
	}

	public partial class UltraDataRowsCollection
	{
		/// <summary>Adds an empty row and returns it.</summary>
		public UltraDataRow Add()
		{
			DataRow row = this.table.NewRow();
			this.table.Rows.Add(row);
			return new UltraDataRow(row);
		}
	}

	public partial class UltraDataRow
	{
		public void SetCellValue(string key, object value)
		{
			this.row[key] = value ?? DBNull.Value;
		}
	}
}
