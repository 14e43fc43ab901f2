/*
 * Field keys of form KZDIRS, each value equal to its name. The column numbers come in three runs,
 * C11 to C13, C18 to C20 and C35 to C37, and KZDIRZ carries the same nine numbers.
 */
namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 帳票 KZDIRS のフィールド番号（電子申告チェックの項目のキー）
    /// </summary>
    public static class KZDIRS
    {
        public const string KZDIRS_D_1_C11 = "KZDIRS_D_1_C11";
        public const string KZDIRS_D_1_C12 = "KZDIRS_D_1_C12";
        public const string KZDIRS_D_1_C13 = "KZDIRS_D_1_C13";
        public const string KZDIRS_D_1_C18 = "KZDIRS_D_1_C18";
        public const string KZDIRS_D_1_C19 = "KZDIRS_D_1_C19";
        public const string KZDIRS_D_1_C20 = "KZDIRS_D_1_C20";
        public const string KZDIRS_D_1_C35 = "KZDIRS_D_1_C35";
        public const string KZDIRS_D_1_C36 = "KZDIRS_D_1_C36";
        public const string KZDIRS_D_1_C37 = "KZDIRS_D_1_C37";
    }
}
