using System;
using System.Windows.Forms;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 相続税の表組（RowList）の画面の基本クラス。開くとき一覧グリッド・タブの設定、表の読込、
	/// 最初のセルへの移動をこの順に行う。IsCode は画面が表示している人（相続人など）のコード。
	/// </summary>
	public class FormMDIBaseSozokBase : FormDataSelectBase
	{
		public FormMDIBaseSozokBase()
		{
		}

		public FormMDIBaseSozokBase(DataManager D_) : base(D_)
		{
		}

		/// <summary>ダイアログとして開いたときの呼出し元のメイン画面（MDI の子なら null）</summary>
		public FormMainBase DialogFormMainBase { get; set; }

		/// <summary>ダイアログとして開いている</summary>
		public bool IsDialog
		{
			get { return DialogFormMainBase != null; }
		}

		/// <summary>画面が表示している人のコード（0 なら選ばれていない）</summary>
		public int IsCode { get; set; }

		/// <summary>カーソルのある表組（カーソルのある行を持つ RowList。無ければ null）</summary>
		public virtual RowList IsActiveRowList
		{
			get
			{
				Control control = this.Row;
				while (control != null && !(control is RowList)) control = control.Parent;
				return control as RowList;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			Load_SozokUltraGridSetting();
			TabControl();
			base.OnLoad(e);
			FooterSettingReDraw();
			MoveFirst();
		}

		/// <summary>一覧グリッドの設定（一覧を持つ画面が表・条件・列を決める）</summary>
		protected virtual void Load_SozokUltraGridSetting()
		{
		}

		/// <summary>タブのある画面のタブの設定</summary>
		protected virtual void TabControl()
		{
		}

		/// <summary>表組の合計欄など、引数（IsCode・IsKey）につながる項目の再表示</summary>
		protected virtual void FooterSettingReDraw()
		{
		}

		/// <summary>最初の入力セルにカーソルを置く</summary>
		public virtual void MoveFirst()
		{
			ChangeIndex_MoveFirstField();
		}
	}
}
