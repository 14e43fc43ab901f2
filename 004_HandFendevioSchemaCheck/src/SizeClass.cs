/*
 * Holds one field number and the character limit that applies to it, both read from XML
 * attributes.
 */
using System.Xml.Serialization;

namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// 文字数の上限がかかるフィールドとその上限
    /// </summary>
    public class SizeClass
    {
        [XmlAttribute]
        public string FieldNo = "";
        [XmlAttribute]
        public int Size;
    }
}
