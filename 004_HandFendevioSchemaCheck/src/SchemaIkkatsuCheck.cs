/*
 * Runs the schema check over every tyohyo that is both in the menu tree and in the definitions,
 * collects SchemaErrorClass rows, and hands them to AfterExecute at the end. GetTargetTyohyos
 * picks the tyohyo from the tree; Execute then checks screen items through the DataManager and
 * detail rows through the GetSeqRows and onGetDatas_Sozok delegates. Each value set goes to
 * CheckDetail, which runs the checks in a fixed order and adds one error per failed check. Every
 * public delegate is optional: a null one is skipped or replaced by the matching SchemaUtility
 * method.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infragistics.Win.UltraWinTree;

using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// 電子申告のスキーマによる一括チェック。帳票メニューに出ている帳票のうち、
    /// チェックの定義（SchemaClass）がある帳票の項目と明細行を調べ、エラーの一覧を AfterExecute に渡します。
    /// </summary>
    public class SchemaIkkatsuCheck
    {
        /// <summary>
        /// 帳票ごとのチェック（false の帳票はチェックしません）
        /// </summary>
        public delegate bool InvokeTyohyoKobetu(string ID_, string kubun_, ref STargets target_);
        /// <summary>
        /// Called once per tyohyo with a target already narrowed to 国税. It may narrow the target
        /// further through ref; a false return and a resulting なし both skip the whole tyohyo.
        /// </summary>
        public InvokeTyohyoKobetu TyohyoKobetuCheck;
        /// <summary>
        /// 行ごとのチェック（false の行・項目はチェックしません）
        /// </summary>
        public delegate bool InvokeRowKobetu(string ID_, DataRow row_, string fields_, ref STargets target_, bool isIkkatu_);
        /// <summary>
        /// Called once per detail row and definition with isIkkatu_ true. A false return or a
        /// rowTarget of なし skips only that row for that definition, and the narrowed target is what
        /// CheckDetail gets.
        /// </summary>
        public InvokeRowKobetu RowKobetuCheck;
        /// <summary>
        /// 帳票を作る人の行（帳票ID → 行、null は人ごとでない帳票）
        /// </summary>
        public delegate Dictionary<string, DataRow[]> InvokeGetSeqRows(string ID_);
        /// <summary>
        /// Only the entry under the tyohyo's own ID is used. When the delegate is null or has no
        /// such entry, detail rows are checked once with a null person row.
        /// </summary>
        public InvokeGetSeqRows GetSeqRows;
        /// <summary>
        /// 帳票の明細行（テーブル名 → 行）。row_ は帳票を作る人の行（人ごとでない帳票は null）
        /// </summary>
        public delegate Dictionary<string, DataRow[]> InvokeGetDatas_Sozok(string ID_, DataRow row_);
        /// <summary>
        /// Keys must be table names built from the first and third parts of a field number. A null
        /// delegate gives an empty map, so no detail row is checked.
        /// </summary>
        public InvokeGetDatas_Sozok onGetDatas_Sozok;
        /// <summary>
        /// チェックの完了
        /// </summary>
        public delegate void InvokeAfterExecute(bool isReCalc_, SchemaErrorClass[] errorList_);
        /// <summary>
        /// Called once at the end of Execute, also when the array is empty.
        /// </summary>
        public InvokeAfterExecute AfterExecute;
        /// <summary>
        /// 文字数（桁数）のチェック
        /// </summary>
        public delegate string CheckMojiSize_Sozok(Detail detail_, STargets target_, CheckData[] data_);
        /// <summary>
        /// When set, replaces SchemaUtility.CheckMojiSize_Sozok and receives all values instead of
        /// only the first.
        /// </summary>
        public CheckMojiSize_Sozok onCheckMojiSize_Sozok;
        /// <summary>
        /// 組、必須、日付、電話番号のチェック
        /// </summary>
        public delegate string CheckGroup_Sozok(Detail detail_, CheckData[] data_);
        public CheckGroup_Sozok onCheckGroup_Sozok;
        /// <summary>
        /// Each of these, when set, replaces the SchemaUtility method for that check.
        /// onCheckRequired runs only for Required definitions.
        /// </summary>
        public CheckGroup_Sozok onCheckRequired;
        public CheckGroup_Sozok onCheckDate;
        public CheckGroup_Sozok onCheckTelNum;
        /// <summary>
        /// 一覧に出す帳票名
        /// </summary>
        public delegate string InvokeGetTyohyoName_Sozok(string id_, string kubun_, string text_);
        /// <summary>
        /// With no handler attached, the menu node text is used as TyohyoName.
        /// </summary>
        public event InvokeGetTyohyoName_Sozok onGetTyohyoName_Sozok;

        /// <summary>
        /// Set once in the constructor. GetTargetTyohyos needs the tree and the definitions, and
        /// Execute also reads screen values through D.
        /// </summary>
        private SchemaClass camelSchemaClass;
        private DataManager D;
        private UltraTree camelTree;

        public SchemaIkkatsuCheck(SchemaClass schemaClass_, DataManager dataManager_, UltraTree tree_)
        {
            camelSchemaClass = schemaClass_;
            D = dataManager_;
            camelTree = tree_;
        }

        /// <summary>
        /// チェックする帳票（帳票メニューに出ている順の ID、区分、名前）
        /// </summary>
        public List<string[]> GetTargetTyohyos(bool isSozok_)
        {
            List<string[]> list = new List<string[]>();
            // Only the children of top-level nodes are visited; top-level nodes and deeper nodes
            // are never taken as tyohyo.
            foreach (UltraTreeNode parent in camelTree.Nodes)
            {
                foreach (UltraTreeNode node in parent.Nodes)
                {
                    // キーは ID_区分
                    int index = node.Key.IndexOf('_');
                    // A key without '_' (-1) or starting with it (0) has no ID, so the node is
                    // skipped.
                    if (index <= 0)
                    {
                        continue;
                    }
                    string id = node.Key.Substring(0, index);
                    // The != picks definitions with IsZouyo false for 相続税 and true for 贈与税. An ID
                    // appearing under several nodes gives several entries.
                    if (camelSchemaClass.Tyohyos.Contains(id) && camelSchemaClass.Tyohyos[id].IsZouyo != isSozok_)
                    {
                        // Everything after the first '_' is the kubun, so key "A_B_C" gives ID "A"
                        // and kubun "B_C".
                        list.Add(new string[] { id, node.Key.Substring(index + 1), node.Text });
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 一括チェック。相続税・贈与税は国税の電子申告（e-Tax）だけが対象です
        /// </summary>
        /// <param name="isSozok_">相続税のチェックか（false は贈与税）</param>
        /// <param name="isReCalc_">チェックの後に全計算するか（AfterExecute に渡します）</param>
        public void Execute(bool isSozok_, bool isReCalc_)
        {
            List<SchemaErrorClass> errors = new List<SchemaErrorClass>();
            foreach (string[] tyohyo in GetTargetTyohyos(isSozok_))
            {
                // The lookup cannot miss, because GetTargetTyohyos kept only IDs contained in
                // Tyohyos.
                Tyohyo t = camelSchemaClass.Tyohyos[tyohyo[0]];
                // Only the 国税 bit survives, so a definition targeting 地方税 alone gives なし and is
                // skipped.
                STargets target = t.Target & STargets.国税;
                // && binds tighter than ||: the tyohyo is skipped when it has no 国税 target, when
                // the callback returns false, or when the callback cleared the target through ref.
                if (target == STargets.なし || TyohyoKobetuCheck != null && !TyohyoKobetuCheck(t.ID, tyohyo[1], ref target) || target == STargets.なし)
                {
                    continue;
                }
                // Carries the tyohyo-level columns that CheckDetail copies into every error it
                // creates for this tyohyo.
                SchemaErrorClass template = new SchemaErrorClass();
                template.ID = t.ID;
                template.Kubun = tyohyo[1];
                template.Text = tyohyo[2];
                template.TyohyoName = onGetTyohyoName_Sozok != null ? onGetTyohyoName_Sozok(t.ID, tyohyo[1], tyohyo[2]) : tyohyo[2];

                // 画面の項目
                foreach (Detail detail in t.Items)
                {
                    List<CheckData> data = new List<CheckData>();
                    foreach (string field in detail.Fields.Split(';'))
                    {
                        // Empty parts of Fields, as in "a;;b", become empty DoNotEdit entries.
                        // This keeps positions in data aligned with the definition (CheckDate
                        // relies on this), and every check skips those entries.
                        data.Add(field == "" ? new CheckData("", FieldAttribute.DoNotEdit) : new CheckData(D[field].S, D[field].A));
                    }
                    // Screen items have no row, so the person row and the row are null and the
                    // sort number is -1.
                    CheckDetail(errors, template, detail, target, data.ToArray(), null, null, -1);
                }

                // A tyohyo without row definitions ends here, after its screen items.
                if (t.DB.Items.Count == 0)
                {
                    continue;
                }
                // 明細行（人ごとの帳票は人ごとに）
                DataRow[] seqRows = null;
                if (GetSeqRows != null)
                {
                    Dictionary<string, DataRow[]> seq = GetSeqRows(t.ID);
                    if (seq.ContainsKey(t.ID))
                    {
                        seqRows = seq[t.ID];
                    }
                }
                // A tyohyo that is not per person runs this loop once with a null row, which
                // onGetDatas_Sozok receives as row_.
                foreach (DataRow seqRow in seqRows ?? new DataRow[] { null })
                {
                    Dictionary<string, DataRow[]> datas = onGetDatas_Sozok != null ? onGetDatas_Sozok(t.ID, seqRow) : new Dictionary<string, DataRow[]>();
                    foreach (Detail detail in t.DB.Items)
                    {
                        // フィールド番号は 帳票ID_D_テーブル番号_列名（テーブル名は 帳票ID + テーブル番号）
                        string[] fields = detail.Fields.Split(';');
                        // Parts are split by '_': field number "T1_D_2_C5" gives table "T12", and
                        // later column "C5".
                        string[] first = Array.Find(fields, f => f != "").Split('_');
                        string tableName = first[0] + first[2];
                        if (!datas.ContainsKey(tableName))
                        {
                            continue;
                        }
                        DataRow[] rows = datas[tableName];
                        for (int i = 0; i < rows.Length; i++)
                        {
                            // Each row starts again from the tyohyo target, so one row's narrowing
                            // does not carry over to the next.
                            STargets rowTarget = target;
                            if (RowKobetuCheck != null && !RowKobetuCheck(t.ID, rows[i], detail.Fields, ref rowTarget, true) || rowTarget == STargets.なし)
                            {
                                continue;
                            }
                            List<CheckData> data = new List<CheckData>();
                            foreach (string field in fields)
                            {
                                // The fourth part of each field number is the column read from the
                                // row.
                                data.Add(field == "" ? new CheckData("", FieldAttribute.DoNotEdit) : GetRowData(rows[i], field.Split('_')[3]));
                            }
                            // The row index becomes the error's SortNum, and the person row lets
                            // CheckDetail fill the person keys.
                            CheckDetail(errors, template, detail, rowTarget, data.ToArray(), seqRow, rows[i], i);
                        }
                    }
                }
            }

            if (AfterExecute != null)
            {
                AfterExecute(isReCalc_, errors.ToArray());
            }
        }

        /// <summary>
        /// 明細行の値と属性（属性の列 A_ が無い行は入力の項目とします）
        /// </summary>
        private static CheckData GetRowData(DataRow row_, string column_)
        {
            // An attribute column named "A_" plus the column, when present and not DBNull, is read
            // as a byte and cast to FieldAttribute. Otherwise the value counts as 入力, so the
            // checks do not skip it.
            FieldAttribute a = row_.Table.Columns.Contains("A_" + column_) && !(row_["A_" + column_] is DBNull) ? (FieldAttribute)Convert.ToByte(row_["A_" + column_]) : FieldAttribute.入力;
            // Convert.ToString turns DBNull into an empty string.
            return new CheckData(Convert.ToString(row_[column_]), a);
        }

        /// <summary>
        /// １項目のチェック（必須、組・日付・電話番号、範囲、コード値、文字数、利用できる文字）。
        /// エラーごとに一覧へ１行を足します
        /// </summary>
        private void CheckDetail(List<SchemaErrorClass> errors_, SchemaErrorClass template_, Detail detail_, STargets target_, CheckData[] data_, DataRow seqRow_, DataRow row_, int sortNum_)
        {
            // A definition whose Target shares no bit with the given target adds no error.
            if ((detail_.Target & target_) == STargets.なし)
            {
                return;
            }
            List<string> messages = new List<string>();
            string message = "";
            // The required check comes first; the Kind check runs only when it passes, so a
            // required set that fails gets only the required message.
            if (detail_.Required)
            {
                message = onCheckRequired != null ? onCheckRequired(detail_, data_) : SchemaUtility.CheckRequired(data_, detail_.IsNum);
            }
            if (message == "")
            {
                // 項目 and any other kind have no case, which leaves the message empty.
                switch (detail_.Kind)
                {
                    case SCheckKind.組:
                        message = onCheckGroup_Sozok != null ? onCheckGroup_Sozok(detail_, data_) : SchemaUtility.CheckGroup(data_);
                        break;
                    case SCheckKind.日付:
                        message = onCheckDate != null ? onCheckDate(detail_, data_) : SchemaUtility.CheckDate(data_);
                        break;
                    case SCheckKind.電話番号:
                        message = onCheckTelNum != null ? onCheckTelNum(detail_, data_) : SchemaUtility.CheckTelNum(data_);
                        break;
                }
            }
            // Empty strings are added too; the loop below drops them, so each non-empty message
            // becomes exactly one error.
            messages.Add(message);
            // The range check runs only when at least one bound is set.
            if (detail_.Min != "" || detail_.Max != "")
            {
                messages.Add(SchemaUtility.CheckRange(data_, detail_.Min, detail_.Max));
            }
            if (detail_.Codes != "")
            {
                messages.Add(SchemaUtility.CheckCode(data_, detail_.Codes));
            }
            int overSize = 0;
            // The delegate gets the definition, the target and all values. The default gets only
            // data_[0] with the limits SizeN and SizeL.
            messages.Add(onCheckMojiSize_Sozok != null ? onCheckMojiSize_Sozok(detail_, target_, data_) : SchemaUtility.CheckMojiSize_Sozok(data_[0], detail_.SizeN, detail_.SizeL, target_, detail_.IsHide, ref overSize, 0));
            // The allowed-character check applies only to non-numeric items with Usable, and only
            // for targets that both this call and the definition include.
            if (detail_.Usable && !detail_.IsNum)
            {
                messages.Add(SchemaUtility.CheckRiyoKanoMoji(data_, target_ & detail_.Target, detail_.IsHide));
            }

            foreach (string m in messages)
            {
                if (string.IsNullOrEmpty(m))
                {
                    continue;
                }
                SchemaErrorClass error = new SchemaErrorClass();
                error.ID = template_.ID;
                error.Kubun = template_.Kubun;
                error.Text = template_.Text;
                error.TyohyoName = template_.TyohyoName;
                // The error points at the first non-empty field number of the definition.
                error.FieldNo = Array.Find(detail_.Fields.Split(';'), f => f != "");
                error.Mei = detail_.Mei;
                error.Message = m;
                error.Row = row_;
                error.SortNum = sortNum_;
                if (row_ != null)
                {
                    // VIEWIDX and C2 are read only when the row's table has them; otherwise -1 is
                    // used.
                    error.ViewIdx = row_.Table.Columns.Contains("VIEWIDX") ? Convert.ToInt32(row_["VIEWIDX"]) : -1;
                    int key2 = row_.Table.Columns.Contains("C2") ? Convert.ToInt32(row_["C2"]) : -1;
                    // Key1 is the person row's C2. Key2 is set only when the row is not the person
                    // row and its C2 differs: person C2 3 and row C2 5 give Key1 3 and Key2 5,
                    // while equal values leave Key2 unset.
                    if (seqRow_ != null && seqRow_.Table.Columns.Contains("C2"))
                    {
                        error.Key1 = Convert.ToInt32(seqRow_["C2"]);
                        // 別の人の行（特例の受贈者など）
                        if (row_ != seqRow_ && key2 != error.Key1)
                        {
                            error.Key2 = key2;
                        }
                    }
                }
                errors_.Add(error);
            }
        }
    }
}
