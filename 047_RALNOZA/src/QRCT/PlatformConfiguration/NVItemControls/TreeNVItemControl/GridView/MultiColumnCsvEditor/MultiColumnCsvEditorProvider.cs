/*
 * Opens the multi column CSV editor for one row of a DataTable. The window is borderless,
 * modeless, centred on the screen and owned by the main window. The view gets a new
 * MultiColumnCsvEditorVM, built from the arguments, as its DataContext, and sits in a scroll
 * viewer so content larger than 640 by 640 can scroll. Show returns at once.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.WPF.Controls.CustomControls;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView.MultiColumnCsvEditor
{
    public class MultiColumnCsvEditorProvider
    {
        public void ShowControl(GridLayoutVM gridVM, System.Data.DataTable dataTable, int selectedRowIndex, System.Data.DataRow selectedRow)
        {
            var window = new QWindow
            {
                Title = "Multi Column CSV Editor",
                WindowStyle = System.Windows.WindowStyle.None,
                IsDropShadowEnabled = false,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                AllowsTransparency = true,
                MinHeight = 320,
                MinWidth = 320,
                Width = 640,
                Height = 640,
                Owner = Application.Current.MainWindow,
            };

            var view = new MultiColumnCsvEditorView();
            var vm = new MultiColumnCsvEditorVM(gridVM, dataTable, selectedRowIndex, selectedRow);
            view.DataContext = vm;

            var sView = new QScrollViewer()
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                Content = view,
            };

            window.Content = sView;
            window.Show();
        }
    }
}
