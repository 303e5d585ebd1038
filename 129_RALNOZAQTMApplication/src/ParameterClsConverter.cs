/*
 * Turns a ParameterCls into the one-line summary a property grid shows. It joins only the
 * non-empty value, upper limit, lower limit and the two global variable names as "Key=value" pairs
 * separated by ", ". String input is refused for conversion back, and any other conversion is
 * handed to the PropertySorter base.
 */
namespace RALNOZA.QTMApplication
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Converter to convert the parameters into a string which is used by the property grid
    /// </summary>
    public class ParameterClsConverter : OrderedPropertyGrid.PropertySorter
    {
        private const string P_VALUE = "Value ";
        private const string P_UL = "UL ";
        private const string P_LL = "LL ";

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(ParameterCls))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if ((destinationType == typeof(string)) && (value is ParameterCls))
            {
                ParameterCls tmp = (ParameterCls)value;
                StringBuilder sb = new StringBuilder();

                // Each field is added only when it is non-empty, and the ", " separator is added
                // only when something already precedes it. For example, Value "5" and LL "0" with
                // no UL give "Value=5", then UL is skipped, then ", LL=0", so the result is
                // "Value=5, LL=0".
                if (!(string.IsNullOrEmpty(tmp.Value)))
                {
                    sb.Append((sb.Length > 0 ? ", " : "") + "Value=" + tmp.Value);
                }

                if (!(string.IsNullOrEmpty(tmp.UpperLimit)))
                {
                    sb.Append((sb.Length > 0 ? ", " : "") + "UL=" + tmp.UpperLimit);
                }

                if (!(string.IsNullOrEmpty(tmp.LowerLimit)))
                {
                    sb.Append((sb.Length > 0 ? ", " : "") + "LL=" + tmp.LowerLimit);
                }

                if (!(string.IsNullOrEmpty(tmp.GlobalVariableName)))
                {
                    sb.Append((sb.Length > 0 ? ", " : "") + "GV GET=" + tmp.GlobalVariableName);
                }

                if (!(string.IsNullOrEmpty(tmp.GlobalVariableNameOther)))
                {
                    sb.Append((sb.Length > 0 ? ", " : "") + "GV SET=" + tmp.GlobalVariableNameOther);
                }
                // A parameter whose five fields are all null or empty yields an empty string.
                return sb.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Returning false for strings means the summary text cannot be turned back into a
            // parameter.
            if (sourceType == typeof(string))
            {
                return false;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // A string is returned unchanged rather than parsed into a ParameterCls.
            if (value is string)
            {
                return (string)value;
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
