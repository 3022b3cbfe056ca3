using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace melveLia.Calib.Krypton
{
    /// <summary>
    /// Shows and reads a PointF as "X;Y" in the property grid and in DefaultValue attributes.
    /// </summary>
    public class PointFConverter : ExpandableObjectConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Accepting strings lets DefaultValue(typeof(PointF), "x;y") and grid input be parsed.
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null)
                return base.ConvertFrom(context, culture, value);
            // Exactly one ';' is required; for example "1.5;2" gives PointF(1.5, 2), and "1;2;3"
            // throws FormatException.
            string[] parts = text.Split(';');
            if (parts.Length != 2)
                throw new FormatException(text);
            // Invariant culture keeps '.' as the decimal point, so ';' never clashes with a comma
            // decimal separator.
            return new PointF(float.Parse(parts[0].Trim(), CultureInfo.InvariantCulture),
                              float.Parse(parts[1].Trim(), CultureInfo.InvariantCulture));
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is PointF)
            {
                PointF p = (PointF)value;
                // This writes the same form that ConvertFrom reads, so values round-trip.
                return p.X.ToString(CultureInfo.InvariantCulture) + ";" + p.Y.ToString(CultureInfo.InvariantCulture);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
