/*
 * Rejects an edited grid row when any of its cells is empty or whitespace. The value checked is a
 * BindingGroup whose first item is a DataRowView. Every field of the row is turned into text, so a
 * DBNull cell, whose text is empty, also fails.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView.MultiColumnCsvEditor
{
    public class CellValueEmptyValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var bindingGroupItem = value as System.Windows.Data.BindingGroup;
            var dataRowView = bindingGroupItem.Items[0] as System.Data.DataRowView;
            var dataRow = dataRowView.Row;

            var cellList = new List<string>();
           
            foreach (var item in dataRow.ItemArray)
            {
                cellList.Add(item.ToString());
            }

            var result = cellList.Any(_value => string.IsNullOrWhiteSpace(_value)) ? new ValidationResult(false, "Cell Values cannot be empty"): new ValidationResult(true, null);
            return result;
        }
    }
}
