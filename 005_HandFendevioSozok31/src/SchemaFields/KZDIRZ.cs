/*
 * Field keys of form KZDIRZ, each value equal to its name. The form has the same nine columns as
 * KZDIRS plus C49, C61 and C73, and since the prefix is part of every value, a KZDIRS key never
 * matches a KZDIRZ field.
 */
namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 帳票 KZDIRZ のフィールド番号（電子申告チェックの項目のキー）
    /// </summary>
    public static class KZDIRZ
    {
        public const string KZDIRZ_D_1_C11 = "KZDIRZ_D_1_C11";
        public const string KZDIRZ_D_1_C12 = "KZDIRZ_D_1_C12";
        public const string KZDIRZ_D_1_C13 = "KZDIRZ_D_1_C13";
        public const string KZDIRZ_D_1_C18 = "KZDIRZ_D_1_C18";
        public const string KZDIRZ_D_1_C19 = "KZDIRZ_D_1_C19";
        public const string KZDIRZ_D_1_C20 = "KZDIRZ_D_1_C20";
        public const string KZDIRZ_D_1_C35 = "KZDIRZ_D_1_C35";
        public const string KZDIRZ_D_1_C36 = "KZDIRZ_D_1_C36";
        public const string KZDIRZ_D_1_C37 = "KZDIRZ_D_1_C37";
        public const string KZDIRZ_D_1_C49 = "KZDIRZ_D_1_C49";
        public const string KZDIRZ_D_1_C61 = "KZDIRZ_D_1_C61";
        public const string KZDIRZ_D_1_C73 = "KZDIRZ_D_1_C73";
    }
}
