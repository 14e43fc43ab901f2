using System.Xml.Serialization;

namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// 帳票の１つのチェック（電子申告の１項目と、その値を持つフィールド）
    /// </summary>
    public class Detail
    {
        /// <summary>フィールド番号（複数のフィールドで１項目のときは ";" 区切り）</summary>
        [XmlAttribute]
        public string Fields = "";
        /// <summary>項目名</summary>
        [XmlAttribute]
        public string Mei = "";
        /// <summary>チェックの対象</summary>
        [XmlAttribute]
        public STargets Target = STargets.国税 | STargets.地方税;
        /// <summary>利用可能文字のチェックをするか</summary>
        [XmlAttribute]
        public bool Usable = true;
        /// <summary>数値の項目か</summary>
        [XmlAttribute]
        public bool IsNum;
        /// <summary>値を画面に出さない項目か（メッセージに値を入れません）</summary>
        [XmlAttribute]
        public bool IsHide;
        /// <summary>国税の文字数（桁数）の上限（0 は上限なし）</summary>
        [XmlAttribute]
        public int SizeN;
        /// <summary>地方税の文字数（桁数）の上限（0 は上限なし）</summary>
        [XmlAttribute]
        public int SizeL;
        /// <summary>必ず入力する項目か</summary>
        [XmlAttribute]
        public bool Required;
        /// <summary>複数のフィールドの組のチェック（組、日付、電話番号）</summary>
        [XmlAttribute]
        public SCheckKind Kind = SCheckKind.項目;
        /// <summary>数値の下限（空は下限なし）</summary>
        [XmlAttribute]
        public string Min = "";
        /// <summary>数値の上限（空は上限なし）</summary>
        [XmlAttribute]
        public string Max = "";
        /// <summary>入力できるコード値（";" 区切り、空はチェックなし）</summary>
        [XmlAttribute]
        public string Codes = "";
    }
}
