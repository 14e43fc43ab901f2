/*
 * Field keys of form KZTPS2, each value equal to its name, with the same twelve column numbers as
 * KZTPS1. Every value starts with KZTPS2, so keys for the two forms never collide.
 */
namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 帳票 KZTPS2 のフィールド番号（電子申告チェックの項目のキー）
    /// </summary>
    public static class KZTPS2
    {
        public const string KZTPS2_D_1_C24 = "KZTPS2_D_1_C24";
        public const string KZTPS2_D_1_C25 = "KZTPS2_D_1_C25";
        public const string KZTPS2_D_1_C26 = "KZTPS2_D_1_C26";
        public const string KZTPS2_D_1_C31 = "KZTPS2_D_1_C31";
        public const string KZTPS2_D_1_C32 = "KZTPS2_D_1_C32";
        public const string KZTPS2_D_1_C33 = "KZTPS2_D_1_C33";
        public const string KZTPS2_D_1_C36 = "KZTPS2_D_1_C36";
        public const string KZTPS2_D_1_C37 = "KZTPS2_D_1_C37";
        public const string KZTPS2_D_1_C38 = "KZTPS2_D_1_C38";
        public const string KZTPS2_D_1_C46 = "KZTPS2_D_1_C46";
        public const string KZTPS2_D_1_C47 = "KZTPS2_D_1_C47";
        public const string KZTPS2_D_1_C48 = "KZTPS2_D_1_C48";
    }
}
