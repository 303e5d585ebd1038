/*
 * Row-level WPF validation rule that takes the first item of the bound BindingGroup as a
 * DataRowView. It fails with the row's RowError text whenever the underlying DataRow has errors,
 * and passes otherwise.
 */
using System.Data;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView
{
    public class DataRowValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            BindingGroup bindingGroup = value as BindingGroup;
            DataRowView item = bindingGroup.Items[0] as DataRowView;
            DataRow row = item.Row;

            if (row.HasErrors)
            {
                return new ValidationResult(false, row.RowError);
            }
            return ValidationResult.ValidResult;
        }
    }
}
