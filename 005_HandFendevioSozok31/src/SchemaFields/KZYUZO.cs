/*
 * Field keys of form KZYUZO as constants equal to their names, in two pairs: C16 and C17, and C24
 * and C25.
 */
namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 帳票 KZYUZO のフィールド番号（電子申告チェックの項目のキー）
    /// </summary>
    public static class KZYUZO
    {
        public const string KZYUZO_D_1_C16 = "KZYUZO_D_1_C16";
        public const string KZYUZO_D_1_C17 = "KZYUZO_D_1_C17";
        public const string KZYUZO_D_1_C24 = "KZYUZO_D_1_C24";
        public const string KZYUZO_D_1_C25 = "KZYUZO_D_1_C25";
    }
}
