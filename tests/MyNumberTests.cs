/*
 * Drives the my-number features through the real main window: each test creates a case, adds heirs
 * straight into KSOZK11, and answers every modal dialog in turn with callbacks queued by Modals.
 * Case files and the CSV log go to fresh temp folders, and the CloudServer store is pointed at its
 * own temp folder, so no account or file is carried over between tests. The tests check that
 * numbers are kept encrypted, read back with the case password, sent to and fetched from the
 * cloud, and logged. Because MahoujinLogControl.IsMahoujinLogControl and
 * CloudServer.StoreDirectory are static, each test sets them before starting the window.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.MahoujinLog;
using Hand.Fendevio.Sozok31;
using MyNumberCloud;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class MyNumberTests
	{
		/// <summary>
		/// Twelve digits that IsMyNumber accepts; changing only the last digit to 2 makes it fail.
		/// </summary>
		const string NUMBER = "123456789018";

		static string TempDir()
		{
			// A GUID in the name gives each call its own folder, so files from earlier runs are
			// never found.
			string dir = Path.Combine(Path.GetTempPath(), "mn" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		static DB.KSOZK11Row AddHeir(DataManager d, string name_)
		{
			DB db = (DB)d.T;
			DB.KSOZK11Row r = db.KSOZK11.NewKSOZK11Row();
			// C1 is the row's position, one more than the rows already in the table.
			r.C1 = db.KSOZK11.Rows.Count + 1;
			// 相続人のキーは選択画面の新規と同じく最大＋1
			r.C2 = Convert.ToInt32(db.KSOZK11.Compute("MAX(C2)", "")) + 1;
			r.C11 = name_;
			db.KSOZK11.AddKSOZK11Row(r);
			return r;
		}

		/// <summary>次々に出るモーダル画面に、順に acts_ をする</summary>
		static void Modals(params Action<Form>[] acts_)
		{
			// The remaining actions are queued before the current one runs, because pressing OK
			// can open the next modal before the action returns.
			MainWindow.OnNextModal(f =>
			{
				if (acts_.Length > 1) Modals(acts_.Skip(1).ToArray());
				acts_[0](f);
			});
		}

		/// <summary>画面の OK ボタンを押す</summary>
		static void Ok(Form f)
		{
			((IButtonControl)f.AcceptButton ?? FindOk(f)).PerformClick();
		}

		/// <summary>
		/// Depth-first search through nested controls for a Button whose text is exactly "OK"; it
		/// returns null when there is none.
		/// </summary>
		static Button FindOk(Control c)
		{
			foreach (Control child in c.Controls)
			{
				if (child is Button && child.Text == "OK") return (Button)child;
				Button b = FindOk(child);
				if (b != null) return b;
			}
			return null;
		}

		/// <summary>マイナンバー入力：パスワードを決めて（新しい案件）、1人目にマイナンバーを入れて OK</summary>
		static void EnterNumber(FormMain main_, string password_)
		{
			// On a new case the first modal sets the case password, and the second fills the first
			// person's row in the input dialog.
			Modals(f => { ((DialogPassword)f).NewPassword = password_; Ok(f); },
				f => { var m = (MyNumberInputDialog1)f; m.DataSource.Rows[0].SetCellValue("Number", NUMBER); m.DataSource.Rows[0].SetCellValue("DeleteDay", "2030/03/31"); Ok(f); });
			MainWindow.Open(main_, "MNUMIN_MYNUM", "マイナンバー入力");
		}

		[Fact]
		public void OnlyTwelveDigitsWithTheirCheckDigitAreAMyNumber()
		{
			// The cases are a valid number, a wrong final digit, only 11 digits, and a letter in
			// place of a digit.
			Assert.True(MyNumberInputDialog1.IsMyNumber(NUMBER));
			Assert.False(MyNumberInputDialog1.IsMyNumber("123456789012"));
			Assert.False(MyNumberInputDialog1.IsMyNumber("12345678901"));
			Assert.False(MyNumberInputDialog1.IsMyNumber("12345678901a"));
		}

		[Fact]
		public void EnteredNumberIsKeptEncryptedInTheCaseReadBackWithThePasswordAndLogged()
		{
			string dir = TempDir();
			MahoujinLogControl.IsMahoujinLogControl = new MahoujinLogControl(false, SozokMyNumberLog.ZEIHO_SOZOK, "31") { IsMyNumberFolderPath = dir };
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				DataManager d = MainWindow.Data(main);
				// 相続人がいなければ入力の画面は出ない（SOZOKI074）
				string text = null;
				// With no heir, only a dialog titled "マイナンバー" appears; OK closes it.
				Modals(f => { text = f.Text; Ok(f); });
				MainWindow.Open(main, "MNUMIN_MYNUM", "マイナンバー入力");
				Assert.Equal("マイナンバー", text);
				// That first attempt leaves the case with no cipher data and an empty password.
				Assert.False(d.HasCipherData || d.CipherD.GetPassword() != string.Empty);

				DB.KSOZK11Row heir = AddHeir(d, "山田太郎");
				EnterNumber(main, "pw");
				// Entering the number fills the heir's C100 with the local key that links it to
				// the number table.
				string key = heir.C100;
				Assert.NotEqual(string.Empty, key);
				string file = Path.Combine(dir, "case.xml");
				d.Save(file);
				Assert.DoesNotContain(NUMBER, File.ReadAllText(file));

				d.Load(file, null);
				// After reloading, the number cannot be looked up until the password is given
				// again.
				Assert.Null(SozokMyNumberCls.GetMyNumberDataRow(d, key));
				// 開き直した案件：違うパスワードは断られ、正しいパスワードで番号が戻る
				string shown = null;
				// The modals are: a wrong password, OK on the message that follows, the right
				// password, and then the input dialog, which is closed without OK once the number
				// is read.
				Modals(f => { ((DialogPassword)f).Password = "wrong"; Ok(f); },
					Ok,
					f => { ((DialogPassword)f).Password = "pw"; Ok(f); },
					f => { shown = (string)((MyNumberInputDialog1)f).DataSource.Rows[0]["Number"]; f.Close(); });
				MainWindow.Open(main, "MNUMIN_MYNUM", "マイナンバー入力");
				Assert.Equal(NUMBER, shown);
			}
			// Searches subfolders too, and reads the first CSV found.
			string log = File.ReadAllText(Directory.GetFiles(dir, "*.csv", SearchOption.AllDirectories)[0]);
			Assert.Contains(",201,マイナンバー入力＿新規,", log);
			Assert.Contains(",相続人情報,1,山田太郎", log);
		}

		// 同期（サインイン）で送ったマイナンバーも、保存したファイルに平文では残らない（作業の表 WSOZO1）。開き直しても番号は出る
		[Fact]
		public void ANumberSentToTheCloudIsNotSavedInClear()
		{
			string dir = TempDir();
			CloudServer.StoreDirectory = TempDir();
			MahoujinLogControl.IsMahoujinLogControl = new MahoujinLogControl(false, SozokMyNumberLog.ZEIHO_SOZOK, "31") { IsMyNumberFolderPath = dir };
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				DataManager d = MainWindow.Data(main);
				AddHeir(d, "山田次郎");
				EnterNumber(main, "pw");
				// IsRegister makes the sign-in dialog register the account before signing in.
				Modals(f => { var p = (DialogPassword)f; p.UserID = "user"; p.Password = "secret"; p.IsRegister = true; Ok(f); });
				MainWindow.Open(main, "MPASSI_MYNUM", "サインイン");
				MainWindow.Open(main, "MPASSO_MYNUM", "サインアウト");
				d.FilePath = Path.Combine(dir, "case.xml");
				// Saves through the menu so that the program's own save path is checked, to the
				// path set just above.
				MainWindow.Click(main, "保存");
				Assert.DoesNotContain(NUMBER, File.ReadAllText(d.FilePath));

				d.Load(d.FilePath, null);
				string shown = null;
				// Only one password dialog is answered here, unlike the wrong-then-right sequence
				// in the test above.
				Modals(f => { ((DialogPassword)f).Password = "pw"; Ok(f); },
					f => { shown = (string)((MyNumberInputDialog1)f).DataSource.Rows[0]["Number"]; f.Close(); });
				MainWindow.Open(main, "MNUMIN_MYNUM", "マイナンバー入力");
				Assert.Equal(NUMBER, shown);
			}
		}

		[Fact]
		public void SignInToTheStandInThenSyncSendsAndFetchesTheCasesNumbers()
		{
			CloudServer.StoreDirectory = TempDir();
			MahoujinLogControl.IsMahoujinLogControl = new MahoujinLogControl(false, SozokMyNumberLog.ZEIHO_SOZOK, "31") { IsMyNumberFolderPath = TempDir() };
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				DataManager d = MainWindow.Data(main);
				DB.KSOZK11Row heir = AddHeir(d, "山田花子");
				EnterNumber(main, "pw");

				// 新規登録してサインインすると、案件のマイナンバーを送り、クラウドのIDが人に付く
				Modals(f => { var p = (DialogPassword)f; p.UserID = "user"; p.Password = "secret"; p.IsRegister = true; Ok(f); });
				MainWindow.Open(main, "MPASSI_MYNUM", "サインイン");
				Assert.True(d.LinkD.IsLogin);
				// Syncing on sign-in stores the cloud id in the heir's C200.
				Assert.NotEqual(string.Empty, heir.C200);
				// The old password goes in Password and the new one in NewPassword; the following
				// Ok closes the message that comes after.
				Modals(f => { var p = (DialogPassword)f; p.Password = "secret"; p.NewPassword = "new"; Ok(f); }, Ok);
				MainWindow.Open(main, "MPASSC_MYNUM", "パスワードの変更");
				MainWindow.Open(main, "MPASSO_MYNUM", "サインアウト");
				Assert.False(d.LinkD.IsLogin);

				// 手元にマイナンバーが無くなっても、サインインし直せばクラウドから受ける（前のパスワードは断られる）
				d.CipherD.T.Tables["NUMBER1"].Clear();
				bool refused = false;
				// The old password is refused; the second Ok closes the refusal message, and the
				// third dialog appears only on that retry, which is the only place refused is set.
				Modals(f => { var p = (DialogPassword)f; p.UserID = "user"; p.Password = "secret"; Ok(f); },
					Ok,
					f => { refused = true; ((DialogPassword)f).Password = "new"; Ok(f); });
				MainWindow.Open(main, "MPASSI_MYNUM", "サインイン");
				Assert.True(refused);
				// The record comes back by the heir's local key with the same cloud id and delete
				// date that were sent.
				DataRow row = SozokMyNumberCls.GetMyNumberDataRow(d, heir.C100);
				Assert.Equal(NUMBER, row["mynumber"]);
				Assert.Equal(heir.C200, row["mynumber_id_cloud"]);
				Assert.Equal("2030/03/31", row["deletedate"]);
				MainWindow.Open(main, "MPASSO_MYNUM", "サインアウト");
			}
		}

		[Fact]
		public void TheNumberTableIsLookedUpByLocalKeyWithNameAndByCloudIdWhenCloudIdsAreCleared()
		{
			var d = new DataManager();
			var db = new DB();
			d.DataSet = db;
			DB.KSOZK11Row heir = db.KSOZK11.NewKSOZK11Row();
			heir.C1 = 1; heir.C100 = "K1"; heir.C200 = "CLOUD-NOT-HERE";
			db.KSOZK11.AddKSOZK11Row(heir);
			DB.KZYUZO1Row donee = db.KZYUZO1.NewKZYUZO1Row();
			donee.C1 = 1; donee.C100 = "K2"; donee.C200 = "CLOUD-2";
			db.KZYUZO1.AddKZYUZO1Row(donee);
			d.CipherD.SetNewPassword("pw");
			// NUMBER1 holds a row only for the donee's key K2; the heir's K1 has none.
			d.CipherD.T.Tables["NUMBER1"].Rows.Add(1, "K2", "CLOUD-2", "", "山田花子", NUMBER, "");
			// The expected results are 1 when both name and key match, and 2 when only the key
			// matches.
			Assert.Equal(1, SozokMyNumberCls.IsNUMBEREnableNameNumberId("山田花子", "K2", d));
			Assert.Equal(2, SozokMyNumberCls.IsNUMBEREnableNameNumberId("山田太郎", "K2", d));

			SozokMyNumberCls.DeleteMyNumberIDFromLambda(d, true);

			// After the call the heir keeps K1 while the donee's key is cleared, and both cloud
			// ids are emptied.
			Assert.Equal("K1", heir.C100);
			Assert.Equal(string.Empty, donee.C100);
			Assert.Equal(string.Empty, heir.C200 + donee.C200);
		}
	}
}
