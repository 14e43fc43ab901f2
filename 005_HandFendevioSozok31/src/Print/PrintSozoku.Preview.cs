using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.Print
{
	public partial class PrintSozoku
	{
		/// <summary>
		/// プレビューの印字設定ボタン
		/// </summary>
		public event PrintPreviewDialog.EventHandlerButtonClick Option2_Click;

		/// <summary>
		/// 帳票 id_ の印刷プレビューを表示する（pageNo_ が -1 でなければその頁から）
		/// </summary>
		public void Preview(string id_, int pageNo_)
		{
			SozokuPrintClass spc = Load(id_, dataManager);
			spc.SetSelectedItems();
			using (PrintPreviewDialog dialog = new PrintPreviewDialog(id_))
			{
				dialog.ID = id_;
				dialog.IsDataManager = dataManager;
				dialog.IsDefPageNo = pageNo_;
				dialog.Document = CreateDocument(new SozokuPrintClass[] { spc }, spc.DocumentName);
				dialog.Text = string.Format("印刷プレビュー《{0}》", spc.DocumentName);
				dialog.formMainBase = IsFormMain as FormMainBase;
				dialog.Option2 = IsOption2;
				if (Option2_Click != null)
				{
					dialog.Option2_Click += Option2_Click;
				}
				dialog.ShowDialog(IsFormMain);
				// 最後の描画（プレビューか、プレビューからの印刷）で個人番号を描いていればアクセスログに書く
				SozokMyNumberLog.WritePrintLog((Lambda.Print.HandDocument)dialog.Document, dataManager);
			}
		}
	}
}
