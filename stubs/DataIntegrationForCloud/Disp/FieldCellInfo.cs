// Stand-in for the display library of the accounting-data link (DataIntegrationForCloudDisp.dll), which can't
// be had: the size limits of a cell that the link may fill (DataIntegrationManager.AddCellInfo makes one for
// each 上書計算 cell). FormDataList links the values of these fields too, and reads a value back only if it fits.
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.DataIntegrationForCloudDisp.DataSelect
{
    public class FieldCellInfo
    {
        private readonly Hand.Fendevio.Lambda.Controls.ValueType valueType;
        private readonly int maxInt;
        private readonly int maxDec;
        private readonly short maxLine;

        public FieldCellInfo(FieldAttribute attribute_, Hand.Fendevio.Lambda.Controls.ValueType valueType_, int maxInt_, int maxDec_, short maxLine_)
        {
            this.valueType = valueType_;
            this.maxInt = maxInt_;
            this.maxDec = maxDec_;
            this.maxLine = maxLine_;
        }

        /// <summary>
        /// 値がこのセルに入るか（数値は整数・小数の桁数、文字列は行数）
        /// </summary>
        internal bool Fits(string value_)
        {
            if (string.IsNullOrEmpty(value_)) return true;
            if (this.valueType == Hand.Fendevio.Lambda.Controls.ValueType.数値)
            {
                decimal d;
                if (!decimal.TryParse(value_, out d)) return false;
                string[] parts = System.Math.Abs(d).ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.');
                int digits = parts[0] == "0" ? 0 : parts[0].Length;
                int decimals = parts.Length > 1 ? parts[1].TrimEnd('0').Length : 0;
                return (this.maxInt <= 0 || digits <= this.maxInt) && decimals <= this.maxDec;
            }
            return value_.Split('\n').Length <= System.Math.Max((short)1, this.maxLine);
        }
    }
}
