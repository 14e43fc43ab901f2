/*
 * Holds the field keys of form HTOTI1 as constants whose value always equals their own name, so
 * callers can refer to a field by a compiler-checked identifier instead of a string literal.
 */
namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 帳票 HTOTI1 のフィールド番号（電子申告チェックの項目のキー）
    /// </summary>
    public static class HTOTI1
    {
        /// <summary>
        /// Keys share one pattern: the form name, D with a number, then C with a number. Here every
        /// key is in the D_1 group.
        /// </summary>
        public const string HTOTI1_D_1_C117 = "HTOTI1_D_1_C117";
        public const string HTOTI1_D_1_C118 = "HTOTI1_D_1_C118";
        public const string HTOTI1_D_1_C127 = "HTOTI1_D_1_C127";
        public const string HTOTI1_D_1_C128 = "HTOTI1_D_1_C128";
        public const string HTOTI1_D_1_C137 = "HTOTI1_D_1_C137";
        public const string HTOTI1_D_1_C138 = "HTOTI1_D_1_C138";
        public const string HTOTI1_D_1_C211 = "HTOTI1_D_1_C211";
        public const string HTOTI1_D_1_C212 = "HTOTI1_D_1_C212";
        public const string HTOTI1_D_1_C213 = "HTOTI1_D_1_C213";
        public const string HTOTI1_D_1_C215 = "HTOTI1_D_1_C215";
        public const string HTOTI1_D_1_C216 = "HTOTI1_D_1_C216";
        public const string HTOTI1_D_1_C221 = "HTOTI1_D_1_C221";
        public const string HTOTI1_D_1_C222 = "HTOTI1_D_1_C222";
        public const string HTOTI1_D_1_C223 = "HTOTI1_D_1_C223";
        public const string HTOTI1_D_1_C224 = "HTOTI1_D_1_C224";
        public const string HTOTI1_D_1_C225 = "HTOTI1_D_1_C225";
    }
}
