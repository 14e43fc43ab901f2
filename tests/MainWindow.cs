/*
 * Lets UI tests drive the main form through the same entry points a user reaches. Start builds and
 * shows the form. Click and Open call its private tool handler and its form opener by reflection,
 * and Data reads its private data manager. OnNextModal polls for the next modal form, so it must
 * be called before the click that shows that form, because the click blocks until the form closes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31;
using Infragistics.Win.UltraWinToolbars;

namespace Sozok31.Tests
{
	/// <summary>テストから、プログラムの親画面（FormMain）をユーザーと同じ入口で動かす</summary>
	static class MainWindow
	{
		/// <summary>親画面を出す（開始画面は出さない）</summary>
		public static FormMain Start()
		{
			var main = new FormMain();
			// 設定は親画面を作るときに読む：読んだ後で、開始画面（モーダル）を出さないようにする
			ConfigManager.GetInstance().Setting.IsStartPageShow = false;
			main.Show();
			// DoEvents runs the messages queued by Show before the test goes on.
			Application.DoEvents();
			return main;
		}

		/// <summary>メニュー・ツールバーのツールを押す（FormMain のツールの処理を通る）</summary>
		public static void Click(FormMain main_, string key_)
		{
			// The tool is looked up by key, so an unknown key fails before the handler runs.
			typeof(FormMain).GetMethod("ultraToolbarsManager1_ToolClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(main_, new object[] { main_, new ToolClickEventArgs(main_.Toolbars.Tools[key_], null) });
			Application.DoEvents();
		}

		/// <summary>帳票メニュー（ツリー）の帳票を開く（キーは "ID_区分"）</summary>
		public static void Open(FormMain main_, string key_, string text_)
		{
			typeof(FormMain).GetMethod("TyouhyouShow", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(main_, new object[] { key_, text_ });
			Application.DoEvents();
		}

		public static DataManager Data(FormMain main_)
		{
			// The field is declared on FormMainBase, so the reflection lookup targets that type
			// rather than FormMain.
			return (DataManager)typeof(FormMainBase).GetField("_dataManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main_);
		}

		/// <summary>次に出るモーダル画面（ダイアログ・メッセージ）に act_ をする。act_ は画面を閉じること。</summary>
		public static void OnNextModal(Action<Form> act_)
		{
			// A WinForms timer still fires inside the message loop of a modal dialog, so the tick
			// can act on the dialog while the code that showed it is blocked; it polls every 200
			// ms.
			var timer = new Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				foreach (Form form in Application.OpenForms)
				{
					// Only a modal, visible form is acted on; the first one found wins.
					if (!form.Modal || !form.Visible) continue;
					// Stopping and disposing before act_ runs means a modal opened by act_ is not
					// caught by this timer, and a nested OnNextModal gets its own timer.
					timer.Stop();
					timer.Dispose();
					act_(form);
					return;
				}
			};
			timer.Start();
		}
	}
}
