using System;
using System.Globalization;
using System.Windows.Data;

namespace RALNOZA.WPF.Controls.Converters
{
    /// <summary>Shows an integer as hexadecimal text ("0x1F") and reads hexadecimal text back.</summary>
    public class HexIntegerToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? string.Empty : "0x" + System.Convert.ToUInt64(value).ToString("X");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return HexText.Parse((string)value, targetType);
        }
    }

    /// <summary>Shows a number as text and reads the text back into the bound type.</summary>
    public class IntegerToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? string.Empty : value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ChangeType(value, Nullable.GetUnderlyingType(targetType) ?? targetType, culture);
        }
    }

    public class StringToUShortHexStringConverter : HexIntegerToStringConverter { }

    public class StringToUIntHexStringConverter : HexIntegerToStringConverter { }

    public class StringToByteHexStringConverter : HexIntegerToStringConverter { }

    internal static class HexText
    {
        internal static object Parse(string text, Type targetType)
        {
            text = (text ?? string.Empty).Trim();
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) text = text.Substring(2);
            ulong number = ulong.Parse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return System.Convert.ChangeType(number, Nullable.GetUnderlyingType(targetType) ?? targetType, CultureInfo.InvariantCulture);
        }
    }
}
