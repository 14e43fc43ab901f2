/*
 * Turns a screen or dialog identity into a page number of the PDF help and opens that page through
 * ShowHelp.ShowPDFHelp. Each public HelpMain overload pairs with one GetHelpPage lookup. The
 * three-argument form picks a page from a group code, a screen ID and a tab index. The
 * one-argument form picks it from a form name alone. Both lookups are fixed switch tables with no
 * shared state, and any key they do not match yields 0. HelpMain skips the display only for -1 and
 * drops every exception, so a help failure never reaches the caller.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// Has only static members and no fields, so the same arguments always resolve to the same
    /// page.
    /// </summary>
    internal class SozokHelp
    {
        /// <summary>
        /// 相続税申告書の各ページのへルプにジャンプします。
        /// </summary>
        /// <param name="ID_"></param>
        /// <param name="KUBUN_"></param>
        /// <param name="SELECTTAB_"></param>
        public static void HelpMain(string ID_, string KUBUN_, int SELECTTAB_)
        {
            // Lookup and display share one try block; if either throws, nothing is shown and the
            // exception is dropped.
            try
            {
                // Resolved by the private three-argument lookup, where an unmatched group, ID or
                // tab comes back as 0.
                int PDFPage_ = GetHelpPage(ID_, KUBUN_, SELECTTAB_);
                // Only -1 stops the call; a 0 from an unmatched key is passed to ShowPDFHelp like
                // any other page.
                if (PDFPage_ != -1)
                {
                    ShowHelp.ShowPDFHelp(PDFPage_);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 相続税申告書の各更新プログラムのへルプにジャンプします。
        /// </summary>
        /// <param name="FormName_"></param>
        public static void HelpMain(string FormName_)
        {
            try
            {
                // Uses the public one-argument lookup, which can also be called on its own to get
                // a page number without opening the help.
                int PDFPage_ = GetHelpPage(FormName_);
                if (PDFPage_ != -1)
                {
                    ShowHelp.ShowPDFHelp(PDFPage_);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 相続の各更新プログラムのへルプ番号を取得します。
        /// </summary>
        /// <param name="FormName_"></param>
        /// <returns></returns>
        public static int GetHelpPage(string FormName_)
        {
            // A C# string switch matches exactly and case-sensitively; a null or unlisted form
            // name reaches the default branch instead of throwing.
            switch (FormName_)
            {
                case "FormOpen":
                    return 33;

                case "FormConvert0":
                    return 43;

                case "FormConvert3":
                    return 44;

                case "PrintHakushiDialog":
                    return 45;

                case "PrintOCRDialog0":
                    return 47;

                case "PrintOCRDialog1":
                    return 49;

                case "PrintIsanbuDialog":
                    return 50;

                case "DialogInjiSettei":
                    return 27;

                // These two table names give the same pages as the SHINK screen IDs SZAIKA and
                // SKYIKA in the three-argument lookup, 186 and 289.
                case "Table_SZAIKA":
                    return 186;

                case "Table_SKYIKA":
                    return 289;

                // The three selection forms below share pages with SHINK screen IDs in the other
                // lookup: 224 with S082A0, 252 with S085A0 and 236 with S0822A.
                case "FormSyokeKaisyaSelect":
                    return 224;

                case "FormNinteiIryoHojinSelect":
                    return 252;

                case "FormTokureiSyokeKaisyaSelect":
                    return 236;

                case "SOZOKI028":
                    return 121;

                // Stacked labels make all three password dialogs open the same page.
                case "DialogPasswordChange":
                case "DialogPasswordInputSozok":
                case "DialogPasswordSetting":
                    return 64;

                case "MyNumberInputDialog1":
                    return 63;

                // Returns 0 rather than -1, so HelpMain still calls ShowPDFHelp for an unknown
                // form name.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 相続税の各ページのへルプ番号を取得します。
        /// </summary>
        /// <param name="ID_"></param>
        /// <param name="KUBUN_"></param>
        /// <param name="SELECTTAB_"></param>
        /// <returns></returns>
        private static int GetHelpPage(string ID_, string KUBUN_, int SELECTTAB_)
        {
            // Starts at 0 and is overwritten only by a matching branch, so any group, ID or tab
            // combination not listed returns 0; a null KUBUN_ or ID_ also matches nothing.
            int PDFPage_ = 0;
            // The group code is checked first, so the same ID can give different pages in
            // different groups; S11F21 gives 268 under SHINK but 271 under SUBFM.
            switch (KUBUN_)
            {
                case "KIHON":
                    // In KIHON only KSOZK1 looks at SELECTTAB_; every other ID in this group
                    // ignores it.
                    switch (ID_)
                    {
                        case "KKIHON":
                            PDFPage_ = 79;
                            break;

                        case "KSOZK1":
                            // Only tab 0 is special: tab 1, any later tab or even a negative index
                            // all give 85.
                            if (SELECTTAB_ == 0)
                            {
                                PDFPage_ = 81;
                            }
                            else
                            {
                                PDFPage_ = 85;
                            }
                            break;

                        case "KZYUZO":
                            PDFPage_ = 87;
                            break;

                        case "KZKIHO":
                            PDFPage_ = 90;
                            break;

                        case "KZDIRS":
                            PDFPage_ = 92;
                            break;

                        case "KZTPS1":
                            PDFPage_ = 94;
                            break;

                        case "KZTPS2":
                            PDFPage_ = 102;
                            break;

                        case "KZDIRZ":
                            PDFPage_ = 110;
                            break;

                        case "KZTPZ1":
                            PDFPage_ = 112;
                            break;

                        case "KZTPZ2":
                            PDFPage_ = 114;
                            break;

                        default:
                            break;
                    }
                    break;

                case "HYOKA":
                    // Within HYOKA only HHZ000 depends on SELECTTAB_; the other IDs here map to
                    // one fixed page each.
                    switch (ID_)
                    {
                        case "HTOTI1":
                            PDFPage_ = 117;
                            break;

                        case "HSYAK1":
                            PDFPage_ = 127;
                            break;

                        case "HNOUTI":
                            PDFPage_ = 132;
                            break;

                        case "HEIGYO":
                            PDFPage_ = 136;
                            break;

                        case "HZYOZY":
                            PDFPage_ = 138;
                            break;

                        case "HTENTO":
                            PDFPage_ = 140;
                            break;

                        case "HHZ000":
                            // Tabs 0 to 8 each have their own page; for example SELECTTAB_ 4 gives
                            // 154, while 9 or -1 match no case and leave the page at 0.
                            switch (SELECTTAB_)
                            {
                                case 0:
                                    PDFPage_ = 142;
                                    break;

                                case 1:
                                    PDFPage_ = 146;
                                    break;

                                case 2:
                                    PDFPage_ = 148;
                                    break;

                                case 3:
                                    PDFPage_ = 150;
                                    break;

                                case 4:
                                    PDFPage_ = 154;
                                    break;

                                case 5:
                                    PDFPage_ = 159;
                                    break;

                                case 6:
                                    PDFPage_ = 161;
                                    break;

                                case 7:
                                    PDFPage_ = 165;
                                    break;

                                case 8:
                                    PDFPage_ = 168;
                                    break;
                            }
                            break;

                        case "HTEIKI":
                            PDFPage_ = 170;
                            break;

                        case "HYOKIN":
                            PDFPage_ = 174;
                            break;

                        case "HSANRI":
                            PDFPage_ = 176;
                            break;

                        default:
                            break;
                    }
                    break;

                case "SHINK":
                    switch (ID_)
                    {
                        case "SZAIRI":
                            PDFPage_ = 182;
                            break;

                        case "S01000":
                            PDFPage_ = 189;
                            break;

                        case "S010S0":
                            PDFPage_ = 191;
                            break;

                        case "S010F1":
                            PDFPage_ = 193;
                            break;

                        case "S010F2":
                            PDFPage_ = 195;
                            break;

                        case "S02000":
                            PDFPage_ = 197;
                            break;

                        case "S03000":
                            PDFPage_ = 199;
                            break;

                        case "S030S0":
                            PDFPage_ = 201;
                            break;

                        case "S04000":
                            PDFPage_ = 203;
                            break;

                        case "S040F0":
                            PDFPage_ = 205;
                            break;

                        case "S04020":
                            PDFPage_ = 207;
                            break;

                        case "S05000":
                            PDFPage_ = 209;
                            break;

                        case "S050F0":
                        // A suffixed variant such as S050F0S reuses the page of its base ID; the
                        // same stacking appears for S084F1S, S11200S, S11F23S, S11F40S and
                        // S12000S.
                        case "S050F0S":
                            PDFPage_ = 211;
                            break;

                        case "S06000":
                            PDFPage_ = 213;
                            break;

                        case "S07000":
                            PDFPage_ = 215;
                            break;

                        case "S08000":
                            PDFPage_ = 217;
                            break;

                        // S080S0 shares page 217 with S08000, unlike S082S0 and S085S0, which get
                        // pages of their own.
                        case "S080S0":
                            PDFPage_ = 217;
                            break;

                        // Pages in this S082 run do not follow case order: S08200 gives 219,
                        // S082S0 220, S082F1 222, S082A0 224, S082F2 226 and S082F3 229.
                        case "S08200":
                            PDFPage_ = 219;
                            break;

                        case "S082A0":
                            PDFPage_ = 224;
                            break;

                        case "S082S0":
                            PDFPage_ = 220;
                            break;

                        case "S082F1":
                            PDFPage_ = 222;
                            break;

                        case "S082F2":
                            PDFPage_ = 226;
                            break;

                        case "S082F3":
                            PDFPage_ = 229;
                            break;

                        case "S08220":
                            PDFPage_ = 231;
                            break;

                        case "S0822A":
                            PDFPage_ = 236;
                            break;

                        case "S0822S":
                            PDFPage_ = 232;
                            break;

                        case "S08221":
                            PDFPage_ = 234;
                            break;

                        case "S08222":
                            PDFPage_ = 239;
                            break;

                        case "S08400":
                            PDFPage_ = 241;
                            break;

                        case "S084S0":
                            PDFPage_ = 242;
                            break;

                        case "S084F1":
                        case "S084F1S":
                            PDFPage_ = 244;
                            break;

                        case "S08500":
                            PDFPage_ = 247;
                            break;

                        case "S085A0":
                            PDFPage_ = 252;
                            break;

                        case "S085S0":
                            PDFPage_ = 248;
                            break;

                        case "S085F1":
                            PDFPage_ = 250;
                            break;

                        case "S08300":
                            PDFPage_ = 254;
                            break;

                        case "S083S0":
                            PDFPage_ = 255;
                            break;

                        case "S08800":
                            PDFPage_ = 257;
                            break;

                        case "S088S0":
                            PDFPage_ = 258;
                            break;

                        case "S09000":
                            PDFPage_ = 260;
                            break;

                        case "S10000":
                            PDFPage_ = 262;
                            break;

                        case "S11000":
                            PDFPage_ = 264;
                            break;

                        case "S11200":
                        case "S11200S":
                            PDFPage_ = 266;
                            break;

                        // S11F20S is grouped with S11F21 at 268, whereas S11F20 itself maps to 275
                        // below, so a suffixed ID does not always follow its base.
                        case "S11F21":
                        case "S11F20S":
                            PDFPage_ = 268;
                            break;

                        case "S11F23":
                        case "S11F23S":
                        // S11F23R is stacked with the other two spellings and also yields 272.
                        case "S11F23R":
                            PDFPage_ = 272;
                            break;

                        case "S11F20":
                            PDFPage_ = 275;
                            break;

                        case "S11F10":
                            PDFPage_ = 277;
                            break;


                        case "S11F30":
                            PDFPage_ = 279;
                            break;

                        case "S11F40":
                        case "S11F40S":
                            PDFPage_ = 281;
                            break;

                        // S11F41 repeats the page of S11F40, 281, through a separate case.
                        case "S11F41":
                            PDFPage_ = 281;
                            break;

                        case "S12000":
                        case "S12000S":
                            PDFPage_ = 285;
                            break;

                        case "S13000":
                            PDFPage_ = 287;
                            break;

                        case "S14000":
                            PDFPage_ = 290;
                            break;

                        case "S15000":
                            PDFPage_ = 292;
                            break;

                        // These four IDs open the same page as SZAIRI, 182.
                        case "SZAHIS":
                        case "SZAKYO":
                        case "SZASUM":
                        case "SZAKIN":
                            PDFPage_ = 182;
                            break;

                        case "SZAIKA":
                            PDFPage_ = 186;
                            break;

                        // S06000S and SKYOFU below reuse the pages of S06000 and S13000, 213 and
                        // 287, through separate cases.
                        case "S06000S":
                            PDFPage_ = 213;
                            break;

                        case "SKYOFU":
                            PDFPage_ = 287;
                            break;

                        case "SKYIKA":
                            PDFPage_ = 289;
                            break;
                    }
                    break;

                // OTHER uses SELECTTAB_ only for TEZ000; the remaining IDs in this group map to
                // fixed pages.
                case "OTHER":
                    switch (ID_)
                    {
                        case "ISANBU":
                            PDFPage_ = 295;
                            break;

                        case "CRZ310":
                            PDFPage_ = 299;
                            break;

                        case "CRZ160":
                            PDFPage_ = 305;
                            break;

                        case "TEZ000":
                            // Tabs 0 through 7 all give 307; tab 8 or any other value leaves the
                            // page at 0.
                            switch (SELECTTAB_)
                            {
                                case 0:
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                    PDFPage_ = 307;
                                    break;
                            }
                            break;

                        case "MUL010":
                            PDFPage_ = 317;
                            break;
                    }
                    break;

                case "ZOUYO":
                    switch (ID_)
                    {
                        case "Z00000":
                            // Tabs 3 and 4 share 331, and tab 0 gives 322, the same as KSA000; a
                            // tab outside 0 to 5 leaves 0.
                            switch (SELECTTAB_)
                            {
                                case 0:
                                    PDFPage_ = 322;
                                    break;

                                case 1:
                                    PDFPage_ = 326;
                                    break;

                                case 2:
                                    PDFPage_ = 328;
                                    break;

                                case 3:
                                case 4:
                                    PDFPage_ = 331;
                                    break;

                                case 5:
                                    PDFPage_ = 334;
                                    break;
                            }
                            break;

                        case "KSA000":
                            PDFPage_ = 322;
                            break;

                        case "KSB010":
                            PDFPage_ = 336;
                            break;
                    }
                    break;

                case "DENSHI":
                    // DENSHI has a single entry; any other ID in this group returns 0.
                    switch (ID_)
                    {
                        case "TEA068":
                            PDFPage_ = 339;
                            break;
                    }
                    break;

                // The three IDs here also appear under SHINK with lower pages, for example S11F23
                // gives 272 there and 274 here, so the caller's KUBUN_ decides which page applies.
                case "SUBFM":
                    switch (ID_)
                    {
                        case "S11F21":
                            PDFPage_ = 271;
                            break;

                        case "S11F23":
                            PDFPage_ = 274;
                            break;

                        case "S11F40":
                            PDFPage_ = 284;
                            break;

                        default:
                            break;
                    }
                    break;
            }

            // Single exit point: the branches above only assign, so the value set by the one
            // matching path, or the initial 0, is returned unchanged.
            return PDFPage_;
        }
    }
}
