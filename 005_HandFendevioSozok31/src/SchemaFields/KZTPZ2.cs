/*
 * Field keys of form KZTPZ2, each value equal to its name, with the same twelve column numbers as
 * KZTPZ1. Every value starts with KZTPZ2, so keys for these look-alike forms never collide.
 */
namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 帳票 KZTPZ2 のフィールド番号（電子申告チェックの項目のキー）
    /// </summary>
    public static class KZTPZ2
    {
        public const string KZTPZ2_D_1_C24 = "KZTPZ2_D_1_C24";
        public const string KZTPZ2_D_1_C25 = "KZTPZ2_D_1_C25";
        public const string KZTPZ2_D_1_C26 = "KZTPZ2_D_1_C26";
        public const string KZTPZ2_D_1_C31 = "KZTPZ2_D_1_C31";
        public const string KZTPZ2_D_1_C32 = "KZTPZ2_D_1_C32";
        public const string KZTPZ2_D_1_C33 = "KZTPZ2_D_1_C33";
        public const string KZTPZ2_D_1_C36 = "KZTPZ2_D_1_C36";
        public const string KZTPZ2_D_1_C37 = "KZTPZ2_D_1_C37";
        public const string KZTPZ2_D_1_C38 = "KZTPZ2_D_1_C38";
        public const string KZTPZ2_D_1_C46 = "KZTPZ2_D_1_C46";
        public const string KZTPZ2_D_1_C47 = "KZTPZ2_D_1_C47";
        public const string KZTPZ2_D_1_C48 = "KZTPZ2_D_1_C48";
    }
}
