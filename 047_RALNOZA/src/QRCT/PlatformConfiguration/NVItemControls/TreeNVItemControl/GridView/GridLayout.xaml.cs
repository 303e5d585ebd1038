using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationMessages;
using Evnezo.CustomControls.QDataGrid;
using RALNOZA.WPF.Controls.CustomControls;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView.SecondaryToolBars.Filter;
using System;
using System.Linq.Expressions;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView
{
    /// <summary>
    /// Interaction logic for GridLayout.xaml
    /// </summary>
    public partial class GridLayout : QUserControl
    {
        public GridLayout()
        {
            InitializeComponent();
            Loaded += GridLayout_Loaded;
            Unloaded += GridLayout_Unloaded;
            DataContextChanged += GridLayout_DataContextChanged;
        }

        /// <summary>
        /// Uses the old value, so it is the replaced view model that is unsubscribed; the new one
        /// is subscribed only on the next Loaded.
        /// </summary>
        private void GridLayout_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            GridLayoutVM _gridVM = e.OldValue as GridLayoutVM;
            UnsubscribeMessages(_gridVM);
        }

        private void GridLayout_Unloaded(object sender, RoutedEventArgs e)
        {
            GridLayoutVM _gridVM = DataContext as GridLayoutVM;
            UnsubscribeMessages(_gridVM);
        }

        /// <summary>
        /// A null argument does nothing, so a DataContext that is not a GridLayoutVM is ignored.
        /// </summary>
        private void UnsubscribeMessages(GridLayoutVM vm)
        {
            if(vm != null)
            {
                if (vm.FilterToolBarControl != null)
                    PlatformConfigurationMessageBusFactory.PlatformConfigurationMessageBus.UnsubscribeMessages(vm.FilterToolBarControl);

                PlatformConfigurationMessageBusFactory.PlatformConfigurationMessageBus.UnsubscribeMessages(vm);
            }
        }

        private void GridLayout_Loaded(object sender, RoutedEventArgs e)
        {
            GridLayoutVM _gridVM = DataContext as GridLayoutVM;
            if (_gridVM != null)
            {
                if (_gridVM.FilterToolBarControl != null)
                {
                    _gridVM.FilterToolBarControl.ColumnFilterControl.ColumnFilterChanged += FilterToolBarControl_ColumnFilterChanged;
                    PlatformConfigurationMessageBusFactory.PlatformConfigurationMessageBus.SubscribeMessages(_gridVM.FilterToolBarControl);
                }
                PlatformConfigurationMessageBusFactory.PlatformConfigurationMessageBus.SubscribeMessages(_gridVM);
            }
        }

        /// <summary>
        /// Finds the column by comparing its header text with the event's column name, then sets it
        /// to Visible or Collapsed according to IsVisible. Only the first column with that header
        /// changes.
        /// </summary>
        private void FilterToolBarControl_ColumnFilterChanged(object sender, ColumnFilterChangedEventArgs e)
        {
            if (e.IsVisible)
            {
                this.qGrid.Columns[this.qGrid.Columns.IndexOf(this.qGrid.Columns.FirstOrDefault(c => c.Header.ToString() == e.ColumnName))].Visibility = Visibility.Visible;
            }
            else
            {
                this.qGrid.Columns[this.qGrid.Columns.IndexOf(this.qGrid.Columns.FirstOrDefault(c => c.Header.ToString() == e.ColumnName))].Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Replaces a generated NodeTreeNodeTechTreeNV column with a template column. The new
        /// column keeps the header and the clipboard binding, uses the TechCellTemplate and
        /// TechCellEditingTemplate resources, and is 80 wide. Columns of other types stay as
        /// generated.
        /// </summary>
        private void QDataGrid_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            if (e.PropertyType == typeof(NodeTreeNodeTechTreeNV))
            {
                var datagrid = sender as DataGrid;
                var column = new DataGridTemplateColumn();
                column.Header = e.Column.Header;
                column.CellTemplate = (DataTemplate)datagrid.Resources["TechCellTemplate"];
                column.CellEditingTemplate= (DataTemplate)datagrid.Resources["TechCellEditingTemplate"];
                column.ClipboardContentBinding = e.Column.ClipboardContentBinding;
                e.Column = column;
                e.Column.Width = 80;
            }
        }
    }
}
