/*
 * Part of FormMDIBaseSozokBase that fills the person list ultraGrid1 from a settings object. It
 * then fixes IsIndex and IsCode to a row of that list, so the rest of the screen shows a person
 * who exists.
 */
using System;
using System.Data;
using System.Drawing;
using Hand.Fendevio.Sozok31;
using Infragistics.Win.UltraWinGrid;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 人の一覧（ultraGrid1）の設定。SozokCommonCls の設定の型を使うので、SozokCommonCls.cs と一緒にビルドに入る
	/// （Sozoku31.csproj の条件）。
	/// </summary>
	public partial class FormMDIBaseSozokBase
	{
		/// <summary>
		/// 一覧に表（TableName）の行のうち Where に合う行を Sort の順に出し、列（_ColumnFields）の見出し・幅・表示を決める。
		/// 一覧の IsIndex 番目（範囲外なら最初）の人を画面の人（IsCode）にする。行が無ければ IsCode は 0
		/// </summary>
		protected void UltraDataGridInit(SozokCommonCls.SozokUltraGridSetting setting_)
		{
			DataTable table = this.D.DataSet.Tables[setting_.TableName];
			// CurrentRows keeps deleted rows out of the view, and a null Where or Sort means no
			// filter or no sort.
			DataView view = new DataView(table, setting_.Where ?? string.Empty, setting_.Sort ?? string.Empty, DataViewRowState.CurrentRows);
			UltraGridBand band = new UltraGridBand(setting_.TableName, -1);
			foreach (DataColumn column in table.Columns)
			{
				UltraGridColumn gridColumn = new UltraGridColumn(column.ColumnName);
				gridColumn.Hidden = true;
				// Columns not named in _ColumnFields stay hidden and are placed after all listed
				// ones. Listed columns take their array position as their display position.
				gridColumn.Header.VisiblePosition = table.Columns.Count;
				if (setting_._ColumnFields != null)
				{
					for (int index = 0; index < setting_._ColumnFields.Length; index++)
					{
						SozokCommonCls.ColumnFields field = setting_._ColumnFields[index];
						if (field.FieldName != column.ColumnName) continue;
						gridColumn.Header.Caption = field.HeaderName;
						gridColumn.Header.VisiblePosition = index;
						gridColumn.Hidden = !field.Visible;
						gridColumn.Width = field.Width;
					}
				}
				band.Columns.Add(gridColumn);
			}
			this.ultraGrid1.DisplayLayout.BandsSerializer.Clear();
			this.ultraGrid1.DisplayLayout.BandsSerializer.Add(band);
			this.ultraGrid1.DataSource = view;
			this.ultraGrid1.EndInit();
			this.ultraGrid1.Visible = true;
			this.ultraGrid1.BringToFront();
			// The input panel is moved to start at the grid's right edge, whatever width the
			// columns gave the grid.
			this.panel1.Location = new Point(this.ultraGrid1.Right, this.panel1.Location.Y);

			if (view.Count == 0)
			{
				IsIndex = 0;
				IsCode = 0;
				return;
			}
			// An out-of-range IsIndex falls back to the first row. For example, 5 on a three-row
			// view becomes 0.
			if (IsIndex < 0 || IsIndex >= view.Count) IsIndex = 0;
			// A nonzero IsCode found in the list overrides IsIndex; if C2 values repeat, the last
			// match wins.
			if (IsCode != 0)
			{
				for (int index = 0; index < view.Count; index++)
				{
					if (Convert.ToInt32(view[index]["C2"]) == IsCode) IsIndex = index;
				}
			}
			// IsCode is always taken from the chosen row, so an IsCode that is not in the list is
			// replaced by the person at IsIndex.
			IsCode = Convert.ToInt32(view[IsIndex]["C2"]);
		}
	}
}
