/*
 * Field keys of form KZTPS1, each value equal to its name. KZTPS2, KZTPZ1 and KZTPZ2 list exactly
 * the same twelve column numbers, so the four classes differ only in the prefix of each key.
 */
namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 帳票 KZTPS1 のフィールド番号（電子申告チェックの項目のキー）
    /// </summary>
    public static class KZTPS1
    {
        public const string KZTPS1_D_1_C24 = "KZTPS1_D_1_C24";
        public const string KZTPS1_D_1_C25 = "KZTPS1_D_1_C25";
        public const string KZTPS1_D_1_C26 = "KZTPS1_D_1_C26";
        public const string KZTPS1_D_1_C31 = "KZTPS1_D_1_C31";
        public const string KZTPS1_D_1_C32 = "KZTPS1_D_1_C32";
        public const string KZTPS1_D_1_C33 = "KZTPS1_D_1_C33";
        public const string KZTPS1_D_1_C36 = "KZTPS1_D_1_C36";
        public const string KZTPS1_D_1_C37 = "KZTPS1_D_1_C37";
        public const string KZTPS1_D_1_C38 = "KZTPS1_D_1_C38";
        public const string KZTPS1_D_1_C46 = "KZTPS1_D_1_C46";
        public const string KZTPS1_D_1_C47 = "KZTPS1_D_1_C47";
        public const string KZTPS1_D_1_C48 = "KZTPS1_D_1_C48";
    }
}
