/*
 * Opens a PDF help file that sits next to the executable in Adobe Reader or Acrobat and jumps to a
 * page through DDE. OpenPDFHelp finds the viewer's program path in the App Paths registry keys and
 * builds a version tag such as "R11" or "A15" from Adobe's registry keys. A DC install overrides
 * the tag through GetMaxVersion, IsAdobeDC and GetAdobeDCVersion. It then starts the viewer, and
 * ConnectAdobeReader sends DocOpen and DocGoTo to the DDE service named "Acroview" plus that tag.
 * The public pdfName field must be set before either ShowPDFHelp method is called.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;

using Hand.Fendevio.MahoujinCommon2;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;

namespace Hand.Fendevio.Lambda {
    // 魔法陣共通のヘルプ処理です。
    public static class ShowHelp {
        /// <summary>
        /// Adobe DDEで、pdfを開いて指定ページにジャンプする処理を行います。
        /// </summary>
        /// <param name="PageNum_">開きたいページ番号</param>
        public static void ShowPDFHelp(int PageNum_) {
            OpenPDFHelp(pdfName, PageNum_);
        }
        /// <summary>
        /// Adobe DDEで、pdfを開いて指定ページにジャンプする処理を行います。
        /// </summary>
        public static void ShowPDFHelp2() {
            // An unset pdfName turns this help off. Otherwise only the part before the first dot
            // is kept and "2.pdf" is added, so "help.pdf" opens "help2.pdf" at page 1.
            if (pdfName == String.Empty) return;

            OpenPDFHelp(pdfName.Split('.')[0] + "2.pdf", 1);
        }

        /// <summary>
        /// Adobe DDEで、pdfを開いて指定ページにジャンプする処理を行います。
        /// </summary>
        /// <param name="pdfName_">pdfファイル名</param>
        /// <param name="PageNum_">開きたいページ番号</param>
        private static void OpenPDFHelp(string pdfName_, int PageNum_) {
            // The file is resolved against Application.StartupPath, so pdfName_ is a file name
            // relative to the executable's folder, not a full path.
            if (pdfName_ == String.Empty) return;

            String acrobatPath = "";
            String fullName = Path.Combine(Application.StartupPath, pdfName_);
            if (!File.Exists(fullName)) {
                MessageManager.SimpleMessageShow("エラー", "魔法陣ヘルプファイルが見つかりません", "もう一度、魔法陣CD-ROMよりプログラムをインストールしてください。", "HELP ERROR", MessageIconType.Information);
                return;
            }
            String maxReaderVersion = "";
            String readerKeyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\AcroRd32.exe";
            String acroKeyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Acrobat.exe";
            // An empty value name reads the key's default value, which holds the executable's full
            // path under App Paths.
            String strKey = "";

            // 64Bit判定
            bool is64bit = Is64BitOS();
            // Reader
            try {
                // If the Reader App Paths key is absent, OpenSubKey yields null and the next call
                // throws. The empty catch below then leaves acrobatPath empty, and that sends
                // control to the Acrobat branch.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(readerKeyPath);
                // Readerのプログラムファイルパスを取得（フルパス）
                acrobatPath = (string)key.GetValue(strKey);
                key.Close();

                RegistryKey subKey;
                double subKeyValue, maxKeyValue = 0.0;
                // On a 64-bit OS the Adobe keys are read under Wow6432Node. The same lookup
                // without it is used on 32-bit.
                if (is64bit) {
                    foreach (string name in Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Wow6432Node").OpenSubKey("Adobe").OpenSubKey("Acrobat Reader").GetSubKeyNames()) {
                        // A subkey name that does not parse, such as "DC", leaves subKeyValue at 0
                        // and never wins. With subkeys "10.0" and "11.0", each having InstallPath,
                        // the loop ends at 11.0.
                        Double.TryParse(name, out subKeyValue);
                        if (maxKeyValue < subKeyValue) {
                            subKey = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Wow6432Node").OpenSubKey("Adobe").OpenSubKey("Acrobat Reader").OpenSubKey(name).OpenSubKey("InstallPath");
                            if (subKey != null) {
                                maxKeyValue = subKeyValue;
                                subKey.Close();
                            }
                        }
                    }
                } else {
                    foreach (string name in Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Adobe").OpenSubKey("Acrobat Reader").GetSubKeyNames()) {
                        Double.TryParse(name, out subKeyValue);
                        if (maxKeyValue < subKeyValue) {
                            subKey = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Adobe").OpenSubKey("Acrobat Reader").OpenSubKey(name).OpenSubKey("InstallPath");
                            if (subKey != null) {
                                maxKeyValue = subKeyValue;
                                subKey.Close();
                            }
                        }
                    }
                }
                // Only versions above 9 get a tag. 11.0 prints as "11", and the split keeps the
                // part before any dot, giving "R11". A maximum of 9.0 or below leaves the tag
                // empty.
                if (maxKeyValue > 9.0) {
                    maxReaderVersion = "R" + (maxKeyValue).ToString().Split('.')[0];
                }

                // When a DC subkey exists, the DC version from the Adobe ARM products replaces the
                // tag built above.
                maxReaderVersion = GetMaxVersion(maxReaderVersion, true, is64bit);
            } catch (Exception) {
            }
            // Acrobat
            if (acrobatPath == "") {
                try {
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(acroKeyPath);
                    // Acrobatのプログラムファイルパスを取得（フルパス）
                    acrobatPath = (string)key.GetValue(strKey);
                    key.Close();

                    RegistryKey subKey;
                    double subKeyValue, maxKeyValue = 0.0;
                    if (is64bit) {
                        foreach (string name in Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Wow6432Node").OpenSubKey("Adobe").OpenSubKey("Adobe Acrobat").GetSubKeyNames()) {
                            Double.TryParse(name, out subKeyValue);
                            if (maxKeyValue < subKeyValue) {
                                subKey = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Wow6432Node").OpenSubKey("Adobe").OpenSubKey("Adobe Acrobat").OpenSubKey(name).OpenSubKey("InstallPath");
                                if (subKey != null) {
                                    maxKeyValue = subKeyValue;
                                    subKey.Close();
                                }
                            }
                        }
                    } else {
                        foreach (string name in Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Adobe").OpenSubKey("Adobe Acrobat").GetSubKeyNames()) {
                            Double.TryParse(name, out subKeyValue);
                            if (maxKeyValue < subKeyValue) {
                                subKey = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Adobe").OpenSubKey("Adobe Acrobat").OpenSubKey(name).OpenSubKey("InstallPath");
                                if (subKey != null) {
                                    maxKeyValue = subKeyValue;
                                    subKey.Close();
                                }
                            }
                        }
                    }
                    // The Acrobat tag uses the "A" prefix, so the DDE service becomes, for
                    // example, "AcroviewA11".
                    if (maxKeyValue > 9.0) {
                        maxReaderVersion = "A" + (maxKeyValue).ToString().Split('.')[0];
                    }

                    maxReaderVersion = GetMaxVersion(maxReaderVersion, false, is64bit);

                    // AdobeDCじゃないのにバージョンが0は異常にアクセスできないのでエラー処理
                    if (maxKeyValue == 0.0 && maxReaderVersion == "") {
                        throw new Exception();
                    }
                } catch (Exception) {
                    MessageManager.SimpleMessageShow("エラー", "Adobe Readerが見つかりません", "魔法陣のヘルプをご覧になるにはAdobe Reader10.0以上が必要です。", "HELP ERROR", MessageIconType.Information);
                    return;
                }
            }

            // The path is wrapped in quotes so a startup folder with spaces stays one argument.
            // WaitForInputIdle gives the viewer time to start before DDE is tried.
            Process p = Process.Start(acrobatPath, " \"" + fullName + "\"");
            p.WaitForInputIdle();
            String pdfPath = "Acroview" + maxReaderVersion;
            // Reader gets up to three silent attempts with one-second pauses, since its DDE server
            // may not be ready yet. Acrobat gets one attempt that shows an error on failure.
            if (maxReaderVersion.StartsWith("R")) {
                if (!ConnectAdobeReader(fullName, PageNum_, pdfPath, false)) {
                    System.Threading.Thread.Sleep(1000);
                    if (!ConnectAdobeReader(fullName, PageNum_, pdfPath, false)) {
                        System.Threading.Thread.Sleep(1000);
                        ConnectAdobeReader(fullName, PageNum_, pdfPath, false);
                    }
                }
            } else {
                ConnectAdobeReader(fullName, PageNum_, pdfPath, true);
            }
        }

		/// <summary>
		/// Returns true only when every DDE step ran without an exception. isError_ decides whether
		/// a failure is shown to the user or only reported through the false result.
		/// </summary>
		public static bool ConnectAdobeReader (string pathPDF_, int PageNum_, String serverName_, bool isError_) {
			bool ret = false;

			/* Connect */
			try {
				DdeClient client = new DdeClient ();
				// DocGoTo takes a zero-based page index, so PageNum_ 5 becomes 4. The PDF path is
				// inserted directly inside the quoted DocOpen argument.
				String command = string.Format ("[DocOpen(\"" + pathPDF_ + "\")][DocGoTo(NULL, {0})]", PageNum_ - 1);

				// The using block disposes the client even if Connect or Execute throws midway.
				using (client) {
					client.Initialize (0);
					client.Connect (serverName_, "Control");
					client.Execute (command);
					client.Disconnect ();
					client.Uninitialize ();
				}

				ret = true;
			} catch (Exception ex) {
				if (isError_) System.Windows.Forms.MessageBox.Show ("ヘルプ処理中にエラーが発生しました" + Environment.NewLine + ex.Message, "エラー");
			}

			return ret;
		}
		/// <summary>
		/// OSが64ビット判定
		/// </summary>
		private static bool Is64BitOS () {
			bool ret = false;
			string pa = System.Environment.GetEnvironmentVariable ("PROCESSOR_ARCHITECTURE");
			// A 32-bit process on 64-bit Windows sees PROCESSOR_ARCHITECTURE as "x86". In that
			// case PROCESSOR_ARCHITEW6432, set by WOW64, carries the real architecture, and only
			// when both are missing or "x86" is the OS treated as 32-bit.
			if (pa == null || pa == "x86") {
				string paw = System.Environment.GetEnvironmentVariable ("PROCESSOR_ARCHITEW6432");
				if (paw == null || paw == "x86") {
					//32bit
					ret = false;
				} else {
					//64bit
					ret = true;
				}
			} else {
				//64bit
				ret = true;
			}
			return ret;
		}
		/// <summary>
		/// 最大バージョンを返す(Adobe DCのみ対応)
		/// </summary>
		private static string GetMaxVersion (string version_, bool isReader_, bool is64bit_) {
			// Any failure keeps the version tag passed in. So a non-DC install, or a registry
			// error, keeps the numeric-subkey result.
			string ret = version_;
			try {
				if (IsAdobeDC (isReader_, is64bit_)) {
					ret = GetAdobeDCVersion (isReader_, is64bit_);
				}
			} catch {
				ret = version_;
			}
			return ret;
		}
		/// <summary>
		/// AdobeDC判定
		/// </summary>
		private static bool IsAdobeDC (bool isReader_, bool is64bit_) {
			bool ret = false;
			try {
				if (is64bit_) {
					// A missing key anywhere in the chain throws, and the catch turns that into
					// false.
					if (Registry.LocalMachine.OpenSubKey ("SOFTWARE").OpenSubKey ("Wow6432Node").OpenSubKey ("Adobe").OpenSubKey (isReader_ ? "Acrobat Reader" : "Adobe Acrobat").OpenSubKey ("DC") != null) {
						ret = true;
					}
				} else {
					if (Registry.LocalMachine.OpenSubKey ("SOFTWARE").OpenSubKey ("Adobe").OpenSubKey (isReader_ ? "Acrobat Reader" : "Adobe Acrobat").OpenSubKey ("DC") != null) {
						ret = true;
					}
				}
			} catch {
				ret = false;
			}
			return ret;
		}
		/// <summary>
		/// AdobeDCの最大バージョン取得
		/// </summary>
		private static string GetAdobeDCVersion(bool isReader_, bool is64bit_){
			// Scans the Adobe ARM product entries. Only those whose ProductName matches the
			// requested product are used, and the highest major version is kept. For example,
			// ProductVersion "15.007.20033" gives 15, and then "R15" for Reader.
			int subKeyValue = 0, maxKeyValue = 0;
			string ret = "";
			try {
				if (is64bit_) {
					foreach (string adobeName in Registry.LocalMachine.OpenSubKey ("SOFTWARE").OpenSubKey ("Wow6432Node").OpenSubKey ("Adobe").OpenSubKey ("Adobe ARM").OpenSubKey ("Products").GetSubKeyNames()) {
						if (Registry.LocalMachine.OpenSubKey ("SOFTWARE").OpenSubKey ("Wow6432Node").OpenSubKey ("Adobe").OpenSubKey ("Adobe ARM").OpenSubKey ("Products").OpenSubKey(adobeName).GetValue("ProductName").ToString() == (isReader_?"ReaderServices":"AcrobatServices")) {
							// A major part that does not parse gives 0, so it cannot raise the
							// maximum.
							int.TryParse(Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Wow6432Node").OpenSubKey("Adobe").OpenSubKey("Adobe ARM").OpenSubKey("Products").OpenSubKey(adobeName).GetValue("ProductVersion").ToString().Split('.')[0], out subKeyValue);
							if (maxKeyValue < subKeyValue) maxKeyValue = subKeyValue;
						}
					}
				} else {
					foreach (string adobeName in Registry.LocalMachine.OpenSubKey ("SOFTWARE").OpenSubKey ("Adobe").OpenSubKey ("Adobe ARM").OpenSubKey ("Products").GetSubKeyNames()) {
						if (Registry.LocalMachine.OpenSubKey ("SOFTWARE").OpenSubKey ("Adobe").OpenSubKey ("Adobe ARM").OpenSubKey ("Products").OpenSubKey(adobeName).GetValue("ProductName").ToString() == (isReader_?"ReaderServices":"AcrobatServices")) {
							int.TryParse(Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Adobe").OpenSubKey("Adobe ARM").OpenSubKey("Products").OpenSubKey(adobeName).GetValue("ProductVersion").ToString().Split('.')[0], out subKeyValue);
							if (maxKeyValue < subKeyValue) maxKeyValue = subKeyValue;
						}
					}
				}
			} catch {
			}
			// An empty result from here still replaces the caller's tag in GetMaxVersion, because
			// only an exception keeps the old value.
			if (maxKeyValue > 0) {
				ret = (isReader_?"R":"A")+ maxKeyValue.ToString ();
			}

			return ret;
		}
		public static string stkOcrDlgName = String.Empty;
        /// <summary>
        /// Help file name relative to the startup folder. While it is empty, both ShowPDFHelp entry
        /// points do nothing.
        /// </summary>
        public static string pdfName = String.Empty;
    }
}
