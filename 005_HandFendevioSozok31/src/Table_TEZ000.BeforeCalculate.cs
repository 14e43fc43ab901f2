/*
 * Hides particular text boxes on this form when certain calculated fields equal "0", by hooking
 * the shared before-calculate step, and releases the form's component container on disposal.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// table_TEZ000 の概要の説明です。
    /// </summary>
    public partial class Table_TEZ000 : FormMDIBaseSozokBase
	{
		public override void FormMDIBase_BeforeCalculate( CalcEventArgs e )
		{
			// The base handling runs first, before any text box is hidden here.
			base.FormMDIBase_BeforeCalculate( e );

			switch ( e.FNo )
			{
				case "TEZ020_D_1_C201":	case "TEZ020_D_1_C301":	case "TEZ020_D_1_C401":
					// Only the exact string "0" matches, so "0.0" or an empty value leaves the box
					// as it is; this method never makes a box visible again.
					if ( e.Value=="0" )
						laTextBox1.Visible=false;
					break;
				case "TEZ021_D_1_C61":	case "TEZ021_D_1_C62":
					if ( e.Value=="0" )
						laTextBox2.Visible=false;
					break;
				case "TEZ022_D_1_C61":	case "TEZ022_D_1_C62":
					if ( e.Value=="0" )
						laTextBox3.Visible=false;
					break;
				case "TEZ028_D_1_C61":	case "TEZ028_D_1_C62":
					if ( e.Value=="0" )
					{
						// TEZ028 is the one field pair that hides two boxes.
						laTextBox4.Visible=false;
						laTextBox6.Visible=false;
					}
					break;
				case "TEZ090_D_1_C61":	case "TEZ090_D_1_C62":
					if ( e.Value=="0" )
						laTextBox7.Visible=false;
					break;
				case "TEZ091_D_1_C61":	case "TEZ091_D_1_C62":
					if ( e.Value=="0" )
						laTextBox9.Visible=false;
					break;
				case "TEZ092_D_1_C61":	case "TEZ092_D_1_C62":
					if ( e.Value=="0" )
						laTextBox12.Visible=false;
					break;
				case "TEZ096_D_1_C61":	case "TEZ096_D_1_C62":
					if ( e.Value=="0" )
						laTextBox14.Visible=false;
					break;
			}
		}

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when disposing is true and it exists, while
            // base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
	}

}
