/*
 * Supplies the form-specific parts of a schema check that runs in two modes chosen by IsSozok.
 * With IsSozok false it serves the KZYUZO, KZDIRZ, KZTPZ1/2, HTOTI1, Z00000 and KSB010 forms, and
 * with it true it serves the KSOZK1, KZDIRS, KZTPS1/2, S-numbered, SZAIRI and TEA068 forms.
 * SettingDictionary fills three lookup dictionaries from KZYUZO1 and KTOKUT1, and GetName,
 * GetTName and GetNo read them, so it has to run first. GetSeqRows and GetDatas_Sozok collect
 * DataRow arrays keyed by table name, and TyohyoKobetuCheck and RowKobetuCheck decide whether a
 * form or row is checked at all. The Check methods route a Detail's joined Fields key either to a
 * custom check here or to SchemaUtility. The lookup, row and tab methods all branch on IsSozok,
 * and several of them discard exceptions and return whatever they had gathered.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.SchemaCheck;
using Hand.Fendevio.Sozok31;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// Holds one DataManager and the mode flag. The lookup dictionaries are per instance and stay
    /// empty until SettingDictionary has run.
    /// </summary>
    class Sozok_Schema
    {
        /// <summary>
        /// Set only by the DataManager constructor. Every table this class reads is reached as
        /// D.T.&lt;name&gt; or, by a built name, as D.T.Tables[name].
        /// </summary>
        DataManager D;
        /// <summary>
        /// Mode switch for the whole class. Nothing in this class changes it after construction, so
        /// it has to be set from outside before the mode-dependent methods are called.
        /// </summary>
        public bool IsSozok { get; set; }
        public static Sozok_Schema IsSozok_Schema{get;set;}

        /// <summary>
        /// Keyed by column C2 of each KZYUZO1 row, holding C17 of that row; read by GetName.
        /// </summary>
        Dictionary<int, String> camelKZYUZO1Name = new Dictionary<int, string>();
        /// <summary>
        /// Uses the same C2 key as camelKZYUZO1Name but holds the row's C1; read by GetNo.
        /// </summary>
        Dictionary<int, int> camelKZYUZO1No = new Dictionary<int, int>();
        /// <summary>
        /// Keyed by KTOKUT1 column C2, holding C11; read by GetTName.
        /// </summary>
        Dictionary<int, String> camelKTOKUT1Name = new Dictionary<int, string>();
        /// <summary>
        /// Leaves D null, so any method that reads a table fails. SettingDictionary, GetDatas_Sozok
        /// and GetSeqRows swallow that failure and return empty results, while TyohyoKobetuCheck
        /// lets it reach the caller.
        /// </summary>
        public Sozok_Schema() { }
        /// <summary>
        /// Binds the DataManager whose tables every lookup reads and starts in the false mode, the
        /// only mode in which SettingDictionary and GetNo do any work.
        /// </summary>
        public Sozok_Schema(DataManager dm_)
        {
            D = dm_;
            IsSozok = false;
        }
        /// <summary>
        /// Rebuilds the three dictionaries from scratch, but only in the false mode; in the true
        /// mode it leaves them as they were. Dictionary.Add throws on a repeated C2, and the empty
        /// catch then stops the refill at that row. Earlier rows stay and later ones are missing. A
        /// duplicate in KZYUZO1 also leaves the KTOKUT1 dictionary empty, because its loop is never
        /// reached.
        /// </summary>
        public void SettingDictionary()
        {
            try
            {
                if (IsSozok == false)
                {
                    // Clearing first lets the method be called again without the Add calls below
                    // meeting keys loaded by an earlier call.
                    camelKZYUZO1Name.Clear();
                    camelKZYUZO1No.Clear();
                    camelKTOKUT1Name.Clear();
                    // An empty filter with sort "C1" returns every row ordered by C1. If two rows
                    // share a C2, the one with the lower C1 is the one stored before Add throws.
                    foreach (DB.KZYUZO1Row item in D.T.KZYUZO1.Select(string.Empty, "C1"))
                    {
                        camelKZYUZO1Name.Add(item.C2, item.C17);
                        camelKZYUZO1No.Add(item.C2, item.C1);
                    }
                    // KTOKUT1 rows are read in VIEWIDX order, so the first of any duplicate C2 in
                    // that order is the one stored.
                    foreach (DB.KTOKUT1Row item in D.T.KTOKUT1.Select(string.Empty, "VIEWIDX"))
                    {
                        camelKTOKUT1Name.Add(item.C2, item.C11);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns C17 of the KZYUZO1 row whose C2 equals Key_. TryGetValue writes the default
        /// value on a miss, so an unknown key gives null rather than the empty string the local
        /// starts with.
        /// </summary>
        public string GetName(int Key_)
        {
            string Val_ = string.Empty;
            camelKZYUZO1Name.TryGetValue(Key_, out Val_);
            return Val_;
        }
        /// <summary>
        /// Same lookup against the KTOKUT1 dictionary, returning C11; an unknown key also yields
        /// null.
        /// </summary>
        public string GetTName(int Key_)
        {
            string Val_ = string.Empty;
            camelKTOKUT1Name.TryGetValue(Key_, out Val_);
            return Val_;
        }
        /// <summary>
        /// Maps a form ID to the key of the tab page that holds it. Every key produced here appears
        /// in IsErrorTabPages, so a new form ID needs a case here and its page an entry there.
        /// Unmatched IDs fall through to the empty string: "S06000" gives "SHINK", while an
        /// unlisted ID gives "".
        /// </summary>
        public string GetTabPageKey(string ID_)
        {
            string TabPageKey = string.Empty;
            switch (ID_)
            {
                case "KZYUZO":
                    TabPageKey = "JYUZO";
                    break;
                case "KZDIRZ":
                case "KZTPZ1":
                case "KZTPZ2":
                    TabPageKey = "ZEIRI";
                    break;
                case "HTOTI1":
                    TabPageKey = "HYOKA";
                    break;
                case "Z00000":
                case "KSB010":
                    TabPageKey = "ZOUYO";
                    break;
                case "KKIHON":
                    TabPageKey = "KIHON";
                    break;
                case "KSOZK1":
                    TabPageKey = "SOZOK";
                    break;
                case "KZDIRS":
                case "KZTPS1":
                case "KZTPS2":
                    TabPageKey = "ZEIRS";
                    break;
                case "SZAIRI":
                case "S11F21":
                case "S010F2":
                case "S04020":
                case "S06000":
                case "S07000":
                case "S08000":
                case "S09000":
                case "S10000":
                case "S11000":
                case "S11200":
                case "S13000":
                case "S14000":
                    TabPageKey = "SHINK";
                    break;
                case "TEA068":
                    TabPageKey = "DENSH";
                    break;
            }
            return TabPageKey;
        }
        /// <summary>
        /// Returns the KZYUZO1 C1 stored for a C2 key. In the true mode it skips the lookup and
        /// returns 0. A missing key also returns 0, because TryGetValue writes default(int), so 0
        /// cannot tell a miss from a stored 0.
        /// </summary>
        public int GetNo(int Key_)
        {
            int Val_ = 0;
            if (IsSozok == false)
            {
                camelKZYUZO1No.TryGetValue(Key_, out Val_);
            }
            return Val_;
        }
        /// <summary>
        /// Builds a new list on every read, pairing each tab key with its caption: four pages in
        /// the false mode and five in the true mode, in the order added. The keys are exactly those
        /// GetTabPageKey returns for the same mode's form IDs, so the two have to be changed
        /// together.
        /// </summary>
        public List<TabPageSetting> IsErrorTabPages
        {
            get
            {
                List<TabPageSetting> list = new List<TabPageSetting>();
                if (IsSozok == false)
                {
                    list.Add(new TabPageSetting("JYUZO", "受贈者情報"));
                    list.Add(new TabPageSetting("ZEIRI", "税理士情報"));
                    list.Add(new TabPageSetting("HYOKA", "評価明細書"));
                    list.Add(new TabPageSetting("ZOUYO", "贈与税"));
                }
                else
                {
                    list.Add(new TabPageSetting("KIHON", "基本情報"));
                    list.Add(new TabPageSetting("SOZOK", "相続人情報"));
                    list.Add(new TabPageSetting("ZEIRS", "税理士情報"));
                    list.Add(new TabPageSetting("SHINK", "相続税申告書"));
                    list.Add(new TabPageSetting("DENSH", "電子申告"));                    
                }                             
                return list;
            }
        }
        /// <summary>
        /// Collects the rows that belong to one form record, keyed by table name. ID_ + 1 appends
        /// the digit to the string, so "KSOZK1" reads table "KSOZK11" through T.Tables. Some cases
        /// add their entry even when the array is empty and others only when rows exist, so a
        /// missing key and an empty array can both mean "no rows". Any exception, such as a missing
        /// table or a failed cast, is swallowed, and the dictionary returns with only the entries
        /// added before it. An ID without a case returns it empty.
        /// </summary>
        public Dictionary<string, DataRow[]> GetDatas_Sozok(string ID_, DataRow row_)
        {
            string where = string.Empty;
            string Order = string.Empty;
            Dictionary<string, DataRow[]> datas = new Dictionary<string, DataRow[]>();
            DataRow[] rows;
            DataRow[] rows2 = null;
            DB.KSOZK11Row KSOZK11Row_ = null;
            try
            {
                if (IsSozok == true)
                {
                    // In the true mode row_ is used only as a KSOZK11 row. Any other row type
                    // leaves KSOZK11Row_ null, and the KZDIRS group below then throws on .C2, so
                    // the result comes back empty.
                    if (row_ is DB.KSOZK11Row)
                    {
                        KSOZK11Row_ = (row_ as DB.KSOZK11Row);
                    }
                    switch (ID_)
                    {
                        // Reads every KSOZK11 row except those with C1 equal to 0, ordered by C1;
                        // the entry is added even when no rows match.
                        case "KSOZK1":
                            datas.Add(ID_ + 1, D.T.Tables[ID_ + 1].Select("C1<>0", "C1"));
                            break;
                        case "KZDIRS":
                        case "KZTPS1":
                        case "KZTPS2":
                            // Filters the form's own table by the KSOZK11 row's C2. For example,
                            // C2 = 5 gives the filter "C2=5" on KZTPS11 for ID "KZTPS1".
                            datas.Add(ID_ + 1, D.T.Tables[ID_ + 1].Select("C2=" + KSOZK11Row_.C2.ToString(), string.Empty));
                            break;
                        case "S04020":
                            // This name does not follow the ID_ + 1 rule: S04020 reads S040002
                            // unfiltered, sorted by VIEWIDX, and adds the entry even when it is
                            // empty.
                            datas.Add("S040002", D.T.S040002.Select(string.Empty, "VIEWIDX"));
                            break;
                        case "S06000":
                            // Each S06000 sub-table is added under its own name only when it has
                            // rows, as are the S11200, S13000 and S14000 sub-tables below.
                            rows = D.T.S060001.Select(string.Empty, "VIEWIDX");
                            if (rows.Length > 0)
                                datas.Add("S060001", rows);

                            rows = D.T.S060003.Select(string.Empty, "VIEWIDX");
                            if (rows.Length > 0)
                                datas.Add("S060003", rows);

                            rows = D.T.S060004.Select(string.Empty, "VIEWIDX");
                            if (rows.Length > 0)
                                datas.Add("S060004", rows);
                            break;
                        case "S010F2":
                        case "S08000":
                        case "S09000":
                        case "S10000":
                            // These four IDs follow the ID_ + 1 rule, for example "S08000" reads
                            // "S080001", and add the entry even when it is empty.
                            datas.Add(ID_ + 1, D.T.Tables[ID_ + 1].Select(string.Empty, "VIEWIDX"));
                            break;
                        case "S11200":
                            rows = D.T.S112001.Select(string.Empty, "VIEWIDX");
                            if (rows.Length > 0)
                                datas.Add("S112001", rows);

                            rows = D.T.S112003.Select(string.Empty, "VIEWIDX");
                            if (rows.Length > 0)
                                datas.Add("S112003", rows);
                            break;
                        case "S13000":
                            rows = D.T.S130001.Select(string.Empty, "VIEWIDX");
                            if (rows.Length > 0)
                                datas.Add("S130001", rows);

                            rows = D.T.S130002.Select(string.Empty, "VIEWIDX");
                            if (rows.Length > 0)
                                datas.Add("S130002", rows);
                            break;
                        case "S14000":
                            rows = D.T.S140001.Select(string.Empty, "VIEWIDX");
                            if (rows.Length > 0)
                                datas.Add("S140001", rows);

                            rows = D.T.S140003.Select(string.Empty, "VIEWIDX");
                            if (rows.Length > 0)
                                datas.Add("S140003", rows);

                            rows = D.T.S140004.Select(string.Empty, "VIEWIDX");
                            if (rows.Length > 0)
                                datas.Add("S140004", rows);
                            break;
                        // Gathers the SZAIRI1 rows for groups C2 = 1 to 8 into one array, in group
                        // order, each group also filtered by SozokCommonCls.SZAIRI1_Where. Groups
                        // 2, 5, 6 and 8 sort by C3 only; the others sort by C100 and then C3.
                        case "SZAIRI":
                            for (int i = 1; i <= 8; i++)
                            {
                                switch (i)
                                {
                                    case 2:
                                    case 5:
                                    case 6:
                                    case 8:
                                        Order = "C3";
                                        break;
                                    default:
                                        Order = "C100,C3";
                                        break;
                                }
                                rows = D.T.SZAIRI1.Select("C2=" + i.ToString() + " AND " + SozokCommonCls.SZAIRI1_Where, Order);
                                if (rows.Length > 0)
                                {
                                    // rows2 grows by the size of each non-empty group, and the new
                                    // rows are copied to its tail. Example: group 1 returns 3
                                    // rows, so rows2 gets length 3 and the copy starts at 3 - 3 =
                                    // 0. Group 2 then returns 2 rows, rows2 is resized to 5, and
                                    // the copy starts at 5 - 2 = 3.
                                    if (rows2 == null)
                                        rows2 = new DataRow[rows.Length];
                                    else
                                        Array.Resize(ref rows2, rows.Length + rows2.Length);

                                    rows.CopyTo(rows2, rows2.Length - rows.Length);
                                }
                            }
                            // If none of the eight groups had rows, rows2 is still null here. The
                            // Length access throws, and the catch returns the dictionary without
                            // an SZAIRI1 entry.
                            if (rows2.Length > 0)
                                datas.Add("SZAIRI1", rows2);
                            break;
                        case "S11F21":
                            // Only SZAKYO1 rows with F1 set and a non-empty C211 are gathered for
                            // this form.
                            rows = D.T.SZAKYO1.Select("F1=true AND C211<>''", "VIEWIDX");
                            if (rows.Length > 0)
                                datas.Add("SZAKYO1", rows);
                            break;
                        case "TEA068":
                            // TEA0681 rows are kept when either C11 or C12 is non-empty.
                            rows = D.T.TEA0681.Select("C11<>'' OR C12<>''", "VIEWIDX");
                            if (rows.Length > 0)
                                datas.Add("TEA0681", rows);
                            break;
                    }
                }
                else
                {
                    // In the false mode row_ is read by column name, so it has to carry C2 (and C1
                    // for HTOTI1). A missing column throws, and the result stays empty or partial.
                    switch (ID_)
                    {
                        case "KZYUZO":
                            // Reads the KZYUZO1 rows that share row_'s C2, and adds the entry even
                            // when none match.
                            datas.Add(ID_ + 1, D.T.Tables[ID_ + 1].Select("C2 = " + row_["C2"].ToString(), string.Empty));
                            // The (Byte) unboxing needs C92 to be stored as a byte. A value of 1
                            // adds the KTOKUT1 rows whose C3 equals this C2 and whose C11 is
                            // filled, ordered by C4.
                            if ((Byte)row_["C92"] == 1)
                            {
                                rows = D.T.KTOKUT1.Select("C3 = " + row_["C2"].ToString() + " AND C11<>''", "C4");
                                if (rows.Length > 0)
                                    datas.Add("KTOKUT1", rows);
                            }
                            break;
                        case "KZDIRZ":
                        case "KZTPZ1":
                        case "KZTPZ2":
                            datas.Add(ID_ + 1, D.T.Tables[ID_ + 1].Select("C2 = " + row_["C2"].ToString(), string.Empty));
                            break;
                        case "HTOTI1":
                            // HTOTI1 is matched on C1 instead of C2, so it reads the HTOTI11 rows
                            // with the same C1 as row_.
                            datas.Add(ID_ + 1, D.T.Tables[ID_ + 1].Select("C1 = " + row_["C1"].ToString(), string.Empty));
                            break;
                        case "Z00000":
                            // Z00000 gathers the KSA tables for the row's C2, each added only when
                            // non-empty: KSA0101 unsorted, and KSA0102 and KSA0103 sorted by C5.
                            // The flag-dependent tables follow, then TEA0651 last.
                            rows = D.T.KSA0101.Select("C2 = " + row_["C2"].ToString(), string.Empty);
                            if (rows.Length > 0)
                                datas.Add("KSA0101", rows);
                            rows = D.T.KSA0102.Select("C2 = " + row_["C2"].ToString(), "C5");
                            if (rows.Length > 0)
                                datas.Add("KSA0102", rows);
                            rows = D.T.KSA0103.Select("C2 = " + row_["C2"].ToString(), "C5");
                            if (rows.Length > 0)
                                datas.Add("KSA0103", rows);
                            // A byte value of 1 in C93 pulls in KSA0111.
                            if ((Byte)row_["C93"] == 1)
                            {
                                rows = D.T.KSA0111.Select("C2 = " + row_["C2"].ToString(), string.Empty);
                                if (rows.Length > 0)
                                    datas.Add("KSA0111", rows);
                            }
                            // A byte value of 1 in C92 pulls in KSA0201, sorted by C4, and then
                            // the KSA0202 rows whose C3 matches the C3 of any KSA0201 row.
                            if ((Byte)row_["C92"] == 1)
                            {
                                rows = D.T.KSA0201.Select("C2 = " + row_["C2"].ToString(), "C4");
                                if (rows.Length > 0)
                                    datas.Add("KSA0201", rows);
                                // Builds an OR list from the KSA0201 C3 values. Example: C3 values
                                // 4 and 7 give "C3=4 OR C3=7", so for C2 12 the KSA0202 filter
                                // becomes "C2 = 12 AND (C3=4 OR C3=7)". With no KSA0201 rows the
                                // list stays empty, and the check below skips KSA0202.
                                foreach (DataRow r in rows)
                                {
                                    where += (where != String.Empty) ? " OR C3=" + r["C3"].ToString() : "C3=" + r["C3"].ToString();
                                }
                                if (where != String.Empty)
                                {
                                    rows = D.T.KSA0202.Select("C2 = " + row_["C2"].ToString() + " AND (" + where + ")", "C5");
                                    if (rows.Length > 0)
                                        datas.Add("KSA0202", rows);
                                }
                            }
                            // The (String) cast needs C31 to hold a string. A DBNull there throws,
                            // and the catch returns without TEA0651. Only the exact literal
                            // compared here adds KSA0301.
                            if ((String)row_["C31"] == "修正")
                            {
                                rows = D.T.KSA0301.Select("C2 = " + row_["C2"].ToString(), string.Empty);
                                if (rows.Length > 0)
                                    datas.Add("KSA0301", rows);
                            }
                            rows = D.T.TEA0651.Select("C2 = " + row_["C2"].ToString(), string.Empty);
                            if (rows.Length > 0)
                                datas.Add("TEA0651", rows);
                            break;
                        case "KSB010":
                            // KSB010 reads KSB0101 rows for the row's C2, sorted by C4, and adds
                            // the entry even when it is empty.
                            datas.Add(ID_ + 1, D.T.Tables[ID_ + 1].Select("C2 = " + row_["C2"].ToString(), "C4"));
                            break;
                    }
                }
            }
            catch { }
            return datas;
        }
        /// <summary>
        /// Returns one dictionary entry, keyed by ID_ itself, holding the row set for that form. In
        /// the true mode the three tax forms read KSOZK11 rows whose C91 equals the first literal
        /// and whose C44, C45 or C46 (one per form) equals the second, ordered by C1. In the false
        /// mode the rows come from KZYUZO1 with C91 = 1, narrowed by C32, C33 or C34 for the tax
        /// forms, or from HTOTI11 with C10000 = 1, ordered by C10.
        /// </summary>
        public Dictionary<string, DataRow[]> GetSeqRows(string ID_)
        {
            Dictionary<string, DataRow[]> datas = new Dictionary<string, DataRow[]>();
            // An unmatched false-mode ID keeps this empty array, so its entry holds zero rows
            // instead of null.
            DataRow[] rows = new DataRow[0];
            try
            {
                if (IsSozok == true)
                {
                    switch (ID_)
                    {
                        case "KZDIRS":
                            rows = D.T.KSOZK11.Select("C91='利用する' AND C44='作成する'", "C1");
                            break;
                        case "KZTPS1":
                            rows = D.T.KSOZK11.Select("C91='利用する' AND C45='作成する'", "C1");
                            break;
                        case "KZTPS2":
                            rows = D.T.KSOZK11.Select("C91='利用する' AND C46='作成する'", "C1");
                            break;
                        default:
                            // An unmatched true-mode ID stores null instead of an array, so a
                            // caller iterating the entry has to test for null first.
                            rows = null;
                            break;

                    }
                }
                else
                {
                    switch (ID_)
                    {
                        case "KZYUZO":
                            rows = D.T.KZYUZO1.Select("C91=1", "C1");
                            break;
                        case "KZDIRZ":
                            rows = D.T.KZYUZO1.Select("C91=1 AND C32='作成する'", "C1");
                            break;
                        case "KZTPZ1":
                            rows = D.T.KZYUZO1.Select("C91=1 AND C33='作成する'", "C1");
                            break;
                        case "KZTPZ2":
                            rows = D.T.KZYUZO1.Select("C91=1 AND C34='作成する'", "C1");
                            break;
                        case "HTOTI1":
                            rows = D.T.HTOTI11.Select("C10000=1", "C10");
                            break;
                        case "Z00000":
                        case "KSB010":
                            rows = D.T.KZYUZO1.Select("C91=1", "C1");
                            break;
                    }
                }

                // The Add runs after either switch, so a normal return carries exactly one entry.
                // Only an exception, for example D being null, leaves the dictionary with no entry
                // at all.
                datas.Add(ID_, rows);
            }
            catch
            {
            }
            return datas;
        }
        public string SetCellValue(string columnName_, string ID_, DataRow row_)
        {
            string val = string.Empty;
            return val;
        }
        /// <summary>
        /// Reports whether a form has anything to check by counting qualifying rows with
        /// DataTable.Compute("COUNT(VIEWIDX)", filter). Example: three KSOZK11 rows with the
        /// matching C91 give 3 and true, and none give 0 and false. IDs without a count get a fixed
        /// value instead: 1 (true) for the other true-mode IDs and for HTOTI1, Z00000 and KSB010,
        /// and 0 (false) for any other false-mode ID. Nothing here catches, so a missing D or table
        /// throws to the caller.
        /// </summary>
        public bool TyohyoKobetuCheck(string ID_, string kubun_, ref STargets target_)
        {
            object val;
            if (IsSozok == true)
            {
                switch (ID_)
                {
                    case "KSOZK1":
                        val = D.T.KSOZK11.Compute("COUNT(VIEWIDX)", "C91='利用する'");
                        break;
                    case "KZDIRS":
                        val = D.T.KSOZK11.Compute("COUNT(VIEWIDX)", "C91='利用する' AND C44='作成する'");
                        break;
                    case "KZTPS1":
                        val = D.T.KSOZK11.Compute("COUNT(VIEWIDX)", "C91='利用する' AND C45='作成する'");
                        break;
                    case "KZTPS2":
                        val = D.T.KSOZK11.Compute("COUNT(VIEWIDX)", "C91='利用する' AND C46='作成する'");
                        break;
                    case "S11200":
                        // S11200 is counted by C48 equal to the string '1', without the C91
                        // condition used by the other KSOZK11 counts.
                        val = D.T.KSOZK11.Compute("COUNT(VIEWIDX)", "C48='1'");
                        break;
                    default:
                        val = 1;
                        break;
                }
            }
            else
            {
                switch (ID_)
                {
                    case "KZYUZO":
                        val = D.T.KZYUZO1.Compute("COUNT(VIEWIDX)", "C91=1");
                        break;
                    case "KZDIRZ":
                        val = D.T.KZYUZO1.Compute("COUNT(VIEWIDX)", "C91=1 AND C32='作成する'");
                        break;
                    case "KZTPZ1":
                        val = D.T.KZYUZO1.Compute("COUNT(VIEWIDX)", "C91=1 AND C33='作成する'");
                        break;
                    case "KZTPZ2":
                        val = D.T.KZYUZO1.Compute("COUNT(VIEWIDX)", "C91=1 AND C34='作成する'");
                        break;
                    case "HTOTI1":
                    case "Z00000":
                    case "KSB010":
                        val = 1;
                        break;
                    default:
                        val = 0;
                        break;
                }
            }

            // A DBNull result counts as false. The unboxing cast expects an Int32, and any value
            // below 1 gives false.
            if (val is DBNull == false)
            {
                if ((Int32)val < 1)
                    return false;
                else
                    return true;
            }
            else
                return false;

        }

        /// <summary>
        /// Decides per row and field whether a check should run, with true meaning run. Only the
        /// KSOZK1 and S11200 forms have rules here; every other ID, and every other field of those
        /// two forms, returns true. Nothing is caught, so cast failures reach the caller.
        /// </summary>
        public bool RowKobetuCheck(string ID_, DataRow row_, string fields_, ref STargets target_, bool isIkkatu_)
        {

            switch (ID_)
            {
                case "KSOZK1":
                    // The KSOZK1 C26 field is skipped for rows whose C92 is non-empty. The
                    // (string) cast throws on DBNull.
                    if (fields_ == KSOZK1.KSOZK1_D_1_C26)
                    {
                        if ((string)row_["C92"] != string.Empty)
                            return false;
                    }
                    break;
                case "S11200":
                    // For the S11200 C14, C15 and C16 fields, only S112003 rows with C100 equal to
                    // 0 are checked. Rows of any other table, or with a non-zero C100, are
                    // skipped. C100 has to be stored as Int32 for the unboxing cast.
                    if ((fields_ == S11200.S11200_D_3_C14) || (fields_ == S11200.S11200_D_3_C15) || (fields_ == S11200.S11200_D_3_C16))
                    {
                        if (row_.Table.TableName == "S112003")
                        {
                            if ((Int32)row_["C100"] != 0)
                                return false;
                            else
                                return true;
                        }
                        else
                            return false;
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Returns a length or digit-count message for one Detail, or the empty string when it
        /// passes. Fields holds the detail's field names, joined by ';' when several inputs form
        /// one value, and that exact string picks the case. Text groups go to Check_MojiSizeCheck
        /// and numeric fields to Check_NumSizeCheck. Every text message ends with the same appended
        /// sentence; some cases name the field through detail_.Mei and others use a fixed caption.
        /// Unlisted fields fall back to SchemaUtility with data_[0] only, so an empty data_ throws
        /// there.
        /// </summary>
        public string CheckMojiSize_Sozok(Detail detail_, STargets target_, CheckData[] data_)
        {
            string val = string.Empty;
            int OverSIze = 0;
            switch (detail_.Fields)
            {
                case "X_SHOKUGYO1;X_SHOKUGYO2":
                case "KSOZK1_D_1_C23;KSOZK1_D_1_C24":
                case "S11200_D_3_C15;S11200_D_3_C16":
                case "S14000_D_1_C18;S14000_D_1_C19":
                case "S14000_D_3_C11;S14000_D_3_C12":
                case "S14000_D_4_C14;S14000_D_4_C15":
                case "S13000_D_1_C11;S13000_D_1_C12":
                case "SZAIRI_D_1_C113;SZAIRI_D_1_C114":
                    // Check_MojiSizeCheck joins the group's editable values and lets SchemaUtility
                    // measure the result against detail_.SizeN and detail_.SizeL. The excess
                    // character count it reports lands in OverSIze for the message.
                    if (Check_MojiSizeCheck(20, detail_, target_, data_, ref OverSIze) == false)
                    {
                        val = detail_.Mei + "の合計文字数が、上限を" + OverSIze.ToString() + "文字超えています。";
                        val += "電子申告に読込は可能ですが、超過部分は後ろから自動的に削除されます。";
                    }
                    break;
                case "S06000_D_1_C44":
                case "S06000_D_3_C44":
                case "S06000_D_4_C44":
                    if (Check_MojiSizeCheck(30, detail_, target_, data_, ref OverSIze) == false)
                    {
                        val = "計算過程と控除額の合計文字数が、上限を" + OverSIze.ToString() + "文字超えています。";
                        val += "電子申告に読込は可能ですが、超過部分は後ろから自動的に削除されます。";
                    }
                    break;
                case "S10000_D_1_C17;S10000_D_1_C18":
                    if (Check_MojiSizeCheck(15, detail_, target_, data_, ref OverSIze) == false)
                    {
                        val = detail_.Mei + "の合計文字数が、上限を" + OverSIze.ToString() + "文字超えています。";
                        val += "電子申告に読込は可能ですが、超過部分は後ろから自動的に削除されます。";
                    }
                    break;
                case "S08000_D_1_C18":
                    // 15.2M allows at most 15 digits before the point and 2 after;
                    // Check_NumSizeCheck splits the decimal into these two counts.
                    if (Check_NumSizeCheck(15.2M, data_) == false)
                    {
                        val = detail_.Mei + "の桁数は15.2桁です。";
                    }
                    break;
                case "S08000_D_1_C20":
                    // 5.7M allows up to 5 integer digits and 7 fraction digits.
                    if (Check_NumSizeCheck(5.7M, data_) == false)
                    {
                        val = detail_.Mei + "の桁数は5.7桁です。";
                    }
                    break;
                case "S11200_D_3_C21":
                case "S14000_D_1_C22":
                case "S14000_D_3_C15":
                case "S14000_D_4_C18":
                    // 10.7M allows up to 10 integer digits and 7 fraction digits.
                    if (Check_NumSizeCheck(10.7M, data_) == false)
                    {
                        val = detail_.Mei + "の桁数は10.7桁です。";
                    }
                    break;
                case "KZYUZO_D_1_C29;KZYUZO_D_1_C30":
                    // This two-part field uses a fixed caption in its message instead of
                    // detail_.Mei.
                    if (Check_MojiSizeCheck(20, detail_, target_, data_, ref OverSIze) == false)
                    {
                        val = "受贈者職業の合計文字数が、上限を" + OverSIze.ToString() + "文字超えています。";
                        val += "電子申告に読込は可能ですが、超過部分は後ろから自動的に削除されます。";
                    }
                    break;
                case "KZDIRZ_D_1_C25":
                case "KZDIRZ_D_1_C26":
                case "KZTPZ1_D_1_C39":
                case "KZTPZ1_D_1_C40":
                case "KZTPZ2_D_1_C39":
                case "KZTPZ2_D_1_C40":
                    // These are single fields, so their key has no ';', and the message speaks of
                    // the field's own length rather than a total.
                    if (Check_MojiSizeCheck(6, detail_, target_, data_, ref OverSIze) == false)
                    {
                        val = detail_.Mei + "の文字数の上限を" + OverSIze.ToString() + "文字超えています。";
                        val += "電子申告に読込は可能ですが、超過部分は後ろから自動的に削除されます。";
                    }
                    break;
                case "KZTPZ1_D_1_C29;KZTPZ1_D_1_C30":
                case "KZTPZ1_D_2_C29;KZTPZ1_D_2_C30":
                case "KZTPZ2_D_1_C29;KZTPZ2_D_1_C30":
                case "KZTPZ2_D_2_C29;KZTPZ2_D_2_C30":
                    if (Check_MojiSizeCheck(100, detail_, target_, data_, ref OverSIze) == false)
                    {
                        val = detail_.Mei + "の合計文字数が、上限を" + OverSIze.ToString() + "文字超えています。";
                        val += "電子申告に読込は可能ですが、超過部分は後ろから自動的に削除されます。";
                    }
                    break;
                case "KZDIRZ_D_1_C21;KZDIRZ_D_1_C22;KZDIRZ_D_1_C23;KZDIRZ_D_1_C24":
                    // Four inputs are measured as one combined text, and the message carries a
                    // fixed caption.
                    if (Check_MojiSizeCheck(97, detail_, target_, data_, ref OverSIze) == false)
                    {
                        val = "連絡先、電話番号の合計文字数が、上限を" + OverSIze.ToString() + "文字超えています。";
                        val += "電子申告に読込は可能ですが、超過部分は後ろから自動的に削除されます。";
                    }
                    break;
                case "HTOTI1_D_1_C35":
                case "HTOTI1_D_1_C36":
                case "HTOTI1_D_1_C153":
                case "HTOTI1_D_1_C154":
                    // 4.2M allows up to 4 integer digits and 2 fraction digits, so "12345" fails
                    // on its five integer digits.
                    if (Check_NumSizeCheck(4.2M, data_) == false)
                    {
                        val = detail_.Mei + "の桁数は4.2桁です。";
                    }
                    break;
                case "HTOTI1_D_1_C365":
                case "HTOTI1_D_1_C366":
                case "HTOTI1_D_1_C394":
                case "HTOTI1_D_1_C395":
                case "HTOTI1_D_1_C424":
                case "HTOTI1_D_1_C425":
                    // 7.2M allows up to 7 integer digits and 2 fraction digits.
                    if (Check_NumSizeCheck(7.2M, data_) == false)
                    {
                        val = detail_.Mei + "の桁数は7.2桁です。";
                    }
                    break;
                case "SZAIRI_D_1_C118":
                case "SZAIRI_D_1_C120":
                case "KSA010_D_2_C119":
                case "KSA010_D_3_C119":
                case "KSA020_D_2_C119":
                case "KSA010_D_2_C121":
                case "KSA010_D_3_C121":
                case "KSA020_D_2_C121":
                    // These SZAIRI and KSA fields share the 10.7 rule: up to 10 integer digits and
                    // 7 fraction digits.
                    if (Check_NumSizeCheck(10.7M, data_) == false)
                    {
                        val = detail_.Mei + "の桁数は10.7桁です。";
                    }
                    break;
                case "SZAIRI_D_1_C122":
                case "SZAIRI_D_1_C123":
                case "KSA010_D_2_C123":
                case "KSA010_D_3_C123":
                case "KSA020_D_2_C123":
                    // 4.4M allows up to 4 integer digits and 4 fraction digits, so "1.23456" fails
                    // on its five fraction digits.
                    if (Check_NumSizeCheck(4.4M, data_) == false)
                    {
                        val = detail_.Mei + "の桁数は4.4桁です。";
                    }
                    break;
                case "KSA010_D_2_C112;KSA010_D_2_C113":
                    // The KSA010 and KSA020 pair cases from here on differ only in the fixed
                    // caption of their message.
                    if (Check_MojiSizeCheck(20, detail_, target_, data_, ref OverSIze) == false)
                    {
                        val = "細目(暦年)(特例)の合計文字数が、上限を" + OverSIze.ToString() + "文字超えています。";
                        val += "電子申告に読込は可能ですが、超過部分は後ろから自動的に削除されます。";
                    }
                    break;
                case "KSA010_D_3_C112;KSA010_D_3_C113":
                    if (Check_MojiSizeCheck(20, detail_, target_, data_, ref OverSIze) == false)
                    {
                        val = "細目(暦年)(一般)の合計文字数が、上限を" + OverSIze.ToString() + "文字超えています。";
                        val += "電子申告に読込は可能ですが、超過部分は後ろから自動的に削除されます。";
                    }
                    break;
                case "KSA020_D_2_C112;KSA020_D_2_C113":
                case "KSA020_D_3_C112;KSA020_D_3_C113":
                    if (Check_MojiSizeCheck(20, detail_, target_, data_, ref OverSIze) == false)
                    {
                        val = "細目(精算)の合計文字数が、上限を" + OverSIze.ToString() + "文字超えています。";
                        val += "電子申告に読込は可能ですが、超過部分は後ろから自動的に削除されます。";
                    }
                    break;
                case "KSA010_D_2_C114;KSA010_D_2_C115":
                    if (Check_MojiSizeCheck(20, detail_, target_, data_, ref OverSIze) == false)
                    {
                        val = "利用区分(暦年)(特例)の合計文字数が、上限を" + OverSIze.ToString() + "文字超えています。";
                        val += "電子申告に読込は可能ですが、超過部分は後ろから自動的に削除されます。";
                    }
                    break;
                case "KSA010_D_3_C114;KSA010_D_3_C115":
                    if (Check_MojiSizeCheck(20, detail_, target_, data_, ref OverSIze) == false)
                    {
                        val = "利用区分(暦年)(一般)の合計文字数が、上限を" + OverSIze.ToString() + "文字超えています。";
                        val += "電子申告に読込は可能ですが、超過部分は後ろから自動的に削除されます。";
                    }
                    break;
                case "KSA020_D_2_C114;KSA020_D_2_C115":
                case "KSA020_D_3_C114;KSA020_D_3_C115":
                    if (Check_MojiSizeCheck(20, detail_, target_, data_, ref OverSIze) == false)
                    {
                        val = "利用区分(精算)の合計文字数が、上限を" + OverSIze.ToString() + "文字超えています。";
                        val += "電子申告に読込は可能ですが、超過部分は後ろから自動的に削除されます。";
                    }
                    break;
                case "TEA068_T_2_1_1;TEA068_T_2_1_2;TEA068_T_2_1_3;TEA068_T_2_1_4":
                case "TEA065_D_1_C901;TEA065_D_1_C902;TEA065_D_1_C903;TEA065_D_1_C904":
                    // The two four-part groups use the overload with IsMinus_ = 1. It appends one
                    // full-width space per part holding text before measuring, and passes the 1 on
                    // to SchemaUtility.
                    if (Check_MojiSizeCheck(200, detail_, target_, data_, ref OverSIze, 1) == false)
                    {
                        val = "特記事項の合計文字数が、上限を" + OverSIze.ToString() + "文字超えています。";
                        val += "電子申告に読込は可能ですが、超過部分は後ろから自動的に削除されます。";
                    }
                    break;
                default:
                    // OverSIze is still 0 here and is filled only by SchemaUtility.
                    val = SchemaUtility.CheckMojiSize_Sozok(data_[0], detail_.SizeN, detail_.SizeL, target_, detail_.IsHide, ref OverSIze, 0);
                    break;
            }
            return val;
        }

        /// <summary>
        /// The switch has only a default branch, so every Fields value goes to
        /// SchemaUtility.CheckGroup.
        /// </summary>
        public string CheckGroup_Sozok(Detail detail_, CheckData[] data_)
        {
            string val = string.Empty;
            switch (detail_.Fields)
            {
                default:
                    val = SchemaUtility.CheckGroup(data_);
                    break;
            }
            return val;
        }

        /// <summary>
        /// Runs the required-input and form-specific content checks chosen by the Fields key; an
        /// empty return means the value passes. The case labels are compile-time joins of the form
        /// classes' constants with ';', so Fields has to match the joined string exactly. Unlisted
        /// fields use SchemaUtility.CheckRequired with the detail's IsNum flag.
        /// </summary>
        public string CheckRequired(Detail detail_, CheckData[] data_)
        {
            string val = string.Empty;

            switch (detail_.Fields)
            {
                case KZYUZO.KZYUZO_D_1_C24 + ";" + KZYUZO.KZYUZO_D_1_C25:
                case KSOZK1.KSOZK1_D_1_C18 + ";" + KSOZK1.KSOZK1_D_1_C19:
                    // These two-part fields pass when any part whose A is not DoNotEdit has text.
                    if (Check_NeedCheck(data_)== false)
                    {
                        val = "この項目は必ず入力してください。";
                    }
                    break;
                case KZDIRZ.KZDIRZ_D_1_C49:
                case KZDIRZ.KZDIRZ_D_1_C61:
                case KZDIRZ.KZDIRZ_D_1_C73:
                case HTOTI1.HTOTI1_D_1_C117:
                case HTOTI1.HTOTI1_D_1_C118:
                case HTOTI1.HTOTI1_D_1_C127:
                case HTOTI1.HTOTI1_D_1_C128:
                case HTOTI1.HTOTI1_D_1_C137:
                case HTOTI1.HTOTI1_D_1_C138:
                case HTOTI1.HTOTI1_D_1_C211:
                case HTOTI1.HTOTI1_D_1_C212:
                case HTOTI1.HTOTI1_D_1_C213:
                case HTOTI1.HTOTI1_D_1_C216:
                case HTOTI1.HTOTI1_D_1_C221:
                case HTOTI1.HTOTI1_D_1_C222:
                case HTOTI1.HTOTI1_D_1_C223:
                case HTOTI1.HTOTI1_D_1_C224:
                case HTOTI1.HTOTI1_D_1_C225:
                    // Check_e_Tax returns false, and this message follows, when a text detail's
                    // combined value is non-empty. A numeric detail passes only when its value
                    // parses to 0, so a non-zero, empty or unparsable value also produces the
                    // message.
                    if (Check_e_Tax(detail_, data_) == false)
                    {
                        val = detail_.Mei + "はe-Taxへ送信することはできません。";
                    }
                    break;
                case KZYUZO.KZYUZO_D_1_C16:
                case "KTOKUT_D_1_C10":
                case KSA010.KSA010_D_2_C103:
                case KSA010.KSA010_D_3_C103:
                case KSA011.KSA011_D_1_C103:
                case "KSA011_D_1_C203":
                    // These name fields need a half-width or full-width space between their parts
                    // (see Check_Space). An empty value passes, and a numeric detail always gets
                    // the message.
                    if (Check_Space(detail_, data_) == false)
                    {
                        val = "セイとメイの間には、スペースを挿入してください。";
                    }
                    break;
                case KZYUZO.KZYUZO_D_1_C17:
                    // Presence is checked first, and the space rule runs only when that passes, so
                    // an empty value gets the required-input message rather than the spacing one.
                    val = SchemaUtility.CheckRequired(data_, detail_.IsNum);
                    if (val == string.Empty)
                    {
                        if (Check_Space(detail_, data_) == false)
                        {
                            val = "姓と名の間には、スペースを挿入してください。";
                        }
                    }
                    break;
                case "KTOKUT_D_1_C11":
                case KSA010.KSA010_D_2_C104:
                case KSA010.KSA010_D_3_C104:
                case KSA011.KSA011_D_1_C104:
                case KSA011.KSA011_D_1_C204:
                    // Same space rule as the group above, with a differently worded message.
                    if (Check_Space(detail_, data_) == false)
                    {
                        val = "姓と名の間には、スペースを挿入してください。";
                    }
                    break;
                case S11200.S11200_D_3_C14:
                case S11200.S11200_D_3_C15:
                case S11200.S11200_D_3_C16:
                    // Same e-Tax rule as the HTOTI1 group, with an extra sentence in the message.
                    if (Check_e_Tax(detail_, data_) == false)
                    {
                        val = detail_.Mei + "はe-Taxへ送信することはできません。e-Taxコードを選択してください。";
                    }
                    break;
                case KSOZK1.KSOZK1_D_1_C26:
                    if (Check_e_Tax(detail_, data_) == false)
                    {
                        val = detail_.Mei + "はe-Taxへ送信することはできません。相続人続柄（e-Tax区分）を選択してください。";
                    }
                    break;
                case HTOTI1.HTOTI1_D_1_C215:
                    // The three-argument overload applies the e-Tax rule only when the parts carry
                    // FieldAttribute.NotRequire. Otherwise it returns true, and no message is
                    // produced.
                    if (Check_e_Tax(detail_, data_, true) == false)
                    {
                        val = detail_.Mei + "はe-Taxへ送信することはできません。";
                    }
                    break;
                default:
                    val = SchemaUtility.CheckRequired(data_, detail_.IsNum);
                    break;
            }

            return val;
        }
        /// <summary>
        /// The three-part phone fields of the KZDIRZ, KZTPZ1/2, KZDIRS and KZTPS1/2 forms go to
        /// CheckTelNum_Sozok; every other key goes to SchemaUtility.CheckTelNum.
        /// </summary>
        public string CheckTelNum(Detail detail_, CheckData[] data_)
        {
            string val = string.Empty;

            switch (detail_.Fields)
            {
                case KZDIRZ.KZDIRZ_D_1_C18 + ";" + KZDIRZ.KZDIRZ_D_1_C19 + ";" + KZDIRZ.KZDIRZ_D_1_C20:
                case KZDIRZ.KZDIRZ_D_1_C35 + ";" + KZDIRZ.KZDIRZ_D_1_C36 + ";" + KZDIRZ.KZDIRZ_D_1_C37:
                case KZTPZ1.KZTPZ1_D_1_C31 + ";" + KZTPZ1.KZTPZ1_D_1_C32 + ";" + KZTPZ1.KZTPZ1_D_1_C33:
                case KZTPZ1.KZTPZ1_D_1_C36 + ";" + KZTPZ1.KZTPZ1_D_1_C37 + ";" + KZTPZ1.KZTPZ1_D_1_C38:
                case KZTPZ1.KZTPZ1_D_1_C46 + ";" + KZTPZ1.KZTPZ1_D_1_C47 + ";" + KZTPZ1.KZTPZ1_D_1_C48:
                case KZTPZ2.KZTPZ2_D_1_C31 + ";" + KZTPZ2.KZTPZ2_D_1_C32 + ";" + KZTPZ2.KZTPZ2_D_1_C33:
                case KZTPZ2.KZTPZ2_D_1_C36 + ";" + KZTPZ2.KZTPZ2_D_1_C37 + ";" + KZTPZ2.KZTPZ2_D_1_C38:
                case KZTPZ2.KZTPZ2_D_1_C46 + ";" + KZTPZ2.KZTPZ2_D_1_C47 + ";" + KZTPZ2.KZTPZ2_D_1_C48:
                case KZDIRS.KZDIRS_D_1_C18 + ";" + KZDIRS.KZDIRS_D_1_C19 + ";" + KZDIRS.KZDIRS_D_1_C20:
                case KZDIRS.KZDIRS_D_1_C35 + ";" + KZDIRS.KZDIRS_D_1_C36 + ";" + KZDIRS.KZDIRS_D_1_C37:
                case KZTPS1.KZTPS1_D_1_C31 + ";" + KZTPS1.KZTPS1_D_1_C32 + ";" + KZTPS1.KZTPS1_D_1_C33:
                case KZTPS1.KZTPS1_D_1_C36 + ";" + KZTPS1.KZTPS1_D_1_C37 + ";" + KZTPS1.KZTPS1_D_1_C38:
                case KZTPS1.KZTPS1_D_1_C46 + ";" + KZTPS1.KZTPS1_D_1_C47 + ";" + KZTPS1.KZTPS1_D_1_C48:
                case KZTPS2.KZTPS2_D_1_C31 + ";" + KZTPS2.KZTPS2_D_1_C32 + ";" + KZTPS2.KZTPS2_D_1_C33:
                case KZTPS2.KZTPS2_D_1_C36 + ";" + KZTPS2.KZTPS2_D_1_C37 + ";" + KZTPS2.KZTPS2_D_1_C38:
                case KZTPS2.KZTPS2_D_1_C46 + ";" + KZTPS2.KZTPS2_D_1_C47 + ";" + KZTPS2.KZTPS2_D_1_C48:
                    val = CheckTelNum_Sozok(data_);
                    break;
                default:
                    val = SchemaUtility.CheckTelNum(data_);
                    break;
            }
            return val;
        }
        public string CheckDate(Detail detail_, CheckData[] data_)
        {
            string val = string.Empty;
            switch (detail_.Fields)
            {
                // These six date keys begin with ';', so the joined name has an empty first
                // segment before the three fields. They go to CheckDate_Sozok, and all other keys
                // go to SchemaUtility.CheckDate.
                case ";" + KZDIRZ.KZDIRZ_D_1_C11 + ";" + KZDIRZ.KZDIRZ_D_1_C12 + ";" + KZDIRZ.KZDIRZ_D_1_C13:
                case ";" + KZTPZ1.KZTPZ1_D_1_C24 + ";" + KZTPZ1.KZTPZ1_D_1_C25 + ";" + KZTPZ1.KZTPZ1_D_1_C26:
                case ";" + KZTPZ2.KZTPZ2_D_1_C24 + ";" + KZTPZ2.KZTPZ2_D_1_C25 + ";" + KZTPZ2.KZTPZ2_D_1_C26:
                case ";" + KZDIRS.KZDIRS_D_1_C11 + ";" + KZDIRS.KZDIRS_D_1_C12 + ";" + KZDIRS.KZDIRS_D_1_C13:
                case ";" + KZTPS1.KZTPS1_D_1_C24 + ";" + KZTPS1.KZTPS1_D_1_C25 + ";" + KZTPS1.KZTPS1_D_1_C26:
                case ";" + KZTPS2.KZTPS2_D_1_C24 + ";" + KZTPS2.KZTPS2_D_1_C25 + ";" + KZTPS2.KZTPS2_D_1_C26:
                    val = CheckDate_Sozok(data_);
                    break;
                default:
                    val = SchemaUtility.CheckDate(data_);
                    break;
            }
            return val;
        }

        #region カスタム処理
        /// <summary>
        /// Validates a phone number split over several inputs, skipping parts whose A is DoNotEdit,
        /// after stripping half-width and full-width spaces. A mix of empty and filled parts gives
        /// the missing-input message, which takes precedence over the digit test. Otherwise, any
        /// filled part with a non-digit gives the invalid-number message, and all-empty or
        /// all-digit input passes with "". Example: "03", "", "1234" is reported as missing, and
        /// "03-", "1234", "5678" as invalid.
        /// </summary>
        private static string CheckTelNum_Sozok(CheckData[] data_)
        {
            bool EmptyArms = false;
            bool EmptyArmsIgn = false;
            bool NoEmpty = false;
            bool isAlert = false;
            for (int i = 0; i < data_.Length; i++)
            {
                if (data_[i].A != FieldAttribute.DoNotEdit)
                {
                    string tmp = data_[i].Value.Replace(" ", "");
                    tmp = tmp.Replace("　", "");
                    if (tmp == "")
                    {
                        EmptyArms = true;
                    }
                    else
                    {
                        NoEmpty = true;
                        // The class [0-9] accepts ASCII digits only, so full-width digits or
                        // hyphens make the part invalid.
                        if (System.Text.RegularExpressions.Regex.IsMatch(tmp, @"^[0-9]+$") == false)
                        {
                            isAlert = true;
                        }

                    }
                }

            }
            if (EmptyArms && NoEmpty)
            {
                return "未入力の箇所があります。";
            }
            else
            {
                if (isAlert)
                {
                    return "電話番号が正しく入力されていません。";
                }
                else
                {
                    return "";
                }
            }

        }
        /// <summary>
        /// Sozok用の日付チェック
        /// </summary>
        /// <param name="data_"></param>
        /// <returns></returns>
        private static string CheckDate_Sozok(CheckData[] data_)
        {
            bool EmptyArms = false;
            bool EmptyArmsIgn = false;
            bool NoEmpty = false;
            bool isAlert = false;

            // Positions are indexes into data_, so a DoNotEdit part still occupies its index even
            // though it is not read. As in the phone check, a mix of empty and filled parts is
            // reported as missing before any range error.
            for (int i = 0; i < data_.Length; i++)
            {
                if (data_[i].A != FieldAttribute.DoNotEdit)
                {
                    // Null or empty counts as 0, and 0 means "not entered" rather than out of
                    // range. Non-numeric text makes Convert.ToInt32 throw, and nothing here
                    // catches it.
                    Int32 tmp = string.IsNullOrEmpty(data_[i].Value) ? 0 : Convert.ToInt32(data_[i].Value);
                    if (tmp == 0)
                    {
                        EmptyArms = true;
                    }
                    else
                    {
                        NoEmpty = true;
                        // Each position is checked only against its own range: position 0 at least
                        // 1, position 1 within 1–99, position 2 within 1–12 and position 3 within
                        // 1–31. Example: "3", "5", "13", "10" fails on 13 and returns the
                        // invalid-date message.
                        switch (i)
                        {
                            case 0:
                                if (tmp < 1)
                                    isAlert = true;
                                break;
                            case 1:
                                if (tmp < 1 || 99 < tmp)
                                    isAlert = true;
                                break;
                            case 2: //月
                                if (tmp < 1 || 12 < tmp)
                                    isAlert = true;
                                break;
                            case 3: //日
                                if (tmp < 1 || 31 < tmp)
                                    isAlert = true;
                                break;
                        }
                    }
                }

            }
            if (EmptyArms && NoEmpty)
            {
                return "未入力の箇所があります。";
            }
            else
            {
                if (isAlert)
                {
                    return "不正な日付が入力されています。";
                }
                else
                {
                    return "";
                }
            }
        }
        #endregion
        #region 処理君

        /// <summary>
        /// Passes (returns true) when the parts whose A is not DoNotEdit, joined, contain any text.
        /// Example: "" and "x" join to "x" and pass. A group whose only filled part is DoNotEdit
        /// still fails.
        /// </summary>
        private bool Check_NeedCheck(CheckData[] data_)
        {
            bool NG = true;
            string value = string.Empty;
            for (int i = 0; i < data_.Length; i++)
            {
                if (data_[i].A != FieldAttribute.DoNotEdit)
                {
                    value += data_[i].Value;
                }
            }
            if (value == string.Empty)
            {
                NG = false;
            }
            return NG;
        }

        /// <summary>
        /// Returns true only when a text detail's value is blank, or a numeric detail's value
        /// parses to exactly 0; "0.00" parses to 0 and passes, while "abc" fails. A single part is
        /// read even when its A is DoNotEdit, whereas with several parts only editable ones are
        /// joined.
        /// </summary>
        private bool Check_e_Tax(Detail detail_, CheckData[] data_)
        {
            bool NG = false;
            string value = string.Empty;
            if (data_.Length == 1)
            {
                value = data_[0].Value;
            }
            else
            {
                for (int i = 0; i < data_.Length; i++)
                {
                    if (data_[i].A != FieldAttribute.DoNotEdit)
                    {
                        value +=data_[i].Value;
                    }
                }
            }
            if (detail_.IsNum == false)
            {
                NG = (value == string.Empty);
            }
            else
            {
                try
                {
                    decimal IsNumber = 0;
                    if (decimal.TryParse(value, out IsNumber))
                    {
                        NG = (IsNumber == 0);
                    }
                }
                catch (Exception)
                { }
            }
            return NG;

        }
        //スペースを挿入したかどうかを判定
        private bool Check_Space(Detail detail_, CheckData[] data_)
        {
            // Combines the parts the same way as Check_e_Tax. For a text detail it passes when the
            // value is empty, or when a half-width or full-width space follows at least one
            // non-space character; cnt counts the non-space characters seen so far. Example: "AB
            // CD" and "ABCD " pass, while " ABCD" and "ABCD" fail. A numeric detail falls through
            // to NG and always fails.
            bool NG = false;
            bool SpceFlg = false;
            string value = string.Empty;
            int cnt = 0;
            if (data_.Length == 1)
            {
                value = data_[0].Value;
            }
            else
            {
                for (int i = 0; i < data_.Length; i++)
                {
                    if (data_[i].A != FieldAttribute.DoNotEdit)
                    {
                        value += data_[i].Value;
                    }
                }
            }
            if (detail_.IsNum == false)
            {
                if (value == string.Empty)
                {
                    return true;
                }
                else
                {
                    foreach (char chr in value)
                    {
                        if (chr == ' ' || chr == '\u3000')
                        {
                            if (cnt > 0)
                                SpceFlg = true;
                        }
                        else
                        {
                            cnt++;
                        }

                    }
                    return (SpceFlg);
                }
            }
            return NG;
        }
        /// <summary>
        /// Overload used for HTOTI1 C215. IsNotRequire reflects only the last part read, either the
        /// single part or the last editable one. It starts true, so several parts with none
        /// editable leave it true. When it is true, the blank-or-zero rule of the two-argument
        /// overload applies; otherwise NG is forced to true and the caller reports nothing.
        /// </summary>
        private bool Check_e_Tax(Detail detail_, CheckData[] data_,bool InCheck_)
        {
            bool NG = false;
            bool IsNotRequire = true;
            string value = string.Empty;
            if (data_.Length == 1)
            {
                IsNotRequire = (data_[0].A == FieldAttribute.NotRequire);
                value = data_[0].Value;
            }
            else
            {
                for (int i = 0; i < data_.Length; i++)
                {
                    if (data_[i].A != FieldAttribute.DoNotEdit)
                    {
                        IsNotRequire = (data_[i].A == FieldAttribute.NotRequire);
                        value += data_[i].Value;
                    }
                }
            }
            if (IsNotRequire)
            {
                if (detail_.IsNum == false)
                {
                    NG = (value == string.Empty);
                }
                else
                {
                    try
                    {
                        decimal IsNumber = 0;
                        if (decimal.TryParse(value, out IsNumber))
                        {
                            NG = (IsNumber == 0);
                        }
                    }
                    catch (Exception)
                    { }
                }
            }
            else
            {
                NG = true;
            }
            return NG;
        }

        /// <summary>
        /// Joins the editable parts into one CheckData, whose A is copied from the last editable
        /// part. It then asks SchemaUtility.CheckMojiSize_Sozok to measure that text against
        /// detail_.SizeN and detail_.SizeL with 0 as the last argument; an empty string from it
        /// means the text fits. If no editable part has text, the measurement is skipped, true is
        /// returned and OverSIze_ is left unchanged.
        /// </summary>
        private bool Check_MojiSizeCheck(decimal Size_, Detail detail_, STargets target_, CheckData[] data_, ref int OverSIze_)
        {
            bool MojiSize = true;
            // The accumulator starts as DoNotEdit with no text, and both members are overwritten
            // as editable parts are appended.
            CheckData C = new CheckData("", FieldAttribute.DoNotEdit);
            for (int i = 0; i < data_.Length; i++ )
            {
                if (data_[i].A != FieldAttribute.DoNotEdit)
                {
                    C.Value += data_[i].Value;
                    C.A = data_[i].A;
                }
            }
            if (C.Value != string.Empty)
            {
                MojiSize = (SchemaUtility.CheckMojiSize_Sozok(C, detail_.SizeN, detail_.SizeL, target_, detail_.IsHide, ref OverSIze_, 0) == string.Empty);
            }
            return MojiSize;
        }

        /// <summary>
        /// Works like the overload above, but first counts every part holding text, DoNotEdit parts
        /// included, and appends that many full-width spaces before measuring, passing IsMinus_ on.
        /// Example: four parts of which three hold text add three full-width spaces, so the
        /// measured length grows by three. If the only text sits in DoNotEdit parts, the measured
        /// value is spaces alone.
        /// </summary>
        private bool Check_MojiSizeCheck(decimal Size_, Detail detail_, STargets target_, CheckData[] data_, ref int OverSIze_, int IsMinus_)
        {
            bool MojiSize = true;
            int Space = 0;
            string MinusStr =string.Empty;
            CheckData C = new CheckData("", FieldAttribute.DoNotEdit);
            for (int i = data_.Length - 1; i >= 0; i-- )
            {
                if (data_[i].Value != string.Empty)
                {
                    Space++;
                }
            }
            if (Space != 0)
            {
                for (int i = 0; i < Space; i++)
                {
                    MinusStr += "　";
                }
            }
            for (int i = 0; i < data_.Length; i++ )
            {
                if (data_[i].A != FieldAttribute.DoNotEdit)
                {
                    C.Value += data_[i].Value;
                    C.A = data_[i].A;
                }
            }
            C.Value += MinusStr;
            if (C.Value != string.Empty)
            {
                MojiSize = (SchemaUtility.CheckMojiSize_Sozok(C, detail_.SizeN, detail_.SizeL, target_, detail_.IsHide, ref OverSIze_, IsMinus_) == string.Empty);
            }
            return MojiSize;
        }
        /// <summary>
        /// Checks a single numeric part against a spec written as integer digits and fraction
        /// digits, for example 15.2. Size_ / 1 keeps the fraction, so iDataLen for 15.2M is 15.2: a
        /// 15-digit integer part passes and 16 fails. The fractional remainder times 10 gives the
        /// allowed fraction digits, 2 for 15.2M and 7 for 10.7M. Anything other than exactly one
        /// part whose A is FieldAttribute.Num passes untouched.
        /// </summary>
        private bool Check_NumSizeCheck(decimal Size_, CheckData[] data_)
        {
            bool Num = true;
            decimal iDataLen = Size_ / 1;
            decimal dDataLen = (Size_ % 1 < 1) ? Size_ % 1 * 10 : Size_ % 1;
            string value = string.Empty;
            if (data_.Length == 1 && data_[0].A == FieldAttribute.Num)
            {
                // Splitting on '.' gives two pieces for a decimal. A minus sign counts as an
                // integer character, so with 4.2M "-1234" fails on five characters, and "123.456"
                // fails on three fraction digits.
                string[] num = data_[0].Value.Split('.');
                if (num.Length == 2)
                {
                    if (num[0].Length > iDataLen)
                    {
                        Num = false;
                    }
                    if (num[1].Length > dDataLen)
                    {
                        Num = false;
                    }
                }
                else
                {
                    // With no point in the value, only the integer-part length is compared.
                    if (num[0].Length > iDataLen)
                    {
                        Num = false;
                    }
                }
            }
            return Num;
        }
        #endregion
    }
}
