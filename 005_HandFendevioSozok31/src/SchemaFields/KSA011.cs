/*
 * Field keys of form KSA011, each constant's value identical to its name.
 */
namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 帳票 KSA011 のフィールド番号（電子申告チェックの項目のキー）
    /// </summary>
    public static class KSA011
    {
        public const string KSA011_D_1_C103 = "KSA011_D_1_C103";
        public const string KSA011_D_1_C104 = "KSA011_D_1_C104";
        public const string KSA011_D_1_C204 = "KSA011_D_1_C204";
    }
}
