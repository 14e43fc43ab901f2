/*
 * Fills and rolls forward the amended tables held in a DataManager, and duplicates one gift entry
 * together with its dependent rows. Execute_Kakutei_To_Syusei marks the filing "修正" and resets
 * filing marks through Clear. It then walks the KSOZK11 rows whose C1 is not 0 and fills each
 * amended table from its source row, ending with the S084S0 fields and two total rows.
 * Execute_Syusei_To_Syusei copies each amended row's current columns into its C1xxx columns. The
 * three Zouyo methods copy KZYUZO1 first, because its new C1 and C2 key every later copy. All
 * state lives in D: D.T cast to DB, and D's named fields.
 */
using Hand.Fendevio.Lambda;
using System.Data;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// Holds no fields. Every method is static and reads and writes only through D, so two calls on
    /// the same D see each other's rows. The five public Execute methods are the entry points; the
    /// private methods are helpers called from them.
    /// </summary>
    public class ConvertSyusei
    {
        /// <summary>
        /// Converts the loaded data from the "確定" state to a first amendment. Clear runs first.
        /// Each KSOZK11 row then drives eight builders with two running counters. MAKE_S084S0 and
        /// Make_Sum run last, and the total rows they write take VIEWIDX 1, the slot the counter
        /// vSan leaves free.
        /// </summary>
        public static void Execute_Kakutei_To_Syusei(DataManager D, string X_Ban_)
        {
            // VIEWIDX counter for the S010S01, S030S01 and S080S01 rows. It starts at 2 because
            // Make_Sum puts the total rows of S010S01 and S030S01 at VIEWIDX 1. With three people,
            // the person rows get 2, 3 and 4.
            int vSan = 2;
            // VIEWIDX counter for S082S01, S0822S1, S083S01, S085S01 and S088S01, which get no
            // total row here, so numbering starts at 1: three people get 1, 2 and 3.
            int vKoyu = 1;

            try
            {
                // The text "修正" and the code "3" are written together so the two header fields
                // agree.
                D["X_SHINKOKUKUBUN"].SS = "修正";
                D["X_SHINKOKUKBNkubunCD"].SS = "3";
                // With "確定", Clear takes the branch that also empties C11 on KZTPS11 and KZTPS21
                // and sets A_C101 to 3 on S060001, S060003 and S060004 rows whose C41 is 1.
                Clear(D, "確定");

                // People are taken in ascending C1 order, skipping C1 = 0. The row with the lowest
                // C1 other than 0 gets vSan 2 and vKoyu 1.
                foreach (DB.KSOZK11Row vKSOZK11Row in ((DB)D.T).KSOZK11.Select("C1<>0", "C1"))
                {
                    // Each builder looks up its source row by the person's C2 and returns without
                    // change when there is none, but the counters still advance. Example: if the
                    // second of three people has no S080002 row, S080S01 gets VIEWIDX 2 and 4
                    // only.
                    MAKE_S010S0(D, vKSOZK11Row, vSan);
                    MAKE_S030S0(D, vKSOZK11Row, vSan);
                    MAKE_S080S0(D, vKSOZK11Row, vSan);
                    // From here the second counter is passed, so these five tables number their
                    // rows from 1.
                    MAKE_S082S0(D, vKSOZK11Row, vKoyu);
                    MAKE_S0822S(D, vKSOZK11Row, vKoyu);
                    MAKE_S083S0(D, vKSOZK11Row, vKoyu);
                    MAKE_S085S0(D, vKSOZK11Row, vKoyu);
                    MAKE_S088S0(D, vKSOZK11Row, vKoyu);
                    vSan++;
                    vKoyu++;
                }

                // The S084S0 values are single named fields on D, not per-person rows, so they are
                // copied once, after the loop.
                MAKE_S084S0(D);
                // Writes the total rows of S010S01 and S030S01 at VIEWIDX 1 from totals already
                // held in D's fields. It does not sum the person rows built above.
                Make_Sum(D);
            }
            catch
            {
                // Exceptions are rethrown unchanged. Rows already written by earlier builders stay
                // in the tables.
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Rolls an existing amendment forward. After Clear("修正"), every row of each amended table
        /// has its current columns copied into the matching columns with 1 in front: C101 into
        /// C1101, C201 into C1201. The TEZ tables also copy C62 into C61 and C3xxx into C4xxx. No
        /// rows are added or removed; only values move, with each table walked in VIEWIDX order.
        /// </summary>
        public static void Execute_Syusei_To_Syusei(DataManager D, string X_Ban_)
        {
            try
            {
                // With "修正", Clear takes the branch that sets attributes to 4 on S010S01, S030S01,
                // S080S01, S082S01, S0822S1, S085S01 and their children, and empties many TEZ0201
                // columns, before the values are shifted below.
                Clear(D, "修正");

                #region 修正

                // Every S010S01 row, the total row at VIEWIDX 1 included, gets its current values
                // copied into the C1xxx columns; C1702 receives C702, for example. Columns not
                // listed keep their old value.
                foreach (DB.S010S01Row vS010S01Row in ((DB)D.T).S010S01.Select(string.Empty, "VIEWIDX"))
                {
                    // BeginEdit and EndEdit wrap the copies, so the row takes all the new values
                    // as one edit.
                    vS010S01Row.BeginEdit();
                    vS010S01Row.C1101 = vS010S01Row.C101;
                    vS010S01Row.C1102 = vS010S01Row.C102;
                    vS010S01Row.C1103 = vS010S01Row.C103;
                    vS010S01Row.C1104 = vS010S01Row.C104;
                    vS010S01Row.C1105 = vS010S01Row.C105;
                    vS010S01Row.C1106 = vS010S01Row.C106;
                    vS010S01Row.C1201 = vS010S01Row.C201;
                    vS010S01Row.C1202 = vS010S01Row.C202;
                    vS010S01Row.C1203 = vS010S01Row.C203;
                    vS010S01Row.C1204 = vS010S01Row.C204;
                    vS010S01Row.C1205 = vS010S01Row.C205;
                    vS010S01Row.C1206 = vS010S01Row.C206;
                    vS010S01Row.C1211 = vS010S01Row.C211;
                    vS010S01Row.C1301 = vS010S01Row.C301;
                    vS010S01Row.C1302 = vS010S01Row.C302;
                    vS010S01Row.C1303 = vS010S01Row.C303;
                    vS010S01Row.C1304 = vS010S01Row.C304;
                    vS010S01Row.C1305 = vS010S01Row.C305;
                    vS010S01Row.C1306 = vS010S01Row.C306;
                    vS010S01Row.C1311 = vS010S01Row.C311;
                    vS010S01Row.C1401 = vS010S01Row.C401;
                    vS010S01Row.C1501 = vS010S01Row.C501;
                    vS010S01Row.C1502 = vS010S01Row.C502;
                    vS010S01Row.C1511 = vS010S01Row.C511;
                    vS010S01Row.C1611 = vS010S01Row.C611;
                    vS010S01Row.C1701 = vS010S01Row.C701;
                    vS010S01Row.C1702 = vS010S01Row.C702;
                    vS010S01Row.EndEdit();
                }

                // The same shift for S030S01: the C1xx and C2xx columns go to C11xx and C12xx.
                foreach (DB.S030S01Row vS030S01Row in ((DB)D.T).S030S01.Select(string.Empty, "VIEWIDX"))
                {
                    vS030S01Row.BeginEdit();
                    vS030S01Row.C1101 = vS030S01Row.C101;
                    vS030S01Row.C1102 = vS030S01Row.C102;
                    vS030S01Row.C1103 = vS030S01Row.C103;
                    vS030S01Row.C1104 = vS030S01Row.C104;
                    vS030S01Row.C1105 = vS030S01Row.C105;
                    vS030S01Row.C1106 = vS030S01Row.C106;
                    vS030S01Row.C1201 = vS030S01Row.C201;
                    vS030S01Row.C1202 = vS030S01Row.C202;
                    vS030S01Row.C1203 = vS030S01Row.C203;
                    vS030S01Row.C1204 = vS030S01Row.C204;
                    vS030S01Row.C1205 = vS030S01Row.C205;
                    vS030S01Row.C1206 = vS030S01Row.C206;
                    vS030S01Row.C1207 = vS030S01Row.C207;
                    vS030S01Row.EndEdit();
                }

                // The same shift for S080S01, with its shorter column list.
                foreach (DB.S080S01Row vS080S01Row in ((DB)D.T).S080S01.Select(string.Empty, "VIEWIDX"))
                {
                    vS080S01Row.BeginEdit();
                    vS080S01Row.C1101 = vS080S01Row.C101;
                    vS080S01Row.C1102 = vS080S01Row.C102;
                    vS080S01Row.C1201 = vS080S01Row.C201;
                    vS080S01Row.C1202 = vS080S01Row.C202;
                    vS080S01Row.C1203 = vS080S01Row.C203;
                    vS080S01Row.C1204 = vS080S01Row.C204;
                    vS080S01Row.C1301 = vS080S01Row.C301;
                    vS080S01Row.EndEdit();
                }

                // Each S082S01 row is shifted first. Its S082S02 children, matched on the parent's
                // C1, then get C101 moved into C1101. The shift does not change C1, so the child
                // filter sees the same value as before.
                foreach (DB.S082S01Row vS082S01Row in ((DB)D.T).S082S01.Select(string.Empty, "VIEWIDX"))
                {
                    vS082S01Row.BeginEdit();
                    vS082S01Row.C1101 = vS082S01Row.C101;
                    vS082S01Row.C1102 = vS082S01Row.C102;
                    vS082S01Row.C1103 = vS082S01Row.C103;
                    vS082S01Row.C1104 = vS082S01Row.C104;
                    vS082S01Row.C1111 = vS082S01Row.C111;
                    vS082S01Row.C1112 = vS082S01Row.C112;
                    vS082S01Row.C1121 = vS082S01Row.C121;
                    vS082S01Row.C1122 = vS082S01Row.C122;
                    vS082S01Row.C1131 = vS082S01Row.C131;
                    vS082S01Row.C1132 = vS082S01Row.C132;
                    vS082S01Row.C1301 = vS082S01Row.C301;
                    vS082S01Row.C1311 = vS082S01Row.C311;
                    vS082S01Row.C1312 = vS082S01Row.C312;
                    vS082S01Row.C1313 = vS082S01Row.C313;
                    vS082S01Row.C1321 = vS082S01Row.C321;
                    vS082S01Row.C1322 = vS082S01Row.C322;
                    vS082S01Row.C1323 = vS082S01Row.C323;
                    vS082S01Row.C1331 = vS082S01Row.C331;
                    vS082S01Row.C1332 = vS082S01Row.C332;
                    vS082S01Row.C1341 = vS082S01Row.C341;
                    vS082S01Row.C1351 = vS082S01Row.C351;
                    vS082S01Row.EndEdit();

                    // Children are selected per parent, so a child whose C1 matches no S082S01 row
                    // is not shifted.
                    foreach (DB.S082S02Row vS082S02Row in ((DB)D.T).S082S02.Select("C1=" + vS082S01Row.C1.ToString(), "VIEWIDX"))
                    {
                        vS082S02Row.BeginEdit();
                        vS082S02Row.C1101 = vS082S02Row.C101;
                        vS082S02Row.EndEdit();
                    }
                }

                // S0822S1 and its S0822S2 children follow the same parent-then-children pattern as
                // S082S01, matched on C1.
                foreach (DB.S0822S1Row vS0822S1Row in ((DB)D.T).S0822S1.Select(string.Empty, "VIEWIDX"))
                {
                    vS0822S1Row.BeginEdit();
                    vS0822S1Row.C1101 = vS0822S1Row.C101;
                    vS0822S1Row.C1102 = vS0822S1Row.C102;
                    vS0822S1Row.C1103 = vS0822S1Row.C103;
                    vS0822S1Row.C1104 = vS0822S1Row.C104;
                    vS0822S1Row.C1111 = vS0822S1Row.C111;
                    vS0822S1Row.C1121 = vS0822S1Row.C121;
                    vS0822S1Row.C1122 = vS0822S1Row.C122;
                    vS0822S1Row.C1131 = vS0822S1Row.C131;
                    vS0822S1Row.C1301 = vS0822S1Row.C301;
                    vS0822S1Row.C1311 = vS0822S1Row.C311;
                    vS0822S1Row.C1312 = vS0822S1Row.C312;
                    vS0822S1Row.C1313 = vS0822S1Row.C313;
                    vS0822S1Row.C1331 = vS0822S1Row.C331;
                    vS0822S1Row.C1332 = vS0822S1Row.C332;
                    vS0822S1Row.C1341 = vS0822S1Row.C341;
                    vS0822S1Row.C1351 = vS0822S1Row.C351;
                    vS0822S1Row.EndEdit();

                    foreach (DB.S0822S2Row vS0822S2Row in ((DB)D.T).S0822S2.Select("C1=" + vS0822S1Row.C1.ToString(), "VIEWIDX"))
                    {
                        vS0822S2Row.BeginEdit();
                        vS0822S2Row.C1101 = vS0822S2Row.C101;
                        vS0822S2Row.EndEdit();
                    }
                }

                // These S084S0 values are named fields on D, not rows. Their attribute is set to
                // ゼンキ before the copy and back to トウキ after it, the same bracket Clear uses around
                // its date resets. The copy in the next block is therefore made while ゼンキ is in
                // effect. The same 20 names appear in all three blocks, and all three must change
                // together.
                D["S084S0_T_1_2_101"].A = FieldAttribute.ゼンキ;
                D["S084S0_T_1_2_102"].A = FieldAttribute.ゼンキ;
                D["S084S0_T_1_2_103"].A = FieldAttribute.ゼンキ;
                D["S084S0_T_1_2_104"].A = FieldAttribute.ゼンキ;
                D["S084S0_T_1_2_111"].A = FieldAttribute.ゼンキ;
                D["S084S0_T_1_2_112"].A = FieldAttribute.ゼンキ;
                D["S084S0_T_1_2_121"].A = FieldAttribute.ゼンキ;
                D["S084S0_T_1_2_122"].A = FieldAttribute.ゼンキ;
                D["S084S0_T_1_2_131"].A = FieldAttribute.ゼンキ;
                D["S084S0_T_1_2_132"].A = FieldAttribute.ゼンキ;
                D["S084S0_T_1_2_301"].A = FieldAttribute.ゼンキ;
                D["S084S0_T_1_2_311"].A = FieldAttribute.ゼンキ;
                D["S084S0_T_1_2_312"].A = FieldAttribute.ゼンキ;
                D["S084S0_T_1_2_313"].A = FieldAttribute.ゼンキ;
                D["S084S0_T_1_2_321"].A = FieldAttribute.ゼンキ;
                D["S084S0_T_1_2_322"].A = FieldAttribute.ゼンキ;
                D["S084S0_T_1_2_323"].A = FieldAttribute.ゼンキ;
                D["S084S0_T_1_2_331"].A = FieldAttribute.ゼンキ;
                D["S084S0_T_1_2_332"].A = FieldAttribute.ゼンキ;
                D["S084S0_T_1_2_341"].A = FieldAttribute.ゼンキ;

                // Copies each T_1_1 field into its T_1_2 counterpart through .C. These 20 T_1_2
                // names are the ones MAKE_S084S0 fills from the S08400 fields.
                D["S084S0_T_1_2_101"].C = D["S084S0_T_1_1_101"].C;
                D["S084S0_T_1_2_102"].C = D["S084S0_T_1_1_102"].C;
                D["S084S0_T_1_2_103"].C = D["S084S0_T_1_1_103"].C;
                D["S084S0_T_1_2_104"].C = D["S084S0_T_1_1_104"].C;
                D["S084S0_T_1_2_111"].C = D["S084S0_T_1_1_111"].C;
                D["S084S0_T_1_2_112"].C = D["S084S0_T_1_1_112"].C;
                D["S084S0_T_1_2_121"].C = D["S084S0_T_1_1_121"].C;
                D["S084S0_T_1_2_122"].C = D["S084S0_T_1_1_122"].C;
                D["S084S0_T_1_2_131"].C = D["S084S0_T_1_1_131"].C;
                D["S084S0_T_1_2_132"].C = D["S084S0_T_1_1_132"].C;
                D["S084S0_T_1_2_301"].C = D["S084S0_T_1_1_301"].C;
                D["S084S0_T_1_2_311"].C = D["S084S0_T_1_1_311"].C;
                D["S084S0_T_1_2_312"].C = D["S084S0_T_1_1_312"].C;
                D["S084S0_T_1_2_313"].C = D["S084S0_T_1_1_313"].C;
                D["S084S0_T_1_2_321"].C = D["S084S0_T_1_1_321"].C;
                D["S084S0_T_1_2_322"].C = D["S084S0_T_1_1_322"].C;
                D["S084S0_T_1_2_323"].C = D["S084S0_T_1_1_323"].C;
                D["S084S0_T_1_2_331"].C = D["S084S0_T_1_1_331"].C;
                D["S084S0_T_1_2_332"].C = D["S084S0_T_1_1_332"].C;
                D["S084S0_T_1_2_341"].C = D["S084S0_T_1_1_341"].C;

                // Every one of these fields is left on トウキ once the copy is done.
                D["S084S0_T_1_2_101"].A = FieldAttribute.トウキ;
                D["S084S0_T_1_2_102"].A = FieldAttribute.トウキ;
                D["S084S0_T_1_2_103"].A = FieldAttribute.トウキ;
                D["S084S0_T_1_2_104"].A = FieldAttribute.トウキ;
                D["S084S0_T_1_2_111"].A = FieldAttribute.トウキ;
                D["S084S0_T_1_2_112"].A = FieldAttribute.トウキ;
                D["S084S0_T_1_2_121"].A = FieldAttribute.トウキ;
                D["S084S0_T_1_2_122"].A = FieldAttribute.トウキ;
                D["S084S0_T_1_2_131"].A = FieldAttribute.トウキ;
                D["S084S0_T_1_2_132"].A = FieldAttribute.トウキ;
                D["S084S0_T_1_2_301"].A = FieldAttribute.トウキ;
                D["S084S0_T_1_2_311"].A = FieldAttribute.トウキ;
                D["S084S0_T_1_2_312"].A = FieldAttribute.トウキ;
                D["S084S0_T_1_2_313"].A = FieldAttribute.トウキ;
                D["S084S0_T_1_2_321"].A = FieldAttribute.トウキ;
                D["S084S0_T_1_2_322"].A = FieldAttribute.トウキ;
                D["S084S0_T_1_2_323"].A = FieldAttribute.トウキ;
                D["S084S0_T_1_2_331"].A = FieldAttribute.トウキ;
                D["S084S0_T_1_2_332"].A = FieldAttribute.トウキ;
                D["S084S0_T_1_2_341"].A = FieldAttribute.トウキ;


                // S085S01 rows shift, including C1350, C1361 and C1362, which S082S01 does not
                // have. Their S085S02 children, matched on C1, then get C101 moved into C1101.
                foreach (DB.S085S01Row vS085S01Row in ((DB)D.T).S085S01.Select(string.Empty, "VIEWIDX"))
                {
                    vS085S01Row.BeginEdit();
                    vS085S01Row.C1101 = vS085S01Row.C101;
                    vS085S01Row.C1102 = vS085S01Row.C102;
                    vS085S01Row.C1103 = vS085S01Row.C103;
                    vS085S01Row.C1104 = vS085S01Row.C104;
                    vS085S01Row.C1111 = vS085S01Row.C111;
                    vS085S01Row.C1121 = vS085S01Row.C121;
                    vS085S01Row.C1122 = vS085S01Row.C122;
                    vS085S01Row.C1131 = vS085S01Row.C131;
                    vS085S01Row.C1301 = vS085S01Row.C301;
                    vS085S01Row.C1311 = vS085S01Row.C311;
                    vS085S01Row.C1312 = vS085S01Row.C312;
                    vS085S01Row.C1313 = vS085S01Row.C313;
                    vS085S01Row.C1331 = vS085S01Row.C331;
                    vS085S01Row.C1332 = vS085S01Row.C332;
                    vS085S01Row.C1341 = vS085S01Row.C341;
                    vS085S01Row.C1350 = vS085S01Row.C350;
                    vS085S01Row.C1351 = vS085S01Row.C351;
                    vS085S01Row.C1361 = vS085S01Row.C361;
                    vS085S01Row.C1362 = vS085S01Row.C362;
                    vS085S01Row.EndEdit();

                    foreach (DB.S085S02Row vS085S02Row in ((DB)D.T).S085S02.Select("C1=" + vS085S01Row.C1.ToString(), "VIEWIDX"))
                    {
                        vS085S02Row.C1101 = vS085S02Row.C101;
                    }
                }

                // S083S01 shifts the C1xx, C2xx and C3xx columns, C340 to C343 included. The order
                // of the assignments inside the edit does not change the result.
                foreach (DB.S083S01Row vS083S01Row in ((DB)D.T).S083S01.Select(string.Empty, "VIEWIDX"))
                {
                    vS083S01Row.BeginEdit();
                    vS083S01Row.C1101 = vS083S01Row.C101;
                    vS083S01Row.C1121 = vS083S01Row.C121;
                    vS083S01Row.C1111 = vS083S01Row.C111;
                    vS083S01Row.C1131 = vS083S01Row.C131;
                    vS083S01Row.C1141 = vS083S01Row.C141;
                    vS083S01Row.C1161 = vS083S01Row.C161;
                    vS083S01Row.C1171 = vS083S01Row.C171;
                    vS083S01Row.C1151 = vS083S01Row.C151;
                    vS083S01Row.C1152 = vS083S01Row.C152;
                    vS083S01Row.C1201 = vS083S01Row.C201;
                    vS083S01Row.C1221 = vS083S01Row.C221;
                    vS083S01Row.C1211 = vS083S01Row.C211;
                    vS083S01Row.C1231 = vS083S01Row.C231;
                    vS083S01Row.C1241 = vS083S01Row.C241;
                    vS083S01Row.C1261 = vS083S01Row.C261;
                    vS083S01Row.C1271 = vS083S01Row.C271;
                    vS083S01Row.C1301 = vS083S01Row.C301;
                    vS083S01Row.C1321 = vS083S01Row.C321;
                    vS083S01Row.C1311 = vS083S01Row.C311;
                    vS083S01Row.C1331 = vS083S01Row.C331;
                    vS083S01Row.C1340 = vS083S01Row.C340;
                    vS083S01Row.C1341 = vS083S01Row.C341;
                    vS083S01Row.C1361 = vS083S01Row.C361;
                    vS083S01Row.C1371 = vS083S01Row.C371;
                    vS083S01Row.C1342 = vS083S01Row.C342;
                    vS083S01Row.C1343 = vS083S01Row.C343;
                    vS083S01Row.EndEdit();
                }

                // S088S01 rows shift C101 to C107 and C111.
                foreach (DB.S088S01Row vS088S01Row in ((DB)D.T).S088S01.Select(string.Empty, "VIEWIDX"))
                {
                    vS088S01Row.BeginEdit();
                    vS088S01Row.C1101 = vS088S01Row.C101;
                    vS088S01Row.C1102 = vS088S01Row.C102;
                    vS088S01Row.C1103 = vS088S01Row.C103;
                    vS088S01Row.C1104 = vS088S01Row.C104;
                    vS088S01Row.C1105 = vS088S01Row.C105;
                    vS088S01Row.C1106 = vS088S01Row.C106;
                    vS088S01Row.C1107 = vS088S01Row.C107;
                    vS088S01Row.C1111 = vS088S01Row.C111;
                    vS088S01Row.EndEdit();
                }

                // TEZ0211 rows move three groups of columns. C62 goes into C61, C101 to C702 go
                // into C1101 to C1702, and the C3xxx columns go into C4xxx, for example C3291 into
                // C4291.
                foreach (DB.TEZ0211Row vTEZ0211Row in ((DB)D.T).TEZ0211.Select(string.Empty, "VIEWIDX"))
                {
                    vTEZ0211Row.BeginEdit();
                    vTEZ0211Row.C61 = vTEZ0211Row.C62;
                    vTEZ0211Row.C1101 = vTEZ0211Row.C101;
                    vTEZ0211Row.C1102 = vTEZ0211Row.C102;
                    vTEZ0211Row.C1103 = vTEZ0211Row.C103;
                    vTEZ0211Row.C1104 = vTEZ0211Row.C104;
                    vTEZ0211Row.C1105 = vTEZ0211Row.C105;
                    vTEZ0211Row.C1106 = vTEZ0211Row.C106;
                    vTEZ0211Row.C1203 = vTEZ0211Row.C203;
                    vTEZ0211Row.C1204 = vTEZ0211Row.C204;
                    vTEZ0211Row.C1205 = vTEZ0211Row.C205;
                    vTEZ0211Row.C1206 = vTEZ0211Row.C206;
                    vTEZ0211Row.C1211 = vTEZ0211Row.C211;
                    vTEZ0211Row.C1301 = vTEZ0211Row.C301;
                    vTEZ0211Row.C1302 = vTEZ0211Row.C302;
                    vTEZ0211Row.C1303 = vTEZ0211Row.C303;
                    vTEZ0211Row.C1304 = vTEZ0211Row.C304;
                    vTEZ0211Row.C1305 = vTEZ0211Row.C305;
                    vTEZ0211Row.C1306 = vTEZ0211Row.C306;
                    vTEZ0211Row.C1311 = vTEZ0211Row.C311;
                    vTEZ0211Row.C1401 = vTEZ0211Row.C401;
                    vTEZ0211Row.C1501 = vTEZ0211Row.C501;
                    vTEZ0211Row.C1502 = vTEZ0211Row.C502;
                    vTEZ0211Row.C1511 = vTEZ0211Row.C511;
                    vTEZ0211Row.C1611 = vTEZ0211Row.C611;
                    vTEZ0211Row.C1701 = vTEZ0211Row.C701;
                    vTEZ0211Row.C1702 = vTEZ0211Row.C702;
                    vTEZ0211Row.C4101 = vTEZ0211Row.C3101;
                    vTEZ0211Row.C4102 = vTEZ0211Row.C3102;
                    vTEZ0211Row.C4103 = vTEZ0211Row.C3103;
                    vTEZ0211Row.C4105 = vTEZ0211Row.C3105;
                    vTEZ0211Row.C4106 = vTEZ0211Row.C3106;
                    vTEZ0211Row.C4201 = vTEZ0211Row.C3201;
                    vTEZ0211Row.C4202 = vTEZ0211Row.C3202;
                    vTEZ0211Row.C4203 = vTEZ0211Row.C3203;
                    vTEZ0211Row.C4291 = vTEZ0211Row.C3291;
                    vTEZ0211Row.EndEdit();
                }

                // TEZ0221 repeats the pattern with its own column list, including C4205, C4281 and
                // C4282.
                foreach (DB.TEZ0221Row vTEZ0221Row in ((DB)D.T).TEZ0221.Select(string.Empty, "VIEWIDX"))
                {
                    vTEZ0221Row.BeginEdit();
                    vTEZ0221Row.C61 = vTEZ0221Row.C62;
                    vTEZ0221Row.C1101 = vTEZ0221Row.C101;
                    vTEZ0221Row.C1102 = vTEZ0221Row.C102;
                    vTEZ0221Row.C1103 = vTEZ0221Row.C103;
                    vTEZ0221Row.C1104 = vTEZ0221Row.C104;
                    vTEZ0221Row.C1105 = vTEZ0221Row.C105;
                    vTEZ0221Row.C1106 = vTEZ0221Row.C106;
                    vTEZ0221Row.C1201 = vTEZ0221Row.C201;
                    vTEZ0221Row.C1202 = vTEZ0221Row.C202;
                    vTEZ0221Row.C1203 = vTEZ0221Row.C203;
                    vTEZ0221Row.C1204 = vTEZ0221Row.C204;
                    vTEZ0221Row.C1205 = vTEZ0221Row.C205;
                    vTEZ0221Row.C1206 = vTEZ0221Row.C206;
                    vTEZ0221Row.C1207 = vTEZ0221Row.C207;
                    vTEZ0221Row.C4101 = vTEZ0221Row.C3101;
                    vTEZ0221Row.C4102 = vTEZ0221Row.C3102;
                    vTEZ0221Row.C4103 = vTEZ0221Row.C3103;
                    vTEZ0221Row.C4105 = vTEZ0221Row.C3105;
                    vTEZ0221Row.C4106 = vTEZ0221Row.C3106;
                    vTEZ0221Row.C4201 = vTEZ0221Row.C3201;
                    vTEZ0221Row.C4205 = vTEZ0221Row.C3205;
                    vTEZ0221Row.C4281 = vTEZ0221Row.C3281;
                    vTEZ0221Row.C4282 = vTEZ0221Row.C3282;
                    vTEZ0221Row.C4291 = vTEZ0221Row.C3291;
                    vTEZ0221Row.EndEdit();
                }

                // TEZ0281 and its TEZ0283 children are handled like S082S01, except that children
                // are matched on C4 instead of C1.
                foreach (DB.TEZ0281Row vTEZ0281Row in ((DB)D.T).TEZ0281.Select(string.Empty, "VIEWIDX"))
                {
                    vTEZ0281Row.BeginEdit();
                    vTEZ0281Row.C61 = vTEZ0281Row.C62;
                    vTEZ0281Row.C1101 = vTEZ0281Row.C101;
                    vTEZ0281Row.C1102 = vTEZ0281Row.C102;
                    vTEZ0281Row.C1103 = vTEZ0281Row.C103;
                    vTEZ0281Row.C1104 = vTEZ0281Row.C104;
                    vTEZ0281Row.C1111 = vTEZ0281Row.C111;
                    vTEZ0281Row.C1112 = vTEZ0281Row.C112;
                    vTEZ0281Row.C1121 = vTEZ0281Row.C121;
                    vTEZ0281Row.C1122 = vTEZ0281Row.C122;
                    vTEZ0281Row.C1131 = vTEZ0281Row.C131;
                    vTEZ0281Row.C1132 = vTEZ0281Row.C132;
                    vTEZ0281Row.C1301 = vTEZ0281Row.C301;
                    vTEZ0281Row.C1311 = vTEZ0281Row.C311;
                    vTEZ0281Row.C1312 = vTEZ0281Row.C312;
                    vTEZ0281Row.C1313 = vTEZ0281Row.C313;
                    vTEZ0281Row.C1321 = vTEZ0281Row.C321;
                    vTEZ0281Row.C1322 = vTEZ0281Row.C322;
                    vTEZ0281Row.C1323 = vTEZ0281Row.C323;
                    vTEZ0281Row.C1331 = vTEZ0281Row.C331;
                    vTEZ0281Row.C1332 = vTEZ0281Row.C332;
                    vTEZ0281Row.C1341 = vTEZ0281Row.C341;
                    vTEZ0281Row.C1351 = vTEZ0281Row.C351;
                    vTEZ0281Row.EndEdit();

                    // Children of this parent are the TEZ0283 rows whose C4 equals the parent's
                    // C4.
                    foreach (DB.TEZ0283Row vTEZ0283Row in ((DB)D.T).TEZ0283.Select("C4=" + vTEZ0281Row.C4.ToString(), "VIEWIDX"))
                    {
                        vTEZ0283Row.BeginEdit();
                        vTEZ0283Row.C1101 = vTEZ0283Row.C101;
                        vTEZ0283Row.EndEdit();
                    }
                }

                // TEZ0921 and its TEZ0923 children follow the same C4-matched pattern.
                foreach (DB.TEZ0921Row vTEZ0921Row in ((DB)D.T).TEZ0921.Select(string.Empty, "VIEWIDX"))
                {
                    vTEZ0921Row.BeginEdit();
                    vTEZ0921Row.C61 = vTEZ0921Row.C62;
                    vTEZ0921Row.C1101 = vTEZ0921Row.C101;
                    vTEZ0921Row.C1102 = vTEZ0921Row.C102;
                    vTEZ0921Row.C1103 = vTEZ0921Row.C103;
                    vTEZ0921Row.C1104 = vTEZ0921Row.C104;
                    vTEZ0921Row.C1111 = vTEZ0921Row.C111;
                    vTEZ0921Row.C1121 = vTEZ0921Row.C121;
                    vTEZ0921Row.C1122 = vTEZ0921Row.C122;
                    vTEZ0921Row.C1131 = vTEZ0921Row.C131;
                    vTEZ0921Row.C1301 = vTEZ0921Row.C301;
                    vTEZ0921Row.C1311 = vTEZ0921Row.C311;
                    vTEZ0921Row.C1312 = vTEZ0921Row.C312;
                    vTEZ0921Row.C1313 = vTEZ0921Row.C313;
                    vTEZ0921Row.C1331 = vTEZ0921Row.C331;
                    vTEZ0921Row.C1332 = vTEZ0921Row.C332;
                    vTEZ0921Row.C1341 = vTEZ0921Row.C341;
                    vTEZ0921Row.C1351 = vTEZ0921Row.C351;
                    vTEZ0921Row.EndEdit();

                    foreach (DB.TEZ0923Row vTEZ0923Row in ((DB)D.T).TEZ0923.Select("C4=" + vTEZ0921Row.C4.ToString(), "VIEWIDX"))
                    {
                        vTEZ0923Row.BeginEdit();
                        vTEZ0923Row.C1101 = vTEZ0923Row.C101;
                        vTEZ0923Row.EndEdit();
                    }
                }

                // TEZ0901 has no child table here; only its own columns move.
                foreach (DB.TEZ0901Row vTEZ0901Row in ((DB)D.T).TEZ0901.Select(string.Empty, "VIEWIDX"))
                {
                    vTEZ0901Row.BeginEdit();
                    vTEZ0901Row.C61 = vTEZ0901Row.C62;
                    vTEZ0901Row.C1101 = vTEZ0901Row.C101;
                    vTEZ0901Row.C1102 = vTEZ0901Row.C102;
                    vTEZ0901Row.C1103 = vTEZ0901Row.C103;
                    vTEZ0901Row.C1104 = vTEZ0901Row.C104;
                    vTEZ0901Row.C1111 = vTEZ0901Row.C111;
                    vTEZ0901Row.C1112 = vTEZ0901Row.C112;
                    vTEZ0901Row.C1121 = vTEZ0901Row.C121;
                    vTEZ0901Row.C1122 = vTEZ0901Row.C122;
                    vTEZ0901Row.C1131 = vTEZ0901Row.C131;
                    vTEZ0901Row.C1132 = vTEZ0901Row.C132;
                    vTEZ0901Row.C1301 = vTEZ0901Row.C301;
                    vTEZ0901Row.C1311 = vTEZ0901Row.C311;
                    vTEZ0901Row.C1312 = vTEZ0901Row.C312;
                    vTEZ0901Row.C1313 = vTEZ0901Row.C313;
                    vTEZ0901Row.C1321 = vTEZ0901Row.C321;
                    vTEZ0901Row.C1322 = vTEZ0901Row.C322;
                    vTEZ0901Row.C1323 = vTEZ0901Row.C323;
                    vTEZ0901Row.C1331 = vTEZ0901Row.C331;
                    vTEZ0901Row.C1332 = vTEZ0901Row.C332;
                    vTEZ0901Row.C1341 = vTEZ0901Row.C341;
                    vTEZ0901Row.EndEdit();
                }

                // TEZ0911 shifts its columns, including C1350 and C136x, and its TEZ0913 children
                // are again matched on C4.
                foreach (DB.TEZ0911Row vTEZ0911Row in ((DB)D.T).TEZ0911.Select(string.Empty, "VIEWIDX"))
                {
                    vTEZ0911Row.BeginEdit();
                    vTEZ0911Row.C61 = vTEZ0911Row.C62;
                    vTEZ0911Row.C1101 = vTEZ0911Row.C101;
                    vTEZ0911Row.C1102 = vTEZ0911Row.C102;
                    vTEZ0911Row.C1103 = vTEZ0911Row.C103;
                    vTEZ0911Row.C1104 = vTEZ0911Row.C104;
                    vTEZ0911Row.C1111 = vTEZ0911Row.C111;
                    vTEZ0911Row.C1121 = vTEZ0911Row.C121;
                    vTEZ0911Row.C1122 = vTEZ0911Row.C122;
                    vTEZ0911Row.C1131 = vTEZ0911Row.C131;
                    vTEZ0911Row.C1301 = vTEZ0911Row.C301;
                    vTEZ0911Row.C1311 = vTEZ0911Row.C311;
                    vTEZ0911Row.C1312 = vTEZ0911Row.C312;
                    vTEZ0911Row.C1313 = vTEZ0911Row.C313;
                    vTEZ0911Row.C1331 = vTEZ0911Row.C331;
                    vTEZ0911Row.C1332 = vTEZ0911Row.C332;
                    vTEZ0911Row.C1341 = vTEZ0911Row.C341;
                    vTEZ0911Row.C1350 = vTEZ0911Row.C350;
                    vTEZ0911Row.C1351 = vTEZ0911Row.C351;
                    vTEZ0911Row.C1361 = vTEZ0911Row.C361;
                    vTEZ0911Row.C1362 = vTEZ0911Row.C362;
                    vTEZ0911Row.EndEdit();

                    foreach (DB.TEZ0913Row vTEZ0913Row in ((DB)D.T).TEZ0913.Select("C4=" + vTEZ0911Row.C4.ToString(), "VIEWIDX"))
                    {
                        vTEZ0913Row.BeginEdit();
                        vTEZ0913Row.C1101 = vTEZ0913Row.C101;
                        vTEZ0913Row.EndEdit();
                    }
                }

                // TEZ0961 rows move C62 into C61 and C101 to C111 into their C11xx columns.
                foreach (DB.TEZ0961Row vTEZ0961Row in ((DB)D.T).TEZ0961.Select(string.Empty, "VIEWIDX"))
                {
                    vTEZ0961Row.C61 = vTEZ0961Row.C62;
                    vTEZ0961Row.C1101 = vTEZ0961Row.C101;
                    vTEZ0961Row.C1102 = vTEZ0961Row.C102;
                    vTEZ0961Row.C1105 = vTEZ0961Row.C105;
                    vTEZ0961Row.C1103 = vTEZ0961Row.C103;
                    vTEZ0961Row.C1104 = vTEZ0961Row.C104;
                    vTEZ0961Row.C1106 = vTEZ0961Row.C106;
                    vTEZ0961Row.C1107 = vTEZ0961Row.C107;
                    vTEZ0961Row.C1111 = vTEZ0961Row.C111;
                }
                #endregion
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Resets filing marks before a conversion. Type_ "確定" selects the first branch, and any
        /// other value, "修正" included, selects the second. Both paths first zero the submission
        /// date parts and reset KZDIRS1. A column is emptied by setting its A_ attribute to 1,
        /// writing the value, then setting it to 2. Columns that are only marked get their
        /// attribute set to 4.
        /// </summary>
        private static void Clear(DataManager D, string Type_)
        {
            try
            {
                // Each date part is zeroed while the attribute is ゼンキ and then returned to トウキ, so
                // the field ends on トウキ whatever it held before.
                D["X_TEISYUTSUDAYyy"].A = FieldAttribute.ゼンキ;
                D["X_TEISYUTSUDAYyy"].I = 0;
                D["X_TEISYUTSUDAYyy"].A = FieldAttribute.トウキ;
                D["X_TEISYUTSUDAYmm"].A = FieldAttribute.ゼンキ;
                D["X_TEISYUTSUDAYmm"].I = 0;
                D["X_TEISYUTSUDAYmm"].A = FieldAttribute.トウキ;
                D["X_TEISYUTSUDAYdd"].A = FieldAttribute.ゼンキ;
                D["X_TEISYUTSUDAYdd"].I = 0;
                D["X_TEISYUTSUDAYdd"].A = FieldAttribute.トウキ;

                // Every KZDIRS1 row gets A_C11 to A_C13 set to 4, C8 emptied and C30 to C32 set to
                // 0. MAKE_KZDIRZ1 resets the same columns on KZDIRZ1 when Hantei_ is 1.
                foreach (DB.KZDIRS1Row vKZDIRS1Row in ((DB)D.T).KZDIRS1.Select(string.Empty, "VIEWIDX"))
                {
                    vKZDIRS1Row.BeginEdit();
                    vKZDIRS1Row.A_C11 = 4;
                    vKZDIRS1Row.A_C12 = 4;
                    vKZDIRS1Row.A_C13 = 4;
                    // The attribute of C8 is 1 during the write and 2 after it; every emptied
                    // column in this method uses the same 1-then-2 bracket.
                    vKZDIRS1Row.A_C8 = 1;
                    vKZDIRS1Row.C8 = string.Empty;
                    vKZDIRS1Row.A_C8 = 2;
                    vKZDIRS1Row.A_C30 = 1;
                    vKZDIRS1Row.C30 = 0;
                    vKZDIRS1Row.A_C30 = 2;
                    vKZDIRS1Row.A_C31 = 1;
                    vKZDIRS1Row.C31 = 0;
                    vKZDIRS1Row.A_C31 = 2;
                    vKZDIRS1Row.A_C32 = 1;
                    vKZDIRS1Row.C32 = 0;
                    vKZDIRS1Row.A_C32 = 2;
                    vKZDIRS1Row.EndEdit();
                }

                // Exact string compare: only "確定" takes this branch.
                if (Type_ == "確定")
                {
                    // In this branch KZTPS11 and KZTPS21 lose their C11 value as well as getting
                    // A_C24 to A_C26 set to 4. The else branch sets only the attributes and keeps
                    // C11. MAKE_KZTPZ11 and MAKE_KZTPZ21 make the same split on TargetKubun_.
                    foreach (DB.KZTPS11Row vKZTPS11Row in ((DB)D.T).KZTPS11.Select(string.Empty, "VIEWIDX"))
                    {
                        vKZTPS11Row.BeginEdit();
                        vKZTPS11Row.A_C24 = 4;
                        vKZTPS11Row.A_C25 = 4;
                        vKZTPS11Row.A_C26 = 4;
                        vKZTPS11Row.A_C11 = 1;
                        vKZTPS11Row.C11 = string.Empty;
                        vKZTPS11Row.A_C11 = 2;
                        vKZTPS11Row.EndEdit();
                    }

                    foreach (DB.KZTPS21Row vKZTPS21Row in ((DB)D.T).KZTPS21.Select(string.Empty, "VIEWIDX"))
                    {
                        vKZTPS21Row.BeginEdit();
                        vKZTPS21Row.A_C24 = 4;
                        vKZTPS21Row.A_C25 = 4;
                        vKZTPS21Row.A_C26 = 4;
                        vKZTPS21Row.A_C11 = 1;
                        vKZTPS21Row.C11 = string.Empty;
                        vKZTPS21Row.A_C11 = 2;
                        vKZTPS21Row.EndEdit();
                    }

                    // S010F11 rows get A_C201 and A_C202 set to 4. Their S010F12 children, matched
                    // on C1 and sorted by C2, get A_C304 and A_C305 set to 4. The else branch
                    // repeats this block.
                    foreach (DB.S010F11Row vS010F11Row in ((DB)D.T).S010F11.Select(string.Empty, "VIEWIDX"))
                    {
                        vS010F11Row.BeginEdit();
                        vS010F11Row.A_C201 = 4;
                        vS010F11Row.A_C202 = 4;
                        vS010F11Row.EndEdit();

                        foreach (DB.S010F12Row vS010F12Row in ((DB)D.T).S010F12.Select("C1=" + vS010F11Row.C1.ToString(), "C2"))
                        {
                            vS010F12Row.BeginEdit();
                            vS010F12Row.A_C304 = 4;
                            vS010F12Row.A_C305 = 4;
                            vS010F12Row.EndEdit();
                        }
                    }

                    // Only rows whose C41 is 1 are touched in these three tables, and each gets
                    // A_C101 set to 3.
                    foreach (DB.S060001Row vS060001Row in ((DB)D.T).S060001.Select("C41=1", "VIEWIDX"))
                    {
                        vS060001Row.A_C101 = 3;
                    }

                    foreach (DB.S060003Row vS060003Row in ((DB)D.T).S060003.Select("C41=1", "VIEWIDX"))
                    {
                        vS060003Row.A_C101 = 3;
                    }

                    foreach (DB.S060004Row vS060004Row in ((DB)D.T).S060004.Select("C41=1", "VIEWIDX"))
                    {
                        vS060004Row.A_C101 = 3;
                    }
                }
                else
                {
                    // Else branch: KZTPS11 and KZTPS21 keep C11, and only A_C24 to A_C26 become 4.
                    foreach (DB.KZTPS11Row vKZTPS11Row in ((DB)D.T).KZTPS11.Select(string.Empty, "VIEWIDX"))
                    {
                        vKZTPS11Row.BeginEdit();
                        vKZTPS11Row.A_C24 = 4;
                        vKZTPS11Row.A_C25 = 4;
                        vKZTPS11Row.A_C26 = 4;
                        vKZTPS11Row.EndEdit();
                    }

                    foreach (DB.KZTPS21Row vKZTPS21Row in ((DB)D.T).KZTPS21.Select(string.Empty, "VIEWIDX"))
                    {
                        vKZTPS21Row.BeginEdit();
                        vKZTPS21Row.A_C24 = 4;
                        vKZTPS21Row.A_C25 = 4;
                        vKZTPS21Row.A_C26 = 4;
                        vKZTPS21Row.EndEdit();
                    }

                    // Every TEZ0201 row has its numeric columns C33 to C35, C102 and C105 to C107
                    // set to 0. Its text columns C101, C103, C104, C108, C36, C37 and C131 to C153
                    // are set to empty. Each write is inside the 1-then-2 attribute bracket.
                    foreach (DB.TEZ0201Row vTEZ0201Row in ((DB)D.T).TEZ0201.Select(string.Empty, "VIEWIDX"))
                    {
                        vTEZ0201Row.BeginEdit();
                        vTEZ0201Row.A_C33 = 1;
                        vTEZ0201Row.C33 = 0;
                        vTEZ0201Row.A_C33 = 2;
                        vTEZ0201Row.A_C34 = 1;
                        vTEZ0201Row.C34 = 0;
                        vTEZ0201Row.A_C34 = 2;
                        vTEZ0201Row.A_C35 = 1;
                        vTEZ0201Row.C35 = 0;
                        vTEZ0201Row.A_C35 = 2;
                        vTEZ0201Row.A_C101 = 1;
                        vTEZ0201Row.C101 = string.Empty;
                        vTEZ0201Row.A_C101 = 2;
                        vTEZ0201Row.A_C102 = 1;
                        vTEZ0201Row.C102 = 0;
                        vTEZ0201Row.A_C102 = 2;
                        vTEZ0201Row.A_C104 = 1;
                        vTEZ0201Row.C104 = string.Empty;
                        vTEZ0201Row.A_C104 = 2;
                        vTEZ0201Row.A_C105 = 1;
                        vTEZ0201Row.C105 = 0;
                        vTEZ0201Row.A_C105 = 2;
                        vTEZ0201Row.A_C106 = 1;
                        vTEZ0201Row.C106 = 0;
                        vTEZ0201Row.A_C106 = 2;
                        vTEZ0201Row.A_C107 = 1;
                        vTEZ0201Row.C107 = 0;
                        vTEZ0201Row.A_C107 = 2;
                        vTEZ0201Row.A_C36 = 1;
                        vTEZ0201Row.C36 = string.Empty;
                        vTEZ0201Row.A_C36 = 2;
                        vTEZ0201Row.A_C37 = 1;
                        vTEZ0201Row.C37 = string.Empty;
                        vTEZ0201Row.A_C37 = 2;
                        vTEZ0201Row.A_C103 = 1;
                        vTEZ0201Row.C103 = string.Empty;
                        vTEZ0201Row.A_C103 = 2;
                        vTEZ0201Row.A_C108 = 1;
                        vTEZ0201Row.C108 = string.Empty;
                        vTEZ0201Row.A_C108 = 2;
                        vTEZ0201Row.A_C131 = 1;
                        vTEZ0201Row.C131 = string.Empty;
                        vTEZ0201Row.A_C131 = 2;
                        vTEZ0201Row.A_C132 = 1;
                        vTEZ0201Row.C132 = string.Empty;
                        vTEZ0201Row.A_C132 = 2;
                        vTEZ0201Row.A_C133 = 1;
                        vTEZ0201Row.C133 = string.Empty;
                        vTEZ0201Row.A_C133 = 2;
                        vTEZ0201Row.A_C141 = 1;
                        vTEZ0201Row.C141 = string.Empty;
                        vTEZ0201Row.A_C141 = 2;
                        vTEZ0201Row.A_C142 = 1;
                        vTEZ0201Row.C142 = string.Empty;
                        vTEZ0201Row.A_C142 = 2;
                        vTEZ0201Row.A_C143 = 1;
                        vTEZ0201Row.C143 = string.Empty;
                        vTEZ0201Row.A_C143 = 2;
                        vTEZ0201Row.A_C151 = 1;
                        vTEZ0201Row.C151 = string.Empty;
                        vTEZ0201Row.A_C151 = 2;
                        vTEZ0201Row.A_C152 = 1;
                        vTEZ0201Row.C152 = string.Empty;
                        vTEZ0201Row.A_C152 = 2;
                        vTEZ0201Row.A_C153 = 1;
                        vTEZ0201Row.C153 = string.Empty;
                        vTEZ0201Row.A_C153 = 2;
                        vTEZ0201Row.EndEdit();
                    }

                    // From here the amended tables get attributes set to 4 on selected columns:
                    // C204 and C205 on S010S01, C202 and C203 on S030S01, C301 on S080S01, and
                    // further columns below.
                    foreach (DB.S010S01Row vS010S01Row in ((DB)D.T).S010S01.Select(string.Empty, "VIEWIDX"))
                    {
                        vS010S01Row.BeginEdit();
                        vS010S01Row.A_C204 = 4;
                        vS010S01Row.A_C205 = 4;
                        vS010S01Row.EndEdit();
                    }

                    foreach (DB.S010F11Row vS010F11Row in ((DB)D.T).S010F11.Select(string.Empty, "VIEWIDX"))
                    {
                        vS010F11Row.BeginEdit();
                        vS010F11Row.A_C201 = 4;
                        vS010F11Row.A_C202 = 4;
                        vS010F11Row.EndEdit();

                        foreach (DB.S010F12Row vS010F12Row in ((DB)D.T).S010F12.Select("C1=" + vS010F11Row.C1.ToString(), "C2"))
                        {
                            vS010F12Row.BeginEdit();
                            vS010F12Row.A_C304 = 4;
                            vS010F12Row.A_C305 = 4;
                            vS010F12Row.EndEdit();
                        }
                    }

                    foreach (DB.S030S01Row vS030S01Row in ((DB)D.T).S030S01.Select(string.Empty, "VIEWIDX"))
                    {
                        vS030S01Row.BeginEdit();
                        vS030S01Row.A_C202 = 4;
                        vS030S01Row.A_C203 = 4;
                        vS030S01Row.EndEdit();
                    }

                    foreach (DB.S080S01Row vS080S01Row in ((DB)D.T).S080S01.Select(string.Empty, "VIEWIDX"))
                    {
                        vS080S01Row.BeginEdit();
                        vS080S01Row.A_C301 = 4;
                        vS080S01Row.EndEdit();
                    }

                    // S082S01 rows get A_C341 and A_C351 set to 4, and their S082S02 children,
                    // matched on C1, get A_C101 set to 4.
                    foreach (DB.S082S01Row vS082S01Row in ((DB)D.T).S082S01.Select(string.Empty, "VIEWIDX"))
                    {
                        vS082S01Row.BeginEdit();
                        vS082S01Row.A_C341 = 4;
                        vS082S01Row.A_C351 = 4;
                        vS082S01Row.EndEdit();

                        foreach (DB.S082S02Row vS082S02Row in ((DB)D.T).S082S02.Select("C1=" + vS082S01Row.C1.ToString(), "VIEWIDX"))
                        {
                            vS082S02Row.BeginEdit();
                            vS082S02Row.A_C101 = 4;
                            vS082S02Row.EndEdit();
                        }
                    }

                    // S0822S1 and its S0822S2 children get the same marks as S082S01.
                    foreach (DB.S0822S1Row vS0822S1Row in ((DB)D.T).S0822S1.Select(string.Empty, "VIEWIDX"))
                    {
                        vS0822S1Row.BeginEdit();
                        vS0822S1Row.A_C341 = 4;
                        vS0822S1Row.A_C351 = 4;
                        vS0822S1Row.EndEdit();

                        foreach (DB.S0822S2Row vS0822S2Row in ((DB)D.T).S0822S2.Select("C1=" + vS0822S1Row.C1.ToString(), "VIEWIDX"))
                        {
                            vS0822S2Row.BeginEdit();
                            vS0822S2Row.A_C101 = 4;
                            vS0822S2Row.EndEdit();
                        }
                    }

                    // A single named field on D, not a row: only its attribute changes, to ゼン廃光,
                    // and no value is written.
                    D["S084S0_T_1_1_341"].A = FieldAttribute.ゼン廃光;

                    // S085S01 rows mark C341, C350, C351, C361 and C362, and each S085S02 child
                    // matched on C1 marks C101.
                    foreach (DB.S085S01Row vS085S01Row in ((DB)D.T).S085S01.Select(string.Empty, "VIEWIDX"))
                    {
                        vS085S01Row.BeginEdit();
                        vS085S01Row.A_C341 = 4;
                        vS085S01Row.A_C350 = 4;
                        vS085S01Row.A_C351 = 4;
                        vS085S01Row.A_C361 = 4;
                        vS085S01Row.A_C362 = 4;
                        vS085S01Row.EndEdit();

                        foreach (DB.S085S02Row vS085S02Row in ((DB)D.T).S085S02.Select("C1=" + vS085S01Row.C1.ToString(), "VIEWIDX"))
                        {
                            vS085S02Row.BeginEdit();
                            vS085S02Row.A_C101 = 4;
                            vS085S02Row.EndEdit();
                        }
                    }

                    // S085F11 rows get A_C501 set to 4. Clear touches this table only in this
                    // branch.
                    foreach (DB.S085F11Row vS085F11Row in ((DB)D.T).S085F11.Select(string.Empty, "VIEWIDX"))
                    {
                        vS085F11Row.BeginEdit();
                        vS085F11Row.A_C501 = 4;
                        vS085F11Row.EndEdit();
                    }

                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Builds or refreshes one person's S010S01 row from the S010001 row that
        /// CalculateCommon.IsS010001Row returns for the person's C2. When there is no source row,
        /// nothing happens. When IsS010S01Row returns a row, that row is reused and overwritten
        /// instead of a second one being added.
        /// </summary>
        private static void MAKE_S010S0(DataManager D, DB.KSOZK11Row KSOZK11Row_, int VIEWIDX_)
        {
            DB.S010001Row vS010001Row = null;
            DB.S010S01Row vS010S01Row = null;   //修正

            try
            {
                // Lookup by the KSOZK11 row's C2, the key every builder receives for this person.
                vS010001Row = CalculateCommon.IsS010001Row(D, KSOZK11Row_.C2);
                if (vS010001Row != null)
                {
                    // When CalculateCommon.IsS010S01Row returns null, a new row is created and
                    // added to the table at once, with default values, before the columns below
                    // are filled.
                    vS010S01Row = CalculateCommon.IsS010S01Row(D, KSOZK11Row_.C2);
                    if (vS010S01Row == null)
                    {
                        vS010S01Row = ((DB)D.T).S010S01.NewS010S01Row();
                        ((DB)D.T).S010S01.AddS010S01Row(vS010S01Row);
                    }

                    // The edit is made on a row that is already in the table, so a found row and a
                    // new row are filled the same way.
                    vS010S01Row.BeginEdit();
                    // VIEWIDX comes from the caller's counter, so a reused row is moved to this
                    // run's slot.
                    vS010S01Row.VIEWIDX = VIEWIDX_;
                    vS010S01Row.C1 = vS010001Row.C1;
                    vS010S01Row.C2 = vS010001Row.C2;
                    vS010S01Row.C3 = vS010001Row.C3;
                    // Source values go into the C1xxx columns only. Current columns such as C101
                    // keep their old values on a found row and their defaults on a new one.
                    // Execute_Syusei_To_Syusei later copies the current columns into these same
                    // C1xxx columns.
                    vS010S01Row.C1101 = vS010001Row.C101;
                    vS010S01Row.C1102 = vS010001Row.C102;
                    vS010S01Row.C1103 = vS010001Row.C103;
                    vS010S01Row.C1104 = vS010001Row.C104;
                    vS010S01Row.C1105 = vS010001Row.C105;
                    vS010S01Row.C1106 = vS010001Row.C106;
                    vS010S01Row.C1204 = vS010001Row.C204;
                    vS010S01Row.C1205 = vS010001Row.C205;
                    vS010S01Row.C1206 = vS010001Row.C206;
                    vS010S01Row.C1211 = vS010001Row.C211;
                    vS010S01Row.C1301 = vS010001Row.C301;
                    vS010S01Row.C1302 = vS010001Row.C302;
                    vS010S01Row.C1303 = vS010001Row.C303;
                    vS010S01Row.C1304 = vS010001Row.C304;
                    vS010S01Row.C1305 = vS010001Row.C305;
                    vS010S01Row.C1306 = vS010001Row.C306;
                    vS010S01Row.C1311 = vS010001Row.C311;
                    vS010S01Row.C1401 = vS010001Row.C401;
                    vS010S01Row.C1501 = vS010001Row.C501;
                    vS010S01Row.C1502 = vS010001Row.C502;
                    vS010S01Row.C1511 = vS010001Row.C511;
                    vS010S01Row.C1502 = vS010001Row.C502;
                    vS010S01Row.C1611 = vS010001Row.C611;
                    vS010S01Row.C1702 = vS010001Row.C702;
                    // F1 is copied under the same column name, unlike the numbered columns.
                    vS010S01Row.F1 = vS010001Row.F1;
                    vS010S01Row.EndEdit();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Same find-or-create pattern for S030S01 from S030001, keyed by the person's C2.
        /// </summary>
        private static void MAKE_S030S0(DataManager D, DB.KSOZK11Row KSOZK11Row_, int VIEWIDX_)
        {
            DB.S030001Row vS030001Row = null;
            DB.S030S01Row vS030S01Row = null;   //修正

            try
            {
                vS030001Row = CalculateCommon.IsS030001Row(D, KSOZK11Row_.C2);
                if (vS030001Row != null)
                {
                    vS030S01Row = CalculateCommon.IsS030S01Row(D, KSOZK11Row_.C2);
                    if (vS030S01Row == null)
                    {
                        vS030S01Row = ((DB)D.T).S030S01.NewS030S01Row();
                        ((DB)D.T).S030S01.AddS030S01Row(vS030S01Row);
                    }

                    vS030S01Row.BeginEdit();
                    vS030S01Row.VIEWIDX = VIEWIDX_;
                    vS030S01Row.C1 = vS030001Row.C1;
                    vS030S01Row.C2 = vS030001Row.C2;
                    vS030S01Row.C3 = vS030001Row.C3;
                    vS030S01Row.C1101 = vS030001Row.C101;
                    vS030S01Row.C1102 = vS030001Row.C102;
                    vS030S01Row.C1103 = vS030001Row.C103;
                    vS030S01Row.C1104 = vS030001Row.C104;
                    vS030S01Row.C1105 = vS030001Row.C105;
                    vS030S01Row.C1106 = vS030001Row.C106;
                    vS030S01Row.C1202 = vS030001Row.C202;
                    vS030S01Row.C1203 = vS030001Row.C203;
                    vS030S01Row.C1205 = vS030001Row.C205;
                    vS030S01Row.C1206 = vS030001Row.C206;
                    vS030S01Row.C1207 = vS030001Row.C207;
                    // Person rows get A_C1201 and A_C1204 set to 2; Make_Sum sets both to 1 on the
                    // total row.
                    vS030S01Row.A_C1201 = 2;
                    vS030S01Row.A_C1204 = 2;
                    vS030S01Row.EndEdit();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Same find-or-create pattern for S080S01, with S080002 as the source table.
        /// </summary>
        private static void MAKE_S080S0(DataManager D, DB.KSOZK11Row KSOZK11Row_, int VIEWIDX_)
        {
            DB.S080002Row vS080002Row = null;
            DB.S080S01Row vS080S01Row = null;   //修正

            try
            {
                vS080002Row = CalculateCommon.IsS080002Row(D, KSOZK11Row_.C2);
                if (vS080002Row != null)
                {
                    vS080S01Row = CalculateCommon.IsS080S01Row(D, KSOZK11Row_.C2);
                    if (vS080S01Row == null)
                    {
                        vS080S01Row = ((DB)D.T).S080S01.NewS080S01Row();
                        ((DB)D.T).S080S01.AddS080S01Row(vS080S01Row);
                    }

                    vS080S01Row.BeginEdit();
                    vS080S01Row.VIEWIDX = VIEWIDX_;
                    vS080S01Row.C1 = vS080002Row.C1;
                    vS080S01Row.C2 = vS080002Row.C2;
                    vS080S01Row.C3 = vS080002Row.C3;
                    vS080S01Row.C1101 = vS080002Row.C101;
                    vS080S01Row.C1102 = vS080002Row.C102;
                    vS080S01Row.C1201 = vS080002Row.C201;
                    vS080S01Row.C1202 = vS080002Row.C202;
                    vS080S01Row.C1203 = vS080002Row.C203;
                    vS080S01Row.C1204 = vS080002Row.C204;
                    vS080S01Row.C1301 = vS080002Row.C301;
                    vS080S01Row.EndEdit();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Builds one person's S082S01 row from S082001 and refreshes its S082S02 children from
        /// S082003. Unlike MAKE_S010S0, it also writes the current columns. C101 and its attribute
        /// come from the source, and the other current amounts are set to 0. The source amounts go
        /// into the C11xx columns.
        /// </summary>
        private static void MAKE_S082S0(DataManager D, DB.KSOZK11Row KSOZK11Row_, int VIEWIDX_)
        {
            DB.S082S01Row vS082S01Row = null;   //修正
            DB.S082001Row vS082001Row = null;   //小規模

            try
            {
                vS082001Row = CalculateCommon.IsS082001Row(D, KSOZK11Row_.C2);
                if (vS082001Row != null)
                {
                    vS082S01Row = CalculateCommon.IsS082S01Row(D, KSOZK11Row_.C2);
                    if (vS082S01Row == null)
                    {
                        vS082S01Row = ((DB)D.T).S082S01.NewS082S01Row();
                        ((DB)D.T).S082S01.AddS082S01Row(vS082S01Row);
                    }

                    vS082S01Row.BeginEdit();
                    vS082S01Row.VIEWIDX = VIEWIDX_;
                    vS082S01Row.C1 = vS082001Row.C1;
                    vS082S01Row.C10 = vS082001Row.C10;
                    vS082S01Row.C11 = vS082001Row.C11;
                    vS082S01Row.C12 = vS082001Row.C12;

                    // A_C101 is copied together with C101, so the kept value carries the same
                    // attribute as in the source.
                    vS082S01Row.A_C101 = vS082001Row.A_C101;
                    vS082S01Row.C101 = vS082001Row.C101;
                    // The new amendment starts at zero for every current amount except C101.
                    // Running the conversion again also resets values entered since in these
                    // columns.
                    vS082S01Row.C102 = 0;
                    vS082S01Row.C111 = 0;
                    vS082S01Row.C112 = 0;
                    vS082S01Row.C121 = 0;
                    vS082S01Row.C122 = 0;
                    vS082S01Row.C131 = 0;
                    vS082S01Row.C132 = 0;
                    vS082S01Row.C201 = 0;
                    vS082S01Row.C202 = 0;
                    vS082S01Row.C301 = 0;
                    vS082S01Row.C311 = 0;
                    vS082S01Row.C312 = 0;
                    vS082S01Row.C313 = 0;
                    vS082S01Row.C321 = 0;
                    vS082S01Row.C322 = 0;
                    vS082S01Row.C323 = 0;
                    vS082S01Row.C331 = 0;
                    vS082S01Row.C332 = 0;
                    vS082S01Row.C341 = 0;
                    vS082S01Row.C351 = 0;

                    // The C11xx columns receive the source values, for example C1351 from C351.
                    vS082S01Row.C1101 = vS082001Row.C101;
                    vS082S01Row.C1102 = vS082001Row.C102;
                    vS082S01Row.C1103 = vS082001Row.C103;
                    vS082S01Row.C1104 = vS082001Row.C104;
                    vS082S01Row.C1111 = vS082001Row.C111;
                    vS082S01Row.C1112 = vS082001Row.C112;
                    vS082S01Row.C1121 = vS082001Row.C121;
                    vS082S01Row.C1122 = vS082001Row.C122;
                    vS082S01Row.C1131 = vS082001Row.C131;
                    vS082S01Row.C1132 = vS082001Row.C132;
                    vS082S01Row.C1301 = vS082001Row.C301;
                    vS082S01Row.C1311 = vS082001Row.C311;
                    vS082S01Row.C1312 = vS082001Row.C312;
                    vS082S01Row.C1313 = vS082001Row.C313;
                    vS082S01Row.C1321 = vS082001Row.C321;
                    vS082S01Row.C1322 = vS082001Row.C322;
                    vS082S01Row.C1323 = vS082001Row.C323;
                    vS082S01Row.C1331 = vS082001Row.C331;
                    vS082S01Row.C1332 = vS082001Row.C332;
                    vS082S01Row.C1341 = vS082001Row.C341;
                    vS082S01Row.C1351 = vS082001Row.C351;
                    vS082S01Row.EndEdit();

                    // Children are the S082003 rows whose C1 equals the source row's C1, taken in
                    // VIEWIDX order.
                    foreach (DB.S082003Row vS082003Row in ((DB)D.T).S082003.Select("C1=" + vS082001Row.C1.ToString(), "VIEWIDX"))
                    {
                        // IsS082S02Row, defined below, finds the S082S02 row with the same VIEWIDX
                        // as the source child or adds one. Child rows are therefore paired across
                        // the two tables by VIEWIDX, and C1 is then overwritten from the source.
                        DB.S082S02Row vS082S02Row = IsS082S02Row(D, vS082003Row.VIEWIDX);
                        vS082S02Row.BeginEdit();
                        vS082S02Row.C1 = vS082003Row.C1;
                        vS082S02Row.C20 = vS082003Row.C20;
                        vS082S02Row.C21 = vS082003Row.C21;
                        vS082S02Row.C22 = vS082003Row.C22;
                        vS082S02Row.C1101 = vS082003Row.C101;
                        vS082S02Row.EndEdit();
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Same as MAKE_S082S0 for S0822S1 from S082201, with a shorter column list, and with
        /// children copied from S082203 into S0822S2.
        /// </summary>
        private static void MAKE_S0822S(DataManager D, DB.KSOZK11Row KSOZK11Row_, int VIEWIDX_)
        {
            DB.S0822S1Row vS0822S1Row = null;   //修正
            DB.S082201Row vS082201Row = null;   //小規模

            try
            {
                vS082201Row = CalculateCommon.IsS082201Row(D, KSOZK11Row_.C2);
                if (vS082201Row != null)
                {
                    vS0822S1Row = CalculateCommon.IsS0822S1Row(D, KSOZK11Row_.C2);
                    if (vS0822S1Row == null)
                    {
                        vS0822S1Row = ((DB)D.T).S0822S1.NewS0822S1Row();
                        ((DB)D.T).S0822S1.AddS0822S1Row(vS0822S1Row);
                    }

                    vS0822S1Row.BeginEdit();
                    vS0822S1Row.VIEWIDX = VIEWIDX_;
                    vS0822S1Row.C1 = vS082201Row.C1;
                    vS0822S1Row.C10 = vS082201Row.C10;
                    vS0822S1Row.C11 = vS082201Row.C11;
                    vS0822S1Row.C12 = vS082201Row.C12;

                    vS0822S1Row.A_C101 = vS082201Row.A_C101;
                    vS0822S1Row.C101 = vS082201Row.C101;
                    vS0822S1Row.C102 = 0;
                    vS0822S1Row.C111 = 0;
                    vS0822S1Row.C121 = 0;
                    vS0822S1Row.C122 = 0;
                    vS0822S1Row.C131 = 0;
                    vS0822S1Row.C201 = 0;
                    vS0822S1Row.C301 = 0;
                    vS0822S1Row.C311 = 0;
                    vS0822S1Row.C312 = 0;
                    vS0822S1Row.C313 = 0;
                    vS0822S1Row.C331 = 0;
                    vS0822S1Row.C332 = 0;
                    vS0822S1Row.C341 = 0;
                    vS0822S1Row.C351 = 0;

                    vS0822S1Row.C1101 = vS082201Row.C101;
                    vS0822S1Row.C1102 = vS082201Row.C102;
                    vS0822S1Row.C1103 = vS082201Row.C103;
                    vS0822S1Row.C1104 = vS082201Row.C104;
                    vS0822S1Row.C1111 = vS082201Row.C111;
                    vS0822S1Row.C1121 = vS082201Row.C121;
                    vS0822S1Row.C1122 = vS082201Row.C122;
                    vS0822S1Row.C1131 = vS082201Row.C131;
                    vS0822S1Row.C1301 = vS082201Row.C301;
                    vS0822S1Row.C1311 = vS082201Row.C311;
                    vS0822S1Row.C1312 = vS082201Row.C312;
                    vS0822S1Row.C1313 = vS082201Row.C313;
                    vS0822S1Row.C1331 = vS082201Row.C331;
                    vS0822S1Row.C1332 = vS082201Row.C332;
                    vS0822S1Row.C1341 = vS082201Row.C341;
                    vS0822S1Row.C1351 = vS082201Row.C351;
                    vS0822S1Row.EndEdit();

                    // Children are matched on the new row's C1, which was just set from the source
                    // row's C1, so the filter equals one on the source key.
                    foreach (DB.S082203Row vS082203Row in ((DB)D.T).S082203.Select("C1=" + vS0822S1Row.C1.ToString(), "VIEWIDX"))
                    {
                        // Find-or-add by VIEWIDX through IsS0822S2Row, as for S082S02.
                        DB.S0822S2Row vS0822S2Row = IsS0822S2Row(D, vS082203Row.VIEWIDX);
                        vS0822S2Row.C1 = vS082203Row.C1;
                        vS0822S2Row.C20 = vS082203Row.C20;
                        vS0822S2Row.C21 = vS082203Row.C21;
                        vS0822S2Row.C22 = vS082203Row.C22;
                        vS0822S2Row.C1101 = vS082203Row.C101;
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Builds one person's S083S01 row from S083001 with the same find-or-create pattern. C161
        /// and C171 are written to both the current columns and C1161 and C1171; the other source
        /// values go to C1xxx columns only.
        /// </summary>
        private static void MAKE_S083S0(DataManager D, DB.KSOZK11Row KSOZK11Row_, int VIEWIDX_)
        {
            DB.S083S01Row vS083S01Row = null;   //裏修正
            DB.S083001Row vS083001Row = null;   //裏確定

            try
            {
                vS083001Row = CalculateCommon.IsS083001Row(D, KSOZK11Row_.C2);
                if (vS083001Row != null)
                {
                    vS083S01Row = CalculateCommon.IsS083S01Row(D, KSOZK11Row_.C2);
                    if (vS083S01Row == null)
                    {
                        vS083S01Row = ((DB)D.T).S083S01.NewS083S01Row();
                        ((DB)D.T).S083S01.AddS083S01Row(vS083S01Row);
                    }

                    vS083S01Row.BeginEdit();
                    vS083S01Row.VIEWIDX = VIEWIDX_;
                    vS083S01Row.C10 = vS083001Row.C10;
                    vS083S01Row.C11 = vS083001Row.C11;
                    vS083S01Row.C12 = vS083001Row.C12;
                    vS083S01Row.C1101 = vS083001Row.C101;
                    vS083S01Row.C1121 = vS083001Row.C121;
                    vS083S01Row.C1111 = vS083001Row.C111;
                    vS083S01Row.C1131 = vS083001Row.C131;
                    vS083S01Row.C1141 = vS083001Row.C141;
                    vS083S01Row.C161 = vS083001Row.C161;
                    vS083S01Row.C1161 = vS083001Row.C161;
                    vS083S01Row.C171 = vS083001Row.C171;
                    vS083S01Row.C1171 = vS083001Row.C171;
                    vS083S01Row.C1151 = vS083001Row.C151;
                    vS083S01Row.C1152 = vS083001Row.C152;
                    vS083S01Row.C1201 = vS083001Row.C201;
                    vS083S01Row.C1221 = vS083001Row.C221;
                    vS083S01Row.C1211 = vS083001Row.C211;
                    vS083S01Row.C1231 = vS083001Row.C231;
                    vS083S01Row.C1241 = vS083001Row.C241;
                    vS083S01Row.C1261 = vS083001Row.C261;
                    vS083S01Row.C1271 = vS083001Row.C271;
                    vS083S01Row.C1301 = vS083001Row.C301;
                    vS083S01Row.C1321 = vS083001Row.C321;
                    vS083S01Row.C1311 = vS083001Row.C311;
                    vS083S01Row.C1331 = vS083001Row.C331;
                    vS083S01Row.C1340 = vS083001Row.C340;
                    vS083S01Row.C1341 = vS083001Row.C341;
                    vS083S01Row.C1342 = vS083001Row.C342;
                    vS083S01Row.C1343 = vS083001Row.C343;
                    vS083S01Row.C1361 = vS083001Row.C361;
                    vS083S01Row.C1371 = vS083001Row.C371;
                    vS083S01Row.EndEdit();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Builds one person's S088S01 row from S088001. C106 and C107 go to both the current and
        /// the C11xx columns; the rest go to C11xx only.
        /// </summary>
        private static void MAKE_S088S0(DataManager D, DB.KSOZK11Row KSOZK11Row_, int VIEWIDX_)
        {
            DB.S088S01Row vS088S01Row = null;   //修正
            DB.S088001Row vS088001Row = null;   //確定

            try
            {
                vS088001Row = CalculateCommon.IsS088001Row(D, KSOZK11Row_.C2);
                if (vS088001Row != null)
                {
                    vS088S01Row = CalculateCommon.IsS088S01Row(D, KSOZK11Row_.C2);
                    if (vS088S01Row == null)
                    {
                        vS088S01Row = ((DB)D.T).S088S01.NewS088S01Row();
                        ((DB)D.T).S088S01.AddS088S01Row(vS088S01Row);
                    }

                    vS088S01Row.BeginEdit();
                    vS088S01Row.VIEWIDX = VIEWIDX_;
                    vS088S01Row.C1 = vS088001Row.C1;
                    vS088S01Row.C2 = vS088001Row.C2;
                    vS088S01Row.C3 = vS088001Row.C3;
                    vS088S01Row.C1101 = vS088001Row.C101;
                    vS088S01Row.C1102 = vS088001Row.C102;
                    vS088S01Row.C1103 = vS088001Row.C103;
                    vS088S01Row.C1104 = vS088001Row.C104;
                    vS088S01Row.C1105 = vS088001Row.C105;
                    vS088S01Row.C106 = vS088001Row.C106;
                    vS088S01Row.C1106 = vS088001Row.C106;
                    vS088S01Row.C107 = vS088001Row.C107;
                    vS088S01Row.C1107 = vS088001Row.C107;
                    vS088S01Row.C1111 = vS088001Row.C111;
                    vS088S01Row.EndEdit();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Builds one person's S085S01 row from S085001 and its S085S02 children from S085003. Like
        /// S082S01, the row gets C101 and its attribute, but it also carries C23 and C24. The other
        /// current columns are not set to 0.
        /// </summary>
        private static void MAKE_S085S0(DataManager D, DB.KSOZK11Row KSOZK11Row_, int VIEWIDX_)
        {
            DB.S085S01Row vS085S01Row = null;   //受益修正
            DB.S085S02Row vS085S02Row = null;   //受益者別修正
            DB.S085001Row vS085001Row = null;   //受益者

            try
            {
                vS085001Row = CalculateCommon.IsS085001Row(D, KSOZK11Row_.C2);
                if (vS085001Row != null)
                {
                    vS085S01Row = CalculateCommon.IsS085S01Row(D, KSOZK11Row_.C2);
                    if (vS085S01Row == null)
                    {
                        vS085S01Row = ((DB)D.T).S085S01.NewS085S01Row();
                        ((DB)D.T).S085S01.AddS085S01Row(vS085S01Row);
                    }

                    vS085S01Row.BeginEdit();
                    vS085S01Row.VIEWIDX = VIEWIDX_;
                    vS085S01Row.C1 = vS085001Row.C1;
                    vS085S01Row.C10 = vS085001Row.C10;
                    vS085S01Row.C11 = vS085001Row.C11;
                    vS085S01Row.C12 = vS085001Row.C12;
                    vS085S01Row.C23 = vS085001Row.C23;
                    vS085S01Row.C24 = vS085001Row.C24;

                    // C101 goes to both the current column and C1101.
                    vS085S01Row.A_C101 = vS085001Row.A_C101;
                    vS085S01Row.C101 = vS085001Row.C101;
                    vS085S01Row.C1101 = vS085001Row.C101;
                    vS085S01Row.C1102 = vS085001Row.C102;
                    vS085S01Row.C1103 = vS085001Row.C103;
                    vS085S01Row.C1104 = vS085001Row.C104;
                    vS085S01Row.C1111 = vS085001Row.C111;
                    vS085S01Row.C1121 = vS085001Row.C121;
                    vS085S01Row.C1122 = vS085001Row.C122;
                    vS085S01Row.C1131 = vS085001Row.C131;
                    vS085S01Row.C1301 = vS085001Row.C301;
                    vS085S01Row.C1311 = vS085001Row.C311;
                    vS085S01Row.C1312 = vS085001Row.C312;
                    vS085S01Row.C1313 = vS085001Row.C313;
                    vS085S01Row.C1331 = vS085001Row.C331;
                    vS085S01Row.C1332 = vS085001Row.C332;
                    vS085S01Row.C1341 = vS085001Row.C341;
                    vS085S01Row.C1350 = vS085001Row.C350;
                    vS085S01Row.C1351 = vS085001Row.C351;
                    vS085S01Row.C1361 = vS085001Row.C361;
                    vS085S01Row.C1362 = vS085001Row.C362;
                    vS085S01Row.EndEdit();

                    // Children are the S085003 rows whose C1 equals the source row's C1, in
                    // VIEWIDX order.
                    foreach (DB.S085003Row vS085003Row in ((DB)D.T).S085003.Select("C1=" + vS085001Row.C1.ToString(), "VIEWIDX"))
                    {
                        // Each child is matched on C21 through CalculateCommon.IsS085S02Row, not
                        // on VIEWIDX as for S082S02. A child with no match gets a new S085S02 row,
                        // added before its columns are filled.
                        vS085S02Row = CalculateCommon.IsS085S02Row(D, vS085003Row.C21);
                        if (vS085S02Row == null)
                        {
                            vS085S02Row = ((DB)D.T).S085S02.NewS085S02Row();
                            ((DB)D.T).S085S02.AddS085S02Row(vS085S02Row);
                        }
                        vS085S02Row.BeginEdit();
                        vS085S02Row.C1 = vS085003Row.C1;
                        vS085S02Row.C10 = vS085003Row.C10;
                        vS085S02Row.C11 = vS085003Row.C11;
                        vS085S02Row.C12 = vS085003Row.C12;
                        vS085S02Row.C20 = vS085003Row.C20;
                        vS085S02Row.C21 = vS085003Row.C21;
                        vS085S02Row.C22 = vS085003Row.C22;
                        vS085S02Row.C23 = vS085003Row.C23;
                        vS085S02Row.C1101 = vS085003Row.C101;
                        vS085S02Row.EndEdit();
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns the S082S02 row with the given VIEWIDX, adding one with only VIEWIDX set when
        /// none exists. If several rows share the VIEWIDX, the first one Select returns is used. An
        /// exception inside is caught here, and the method then returns whatever vS082S02Row holds
        /// at that point, which may be null.
        /// </summary>
        private static DB.S082S02Row IsS082S02Row(DataManager D, int VIEWIDX_)
        {
            DataRow[] Rows = null;
            DB.S082S02Row vS082S02Row = null;

            try
            {
                // VIEWIDX is an int, so the filter reads like VIEWIDX=3 and needs no quoting.
                Rows = ((DB)D.T).S082S02.Select("VIEWIDX=" + VIEWIDX_.ToString());
                if (0 < Rows.Length)
                {
                    vS082S02Row = Rows[0] as DB.S082S02Row;
                }
                else
                {
                    // VIEWIDX is set before the row is added, so a later call with the same
                    // VIEWIDX finds this row instead of adding a second one.
                    vS082S02Row = ((DB)D.T).S082S02.NewS082S02Row();
                    vS082S02Row.BeginEdit();
                    vS082S02Row.VIEWIDX = VIEWIDX_;
                    vS082S02Row.EndEdit();
                    ((DB)D.T).S082S02.AddS082S02Row(vS082S02Row);
                }
            }
            catch
            {
            }
            finally
            {
            }
            return vS082S02Row;
        }

        /// <summary>
        /// Same find-or-add by VIEWIDX as IsS082S02Row, for S0822S2.
        /// </summary>
        private static DB.S0822S2Row IsS0822S2Row(DataManager D, int VIEWIDX_)
        {
            DataRow[] Rows = null;
            DB.S0822S2Row vS0822S2Row = null;

            try
            {
                Rows = ((DB)D.T).S0822S2.Select("VIEWIDX=" + VIEWIDX_.ToString());
                if (0 < Rows.Length)
                {
                    vS0822S2Row = Rows[0] as DB.S0822S2Row;
                }
                else
                {
                    vS0822S2Row = ((DB)D.T).S0822S2.NewS0822S2Row();
                    vS0822S2Row.BeginEdit();
                    vS0822S2Row.VIEWIDX = VIEWIDX_;
                    vS0822S2Row.EndEdit();
                    ((DB)D.T).S0822S2.AddS0822S2Row(vS0822S2Row);
                }
            }
            catch
            {
            }
            finally
            {
            }
            return vS0822S2Row;
        }

        /// <summary>
        /// Copies the S08400 named fields into the S084S0 ones. Fields 10 and 11 go through .C and
        /// field 12 through .S. The 20 amount fields go from T_1_1 into the S084S0 T_1_2 slot. No
        /// attribute is changed here, so each field is written under the attribute it already has.
        /// </summary>
        private static void MAKE_S084S0(DataManager D)
        {
            try
            {
                D["S084S0_T_1_1_10"].C = D["S08400_T_1_1_10"].C;
                D["S084S0_T_1_1_11"].C = D["S08400_T_1_1_11"].C;
                D["S084S0_T_1_1_12"].S = D["S08400_T_1_1_12"].S;

                // These are the same 20 suffixes as in Execute_Syusei_To_Syusei, so a new field
                // has to be added in both places.
                D["S084S0_T_1_2_101"].C = D["S08400_T_1_1_101"].C;
                D["S084S0_T_1_2_102"].C = D["S08400_T_1_1_102"].C;
                D["S084S0_T_1_2_103"].C = D["S08400_T_1_1_103"].C;
                D["S084S0_T_1_2_104"].C = D["S08400_T_1_1_104"].C;
                D["S084S0_T_1_2_111"].C = D["S08400_T_1_1_111"].C;
                D["S084S0_T_1_2_112"].C = D["S08400_T_1_1_112"].C;
                D["S084S0_T_1_2_121"].C = D["S08400_T_1_1_121"].C;
                D["S084S0_T_1_2_122"].C = D["S08400_T_1_1_122"].C;
                D["S084S0_T_1_2_131"].C = D["S08400_T_1_1_131"].C;
                D["S084S0_T_1_2_132"].C = D["S08400_T_1_1_132"].C;
                D["S084S0_T_1_2_301"].C = D["S08400_T_1_1_301"].C;
                D["S084S0_T_1_2_311"].C = D["S08400_T_1_1_311"].C;
                D["S084S0_T_1_2_312"].C = D["S08400_T_1_1_312"].C;
                D["S084S0_T_1_2_313"].C = D["S08400_T_1_1_313"].C;
                D["S084S0_T_1_2_321"].C = D["S08400_T_1_1_321"].C;
                D["S084S0_T_1_2_322"].C = D["S08400_T_1_1_322"].C;
                D["S084S0_T_1_2_323"].C = D["S08400_T_1_1_323"].C;
                D["S084S0_T_1_2_331"].C = D["S08400_T_1_1_331"].C;
                D["S084S0_T_1_2_332"].C = D["S08400_T_1_1_332"].C;
                D["S084S0_T_1_2_341"].C = D["S08400_T_1_1_341"].C;
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Writes the total rows of S010S01 and S030S01. Each row is looked up through
        /// CalculateCommon with key 0 and added when missing, then given VIEWIDX 1, C1 0 and C2 1.
        /// The values come from D's S01000 and S03000 fields, not from summing the person rows.
        /// </summary>
        private static void Make_Sum(DataManager D)
        {
            DB.S010S01Row vS010S01Row = null;
            DB.S030S01Row vS030S01Row = null;

            try
            {
                vS010S01Row = CalculateCommon.IsS010S01Row(D, 0);
                if (vS010S01Row == null)
                {
                    vS010S01Row = ((DB)D.T).S010S01.NewS010S01Row();
                    ((DB)D.T).S010S01.AddS010S01Row(vS010S01Row);
                }

                vS010S01Row.BeginEdit();
                // VIEWIDX 1 is the slot the person rows skip, since vSan starts at 2.
                vS010S01Row.VIEWIDX = 1;
                vS010S01Row.C1 = 0;
                vS010S01Row.C2 = 1;
                vS010S01Row.C3 = "(各人の合計)";
                vS010S01Row.C1201 = D["S01000_T_1_2_1"].I;
                vS010S01Row.C1202 = D["S01000_T_1_2_2"].C;
                vS010S01Row.C1203 = D["S01000_T_1_2_3"].C;
                vS010S01Row.C1204 = D["S01000_T_1_2_4"].C;
                vS010S01Row.EndEdit();

                // The S030S01 total row is found or created the same way.
                vS030S01Row = CalculateCommon.IsS030S01Row(D, 0);
                if (vS030S01Row == null)
                {
                    vS030S01Row = ((DB)D.T).S030S01.NewS030S01Row();
                    ((DB)D.T).S030S01.AddS030S01Row(vS030S01Row);
                }

                vS030S01Row.BeginEdit();
                vS030S01Row.VIEWIDX = 1;
                vS030S01Row.C1 = 0;
                vS030S01Row.C2 = 1;
                vS030S01Row.C3 = "合　　計";
                vS030S01Row.C1201 = D["S03000_T_1_2_1"].C;
                vS030S01Row.C1202 = D["S03000_T_1_2_2"].C;
                vS030S01Row.C1204 = D["S03000_T_1_2_4"].C;
                // The total row's attributes are 1, while MAKE_S030S0 sets 2 on the person rows.
                vS030S01Row.A_C1201 = 1;
                vS030S01Row.A_C1204 = 1;
                vS030S01Row.EndEdit();
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        #region 確定＞＞修正（増与欄データ）

        /// <summary>
        /// Copies the gift entry keyed by C2_ as a new final entry. The new key comes back through
        /// Key_. Any exception ends the copy and is passed on to the caller. Rows already added
        /// stay in the tables, and Key_ keeps whatever value it had before the failing step.
        /// D.InvokeEvent is set to false here and this method never sets it back.
        /// </summary>
        public static void Execute_Kakutei_To_Kakutei_Zouyo(DataManager D, int C2_, string X_Ban_, ref int Key_)
        {
            DB.KZYUZO1Row KZYUZO1Row = null;

            try
            {
                D.InvokeEvent = false;
                // Hantei_ 0 keeps C13 to C15 and every copied table's filing columns and marks,
                // and C31 becomes "確定".
                KZYUZO1Row = MAKE_KZYUZO1(D, C2_, "確定", 0);
                // MAKE_KZYUZO1 returns null when no KZYUZO1 row has C2 equal to C2_. Reading C2 on
                // null then throws, and the exception is passed on, so nothing further is copied.
                Key_ = KZYUZO1Row.C2;
                // KTOKUT1 is copied before the KSA and KSB tables because MAKE_KSA0201 and
                // MAKE_KSB0101 look up KTOKUT1 rows under the new key to set their C3.
                MAKE_KTOKUT1(D, C2_, KZYUZO1Row);

                // Each later builder copies the row or rows whose C2 equals C2_ and rekeys them
                // with the new KZYUZO1 row's C1 and C2. A table with no matching row is skipped.
                MAKE_KZDIRZ1(D, C2_, KZYUZO1Row, 0);
                MAKE_KZTPZ11(D, C2_, KZYUZO1Row, "確定", 0);
                MAKE_KZTPZ21(D, C2_, KZYUZO1Row, "確定", 0);
                MAKE_KSA0101(D, C2_, KZYUZO1Row);
                MAKE_KSA0102(D, C2_, KZYUZO1Row);
                MAKE_KSA0103(D, C2_, KZYUZO1Row);
                MAKE_KSA0111(D, C2_, KZYUZO1Row);
                MAKE_KSA0201(D, C2_, KZYUZO1Row);
                MAKE_TEA0651(D, C2_, KZYUZO1Row, "確定", 0);

                // This method copies KSB0101 and does not call MAKE_KSA0301; the two Syusei
                // variants do the reverse.
                MAKE_KSB0101(D, C2_, KZYUZO1Row);
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Copies the gift entry keyed by C2_ as a new amended entry. The entry is marked "修正" and
        /// Hantei_ is always 1, so the filing columns and flags are reset on every copy. Any failure
        /// is passed on to the caller, and partial copies stay in place.
        /// </summary>
        public static void Execute_Kakutei_To_Syusei_Zouyo(DataManager D, int C2_, string X_Ban_, ref int Key_)
        {
            DB.KZYUZO1Row KZYUZO1Row = null;

            try
            {
                D.InvokeEvent = false;
                // Hantei_ 1 sets C13 to C15 to 0 on the copy, and C31 becomes "修正".
                KZYUZO1Row = MAKE_KZYUZO1(D, C2_, "修正", 1);
                Key_ = KZYUZO1Row.C2;

                MAKE_KTOKUT1(D, C2_, KZYUZO1Row);

                MAKE_KZDIRZ1(D, C2_, KZYUZO1Row, 1);
                // TargetKubun_ names the source kind, here "確定". MAKE_KZTPZ11 and MAKE_KZTPZ21
                // therefore also empty C11, and MAKE_TEA0651 takes its "確定" reset list.
                MAKE_KZTPZ11(D, C2_, KZYUZO1Row, "確定", 1);
                MAKE_KZTPZ21(D, C2_, KZYUZO1Row, "確定", 1);
                MAKE_KSA0101(D, C2_, KZYUZO1Row);
                MAKE_KSA0102(D, C2_, KZYUZO1Row);
                MAKE_KSA0103(D, C2_, KZYUZO1Row);
                MAKE_KSA0111(D, C2_, KZYUZO1Row);
                MAKE_KSA0201(D, C2_, KZYUZO1Row);
                // With "確定" and Hantei_ 1, MAKE_KSA0301 copies nothing from KSA0301. It builds the
                // new KSA0301 and KSA0302 rows from the KSA0101, KSA0111 and KSA0201 copies, which
                // is why those three run first.
                MAKE_KSA0301(D, C2_, KZYUZO1Row, "確定", 1);
                MAKE_TEA0651(D, C2_, KZYUZO1Row, "確定", 1);
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Copies an amended gift entry as another amended entry. Hantei_ decides whether filing
        /// values and flags are reset (1) or kept (any other value). Only the value 1 is tested
        /// anywhere below. Any failure is passed on to the caller, and partial copies stay in place.
        /// </summary>
        public static void Execute_Syusei_To_Syusei_Zouyo(DataManager D, int C2_, string X_Ban_, byte Hantei_, ref int Key_)
        {
            DB.KZYUZO1Row KZYUZO1Row = null;

            try
            {
                D.InvokeEvent = false;
                // Hantei_ comes from the caller and is passed unchanged to every builder that
                // takes it.
                KZYUZO1Row = MAKE_KZYUZO1(D, C2_, "修正", Hantei_);
                Key_ = KZYUZO1Row.C2;

                MAKE_KTOKUT1(D, C2_, KZYUZO1Row);

                MAKE_KZDIRZ1(D, C2_, KZYUZO1Row, Hantei_);
                // With TargetKubun_ "修正", the KZTPZ copies keep C11 even when Hantei_ is 1.
                MAKE_KZTPZ11(D, C2_, KZYUZO1Row,"修正", Hantei_);
                MAKE_KZTPZ21(D, C2_, KZYUZO1Row, "修正", Hantei_);
                MAKE_KSA0101(D, C2_, KZYUZO1Row);
                MAKE_KSA0102(D, C2_, KZYUZO1Row);
                MAKE_KSA0103(D, C2_, KZYUZO1Row);
                MAKE_KSA0111(D, C2_, KZYUZO1Row);
                MAKE_KSA0201(D, C2_, KZYUZO1Row);
                // With "修正", the KSA0301 row and its KSA0302 rows are copied. If Hantei_ is 1, the
                // new key's rows are then refilled from KSA0101, KSA0111 and KSA0201.
                MAKE_KSA0301(D, C2_, KZYUZO1Row, "修正", Hantei_);
                MAKE_TEA0651(D, C2_, KZYUZO1Row, "修正", Hantei_);
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Copies the first KZYUZO1 row whose C2 equals C2_ into a new row with fresh VIEWIDX, C1
        /// and C2, and returns it, or null when no row matches. Kubun_ is stored in C31, which
        /// MAKE_KSA0101 and MAKE_KSA0111 later copy onto their rows.
        /// </summary>
        private static DB.KZYUZO1Row MAKE_KZYUZO1(DataManager D, int C2_, string Kubun_, byte Hantei_)
        {
            object Max = null;
            DataRow[] Rows = null;
            DB.KZYUZO1Row KZYUZO1Row = null;

            try
            {
                // If several rows share C2_, only Rows[0] is copied.
                Rows = ((DB)D.T).KZYUZO1.Select("C2=" + C2_.ToString());
                if (0 < Rows.Length)
                {
                    KZYUZO1Row = ((DB)D.T).KZYUZO1.NewKZYUZO1Row();
                    KZYUZO1Row.BeginEdit();
                    // The whole source row is copied first, so only the columns reassigned below
                    // differ from it.
                    KZYUZO1Row.ItemArray = ((object[])Rows[0].ItemArray.Clone());

                    // The maximum is taken before the new row is added, so only existing rows
                    // count. Example: VIEWIDX values 1, 2 and 3 give 4, and C1 becomes 4 as well.
                    // Compute returns DBNull when no row has a value, which gives 1.
                    Max = ((DB)D.T).KZYUZO1.Compute("MAX(VIEWIDX)", null);
                    KZYUZO1Row.VIEWIDX = (Max is System.DBNull) ? 1 : (int)Max + 1;
                    KZYUZO1Row.C1 = KZYUZO1Row.VIEWIDX;
                    // C2 is numbered separately from VIEWIDX: C2 values 10 and 12 give 13,
                    // whatever the VIEWIDX values are. This new C2 is the key every later builder
                    // uses for its copies and is what callers receive in Key_.
                    Max = ((DB)D.T).KZYUZO1.Compute("Max(C2)", null);
                    KZYUZO1Row.C2 = (Max is System.DBNull) ? 1 : (int)Max + 1;

                    // Only the value 1 resets these three columns; 0 or any other value keeps
                    // them.
                    if (Hantei_ == 1)
                    {
                        KZYUZO1Row.C13 = 0;
                        KZYUZO1Row.C14 = 0;
                        KZYUZO1Row.C15 = 0;
                    }

                    // C31 is overwritten with Kubun_ on every copy, whatever Hantei_ is.
                    KZYUZO1Row.C31 = Kubun_;
                    KZYUZO1Row.EndEdit();
                    ((DB)D.T).KZYUZO1.AddKZYUZO1Row(KZYUZO1Row);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
            // Each public caller reads C2 on this result right away.
            return KZYUZO1Row;
        }

        /// <summary>
        /// Copies every KTOKUT1 row whose C3 equals C2_, in C4 order. Each copy gets the new
        /// KZYUZO1 row's C1 and C2 in its C1 and C3, and a new C2 of its own.
        /// </summary>
        private static void MAKE_KTOKUT1(DataManager D, int C2_, DB.KZYUZO1Row KZYUZO1Row_)
        {
            object Max = null;
            DB.KTOKUT1Row KTOKUT1Row = null;

            try
            {
                // Select returns an array fixed at call time, so rows added inside the loop are
                // not visited. Their C3 is the new key, which is larger than every existing C2 and
                // so differs from C2_.
                foreach (DataRow Rows in ((DB)D.T).KTOKUT1.Select("C3=" + C2_.ToString(), "C4"))
                {
                    KTOKUT1Row = ((DB)D.T).KTOKUT1.NewKTOKUT1Row();
                    KTOKUT1Row.BeginEdit();
                    KTOKUT1Row.ItemArray = ((object[])Rows.ItemArray.Clone());
                    Max = ((DB)D.T).KTOKUT1.Compute("MAX(VIEWIDX)", null);
                    // VIEWIDX and C2 are recomputed after each Add, so the copies number on. With
                    // an existing C2 maximum of 7 and two source rows, the copies get C2 8 and 9.
                    KTOKUT1Row.VIEWIDX = (Max is System.DBNull) ? 1 : (int)Max + 1;
                    KTOKUT1Row.C1 = KZYUZO1Row_.C1;
                    Max = ((DB)D.T).KTOKUT1.Compute("Max(C2)", null);
                    KTOKUT1Row.C2 = (Max is System.DBNull) ? 1 : (int)Max + 1;
                    // C4 keeps the source value. Later builders call CalculateCommon.IsKTOKUT1Row
                    // with the new key and a row's C4, and use the returned row's C2.
                    KTOKUT1Row.C3 = KZYUZO1Row_.C2;
                    KTOKUT1Row.EndEdit();
                    ((DB)D.T).KTOKUT1.AddKTOKUT1Row(KTOKUT1Row);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Copies the first KZDIRZ1 row for C2_ under the new C1 and C2. Hantei_ 1 empties C8, sets
        /// C30 to C32 to 0 and sets A_C11 to A_C13 to 4, the same reset Clear applies to KZDIRS1.
        /// </summary>
        private static void MAKE_KZDIRZ1(DataManager D, int C2_, DB.KZYUZO1Row KZYUZO1Row_, byte Hantei_)
        {
            object Max = null;
            DataRow[] Rows = null;
            DB.KZDIRZ1Row KZDIRZ1Row = null;

            try
            {
                Rows = ((DB)D.T).KZDIRZ1.Select("C2=" + C2_.ToString());
                if (0 < Rows.Length)
                {
                    KZDIRZ1Row = ((DB)D.T).KZDIRZ1.NewKZDIRZ1Row();
                    KZDIRZ1Row.BeginEdit();
                    KZDIRZ1Row.ItemArray = ((object[])Rows[0].ItemArray.Clone());
                    Max = ((DB)D.T).KZDIRZ1.Compute("MAX(VIEWIDX)", null);
                    KZDIRZ1Row.VIEWIDX = (Max is System.DBNull) ? 1 : (int)Max + 1;
                    KZDIRZ1Row.C1 = KZYUZO1Row_.C1;
                    KZDIRZ1Row.C2 = KZYUZO1Row_.C2;
                    if (Hantei_ == 1)
                    {
                        KZDIRZ1Row.C8 = string.Empty;
                        KZDIRZ1Row.C30 = 0;
                        KZDIRZ1Row.C31 = 0;
                        KZDIRZ1Row.C32 = 0;
                        KZDIRZ1Row.A_C11 = 4;
                        KZDIRZ1Row.A_C12 = 4;
                        KZDIRZ1Row.A_C13 = 4;
                    }
                    KZDIRZ1Row.EndEdit();
                    ((DB)D.T).KZDIRZ1.AddKZDIRZ1Row(KZDIRZ1Row);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Copies the first KZTPZ11 row for C2_. With Hantei_ 1 it sets A_C24 to A_C26 to 4 and,
        /// only when TargetKubun_ is "確定", also empties C11. This matches the two branches Clear
        /// uses for KZTPS11.
        /// </summary>
        private static void MAKE_KZTPZ11(DataManager D, int C2_, DB.KZYUZO1Row KZYUZO1Row_, string TargetKubun_, byte Hantei_)
        {
            object Max = null;
            DataRow[] Rows = null;
            DB.KZTPZ11Row KZTPZ11Row = null;

            try
            {
                Rows = ((DB)D.T).KZTPZ11.Select("C2=" + C2_.ToString());
                if (0 < Rows.Length)
                {
                    KZTPZ11Row = ((DB)D.T).KZTPZ11.NewKZTPZ11Row();
                    KZTPZ11Row.BeginEdit();
                    KZTPZ11Row.ItemArray = ((object[])Rows[0].ItemArray.Clone());
                    Max = ((DB)D.T).KZTPZ11.Compute("MAX(VIEWIDX)", null);
                    KZTPZ11Row.VIEWIDX = (Max is System.DBNull) ? 1 : (int)Max + 1;
                    KZTPZ11Row.C1 = KZYUZO1Row_.C1;
                    KZTPZ11Row.C2 = KZYUZO1Row_.C2;
                    if (Hantei_ == 1)
                    {
                        if (TargetKubun_ == "確定")
                        {
                            KZTPZ11Row.C11 = string.Empty;
                        }
                        KZTPZ11Row.A_C24 = 4;
                        KZTPZ11Row.A_C25 = 4;
                        KZTPZ11Row.A_C26 = 4;
                    }
                    KZTPZ11Row.EndEdit();
                    ((DB)D.T).KZTPZ11.AddKZTPZ11Row(KZTPZ11Row);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Same as MAKE_KZTPZ11, for KZTPZ21.
        /// </summary>
        private static void MAKE_KZTPZ21(DataManager D, int C2_, DB.KZYUZO1Row KZYUZO1Row_, string TargetKubun_,byte Hantei_)
        {
            object Max = null;
            DataRow[] Rows = null;
            DB.KZTPZ21Row KZTPZ21Row = null;

            try
            {
                Rows = ((DB)D.T).KZTPZ21.Select("C2=" + C2_.ToString());
                if (0 < Rows.Length)
                {
                    KZTPZ21Row = ((DB)D.T).KZTPZ21.NewKZTPZ21Row();
                    KZTPZ21Row.BeginEdit();
                    KZTPZ21Row.ItemArray = ((object[])Rows[0].ItemArray.Clone());
                    Max = ((DB)D.T).KZTPZ21.Compute("MAX(VIEWIDX)", null);
                    KZTPZ21Row.VIEWIDX = (Max is System.DBNull) ? 1 : (int)Max + 1;
                    KZTPZ21Row.C1 = KZYUZO1Row_.C1;
                    KZTPZ21Row.C2 = KZYUZO1Row_.C2;
                    if (Hantei_ == 1)
                    {
                        if (TargetKubun_ == "確定") {
                        KZTPZ21Row.C11 = string.Empty;
                        }
                        KZTPZ21Row.A_C24 = 4;
                        KZTPZ21Row.A_C25 = 4;
                        KZTPZ21Row.A_C26 = 4;
                    }
                    KZTPZ21Row.EndEdit();
                    ((DB)D.T).KZTPZ21.AddKZTPZ21Row(KZTPZ21Row);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Copies the first KSA0101 row for C2_ under the new C1 and C2 and gives it the new
        /// KZYUZO1 row's C31. MAKE_KSA0301_Syusei reads this copy back by the new C2.
        /// </summary>
        private static void MAKE_KSA0101(DataManager D, int C2_, DB.KZYUZO1Row KZYUZO1Row_)
        {
            object Max = null;
            DataRow[] Rows = null;
            DB.KSA0101Row KSA0101Row = null;

            try
            {
                Rows = ((DB)D.T).KSA0101.Select("C2=" + C2_.ToString());
                if (0 < Rows.Length)
                {
                    KSA0101Row = ((DB)D.T).KSA0101.NewKSA0101Row();
                    KSA0101Row.BeginEdit();
                    KSA0101Row.ItemArray = ((object[])Rows[0].ItemArray.Clone());
                    Max = ((DB)D.T).KSA0101.Compute("MAX(VIEWIDX)", null);
                    KSA0101Row.VIEWIDX = (Max is System.DBNull) ? 1 : (int)Max + 1;
                    KSA0101Row.C1 = KZYUZO1Row_.C1;
                    KSA0101Row.C2 = KZYUZO1Row_.C2;
                    KSA0101Row.C31 = KZYUZO1Row_.C31;
                    KSA0101Row.EndEdit();
                    ((DB)D.T).KSA0101.AddKSA0101Row(KSA0101Row);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Copies every KSA0102 row for C2_, in C5 order. Only VIEWIDX and C2 are replaced; C1 and
        /// all other columns keep their source values.
        /// </summary>
        private static void MAKE_KSA0102(DataManager D, int C2_, DB.KZYUZO1Row KZYUZO1Row_)
        {
            object Max = null;
            DB.KSA0102Row KSA0102Row = null;

            try
            {
                foreach (DataRow Rows in ((DB)D.T).KSA0102.Select("C2=" + C2_.ToString(), "C5"))
                {
                    KSA0102Row = ((DB)D.T).KSA0102.NewKSA0102Row();
                    KSA0102Row.BeginEdit();
                    KSA0102Row.ItemArray = ((object[])Rows.ItemArray.Clone());
                    Max = ((DB)D.T).KSA0102.Compute("MAX(VIEWIDX)", null);
                    // VIEWIDX continues from the current maximum on each pass, as in MAKE_KTOKUT1:
                    // a maximum of 5 and three source rows give 6, 7 and 8.
                    KSA0102Row.VIEWIDX = (Max is System.DBNull) ? 1 : (int)Max + 1;
                    KSA0102Row.C2 = KZYUZO1Row_.C2;
                    KSA0102Row.EndEdit();
                    ((DB)D.T).KSA0102.AddKSA0102Row(KSA0102Row);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Same as MAKE_KSA0102, for KSA0103.
        /// </summary>
        private static void MAKE_KSA0103(DataManager D, int C2_, DB.KZYUZO1Row KZYUZO1Row_)
        {
            object Max = null;
            DB.KSA0103Row KSA0103Row = null;

            try
            {
                foreach (DataRow Rows in ((DB)D.T).KSA0103.Select("C2=" + C2_.ToString(), "C5"))
                {
                    KSA0103Row = ((DB)D.T).KSA0103.NewKSA0103Row();
                    KSA0103Row.BeginEdit();
                    KSA0103Row.ItemArray = ((object[])Rows.ItemArray.Clone());
                    Max = ((DB)D.T).KSA0103.Compute("MAX(VIEWIDX)", null);
                    KSA0103Row.VIEWIDX = (Max is System.DBNull) ? 1 : (int)Max + 1;
                    KSA0103Row.C2 = KZYUZO1Row_.C2;
                    KSA0103Row.EndEdit();
                    ((DB)D.T).KSA0103.AddKSA0103Row(KSA0103Row);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Copies the first KSA0111 row for C2_ like MAKE_KSA0101, C31 included.
        /// MAKE_KSA0301_Syusei reads this copy for the C1xxx columns of KSA0301.
        /// </summary>
        private static void MAKE_KSA0111(DataManager D, int C2_, DB.KZYUZO1Row KZYUZO1Row_)
        {
            object Max = null;
            DataRow[] Rows = null;
            DB.KSA0111Row KSA0111Row = null;

            try
            {
                Rows = ((DB)D.T).KSA0111.Select("C2=" + C2_.ToString());
                if (0 < Rows.Length)
                {
                    KSA0111Row = ((DB)D.T).KSA0111.NewKSA0111Row();
                    KSA0111Row.BeginEdit();
                    KSA0111Row.ItemArray = ((object[])Rows[0].ItemArray.Clone());
                    Max = ((DB)D.T).KSA0111.Compute("MAX(VIEWIDX)", null);
                    KSA0111Row.VIEWIDX = (Max is System.DBNull) ? 1 : (int)Max + 1;
                    KSA0111Row.C1 = KZYUZO1Row_.C1;
                    KSA0111Row.C2 = KZYUZO1Row_.C2;
                    KSA0111Row.C31 = KZYUZO1Row_.C31;
                    KSA0111Row.EndEdit();
                    ((DB)D.T).KSA0111.AddKSA0111Row(KSA0111Row);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Copies the KSA0201 rows for C2_ in C4 order and, for each, the KSA0202 rows filed under
        /// the matching source KTOKUT1 row. Both levels relink C3 to the new KTOKUT1 row's C2, so
        /// MAKE_KTOKUT1 has to run first.
        /// </summary>
        private static void MAKE_KSA0201(DataManager D, int C2_, DB.KZYUZO1Row KZYUZO1Row_)
        {
            object Max = null;
            DB.KTOKUT1Row KTOKUT1_S = null;
            DB.KTOKUT1Row KTOKUT1_T = null;
            DB.KSA0201Row KSA0201Row = null;
            DB.KSA0202Row KSA0202Row = null;

            try
            {
                //各人の取得明細書
                foreach (DataRow KSA0201Rows in ((DB)D.T).KSA0201.Select("C2=" + C2_.ToString(), "C4"))
                {
                    KSA0201Row = ((DB)D.T).KSA0201.NewKSA0201Row();
                    KSA0201Row.BeginEdit();
                    KSA0201Row.ItemArray = ((object[])KSA0201Rows.ItemArray.Clone());
                    // The new-side KTOKUT1 row is looked up with the new key and the row's C4, and
                    // its C2 becomes the copy's C3.
                    KTOKUT1_S = CalculateCommon.IsKTOKUT1Row(D, KZYUZO1Row_.C2, KSA0201Row.C4);
                    // When no new-side row is found, the prepared copy is never added and is
                    // dropped, and its KSA0202 rows are not copied.
                    if (KTOKUT1_S != null)
                    {
                        Max = ((DB)D.T).KSA0201.Compute("MAX(VIEWIDX)", null);
                        KSA0201Row.VIEWIDX = (Max is System.DBNull) ? 1 : (int)Max + 1;
                        KSA0201Row.C1 = KZYUZO1Row_.C1;
                        KSA0201Row.C2 = KZYUZO1Row_.C2;
                        KSA0201Row.C3 = KTOKUT1_S.C2;
                        KSA0201Row.EndEdit();
                        ((DB)D.T).KSA0201.Rows.Add(KSA0201Row);

                        //各人の取得明細書の付属
                        KTOKUT1_T = CalculateCommon.IsKTOKUT1Row(D, C2_, KSA0201Row.C4);
                        // The source-side KTOKUT1 row, looked up with C2_ and the same C4, gives
                        // the old C3 under which the KSA0202 rows were filed.
                        if (KTOKUT1_T != null)
                        {
                            // Children are the KSA0202 rows whose C2 is C2_ and whose C3 is the
                            // source KTOKUT1 row's C2, in C5 order.
                            foreach (DataRow KSA0202Rows in ((DB)D.T).KSA0202.Select("C2=" + C2_.ToString() + "AND C3=" + KTOKUT1_T.C2.ToString(), "C5"))
                            {
                                KSA0202Row = ((DB)D.T).KSA0202.NewKSA0202Row();
                                KSA0202Row.BeginEdit();
                                KSA0202Row.ItemArray = ((object[])KSA0202Rows.ItemArray.Clone());
                                Max = ((DB)D.T).KSA0202.Compute("MAX(VIEWIDX)", null);
                                KSA0202Row.VIEWIDX = (Max is System.DBNull) ? 1 : (int)Max + 1;
                                KSA0202Row.C2 = KZYUZO1Row_.C2;
                                // C3 takes the new-side KTOKUT1 C2 from the outer lookup, so the
                                // KSA0201 and KSA0202 copies point at the same KTOKUT1 row.
                                KSA0202Row.C3 = KTOKUT1_S.C2;
                                KSA0202Row.EndEdit();
                                ((DB)D.T).KSA0202.AddKSA0202Row(KSA0202Row);
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Handles KSA0301 according to the source kind. With "確定" and Hantei_ 0 it does nothing;
        /// with "確定" and any other Hantei_, it copies nothing from KSA0301. With "修正", the first
        /// KSA0301 row for C2_ and its KSA0302 rows are copied under the new key. Then, whenever
        /// Hantei_ is 1, MAKE_KSA0301_Syusei refills the new key's rows.
        /// </summary>
        private static void MAKE_KSA0301(DataManager D, int C2_, DB.KZYUZO1Row KZYUZO1Row_, string TargetKubun_, byte Hantei_)
        {
            object Max = null;
            DataRow[] Rows = null;
            DB.KTOKUT1Row KTOKUT1_T = null;
            DB.KSA0301Row KSA0301Row = null;
            DB.KSA0302Row KSA0302Row = null;

            try
            {
                switch (TargetKubun_)
                {
                    case "確定":
                        // The early return also skips the Hantei_ check below.
                        if (Hantei_ == 0)
                        {
                            return;
                        }
                        break;
                    case "修正":
                        // Only the first KSA0301 row for C2_ is copied. When there is none, the
                        // KSA0302 rows are not copied either.
                        Rows = ((DB)D.T).KSA0301.Select("C2=" + C2_.ToString());
                        if (0 < Rows.Length)
                        {
                            KSA0301Row = ((DB)D.T).KSA0301.NewKSA0301Row();
                            KSA0301Row.BeginEdit();
                            KSA0301Row.ItemArray = ((object[])Rows[0].ItemArray.Clone());
                            Max = ((DB)D.T).KSA0301.Compute("MAX(VIEWIDX)", null);
                            KSA0301Row.VIEWIDX = (Max is System.DBNull) ? 1 : (int)Max + 1;
                            KSA0301Row.C1 = KZYUZO1Row_.C1;
                            KSA0301Row.C2 = KZYUZO1Row_.C2;
                            KSA0301Row.EndEdit();
                            ((DB)D.T).KSA0301.AddKSA0301Row(KSA0301Row);

                            //各人の取得金額
                            foreach (DataRow KSA0302Rows in ((DB)D.T).KSA0302.Select("C2=" + C2_.ToString(), "C4"))
                            {
                                KSA0302Row = ((DB)D.T).KSA0302.NewKSA0302Row();
                                KSA0302Row.BeginEdit();
                                KSA0302Row.ItemArray = ((object[])KSA0302Rows.ItemArray.Clone());
                                // A KSA0302 copy is kept only when CalculateCommon.IsKTOKUT1Row
                                // finds a row for the new key and the row's C4. Otherwise it is
                                // dropped before being added.
                                KTOKUT1_T = CalculateCommon.IsKTOKUT1Row(D, KZYUZO1Row_.C2, KSA0302Row.C4);
                                if (KTOKUT1_T != null)
                                {
                                    Max = ((DB)D.T).KSA0302.Compute("MAX(VIEWIDX)", null);
                                    KSA0302Row.VIEWIDX = (Max is System.DBNull) ? 1 : (int)Max + 1;
                                    KSA0302Row.C2 = KZYUZO1Row_.C2;
                                    KSA0302Row.C3 = KTOKUT1_T.C2;
                                    KSA0302Row.EndEdit();
                                    ((DB)D.T).KSA0302.AddKSA0302Row(KSA0302Row);
                                }
                            }
                        }
                        break;
                }

                // Runs after any copy. With Hantei_ 1, the rebuilt values go to the row
                // CalculateCommon.IsKSA0301Row returns for the new key, or to a new row.
                if (Hantei_ == 1)
                {
                    MAKE_KSA0301_Syusei(D, C2_, KZYUZO1Row_);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Fills the new key's KSA0301 row from the KSA0101 copy and, when one exists, the KSA0111
        /// copy. It then fills one KSA0302 row per KSA0201 row under that key. Rows are found
        /// through CalculateCommon and created when missing, so it works whether or not
        /// MAKE_KSA0301 copied anything.
        /// </summary>
        private static void MAKE_KSA0301_Syusei(DataManager D, int C2_, DB.KZYUZO1Row KZYUZO1Row_)
        {
            object Max = null;
            DataRow[] Rows = null;
            DB.KSA0101Row KSA0101Row = null;
            DB.KSA0111Row KSA0111Row = null;
            DB.KSA0301Row KSA0301Row = null;
            DB.KSA0302Row KSA0302Row = null;

            try
            {
                // KZYUZO1Row_.C2 is the new key, so this reads the copy MAKE_KSA0101 made. With no
                // KSA0101 row for that key, nothing is done.
                Rows = ((DB)D.T).KSA0101.Select("C2=" + KZYUZO1Row_.C2, string.Empty);
                if (0 < Rows.Length)
                {
                    KSA0101Row = Rows[0] as DB.KSA0101Row;
                    KSA0111Row = CalculateCommon.IsKSA0111Row(D, KSA0101Row.C2);
                    KSA0301Row = CalculateCommon.IsKSA0301Row(D, KSA0101Row.C2);
                    // A new KSA0301 row gets VIEWIDX from the current maximum and is added at
                    // once; its other columns are written below.
                    if (KSA0301Row == null)
                    {
                        KSA0301Row = ((DB)D.T).KSA0301.NewKSA0301Row();
                        Max = ((DB)D.T).KSA0301.Compute("MAX(VIEWIDX)", null);
                        KSA0301Row.VIEWIDX = (Max is System.DBNull) ? 1 : (int)Max + 1;
                        ((DB)D.T).KSA0301.Rows.Add(KSA0301Row);
                    }
                    KSA0301Row.C1 = KSA0101Row.C1;
                    KSA0301Row.C2 = KSA0101Row.C2;
                    KSA0301Row.C17 = KSA0101Row.C17;
                    KSA0301Row.C101 = KSA0101Row.C101;
                    KSA0301Row.C103 = KSA0101Row.C103;
                    KSA0301Row.C104 = KSA0101Row.C104;
                    KSA0301Row.C105 = KSA0101Row.C105;
                    KSA0301Row.C106 = KSA0101Row.C106;
                    KSA0301Row.C107 = KSA0101Row.C107;
                    KSA0301Row.C108 = KSA0101Row.C108;
                    KSA0301Row.C109 = KSA0101Row.C109;
                    KSA0301Row.C110 = KSA0101Row.C110;
                    KSA0301Row.C111 = KSA0101Row.C111;
                    KSA0301Row.C112 = KSA0101Row.C112;
                    KSA0301Row.C201 = KSA0101Row.C201;
                    KSA0301Row.C202 = KSA0101Row.C202;
                    KSA0301Row.C301 = KSA0101Row.C301;
                    KSA0301Row.C302 = KSA0101Row.C302;
                    KSA0301Row.C311 = KSA0101Row.C311;
                    KSA0301Row.C312 = KSA0101Row.C312;
                    KSA0301Row.C314 = KSA0101Row.C314;
                    KSA0301Row.C315 = KSA0101Row.C315;
                    KSA0301Row.C313 = KSA0101Row.C313;
                    KSA0301Row.C321 = KSA0101Row.C321;
                    // C501 and C511 are emptied on every run instead of being taken from KSA0101.
                    KSA0301Row.C501 = string.Empty;
                    KSA0301Row.C511 = string.Empty;
                    // Without a KSA0111 row, the C1xxx columns keep whatever the copied or new row
                    // already holds.
                    if (KSA0111Row != null)
                    {
                        KSA0301Row.C1104 = KSA0111Row.C104;
                        KSA0301Row.C1190 = KSA0111Row.C190;
                        KSA0301Row.C1204 = KSA0111Row.C204;
                        KSA0301Row.C1290 = KSA0111Row.C290;
                        KSA0301Row.C1302 = KSA0111Row.C302;
                        KSA0301Row.C1303 = KSA0111Row.C303;
                        KSA0301Row.C1311 = KSA0111Row.C311;
                        KSA0301Row.C1322 = KSA0111Row.C322;
                        KSA0301Row.C1401 = KSA0111Row.C401;
                        KSA0301Row.C1402 = KSA0111Row.C402;
                        KSA0301Row.C1490 = KSA0111Row.C490;
                        KSA0301Row.C1501 = KSA0111Row.C501;
                        KSA0301Row.C1502 = KSA0111Row.C502;
                    }

                    // Walks the KSA0201 rows of the new key in C4 order. Their C3 was relinked by
                    // MAKE_KSA0201, so each KSA0302 match through CalculateCommon.IsKSA0302Row
                    // uses the new C2 and C3.
                    foreach (DataRow KSA0201Rows in ((DB)D.T).KSA0201.Select("C2=" + KSA0101Row.C2, "C4"))
                    {
                        DB.KSA0201Row TKSA0201Row = (DB.KSA0201Row)KSA0201Rows;
                        KSA0302Row = CalculateCommon.IsKSA0302Row(D, TKSA0201Row.C2, TKSA0201Row.C3);
                        if (KSA0302Row == null)
                        {
                            KSA0302Row = ((DB)D.T).KSA0302.NewKSA0302Row();
                            Max = ((DB)D.T).KSA0302.Compute("MAX(VIEWIDX)", null);
                            KSA0302Row.VIEWIDX = (Max is System.DBNull) ? 1 : (int)Max + 1;
                            ((DB)D.T).KSA0302.AddKSA0302Row(KSA0302Row);
                        }
                        KSA0302Row.C2 = TKSA0201Row.C2;
                        KSA0302Row.C3 = TKSA0201Row.C3;
                        KSA0302Row.C4 = TKSA0201Row.C4;
                        KSA0302Row.C11 = TKSA0201Row.C11;
                        KSA0302Row.C101 = TKSA0201Row.C101;
                        KSA0302Row.C201 = TKSA0201Row.C201;
                        KSA0302Row.C202 = TKSA0201Row.C202;
                        KSA0302Row.C203 = TKSA0201Row.C203;
                        KSA0302Row.C204 = TKSA0201Row.C204;
                        KSA0302Row.C301 = TKSA0201Row.C301;
                        KSA0302Row.C302 = TKSA0201Row.C302;
                        KSA0302Row.C303 = TKSA0201Row.C303;
                        KSA0302Row.C304 = TKSA0201Row.C304;
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Copies the first TEA0651 row for C2_ under the new C1 and C2. With Hantei_ 1 and a copy
        /// made, it sets attributes to 4, empties a set of text columns and sets a longer list to
        /// "無". Both "確定" and "修正" reset, with slightly different lists; any other TargetKubun_
        /// leaves the copy as it is.
        /// </summary>
        private static void MAKE_TEA0651(DataManager D, int C2_, DB.KZYUZO1Row KZYUZO1Row_, string TargetKubun_, byte Hantei_)
        {
            object Max = null;
            DataRow[] Rows = null;
            DB.TEA0651Row TEA0651Row = null;

            try
            {
                Rows = ((DB)D.T).TEA0651.Select("C2=" + C2_.ToString());
                if (0 < Rows.Length)
                {
                    TEA0651Row = ((DB)D.T).TEA0651.NewTEA0651Row();
                    TEA0651Row.BeginEdit();
                    TEA0651Row.ItemArray = ((object[])Rows[0].ItemArray.Clone());
                    Max = ((DB)D.T).TEA0651.Compute("MAX(VIEWIDX)", null);
                    TEA0651Row.VIEWIDX = (Max is System.DBNull) ? 1 : (int)Max + 1;
                    TEA0651Row.C1 = KZYUZO1Row_.C1;
                    TEA0651Row.C2 = KZYUZO1Row_.C2;
                    TEA0651Row.EndEdit();
                    ((DB)D.T).TEA0651.AddTEA0651Row(TEA0651Row);
                }

                // TEA0651Row stays null when no source row matched, and this check keeps the reset
                // from running in that case.
                if (Hantei_ == 1 && TEA0651Row != null)
                {
                    // The two branches differ only in that "修正" also resets A_C143, A_C153, C144
                    // and C154, so a change to one list has to be checked against the other.
                    if (TargetKubun_ == "確定")
                    {
                        TEA0651Row.BeginEdit();
                        TEA0651Row.A_C103 = 4;
                        TEA0651Row.A_C113 = 4;
                        TEA0651Row.A_C133 = 4;
                        TEA0651Row.A_C801 = 4;
                        TEA0651Row.A_C802 = 4;
                        TEA0651Row.A_C803 = 4;
                        TEA0651Row.A_C811 = 4;
                        TEA0651Row.A_C812 = 4;
                        TEA0651Row.A_C813 = 4;
                        TEA0651Row.A_C821 = 4;
                        TEA0651Row.A_C822 = 4;
                        TEA0651Row.A_C823 = 4;
                        // These sixteen text columns become empty; the block after them sets the
                        // marker columns to "無".
                        TEA0651Row.C801 = string.Empty;
                        TEA0651Row.C811 = string.Empty;
                        TEA0651Row.C821 = string.Empty;
                        TEA0651Row.C831 = string.Empty;
                        TEA0651Row.C841 = string.Empty;
                        TEA0651Row.C851 = string.Empty;
                        TEA0651Row.C802 = string.Empty;
                        TEA0651Row.C812 = string.Empty;
                        TEA0651Row.C822 = string.Empty;
                        TEA0651Row.C832 = string.Empty;
                        TEA0651Row.C842 = string.Empty;
                        TEA0651Row.C852 = string.Empty;
                        TEA0651Row.C901 = string.Empty;
                        TEA0651Row.C902 = string.Empty;
                        TEA0651Row.C903 = string.Empty;
                        TEA0651Row.C904 = string.Empty;

                        TEA0651Row.C123 = "無";
                        TEA0651Row.C223 = "無";
                        TEA0651Row.C803 = "無";
                        TEA0651Row.C813 = "無";
                        TEA0651Row.C823 = "無";
                        TEA0651Row.C833 = "無";
                        TEA0651Row.C843 = "無";
                        TEA0651Row.C853 = "無";
                        TEA0651Row.C104 = "無";
                        TEA0651Row.C114 = "無";
                        TEA0651Row.C124 = "無";
                        TEA0651Row.C134 = "無";
                        TEA0651Row.C204 = "無";
                        TEA0651Row.C214 = "無";
                        TEA0651Row.C224 = "無";
                        TEA0651Row.C234 = "無";
                        TEA0651Row.C244 = "無";
                        TEA0651Row.C254 = "無";
                        TEA0651Row.C264 = "無";
                        TEA0651Row.C314 = "無";
                        TEA0651Row.C324 = "無";
                        TEA0651Row.C334 = "無";
                        TEA0651Row.C414 = "無";
                        TEA0651Row.C424 = "無";
                        TEA0651Row.C434 = "無";
                        TEA0651Row.C444 = "無";
                        TEA0651Row.C504 = "無";
                        TEA0651Row.C604 = "無";
                        TEA0651Row.C614 = "無";
                        TEA0651Row.C624 = "無";
                        TEA0651Row.C634 = "無";
                        TEA0651Row.C644 = "無";
                        TEA0651Row.C804 = "無";
                        TEA0651Row.C814 = "無";
                        TEA0651Row.C824 = "無";
                        TEA0651Row.C834 = "無";
                        TEA0651Row.C844 = "無";
                        TEA0651Row.C854 = "無";
                        TEA0651Row.C205 = "無";
                        TEA0651Row.C215 = "無";
                        TEA0651Row.C235 = "無";
                        TEA0651Row.C245 = "無";
                        TEA0651Row.C255 = "無";
                        TEA0651Row.C265 = "無";
                        TEA0651Row.C315 = "無";
                        TEA0651Row.C325 = "無";
                        TEA0651Row.C335 = "無";
                        TEA0651Row.C415 = "無";
                        TEA0651Row.C425 = "無";
                        TEA0651Row.C435 = "無";
                        TEA0651Row.C445 = "無";
                        TEA0651Row.C505 = "無";
                        TEA0651Row.C605 = "無";
                        TEA0651Row.C615 = "無";
                        TEA0651Row.C625 = "無";
                        TEA0651Row.C635 = "無";
                        TEA0651Row.C645 = "無";
                        TEA0651Row.C805 = "無";
                        TEA0651Row.C815 = "無";
                        TEA0651Row.C825 = "無";
                        TEA0651Row.C835 = "無";
                        TEA0651Row.C845 = "無";
                        TEA0651Row.C855 = "無";
                        TEA0651Row.EndEdit();
                    }
                    else if (TargetKubun_ == "修正")
                    {
                        TEA0651Row.BeginEdit();
                        TEA0651Row.A_C103 = 4;
                        TEA0651Row.A_C113 = 4;
                        TEA0651Row.A_C133 = 4;
                        // A_C143 and A_C153 are reset only in this branch, as are C144 and C154
                        // below.
                        TEA0651Row.A_C143 = 4;
                        TEA0651Row.A_C153 = 4;
                        TEA0651Row.A_C801 = 4;
                        TEA0651Row.A_C802 = 4;
                        TEA0651Row.A_C803 = 4;
                        TEA0651Row.A_C811 = 4;
                        TEA0651Row.A_C812 = 4;
                        TEA0651Row.A_C813 = 4;
                        TEA0651Row.A_C821 = 4;
                        TEA0651Row.A_C822 = 4;
                        TEA0651Row.A_C823 = 4;
                        TEA0651Row.C801 = string.Empty;
                        TEA0651Row.C811 = string.Empty;
                        TEA0651Row.C821 = string.Empty;
                        TEA0651Row.C831 = string.Empty;
                        TEA0651Row.C841 = string.Empty;
                        TEA0651Row.C851 = string.Empty;
                        TEA0651Row.C802 = string.Empty;
                        TEA0651Row.C812 = string.Empty;
                        TEA0651Row.C822 = string.Empty;
                        TEA0651Row.C832 = string.Empty;
                        TEA0651Row.C842 = string.Empty;
                        TEA0651Row.C852 = string.Empty;
                        TEA0651Row.C901 = string.Empty;
                        TEA0651Row.C902 = string.Empty;
                        TEA0651Row.C903 = string.Empty;
                        TEA0651Row.C904 = string.Empty;

                        TEA0651Row.C123 = "無";
                        TEA0651Row.C223 = "無";
                        TEA0651Row.C803 = "無";
                        TEA0651Row.C813 = "無";
                        TEA0651Row.C823 = "無";
                        TEA0651Row.C833 = "無";
                        TEA0651Row.C843 = "無";
                        TEA0651Row.C853 = "無";
                        TEA0651Row.C104 = "無";
                        TEA0651Row.C114 = "無";
                        TEA0651Row.C124 = "無";
                        TEA0651Row.C134 = "無";
                        TEA0651Row.C144 = "無";
                        TEA0651Row.C154 = "無";
                        TEA0651Row.C204 = "無";
                        TEA0651Row.C214 = "無";
                        TEA0651Row.C224 = "無";
                        TEA0651Row.C234 = "無";
                        TEA0651Row.C244 = "無";
                        TEA0651Row.C254 = "無";
                        TEA0651Row.C264 = "無";
                        TEA0651Row.C314 = "無";
                        TEA0651Row.C324 = "無";
                        TEA0651Row.C334 = "無";
                        TEA0651Row.C414 = "無";
                        TEA0651Row.C424 = "無";
                        TEA0651Row.C434 = "無";
                        TEA0651Row.C444 = "無";
                        TEA0651Row.C504 = "無";
                        TEA0651Row.C604 = "無";
                        TEA0651Row.C614 = "無";
                        TEA0651Row.C624 = "無";
                        TEA0651Row.C634 = "無";
                        TEA0651Row.C644 = "無";
                        TEA0651Row.C804 = "無";
                        TEA0651Row.C814 = "無";
                        TEA0651Row.C824 = "無";
                        TEA0651Row.C834 = "無";
                        TEA0651Row.C844 = "無";
                        TEA0651Row.C854 = "無";
                        TEA0651Row.C205 = "無";
                        TEA0651Row.C215 = "無";
                        TEA0651Row.C235 = "無";
                        TEA0651Row.C245 = "無";
                        TEA0651Row.C255 = "無";
                        TEA0651Row.C265 = "無";
                        TEA0651Row.C315 = "無";
                        TEA0651Row.C325 = "無";
                        TEA0651Row.C335 = "無";
                        TEA0651Row.C415 = "無";
                        TEA0651Row.C425 = "無";
                        TEA0651Row.C435 = "無";
                        TEA0651Row.C445 = "無";
                        TEA0651Row.C505 = "無";
                        TEA0651Row.C605 = "無";
                        TEA0651Row.C615 = "無";
                        TEA0651Row.C625 = "無";
                        TEA0651Row.C635 = "無";
                        TEA0651Row.C645 = "無";
                        TEA0651Row.C805 = "無";
                        TEA0651Row.C815 = "無";
                        TEA0651Row.C825 = "無";
                        TEA0651Row.C835 = "無";
                        TEA0651Row.C845 = "無";
                        TEA0651Row.C855 = "無";
                        TEA0651Row.EndEdit();
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Copies every KSB0101 row for C2_, in C4 order, under the new C1 and C2. C3 is relinked
        /// to the KTOKUT1 row found for the new key and the row's C4. When none is found, the copy
        /// keeps the source C3 and is still added, whereas MAKE_KSA0201 drops such rows.
        /// </summary>
        private static void MAKE_KSB0101(DataManager D, int C2_, DB.KZYUZO1Row KZYUZO1Row_)
        {
            object Max = null;
            DataRow[] Rows = null;
            DB.KSB0101Row KSB0101Row = null;
            DB.KTOKUT1Row KTOKUT1Row = null;

            try
            {
                Rows = ((DB)D.T).KSB0101.Select("C2=" + C2_.ToString(), "C4");
                if (0 < Rows.Length)
                {
                    //取得者単位でレコードを取得
                    foreach (DataRow Row in Rows)
                    {
                        KSB0101Row = ((DB)D.T).KSB0101.NewKSB0101Row();
                        KSB0101Row.BeginEdit();
                        KSB0101Row.ItemArray = ((object[])Row.ItemArray.Clone());
                        // VIEWIDX continues from the maximum after each Add, as in the other
                        // multi-row copies.
                        Max = ((DB)D.T).KSB0101.Compute("MAX(VIEWIDX)", null);
                        KSB0101Row.VIEWIDX = (Max is System.DBNull) ? 1 : (int)Max + 1;
                        KSB0101Row.C1 = KZYUZO1Row_.C1;
                        KSB0101Row.C2 = KZYUZO1Row_.C2;
                        // This lookup depends on MAKE_KTOKUT1 having already added the KTOKUT1
                        // copies under the new key.
                        KTOKUT1Row = CalculateCommon.IsKTOKUT1Row(D, KZYUZO1Row_.C2, KSB0101Row.C4);
                        if (KTOKUT1Row != null)
                        {
                            KSB0101Row.C3 = KTOKUT1Row.C2;
                        }
                        KSB0101Row.EndEdit();
                        ((DB)D.T).KSB0101.AddKSB0101Row(KSB0101Row);
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        #endregion
    }
}
