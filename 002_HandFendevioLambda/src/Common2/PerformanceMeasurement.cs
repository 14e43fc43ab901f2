/*
 * A single shared stopwatch that times one span at a time. Callers run Start, then End, then
 * GetResult, which returns one line of text with the elapsed milliseconds.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Hand.Fendevio.Common2 {
	/// <summary>
	/// 処理時間の計測（デバッグ画面に出す）。Start から End までの時間を GetResult が返す
	/// </summary>
	public class PerformanceMeasurement {
		private static PerformanceMeasurement instance = new PerformanceMeasurement();
		private Stopwatch stopwatch = new Stopwatch();
		private bool isMeasured = false;

		private PerformanceMeasurement() {
		}

		public static PerformanceMeasurement GetInstance() {
			return instance;
		}

		/// <summary>計測を始める（前の結果は捨てる）</summary>
		public void Start() {
			isMeasured = false;
			stopwatch.Reset();
			stopwatch.Start();
		}

		/// <summary>計測を終える</summary>
		public void End() {
			stopwatch.Stop();
			isMeasured = true;
		}

		/// <summary>結果の行。計測していなければ null</summary>
		public List<string> GetResult() {
			// Before the first End, or after a new Start, there is no result, so null is returned.
			if (!isMeasured) return null;
			return new List<string> { "処理時間  -  " + stopwatch.ElapsedMilliseconds.ToString() + " ms" };
		}
	}
}
