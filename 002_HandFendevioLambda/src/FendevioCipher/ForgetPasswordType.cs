namespace Hand.Fendevio.FendevioCipher {
	/// <summary>
	/// サインインの画面の「パスワードを忘れた」の案内先。Myna：マイナンバーのクラウド
	/// </summary>
	public enum ForgetPasswordType {
		Myna,
	}
}
