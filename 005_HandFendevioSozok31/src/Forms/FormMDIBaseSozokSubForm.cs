/*
 * Base for small dialogs opened over an entry screen. It sets a dialog window style and remembers
 * where each form was when it closed, keyed by form Name in a static dictionary shared by all
 * instances, then reuses that position on the next open. It also applies F9 and cell cut, copy and
 * paste to the active field and its text editor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 記入画面の上にダイアログで開く小さな画面の基本クラス。開いている間、メイン画面は
	/// セルの切り取り・コピー・貼り付けと F9（上書き）をこの画面に回す。
	/// </summary>
	public class FormMDIBaseSozokSubForm : FormMDIBaseSozokBase
	{
		/// <summary>リストの編集ボタンを押したときの項目（ボタンにフォーカスが移っても覚えておく）</summary>
		public static string camelFieldName = string.Empty;

		public FormMDIBaseSozokSubForm()
		{
			InitSubForm();
		}

		public FormMDIBaseSozokSubForm(DataManager D_) : base(D_)
		{
			InitSubForm();
		}

		private void InitSubForm()
		{
			this.ShowInTaskbar = false;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>閉じたときの位置（画面の名前ごと。次に開くときその位置に出す）</summary>
		private static Dictionary<string, Point> locations = new Dictionary<string, Point>();

		/// <summary>閉じたときの位置を覚えて、次に同じ位置に出す</summary>
		public bool IsLocationMemory { get; set; } = true;

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			Point location;
			// The first open of a given Name keeps CenterParent. Later opens switch to Manual and
			// take the stored position.
			if (IsLocationMemory && locations.TryGetValue(this.Name, out location))
			{
				this.StartPosition = FormStartPosition.Manual;
				this.Location = location;
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// The position is stored only when the form closes. Forms that share a Name share one
			// stored position.
			if (IsLocationMemory) locations[this.Name] = this.Location;
			base.OnFormClosed(e);
		}

		/// <summary>カーソルのある項目の属性</summary>
		public FieldAttribute IsAttr
		{
			get
			{
				string fno = GetActiveFldNo();
				// With no active field or no DataManager, the default attribute is returned.
				return (fno.Length == 0 || D == null) ? FieldAttribute.デフォルト : D[fno].A;
			}
		}

		/// <summary>メイン画面が上書きボタンの状態をこの画面に合わせて書いている間 true（その間の F9 は切り替えない）</summary>
		public bool SettingFlg { get; set; }

		/// <summary>F9：カーソルのある項目の属性を attr_ にする（上書き入力と計算の切替え）</summary>
		public void On_chkF9(FieldAttribute attr_)
		{
			string fno = GetActiveFldNo();
			// F9 is ignored while SettingFlg is set, when no field is active, or when there is no
			// data or it is read-only.
			if (SettingFlg || fno.Length == 0 || D == null || D.IsReadOnly) return;
			// The cell edit is committed before the attribute changes, and after the redraw the
			// cursor is put back on the same field.
			LeaveCell();
			D[fno].A = attr_;
			ReDraw();
			MoveFieldNo(fno);
		}

		private TextBoxBase Editor
		{
			// Editor is null when there is no Row or its editor is not a TextBoxBase; cut, copy
			// and paste then do nothing.
			get { return (this.Row == null) ? null : this.Row.Editor as TextBoxBase; }
		}

		public void CellCut()
		{
			if (Editor != null) Editor.Cut();
		}

		public void CellCopy()
		{
			if (Editor != null) Editor.Copy();
		}

		public void CellPaste()
		{
			if (Editor != null) Editor.Paste();
		}
	}
}
