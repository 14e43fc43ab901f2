/*
 * Opens the main menu's modal dialogs from the parent window and applies what they return. Each
 * procedure takes a dialog the caller built, gives it the folder from DataFolder, and for the data
 * lists adds the open file to ExcludeDatas so that file cannot be changed from the list. Backup
 * and restore first ask whether to save unsaved changes. When a restore overwrote the open file,
 * it is reopened with Modified cleared. Settings and list editing push an OK result into tooltips,
 * the report tree pane, the MDI children or the name master.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 親画面の基本クラスのうち、メインメニューのダイアログ（バックアップ・リストア、削除・ステータス変更、
	/// 税理士基本情報一括変更、設定、項目の編集）を開く処理
	/// </summary>
	public partial class FormMainBase
	{
		/// <summary>
		/// データのフォルダ（開いているデータ、なければ最近開いたデータのフォルダ）
		/// </summary>
		protected string DataFolder
		{
			get
			{
				// The open file's folder comes first; an empty FilePath means nothing has been
				// opened from or saved to disk, so the search falls through to the history.
				if (!string.IsNullOrEmpty(this._dataManager.FilePath)) return Path.GetDirectoryName(this._dataManager.FilePath);
				// Recent files are tried in list order and the first one whose folder still exists
				// is used, so removed folders are skipped; the file itself need not exist.
				foreach (string path in this.configManager.Setting.OpenFileLog)
				{
					if (Directory.Exists(Path.GetDirectoryName(path))) return Path.GetDirectoryName(path);
				}
				// With an empty history or no surviving folder, the user's Documents folder is
				// used.
				return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			}
		}

		/// <summary>
		/// バックアップ・リストアの画面を出す。開いているデータが変更されていれば、先に保存するか確かめる。
		/// リストアで開いているデータが書き換わったら開き直す
		/// </summary>
		/// <param name="formBackup_">バックアップ・リストアの画面（データ選択・ログの画面を持たせてある）</param>
		/// <param name="text_">バックアップ / リストア</param>
		protected void FormBackUpShowProc(FormBackup formBackup_, string text_)
		{
			// When the save confirmation returns false, the dialog is never shown.
			if (!this.SaveWithConfirm("02", text_)) return;
			formBackup_.Text = text_;
			// データのフォルダを、バックアップなら元、リストアなら先にする
			if (string.IsNullOrEmpty(formBackup_.SrcFolder) && string.IsNullOrEmpty(formBackup_.DestFolder))
			{
				// A folder is filled in only when neither folder is set yet, so a folder chosen
				// earlier is kept. Backup reads from the data folder and restore writes into it.
				if (formBackup_.IsBackup) formBackup_.SrcFolder = this.DataFolder; else formBackup_.DestFolder = this.DataFolder;
			}
			if (formBackup_.ShowDialog(this) != DialogResult.OK) return;
			// The hook runs on every OK close, before the reload below, so overrides see the
			// result while the old data is still open.
			this.AfterBackupRestore(formBackup_);
			// リストアで開いているデータのファイルが書き換わったら、そのファイルを開き直す（開いていた内容は捨てる）
			if (this._dataManager.IsDataAlive && formBackup_.IsCopiedTo(this._dataManager.FilePath))
			{
				// Clearing Modified before reopening marks the in-memory contents as not needing a
				// save, so they are dropped in favour of the restored file.
				this._dataManager.Modified = false;
				// The same path is reopened in the read-only mode it already had.
				this.FileOpenProc(this._dataManager.FilePath, this._dataManager.IsReadOnly);
			}
		}

		/// <summary>
		/// バックアップ・リストアを実行した後（結果は formBackup_.Result）。製品がマイナンバーのログを書く
		/// </summary>
		protected virtual void AfterBackupRestore(FormBackup formBackup_)
		{
		}

		/// <summary>
		/// 削除・ステータス変更の画面を出す。開いているデータは一覧に出さない（変えられない）
		/// </summary>
		/// <param name="form_">削除（FormDelete）かステータス変更（FormStatusEdit）の画面</param>
		/// <param name="propertyEdit_">一覧のデータのプロパティの画面</param>
		protected void DeleteStatusFormShowProc(FormSearch form_, DialogPropertyEdit propertyEdit_)
		{
			form_.SearchFolder = this.DataFolder;
			// The open data is excluded only when it has a path; data never saved has no file to
			// list.
			if (this._dataManager.IsDataAlive && !string.IsNullOrEmpty(this._dataManager.FilePath)) form_.ExcludeDatas.Add(this._dataManager.FilePath);
			form_.PropertyEditForm = propertyEdit_;
			// Search runs after the folder, exclusions and property dialog are set, so the first
			// fill of the list uses them.
			form_.Search();
			form_.ShowDialog(this);
		}

		/// <summary>
		/// 税理士基本情報一括変更。データを選び、税理士情報マスターで選んだ税理士の情報をそのデータに書き、その写し（部分計算）を計算する。
		/// 開いているデータは一覧に出さない。
		/// </summary>
		/// <param name="formSearch_">データを選ぶ画面</param>
		/// <param name="columnSet_">データの一覧の列を整える（製品ごと）</param>
		protected void ZeirishiIkkatuProc(FormSearch formSearch_, DataListColumnSetHandler columnSet_)
		{
			formSearch_.Text = "税理士基本情報一括変更";
			formSearch_.ColumnSet = columnSet_;
			formSearch_.SearchFolder = this.DataFolder;
			if (this._dataManager.IsDataAlive && !string.IsNullOrEmpty(this._dataManager.FilePath)) formSearch_.ExcludeDatas.Add(this._dataManager.FilePath);
			formSearch_.Search();
			// Cancelling the data list ends here, before the master is opened.
			if (formSearch_.ShowDialog(this) != DialogResult.OK) return;
			using (FormZeirishiMaster master = new FormZeirishiMaster())
			{
				master.Text = "変更する税理士の選択";
				// Cancel, or OK with nothing selected, both end without touching any data.
				if (master.ShowDialog(this) != DialogResult.OK || master.SelectedItems == null) return;
				// An empty error map means every selected data was updated.
				Dictionary<string, string> errors = FormZeirishiMaster.ZeirishiIkkatuSet(formSearch_.SelectDatas, master.SelectedItems, this._dataManager);
				if (errors.Count == 0)
				{
					// The count shown is the number selected, and this message appears only when
					// there were no errors at all.
					MessageBox.Show(this, formSearch_.SelectDatas.Count.ToString() + " 件のデータの税理士の情報を変更しました。", formSearch_.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				// The error map is passed on whether or not it is empty.
				FormSearch.ErrorListShow(this, formSearch_.Text, "変更できなかったデータがあります。", errors);
			}
		}

		/// <summary>
		/// 設定の画面を出す。OK なら（画面が保存した）設定を説明・帳票メニュー・開いている画面に反映する
		/// </summary>
		protected void OptionFormShowProc(FormOptionSetting formOptionSetting_)
		{
			// Settings are applied only after OK; the dialog has already stored them, so this code
			// just reads configManager afterwards.
			if (formOptionSetting_.ShowDialog(this) != DialogResult.OK) return;
			this.SetTooltipEnabled();
			// The report tree pane is looked up by key and may be absent, hence the null check.
			Infragistics.Win.UltraWinDock.DockableControlPane tree = this.ultraDockManager1.ControlPanes["TyohyoTree"];
			// Closed is the inverse of the use setting, so turning the tree on reopens the pane.
			if (tree != null) tree.Closed = !this.configManager.Setting.IsTyouhyouTreeUse;
			foreach (Form child in this.MdiChildren)
			{
				// Only children derived from FormMDIBase get the colour and a redraw; other MDI
				// children are left alone.
				if (child is FormMDIBase)
				{
					(child as FormMDIBase).CalcColor = this.configManager.Setting.ColorIndex;
					(child as FormMDIBase).ReDraw();
				}
			}
		}

		/// <summary>
		/// 項目の編集。今の画面の今の項目のプルダウンの選択肢を編集し、OK なら名称マスタに保存して画面を描き直す
		/// （項目ごとの編集は製品で上書きする）
		/// </summary>
		protected virtual void ListEditFormShowProc()
		{
			FormMDIBase mdi = this.ActiveMdiChild as FormMDIBase;
			// Nothing happens when no child is active or the active child is not a FormMDIBase.
			if (mdi == null) return;
			string fieldName = mdi.GetActiveFldNo();
			// With no focused field there is no list to edit.
			if (string.IsNullOrEmpty(fieldName)) return;
			bool isDenshi = false;
			DataRow row = mdi.GetActiveRow();
			// The product callback picks the named list for this field and row and can flag it as
			// isDenshi; without a callback the list name is empty.
			string listName = (this._dataManager.getListNameProc == null) ? string.Empty : this._dataManager.getListNameProc(this._dataManager, fieldName, row, ref isDenshi);
			// Lists flagged isDenshi are never opened for editing.
			if (isDenshi) return;
			using (FormListEdit form = new FormListEdit(this._dataManager, fieldName, listName))
			{
				form.IsReadOnly = this._dataManager.IsReadOnly;
				form.CanDelete = ListManager.CanDelete(fieldName, listName);
				form.CanSort = ListManager.CanSort(fieldName, listName);
				form.ListData = ListManager.GetList(this._dataManager, fieldName, listName);
				// Falls back to an empty list so the form never receives null.
				form.NotDeleteItems = (this._dataManager.notDeleteListItems == null) ? new List<string>() : this._dataManager.notDeleteListItems(fieldName);
				form.MessageMan = this.messageManagerLambda;
				// Cancel leaves the name master unchanged and skips AfterListEdit.
				if (form.ShowDialog(this) != DialogResult.OK) return;
				// The edited list is written only after OK.
				ListManager.SetList(this._dataManager, fieldName, listName, form.ListData);
			}
			// Runs after the form is disposed, and only when the list was saved.
			this.AfterListEdit(fieldName);
		}
	}
}
