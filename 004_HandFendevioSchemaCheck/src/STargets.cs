/*
 * Flags enum, so both targets combine to 3, and なし means none.
 */
using System;

namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// チェックの対象（国税の電子申告、地方税の電子申告）
    /// </summary>
    [Flags]
    public enum STargets
    {
        なし = 0,
        国税 = 1,
        地方税 = 2,
    }
}
