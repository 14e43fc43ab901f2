/*
 * Serializable entry keyed by FieldNo, holding two lists of SizeClass, N and L, each serialized as
 * Size elements. MojiSizeCollection indexes these entries by FieldNo.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// １つのフィールドを変えたときに文字数を確かめるフィールド（国税 N、地方税 L）
    /// </summary>
    public class MojiSizeClass
    {
        /// <summary>変えたフィールド</summary>
        [XmlAttribute]
        public string FieldNo = "";
        [XmlArrayItem("Size")]
        public List<SizeClass> N = new List<SizeClass>();
        [XmlArrayItem("Size")]
        public List<SizeClass> L = new List<SizeClass>();
    }
}
