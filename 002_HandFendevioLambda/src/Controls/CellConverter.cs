/*
 * Turns one comma-separated definition string into a Cell. The first five parts are required and
 * are parsed as invariant integers. An optional sixth part names the control and sets its kind by
 * name prefix. Every later part is either 数値 or the name of a FieldAttribute.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 画面の .resx に書くセルの定義を文字列から読む。
    /// "項目名,桁,行,幅,高さ[,入力コントロール名[,数値][,計算|上書計算]]"。コントロールの種類は名前の頭（laComboBox など）で決める（例 "SZAIRI_T_2_1_3,0,0,20,1,laTextBox1,数値"）。
    /// 項目名の最後の "_" の後が表の列名（明細なら "S08800_D_1_C11" の C11）。
    /// </summary>
    public class CellConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null) return base.ConvertFrom(context, culture, value);
            // Fewer than five parts throw IndexOutOfRangeException, and non-numeric positions
            // throw FormatException. Because of the split, a field name cannot contain a comma.
            string[] parts = text.Split(',');
            Cell cell = new Cell();
            cell.FieldName = parts[0].Trim();
            cell.Location = new Point(int.Parse(parts[1], CultureInfo.InvariantCulture), int.Parse(parts[2], CultureInfo.InvariantCulture));
            cell.Size = new Size(int.Parse(parts[3], CultureInfo.InvariantCulture), int.Parse(parts[4], CultureInfo.InvariantCulture));
            if (parts.Length > 5)
            {
                // The control name is stored as given. A name with no known prefix leaves the type
                // as TextBox.
                cell.Control = parts[5].Trim();
                // コントロールの種類は名前（laComboBox1 など）から決める
                if (cell.Control.StartsWith("laComboBox")) cell.ControlType = CellControl.ComboBox;
                else if (cell.Control.StartsWith("laCheckBox")) cell.ControlType = CellControl.CheckBox;
                else if (cell.Control.StartsWith("laRadioGroup")) cell.ControlType = CellControl.RadioButton;
                else if (cell.Control.StartsWith("laButton")) cell.ControlType = CellControl.Button;
            }
            for (int index = 6; index < parts.Length; index++)
            {
                // Example: "X,0,0,20,1,laTextBox1,数値,計算" makes the cell numeric and right-aligned,
                // then sets Attribute to 計算. Any other unknown word makes Enum.Parse throw
                // ArgumentException.
                if (parts[index].Trim() == "数値")
                {
                    cell.ValueType = ValueType.数値;
                    cell.Alignment = ContentAlignment.MiddleRight;
                }
                // 項目の属性：計算（入力できない）、上書計算（上書き（F9）で入力する）
                else cell.Attribute = (FieldAttribute)Enum.Parse(typeof(FieldAttribute), parts[index].Trim());
            }
            return cell;
        }
    }
}
