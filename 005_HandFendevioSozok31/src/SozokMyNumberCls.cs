/*
 * Keeps the key columns of the person tables consistent with the NUMBER1 table under D.CipherD,
 * the lookup D.myHash and the WSOZO1 work table. The person tables are KSOZK11 (two people per
 * row: C11 with keys C100/C200, and C1014 with keys C1100/C1200), S010F12 (C108 with C100/C200)
 * and KZYUZO1 (C17 with C100/C200). In every table the first key of a pair is matched against
 * NUMBER1's mynumber_id and the second against mynumber_id_cloud. MakeXmlData is the entry for
 * transfers: on upload MakeCloudUpdata has MakeTempDB merge the four person lists into WSOZO1 by
 * local key, copies those rows into D.LinkD.mynumberT.mynumber and empties WSOZO1; on download
 * MakeCloudDownLoad queues each distinct second key. SetMyNumberKey reuses WSOZO1 for another
 * layout, one row per distinct name with a status letter, and the SearchSameName methods copy keys
 * between rows carrying the same name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.FendevioCipher;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// Has no fields: every method is static and works only on the DataManager passed in, chiefly
    /// its form tables, D.CipherD's NUMBER1 table, D.myHash and the result lists D.ListAuthorityErr
    /// and D.ListNotExistMynumber. Most methods that edit rows switch D.InvokeEvent off and restore
    /// the saved value in finally, and most swallow exceptions, so a failure shows up as unchanged
    /// data or a default result.
    /// </summary>
    public class SozokMyNumberCls
    {
        /// <summary>
        /// Classifies a row by whether its local and cloud key columns are filled.
        /// IsLocalCloudKeySettingHantei returns only None, ローカルクラウド両方有, ローカル有, クラウド有 and
        /// ローカルクラウド両方無. ローカルクラウドどちらか有, ローカル無 and クラウド無 appear only as filter selectors in the
        /// same-name search and setting methods. The int values are fixed by the explicit
        /// initialisers, so reordering the members does not change them.
        /// </summary>
        public enum MYNUBERKEYTYPE : int
        {
            None = 0,
            ローカルクラウド両方有 = 1,
            ローカルクラウドどちらか有 = 2,
            ローカル有 = 3,
            クラウド有 = 4,
            ローカルクラウド両方無 = 5,
            ローカル無 = 6,
            クラウド無 = 7,
        }

        /// <summary>
        /// Appends six fixed form IDs to the caller's list without checking for ones already
        /// present, so calling it twice yields duplicates. Four of them, S010F1, S01000, S010S0 and
        /// KSA010, are cases in MakeCloudDownLoad's switch; TEZ000 and TEZ020 fall to its default
        /// there and queue nothing.
        /// </summary>
        public static void CationIDListSet(ref List<string> cautionIDList_)
        {
            cautionIDList_.Add("TEZ000");
            cautionIDList_.Add("TEZ020");
            cautionIDList_.Add("S010F1");
            cautionIDList_.Add("S01000");
            cautionIDList_.Add("S010S0");
            cautionIDList_.Add("KSA010");
        }

        //申告作成時のマイナンバーキー情報
        public static void MynumberIDListSet(Dictionary<string, string[]> MynumberIDList_)
        {
            // Registers the four name-field keys, each with a two-element array of empty strings;
            // the same four keys are the field names SearchSameNameKey and
            // SearchSameNameKeySetting switch on. Dictionary.Add throws on a key already present,
            // and the empty catch then ends the method, so keys added before the duplicate stay
            // and the ones after it are skipped.
            try
            {
                //相続人名簿	氏名
                MynumberIDList_.Add("KSOZK1_D_1_C11", new string[] { string.Empty, string.Empty });
                //承継相続人	氏名
                MynumberIDList_.Add("KSOZK1_D_1_C1014", new string[] { string.Empty, string.Empty });
                //受贈者	氏名
                MynumberIDList_.Add("KZYUZO_D_1_C17", new string[] { string.Empty, string.Empty });
                //承継相続人	氏名
                MynumberIDList_.Add("S010F1_D_2_C108", new string[] { string.Empty, string.Empty });
            }
            catch
            {
            }
        }

        public static void ModificationCheckListLocalSet(Dictionary<string, string> ModificationCheckListLocal_)
        {
        }

        public static void MynumberIDListCloudSet(Dictionary<string, string> MynumberIDListCloud_)
        {
        }

        /// <summary>
        /// Dispatches on mode_. UPDATA uploads through MakeCloudUpdata and returns its flag, which
        /// is true when at least one merged row failed the date check. REMOTE queues download
        /// requests through MakeCloudDownLoad, and any other mode does nothing. The result is false
        /// on every path except an UPDATA run with a rejected row, including when an exception is
        /// swallowed here.
        /// </summary>
        public static bool MakeXmlData(modeType mode_, menuType menutype_, DataManager D, string id_, string title_, bool[] rangeItems_, int rowIndex_)
        {
            bool CloudAuthorityErr = false;
            try
            {
                switch (mode_)
                {
                    case modeType.UPDATA:
                        // The second argument turns on the extra pass in MakeTempDB that also
                        // sends NUMBER1 entries no form row refers to. It is true only for the
                        // HEADER menu when D.CipherD["X_Cloud"].I is 0 and D["X_DataID"].S is not
                        // empty; every other combination sends only rows referenced from the form
                        // tables.
                        CloudAuthorityErr = MakeCloudUpdata(D, (menutype_ == menuType.HEADER) && D.CipherD["X_Cloud"].I == 0 && D["X_DataID"].S != string.Empty);
                        break;
                    case modeType.REMOTE:
                        // From the HEADER menu a REMOTE request returns before anything is queued,
                        // so neither D.ListNotExistMynumber nor the mynumber table gains rows.
                        if (menutype_ == menuType.HEADER)
                        {
                            return false;
                        }
                        // The success flag from MakeCloudDownLoad is discarded; this path returns
                        // the false set at the top.
                        MakeCloudDownLoad(D, id_, title_, rangeItems_);
                        break;
                }
            }
            catch
            {
            }
            return CloudAuthorityErr;
        }

        /// <summary>
        /// Copies cloud keys from D.myHash into the form tables. Then, for the HEADER menu with
        /// D.CipherD["X_Cloud"].I equal to 0 and a NUMBER1 table present, it mirrors D.myHash into
        /// NUMBER1. Each D.myHash entry is read here as local key mapped to an array whose element
        /// 0 is the cloud key. The form updates run for every menu type; only the NUMBER1 step is
        /// limited.
        /// </summary>
        public static void SetReturnCloudId(menuType menutype_, DataManager D)
        {
            bool IsEvent = D.InvokeEvent;
            bool is_new = true;
            string[] ids;
            DB.KSOZK11Row kr;
            DB.KZYUZO1Row kz;
            DB.S010F12Row s2;
            try
            {
                D.InvokeEvent = false;
                // is_new keeps its default of true when these conditions fail, but the same
                // conditions are checked again before NUMBER1 is touched, so that default is never
                // acted on. When they hold, an empty NUMBER1 means rows are created and a filled
                // one means rows are rewritten.
                if (menutype_ == menuType.HEADER && D.CipherD["X_Cloud"].I == 0 && D.CipherD.T.Tables["NUMBER1"] != null)
                {
                    is_new = D.CipherD.T.Tables["NUMBER1"].Rows.Count <= 0;
                }

                // Only KSOZK11 rows with a nonzero C1 and at least one local key are visited, in
                // C1 order. Each pair is handled on its own: a local key missing from D.myHash
                // leaves that pair's cloud column as it was, so an earlier cloud key survives.
                foreach (DataRow obj in ((DB)D.T).KSOZK11.Select("C1<>0 AND (C100<>'' OR C1100<>'')", "C1"))
                {
                    kr = obj as DB.KSOZK11Row;
                    if (kr.C100 != string.Empty && D.myHash.TryGetValue(kr.C100, out ids))
                    {
                        kr.C200 = ids[0];
                    }
                    if (kr.C1100 != string.Empty && D.myHash.TryGetValue(kr.C1100, out ids))
                    {
                        kr.C1200 = ids[0];
                    }
                }

                // KZYUZO1 and S010F12 follow the same rule with their single pair; a row whose
                // C100 is not in D.myHash keeps its C200.
                foreach (DataRow obj in ((DB)D.T).KZYUZO1.Select("C100<>''", "C1"))
                {
                    kz = obj as DB.KZYUZO1Row;
                    if (D.myHash.TryGetValue(kz.C100, out ids))
                    {
                        kz.C200 = ids[0];
                    }
                }

                foreach (DataRow obj in ((DB)D.T).S010F12.Select("C100<>''", "VIEWIDX"))
                {
                    s2 = obj as DB.S010F12Row;
                    if (D.myHash.TryGetValue(s2.C100, out ids))
                    {
                        s2.C200 = ids[0];
                    }
                }

                // The steps below concern only NUMBER1, and only for the HEADER menu with
                // D.CipherD["X_Cloud"].I equal to 0.
                if (menutype_ != menuType.HEADER || D.CipherD["X_Cloud"].I != 0)
                {
                    return;
                }

                if (D.CipherD.T.Tables["NUMBER1"] == null)
                {
                    return;
                }

                // An empty NUMBER1 gets one row per D.myHash entry, setting only mynumber_id and
                // mynumber_id_cloud; the other columns keep their defaults. Example: entries A
                // mapped to [X] and B mapped to [Y] give rows (A, X) and (B, Y) in dictionary
                // enumeration order.
                if (is_new)
                {
                    foreach (KeyValuePair<string, string[]> kvp in D.myHash)
                    {
                        DataRow newRow = D.CipherD.T.Tables["NUMBER1"].NewRow();
                        newRow.BeginEdit();
                        newRow["mynumber_id"] = kvp.Key;
                        newRow["mynumber_id_cloud"] = kvp.Value[0];
                        newRow.EndEdit();

                        D.CipherD.T.Tables["NUMBER1"].Rows.Add(newRow);
                    }
                }
                else
                {

                    // A filled NUMBER1 is rewritten in place. Rows are neither added nor removed,
                    // so a D.myHash key with no existing row gets no row here, and a row whose
                    // mynumber_id is not in D.myHash keeps its old mynumber_id_cloud.
                    foreach (DataRow row in D.CipherD.T.Tables["NUMBER1"].Rows)
                    {
                        row.BeginEdit();
                        foreach (DataColumn c in row.Table.Columns)
                        {
                            switch (c.ColumnName)
                            {
                                case "VIEWIDX":
                                case "name":
                                case "mynumber_id":
                                    break;
                                case "mynumber_id_cloud":
                                    if (D.myHash.TryGetValue(row["mynumber_id"].ToString(), out ids))
                                    {
                                        row[c.ColumnName] = ids[0];
                                    }
                                    break;
                                // Every column other than VIEWIDX, name, mynumber_id and
                                // mynumber_id_cloud is reset, string columns to empty and all
                                // others to 0. The per-column catch means a column that will not
                                // accept 0 keeps its value while the rest of the row is still
                                // reset.
                                default:
                                    try
                                    {
                                        if (c.DataType == typeof(string))
                                        {
                                            row[c.ColumnName] = string.Empty;
                                        }
                                        else
                                        {
                                            row[c.ColumnName] = 0;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    break;
                            }
                        }
                        row.EndEdit();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // The saved flag is restored, so a caller that already had events off keeps them
                // off. The finally also runs after the two early returns above.
                D.InvokeEvent = IsEvent;
            }
        }
        /// <summary>
        /// Fills cloud key columns from NUMBER1 instead of D.myHash: for each local key it finds
        /// the NUMBER1 row whose mynumber_id matches and copies that row's mynumber_id_cloud. A key
        /// with no NUMBER1 row, or a missing NUMBER1 table, leaves the cloud column unchanged.
        /// </summary>
        public static void SetCloudIdFromMyNumberDataToLambda(menuType menutype_, DataManager D)
        {
            bool IsEvent = D.InvokeEvent;
            DataRow dr = null;
            DataRow[] drs;
            DB.KSOZK11Row kr;
            DB.KZYUZO1Row kz;
            DB.S010F12Row s2;
            try
            {
                D.InvokeEvent = false;
                foreach (DataRow obj in ((DB)D.T).KSOZK11.Select("C1<>0 AND (C100<>'' OR C1100<>'')", "C1"))
                {
                    kr = obj as DB.KSOZK11Row;
                    if (kr.C100 != string.Empty)
                    {
                        // With two arguments the call binds to the GetMyNumberDataRow overload
                        // that matches mynumber_id, because C# prefers the candidate that needs no
                        // default argument over the one with the optional id_. Passing a third
                        // argument would switch to the mynumber_id_cloud lookup.
                        dr = GetMyNumberDataRow(D, kr.C100);
                        if (dr != null)
                        {
                            // The cast needs mynumber_id_cloud to hold a string. A DBNull there
                            // throws, and the outer catch ends the method with the rows before it
                            // already updated.
                            kr.C200 = (string)dr["mynumber_id_cloud"];
                        }
                    }
                    if (kr.C1100 != string.Empty)
                    {
                        dr = GetMyNumberDataRow(D, kr.C1100);
                        if (dr != null)
                        {
                            kr.C1200 = (string)dr["mynumber_id_cloud"];
                        }
                    }
                }

                foreach (DataRow obj in ((DB)D.T).KZYUZO1.Select("C100<>''", "C1"))
                {
                    kz = obj as DB.KZYUZO1Row;
                    dr = GetMyNumberDataRow(D, kz.C100);
                    if (dr != null)
                    {
                        kz.C200 = (string)dr["mynumber_id_cloud"];
                    }
                }

                foreach (DataRow obj in ((DB)D.T).S010F12.Select("C100<>''", "VIEWIDX"))
                {
                    s2 = obj as DB.S010F12Row;
                    dr = GetMyNumberDataRow(D, s2.C100);
                    if (dr != null)
                    {
                        s2.C200 = (string)dr["mynumber_id_cloud"];
                    }
                }

                return;
            }
            catch
            {
                return;
            }
            finally
            {
                D.InvokeEvent = IsEvent;
            }
        }

        /// <summary>
        /// Appends one NUMBER1 row per D.myHash entry that carries a number. The entries are read
        /// in a different layout from SetReturnCloudId: the key is the cloud key, and elements 0, 1
        /// and 2 are the number, the delete date and the name. Every row also gets the current
        /// D["X_DataID"].S. Rows are only appended, so calling this twice with the same D.myHash
        /// doubles them.
        /// </summary>
        public static void SetMyNumberFromCloudToMyNumberData(DataManager D)
        {
            string data_id = D["X_DataID"].S;
            // t is taken before the try. If NUMBER1 is absent, the table indexer gives null, the
            // first NewRow throws, and the catch leaves nothing added.
            DataTable t = D.CipherD.T.Tables["NUMBER1"];
            DataRow nRow;
            int viewIdx = 1;

            try
            {
                foreach (KeyValuePair<string, string[]> kvp in D.myHash)
                {
                    // Entries with an empty element 0 are skipped and use no VIEWIDX. An entry
                    // with fewer than three elements throws when the name is read, and the catch
                    // stops the loop, keeping the rows already added.
                    if (kvp.Value[0].ToString() != string.Empty)
                    {
                        nRow = t.NewRow();
                        nRow.BeginEdit();
                        // VIEWIDX counts from 1 over the rows added by this call only, whatever
                        // NUMBER1 already holds. Example: three entries whose element 0 is filled,
                        // empty and filled get VIEWIDX 1 and 2.
                        nRow["VIEWIDX"] = viewIdx++;
                        nRow["mynumber_id_cloud"] = kvp.Key;
                        nRow["data_id"] = data_id;
                        nRow["name"] = kvp.Value[2];
                        nRow["mynumber"] = kvp.Value[0];
                        nRow["deletedate"] = kvp.Value[1];
                        nRow.EndEdit();
                        t.Rows.Add(nRow);
                    }
                }
            }
            catch
            {
            }
        }
        public static void SetDataFromLambdaToMyNumberData(DataManager D)
        {
            bool IsEvent = D.InvokeEvent;
            DataRow[] drs;
            string data_id = D["X_DataID"].S;
            DataTable t = D.CipherD.T.Tables["NUMBER1"];
            DB.KSOZK11Row kr;
            DB.KZYUZO1Row kz;
            DB.S010F12Row s2;

            try
            {
                foreach (DataRow obj in ((DB)D.T).KSOZK11.Select("C1<>0 AND (C11<>'' OR C1014<>'')", "C1"))
                {
                    kr = obj as DB.KSOZK11Row;
                    if (kr.C11 != string.Empty && kr.C100 != string.Empty)
                    {

                    }
                    if (kr.C1014 != string.Empty && kr.C1100 != string.Empty)
                    {

                    }
                }

                foreach (DataRow obj in ((DB)D.T).KZYUZO1.Select("C17<>''", "C1"))
                {
                    kz = obj as DB.KZYUZO1Row;
                    if (kz.C200 != string.Empty)
                    {
                    }
                }

                foreach (DataRow obj in ((DB)D.T).S010F12.Select("C108<>''", "VIEWIDX"))
                {
                    s2 = obj as DB.S010F12Row;
                    if (s2.C200 != string.Empty)
                    {
                    }
                }
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                D.InvokeEvent = IsEvent;
            }
        }

        /// <summary>
        /// Clears the cloud key of every KSOZK11, KZYUZO1 and S010F12 row that has a local key.
        /// When IsLocalDel is true it first also clears the local key of each pair whose cloud key
        /// is found in NUMBER1's mynumber_id_cloud column. A pair whose cloud key is empty or not
        /// in NUMBER1 keeps its local key.
        /// </summary>
        public static void DeleteMyNumberIDFromLambda(DataManager D, bool IsLocalDel)
        {
            bool IsEvent = D.InvokeEvent;
            DataRow[] drs;
            DB.KSOZK11Row kr;
            DB.KZYUZO1Row kz;
            DB.S010F12Row s2;
            try
            {
                D.InvokeEvent = false;
                foreach (DataRow obj in ((DB)D.T).KSOZK11.Select("C1<>0 AND (C100<>'' OR C1100<>'')", "C1"))
                {
                    kr = obj as DB.KSOZK11Row;
                    if (IsLocalDel)
                    {
                        // The three-argument call binds to the overload that matches
                        // mynumber_id_cloud, so this tests whether NUMBER1 knows the cloud key,
                        // not the local one.
                        if (kr.C200 != string.Empty && GetMyNumberDataRow(D, kr.C200, string.Empty) != null)
                        {
                            kr.C100 = string.Empty;
                        }
                        if (kr.C1200 != string.Empty && GetMyNumberDataRow(D, kr.C1200, string.Empty) != null)
                        {
                            kr.C1100 = string.Empty;
                        }
                    }
                    // Cloud keys are cleared only after the IsLocalDel test has read them. In the
                    // other order every lookup would use an empty key, and no local key would ever
                    // be cleared.
                    kr.C200 = string.Empty;
                    kr.C1200 = string.Empty;
                }

                foreach (DataRow obj in ((DB)D.T).KZYUZO1.Select("C100<>''", "C1"))
                {
                    kz = obj as DB.KZYUZO1Row;
                    if (IsLocalDel && kz.C200 != string.Empty && GetMyNumberDataRow(D, kz.C200, string.Empty) != null)
                    {
                        kz.C100 = string.Empty;
                    }
                    kz.C200 = string.Empty;
                }

                foreach (DataRow obj in ((DB)D.T).S010F12.Select("C100<>''", "VIEWIDX"))
                {
                    s2 = obj as DB.S010F12Row;
                    if (IsLocalDel && s2.C200 != string.Empty && GetMyNumberDataRow(D, s2.C200, string.Empty) != null)
                    {
                        s2.C100 = string.Empty;
                    }
                    s2.C200 = string.Empty;
                }
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                D.InvokeEvent = IsEvent;
            }
        }

        /// <summary>
        /// Returns true as soon as one table holds a named person with no cloud key. KSOZK11 is
        /// checked for either pair (C11 without C200, or C1014 without C1200), then KZYUZO1 (C17
        /// without C200), then S010F12 (C108 without C200). Example: if every KSOZK11 pair has its
        /// key and one KZYUZO1 row has C17 filled and C200 empty, the second query returns true. A
        /// swallowed exception gives false.
        /// </summary>
        public static bool CheckNewMyNumberId(DataManager D)
        {
            object o = null;
            try
            {
                o = ((DB)D.T).KSOZK11.Compute("COUNT(VIEWIDX)", "C1<> 0 AND ((C11 <> '' AND C200='') OR (C1014<>'' AND C1200=''))");
                // COUNT yields an int, 0 when nothing matches; the DBNull check and nested
                // conditionals come down to count greater than 0.
                if ((o is System.DBNull ? 0 : ((int)o > 0 ? 1 : 0)) != 0) return true;
                o = ((DB)D.T).KZYUZO1.Compute("COUNT(VIEWIDX)", "C17<> '' AND C200=''");
                if ((o is System.DBNull ? 0 : ((int)o > 0 ? 1 : 0)) != 0) return true;
                o = ((DB)D.T).S010F12.Compute("COUNT(VIEWIDX)", "C108<> '' AND C200=''");
                if ((o is System.DBNull ? 0 : ((int)o > 0 ? 1 : 0)) != 0) return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Builds WSOZO1 with MakeTempDB, then copies each WSOZO1 row in VIEWIDX order into
        /// D.LinkD.mynumberT.mynumber together with D.LinkD.CustomerID. Rows that fail the date
        /// check are reported instead of copied. The return value says whether any row was
        /// rejected, not whether the copy succeeded.
        /// </summary>
        private static bool MakeCloudUpdata(DataManager D, bool CloudChange_)
        {
            DataRow[] n = null;
            DataRow nRow = null;
            DB.WSOZO1Row w = null;
            DataTable PersonalInfoDT = D.LinkD.mynumberT.mynumber;
            bool CloudAuthorityErr = false;
            DateTime bir = default(DateTime);
            DateTime DeleteDate;
            // The Japanese culture with the Gregorian calendar set explicitly is passed to
            // MakeTempDB, which uses it to parse the deletedate text read from NUMBER1.
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("ja-JP", false);
            ci.DateTimeFormat.Calendar = new System.Globalization.GregorianCalendar();

            try
            {
                // When MakeTempDB returns false nothing is copied; the finally below still empties
                // WSOZO1.
                if (MakeTempDB(D, ci, CloudChange_))
                {
                    foreach (DataRow obj in D.T.Tables["WSOZO1"].Select(string.Empty, "VIEWIDX"))
                    {
                        w = obj as DB.WSOZO1Row;

                        // C12 to C15 of the merged row go to Utility.WarekiCloudCheck, which also
                        // receives bir by ref. A failing row is added to D.ListAuthorityErr as its
                        // name plus the four values joined with 年, 月 and 日. It sets the return
                        // flag and is skipped, so it never reaches the mynumber table.
                        if (!Utility.WarekiCloudCheck(w.C12, w.C13, w.C14, w.C15, ref bir))
                        {
                            CloudAuthorityErr = true;
                            D.ListAuthorityErr.Add(new string[] { w.C11, string.Format("{0}{1}年{2}月{3}日"
                                                                          , w.C12, w.C13, w.C14, w.C15
                                )});
                            continue;
                        }

                        nRow = PersonalInfoDT.NewRow();
                        nRow.BeginEdit();
                        nRow["name"] = w.C11;
                        nRow["name_kn"] = w.C10;
                        nRow["address"] = w.C18;
                        // birth is written only when bir is later than DateTime.MinValue, so the
                        // default value leaves the column unset.
                        if (bir.CompareTo(DateTime.MinValue) > 0)
                        {
                            nRow["birth"] = bir;
                        }
                        nRow["mynumber_id"] = w.C100;
                        nRow["mynumber_id_cloud"] = w.C200;
                        nRow["customer_id"] = D.LinkD.CustomerID;

                        // mynumber is the NUMBER1 value MakeTempDB found through the local key; it
                        // is empty or unassigned for a key NUMBER1 does not hold.
                        nRow["mynumber"] = w.C1000;
                        // C1001 holds text MakeTempDB wrote in yyyy/MM/dd form. It is parsed here
                        // with the current culture, and an empty or unparsable value leaves
                        // deletedate unset.
                        if (w.C1001 != string.Empty && DateTime.TryParse(w.C1001, out DeleteDate))
                        {
                            nRow["deletedate"] = DeleteDate;
                        }
                        nRow.EndEdit();
                        PersonalInfoDT.Rows.Add(nRow);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // 作業の表（使うたびに作り直す）にマイナンバーを残さない：残すと保存で平文のままファイルに書かれる
                bool IsEvent = D.InvokeEvent;
                D.InvokeEvent = false;
                D.T.Tables["WSOZO1"].Rows.Clear();
                D.InvokeEvent = IsEvent;
            }
            return CloudAuthorityErr;
        }

        /// <summary>
        /// Queues download requests. For the form chosen by id_, each distinct cloud key on a named
        /// person becomes a row in D.LinkD.mynumberT.mynumber holding only mynumber_id_cloud. A
        /// triple of title_, the person's name and that key is also added to
        /// D.ListNotExistMynumber. The method returns false only when an exception was thrown, and
        /// rows queued before it stay.
        /// </summary>
        private static bool MakeCloudDownLoad(DataManager D, string id_, string title_, bool[] rangeItems_)
        {
            DataRow nRow = null;
            DataRow[] n = null;
            DB.KSOZK11Row kr = null;
            DB.S010F12Row s2 = null;
            DB.KZYUZO1Row kz = null;
            DataTable t = D.LinkD.mynumberT.mynumber;
            List<string> check_id = new List<string>();
            string where = string.Empty;

            try
            {
                // Form IDs S01000, S01001, S010S0 and S010S1 read KSOZK11, S010F1 reads S010F12
                // and KSA010 reads KZYUZO1. Any other ID falls to the default, and the method
                // returns true with nothing queued.
                switch (id_)
                {
                    case "S01000":
                    case "S01001":
                    case "S010S0":
                    case "S010S1":
                        where = "C1<>0 AND ((C11<>'' AND C200<>'') OR (C1014 <> '' AND C1200<>''))";
                        // The filter keeps rows where at least one pair has both a name and a
                        // cloud key; the two pairs are then tested separately inside the loop.
                        n = ((DB)D.T).KSOZK11.Select(where);
                        for (int i = 0; i < n.Length; i++)
                        {
                            kr = n[i] as DB.KSOZK11Row;
                            if (kr.C200 != string.Empty)
                            {
                                // check_id is shared by both pairs and by all rows of this call,
                                // so a key met again, on another row or in the other column, is
                                // queued once. Example: rows with C200 X, C200 X and C1200 X
                                // produce one request for X.
                                if (check_id.Contains(kr.C200))
                                {
                                    continue;
                                }
                                check_id.Add(kr.C200);
                                nRow = t.NewRow();
                                D.ListNotExistMynumber.Add(new string[] { 
                                    title_
                                    , kr.C11
                                    , kr.C200
                                });

                                nRow.BeginEdit();
                                nRow["mynumber_id_cloud"] = kr.C200;
                                nRow.EndEdit();
                                t.Rows.Add(nRow);
                            }
                            // The second pair is reported with the C1014 name. Its duplicate test
                            // sits in the condition rather than in a continue, so it runs whatever
                            // happened to the first pair.
                            if (kr.C1200 != string.Empty && !check_id.Contains(kr.C1200))
                            {
                                check_id.Add(kr.C1200);
                                nRow = t.NewRow();
                                D.ListNotExistMynumber.Add(new string[] { 
                                    title_
                                    , kr.C1014
                                    , kr.C1200
                                });

                                nRow.BeginEdit();
                                nRow["mynumber_id_cloud"] = kr.C1200;
                                nRow.EndEdit();
                                t.Rows.Add(nRow);
                            }
                        }
                        break;
                    // S010F12 rows are filtered on name and cloud key directly, so every row
                    // reaching the loop has a key to queue, subject to the same duplicate rule.
                    case "S010F1":
                        where = "C108<>'' AND C200<>''";
                        n = ((DB)D.T).S010F12.Select(where);
                        for (int i = 0; i < n.Length; i++)
                        {
                            s2 = n[i] as DB.S010F12Row;
                            if (!check_id.Contains(s2.C200))
                            {
                                check_id.Add(s2.C200);
                                nRow = t.NewRow();
                                D.ListNotExistMynumber.Add(new string[] { 
                                    title_
                                    , s2.C108
                                    , s2.C200
                                });

                                nRow.BeginEdit();
                                nRow["mynumber_id_cloud"] = s2.C200;
                                nRow.EndEdit();
                                t.Rows.Add(nRow);
                            }
                        }
                        break;
                    // KZYUZO1 follows the same pattern, with C17 as the name reported.
                    case "KSA010":
                        where = "C17<>'' AND C200<>''";
                        n = ((DB)D.T).KZYUZO1.Select(where);
                        for (int i = 0; i < n.Length; i++)
                        {
                            kz = n[i] as DB.KZYUZO1Row;
                            if (!check_id.Contains(kz.C200))
                            {
                                check_id.Add(kz.C200);
                                nRow = t.NewRow();
                                D.ListNotExistMynumber.Add(new string[] { 
                                    title_
                                    , kz.C17
                                    , kz.C200
                                });

                                nRow.BeginEdit();
                                nRow["mynumber_id_cloud"] = kz.C200;
                                nRow.EndEdit();
                                t.Rows.Add(nRow);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                // A thrown exception returns false; rows already added to the mynumber table and
                // to the report list stay.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Rebuilds WSOZO1 as one row per distinct local key, merging four sources in this order:
        /// KSOZK11's first person, KSOZK11's second person, S010F12 and KZYUZO1. The first source
        /// to supply a key creates the row; later sources sharing the key only fill fields that are
        /// still empty or 0, so earlier sources win conflicts. Each row also gets the number and
        /// delete date from the NUMBER1 row whose mynumber_id equals the key. With CloudChange_
        /// true, unused NUMBER1 entries are appended last.
        /// </summary>
        private static bool MakeTempDB(DataManager D, System.Globalization.CultureInfo Info_, bool CloudChange_)
        {
            bool IsEvent = D.InvokeEvent;
            bool IsAdd = false;
            object o = null;
            DateTime DeleteDate;
            DB.WSOZO1Row wRow = null;
            DB.KSOZK11Row kr = null;
            DB.S010F12Row s2 = null;
            DB.KZYUZO1Row kz = null;
            DataRow[] drs = null;
            DataRow dr = null;
            List<string> drs_list = new List<string>();
            try
            {
                D.InvokeEvent = false;
                // Starting from an empty WSOZO1 keeps rows from an earlier run, or from
                // SetMyNumberKey's layout, out of this merge.
                D.T.Tables["WSOZO1"].Rows.Clear();
                //出力対象帳票
                //1.相続人情報
                drs = ((DB)D.T).KSOZK11.Select("C1<>0 AND C11<>'' AND C100<>''", "C1");
                // Rows need a nonzero C1, a name and a local key; persons without a local key are
                // left out of the merged table.
                for (int i = 0; i < drs.Length; i++)
                {
                    IsAdd = false;
                    wRow = null;
                    kr = drs[i] as DB.KSOZK11Row;
                    // drs_list records every key that already has a row, across all four sources.
                    // For a known key IsWSOZO1Row fetches the row made for it, which leads to the
                    // fill-blanks branch; an unknown key is recorded and gets a new row.
                    if (drs_list.Contains(kr.C100))
                    {
                        wRow = IsWSOZO1Row(D, kr.C100);
                    }
                    else
                    {
                        drs_list.Add(kr.C100);
                    }
                    if (wRow == null)
                    {
                        IsAdd = true;
                        wRow = D.T.Tables["WSOZO1"].NewRow() as DB.WSOZO1Row;
                        // VIEWIDX is the current maximum plus one, or 1 on an empty table, since
                        // MAX over no rows is DBNull. The row is added at the end of the
                        // iteration, so the next MAX sees it: three new keys get 1, 2 and 3.
                        o = D.T.Tables["WSOZO1"].Compute("MAX(VIEWIDX)", string.Empty);
                        wRow.VIEWIDX = (o is DBNull ? 1 : (int)o + 1);
                        wRow.C10 = kr.C10;
                        wRow.C11 = kr.C11;
                        wRow.C12 = kr.C12;
                        wRow.C13 = kr.C13;
                        wRow.C14 = kr.C14;
                        wRow.C15 = kr.C15;
                        // The two address parts are joined and every CR and LF removed. Example: A
                        // followed by CR LF, joined with B, becomes AB.
                        wRow.C18 = (kr.C18 + kr.C19).Replace("\r", "").Replace("\n", "");

                        wRow.C100 = kr.C100;
                        wRow.C200 = kr.C200;

                        // The two-argument call matches NUMBER1's mynumber_id against the local
                        // key. With no match C1000 and C1001 stay unassigned.
                        dr = GetMyNumberDataRow(D, kr.C100);
                        if (dr != null)
                        {
                            wRow.C1000 = (string)dr["mynumber"];
                            // deletedate is parsed with the culture passed in from MakeCloudUpdata
                            // and rewritten as yyyy/MM/dd. Text that does not parse, or parses to
                            // DateTime.MinValue, leaves C1001 unassigned.
                            if (DateTime.TryParse((string)dr["deletedate"], Info_, System.Globalization.DateTimeStyles.None, out DeleteDate) && DeleteDate.CompareTo(DateTime.MinValue) > 0)
                            {
                                wRow.C1001 = DeleteDate.ToString("yyyy/MM/dd");
                            }
                        }
                    }
                    else
                    {
                        // In the merge branch a field is copied only when the existing row has it
                        // empty (strings) or 0 (C13 to C15), so a value from an earlier source is
                        // never overwritten. Example: a first row with key K and an empty address,
                        // then another with K and address AB, gives one row that keeps the first
                        // name and gains AB.
                        if (wRow.C10 == string.Empty)
                        {
                            wRow.C10 = kr.C10;
                        }
                        if (wRow.C11 == string.Empty)
                        {
                            wRow.C11 = kr.C11;
                        }
                        if (wRow.C12 == string.Empty)
                        {
                            wRow.C12 = kr.C12;
                        }
                        if (wRow.C13 == 0)
                        {
                            wRow.C13 = kr.C13;
                        }
                        if (wRow.C14 == 0)
                        {
                            wRow.C14 = kr.C14;
                        }
                        if (wRow.C15 == 0)
                        {
                            wRow.C15 = kr.C15;
                        }
                        if (wRow.C18 == string.Empty)
                        {
                            wRow.C18 = (kr.C18 + kr.C19).Replace("\r", "").Replace("\n", "");
                        }

                        if (wRow.C100 == string.Empty)
                        {
                            wRow.C100 = kr.C100;
                        }

                        if (wRow.C200 == string.Empty)
                        {
                            wRow.C200 = kr.C200;
                        }

                        // The lookup uses the same key that found this row, so it reaches the
                        // NUMBER1 row consulted when the row was created; C1000 and C1001 change
                        // only if they were still empty.
                        dr = GetMyNumberDataRow(D, kr.C100);
                        if (dr != null)
                        {
                            if (wRow.C1000 == string.Empty)
                            {
                                wRow.C1000 = (dr == null ? string.Empty : (string)dr["mynumber"]);
                            }
                            if (wRow.C1001 == string.Empty)
                            {
                                if (DateTime.TryParse((string)dr["deletedate"], Info_, System.Globalization.DateTimeStyles.None, out DeleteDate) && DeleteDate.CompareTo(DateTime.MinValue) > 0)
                                {
                                    wRow.C1001 = DeleteDate.ToString("yyyy/MM/dd");
                                }
                            }
                        }
                    }

                    if (IsAdd)
                    {
                        D.T.Tables["WSOZO1"].Rows.Add(wRow);
                    }
                }

                //2.承継相続人名簿
                drs = ((DB)D.T).KSOZK11.Select("C1<>0 AND C1014<>'' AND C1100<>''", "C1");
                // KSOZK11's second person supplies C1012, C1014 and C1017 plus C1018 as the
                // address, with keys C1100 and C1200. It has no values for C12 to C15, so a row
                // created from this source leaves those at their defaults until a later source
                // with the same key fills them.
                for (int i = 0; i < drs.Length; i++)
                {
                    IsAdd = false;
                    wRow = null;
                    kr = drs[i] as DB.KSOZK11Row;
                    if (drs_list.Contains(kr.C1100))
                    {
                        wRow = IsWSOZO1Row(D, kr.C1100);
                    }
                    else
                    {
                        drs_list.Add(kr.C1100);
                    }
                    if (wRow == null)
                    {
                        IsAdd = true;
                        wRow = D.T.Tables["WSOZO1"].NewRow() as DB.WSOZO1Row;
                        o = D.T.Tables["WSOZO1"].Compute("MAX(VIEWIDX)", string.Empty);
                        wRow.VIEWIDX = (o is DBNull ? 1 : (int)o + 1);
                        wRow.C10 = kr.C1012;
                        wRow.C11 = kr.C1014;
                        wRow.C18 = (kr.C1017 + kr.C1018).Replace("\r", "").Replace("\n", "");
                        wRow.C100 = kr.C1100;
                        wRow.C200 = kr.C1200;

                        dr = GetMyNumberDataRow(D, kr.C1100);
                        if (dr != null)
                        {
                            wRow.C1000 = (string)dr["mynumber"];
                            if (DateTime.TryParse((string)dr["deletedate"], Info_, System.Globalization.DateTimeStyles.None, out DeleteDate) && DeleteDate.CompareTo(DateTime.MinValue) > 0)
                            {
                                wRow.C1001 = DeleteDate.ToString("yyyy/MM/dd");
                            }
                        }
                    }
                    else
                    {
                        if (wRow.C10 == string.Empty)
                        {
                            wRow.C10 = kr.C1012;
                        }
                        if (wRow.C11 == string.Empty)
                        {
                            wRow.C11 = kr.C1014;
                        }
                        if (wRow.C18 == string.Empty)
                        {
                            wRow.C18 = (kr.C1017 + kr.C1018).Replace("\r", "").Replace("\n", "");
                        }
                        if (wRow.C100 == string.Empty)
                        {
                            wRow.C100 = kr.C1100;
                        }
                        if (wRow.C200 == string.Empty)
                        {
                            wRow.C200 = kr.C1200;
                        }

                        dr = GetMyNumberDataRow(D, kr.C1100);
                        if (dr != null)
                        {
                            if (wRow.C1000 == string.Empty)
                            {
                                wRow.C1000 = (dr == null ? string.Empty : (string)dr["mynumber"]);
                            }
                            if (wRow.C1001 == string.Empty)
                            {
                                if (DateTime.TryParse((string)dr["deletedate"], Info_, System.Globalization.DateTimeStyles.None, out DeleteDate) && DeleteDate.CompareTo(DateTime.MinValue) > 0)
                                {
                                    wRow.C1001 = DeleteDate.ToString("yyyy/MM/dd");
                                }
                            }
                        }
                    }
                    if (IsAdd)
                    {
                        D.T.Tables["WSOZO1"].Rows.Add(wRow);
                    }
                }

                //3.承継相続人
                drs = ((DB)D.T).S010F12.Select("C1<>0 AND C108<>'' AND C100<>''", "C1");
                // S010F12 rows must have a nonzero C1, a C108 name and a C100 key. They supply
                // C107, C108, C113 to C116 and C105 plus C106 as the address, with keys C100 and
                // C200.
                for (int i = 0; i < drs.Length; i++)
                {
                    IsAdd = false;
                    wRow = null;
                    s2 = drs[i] as DB.S010F12Row;
                    if (drs_list.Contains(s2.C100))
                    {
                        wRow = IsWSOZO1Row(D, s2.C100);
                    }
                    else
                    {
                        drs_list.Add(s2.C100);
                    }

                    if (wRow == null)
                    {
                        IsAdd = true;
                        wRow = D.T.Tables["WSOZO1"].NewRow() as DB.WSOZO1Row;
                        o = D.T.Tables["WSOZO1"].Compute("MAX(VIEWIDX)", string.Empty);
                        wRow.VIEWIDX = (o is DBNull ? 1 : (int)o + 1);
                        wRow.C10 = s2.C107;
                        wRow.C11 = s2.C108;
                        wRow.C12 = s2.C113;
                        wRow.C13 = s2.C114;
                        wRow.C14 = s2.C115;
                        wRow.C15 = s2.C116;
                        wRow.C18 = (s2.C105 + s2.C106).Replace("\r", "").Replace("\n", "");
                        wRow.C100 = s2.C100;
                        wRow.C200 = s2.C200;

                        dr = GetMyNumberDataRow(D, s2.C100);
                        if (dr != null)
                        {
                            wRow.C1000 = (string)dr["mynumber"];
                            if (DateTime.TryParse((string)dr["deletedate"], Info_, System.Globalization.DateTimeStyles.None, out DeleteDate) && DeleteDate.CompareTo(DateTime.MinValue) > 0)
                            {
                                wRow.C1001 = DeleteDate.ToString("yyyy/MM/dd");
                            }
                        }
                    }
                    else
                    {
                        if (wRow.C10 == string.Empty)
                        {
                            wRow.C10 = s2.C107;
                        }
                        if (wRow.C11 == string.Empty)
                        {
                            wRow.C11 = s2.C108;
                        }
                        if (wRow.C12 == string.Empty)
                        {
                            wRow.C12 = s2.C113;
                        }
                        if (wRow.C13 == 0)
                        {
                            wRow.C13 = s2.C114;
                        }
                        if (wRow.C14 == 0)
                        {
                            wRow.C14 = s2.C115;
                        }
                        if (wRow.C15 == 0)
                        {
                            wRow.C15 = s2.C116;
                        }
                        if (wRow.C18 == string.Empty)
                        {
                            wRow.C18 = (s2.C105 + s2.C106).Replace("\r", "").Replace("\n", "");
                        }
                        if (wRow.C100 == string.Empty)
                        {
                            wRow.C100 = s2.C100;
                        }
                        if (wRow.C200 == string.Empty)
                        {
                            wRow.C200 = s2.C200;
                        }

                        dr = GetMyNumberDataRow(D, s2.C100);
                        if (dr != null)
                        {
                            if (wRow.C1000 == string.Empty)
                            {
                                wRow.C1000 = (dr == null ? string.Empty : (string)dr["mynumber"]);
                            }
                            if (wRow.C1001 == string.Empty)
                            {
                                if (DateTime.TryParse((string)dr["deletedate"], Info_, System.Globalization.DateTimeStyles.None, out DeleteDate) && DeleteDate.CompareTo(DateTime.MinValue) > 0)
                                {
                                    wRow.C1001 = DeleteDate.ToString("yyyy/MM/dd");
                                }
                            }
                        }

                    }
                    if (IsAdd)
                    {
                        D.T.Tables["WSOZO1"].Rows.Add(wRow);
                    }
                }

                //4.受贈者
                drs = ((DB)D.T).KZYUZO1.Select("C17<>'' AND C100<>''", "C1");
                // KZYUZO1 supplies C16, C17, C18 to C21 and C24 plus C25 as the address. Unlike
                // the other sources, its filter has no C1 condition.
                for (int i = 0; i < drs.Length; i++)
                {
                    IsAdd = false;
                    wRow = null;
                    kz = drs[i] as DB.KZYUZO1Row;
                    if (drs_list.Contains(kz.C100))
                    {
                        wRow = IsWSOZO1Row(D, kz.C100);
                    }
                    else
                    {
                        drs_list.Add(kz.C100);
                    }
                    if (wRow == null)
                    {
                        IsAdd = true;
                        wRow = D.T.Tables["WSOZO1"].NewRow() as DB.WSOZO1Row;
                        o = D.T.Tables["WSOZO1"].Compute("MAX(VIEWIDX)", string.Empty);
                        wRow.VIEWIDX = (o is DBNull ? 1 : (int)o + 1);
                        wRow.C10 = kz.C16;
                        wRow.C11 = kz.C17;
                        wRow.C12 = kz.C18;
                        wRow.C13 = kz.C19;
                        wRow.C14 = kz.C20;
                        wRow.C15 = kz.C21;
                        wRow.C18 = (kz.C24 + kz.C25).Replace("\r", "").Replace("\n", "");
                        wRow.C100 = kz.C100;
                        wRow.C200 = kz.C200;

                        dr = GetMyNumberDataRow(D, kz.C100);
                        if (dr != null)
                        {
                            wRow.C1000 = (string)dr["mynumber"];
                            if (DateTime.TryParse((string)dr["deletedate"], Info_, System.Globalization.DateTimeStyles.None, out DeleteDate) && DeleteDate.CompareTo(DateTime.MinValue) > 0)
                            {
                                wRow.C1001 = DeleteDate.ToString("yyyy/MM/dd");
                            }
                        }
                    }
                    else
                    {
                        if (wRow.C10 == string.Empty)
                        {
                            wRow.C10 = kz.C16;
                        }
                        if (wRow.C11 == string.Empty)
                        {
                            wRow.C11 = kz.C17;
                        }
                        if (wRow.C12 == string.Empty)
                        {
                            wRow.C12 = kz.C18;
                        }
                        if (wRow.C13 == 0)
                        {
                            wRow.C13 = kz.C19;
                        }
                        if (wRow.C14 == 0)
                        {
                            wRow.C14 = kz.C20;
                        }
                        if (wRow.C15 == 0)
                        {
                            wRow.C15 = kz.C21;
                        }
                        if (wRow.C18 == string.Empty)
                        {
                            wRow.C18 = (kz.C24 + kz.C25).Replace("\r", "").Replace("\n", "");
                        }
                        if (wRow.C100 == string.Empty)
                        {
                            wRow.C100 = kz.C100;
                        }
                        if (wRow.C200 == string.Empty)
                        {
                            wRow.C200 = kz.C200;
                        }

                        dr = GetMyNumberDataRow(D, kz.C100);
                        if (dr != null)
                        {
                            if (wRow.C1000 == string.Empty)
                            {
                                wRow.C1000 = (dr == null ? string.Empty : (string)dr["mynumber"]);
                            }
                            if (wRow.C1001 == string.Empty)
                            {
                                if (DateTime.TryParse((string)dr["deletedate"], Info_, System.Globalization.DateTimeStyles.None, out DeleteDate) && DeleteDate.CompareTo(DateTime.MinValue) > 0)
                                {
                                    wRow.C1001 = DeleteDate.ToString("yyyy/MM/dd");
                                }
                            }
                        }
                    }

                    if (IsAdd)
                    {
                        D.T.Tables["WSOZO1"].Rows.Add(wRow);
                    }
                }

                // Only when CloudChange_ is set, every NUMBER1 row whose mynumber_id no form row
                // used is appended with its name, both keys, number and delete date. Address and
                // C12 to C15 stay unassigned. drs_list also keeps two NUMBER1 rows with the same
                // mynumber_id from producing two rows.
                if (CloudChange_)
                {
                    drs = D.CipherD.T.Tables["NUMBER1"].Select(string.Empty);
                    foreach (DataRow t in drs)
                    {
                        if (!drs_list.Contains((string)t["mynumber_id"]))
                        {
                            drs_list.Add((string)t["mynumber_id"]);
                            wRow = D.T.Tables["WSOZO1"].NewRow() as DB.WSOZO1Row;
                            o = D.T.Tables["WSOZO1"].Compute("MAX(VIEWIDX)", string.Empty);
                            wRow.VIEWIDX = (o is DBNull ? 1 : (int)o + 1);
                            wRow.C11 = (string)t["name"];
                            wRow.C100 = (string)t["mynumber_id"];
                            wRow.C200 = (string)t["mynumber_id_cloud"];
                            wRow.C1000 = (string)t["mynumber"];
                            if (DateTime.TryParse((string)t["deletedate"], Info_, System.Globalization.DateTimeStyles.None, out DeleteDate) && DeleteDate.CompareTo(DateTime.MinValue) > 0)
                            {
                                wRow.C1001 = DeleteDate.ToString("yyyy/MM/dd");
                            }
                            D.T.Tables["WSOZO1"].Rows.Add(wRow);
                        }
                    }
                }
            }
            catch
            {
                // Any exception returns false and leaves WSOZO1 partly built; MakeCloudUpdata then
                // copies nothing, and its finally empties WSOZO1.
                return false;
            }
            finally
            {
                D.InvokeEvent = IsEvent;
            }
            return true;
        }

        /// <summary>
        /// Returns the first WSOZO1 row whose C100 equals Key_, or null when none matches or the
        /// query throws.
        /// </summary>
        private static DB.WSOZO1Row IsWSOZO1Row(DataManager D, string Key_)
        {
            DataRow[] drs = null;
            try
            {
                drs = D.T.Tables["WSOZO1"].Select(string.Format("C100='{0}'", Key_));
            }
            catch
            {
            }
            return (drs != null ? (drs.Length > 0 ? drs[0] as DB.WSOZO1Row : null) : null);
        }

        /// <summary>
        /// Recomputes key state for every person. With isClear_ true it only clears keys in the
        /// form tables, and only where isAllClear_ is set or NUMBER1 is absent, leaving WSOZO1
        /// empty. Otherwise it loads NUMBER1 into a dictionary and has the three tab methods add
        /// one status row per person to a private copy of WSOZO1. MakeMyNumberWarkTable then
        /// reduces that copy to one row per name in WSOZO1.
        /// </summary>
        public static void SetMyNumberKey(bool isClear_, bool isAllClear_, DataManager D)
        {
            Dictionary<string, DataRow> MyNumberDictionary = new Dictionary<string, DataRow>();
            DataTable WSOZO_1 = new DataTable();
            bool IsEvent = D.InvokeEvent;
            int viewIdx = 1;

            D.InvokeEvent = false;
            try
            {
                // WSOZO1 is emptied first, so the copy taken next has its columns but no rows.
                // WSOZO_1 is the scratch table the tab methods fill; WSOZO1 itself receives only
                // the reduced rows.
                D.T.Tables["WSOZO1"].Clear();
                WSOZO_1 = (DataTable)D.T.Tables["WSOZO1"].Copy();
                WSOZO_1.Rows.Clear();
                if (!isClear_)
                {
                    // The dictionary is loaded only when statuses are needed; in clear mode it
                    // stays empty, and the tab methods do not read it on that path.
                    SetMyNumberDB(D, ref MyNumberDictionary);
                }
                // The three tab methods run in this order and share viewIdx by ref, so numbering
                // continues across them: two heir rows take 1 and 2, and the first successor row
                // takes 3. Each method stamps its own C998 group (0, 2 or 3), which
                // MakeMyNumberWarkTable later sorts on.
                SetMyNumberKey_SozokuninTab(isClear_, isAllClear_, D, MyNumberDictionary, ref WSOZO_1, ref viewIdx);
                SetMyNumberKey_SyoukeisouzokuninTab(isClear_, isAllClear_, D, MyNumberDictionary, ref WSOZO_1, ref viewIdx);
                SetMyNumberKey_JyuzousyaTab(isClear_, isAllClear_, D, MyNumberDictionary, ref WSOZO_1, ref viewIdx);

                if (!isClear_)
                {
                    MakeMyNumberWarkTable(D, WSOZO_1);
                }
            }
            catch
            {
            }
            finally
            {
                // The dictionary holds only references to NUMBER1 rows; clearing it drops them.
                // The event flag is restored even after an error.
                MyNumberDictionary.Clear();
                D.InvokeEvent = IsEvent;
            }
        }
        /// <summary>
        /// Spreads a local key to persons with the same name in the other person lists. The field
        /// name picks which lists are searched and which one is the caller's own, then the shared
        /// worker writes Key_ into the local column of each matching row. Only the local column is
        /// written; the overload taking CloudKey_ writes both.
        /// </summary>
        public static void SearchSameNameKeySetting(DataManager D, string FieldName_, string Name_, string LocalKey_, MYNUBERKEYTYPE whereType_, string Where_)
        {
            int myPattern = -1;
            int[] patterns = null;

            try
            {
                switch (FieldName_)
                {
                    // The first-person field searches lists 2, 3 and 4 only and leaves myPattern
                    // at -1, so Where_ is never applied. The other three fields search all four
                    // lists and mark their own list, so Where_ narrows just that one. An unknown
                    // field name leaves patterns null; the worker's foreach then throws inside its
                    // try, and nothing changes.
                    case "KSOZK1_D_1_C11":
                        patterns = new int[] { 2, 3, 4 };
                        break;
                    case "KSOZK1_D_1_C1014":
                        myPattern = 2;
                        patterns = new int[] { 1, 2, 3, 4 };
                        break;
                    case "S010F1_D_2_C108":
                        myPattern = 3;
                        patterns = new int[] { 1, 2, 3, 4 };
                        break;
                    case "KZYUZO_D_1_C17":
                        myPattern = 4;
                        patterns = new int[] { 1, 2, 3, 4 };
                        break;
                }
            }
            catch
            {
            }

            // Called outside the try above; the worker has its own catch and handles the event
            // flag itself.
            SearchEnableSameNameOtherTableMyNumberKeySetting(D, Name_, patterns, myPattern, whereType_, Where_, LocalKey_);
        }


        /// <summary>
        /// Writes LocalKey_ into one column of the given row with events off. D.Modified is set in
        /// finally, so it becomes true even when the assignment threw, for example on a column name
        /// the row lacks.
        /// </summary>
        public static void MyNumberKeySetting(DataManager D, DataRow TargetRow_, string FieldName_, string LocalKey_)
        {
            bool IsEvent = D.InvokeEvent;
            try
            {
                D.InvokeEvent = false;

                TargetRow_[FieldName_] = LocalKey_;
            }
            catch
            {
            }
            finally
            {
                D.InvokeEvent = IsEvent;
                if (!D.Modified)
                {
                    D.Modified = true;
                }
            }
        }

        /// <summary>
        /// For each list in Pattern_ it builds a filter from the list's name-present condition, a
        /// key condition chosen by WhereType_ and, for the caller's own list only, AddWhere_. Every
        /// selected row whose name equals Name_ gets Key_ in its local column. The name is compared
        /// in code with CompareTo instead of being placed in the filter text.
        /// </summary>
        private static void SearchEnableSameNameOtherTableMyNumberKeySetting(DataManager D, string Name_, int[] Pattern_, int MyPattern, MYNUBERKEYTYPE WhereType_, string AddWhere_, string Key_)
        {
            bool IsEvent = D.InvokeEvent;
            string where = string.Empty;
            string where2 = string.Empty;
            DataRow[] drs = null;

            try
            {
                D.InvokeEvent = false;
                foreach (int Pettern in Pattern_)
                {
                    switch (Pettern)
                    {
                        //KSOZK11	相続人
                        case 1:
                            // WhereType_ adds one condition: クラウド無 selects rows with an empty
                            // cloud key, ローカル無 an empty local key, and ローカルクラウド両方無 both empty. Any
                            // other value adds nothing, so every named row in the list is a
                            // candidate and existing keys can be overwritten.
                            switch (WhereType_)
                            {
                                case MYNUBERKEYTYPE.クラウド無:
                                    where2 = " AND C200=''";
                                    break;
                                case MYNUBERKEYTYPE.ローカル無:
                                    where2 = " AND C100=''";
                                    break;
                                case MYNUBERKEYTYPE.ローカルクラウド両方無:
                                    where2 = " AND (C100='' AND C200='')";
                                    break;
                                default:
                                    where2 = "";
                                    break;
                            }
                            where = "C1<>0 AND C11<>''" + where2 + (MyPattern == Pettern && AddWhere_ != string.Empty ? " AND " + AddWhere_ : string.Empty);
                            // Example: with MyPattern 1 and AddWhere_ C1<>3 under ローカル無, the
                            // filter is C1<>0 AND C11<>'' AND C100='' AND C1<>3. The callers shown
                            // never pass 1 as MyPattern, so for them AddWhere_ is not added to
                            // this list.
                            drs = ((DB)D.T).KSOZK11.Select(where, "C1");
                            for (int i = 0; i < drs.Length; i++)
                            {
                                // CompareTo is culture-sensitive, and only a result of 0 counts as
                                // the same name.
                                if (((string)drs[i]["C11"]).CompareTo(Name_) == 0)
                                {
                                    drs[i]["C100"] = Key_;
                                }
                            }
                            break;
                        //KSOZK11	承継相続人
                        case 2:
                            switch (WhereType_)
                            {
                                case MYNUBERKEYTYPE.クラウド無:
                                    where2 = " AND C1200=''";
                                    break;
                                case MYNUBERKEYTYPE.ローカル無:
                                    where2 = " AND C1100=''";
                                    break;
                                case MYNUBERKEYTYPE.ローカルクラウド両方無:
                                    where2 = " AND (C1100='' AND C1200='')";
                                    break;
                                default:
                                    where2 = "";
                                    break;
                            }
                            where = "C1<>0 AND C1014<>''" + where2 + (MyPattern == Pettern && AddWhere_ != string.Empty ? " AND " + AddWhere_ : string.Empty);
                            // List 2 is KSOZK11 again but tests its second-person columns C1014,
                            // C1100 and C1200, so one KSOZK11 row can be matched by both list 1
                            // and list 2.
                            drs = ((DB)D.T).KSOZK11.Select(where, "C1");
                            for (int i = 0; i < drs.Length; i++)
                            {
                                if (((string)drs[i]["C1014"]).CompareTo(Name_) == 0)
                                {
                                    drs[i]["C1100"] = Key_;
                                }
                            }
                            break;
                        //S010F1	承継相続人
                        case 3:
                            switch (WhereType_)
                            {
                                case MYNUBERKEYTYPE.クラウド無:
                                    where2 = " AND C200=''";
                                    break;
                                case MYNUBERKEYTYPE.ローカル無:
                                    where2 = " AND C100=''";
                                    break;
                                case MYNUBERKEYTYPE.ローカルクラウド両方無:
                                    where2 = " AND (C100='' AND C200='')";
                                    break;
                                default:
                                    where2 = "";
                                    break;
                            }
                            where = "C108<>''" + where2 + (MyPattern == Pettern && AddWhere_ != string.Empty ? " AND " + AddWhere_ : string.Empty);
                            // S010F12 has no C1<>0 condition here, unlike the KSOZK11 lists, but
                            // is still sorted by C1.
                            drs = ((DB)D.T).S010F12.Select(where, "C1");
                            for (int i = 0; i < drs.Length; i++)
                            {
                                if (((string)drs[i]["C108"]).CompareTo(Name_) == 0)
                                {
                                    drs[i]["C100"] = Key_;
                                }
                            }
                            break;
                        //KZYUZO1	受贈者
                        case 4:
                            switch (WhereType_)
                            {
                                case MYNUBERKEYTYPE.クラウド無:
                                    where2 = " AND C200=''";
                                    break;
                                case MYNUBERKEYTYPE.ローカル無:
                                    where2 = " AND C100=''";
                                    break;
                                case MYNUBERKEYTYPE.ローカルクラウド両方無:
                                    where2 = " AND (C100='' AND C200='')";
                                    break;
                                default:
                                    where2 = "";
                                    break;
                            }
                            where = "C17<>''" + where2 + (MyPattern == Pettern && AddWhere_ != string.Empty ? " AND " + AddWhere_ : string.Empty);
                            // Example: list 4 under ローカル無 with MyPattern 4 and AddWhere_ C1<>3
                            // gives C17<>'' AND C100='' AND C1<>3.
                            drs = ((DB)D.T).KZYUZO1.Select(where, "C1");
                            for (int i = 0; i < drs.Length; i++)
                            {
                                if (((string)drs[i]["C17"]).CompareTo(Name_) == 0)
                                {
                                    drs[i]["C100"] = Key_;
                                }
                            }
                            break;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                D.InvokeEvent = IsEvent;
            }
        }

        /// <summary>
        /// Fills the dictionary from NUMBER1, keyed by mynumber_id as text. Rows are visited in
        /// VIEWIDX order, so when two rows share an ID the one with the lower VIEWIDX is kept. A
        /// missing NUMBER1 leaves the dictionary empty, which later makes every keyed person status
        /// D.
        /// </summary>
        private static void SetMyNumberDB(DataManager D, ref Dictionary<string, DataRow> MyNumberDictionary_)
        {
            DataRow[] drs = null;
            try
            {
                MyNumberDictionary_.Clear();
                if (IsNUMBER1Table(D))
                {
                    drs = D.CipherD.T.Tables["NUMBER1"].Select(string.Empty, "VIEWIDX");
                    for (int i = 0; i < drs.Length; i++)
                    {
                        if (!MyNumberDictionary_.ContainsKey(drs[i]["mynumber_id"].ToString()))
                        {
                            MyNumberDictionary_.Add(drs[i]["mynumber_id"].ToString(), drs[i]);
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reduces the per-person status rows to one row per distinct name in WSOZO1, then gives
        /// fresh keys to rows whose local key ended up under more than one name. CloudKyeManagement
        /// collects the local key of each added row whose status is B or D.
        /// </summary>
        private static void MakeMyNumberWarkTable(DataManager D, DataTable WSOZO1_)
        {
            int viewIdx = 1;
            int a = 0;
            int b = 0;
            List<string> CloudKyeManagement = new List<string>();
            DB.WSOZO1Row ws = null;
            string ukid = string.Empty;
            DataRow dr = null;
            DataRow newRow = null;
            DataRow addWSOZO1Row = null;
            DataRow[] drSameNames = null;
            try
            {
                // Sorting by C998 visits heirs (0) before successors (2) and donees (3). Only the
                // first row for a name passes the IsEnableSameName test, and IsMixMyNumber chooses
                // the values for it from all rows with that name.
                foreach (DataRow t in WSOZO1_.Select(string.Empty, "C998"))
                {
                    dr = t;
                    if (!IsEnableSameName(D, dr))
                    {
                        newRow = IsMixMyNumber(D, WSOZO1_, dr);
                        addWSOZO1Row = D.T.Tables["WSOZO1"].NewRow();
                        // The chosen values are copied into a new WSOZO1 row and only VIEWIDX is
                        // replaced, giving 1, 2, 3 in order of addition.
                        addWSOZO1Row.ItemArray = (object[])newRow.ItemArray.Clone();
                        addWSOZO1Row["VIEWIDX"] = viewIdx;
                        D.T.Tables["WSOZO1"].Rows.Add(addWSOZO1Row);
                        // Statuses B and D both keep a local key from the form; A rows have none
                        // and C rows already got a fresh value in C101, so neither enters the
                        // duplicate check.
                        switch ((string)addWSOZO1Row["C102"])
                        {
                            case "B":
                            case "D":
                                CloudKyeManagement.Add((string)addWSOZO1Row["C100"]);
                                break;
                            default:
                                break;
                        }
                        viewIdx++;
                    }
                }
                // The second pass walks every row of WSOZO1, but only B and D rows are examined;
                // A, C and E rows are left alone.
                for (int i = 0; i < D.T.Tables["WSOZO1"].Rows.Count; i++)
                {
                    ws = D.T.Tables["WSOZO1"].Rows[i] as DB.WSOZO1Row;
                    switch (ws.C102)
                    {
                        case "B":
                        case "D":
                            // Example: names X and Y both carry local key K with status B, so the
                            // list holds K twice, IndexOf gives 0 and LastIndexOf gives 1. Each
                            // row then gets its own new value from CipherUtility.UuidCreate in
                            // C101 and status E. A key listed once keeps its row as it is.
                            a = CloudKyeManagement.IndexOf(ws.C100);
                            b = CloudKyeManagement.LastIndexOf(ws.C100);
                            if (a >= 0 && b >= 0)
                            {
                                //一度しか出てこないキーの場合
                                if (a == b)
                                {
                                    continue;
                                }
                                else
                                {
                                    ukid = CipherUtility.UuidCreate();
                                    ws.BeginEdit();
                                    ws.C101 = ukid;
                                    ws.C102 = "E";
                                    ws.EndEdit();
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reports whether D's WSOZO1 already holds a row with the same C11 text, returning at the
        /// first match in VIEWIDX order. Because MakeMyNumberWarkTable adds one row per name, this
        /// makes later rows for that name be skipped.
        /// </summary>
        private static bool IsEnableSameName(DataManager D, DataRow TargetRow_)
        {
            DataRow[] drs = null;
            try
            {
                drs = D.T.Tables["WSOZO1"].Select(string.Empty, "VIEWIDX");
                for (int i = 0; i < drs.Length; i++)
                {
                    if (TargetRow_["C11"].ToString().CompareTo((string)drs[i]["C11"]) == 0)
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Builds the row that stands for every person with TargetRow_'s name. Matching rows are
        /// copied from WSOZO1_ into a scratch table with WSOZO1's columns, and each match's C996
        /// marks which of the three sources holds the name. For a single match the target row
        /// itself is returned; otherwise a new detached row with the values of the first match in
        /// C998, C1, C2 order. TableNameidHantei then writes the source label into the returned
        /// row.
        /// </summary>
        private static DataRow IsMixMyNumber(DataManager D, DataTable WSOZO1_, DataRow TargetRow_)
        {
            DataTable fromTable = new DataTable();
            DataRow[] drs = null;
            DataRow newRow = null;
            DataRow returnRow = null;
            bool[] checkFlg = new bool[3];
            try
            {
                fromTable = (DataTable)D.T.Tables["WSOZO1"].Copy();
                fromTable.Rows.Clear();
                // The C998, C1, C2 order decides which match supplies the values: heir rows (C998
                // 0) come before successors (2) and donees (3), and within a group the lower C1,
                // then C2, wins.
                drs = WSOZO1_.Select(string.Empty, "C998,C1,C2");
                for (int i = 0; i < drs.Length; i++)
                {
                    if (drs[i]["C11"].ToString().CompareTo(TargetRow_["C11"].ToString()) == 0)
                    {
                        newRow = fromTable.NewRow();
                        newRow.ItemArray = (object[])drs[i].ItemArray.Clone();
                        fromTable.Rows.Add(newRow);
                    }
                }
                // With one match the target row is returned as it is, so the label columns are
                // written into WSOZO1_ itself. checkFlg is indexed by C996, which the tab methods
                // set to 0, 1 or 2.
                if (fromTable.Rows.Count == 1)
                {
                    returnRow = TargetRow_;
                    checkFlg[(int)returnRow["C996"]] = true;
                }
                else
                {
                    drs = fromTable.Select(string.Empty, "C998,C1,C2");
                    for (int i = 0; i < drs.Length; i++)
                    {
                        if (i == 0)
                        {
                            // This row belongs to WSOZO1_ but is never added to it;
                            // MakeMyNumberWarkTable copies its values into WSOZO1. Example: a name
                            // found among heirs and donees sets checkFlg to true, false, true,
                            // takes its values from the heir row, and TableNameidHantei gives C999
                            // 9.
                            returnRow = WSOZO1_.NewRow();
                            returnRow.ItemArray = (object[])drs[i].ItemArray.Clone();
                            checkFlg[(int)drs[i]["C996"]] = true;
                        }
                        else
                        {
                            checkFlg[(int)drs[i]["C996"]] = true;
                        }
                    }
                }

                TableNameidHantei(checkFlg, ref returnRow);

            }
            catch
            {
            }
            finally
            {
                fromTable.Rows.Clear();
            }
            return returnRow;
        }
        private static void TableNameidHantei(bool[] EnableTableName_, ref DataRow TargetRow_)
        {
            int C999 = 0;
            string C997 = string.Empty;

            if (EnableTableName_[0] && !EnableTableName_[1] && !EnableTableName_[2])
            {
                C999 = 2;
                C997 = "相続人情報";
            }
            else if (!EnableTableName_[0] && EnableTableName_[1] && !EnableTableName_[2])
            {
                C999 = 3;
                C997 = "承継相続人";
            }
            else if (!EnableTableName_[0] && !EnableTableName_[1] && EnableTableName_[2])
            {
                C999 = 4;
                C997 = "受贈者情報";
            }
            else if (EnableTableName_[0] && EnableTableName_[1] && !EnableTableName_[2])
            {
                C999 = 8;
                C997 = "複　数";
            }
            else if (EnableTableName_[0] && !EnableTableName_[1] && EnableTableName_[2])
            {
                C999 = 9;
                C997 = "複　数";
            }
            else if (!EnableTableName_[0] && EnableTableName_[1] && EnableTableName_[2])
            {
                C999 = 10;
                C997 = "複　数";
            }
            else if (EnableTableName_[0] && EnableTableName_[1] && EnableTableName_[2])
            {
                C999 = 14;
                C997 = "複　数";
            }

            TargetRow_["C997"] = C997;       //名称
            TargetRow_["C999"] = C999;       //表示ソート種別
        }
        /// <summary>
        /// Handles every KSOZK11 row with a nonzero C1 through its first person (C11, keys C100 and
        /// C200), including rows whose C11 is empty. In clear mode it empties keys; otherwise it
        /// appends one status row to WSOZO1_ and advances ViewIdx_.
        /// </summary>
        private static void SetMyNumberKey_SozokuninTab(bool isClear_, bool isAllClear_, DataManager D, Dictionary<string, DataRow> MyNumberDictionary_, ref DataTable WSOZO1_, ref int ViewIdx_)
        {
            string myNumberStatus = string.Empty;
            DataRow newRow = null;
            DB.KSOZK11Row kr = null;

            try
            {
                //相続人名簿
                foreach (DataRow obj in ((DB)D.T).KSOZK11.Select("C1<>0", "C1"))
                {
                    kr = obj as DB.KSOZK11Row;
                    if (isClear_)
                    {
                        // == binds tighter than |, which binds tighter than &&, so this reads:
                        // C100 not empty && ((NUMBER1 absent) | isAllClear_). Example: with
                        // NUMBER1 present and isAllClear_ false nothing is cleared; with
                        // isAllClear_ true every row with a local key loses both keys.
                        if (kr.C100 != string.Empty && D.CipherD.T.Tables["NUMBER1"] == null | isAllClear_)
                        {
                            kr.BeginEdit();
                            kr.C100 = string.Empty;
                            kr.C200 = string.Empty;
                            kr.EndEdit();
                        }
                    }
                    else
                    {
                        // Status letters: A means no local key, B the key is in NUMBER1 under the
                        // same name, C the key is in NUMBER1 under another name, and D the key is
                        // not in NUMBER1 or NUMBER1 is absent.
                        if (kr.C100 == string.Empty)
                        {
                            myNumberStatus = "A";
                        }
                        else
                        {
                            // The key comes first and the name second, which selects the
                            // dictionary overload; the three-argument overload takes them in the
                            // opposite order.
                            switch (IsNUMBEREnableNameNumberId(kr.C100, kr.C11, D, MyNumberDictionary_))
                            {
                                //マイナンバーＩＤがテーブルに存在している場合、氏名の一致しているか
                                case 1:
                                    myNumberStatus = "B";
                                    break;
                                //別個人（同一マイナンバー）
                                case 2:
                                    myNumberStatus = "C";
                                    break;
                                //マイナンバー未登録
                                default:
                                    myNumberStatus = "D";
                                    break;
                            }
                        }

                        newRow = WSOZO1_.NewRow();
                        newRow["VIEWIDX"] = ViewIdx_;
                        newRow["C1"] = kr.C1;
                        newRow["C2"] = kr.C2;
                        newRow["C10"] = kr.C10;
                        newRow["C11"] = kr.C11;
                        newRow["C26"] = kr.C26;
                        newRow["C100"] = kr.C100;
                        newRow["C102"] = myNumberStatus;
                        // C996 0 is this source's index into IsMixMyNumber's flags, and C998 0 is
                        // its sort group, which puts heirs first. C1 and C2 are copied unchanged
                        // for this source, while the other tabs offset C1.
                        newRow["C996"] = (int)0;
                        newRow["C998"] = (int)0;
                        // Only A and C rows get a fresh value from CipherUtility.UuidCreate in
                        // C101. B and D rows leave C101 unset unless MakeMyNumberWarkTable finds
                        // their key under more than one name.
                        if (myNumberStatus == "A" || myNumberStatus == "C")
                        {
                            newRow["C101"] = CipherUtility.UuidCreate();
                        }

                        WSOZO1_.Rows.Add(newRow);
                        ViewIdx_++;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Adds status rows for second persons: first KSOZK11 rows with a C1014 name (keys C1100
        /// and C1200), then S010F12 rows with a C108 name (keys C100 and C200). Both sources use
        /// C996 1 and C998 2, so IsMixMyNumber counts them as one source when it sets flags.
        /// </summary>
        private static void SetMyNumberKey_SyoukeisouzokuninTab(bool isClear_, bool isAllClear_, DataManager D, Dictionary<string, DataRow> MyNumberDictionary_, ref DataTable WSOZO1_, ref int ViewIdx_)
        {
            string myNumberStatus = string.Empty;
            DataRow newRow = null;
            DB.KSOZK11Row kr = null;
            DB.S010F12Row s2 = null;

            try
            {
                //相続人名簿（承継相続人）
                foreach (DataRow obj in ((DB)D.T).KSOZK11.Select("C1<>0 AND C1014<>''", "C1"))
                {
                    kr = obj as DB.KSOZK11Row;
                    if (isClear_)
                    {
                        if (kr.C1100 != string.Empty && D.CipherD.T.Tables["NUMBER1"] == null | isAllClear_)
                        {
                            kr.BeginEdit();
                            kr.C1100 = string.Empty;
                            kr.C1200 = string.Empty;
                            kr.EndEdit();
                        }
                    }
                    else
                    {
                        if (kr.C1100 == string.Empty)
                        {
                            myNumberStatus = "A";
                        }
                        else
                        {
                            switch (IsNUMBEREnableNameNumberId(kr.C1100, kr.C1014, D, MyNumberDictionary_))
                            {
                                //マイナンバーＩＤがテーブルに存在している場合、氏名の一致しているか
                                case 1:
                                    myNumberStatus = "B";
                                    break;
                                //別個人（同一マイナンバー）
                                case 2:
                                    myNumberStatus = "C";
                                    break;
                                //マイナンバー未登録
                                default:
                                    myNumberStatus = "D";
                                    break;
                            }
                        }

                        newRow = WSOZO1_.NewRow();
                        newRow["VIEWIDX"] = ViewIdx_;
                        // C1 is stored as 100 plus the row's C1, and C2 as 0. Example: C1 3
                        // becomes 103.
                        newRow["C1"] = (int)(100 + kr.C1);
                        newRow["C2"] = (int)0;
                        newRow["C10"] = kr.C1012;
                        newRow["C11"] = kr.C1014;
                        newRow["C26"] = string.Empty;
                        newRow["C100"] = kr.C1100;
                        newRow["C102"] = myNumberStatus;
                        newRow["C996"] = (int)1;
                        newRow["C998"] = (int)2;
                        if (myNumberStatus == "A" || myNumberStatus == "C")
                        {
                            newRow["C101"] = CipherUtility.UuidCreate();
                        }
                        WSOZO1_.Rows.Add(newRow);
                        ViewIdx_++;
                    }
                }

                //相続人情報（承継相続人）
                foreach (DataRow obj in ((DB)D.T).S010F12.Select("C108<>''", "VIEWIDX"))
                {
                    // S010F12 rows are taken in VIEWIDX order with no C1 filter. They store 100
                    // plus C8 as C1, keep their own C2, and join C111 and C112 as C26.
                    s2 = obj as DB.S010F12Row;
                    if (isClear_)
                    {
                        if (s2.C100 != string.Empty && D.CipherD.T.Tables["NUMBER1"] == null | isAllClear_)
                        {
                            s2.BeginEdit();
                            s2.C100 = string.Empty;
                            s2.C200 = string.Empty;
                            s2.EndEdit();
                        }
                    }
                    else
                    {
                        if (s2.C100 == string.Empty)
                        {
                            myNumberStatus = "A";
                        }
                        else
                        {
                            switch (IsNUMBEREnableNameNumberId(s2.C100, s2.C108, D, MyNumberDictionary_))
                            {
                                //マイナンバーＩＤがテーブルに存在している場合、氏名の一致しているか
                                case 1:
                                    myNumberStatus = "B";
                                    break;
                                //別個人（同一マイナンバー）
                                case 2:
                                    myNumberStatus = "C";
                                    break;
                                //マイナンバー未登録
                                default:
                                    myNumberStatus = "D";
                                    break;
                            }
                        }

                        newRow = WSOZO1_.NewRow();
                        newRow["VIEWIDX"] = ViewIdx_;
                        newRow["C1"] = (int)(100 + s2.C8);
                        newRow["C2"] = s2.C2;
                        newRow["C10"] = s2.C107;
                        newRow["C11"] = s2.C108;
                        newRow["C26"] = (s2.C111 + s2.C112);
                        newRow["C100"] = s2.C100;
                        newRow["C102"] = myNumberStatus;
                        newRow["C996"] = (int)1;
                        newRow["C998"] = (int)2;
                        if (myNumberStatus == "A" || myNumberStatus == "C")
                        {
                            newRow["C101"] = CipherUtility.UuidCreate();
                        }
                        WSOZO1_.Rows.Add(newRow);
                        ViewIdx_++;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds status rows for KZYUZO1 persons with a C17 name, keyed by C100 and C200, with C996
        /// 2, C998 3 and C1 stored as 200 plus the row's C1; for example, 5 becomes 205.
        /// </summary>
        private static void SetMyNumberKey_JyuzousyaTab(bool isClear_, bool isAllClear_, DataManager D, Dictionary<string, DataRow> MyNumberDictionary_, ref DataTable WSOZO1_, ref int ViewIdx_)
        {
            string myNumberStatus = string.Empty;
            DataRow newRow = null;
            DB.KZYUZO1Row kz = null;

            try
            {
                //遺贈
                foreach (DataRow obj in ((DB)D.T).KZYUZO1.Select("C17<>''", "C1"))
                {
                    kz = obj as DB.KZYUZO1Row;
                    if (isClear_)
                    {
                        if (kz.C100 != string.Empty && D.CipherD.T.Tables["NUMBER1"] == null | isAllClear_)
                        {
                            kz.BeginEdit();
                            kz.C100 = string.Empty;
                            kz.C200 = string.Empty;
                            kz.EndEdit();
                        }
                    }
                    else
                    {
                        if (kz.C100 == string.Empty)
                        {
                            myNumberStatus = "A";
                        }
                        else
                        {
                            switch (IsNUMBEREnableNameNumberId(kz.C100, kz.C17, D, MyNumberDictionary_))
                            {
                                //マイナンバーＩＤがテーブルに存在している場合、氏名の一致しているか
                                case 1:
                                    myNumberStatus = "B";
                                    break;
                                //別個人（同一マイナンバー）
                                case 2:
                                    myNumberStatus = "C";
                                    break;
                                //マイナンバー未登録
                                default:
                                    myNumberStatus = "D";
                                    break;
                            }
                        }

                        newRow = WSOZO1_.NewRow();
                        newRow["VIEWIDX"] = ViewIdx_;
                        newRow["C1"] = (int)(200 + kz.C1);
                        newRow["C2"] = kz.C2;
                        newRow["C10"] = kz.C16;
                        newRow["C11"] = kz.C17;
                        newRow["C26"] = string.Empty;
                        newRow["C100"] = kz.C100;
                        newRow["C102"] = myNumberStatus;
                        newRow["C996"] = (int)2;
                        newRow["C998"] = (int)3;
                        if (myNumberStatus == "A" || myNumberStatus == "C")
                        {
                            newRow["C101"] = CipherUtility.UuidCreate();
                        }
                        WSOZO1_.Rows.Add(newRow);
                        ViewIdx_++;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Checks one key and name against NUMBER1 directly, taking the name first. It returns 1
        /// when a row has both, 2 when the key exists under another name, and 0 when the key is
        /// absent, NUMBER1 is missing or the query throws. Null arguments are treated as empty, and
        /// quotes are doubled so a value containing an apostrophe stays inside its literal in the
        /// filter.
        /// </summary>
        public static int IsNUMBEREnableNameNumberId(string Name_, string MyNumberId_, DataManager D)
        {
            string where = string.Empty;
            object o = null;
            try
            {
                if (IsNUMBER1Table(D))
                {
                    where = string.Format("mynumber_id='{0}' AND name='{1}'"
                                        , (MyNumberId_ ?? string.Empty).Replace("'", "''"), (Name_ ?? string.Empty).Replace("'", "''")
                                        );
                    o = D.CipherD.T.Tables["NUMBER1"].Compute("COUNT(mynumber_id)", where);
                    // COUNT returns an int, and any positive count counts as found. Example: with
                    // one row holding key K and name X, a query for K and Y fails this test and
                    // returns 2 at the next one.
                    if (!(o is DBNull) && ((int)o < 1 ? 0 : 1) > 0)
                    {
                        return 1;
                    }
                    where = string.Format("mynumber_id='{0}'"
                                        , (MyNumberId_ ?? string.Empty).Replace("'", "''")
                                        );
                    o = D.CipherD.T.Tables["NUMBER1"].Compute("COUNT(mynumber_id)", where);
                    if (!(o is DBNull) && ((int)o < 1 ? 0 : 1) > 0)
                    {
                        return 2;
                    }
                }
            }
            catch
            {
            }

            return 0;
        }
        /// <summary>
        /// Dictionary version, with the key first. It returns 1 when the NUMBER1 row stored under
        /// the key has the same name, and 2 when it has another. It returns 0 when NUMBER1 is
        /// missing, the key is absent, or an exception such as a null name occurs.
        /// </summary>
        public static int IsNUMBEREnableNameNumberId(string MyNumberId_, string Name_, DataManager D, Dictionary<string, DataRow> MyNumberDictionary_)
        {
            DataRow dr = null;
            try
            {
                if (IsNUMBER1Table(D) && MyNumberDictionary_.ContainsKey(MyNumberId_) && MyNumberDictionary_.TryGetValue(MyNumberId_, out dr))
                {
                    if (Name_.CompareTo(dr["name"].ToString()) == 0)
                    {
                        return 1;
                    }
                    else
                    {
                        return 2;
                    }
                }
            }
            catch
            {
            }

            return 0;
        }
        /// <summary>
        /// Selects NUMBER1 rows with the caller's filter. It returns 0 when none match, 1 when one
        /// of them has exactly Name_, and 2 when none has it. A missing NUMBER1 also gives 2, the
        /// same as a name mismatch. There is no try, so a malformed filter or a non-string name
        /// cell throws to the caller.
        /// </summary>
        public static int IsNUMBEREnableName(string Where_, string Name_, DataManager D)
        {
            DataRow[] drs = null;
            if (IsNUMBER1Table(D))
            {
                drs = D.CipherD.T.Tables["NUMBER1"].Select(Where_, string.Empty);
                if (drs.Length == 0)
                {
                    return 0;
                }
                foreach (DataRow dr in drs)
                {
                    if (((string)dr["name"]).CompareTo(Name_) == 0)
                    {
                        return 1;
                    }
                }
            }
            return 2;
        }
        /// <summary>
        /// Same result codes as the overload above; on 1 it also hands back the first row with that
        /// name through TargetRow_, which is left untouched on 0 or 2.
        /// </summary>
        public static int IsNUMBEREnableName(string Where_, string Name_, DataManager D, ref DataRow TargetRow_)
        {
            DataRow[] drs = null;
            if (IsNUMBER1Table(D))
            {
                drs = D.CipherD.T.Tables["NUMBER1"].Select(Where_, string.Empty);
                if (drs.Length == 0)
                {
                    return 0;
                }
                foreach (DataRow dr in drs)
                {
                    if (((string)dr["name"]).CompareTo(Name_) == 0)
                    {
                        TargetRow_ = dr;
                        return 1;
                    }
                }
            }
            return 2;
        }
        /// <summary>
        /// Evaluates an aggregate over NUMBER1 and reports whether it is a positive int. The result
        /// is cast to int, so Expression_ must yield an int, as COUNT does. A missing table, DBNull
        /// or 0 gives false.
        /// </summary>
        private static bool IsEnableNUMBER1(string Expression_, string Filter_, DataManager D)
        {
            if (IsNUMBER1Table(D))
            {
                object o = D.CipherD.T.Tables["NUMBER1"].Compute(Expression_, Filter_);
                if (!(o is DBNull))
                {
                    return (int)o <= 0 ? false : true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// IndexOf returns -1 for a missing name, so this is true only when D.CipherD.T holds a
        /// table named NUMBER1.
        /// </summary>
        private static bool IsNUMBER1Table(DataManager D)
        {
            return D.CipherD.T.Tables.IndexOf("NUMBER1") == -1 ? false : true;
        }

        /// <summary>
        /// Returns the first NUMBER1 row whose mynumber_id equals id_, or null for an empty id_, a
        /// missing table, no match or a failed query. Every call with two arguments lands here
        /// rather than in the overload below.
        /// </summary>
        public static DataRow GetMyNumberDataRow(DataManager D, string id_)
        {
            string where = string.Empty;
            try
            {
                if (id_ != string.Empty && IsNUMBER1Table(D))
                {
                    where = string.Format("mynumber_id = '{0}'", id_);
                    DataRow[] drs = D.CipherD.T.Tables["NUMBER1"].Select(where, string.Empty);
                    if (drs.Length > 0)
                    {
                        return drs[0];
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Returns the first NUMBER1 row whose mynumber_id_cloud equals cloudid_, with the same
        /// null cases as above. It is reached only when a third argument is passed; a two-argument
        /// call binds to the mynumber_id overload because C# prefers a candidate that needs no
        /// default argument.
        /// </summary>
        public static DataRow GetMyNumberDataRow(DataManager D, string cloudid_, string id_ = "")
        {
            string where = string.Empty;
            try
            {
                if (cloudid_ != string.Empty && IsNUMBER1Table(D))
                {
                    where = string.Format("mynumber_id_cloud = '{0}'", cloudid_);
                    DataRow[] drs = D.CipherD.T.Tables["NUMBER1"].Select(where, string.Empty);
                    if (drs.Length > 0)
                    {
                        return drs[0];
                    }
                }
            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        /// Classifies a row from its two key columns: both filled gives ローカルクラウド両方有, local only
        /// ローカル有, cloud only クラウド有, and neither ローカルクラウド両方無. Example: local K with an empty cloud
        /// key gives ローカル有. A null row gives None. So do a column name the row lacks and a DBNull
        /// value, whose string cast throws into the catch.
        /// </summary>
        public static MYNUBERKEYTYPE IsLocalCloudKeySettingHantei(DataRow InRow_, string LocalKeyFieldName_, string CloudKeyFieldName_)
        {
            try
            {
                if (InRow_ != null && (string)InRow_[LocalKeyFieldName_] != string.Empty && (string)InRow_[CloudKeyFieldName_] != string.Empty)
                {
                    return MYNUBERKEYTYPE.ローカルクラウド両方有;
                }
                else if (InRow_ != null && (string)InRow_[LocalKeyFieldName_] != string.Empty && (string)InRow_[CloudKeyFieldName_] == string.Empty)
                {
                    return MYNUBERKEYTYPE.ローカル有;
                }
                else if (InRow_ != null && (string)InRow_[LocalKeyFieldName_] == string.Empty && (string)InRow_[CloudKeyFieldName_] != string.Empty)
                {
                    return MYNUBERKEYTYPE.クラウド有;
                }
                else if (InRow_ != null && (string)InRow_[LocalKeyFieldName_] == string.Empty && (string)InRow_[CloudKeyFieldName_] == string.Empty)
                {
                    return MYNUBERKEYTYPE.ローカルクラウド両方無;
                }
            }
            catch
            {
            }
            return MYNUBERKEYTYPE.None;
        }

        /// <summary>
        /// Finds the keys already used by a person of the same name elsewhere. The field name maps
        /// to the lists searched as in SearchSameNameKeySetting, and the first hit is returned
        /// through LocalKey_ and CloudKey_, with true meaning a hit. An unknown field name leaves
        /// patterns null; the worker's foreach throws into its catch, and the result is false with
        /// both ref values unchanged.
        /// </summary>
        public static bool SearchSameNameKey(DataManager D, string FieldName_, string Name_, MYNUBERKEYTYPE WherePattern_, string Where_, ref string LocalKey_, ref string CloudKey_)
        {
            int myPattern = -1;
            int[] patterns = null;

            try
            {

                switch (FieldName_)
                {
                    case "KSOZK1_D_1_C11":
                        patterns = new int[] { 2, 3, 4 };
                        break;
                    case "KSOZK1_D_1_C1014":
                        myPattern = 2;
                        patterns = new int[] { 1, 2, 3, 4 };
                        break;
                    case "S010F1_D_2_C108":
                        myPattern = 3;
                        patterns = new int[] { 1, 2, 3, 4 };
                        break;
                    case "KZYUZO_D_1_C17":
                        myPattern = 4;
                        patterns = new int[] { 1, 2, 3, 4 };
                        break;
                }
            }
            catch
            {
            }
            return SearchEnableSameNameOtherTable(D, Name_, patterns, myPattern, WherePattern_, Where_, ref LocalKey_, ref CloudKey_);
        }
        /// <summary>
        /// Same field-name mapping as SearchSameNameKey, but writes LocalKey_ and CloudKey_ into
        /// both key columns of each same-named row that the filter selects.
        /// </summary>
        public static void SearchSameNameKeySetting(DataManager D, string FieldName_, string Name_, string LocalKey_, string CloudKey_, MYNUBERKEYTYPE whereType_, string Where_)
        {
            int myPattern = -1;
            int[] patterns = null;

            try
            {
                switch (FieldName_)
                {
                    case "KSOZK1_D_1_C11":
                        patterns = new int[] { 2, 3, 4 };
                        break;
                    case "KSOZK1_D_1_C1014":
                        myPattern = 2;
                        patterns = new int[] { 1, 2, 3, 4 };
                        break;
                    case "S010F1_D_2_C108":
                        myPattern = 3;
                        patterns = new int[] { 1, 2, 3, 4 };
                        break;
                    case "KZYUZO_D_1_C17":
                        myPattern = 4;
                        patterns = new int[] { 1, 2, 3, 4 };
                        break;
                }
            }
            catch
            {
            }

            SearchEnableSameNameOtherTableMyNumberKeySetting(D, Name_, patterns, myPattern, whereType_, Where_, LocalKey_, CloudKey_);
        }

        /// <summary>
        /// Writes both keys into the given row with events off and marks D as modified in finally,
        /// even when a write threw. If the first column name is wrong, neither key is written; if
        /// only the second is wrong, the local key stays written.
        /// </summary>
        public static void MyNumberKeySetting(DataManager D, DataRow TargetRow_, string LocalKeyFieldName_, string CloudKeyFieldName_, string LocalKey_, string CloudKey_)
        {
            bool IsEvent = D.InvokeEvent;
            try
            {
                D.InvokeEvent = false;

                TargetRow_[LocalKeyFieldName_] = LocalKey_;
                TargetRow_[CloudKeyFieldName_] = CloudKey_;
            }
            catch
            {
            }
            finally
            {
                D.InvokeEvent = IsEvent;
                if (!D.Modified)
                {
                    D.Modified = true;
                }
            }
        }

        /// <summary>
        /// Two-key counterpart of the worker above. It builds the same filters from WhereType_ and
        /// AddWhere_, but each selected row named exactly Name_ gets LocalKey_ in its local column
        /// and CloudKey_ in its cloud column. With a WhereType_ outside the three 無 values, rows
        /// that already had keys are overwritten as well.
        /// </summary>
        private static void SearchEnableSameNameOtherTableMyNumberKeySetting(DataManager D, string Name_, int[] Pattern_, int MyPattern, MYNUBERKEYTYPE WhereType_, string AddWhere_, string LocalKey_, string CloudKey_)
        {
            bool IsEvent = D.InvokeEvent;
            string where = string.Empty;
            string where2 = string.Empty;
            DataRow[] drs = null;

            try
            {
                D.InvokeEvent = false;
                foreach (int Pettern in Pattern_)
                {
                    switch (Pettern)
                    {
                        //KSOZK11	相続人
                        case 1:
                            switch (WhereType_)
                            {
                                case MYNUBERKEYTYPE.クラウド無:
                                    where2 = " AND C200=''";
                                    break;
                                case MYNUBERKEYTYPE.ローカル無:
                                    where2 = " AND C100=''";
                                    break;
                                case MYNUBERKEYTYPE.ローカルクラウド両方無:
                                    where2 = " AND (C100='' AND C200='')";
                                    break;
                                default:
                                    where2 = "";
                                    break;
                            }

                            where = "C1<>0 AND C11<>''" + where2 + (MyPattern == Pettern && AddWhere_ != string.Empty ? " AND " + AddWhere_ : string.Empty);
                            // Example: list 2 under クラウド無 with MyPattern 2 and AddWhere_ C1<>3
                            // gives C1<>0 AND C1014<>'' AND C1200='' AND C1<>3, and each hit gets
                            // both keys in C1100 and C1200.
                            drs = ((DB)D.T).KSOZK11.Select(where, "C1");
                            for (int i = 0; i < drs.Length; i++)
                            {
                                if (((string)drs[i]["C11"]).CompareTo(Name_) == 0)
                                {
                                    drs[i]["C100"] = LocalKey_;
                                    drs[i]["C200"] = CloudKey_;
                                }
                            }
                            break;
                        //KSOZK11	承継相続人
                        case 2:
                            switch (WhereType_)
                            {
                                case MYNUBERKEYTYPE.クラウド無:
                                    where2 = " AND C1200=''";
                                    break;
                                case MYNUBERKEYTYPE.ローカル無:
                                    where2 = " AND C1100=''";
                                    break;
                                case MYNUBERKEYTYPE.ローカルクラウド両方無:
                                    where2 = " AND (C1100='' AND C1200='')";
                                    break;
                                default:
                                    where2 = "";
                                    break;
                            }
                            where = "C1<>0 AND C1014<>''" + where2 + (MyPattern == Pettern && AddWhere_ != string.Empty ? " AND " + AddWhere_ : string.Empty);
                            drs = ((DB)D.T).KSOZK11.Select(where, "C1");
                            for (int i = 0; i < drs.Length; i++)
                            {
                                if (((string)drs[i]["C1014"]).CompareTo(Name_) == 0)
                                {
                                    drs[i]["C1100"] = LocalKey_;
                                    drs[i]["C1200"] = CloudKey_;
                                }
                            }
                            break;
                        //S010F1	承継相続人
                        case 3:
                            switch (WhereType_)
                            {
                                case MYNUBERKEYTYPE.クラウド無:
                                    where2 = " AND C200=''";
                                    break;
                                case MYNUBERKEYTYPE.ローカル無:
                                    where2 = " AND C100=''";
                                    break;
                                case MYNUBERKEYTYPE.ローカルクラウド両方無:
                                    where2 = " AND (C100='' AND C200='')";
                                    break;
                                default:
                                    where2 = "";
                                    break;
                            }
                            where = "C108<>''" + where2 + (MyPattern == Pettern && AddWhere_ != string.Empty ? " AND " + AddWhere_ : string.Empty);
                            drs = ((DB)D.T).S010F12.Select(where, "C1");
                            for (int i = 0; i < drs.Length; i++)
                            {
                                if (((string)drs[i]["C108"]).CompareTo(Name_) == 0)
                                {
                                    drs[i]["C100"] = LocalKey_;
                                    drs[i]["C200"] = CloudKey_;
                                }
                            }
                            break;
                        //KZYUZO1	受贈者
                        case 4:
                            switch (WhereType_)
                            {
                                case MYNUBERKEYTYPE.クラウド無:
                                    where2 = " AND C200=''";
                                    break;
                                case MYNUBERKEYTYPE.ローカル無:
                                    where2 = " AND C100=''";
                                    break;
                                case MYNUBERKEYTYPE.ローカルクラウド両方無:
                                    where2 = " AND (C100='' AND C200='')";
                                    break;
                                default:
                                    where2 = "";
                                    break;
                            }
                            where = "C17<>''" + where2 + (MyPattern == Pettern && AddWhere_ != string.Empty ? " AND " + AddWhere_ : string.Empty);
                            drs = ((DB)D.T).KZYUZO1.Select(where, "C1");
                            for (int i = 0; i < drs.Length; i++)
                            {
                                if (((string)drs[i]["C17"]).CompareTo(Name_) == 0)
                                {
                                    drs[i]["C100"] = LocalKey_;
                                    drs[i]["C200"] = CloudKey_;
                                }
                            }
                            break;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                D.InvokeEvent = IsEvent;
            }
        }

        /// <summary>
        /// Searches the lists in Pattern_ order and stops at the first row whose name equals Name_
        /// and whose key columns satisfy WherePattern_, copying that row's two keys into the ref
        /// parameters. With no hit both ref values keep what the caller passed, and the result is
        /// false.
        /// </summary>
        private static bool SearchEnableSameNameOtherTable(DataManager D, string Name_, int[] Pattern_, int MyPattern, MYNUBERKEYTYPE WherePattern_, string AddWhere_, ref string LocalKey_, ref string CloudKey_)
        {
            bool IsHit = false;
            string where = string.Empty;
            string where2 = string.Empty;
            DataRow[] drs = null;

            try
            {
                foreach (int Pettern in Pattern_)
                {
                    switch (Pettern)
                    {
                        //KSOZK11	相続人
                        case 1:
                            // Unlike the setting worker, where2 here is always a required
                            // condition. 両方無 asks for both keys empty, どちらか有 for at least one
                            // filled, and ローカル有 for a filled local key. Any other value, None
                            // included, asks for a filled cloud key.
                            switch (WherePattern_)
                            {
                                case MYNUBERKEYTYPE.ローカルクラウド両方無:
                                    where2 = "(C100='' AND C200='')";
                                    break;
                                case MYNUBERKEYTYPE.ローカルクラウドどちらか有:
                                    where2 = "(C100<>'' OR C200<>'')";
                                    break;
                                default:
                                    where2 = (MYNUBERKEYTYPE.ローカル有 == WherePattern_ ? "C100<>''" : "C200<>''");
                                    break;
                            }
                            where = "C1<>0 AND C11<>'' AND " + where2 + (MyPattern == Pettern && AddWhere_ != string.Empty ? " AND " + AddWhere_ : string.Empty);
                            // Example: list 1 under どちらか有 gives C1<>0 AND C11<>'' AND (C100<>'' OR
                            // C200<>''), so a hit may return one empty key. The field names the
                            // callers map to this list always mark another list as their own, so
                            // AddWhere_ is not added here.
                            drs = ((DB)D.T).KSOZK11.Select(where, "C1");
                            for (int i = 0; i < drs.Length; i++)
                            {
                                if (((string)drs[i]["C11"]).CompareTo(Name_) == 0)
                                {
                                    LocalKey_ = (string)drs[i]["C100"];
                                    CloudKey_ = (string)drs[i]["C200"];
                                    IsHit = true;
                                    // This break leaves only the row loop; the IsHit test after
                                    // the switch then leaves the pattern loop, so later lists are
                                    // not searched.
                                    break;
                                }
                            }
                            break;
                        //KSOZK11	承継相続人
                        case 2:
                            switch (WherePattern_)
                            {
                                case MYNUBERKEYTYPE.ローカルクラウド両方無:
                                    where2 = "(C1100='' AND C1200='')";
                                    break;
                                case MYNUBERKEYTYPE.ローカルクラウドどちらか有:
                                    where2 = "(C1100<>'' OR C1200<>'')";
                                    break;
                                default:
                                    where2 = (MYNUBERKEYTYPE.ローカル有 == WherePattern_ ? "C1100<>''" : "C1200<>''");
                                    break;
                            }
                            where = "C1<>0 AND C1014<>'' AND " + where2 + (MyPattern == Pettern && AddWhere_ != string.Empty ? " AND " + AddWhere_ : string.Empty);
                            drs = ((DB)D.T).KSOZK11.Select(where, "C1");
                            for (int i = 0; i < drs.Length; i++)
                            {
                                if (((string)drs[i]["C1014"]).CompareTo(Name_) == 0)
                                {
                                    LocalKey_ = (string)drs[i]["C1100"];
                                    CloudKey_ = (string)drs[i]["C1200"];
                                    IsHit = true;
                                    break;
                                }
                            }
                            break;
                        //S010F1	承継相続人
                        case 3:
                            switch (WherePattern_)
                            {
                                case MYNUBERKEYTYPE.ローカルクラウド両方無:
                                    where2 = "(C100='' AND C200='')";
                                    break;
                                case MYNUBERKEYTYPE.ローカルクラウドどちらか有:
                                    where2 = "(C100<>'' OR C200<>'')";
                                    break;
                                default:
                                    where2 = (MYNUBERKEYTYPE.ローカル有 == WherePattern_ ? "C100<>''" : "C200<>''");
                                    break;
                            }
                            where = "C108<>'' AND " + where2 + (MyPattern == Pettern && AddWhere_ != string.Empty ? " AND " + AddWhere_ : string.Empty);
                            drs = ((DB)D.T).S010F12.Select(where, "C1");
                            for (int i = 0; i < drs.Length; i++)
                            {
                                if (((string)drs[i]["C108"]).CompareTo(Name_) == 0)
                                {
                                    LocalKey_ = (string)drs[i]["C100"];
                                    CloudKey_ = (string)drs[i]["C200"];
                                    IsHit = true;
                                    break;
                                }
                            }
                            break;
                        //KZYUZO1	受贈者
                        case 4:
                            switch (WherePattern_)
                            {
                                case MYNUBERKEYTYPE.ローカルクラウド両方無:
                                    where2 = "(C100='' AND C200='')";
                                    break;
                                case MYNUBERKEYTYPE.ローカルクラウドどちらか有:
                                    where2 = "(C100<>'' OR C200<>'')";
                                    break;
                                default:
                                    where2 = (MYNUBERKEYTYPE.ローカル有 == WherePattern_ ? "C100<>''" : "C200<>''");
                                    break;
                            }
                            where = "C17<>'' AND " + where2 + (MyPattern == Pettern && AddWhere_ != string.Empty ? " AND " + AddWhere_ : string.Empty);
                            drs = ((DB)D.T).KZYUZO1.Select(where, "C1");
                            for (int i = 0; i < drs.Length; i++)
                            {
                                if (((string)drs[i]["C17"]).CompareTo(Name_) == 0)
                                {
                                    LocalKey_ = (string)drs[i]["C100"];
                                    CloudKey_ = (string)drs[i]["C200"];
                                    IsHit = true;
                                    break;
                                }
                            }
                            break;
                    }

                    if (IsHit)
                    {
                        break;
                    }
                }
            }
            catch
            {
            }
            return IsHit;
        }
    }
}
