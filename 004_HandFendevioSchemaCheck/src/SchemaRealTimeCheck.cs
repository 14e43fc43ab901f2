/*
 * Validates one edited field of a form against a schema in real time, and returns a message in
 * Japanese when the value is too long or uses characters that are not allowed. A caller first runs
 * BeforeCalculate to store the old value in a "Before_" field of the DataManager, then runs
 * AfterCalculate once the value has changed. AfterCalculate reads that stored value and always
 * deletes it in its finally block. Field numbers are split on '_': when part 1 is "D", the value
 * comes from a DataRow column named by part 3, in a table named by parts 0 and 2 joined; any other
 * field number is read from the DataManager. The three delegate fields let callers narrow the
 * target flags for each form or row, and supply rows from other tables.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Windows.Forms;

using Hand.Fendevio.Lambda;


namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// ﾘｱﾙ時間ﾁｪｯｸのメインとなります。
    /// </summary>
    public class SchemaRealTimeCheck
    {
        /// <summary>
        /// 表ごとのチェックイベント
        /// </summary>
        public delegate bool InvokeTyohyoKobetu(string ID_, ref STargets target_);
        /// <summary>
        /// Optional. If it returns false, or clears every flag in the target it receives by ref,
        /// AfterCalculate stops and returns an empty message.
        /// </summary>
        public InvokeTyohyoKobetu TyohyoKobetuCheck;
        /// <summary>
        /// 行ごとのﾁｪｯｸｲﾍﾞﾝﾄ
        /// </summary>
        public delegate bool InvokeRowKobetu(string ID_, DataRow row_, string fields_, ref STargets target_, bool isIkkatu_);
        /// <summary>
        /// Optional. Runs only for M or L fields whose value changed; returning false, or clearing
        /// the target, stops the check before trimming.
        /// </summary>
        public InvokeRowKobetu RowKobetuCheck;
        /// <summary>
        /// 他データ取得ｲﾍﾞﾝﾄ
        /// </summary>
        public delegate Dictionary<string, DataRow> InvokeGetDatas(string ID_, DataRow row_);
        /// <summary>
        /// Used by GetTargetData when a length rule names a field in a table other than the current
        /// row's table. It must be set whenever that case can occur, and it returns rows keyed by
        /// table name.
        /// </summary>
        public InvokeGetDatas GetDatas;
        /// <summary>
        /// ﾌｨｰﾙﾄﾞの変更前計算プロセス
        /// </summary>
        public void BeforeCalculate(DataManager dataManager_, string fieldNo_, DataRow row_)
        {
            // For a DB field such as "A_D_B_C", the old value is taken from column "C" of the row.
            // For other fields, it is taken from the DataManager. AfterCalculate compares against
            // this stored value.
            dataManager_["Before_" + fieldNo_].SS = (fieldNo_.Split('_')[1] == "D") ? Convert.ToString(row_[fieldNo_.Split('_')[3]]) : dataManager_[fieldNo_].S;
        }

        /// <summary>
        /// ﾌｨｰﾙﾄﾞの変更後ﾘｱﾙ時間計算プロセス
        /// </summary>
        public string AfterCalculate(DataManager dataManager_, SchemaClass schemaClass_, string ID_, string fieldNo_, DataRow row_)
        {
            // Stays empty when no check applies; the caller treats an empty string as "no error".
            string message = "";

            // Any exception is caught and dropped, and the method returns whatever message was
            // built up to that point.
            try
            {
                if (schemaClass_ != null)
                {
                    // Each flag is included only when its check field in the DataManager equals 0.
                    STargets target = SchemaUtility.GetSTargets(
                            dataManager_["X_KokuzeiCheck"].I == 0,
                            dataManager_["X_TihozeiCheck"].I == 0
                        );

                    if (target != STargets.なし)
                    {
                        // 一枚の表
                        if ((schemaClass_.Tyohyos[ID_].Target & target) == STargets.なし)
                        {
                            // The form's own target flags share no bit with the active flags, so
                            // nothing is checked.
                            return message;
                        }

                        // 表ごとのチェック
                        if (TyohyoKobetuCheck != null && !TyohyoKobetuCheck(ID_, ref target) || target == STargets.なし)
                        {
                            // Because && binds tighter than ||, this returns when the delegate
                            // exists and rejects the form, or when the delegate (or anything
                            // earlier) has left the target empty.
                            return message;
                        }

                        bool isDb = fieldNo_.Split('_')[1] == "D";
                        string fieldData;
                        FieldAttribute fieldAttr;
                        string fieldName = "";

                        if (!isDb)
                        {
                            fieldData = dataManager_[fieldNo_].S;
                            fieldAttr = dataManager_[fieldNo_].A;
                        }
                        else
                        {
                            fieldName = fieldNo_.Split('_')[3];
                            fieldData = Convert.ToString(row_[fieldName]);
                            // The attribute for a DB column is stored in a companion column named
                            // "A_" plus the column name.
                            fieldAttr = (FieldAttribute)row_["A_" + fieldName];
                        }

                        // ※ﾘｱﾙ時間ﾁｪｯｸのとき、[M]ﾌｨｰﾙﾄﾞだけのﾁｪｯｸを行うとき
                        if (fieldAttr == FieldAttribute.M || fieldAttr == FieldAttribute.L)
                        {
                            // beforeのﾃﾞｰﾀとは異なった場合のみ
                            if (dataManager_["Before_" + fieldNo_].S != fieldData)
                            {
                                // 表、行ﾁｪｯｸが地方税のみの場合、以下すべて実施しない
                                if (RowKobetuCheck != null && !RowKobetuCheck(ID_, row_, fieldNo_, ref target, false) || target == STargets.なし)
                                {
                                    return message;
                                }

                                // 前、後スペースを削除
                                string newData = SchemaUtility.TrimControlCode(fieldData);

                                // The trimmed value is written back, so the stored data matches
                                // what is checked below. DB rows are changed inside
                                // BeginEdit/EndEdit.
                                if (fieldData != newData)
                                {
                                    if (!isDb)
                                    {
                                        dataManager_[fieldNo_].SC = newData;
                                    }
                                    else
                                    {
                                        row_.BeginEdit();
                                        row_[fieldName] = newData;
                                        row_.EndEdit();
                                    }

                                    fieldData = newData;
                                }

                                STargets targetFields = STargets.なし;
                                bool usable = false;

                                // KEYが存在するとき
                                if (schemaClass_.MojiSizes.Contains(fieldNo_))
                                {
                                    int size = 0;
                                    MojiSizeClass mojiSizeClass = schemaClass_.MojiSizes[fieldNo_];

                                    if ((target & STargets.国税) == STargets.国税)
                                    {
                                        foreach (SizeClass s in mojiSizeClass.N)
                                        {
                                            size = Math.Max(
                                                size,
                                                SchemaUtility.GetOverMojiSize(
                                                    GetTargetData(
                                                        dataManager_,
                                                        ID_,
                                                        s.FieldNo,
                                                        row_
                                                    ),
                                                    s.Size,
                                                    0,
                                                    target
                                                )
                                            );
                                        }
                                    }

                                    if ((target & STargets.地方税) == STargets.地方税)
                                    {
                                        foreach (SizeClass s in mojiSizeClass.L)
                                        {
                                            size = Math.Max(
                                                size,
                                                SchemaUtility.GetOverMojiSize(
                                                    GetTargetData(
                                                        dataManager_,
                                                        ID_,
                                                        s.FieldNo,
                                                        row_
                                                    ),
                                                    0,
                                                    s.Size,
                                                    target
                                                )
                                            );
                                        }
                                    }

                                    // For example, an overflow of 3 gives a message asking for the
                                    // text to be 3 characters shorter. An overflow of 0 or less
                                    // leaves the message empty.
                                    message = (size > 0) ? "・文字数または桁数が、「" + (size) + "」オーバーしています。" + (size) + "文字短くして下さい。" : "";
                                }

                                // DB fields are looked up in the form's DB items, other fields in
                                // its plain items. The break leaves only the inner loop, so if
                                // several details list the field, the last one wins.
                                foreach (Detail detail in isDb ? schemaClass_.Tyohyos[ID_].DB.Items : schemaClass_.Tyohyos[ID_].Items)
                                {
                                    foreach (string fieldName2 in detail.Fields.Split(';'))
                                    {
                                        if (fieldName2 == fieldNo_)
                                        {
                                            targetFields = detail.Target;
                                            usable = detail.Usable;
                                            break;
                                        }
                                    }
                                }

                                // The character check runs only on target flags that both the form
                                // and the matching detail allow. If no detail lists the field,
                                // usable stays false and no check runs.
                                if (usable)
                                {
                                    // 不正文字ﾁｪｯｸ
                                    string error = SchemaUtility.CheckRiyoKanoMoji(
                                        new CheckData[] { 
                                                new CheckData(fieldData, fieldAttr) 
                                            }, 
                                        target & targetFields,
                                        false
                                    );

                                    if (error != "")
                                    {
                                        // A character error is put on a new line after any length
                                        // message, followed by a reference note.
                                        message += ((message != "") ? Environment.NewLine : "")
                                                + "・" + error
                                                + Environment.NewLine
                                                + Environment.NewLine
                                                + "　※電子申告で利用可能な文字については国税電子申告ホームページ(http://www.e-tax.nta.go.jp/)、地方税電子申告ホームページ(http://www.eltax.jp/)をご参照下さい。";
                                    }
                                }
                            }
                        }

                        // エラー
                        if (message != "")
                        {
                            dataManager_["SchemaErr_FieldNo"].S = fieldNo_;
                            // The row position comes from the row's VIEWIDX column. It is 0 when
                            // there is no row.
                            dataManager_["SchemaErr_RowNum"].I = row_ != null ? (int)row_["VIEWIDX"] : 0;
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs on every exit path, including the early returns, so each BeforeCalculate
                // value is used by one AfterCalculate call at most.
                dataManager_.DeleteField("Before_" + fieldNo_);
            }

            return message;
        }

        private string GetTargetData(DataManager D_, string ID_, string fieldNo_, DataRow row_)
        {
            string result = "";
            string[] strTemp = fieldNo_.Split('_');

            if (strTemp[1] == "D")
            {
                // The table name joins parts 0 and 2; for example, "A_D_B_C" gives table "AB" and
                // column "C".
                string tableName = strTemp[0] + strTemp[2];

                if (row_.Table.TableName == tableName)
                {
                    result = row_[strTemp[3]].ToString();
                }
                else
                {
                    // If the delegate returns no row for the table, the result stays an empty
                    // string.
                    Dictionary<string, DataRow> rows = GetDatas(ID_, row_);

                    if (rows.ContainsKey(tableName))
                    {
                        result = rows[tableName][strTemp[3]].ToString();
                    }
                }
            }
            else
            {
                // A non-DB field is read directly from the DataManager as a string.
                result = D_[fieldNo_].S;
            }

            return result;
        }
    }
}
