/*
 * Declares P/Invoke entry points into the DDE management library in user32.dll. A client calls
 * DdeInitialize to get an instance id, then uses that id to create string handles for service,
 * topic and item. It connects, runs transactions on the conversation handle, disconnects, frees
 * the string handles and uninitializes. DdeGetLastError gives the reason when a call returns zero
 * or false.
 */
using System;
using System.Runtime.InteropServices;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// Windows の DDE 管理ライブラリ（user32.dll の DDEML）の呼出し。DdeClient が使う
	/// </summary>
	internal static class Ddeml {
		/// <summary>
		/// Native code calls this delegate after the P/Invoke call has returned, so the caller must
		/// keep the delegate instance referenced for as long as the DDE instance lives.
		/// </summary>
		public delegate IntPtr DdeCallback(int uType, int uFmt, IntPtr hConv, IntPtr hsz1, IntPtr hsz2, IntPtr hData, IntPtr dwData1, IntPtr dwData2);

		[DllImport("user32.dll", EntryPoint = "DdeInitializeA", CharSet = CharSet.Ansi)]
		public static extern int DdeInitialize(ref int pidInst, DdeCallback pfnCallback, int afCmd, int ulRes);

		[DllImport("user32.dll")]
		public static extern bool DdeUninitialize(int idInst);

		/// <summary>iCodePage 1004 は CP_WINANSI</summary>
		[DllImport("user32.dll", EntryPoint = "DdeCreateStringHandleA", CharSet = CharSet.Ansi)]
		public static extern IntPtr DdeCreateStringHandle(int idInst, string psz, int iCodePage);

		[DllImport("user32.dll")]
		public static extern bool DdeFreeStringHandle(int idInst, IntPtr hsz);

		[DllImport("user32.dll")]
		public static extern IntPtr DdeConnect(int idInst, IntPtr hszService, IntPtr hszTopic, IntPtr pCC);

		[DllImport("user32.dll")]
		public static extern bool DdeDisconnect(IntPtr hConv);

		[DllImport("user32.dll")]
		public static extern int DdeGetLastError(int idInst);

		[DllImport("user32.dll")]
		public static extern IntPtr DdeClientTransaction(byte[] pData, int cbData, IntPtr hConv, IntPtr hszItem, int wFmt, int wType, int dwTimeout, ref int pdwResult);
	}
}
