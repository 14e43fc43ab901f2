/*
 * Runs the subclass's Execute whenever the DataManager raises DataChange. Runs happen one at a
 * time under a named Mutex built from D.MutexName, so separate instances and processes using that
 * name wait for each other. D.InvokeEvent is false for the duration of each run and is reset
 * afterwards. Errors are shown as message M79 unless they come from a thread abort, which is
 * passed on.
 */
using System;
using Hand.Fendevio.MahoujinCommon2;
using System.Threading;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 計算処理
	/// </summary>
	public abstract class CalcManager {
		/// <summary>
		/// データマネージャ
		/// </summary>
		protected DataManager D;
		/// <summary>
		/// メッセージマネージャプロパティ
		/// </summary>
		private MessageManager messageMan;
		public MessageManager MessageMan {
			get { return this.messageMan; }
			set { this.messageMan = value; }
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dataManager_"></param>
		public CalcManager(DataManager dataManager_) {
			// Subscribing here means Execute runs for every DataChange raised after construction.
			D = dataManager_;
			//データマネージャのデータを変更したときのイベント参照先登録
			D.DataChange += new EventHandler<EventArgs>(InvokeCalculation);
		}

		/// <summary>
		/// 計算処理を呼び出します
		/// </summary>
		/// <param name="sender_"></param>
		/// <param name="eventArgs_"></param>
		private void InvokeCalculation(Object sender_, EventArgs eventArgs_) {
			//排他制御用Mutex
			Mutex mutex = new Mutex(false, D.MutexName);
			try {
				mutex.WaitOne();
				D.InvokeEvent = false;
				try {
					this.Execute(sender_, eventArgs_);
				} catch (LambdaException le) {
					// A thread abort, whether alone or wrapped, is rethrown instead of reported,
					// so cancelling a worker shows no error dialog.
					if (le.InnerException is ThreadAbortException) throw le;
					this.messageMan.MessageShow("M79", new string[] { le.Message, le.GetExceptionDetailString() });
				} catch (Exception ex) {
					//スレッドアボートなら出力しない
					if (ex is ThreadAbortException || ex.InnerException is ThreadAbortException) throw ex;
					LambdaException le = new LambdaException("", ex);
					this.messageMan.MessageShow("M79", new string[] { le.Message, le.GetExceptionDetailString() });
				} finally {
					D.InvokeEvent = true;
				}
			} finally {
				mutex.ReleaseMutex();
			}
		}

		/// <summary>
		/// メイン処理
		/// </summary>
		/// <param name="sender_"></param>
		/// <param name="eventArgs_"></param>
		public abstract void Execute(Object sender_, EventArgs eventArgs_);

		/// <summary>
		/// 確認決裁などのハンコ表示用
		/// </summary>
		/// <param name="eventArgs_"></param>
		public virtual void	AllExecute(EventArgs eventArgs_){
		}
	}
}
