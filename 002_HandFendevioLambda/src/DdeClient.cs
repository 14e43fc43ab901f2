/*
 * Runs a DDE client conversation in a fixed order: Initialize gets an instance id, Connect opens a
 * service/topic conversation, Execute sends command strings, then Disconnect and Uninitialize. The
 * _initialized and _connected flags enforce that order, and calls made out of order throw. Dispose
 * does nothing, so the caller must disconnect and uninitialize explicitly.
 */
using System;
using System.Text;

namespace Hand.Fendevio.Lambda {
	public class DdeClient : IDisposable {
		private bool _initialized;
		private bool _connected;
		private int _instance_id;
		private IntPtr _conversation_handle;
		/// <summary>
		/// Kept in a field so the delegate given to DdeInitialize stays referenced for as long as
		/// the instance is used.
		/// </summary>
		private Ddeml.DdeCallback _callback;

		public DdeClient() {
		}

		public void Dispose() {
		}

		public void Initialize(int afCmd) {
			int id = 0;
			_callback = _dde_call_back;
			Ddeml.DdeInitialize(ref id, _callback, afCmd, 0);
			// An instance id of 0 after DdeInitialize is treated as failure.
			if(id == 0) {
				throw new Exception(string.Format("DDE初期化エラー"));
			}
			_instance_id = id;
			_initialized = true;
		}

		public void Connect(string service, string topic) {
			if(!_initialized || _connected) {
				throw new Exception(string.Format("DDE接続エラー(1)"));
			}

			int id = _instance_id;
			IntPtr h_service = Ddeml.DdeCreateStringHandle(id, service, 1004);
			IntPtr h_topic = Ddeml.DdeCreateStringHandle(id, topic, 1004);

			IntPtr h_conv = Ddeml.DdeConnect(id, h_service, h_topic, IntPtr.Zero);
			// Both string handles are freed right after DdeConnect, whether or not it succeeds.
			Ddeml.DdeFreeStringHandle(id, h_topic);
			Ddeml.DdeFreeStringHandle(id, h_service);

			if(h_conv == IntPtr.Zero) {
				int err = Ddeml.DdeGetLastError(_instance_id);
				// Only this error uninitializes before throwing, so the caller must call
				// Initialize again. Other errors leave the instance initialized. Codes are printed
				// in hex; for example, 16394 appears as 0x400a.
				if(err == 16394) {
					Uninitialize();
					throw new Exception(string.Format("DDE接続エラー(3) error=0x{0:x}{1}" + "Adobe Reader等でダイアログが表示されているため処理できません", err, System.Environment.NewLine));
				}
				throw new Exception(string.Format("DDE接続エラー(2) error=0x{0:x}", err));
			}
			_conversation_handle = h_conv;
			_connected = true;
		}

		public void Execute(string command) {
			Execute(command, 10000);
		}

		public void Execute(string command, int timeout) {
			if(!_initialized || !_connected) {
				throw new Exception(string.Format("DDE実行エラー(1)"));
			}
			if(command.Length > 255) {
				throw new Exception(string.Format("DDE実行エラー(2) Length={0}", command.Length));
			}
			if(timeout <= 0) {
				throw new Exception(string.Format("DDE実行エラー(3) timeout={0}", timeout));
			}

			// Encoded as Shift_JIS with a terminating "\0". For example, "abc" becomes 4 bytes.
			byte[] cmd = Encoding.GetEncoding("shift_jis").GetBytes(command + "\0");
			int result = 0;
			if(Ddeml.DdeClientTransaction(cmd, cmd.Length + 1, _conversation_handle,
					IntPtr.Zero, 1, 16464, timeout, ref result)
					== IntPtr.Zero) {
				int err = Ddeml.DdeGetLastError(_instance_id);
				// These three error codes are ignored, so Execute returns normally for them.
				if(err != 16393 && err != 16397 && err != 16394) {
					throw new Exception(string.Format("DDE実行エラー(4) error=0x{0:x}", err));
				}
			}
		}

		public void Disconnect() {
			if(!_initialized || !_connected) {
				throw new Exception(string.Format("DDE終了エラー(1)"));
			}
			Ddeml.DdeDisconnect(_conversation_handle);
			_connected = false;
		}

		public void Uninitialize() {
			if(!_initialized) {
				throw new Exception(string.Format("DDE終了エラー(2)"));
			}
			Ddeml.DdeUninitialize(_instance_id);
			_initialized = false;
		}

		private IntPtr _dde_call_back(int uType, int uFmt, IntPtr hConv, IntPtr hsz1, IntPtr hsz2, IntPtr hData, IntPtr dwData1, IntPtr dwData2) {
			// Returns zero for every transaction, since this client handles no callback.
			return IntPtr.Zero;
		}
	}
}
