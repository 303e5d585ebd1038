using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.WPF.Controls.CustomControls;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.CommonControls
{
    /// <summary>
    /// Edits the values of one comma-separated NV value, one value a row. CSVResultString holds
    /// the edited values joined again after OK, and stays empty after Cancel.
    /// </summary>
    public class CSVEditorDialog : QWindow
    {
        public class CsvValue
        {
            public int Index { get; set; }

            public string Value { get; set; }
        }

        public CSVEditorDialog(string name, string csvString)
        {
            Title = name;
            Width = 300;
            Height = 400;
            CSVResultString = string.Empty;
            Values = new ObservableCollection<CsvValue>(
                (csvString ?? string.Empty).Split(',').Select((_value, _index) => new CsvValue { Index = _index, Value = _value.Trim() }));

            var grid = new DataGrid { ItemsSource = Values, CanUserAddRows = false, CanUserDeleteRows = false };
            var ok = new Button { Content = "OK", IsDefault = true, Width = 75 };
            ok.Click += (sender, e) => { CSVResultString = JoinValues(Values); DialogResult = true; };
            var cancel = new Button { Content = "Cancel", IsCancel = true, Width = 75 };
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            var panel = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Bottom);
            panel.Children.Add(buttons);
            panel.Children.Add(grid);
            Content = panel;
        }

        public ObservableCollection<CsvValue> Values { get; private set; }

        public string CSVResultString { get; private set; }

        public static string JoinValues(ObservableCollection<CsvValue> values)
        {
            return string.Join(",", values.Select(_value => (_value.Value ?? string.Empty).Trim()));
        }
    }
}
