/*
 * Code-behind for the tree icon legend dialog, which builds its view and binds it to a new
 * LegendItemsViewModel.
 */
using RALNOZA.QTMApplication.Application.TreeView;

namespace RALNOZA.QTMApplication.Dialogs
{
    /// <summary>
    /// Interaction logic for TreeIconLegenDialog.xaml
    /// </summary>
    public partial class TreeIconLegenDialog
    {
        public TreeIconLegenDialog()
        {
            InitializeComponent();
            this.DataContext = new LegendItemsViewModel();
        }
    }
}
