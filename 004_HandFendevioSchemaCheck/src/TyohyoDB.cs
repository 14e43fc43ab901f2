/*
 * Holds the detail-row checks as a list whose elements are serialized under the name Detail.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// 帳票の明細行（テーブルの行）のチェック
    /// </summary>
    public class TyohyoDB
    {
        [XmlArrayItem("Detail")]
        public List<Detail> Items = new List<Detail>();
    }
}
