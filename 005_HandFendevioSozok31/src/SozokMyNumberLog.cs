/*
 * Writes personal-number access logs for the inheritance tax program through one shared
 * MahoujinLogControl. LogControl creates that instance on first use, reading the log folder from
 * the personal-number settings, and stores it in MahoujinLogControl.IsMahoujinLogControl so that
 * later calls and other users of that static reuse it. WriteBackupRestoreLog turns backup result
 * rows into a data source for the control, and WritePrintLog logs each drawn form that wrote a
 * personal number.
 */
using System;
using System.IO;
using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.MahoujinCipher;
using Hand.Fendevio.MahoujinCommon2;
using Hand.Fendevio.MahoujinLog;
using Infragistics.Win.UltraWinDataSource;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// マイナンバーのアクセスログ（MahoujinLogControl）を相続税（税法 4）で使う。
    /// 保存先は MyNumber.setting の LogDirectory、無ければ共通のフォルダの MyNumberLog
    /// </summary>
    public static class SozokMyNumberLog
    {
        /// <summary>税法：相続税</summary>
        public const int ZEIHO_SOZOK = 4;
        /// <summary>マイナンバー入力の表の名前（ログの詳細）</summary>
        public const string TABLE_NAME = "相続人情報";

        /// <summary>
        /// 共有のログ（MahoujinLogControl.IsMahoujinLogControl）。無ければ作る
        /// </summary>
        public static MahoujinLogControl LogControl
        {
            get
            {
                // Only the first access builds the control; once the static is set, later changes
                // to the settings file are not read again.
                if (MahoujinLogControl.IsMahoujinLogControl == null)
                {
                    MahoujinLogControl log = new MahoujinLogControl(false, ZEIHO_SOZOK, "31");
                    MynumberConfigManager config = MynumberConfigManager.GetInstance();
                    config.Load();
                    string folder = config.Setting.LogDirectory;
                    if (string.IsNullOrEmpty(folder))
                    {
                        folder = Path.Combine(FendevioCommonConfigManager.GetInstance().CommonDirectory, "MyNumberLog");
                        // CreateDirectory does nothing when the folder already exists. Only the
                        // fallback folder is created here; a configured LogDirectory is used as
                        // given.
                        Directory.CreateDirectory(folder);
                    }
                    log.IsMyNumberFolderPath = folder;
                    log.IsUserName = Environment.UserName;
                    MahoujinLogControl.IsMahoujinLogControl = log;
                }
                return MahoujinLogControl.IsMahoujinLogControl;
            }
        }

        /// <summary>
        /// バックアップ・リストアしたデータ（LOGLST の1行が1件）をログに書く。
        /// 登録数とクラウドは案件のパスワードで暗号化したデータの中にあって読めないので、空にする
        /// </summary>
        public static void WriteBackupRestoreLog(FormBackup formBackup_)
        {
            UltraDataSource uds = new UltraDataSource();
            // All seven columns are typed as string; each LOGLST row fills five of them, and
            // Zeimoku is always 相続税.
            foreach (string key in new string[] { "Result", "Zeimoku", "NozeishaNo", "NozeishaName", "FileName", "TourokuSu", "Cloud" })
            {
                uds.Band.Columns.AddRange(new object[] { new UltraDataColumn(key) { DataType = typeof(string) } });
            }
            foreach (BackupDB.LOGLSTRow row in formBackup_.Result.LOGLST.Rows)
            {
                UltraDataRow r = uds.Rows.Add();
                r.SetCellValue("Result", row.RESULT);
                r.SetCellValue("Zeimoku", "相続税");
                r.SetCellValue("NozeishaNo", row.NO);
                r.SetCellValue("NozeishaName", row.NAME);
                r.SetCellValue("FileName", row.FILENAME);
            }
            LogControl.ExecWriteMyNumberBackupRestoreLog(uds, formBackup_.SrcFolder, formBackup_.DestFolder, formBackup_.IsBackup);
        }

        /// <summary>
        /// 印刷・プレビューで個人番号を描いた帳票をログに書く（手元のマイナンバーなら「ローカル」、クラウドのものなら「クラウド」の印刷）
        /// </summary>
        public static void WritePrintLog(HandDocument doc_, DataManager D)
        {
            // An X_Cloud of 0 selects the local print log type, and any other value selects the
            // cloud type.
            MahoujinMyNumberLogType type = D.CipherD["X_Cloud"].I == 0
                ? MahoujinMyNumberLogType.共通＿CSVデータをローカルへ送る_印刷
                : MahoujinMyNumberLogType.共通＿CSVデータをクラウドへ送る_印刷;
            foreach (DrawMyNumberCls draw in doc_.DrawMyNumberDictionary.Values)
            {
                // Drawers that did not write a personal number are skipped. Each logged entry
                // carries X_DataID plus the drawer's ID, document name and print action.
                if (draw.IsMyNumberWrite)
                {
                    LogControl.ExecWriteMLog_Print(type, D["X_DataID"].S, new string[] { draw.ID, draw.DocumentName, draw.PrintAction.ToString() });
                }
            }
        }
    }
}
