using System;

/// \package RALNOZA.QTMXmlSchema
/// 
/// \brief This class is a blob of various supporting methods that can prove useful in other places.
/// 

namespace RALNOZA.QTMXmlSchema
{
    class Utility
    {
        /// <summary>
        /// Same sentinel as ParamResult.ERROR_VALUE and XmlTags.ERROR_VAL; keep the three equal if
        /// one changes.
        /// </summary>
        private const double ERROR_NO = -9999;
        /// <summary>
        /// Private useless constructor 
        /// </summary>
        private Utility()
        {
        }

        /// <summary>
        /// Returns a nullable double given an object
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double? ConvertObjToDouble(object value)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reads a number written with a dot, or with this machine's own decimal separator, as a
        /// log written here with the current culture holds it.
        /// </summary>
        public static bool TryParseDouble(string text, out double value)
        {
            return Double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) || Double.TryParse(text, out value);
        }

    }
}
