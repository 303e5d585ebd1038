/*
 * Row-level validation rule that rejects a data row whose second cell is empty or whitespace,
 * returning the message to show the user.
 */
using System.Windows.Controls;
using System.Windows.Data;
using System.Data;
using System.Globalization;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.CommonControls
{
    public class CellValueEmptyValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Reads only the first item of the binding group, which must be a DataRowView; a
            // DBNull cell becomes an empty string here and so fails.
            string str=((value as BindingGroup).Items[0] as DataRowView).Row.ItemArray[1].ToString();
            if (string.IsNullOrEmpty(str) || string.IsNullOrWhiteSpace(str))
            {
                return new ValidationResult(false, "Cell Values cannot be empty");
            }
            return ValidationResult.ValidResult;
        }
    }
}
