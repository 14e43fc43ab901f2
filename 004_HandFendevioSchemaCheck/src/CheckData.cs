/*
 * Holds one field's value and attribute for the checks. A null value becomes empty, so the checks
 * can trim and compare it without null tests.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// チェックする１項目の値と属性
    /// </summary>
    public class CheckData
    {
        /// <summary>値</summary>
        public string Value;
        /// <summary>属性（DoNotEdit の項目はチェックしません）</summary>
        public FieldAttribute A;

        public CheckData(string value_, FieldAttribute a_)
        {
            this.Value = value_ ?? "";
            this.A = a_;
        }
    }
}
