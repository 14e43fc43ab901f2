using System.Xml.Serialization;

namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// 電子申告のスキーマから作ったチェックの定義（SchemaCheck.xml の内容）
    /// </summary>
    [XmlRoot("SchemaCheck")]
    public class SchemaClass
    {
        /// <summary>帳票ごとのチェック</summary>
        [XmlArrayItem("Tyohyo")]
        public TyohyoCollection Tyohyos = new TyohyoCollection();
        /// <summary>フィールドごとの文字数のチェック</summary>
        [XmlArrayItem("MojiSize")]
        public MojiSizeCollection MojiSizes = new MojiSizeCollection();
    }
}
