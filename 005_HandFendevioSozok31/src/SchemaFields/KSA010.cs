/*
 * Field keys of form KSA010 as constants equal to their names; C103 and C104 appear in both the
 * D_2 and the D_3 groups.
 */
namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 帳票 KSA010 のフィールド番号（電子申告チェックの項目のキー）
    /// </summary>
    public static class KSA010
    {
        public const string KSA010_D_3_C103 = "KSA010_D_3_C103";
        public const string KSA010_D_2_C103 = "KSA010_D_2_C103";
        public const string KSA010_D_2_C104 = "KSA010_D_2_C104";
        public const string KSA010_D_3_C104 = "KSA010_D_3_C104";
    }
}
