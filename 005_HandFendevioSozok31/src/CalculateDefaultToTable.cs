using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 選択画面などの作業表の内容を本来の表に書き戻す処理
    /// </summary>
    public static class CalculateDefaultToTable
    {
        /// <summary>
        /// 選択作業表（WSELTB1）で選んだ小規模宅地等の区分（C202）と面積（C204）を、財産リストの行（C1=C1_）に書き戻す。
        /// 付表２の１の２の作成（CalculateCommon.F11MakeButtonClick）が直接写すのと同じ欄で、一の宅地の作成から呼ばれる
        /// </summary>
        public static void F11Jyoho_POST(DataManager D, int C1_)
        {
            DB.SZAIRI1Row SZAIRI1Row_ = null;
            DataRow[] rows = null;
            try
            {
                SZAIRI1Row_ = CalculateCommon.IsSZAIRI1Row(D, C1_);
                rows = (D.T as DB).WSELTB1.Select("C1=" + C1_.ToString());
                if (SZAIRI1Row_ == null || rows.Length == 0) return;

                SZAIRI1Row_.BeginEdit();
                SZAIRI1Row_.C202 = ((DB.WSELTB1Row)rows[0]).C202;
                SZAIRI1Row_.C204 = ((DB.WSELTB1Row)rows[0]).C204;
                SZAIRI1Row_.EndEdit();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
