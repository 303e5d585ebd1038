/*
 * Builds this control's whole visual layout in code. The layout is a two-column grid with the test
 * tree on the left and, on the right, an expander holding a tab control of registry, properties,
 * parameters, notes and loop setup tabs, with each control's events wired to this class's
 * handlers. The test tree and registry tree get item templates built from element factories, and
 * the name text boxes in those templates subscribe to visibility changes once they load. Several
 * tabs host Windows Forms controls through WindowsFormsHost.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms.Integration;
using System.Windows.Input;


namespace RALNOZA.QTMApplication
{

    public partial class TTDWpfTreeView : UserControl, INotifyPropertyChanged
    {

        /// <summary>
        /// Built once when the type initializes by appending a fixed prefix to the user's
        /// application data path, so a later change to that path is not picked up.
        /// </summary>
        static string TEMP_DECOMPRESS_TREE_FILE_TEMPLATE_NAME = System.Windows.Forms.Application.UserAppDataPath +
                                                                 @"\tmp_DecompressTree_";
        static string XMLTreeFileName = "";


        public delegate void AddRecentFileHandler(string filename);

        public delegate void LinkedFileFoundEventHandler(Object sender, string LinkedFileName, string linkedConfigFile);
        public delegate void TestTreeFocusChanged(bool focused);

        public delegate void UpdateWindowNameHandler(string name);

        private delegate void OnGetTestCasesDelegate(object sender, QTMInterface.GetTestCasesEventArgs e);


        enum NodeState { Passed, Failed, Aborted, Stopped, Running, Exception };


        #region Layout

        /// <summary>
        /// The _contentLoaded guard makes every call after the first return at once, so controls
        /// are never rebuilt and handlers are never attached twice. The grid becomes Content only
        /// after all its children and tabs are in place.
        /// </summary>
        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;

            WpfTreeView = this;

            TreeGrid = new Grid();
            TreeGrid.MouseDown += TreeGrid_MouseDown;

            treeViewColumn = new ColumnDefinition();
            treePropertiesColumn = new ColumnDefinition();
            TreeGrid.ColumnDefinitions.Add(treeViewColumn);
            TreeGrid.ColumnDefinitions.Add(treePropertiesColumn);

            // Test tree
            testTreeView = new TreeView();
            testTreeView.PreviewKeyDown += testTreeView_PreviewKeyDown;
            testTreeView.SelectedItemChanged += testTreeView_SelectedItemChanged;
            testTreeView.AddHandler(TreeViewItem.SelectedEvent, new RoutedEventHandler(testTreeView_ItemSelected));
            testTreeView.AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(testTreeView_Expanded));
            testTreeView.AddHandler(TreeViewItem.CollapsedEvent, new RoutedEventHandler(testTreeView_Collapsed));
            testTreeView.MouseDoubleClick += testTreeView_MouseDoubleClick;
            testTreeView.PreviewMouseDown += testTreeViewItem_PreviewMouseDown;
            testTreeView.Drop += testTreeView_Drop;
            testTreeView.DragOver += testTreeView_DragOver;
            testTreeView.DragLeave += testTreeView_DragLeave;
            testTreeView.MouseMove += testTreeView_MouseMove;
            testTreeView.ContextMenuOpening += testTreeView_ContextMenuOpening;
            testTreeView.GotFocus += testTreeView_GotFocus;
            testTreeView.LostFocus += testTreeView_LostFocus;
            testTreeView.ItemTemplate = createTestTreeItemTemplate();
            Grid.SetColumn(testTreeView, 0);
            TreeGrid.Children.Add(testTreeView);

            // Properties area
            TreePropertiesExpander = new Expander();
            TreePropertiesExpander.Collapsed += TreePropertiesExpander_Collapsed;
            TreePropertiesExpander.Expanded += TreePropertiesExpander_Expanded;
            Grid.SetColumn(TreePropertiesExpander, 1);
            TreeGrid.Children.Add(TreePropertiesExpander);

            treeViewSubTabControl = new TabControl();
            treeViewSubTabControl.GotFocus += treeViewSubTabControl_GotFocus;
            treeViewSubTabControl.SelectionChanged += treeViewSubTabControl_SelectionChanged;
            TreePropertiesExpander.Content = treeViewSubTabControl;

            // Registry tab
            tabItemTreeRegistry = new TabItem();
            tabItemTreeRegistry.GotFocus += RegistryTab_GotFocus;
            tabItemTreeRegistry.LostFocus += RegistryTab_LostFocus;

            treeRegistry = new TreeView();
            treeRegistry.MouseMove += treeRegistry_MouseMove;
            treeRegistry.MouseDown += treeRegistry_MouseDown;
            treeRegistry.GotFocus += treeRegistry_GotFocus;
            treeRegistry.LostFocus += treeRegistry_LostFocus;
            treeRegistry.AddHandler(TreeViewItem.SelectedEvent, new RoutedEventHandler(treeRegistry_Selected));
            treeRegistry.ItemTemplate = createRegistryItemTemplate();
            treeRegistry.ContextMenu = createRegistryContextMenu();
            tabItemTreeRegistry.Content = treeRegistry;
            treeViewSubTabControl.Items.Add(tabItemTreeRegistry);

            // Properties tab
            tabItemProperties = new TabItem();
            tabItemProperties.GotFocus += PropertiesTab_GotFocus;
            tabItemProperties.LostFocus += PropertiesTab_LostFocus;

            ttdPropViewWinFormsHost = new WindowsFormsHost();
            ttdPropView = new TTDPropView();
            ttdPropViewWinFormsHost.Child = ttdPropView;
            tabItemProperties.Content = ttdPropViewWinFormsHost;
            treeViewSubTabControl.Items.Add(tabItemProperties);

            // Parameters tab
            tabItemParameters = new TabItem();
            tabItemParameters.GotFocus += ParametersTab_GotFocus;
            tabItemParameters.LostFocus += ParametersTab_LostFocus;

            DockPanel parametersPanel = new DockPanel();

            paramPluginComboBox = new ComboBox();
            paramPluginComboBox.SelectionChanged += paramPluginComboBox_SelectionChanged;
            paramPluginComboBox.PreviewMouseDown += OnMouseDown;
            DockPanel.SetDock(paramPluginComboBox, Dock.Top);
            parametersPanel.Children.Add(paramPluginComboBox);

            paramPluginsTabControl = new TabControl();
            paramPluginsTabControl.SelectionChanged += paramPluginsTabControl_SelectionChanged;

            ttdParameterView = new TTDParameterView();
            TabItem parameterViewTab = new TabItem();
            parameterViewTab.Content = ttdParameterView;
            paramPluginsTabControl.Items.Add(parameterViewTab);
            parametersPanel.Children.Add(paramPluginsTabControl);

            tabItemParameters.Content = parametersPanel;
            treeViewSubTabControl.Items.Add(tabItemParameters);

            // Notes tab
            tabItemNotes = new TabItem();

            notesWinFormsHost = new WindowsFormsHost();
            ttdNotes = new TTDNotes();
            notesWinFormsHost.Child = ttdNotes;
            tabItemNotes.Content = notesWinFormsHost;
            treeViewSubTabControl.Items.Add(tabItemNotes);

            // Loop setup tab
            tabItemLoopSetup = new TabItem();
            tabItemLoopSetup.GotFocus += LoopTab_GotFocus;
            tabItemLoopSetup.LostFocus += LoopTab_LostFocus;

            loopSetupWinFormsHost = new WindowsFormsHost();
            ttdLoopView = new TTDLoopView();
            loopSetupWinFormsHost.Child = ttdLoopView;
            tabItemLoopSetup.Content = loopSetupWinFormsHost;
            treeViewSubTabControl.Items.Add(tabItemLoopSetup);

            this.Content = TreeGrid;
        }

        /// <summary>
        /// The factories only describe a visual tree, so WPF builds a fresh StackPanel, CheckBox
        /// and TextBox with these handlers for each item it realizes.
        /// </summary>
        private DataTemplate createTestTreeItemTemplate()
        {
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            panel.AddHandler(UIElement.MouseLeaveEvent, new MouseEventHandler(testTreeViewItem_StackPanel_MouseLeave));

            FrameworkElementFactory checkBox = new FrameworkElementFactory(typeof(CheckBox));
            checkBox.AddHandler(ToggleButton.CheckedEvent, new RoutedEventHandler(CheckBox_Checked));
            checkBox.AddHandler(ToggleButton.UncheckedEvent, new RoutedEventHandler(CheckBox_Unchecked));
            // Being a tunnelling preview event, this handler runs before the check box reacts to
            // the press.
            checkBox.AddHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(CheckBox_PreviewMouseLeftButtonDown));
            panel.AppendChild(checkBox);

            FrameworkElementFactory nameEditTextBox = new FrameworkElementFactory(typeof(TextBox));
            nameEditTextBox.AddHandler(UIElement.KeyDownEvent, new KeyEventHandler(TestNameEditTextBox_KeyDown));
            nameEditTextBox.AddHandler(UIElement.LostKeyboardFocusEvent, new KeyboardFocusChangedEventHandler(TestNameEditTextBox_LostKeyboardFocus));
            nameEditTextBox.AddHandler(UIElement.LostFocusEvent, new RoutedEventHandler(TestNameEditTextBox_LostFocus));
            // Loaded is raised for each generated text box, which is the first point where the
            // live instance is available.
            nameEditTextBox.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(TestNameEditTextBox_Loaded));
            panel.AppendChild(nameEditTextBox);

            DataTemplate template = new DataTemplate();
            template.VisualTree = panel;
            return template;
        }

        private void TestNameEditTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                // Loaded can be raised more than once for the same element, for example after it
                // is unloaded and reloaded. Removing the handler before adding it keeps exactly
                // one subscription per text box.
                textBox.IsVisibleChanged -= TestNameEditTextBox_IsVisibleChanged;
                textBox.IsVisibleChanged += TestNameEditTextBox_IsVisibleChanged;
            }
        }

        private DataTemplate createRegistryItemTemplate()
        {
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            panel.AddHandler(UIElement.MouseLeaveEvent, new MouseEventHandler(registryTreeViewItem_StackPanel_MouseLeave));

            FrameworkElementFactory nameEditTextBox = new FrameworkElementFactory(typeof(TextBox));
            nameEditTextBox.AddHandler(UIElement.KeyDownEvent, new KeyEventHandler(RegistryContainerNameEditTextBox_KeyDown));
            nameEditTextBox.AddHandler(UIElement.LostFocusEvent, new RoutedEventHandler(RegistryContainerNameEditTextBox_LostFocus));
            nameEditTextBox.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(RegistryContainerNameEditTextBox_Loaded));
            panel.AppendChild(nameEditTextBox);

            DataTemplate template = new DataTemplate();
            template.VisualTree = panel;
            return template;
        }

        private void RegistryContainerNameEditTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                // Same remove-then-add step as the test tree template, so a reloaded registry text
                // box keeps a single handler.
                textBox.IsVisibleChanged -= RegistryContainerNameEditTextBox_IsVisibleChanged;
                textBox.IsVisibleChanged += RegistryContainerNameEditTextBox_IsVisibleChanged;
            }
        }

        private ContextMenu createRegistryContextMenu()
        {
            ContextMenu menu = new ContextMenu();
            // Fourteen items are created with no header set here, and all of them share one click
            // handler.
            for (int i = 0; i < 14; i++)
            {
                MenuItem menuItem = new MenuItem();
                menuItem.Click += RegistryTreeContextMenuItem_Click;
                menu.Items.Add(menuItem);
            }
            return menu;
        }

        #endregion Layout

    }

}
