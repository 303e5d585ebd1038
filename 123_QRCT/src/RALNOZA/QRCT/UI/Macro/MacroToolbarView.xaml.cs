/*
 * Builds the toolbar's controller, command layer and view model when the view first loads, and
 * sets the view model as its DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Macro;

namespace RALNOZA.QRCT.UI.Macro
{
    /// <summary>
    /// Interaction logic for MacroToolbarView.xaml
    /// </summary>
    public partial class MacroToolbarView : UserControl
    {
        MacroToolbarVM viewModel;

        public MacroToolbarView()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(MacroToolbarView_Loaded);
        }

        private void MacroToolbarView_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once, for example when the control is reattached. The null
            // check keeps the same view model and its macro state.
            if (viewModel == null)
            {
                var macroEngineController = new MacroEngineController();
                var macroToolbarCommands = new MacroToolbarCommands(macroEngineController);
                viewModel = new MacroToolbarVM(macroEngineController, macroToolbarCommands);
                this.DataContext = viewModel;
            }
        }
    }
}
