using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.Print
{
	public partial class PrintSozoku
	{
		/// <summary>
		/// 遺産分割協議書印刷：表題の頁（設定により左頁 ISANCL か右頁 ISANCR）、一覧の頁を印刷する
		/// </summary>
		public void Isanbu()
		{
			PrintISANBU spc = new PrintISANBU("ISANBU", dataManager);
			spc.IsTitleLeft = ConfigManager.GetInstance().Setting.SozokSetting.IsPrintIsanbuTitleLeft;
			spc.SetSelectedItems();
			Print(CreateDocument(new SozokuPrintClass[] { spc }, "遺産分割協議書"));
		}
	}
}
