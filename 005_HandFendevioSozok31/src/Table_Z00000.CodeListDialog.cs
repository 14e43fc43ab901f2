/*
 * Opens a modal code-list subform for the current detail row of rowList10, seeding it with the
 * row's C500 value and writing the chosen value back through SetC500 when it returns OK. A flag
 * blocks reopening while the dialog is up, and the finally block restores the main form's subform
 * state, clears the shared subform reference, moves focus to field KSA010_D_3_C501 on the same row
 * and re-enables the menu list.
 */
using System.Data.OleDb;
using System.Timers;
using System.Windows.Forms;
using Hand.Fendevio;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 	Table_Z00000 の概略の説明です。
	/// </summary>
	public partial class Table_Z00000 : FormMDIBaseSozok2
	{
		private void laButton3Click_ShowForm()
		{
			try
			{
				// A second click while the dialog is open returns at once.
				if (this.camelIsShowForm3)
				{
					return;
				}
				// Field and row are captured before the dialog so the result and focus return to
				// the same place.
				string str = base.GetActiveFldNo();
				int currentRowNum = this.rowList10.meisai.CurrentRowNum;
				int num2 = (int)this.rowList10.DataRows[this.rowList10.meisai.CurrentRowNum]["C500"];
				try
				{
					if (base.Parent.Parent is FormMain)
					{
						this.camelIsShowForm3 = true;
						((FormMain)base.MdiParent).IsShowSubForm = true;
						this.SubFormItemClear();
						SozokCommonCls.camelFormMDIBaseSozokSubForm = ((FormMain)base.Parent.Parent).MakeSubMdiBase("KSA000", "ZOUYO", "種類・細目のコード一覧");
						// A C500 of 0 is not passed, leaving the subform's own default.
						if (num2 != 0)
						{
						    ((Hand.Fendevio.Sozok31.FormSelectSub.FormKSA000Select)SozokCommonCls.camelFormMDIBaseSozokSubForm).IsC500 = num2;
						}
						SozokCommonCls.camelFormMDIBaseSozokSubForm.ShowDialog();
						if (SozokCommonCls.camelFormMDIBaseSozokSubForm.DialogResult == DialogResult.OK)
						{
						    this.SetC500(str, currentRowNum, ((Hand.Fendevio.Sozok31.FormSelectSub.FormKSA000Select)SozokCommonCls.camelFormMDIBaseSozokSubForm).IsC500, 3);
						}
						this.camelIsShowForm3 = false;
					}
				}
				catch
				{
					// Clearing the flag here lets the finally block still restore state after an
					// exception.
					this.camelIsShowForm3 = false;
				}
				finally
				{
					// The flag is false in every path that reaches this point, so the restore
					// always runs.
					if (!this.camelIsShowForm3)
					{
						((FormMain)base.MdiParent).IsShowSubForm = false;
						SozokCommonCls.camelFormMDIBaseSozokSubForm = null;
						this.rowList10.meisai.MoveFieldNo("KSA010_D_3_C501", currentRowNum);
						((FormMain)base.MdiParent).ChangeMenuList(true);
					}
				}
			}
			catch
			{
			}
		}


		/// <summary>
		/// 	使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components are released only on explicit disposal and only if any were created.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
