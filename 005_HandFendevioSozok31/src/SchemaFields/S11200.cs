/*
 * Three field keys of form S11200, all in its D_3 group, each valued as its own name.
 */
namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 帳票 S11200 のフィールド番号（電子申告チェックの項目のキー）
    /// </summary>
    public static class S11200
    {
        public const string S11200_D_3_C14 = "S11200_D_3_C14";
        public const string S11200_D_3_C15 = "S11200_D_3_C15";
        public const string S11200_D_3_C16 = "S11200_D_3_C16";
    }
}
