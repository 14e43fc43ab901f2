/*
 * Guards against a second running copy of a product with a lock file in the temp folder that holds
 * "process ID and start ticks". IsDuplexExecution checks the file and writes it, and IsRunning
 * decides whether a stored mark still belongs to a live process. ReleaseDuplexLock removes the
 * file at process exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 二重起動の確認
	/// </summary>
	public static partial class Utility {
		/// <summary>この実行で持っている起動の印（終了のとき消す）</summary>
		private static string duplexLockFile;

		/// <summary>
		/// 同じ製品（productName_）のプログラムがもう動いているか。動いていなければ、この実行が動いている印
		/// （プロセスの番号と起動の時刻）を一時フォルダに置いて false を返す（印はこの実行が終わるとき消す）。
		/// 印が残っていても、そのプロセスが終わっていれば（番号が別のプロセスに使われていても）動いていないとみなす
		/// </summary>
		public static bool IsDuplexExecution(string productName_) {
			// The product name "A B" becomes A_B inside the lock file name, because spaces and
			// invalid characters turn into "_".
			string lockFile = Path.Combine(Path.GetTempPath(), "Hand.Fendevio." + ToFileName(productName_) + ".lock");
			if (File.Exists(lockFile)) {
				string text;
				try {
					text = File.ReadAllText(lockFile).Trim();
				} catch (IOException) {
					// 書いている途中：相手は起動中
					return true;
				}
				if (IsRunning(text)) {
					return true;
				}
			}
			// A stale or malformed mark is simply overwritten.
			File.WriteAllText(lockFile, ProcessMark(Process.GetCurrentProcess()));
			if (duplexLockFile == null) {
				// Registered only on the first successful call, so repeated calls add no more exit
				// handlers.
				AppDomain.CurrentDomain.ProcessExit += (s, e) => ReleaseDuplexLock();
			}
			duplexLockFile = lockFile;
			return false;
		}

		/// <summary>プロセスの印："番号 起動の時刻"</summary>
		private static string ProcessMark(Process process_) {
			return process_.Id.ToString() + " " + process_.StartTime.ToUniversalTime().Ticks.ToString();
		}

		/// <summary>印のプロセスが動いているか（起動の時刻は他のプロセスから見ると細かさが違うので1秒まで同じとみなす）</summary>
		private static bool IsRunning(string mark_) {
			string[] mark = mark_.Split(' ');
			int pid;
			long ticks;
			if (mark.Length != 2 || !int.TryParse(mark[0], out pid) || !long.TryParse(mark[1], out ticks)) return false;
			try {
				Process process = Process.GetProcessById(pid);
				// A reused process ID passes only if that process started within a second of the
				// stored time.
				return !process.HasExited && Math.Abs(process.StartTime.ToUniversalTime().Ticks - ticks) < TimeSpan.TicksPerSecond;
			} catch (ArgumentException) {
				// そのプロセスは無い
				return false;
			} catch (InvalidOperationException) {
				return false;
			}
		}

		private static void ReleaseDuplexLock() {
			try {
				// The file is deleted only while it still holds this process's mark, so a later
				// copy's lock is left in place.
				if (duplexLockFile != null && File.Exists(duplexLockFile)
					&& File.ReadAllText(duplexLockFile).Trim() == ProcessMark(Process.GetCurrentProcess())) {
					File.Delete(duplexLockFile);
				}
			} catch (IOException) {
			}
		}

		/// <summary>ファイル名に使えない文字を "_" にする</summary>
		private static string ToFileName(string name_) {
			StringBuilder sb = new StringBuilder(name_);
			foreach (char c in Path.GetInvalidFileNameChars()) sb.Replace(c, '_');
			return sb.ToString().Replace(' ', '_');
		}
	}
}
