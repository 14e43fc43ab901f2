/*
 * Keeps one shared set of layout values for the whole process, reached through GetInstance: a DPI
 * and two adjustment sizes worked out from it against a 96-DPI design baseline. Setting DPI
 * recomputes both sizes, so code that reads AdjustmentHeight or AdjustmentWidth gets values for
 * the DPI set most recently. A separate text helper replaces ○-prefixed token sequences with
 * single enclosed characters.
 */
using System;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Controls
{
    //ControlManagerクラス
    public class ControlsManager
    {
        //プロパティ
        public const float DESIGN_DPI = 96;
        public const float DESIGN_HEIGHT = 20;
        public const float DESIGN_WIDTH = 8;

        /// <summary>
        /// The fields start at the design values, so reads made before any DPI assignment match the
        /// 96-DPI layout.
        /// </summary>
        private float _adjustmentHeight = DESIGN_HEIGHT;
        private float _adjustmentWidth = DESIGN_WIDTH;
        private float _DPI = DESIGN_DPI;

        /// <summary>
        /// A value set through AdjustmentHeight or AdjustmentWidth lasts only until DPI is next set
        /// to a different value, because that assignment overwrites both adjustment fields.
        /// </summary>
        public float AdjustmentHeight
        {
            get
            {
                return this._adjustmentHeight;
            }
            set
            {
                this._adjustmentHeight = value;
            }
        }

        public float AdjustmentWidth
        {
            get
            {
                return this._adjustmentWidth;
            }
            set
            {
                this._adjustmentWidth = value;
            }
        }

        public float DPI
        {
            get
            {
                return this._DPI;
            }
            set
            {
                try
                {
                    // Assigning the DPI it already holds does nothing, so adjustment sizes set by
                    // hand survive a repeated assignment of the same DPI.
                    if (value != this._DPI)
                    {
                        this._DPI = value;
                        // Going back to exactly 96 restores the design constants as they are,
                        // without the one-unit reduction that the scaled branch applies to height.
                        if (this._DPI == DESIGN_DPI)
                        {
                            this._adjustmentHeight = DESIGN_HEIGHT;
                            this._adjustmentWidth = DESIGN_WIDTH;
                        }
                        else
                        {
                            // Scales by DPI/96 and rounds with Math.Round's default half-to-even
                            // rule, then takes one off the height. At 144 DPI, height is
                            // 20×1.5=30, giving 29, and width is 8×1.5=12. At 84 DPI, height is
                            // 17.5, which rounds to 18 and gives 17, and width is 7.
                            this._adjustmentHeight = (float)Math.Round(DESIGN_HEIGHT * (this._DPI / DESIGN_DPI)) -1;
                            this._adjustmentWidth = (float)Math.Round(DESIGN_WIDTH * (this._DPI / DESIGN_DPI));
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// The instance is created once when the type initializes. The private constructor blocks
        /// any other instance, so every GetInstance caller shares the same DPI and sizes.
        /// </summary>
        private static ControlsManager controlManager = new ControlsManager();
        private ControlsManager()
        {

        }


        public static ControlsManager GetInstance()
        {
            return controlManager;
        }


        #region 相続税申告書　代償係トークンの置換
        /// <summary>
        /// Runs the replacements one after another over the whole string. Each two- or
        /// three-character ○ sequence in the table becomes one enclosed character, and text without
        /// any of them comes back unchanged. Only the listed sequences are converted: "○21" becomes
        /// one character, but a lone "○2" stays as it is. For a null argument the first Replace
        /// throws, the empty catch absorbs it, and null is returned.
        /// </summary>
        public string SozokuTokusyuMojiChange(string Line_)
        {
            string retStr = Line_;

            try
            {
                retStr = retStr.Replace("○ｲ", "㋑");
                retStr = retStr.Replace("○ﾛ", "㋺");
                retStr = retStr.Replace("○ﾊ", "㋩");
                retStr = retStr.Replace("○ﾆ", "㋥");
                retStr = retStr.Replace("○ﾎ", "㋭");
                retStr = retStr.Replace("○ﾍ", "㋬");
                retStr = retStr.Replace("○ﾄ", "㋣");
                retStr = retStr.Replace("○ﾁ", "㋠");
                retStr = retStr.Replace("○ﾘ", "㋷");
                retStr = retStr.Replace("○ﾇ", "㋦");
                retStr = retStr.Replace("○A", "Ⓐ");
                retStr = retStr.Replace("○B", "Ⓑ");
                retStr = retStr.Replace("○C", "Ⓒ");
                retStr = retStr.Replace("○D", "Ⓓ");
                retStr = retStr.Replace("○b", "ⓑ");
                retStr = retStr.Replace("○c", "ⓒ");
                retStr = retStr.Replace("○d", "ⓓ");
                retStr = retStr.Replace("○21", "㉑");
                retStr = retStr.Replace("○22", "㉒");
                retStr = retStr.Replace("○23", "㉓");
                retStr = retStr.Replace("○24", "㉔");
                retStr = retStr.Replace("○25", "㉕");
                retStr = retStr.Replace("○26", "㉖");
                retStr = retStr.Replace("○27", "㉗");
                retStr = retStr.Replace("○28", "㉘");
                retStr = retStr.Replace("○29", "㉙");
                retStr = retStr.Replace("○30", "㉚");
                retStr = retStr.Replace("○31", "㉛");
                retStr = retStr.Replace("○32", "㉜");
                retStr = retStr.Replace("○33", "㉝");
                retStr = retStr.Replace("○34", "㉞");
                retStr = retStr.Replace("○35", "㉟");
                retStr = retStr.Replace("○36", "㊱");
                retStr = retStr.Replace("○37", "㊲");
                retStr = retStr.Replace("○38", "㊳");
            }
            catch { }

            return retStr;
        }
        #endregion
    }
}
