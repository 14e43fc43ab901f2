/*
 * Turns a definition string into a FixedCell; a value that is not a string goes to the base
 * converter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 画面の .resx に書く固定セル（見出し）の定義を文字列から読む。"桁,行,幅,高さ,文字"（文字に "," を含んでよい）
    /// </summary>
    public class FixedCellConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null) return base.ConvertFrom(context, culture, value);
            // Splitting into at most five parts keeps commas in the text. Example: "0,0,4,1,A,B"
            // gives position (0,0), size (4,1) and text "A,B".
            string[] parts = text.Split(new char[] { ',' }, 5);
            FixedCell cell = new FixedCell();
            cell.Location = new Point(int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture));
            cell.Size = new Size(int.Parse(parts[2], CultureInfo.InvariantCulture), int.Parse(parts[3], CultureInfo.InvariantCulture));
            // With only four parts the text stays empty; fewer than four parts throw
            // IndexOutOfRangeException.
            if (parts.Length > 4) cell.Text = parts[4];
            return cell;
        }
    }
}
