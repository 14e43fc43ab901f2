/*
 * Builds the text of a read-only box once, in OnLoad. The text lists the version of the executable
 * and of each library, each taken from the assembly that defines a known type in it, followed by
 * the data version and the license status. LicenseDataManager must therefore be set before the
 * form is shown. When dataManager is null the data lines are left out, and when the license object
 * is null its line is left out.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// バージョン情報。プログラムと各 DLL の版（アセンブリの版のまま）、データの版、ライセンスの情報を出す
	/// </summary>
	public class FormVersionInfo : Form
	{
		private DataManager dataManager;
		private PictureBox pictureBoxIcon = new PictureBox();
		private TextBox textBoxInfo = new TextBox();
		private Button buttonOK = new Button();

		public FormVersionInfo(DataManager dataManager_)
		{
			this.dataManager = dataManager_;
			this.Text = "バージョン情報";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(460, 300);
			this.pictureBoxIcon.SetBounds(12, 12, 48, 48);
			this.pictureBoxIcon.SizeMode = PictureBoxSizeMode.CenterImage;
			this.textBoxInfo.SetBounds(72, 12, 376, 236);
			this.textBoxInfo.Multiline = true;
			this.textBoxInfo.ReadOnly = true;
			this.textBoxInfo.ScrollBars = ScrollBars.Vertical;
			this.buttonOK.Text = "OK";
			this.buttonOK.SetBounds(360, 262, 88, 26);
			this.buttonOK.DialogResult = DialogResult.OK;
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonOK;
			this.Controls.AddRange(new Control[] { this.pictureBoxIcon, this.textBoxInfo, this.buttonOK });
		}

		/// <summary>ライセンスの情報（表示するだけ）</summary>
		public LicenseDataManager LicenseDataManager { get; set; }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The program icon is optional; without it the picture box stays empty.
			if (LambdaMainProperty.ProgramIcon != null) this.pictureBoxIcon.Image = LambdaMainProperty.ProgramIcon.ToBitmap();
			string nl = Environment.NewLine;
			string text = "Sozoku31.exe　" + ProgramVersion + nl
				+ "Lambda.dll　" + LambdaDLLVersion + nl
				+ "Print.dll　" + PrintDLLVersion + nl
				+ "DenshiMaster.dll　" + DenshiMasterDLLVersion + nl
				+ "FendevioCommon.dll　" + FendevioCommonDLLVersion + nl;
			if (this.dataManager != null)
			{
				text += nl + "データのバージョン　" + this.dataManager.Version + nl;
				// The open file's X_Version is read only while data is alive. With no data open,
				// only the data version the program expects is shown.
				if (this.dataManager.IsDataAlive) text += "開いているデータ　" + this.dataManager["X_Version"].S + nl;
			}
			if (this.LicenseDataManager != null) text += nl + this.LicenseDataManager.StatusText + nl;
			this.textBoxInfo.Text = text;
		}

		/// <summary>アセンブリの版</summary>
		private static string AssemblyVersion(Type type_)
		{
			return type_.Assembly.GetName().Version.ToString();
		}

		/// <summary>プログラム（Sozoku31.exe）の版</summary>
		public static string ProgramVersion
		{
			get { return AssemblyVersion(typeof(FormVersionInfo)); }
		}

		/// <summary>枠組み（Lambda.dll）の版</summary>
		public static string LambdaDLLVersion
		{
			get { return AssemblyVersion(typeof(DataManager)); }
		}

		/// <summary>印刷（Print.dll）の版。印刷の部品の入ったアセンブリの版</summary>
		public static string PrintDLLVersion
		{
			get { return AssemblyVersion(typeof(Hand.Fendevio.Lambda.Print.OutRecClass)); }
		}

		/// <summary>電子申告のマスタ（プログラムのフォルダの DenshiMaster.dll）の版。無ければ空</summary>
		public static string DenshiMasterDLLVersion
		{
			get
			{
				string path = System.IO.Path.Combine(Application.StartupPath, "DenshiMaster.dll");
				// GetAssemblyName reads the version from the file's metadata without loading the
				// assembly into the process. A missing file yields an empty string, so the line
				// still appears with no version after it.
				return System.IO.File.Exists(path) ? AssemblyName.GetAssemblyName(path).Version.ToString() : string.Empty;
			}
		}

		/// <summary>製品共通（FendevioCommon.dll）の版</summary>
		public static string FendevioCommonDLLVersion
		{
			get { return AssemblyVersion(typeof(Hand.Fendevio.FendevioCommon2.FendevioCommonConfigManager)); }
		}
	}
}
