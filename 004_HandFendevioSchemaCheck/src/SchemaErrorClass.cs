using System.Data;

namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// 一括チェックで見つかった１つのエラー（エラー一覧の１行、選ぶとその帳票の項目を開きます）
    /// </summary>
    public class SchemaErrorClass
    {
        /// <summary>帳票ID</summary>
        public string ID = "";
        /// <summary>帳票の区分（帳票メニューのキーは ID_区分）</summary>
        public string Kubun = "";
        /// <summary>帳票メニューの名前</summary>
        public string Text = "";
        /// <summary>一覧に出す帳票名</summary>
        public string TyohyoName = "";
        /// <summary>エラーのフィールド番号</summary>
        public string FieldNo = "";
        /// <summary>項目名</summary>
        public string Mei = "";
        /// <summary>エラーの内容</summary>
        public string Message = "";
        /// <summary>明細行の VIEWIDX（画面の項目は -1）</summary>
        public int ViewIdx = -1;
        /// <summary>帳票を作る人（受贈者・相続人）のキー C2（無ければ -1）</summary>
        public int Key1 = -1;
        /// <summary>行が別の人のもの（特例の受贈者など）のときその行のキー C2（無ければ -1）</summary>
        public int Key2 = -1;
        /// <summary>明細行の表示順（画面の項目は -1）</summary>
        public int SortNum = -1;
        /// <summary>エラーの明細行（画面の項目は null）</summary>
        public DataRow Row;
    }
}
