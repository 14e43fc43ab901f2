/*
 * Three field keys of form KSOZK1, all in its D_1 group, each valued as its own name.
 */
namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 帳票 KSOZK1 のフィールド番号（電子申告チェックの項目のキー）
    /// </summary>
    public static class KSOZK1
    {
        public const string KSOZK1_D_1_C18 = "KSOZK1_D_1_C18";
        public const string KSOZK1_D_1_C19 = "KSOZK1_D_1_C19";
        public const string KSOZK1_D_1_C26 = "KSOZK1_D_1_C26";
    }
}
