using System.Collections.Generic;
using System.Xml.Serialization;

namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// １枚の帳票のチェック
    /// </summary>
    public class Tyohyo
    {
        /// <summary>帳票ID</summary>
        [XmlAttribute]
        public string ID = "";
        /// <summary>どの電子申告に出す帳票か</summary>
        [XmlAttribute]
        public STargets Target = STargets.国税 | STargets.地方税;
        /// <summary>贈与税の電子申告の帳票か（false は相続税）</summary>
        [XmlAttribute]
        public bool IsZouyo;
        /// <summary>画面の項目のチェック</summary>
        [XmlArrayItem("Detail")]
        public List<Detail> Items = new List<Detail>();
        /// <summary>明細行のチェック</summary>
        public TyohyoDB DB = new TyohyoDB();
    }
}
