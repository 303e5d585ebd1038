/*
 * Validates the text typed into a parameter value cell according to the DataType of the
 * ParameterCls assigned to Parameter. Integer-like types must parse as a 64-bit integer, and
 * floating types and dates must parse as a double. All other types pass.
 */
using System;
using System.Windows.Controls;
using System.Globalization;
using RALNOZA.QsprTestObjects.Parameters;
using RALNOZA.QsprTestObjects.ParameterPlugIn;
using RALNOZA.QTMInterface;
using RALNOZA.QsprShared.Utilities;

namespace RALNOZA.QTMApplication
{
    internal class ParameterValueRule : ValidationRule
    {
        private ParameterCls tParam;

        public ParameterCls Parameter
        {
            get { return tParam; }
            set { tParam = value; }
        }

        /// <summary>
        /// Parameter must be set before validation runs, and a null value throws on ToString. The
        /// integer check is against Int64 only; e.g. "300" passes for PVT_BYTE. Double.TryParse
        /// without a culture argument uses the current culture, and the cultureInfo argument is not
        /// consulted.
        /// </summary>
        public override ValidationResult Validate(object value,
            System.Globalization.CultureInfo cultureInfo)
        {
            if (tParam.DataType == DataType.PVT_INT || tParam.DataType == DataType.PVT_INT64
                || tParam.DataType == DataType.PVT_UINT || tParam.DataType == DataType.PVT_ULONG
                || tParam.DataType == DataType.PVT_BYTE || tParam.DataType == DataType.PVT_CHAR
                || tParam.DataType == DataType.PVT_UCHAR || tParam.DataType == DataType.PVT_SHORT)
            {
                long i = -1;
                if (Int64.TryParse(value.ToString(), out i))
                {
                    return ValidationResult.ValidResult;
                }
                return new ValidationResult(false, "Data is not valid");
            }
            if (tParam.DataType == DataType.PVT_DOUBLE
                || tParam.DataType == DataType.PVT_FLOAT || tParam.DataType == DataType.PVT_DATE)
            {
                double i = -1;
                if (Double.TryParse(value.ToString(), out i))
                {
                    return ValidationResult.ValidResult;
                }
                return new ValidationResult(false, "Data is not valid");
            }
            else
            {
                return ValidationResult.ValidResult;
            }
        }
    }
}
