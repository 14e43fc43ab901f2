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
		/// 同じ製品（productName_）のプログラムがもう動いているか。動いていなければ、この実行が動いている印を
		/// 一時フォルダに置いて false を返す（印はこの実行が終わるとき消す）。印が残っていても、そのプロセスが
		/// 終わっていれば動いていないとみなす
		/// </summary>
		public static bool IsDuplexExecution(string productName_) {
			string lockFile = Path.Combine(Path.GetTempPath(), "Hand.Fendevio." + ToFileName(productName_) + ".lock");
			Process current = Process.GetCurrentProcess();
			if (File.Exists(lockFile)) {
				int pid;
				string text = string.Empty;
				try {
					text = File.ReadAllText(lockFile).Trim();
				} catch (IOException) {
					// 書いている途中：相手は起動中
					return true;
				}
				if (int.TryParse(text, out pid) && IsRunning(pid, current)) {
					return true;
				}
			}
			File.WriteAllText(lockFile, current.Id.ToString());
			if (duplexLockFile == null) {
				AppDomain.CurrentDomain.ProcessExit += (s, e) => ReleaseDuplexLock();
			}
			duplexLockFile = lockFile;
			return false;
		}

		/// <summary>pid_ が動いている同じプログラム（同じプロセス名）か</summary>
		private static bool IsRunning(int pid_, Process current_) {
			try {
				Process process = Process.GetProcessById(pid_);
				return !process.HasExited && (process.Id == current_.Id || process.ProcessName == current_.ProcessName);
			} catch (ArgumentException) {
				// そのプロセスは無い
				return false;
			} catch (InvalidOperationException) {
				return false;
			}
		}

		private static void ReleaseDuplexLock() {
			try {
				if (duplexLockFile != null && File.Exists(duplexLockFile)
					&& File.ReadAllText(duplexLockFile).Trim() == Process.GetCurrentProcess().Id.ToString()) {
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
