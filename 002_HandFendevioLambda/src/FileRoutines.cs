/*
 * Copies a file in 64 KB blocks and reports progress to a caller's callback after each block. The
 * value the callback returns decides whether the copy goes on, stops or goes silent. Cancel and
 * Stop both end in OperationCanceledException, but only Cancel removes the partial destination.
 */
using System;
using System.IO;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 進み具合を知らせながらファイルをコピーする
	/// </summary>
	public static class FileRoutines {
		private const int BUFFER_SIZE = 64 * 1024;

		/// <summary>
		/// source_ を destination_ にコピーする。ブロックごとに callback_ を呼び、Cancel・Stop ならやめて
		/// OperationCanceledException を投げる。最後に更新日時をコピー元に合わせる
		/// </summary>
		public static void CopyFile(FileInfo source_, FileInfo destination_, CopyFileOptions options_, CopyFileCallback callback_, object state_) {
			// CreateNew makes the open throw IOException when the destination exists; Create
			// truncates an existing file.
			FileMode mode = ((options_ & CopyFileOptions.FailIfDestinationExists) != 0) ? FileMode.CreateNew : FileMode.Create;
			CopyFileCallbackAction action = CopyFileCallbackAction.Continue;
			using (FileStream src = source_.Open(FileMode.Open, FileAccess.Read, FileShare.Read)) {
				using (FileStream dst = new FileStream(destination_.FullName, mode, FileAccess.Write)) {
					long total = src.Length;
					long done = 0;
					byte[] buffer = new byte[BUFFER_SIZE];
					// The first report is made before any bytes are read, with done 0. For a
					// 153600-byte file the callback sees 0, 65536, 131072 and 153600.
					action = Notify(callback_, source_, destination_, state_, total, done, action);
					int n;
					// The action is tested before each Read, so a Cancel or Stop returned by the
					// callback ends the loop before another block is copied.
					while (!IsEnd(action) && (n = src.Read(buffer, 0, buffer.Length)) > 0) {
						dst.Write(buffer, 0, n);
						done += n;
						action = Notify(callback_, source_, destination_, state_, total, done, action);
					}
				}
			}
			// The destination is deleted only after both streams are closed by the using blocks.
			// Stop keeps the bytes already written.
			if (action == CopyFileCallbackAction.Cancel) {
				File.Delete(destination_.FullName);
			}
			if (IsEnd(action)) {
				throw new OperationCanceledException(source_.Name + " のコピーを中止しました");
			}
			// This is reached only when the copy ran to the end, because Cancel and Stop have
			// already thrown above.
			File.SetLastWriteTime(destination_.FullName, File.GetLastWriteTime(source_.FullName));
		}

		private static bool IsEnd(CopyFileCallbackAction action_) {
			return action_ == CopyFileCallbackAction.Cancel || action_ == CopyFileCallbackAction.Stop;
		}

		private static CopyFileCallbackAction Notify(CopyFileCallback callback_, FileInfo source_, FileInfo destination_, object state_, long total_, long done_, CopyFileCallbackAction last_) {
			// Once the callback returns Quiet it is never called again, and Quiet is passed along
			// through every later block.
			if (callback_ == null || last_ == CopyFileCallbackAction.Quiet) return last_;
			return callback_(source_, destination_, state_, total_, done_);
		}
	}
}
