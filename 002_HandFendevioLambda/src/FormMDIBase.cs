using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 記入画面（MDI子フォーム）の基本クラス。画面上の行（Row）に DataManager をつなぎ、
	/// 行の計算前・計算後・カーソル移動のイベントを画面の仮想メソッドに渡す。
	/// </summary>
	public class FormMDIBase : System.Windows.Forms.Form
	{
		private DataManager d;
		private Row activeRow;
		private LaColorIndex calcColor = LaColorIndex.LightGray;
		private List<Row> attachedRows = new List<Row>();

		public FormMDIBase()
		{
		}

		public FormMDIBase(DataManager D_)
		{
			this.d = D_;
		}

		/// <summary>
		/// 画面のデータ。設定すると画面上のすべての行にデータをつなぐ。
		/// </summary>
		public DataManager D
		{
			get { return d; }
			set
			{
				d = value;
				if (d == null) return;
				foreach (Row row in GetRows(this.Controls))
				{
					if (!attachedRows.Contains(row))
					{
						row.BeforeCalculate += this.FormMDIBase_BeforeCalculate;
						row.CalculatedCell += this.FormMDIBase_CalculatedCell;
						row.MovingCell += this.FormMDIBase_MovingCell;
						row.EnterCell += this.FormMDIBase_EnterCell;
						attachedRows.Add(row);
					}
					row.MDI = this;
					row.CalcColor = calcColor;
					row.DataManager = d;
				}
			}
		}

		/// <summary>カーソルのある行（まだ入っていなければ最初の行）</summary>
		public Row Row
		{
			get
			{
				if (activeRow != null) return activeRow;
				return attachedRows.Count > 0 ? attachedRows[0] : null;
			}
		}

		/// <summary>デバッグ用：セルに値の代わりに項目名を表示する</summary>
		public bool IsDebugFieldNo { get; set; }

		/// <summary>計算セル・行の背景色</summary>
		public LaColorIndex CalcColor
		{
			get { return calcColor; }
			set
			{
				calcColor = value;
				foreach (Row row in attachedRows)
				{
					row.CalcColor = value;
					row.Invalidate();
				}
			}
		}

		private static List<Row> GetRows(Control.ControlCollection controls_)
		{
			List<Row> rows = new List<Row>();
			foreach (Control control in controls_)
			{
				if (control is Row) rows.Add((Row)control);
				else if (control.HasChildren) rows.AddRange(GetRows(control.Controls));
			}
			return rows;
		}

		/// <summary>カーソルのあるセルの項目名（無ければ空）</summary>
		public string GetActiveFldNo()
		{
			Row row = this.Row;
			if (row == null || !(row.Editor is IInputCompo)) return string.Empty;
			return (row.Editor as IInputCompo).GetFldNo();
		}

		/// <summary>カーソルのある明細のレコード（明細の無い画面では null）</summary>
		public virtual DataRow GetActiveRow()
		{
			return null;
		}

		/// <summary>
		/// 画面を離れる前の検証。編集中の入力を項目に書く。false を返すと画面に留まる。
		/// </summary>
		public virtual bool FormValidating()
		{
			Row row = this.Row;
			if (row != null) row.ExecuteLeaveCell();
			return true;
		}

		/// <summary>値を書く前（e.Handled を true にすると書かない）</summary>
		public virtual void FormMDIBase_BeforeCalculate(CalcEventArgs e)
		{
		}

		/// <summary>値を書いて計算した後。計算で変わった値を表示し直す。</summary>
		public virtual void FormMDIBase_CalculatedCell(string fno_)
		{
			foreach (Row row in attachedRows)
			{
				if (row.Editor is IInputCompo && row.Editor is Control && (row.Editor as Control).Visible)
					(row.Editor as IInputCompo).RefreshCell();
				row.Invalidate();
			}
		}

		/// <summary>キーでカーソルを移動する前（e_.Handled を true にすると移動しない）</summary>
		public virtual void FormMDIBase_MovingCell(MoveEventArgs e_)
		{
		}

		/// <summary>カーソルがセルに入った</summary>
		public virtual void FormMDIBase_EnterCell(object sender)
		{
			if (sender is Row) activeRow = (Row)sender;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// 最初の入力できるセルにカーソルを置く
			Row row = this.Row;
			if (row != null && d != null && row.Cells.Count > 0)
			{
				foreach (Cell cell in row.Cells)
				{
					if (row.IsMoveCell(cell.FieldName))
					{
						row.MoveFieldNo(cell.FieldName);
						break;
					}
				}
			}
		}
	}
}
