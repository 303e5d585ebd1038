/*
 * Shows the categories and chips for one target and a panel of technology groups, each holding
 * palette controls, and narrows what is visible by search text and search option or by chip
 * selection. A SELECTION_POPULATE_CATEGORIES_FOR_TARGET message sets selectedTarget and refills
 * the category and chip lists. Choosing a category rebuilds the panel from GetTechnologyControls
 * and then republishes the chip choice. While loaded, the control is itself a bus subscriber, so
 * OnMessage hides controls the chip does not support. When module creation finishes, the loader is
 * hidden and, if any module loaded, the saved category, chipset and tabs are restored once.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;

using RALNOZA.WPF.Controls.CustomControls;
using RALNOZA.QRCT.UI.Controls;
using RALNOZA.QRCT.UI.Controls.Shared;
using RALNOZA.QRCT.UI.Interfaces;
using RALNOZA.WPF.Controls.CustomControls.Interfaces;

using RALNOZA.QRCT.UI.Messages;
using RALNOZA.QRCT.ModuleLib.Constants;
using static RALNOZA.QRCT.ModuleLib.Constants.ChipSelection;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Messages.Panel;
using RALNOZA.QRCT.ModuleLib.Messages.Global;
using RALNOZA.QRCT.ModuleLib.MessageBus;
using RALNOZA.QRCT.ModuleLib.Module;
using System.ComponentModel;
using RALNOZA.QRCT.ModuleLib.Logging;
using RALNOZA.QRCT.ModuleLib.Utilities;

namespace RALNOZA.QRCT.UI
{
    public partial class SelectionControl : QUserControl, IMainWindowControl, ISubscriber<MessageChipSelectionChanged>
    {
        #region Data Member

        /// <summary>
        /// Cache from category name to its built technology groups. It is filled only after module
        /// creation has completed, and never for the custom XML category, so those groups are
        /// rebuilt on every visit. LoadedIQRCTControls and RestoreTabs see only controls held here.
        /// </summary>
        private Dictionary<string, List<TechnologyControl>> m_categoryToTechnologyControlMap;
        /// <summary>
        /// Set only from the target message and used both to filter the chip list and to look up
        /// the Category object that is published with a chip change.
        /// </summary>
        private ApplicationConstants.QRCTTargetType selectedTarget = default;
        /// <summary>
        /// Becomes true when ModuleCreationCompleted fires. Until then GetTechnologyControls builds
        /// groups without caching them.
        /// </summary>
        private bool isModuleCreationCompleted = false;
        /// <summary>
        /// Makes sure the category and chipset saved in the user configuration are applied at most
        /// once.
        /// </summary>
        private bool _isUpdatedFromConfig = false;

        #endregion

        #region Interface Members

        public ControlArea ControlArea => ControlArea.Selection;

        /// <summary>
        /// Flattens the cache into one list: every category, then every technology group, then
        /// every palette control's QRCTControl. A new list is built on each get, so callers that
        /// read it in a loop rebuild it on every pass.
        /// </summary>
        public IList<IQRCTControlEx<UserControl>> LoadedIQRCTControls
        {
            get
            {
                List<IQRCTControlEx<UserControl>> controls = new List<IQRCTControlEx<UserControl>>();
                foreach (var keyValuePair in m_categoryToTechnologyControlMap)
                {
                    List<TechnologyControl> technologyControlList = keyValuePair.Value;

                    foreach (TechnologyControl technologyControl in technologyControlList)
                    {
                        List<PaletteQRCTControl> paletteControls = technologyControl.QRCTControlList;
                        foreach (var palleteCtrl in paletteControls)
                        {
                            controls.Add(palleteCtrl.QRCTControl);
                        }
                    }
                }
                
                return controls;
            }
        }

        #endregion

        #region IMainWindowControl Event Handling

        /// <summary>
        /// EventHandler for category selection changed event of the category comboBox
        /// </summary>
        /// <param name="sender">Resource which invoked the event</param>
        /// <param name="e">SelectionChangedEventArgs</param>
        private void category_selection_changed(object sender, SelectionChangedEventArgs e)
        {
            // Also called directly with null arguments after a custom XML refresh. It returns
            // early when no category is selected, for example right after PopulateCategories has
            // cleared the items.
            if (cmbCategories == null || cmbCategories.SelectedValue == null)
                return;

            string categoryName = cmbCategories.SelectedValue.ToString();

            // The refresh button is shown only for the custom XML category, and the name is
            // matched without regard to case.
            if (ApplicationConstants.CUSTOM_XML_CATEGORY_NAME.Equals(categoryName, StringComparison.InvariantCultureIgnoreCase))
            {
                refreshCustomXml.Visibility = Visibility.Visible;
            }
            else
            {
                refreshCustomXml.Visibility = Visibility.Collapsed;
            }
            // Order matters here. The panel is rebuilt first, then the current chip is republished
            // so OnMessage filters the new controls, and only then is the chip combo enabled or
            // disabled to match the category.
            RepopulateCommands(categoryName);
            // chip_selection_changed ignores both of its arguments, so null is passed for each.
            chip_selection_changed(null, null);
            UpdateChipSelectionEnabled();
        }

        private void click_customxml_refresh(object sender, RoutedEventArgs e)
        {
            // Invoke at Send priority runs synchronously, so the loader is already showing before
            // the reload is queued.
            Application.Current.Dispatcher.Invoke(() =>
            {
                StartUILoading();
            }, DispatcherPriority.Send);

            // Queued at Background priority, the reload runs later on the UI thread, which lets
            // the loader render first.
            DispatcherOperation _operation = Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                ModuleFactory.ModuleController.LoadCustomXML();
            }), DispatcherPriority.Background);

            // Completed is raised after LoadCustomXML has run, which hides the loader and rebuilds
            // the panel.
            _operation.Completed += refresh_CustomXml_Completed;
        }

        private void refresh_CustomXml_Completed(object sender, EventArgs e)
        {
            // Re-enables the control through a queued call, so this happens after the current
            // dispatcher work finishes.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                EndUILoading(canEnable: true);
            }));
            // The custom XML category is never cached, so re-running category selection makes
            // GetTechnologyControls rebuild the panel from the reloaded module data.
            category_selection_changed(null, null);
        }

        /// <summary>
        /// Always hides the loader and shows the expander. When canEnable is false, IsEnabled and
        /// the category combo are left exactly as they were.
        /// </summary>
        private void EndUILoading(bool canEnable)
        {
            loader.Visibility = Visibility.Collapsed;
            techExpander.Visibility = Visibility.Visible;

            if (canEnable)
            {
                IsEnabled = true;
                cmbCategories.IsEnabled = true;
            }            
        }

        /// <summary>
        /// Mirror of EndUILoading: it hides the expander, shows the loader and disables the whole
        /// control, including the category combo.
        /// </summary>
        private void StartUILoading()
        {
            techExpander.Visibility = Visibility.Collapsed;
            loader.Visibility = Visibility.Visible;

            IsEnabled = false;
            cmbCategories.IsEnabled = false;
        }

        /// <summary>
        /// Changing the search option reapplies the filter using the current search text.
        /// </summary>
        void search_Selection_Changed(object sender, SelectionChangedEventArgs e)
        {
            ShowMatchingResults(txtSearchBox.Text);
        }

        /// <summary>
        /// Every keystroke in the search box reapplies the filter with the current search option.
        /// </summary>
        void search_String_Changed(object sender, TextChangedEventArgs e)
        {
            ShowMatchingResults(txtSearchBox.Text);
        }

        /// <summary>
        /// EventHandler for chip selection changed event of the chip comboBox
        /// </summary>
        /// <param name="sender">Resource which invoked the event</param>
        /// <param name="e">SelectionChangedEventArgs</param>
        private void chip_selection_changed(object sender, SelectionChangedEventArgs e)
        {
            // Turns the chip combo's display text back into a chip value so it can be published.
            string cmbChipsSelection = null;
            if (cmbChipset.SelectedItem != null)
            {
                cmbChipsSelection = cmbChipset.SelectedItem.ToString();
            }

            Type chipEnumType = typeof(QRCTChipType);
            //convert the selected text to enumeration
            if (cmbChipset.SelectedItem != null)
            {
                try
                {
                    List<Category> categories = ModuleFactory.ModuleController.GetCategoriesForTarget(selectedTarget);
                    // The Category is found by comparing names with the selected category text.
                    // When nothing matches, it is null, and the message is still published with a
                    // null category.
                    Category category = categories.FirstOrDefault(_category => _category.Name == cmbCategories.SelectedItem?.ToString());

                    QRCTChipType chipType = null;
                    if (cmbChipsSelection != null)
                    {
                        if (chipType == null)
                        {
                            // The lookup tries QRCTChipType first, then QRCTModemChipType, then
                            // QRCTWLANChipType. The first family whose DisplayValue equals the
                            // text exactly is the one used.
                            chipType = EnumerationClass.GetAll<QRCTChipType>().FirstOrDefault(x => string.Equals(x.DisplayValue, cmbChipsSelection));
                        }

                        if (chipType == null)
                        {
                            chipType = EnumerationClass.GetAll<QRCTModemChipType>().FirstOrDefault(x => string.Equals(x.DisplayValue, cmbChipsSelection));
                        }

                        if (chipType == null)
                        {
                            chipType = EnumerationClass.GetAll<QRCTWLANChipType>().FirstOrDefault(x => string.Equals(x.DisplayValue, cmbChipsSelection));
                        }
                    }

                    // Any exception from the lookup or from publishing is swallowed by the empty
                    // catch, and in that case no message goes out.
                    MessageChipSelectionChanged message = new MessageChipSelectionChanged(selectedTarget, category, chipType);
                    MessageBusFactory.MessageBus.PublishMessage(message);
                }
                catch
                {
                }
            }
        }

        #endregion

        /// <summary>
        /// Class constructor
        /// </summary>
        public SelectionControl()
        {
            // Must run before anything else in the constructor, because it creates the named XAML
            // elements and the cache that later handlers use.
            InitializeClassMembers();

            //Subscribe to each module initialization, to populate commands (Also applicable to custom configuration)
            ModuleFactory.ModuleController.ModuleCreationCompleted += ModuleController_ModuleCreationCompleted;

            // Loaded and Unloaded pair up the bus subscription and the header handler, so each is
            // active only while the control is in the visual tree.
            this.Loaded += SelectionControl_Loaded;
            this.Unloaded += SelectionControl_Unloaded;
        }

        private void ModuleController_ModuleCreationCompleted(object sender, ModulesCreatedEventArgs e)
        {
            // If no module loaded, the loader is still hidden, but the control is not re-enabled.
            EndUILoading(canEnable: e.IsAnyModuleLoaded);
            isModuleCreationCompleted = true;
            if (e.IsAnyModuleLoaded)
            {
                // Restoring the saved selection and tabs needs loaded modules. This happens only
                // once, because the handler detaches itself below.
                SetTargetAndChipsetSelection();
                RestoreTabs();
            }
            
            ModuleFactory.ModuleController.ModuleCreationCompleted -= ModuleController_ModuleCreationCompleted;
        }

        /// <summary>
        /// For each saved command tab, then each saved log tab, looks for a cached control with the
        /// same Technology and DisplayName and asks the host to show it. A saved tab with no match
        /// in the cache is skipped.
        /// </summary>
        private void RestoreTabs()
        {
            foreach (var tab in ConfigFactory.ConfigManager.Config.UserConfigurationSettings.CommandTabs)
            {
                var control = LoadedIQRCTControls.FirstOrDefault(_ctrl => 
                                                                     _ctrl.Technology == tab.Technology
                                                                     && _ctrl.DisplayName == tab.DisplayName);

                if(control != null)
                InitiateMessageSend(ControlArea.Command, "SHOW_COMMAND", control);
            }

            foreach (var tab in ConfigFactory.ConfigManager.Config.UserConfigurationSettings.LogTabs)
            {
                var control = LoadedIQRCTControls.FirstOrDefault(_ctrl => _ctrl.Technology == tab.Technology
                                                                                                && _ctrl.DisplayName == tab.DisplayName);
                if (control != null)
                    InitiateMessageSend(ControlArea.Log, "SHOW_LOGS", control);
            }
        }

        private void SelectionControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Stops OnMessage from receiving chip changes while the control is out of the tree.
            MessageBusFactory.MessageBus.UnsubscribeMessages(this);
            techContainer.Header.MouseDown -= Header_MouseDown;
        }

        private void SelectionControl_Loaded(object sender, RoutedEventArgs e)
        {
            MessageBusFactory.MessageBus.SubscribeMessages(this);
            // The header handler is attached on every Loaded and detached on Unloaded, so it is
            // attached once at a time.
            techContainer.Header.MouseDown += Header_MouseDown;
        }

        /// <summary>
        /// Clicking the technology header asks the navigation area to toggle the expander and
        /// passes it the height the control needs while collapsed.
        /// </summary>
        private void Header_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if(InitiateMessageSend != null)
            {
                InitiateMessageSend(ControlArea.Navigation, "TOGGLE_SELECTION_CONTROL_EXPANDER", GetMinimumHeightForSelectionControl(techContainer.Header));
            }
        }

        #region IQCNCPanel Interface Implementation

        /// <summary>
        /// Supplied by the host window. This control uses it to send SHOW_COMMAND, SHOW_LOGS and
        /// expander toggle requests.
        /// </summary>
        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        /// <summary>
        /// Handles incoming message from other windows/panels
        /// </summary>
        /// <param name="messageType">Type of the message</param>
        /// <param name="suppliedData">Supplied data with the message</param>
        /// <returns>Responds back with acknowledgement</returns>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // No branch changes this value, so every message is answered with false.
            bool toReturn = false;

            switch (messageType)
            {
                case "SELECTION_POPULATE_CATEGORIES_FOR_TARGET":
                    // The target name is parsed without regard to case. Enum.Parse throws if the
                    // text names no QRCTTargetType member.
                    selectedTarget = (ApplicationConstants.QRCTTargetType)Enum.Parse(typeof(ApplicationConstants.QRCTTargetType), suppliedData.ToString(), true);
                    // Categories are refilled before chips. The category list ends with no
                    // selection, so the panel is not rebuilt until a category is chosen.
                    PopulateCategories(selectedTarget);
                    RepopulateChips();
                    break;

                case "MAIN_WINDOW_CLOSED":
                    // Saves the current choices when the main window closes, so
                    // SetTargetAndChipsetSelection can restore them at the next start.
                    UpdateTargetAndChipsetSelection();
                    break;
            }
            return toReturn;
        }
        #endregion

        #region Class methods

        /// <summary>
        /// Initializes the class member
        /// </summary>
        private void InitializeClassMembers()
        {
            // Creates the named elements, such as cmbChipset and pnlCommands, that every other
            // member uses.
            InitializeComponent();

            m_categoryToTechnologyControlMap = new Dictionary<string, List<TechnologyControl>>();

            // This is the first attachment. RepopulateChips detaches and reattaches the handler
            // around each refill.
            cmbChipset.SelectionChanged += chip_selection_changed;
        }

        private void PopulateCategories(ApplicationConstants.QRCTTargetType currTarget)
        {
            // Handlers are detached so that clearing and refilling the items does not run category
            // selection or search on a half-built list. Removing a handler that is not attached
            // does nothing.
            cmbCategories.SelectionChanged -= category_selection_changed;
            cmbSearchBox.SelectionChanged -= search_Selection_Changed;

            cmbCategories.Items.Clear();

            List<Category> categories = ModuleFactory.ModuleController.GetCategoriesForTarget(currTarget);
            foreach (Category category in categories)
            {
                cmbCategories.Items.Add(category.Name);
            }

            cmbCategories.SelectionChanged += category_selection_changed;
            cmbSearchBox.SelectionChanged += search_Selection_Changed;
        }

        /// <summary>
        /// Method to populate the commands on the select panel
        /// </summary>
        private void RepopulateCommands(string categoryName)
        {
            // Cached groups come back as the same instances, so they are removed here before being
            // added again.
            pnlCommands.Children.Clear();

            //FOR SELECTED CATEGORY
            List<TechnologyControl> technologyControlList = GetTechnologyControls(categoryName);

            //Add Commands to the UI
            foreach (TechnologyControl technologyControl in technologyControlList)
            {
                pnlCommands.Children.Add(technologyControl);
            }
        }

        /// <summary>
        /// Method to populate list of chip supported for the selected target
        /// </summary>
        private void RepopulateChips()
        {
            //Unregister the event 
            cmbChipset.SelectionChanged -= chip_selection_changed;
            // A default chip is selected only when the combo had no items before, which means the
            // first time it is filled.
            bool setDefaultSelection = false;

            if (cmbChipset.ItemsSource == null || cmbChipset.ItemsSource.OfType<object>().Count() == 0)
            {
                setDefaultSelection = true;
            }

            List<string> chipList = new List<string>();
            // Each chip family is filtered to the values that list the current target. The final
            // chipList.Sort() then orders all display values alphabetically, so the per-family
            // ordering does not survive. A display value shared by two families appears twice.
            chipList.AddRange(EnumerationClass.GetAll<QRCTChipType>()
               .Where(x => x._qrctTargetTypes.Contains(selectedTarget))
               .Select(x => x.DisplayValue)
               .OrderBy(x=>x)
               .ToList()); 

            chipList.AddRange(EnumerationClass.GetAll<QRCTModemChipType>()
               .Where(x => x._qrctTargetTypes.Contains(selectedTarget))
               .OrderBy(x => x.NumericValue)
               .Select(x => x.DisplayValue)
               .ToList());

            chipList.AddRange(EnumerationClass.GetAll<QRCTWLANChipType>()
               .Where(x => x._qrctTargetTypes.Contains(selectedTarget))
               .OrderBy(x => x.NumericValue)
               .Select(x => x.DisplayValue)
               .ToList());

            //Sort the list in ascending order
            chipList.Sort();
            // Assigned while the handler is detached, so any selection change caused by the new
            // source publishes nothing.
            cmbChipset.ItemsSource = chipList;

            //Register the event again
            cmbChipset.SelectionChanged += chip_selection_changed;

            // The handler is attached again at this point, so selecting index 0 runs
            // chip_selection_changed and publishes the first chip alphabetically.
            if (setDefaultSelection)
            {
                // Selects first tech on panel
                cmbChipset.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Stores the item text, or null when nothing is selected.
        /// </summary>
        private void UpdateTargetAndChipsetSelection()
        {
            ConfigFactory.ConfigManager.Config.UserConfigurationSettings.Category = cmbCategories.SelectedItem?.ToString();
            ConfigFactory.ConfigManager.Config.UserConfigurationSettings.Chipset = cmbChipset.SelectedItem?.ToString();
        }

        /// <summary>
        /// Does nothing when no Target is saved, and in that case it returns without setting the
        /// flag. The chip is set before the category so that the category handler, which this
        /// assignment triggers, republishes the restored chip.
        /// </summary>
        private void SetTargetAndChipsetSelection()
        {
            if (!_isUpdatedFromConfig)
            {
                if (string.IsNullOrEmpty(ConfigFactory.ConfigManager.Config.UserConfigurationSettings.Target))
                {
                    return;
                }
                if (!string.IsNullOrEmpty(ConfigFactory.ConfigManager.Config.UserConfigurationSettings.Chipset))
                {
                    cmbChipset.SelectedItem = ConfigFactory.ConfigManager.Config.UserConfigurationSettings.Chipset;
                }
                if (!string.IsNullOrEmpty(ConfigFactory.ConfigManager.Config.UserConfigurationSettings.Category))
                {
                    cmbCategories.SelectedItem = ConfigFactory.ConfigManager.Config.UserConfigurationSettings.Category;
                }
                _isUpdatedFromConfig = true;
            }
        }

        /// <summary>
        /// Example: when a category named "GSM" is selected, the chip combo is enabled. When there
        /// is no selection or the text is only whitespace, it is disabled.
        /// </summary>
        private void UpdateChipSelectionEnabled()
        {
            bool toEnable = false;

            if (cmbCategories.SelectedValue != null && !string.IsNullOrWhiteSpace(cmbCategories.SelectedValue.ToString()))
            {
                toEnable = true;
            }

            cmbChipset.IsEnabled = toEnable;
        }

        /// <summary>
        /// Method to get/build the technology specific user control
        /// </summary>
        /// <param name="categoryName">Category to get the command user controls for</param>
        /// <returns>Built controls for specified technology</returns>
        private List<TechnologyControl> GetTechnologyControls(string categoryName)
        {
            // On a cache hit, the stored list is returned as is. On a miss, one TechnologyControl
            // is built per technology, with one PaletteQRCTControl per control passed this
            // control.
            if (!m_categoryToTechnologyControlMap.ContainsKey(categoryName))
            {
                List<RALNOZA.QRCT.ModuleLib.Module.Technology> techList = ModuleFactory.ModuleController.GetCategory(categoryName).TechnologyList;
                
                List<TechnologyControl> controlList = new List<TechnologyControl>();

                //Add commands to the designated section
                if (techList.Any())
                {
                    foreach (var technology in techList)
                    {
                        TechnologyControl controlTemp = new TechnologyControl(technology.Name);
                        foreach (var control in technology.ControlList)
                        {
                                controlTemp.AddQRCTPaletteControl(new PaletteQRCTControl(control, this));
                        }
                        controlList.Add(controlTemp);
                    }
                // The list is cached only once modules are created, and only when the name is not
                // exactly CUSTOM_XML_CATEGORY_NAME. An empty technology list is never cached.
                if (isModuleCreationCompleted && !categoryName.Equals(ApplicationConstants.CUSTOM_XML_CATEGORY_NAME))
                        m_categoryToTechnologyControlMap.Add(categoryName, controlList);
                }
                return controlList;
            }
            else
                return m_categoryToTechnologyControlMap[categoryName];


        }

        private void ShowMatchingResults(string searchString)
        {
            // The search option is the text of the first TextBlock inside the Grid of the selected
            // ComboBoxItem. It is expected to be "All", "Commands", "Logs" or "Custom APIs".
            Grid selectedItemContent = (cmbSearchBox.SelectedValue as ComboBoxItem).Content as Grid;
            string searchOption = string.Empty;
            foreach (var child in selectedItemContent.Children)
            {
                if (child.GetType() == typeof(TextBlock))
                {
                    searchOption = (child as TextBlock).Text;
                    break;
                }
            }

            //Find the QControls from commands panel 

            foreach (UserControl childCtrl in pnlCommands.Children)
            {
                // Visibility set by the search replaces visibility set by chip filtering, and the
                // reverse. For example, "All" with empty text shows every control whatever chip is
                // selected.
                var currTechnologyControl = childCtrl as TechnologyControl;
                //Do the childs need to be shown based on the search option

                ShowFilteredItems(searchString, searchOption, currTechnologyControl);

                //Show/Hide the Tech panel based on the command is visible or not
                currTechnologyControl.Visibility = currTechnologyControl.QRCTControlList.Any(a => a.Visibility == Visibility.Visible) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        private void ShowFilteredItems(string searchString, string filterType, TechnologyControl currTechnologyControl)
        {
            // Every group that has controls is expanded, even when an unknown filter type leaves
            // its children unchanged.
            foreach (var child in currTechnologyControl.QRCTControlList)
            {
                currTechnologyControl.IsExpanded = true;
                var currControl = child.QRCTControl;
                switch (filterType)
                {
                    case ("All"):
                        {
                            // The match is a case-insensitive substring test on DisplayName, and
                            // empty text matches everything. Example: "tx" matches "Set TX Power".
                            var show = (!string.IsNullOrEmpty(searchString) ? currControl.DisplayName.ToLower().Contains(searchString.ToLower()) : true);
                            if (show)
                            {
                                child.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                child.Visibility = Visibility.Collapsed;
                            }
                            break;
                        }
                    case ("Commands"):
                        {
                            // Shows only Command controls. Example: "tx" under "Commands" shows a
                            // command "Set TX Power" but hides a log "TX Stats".
                            var show = (currControl.ControlType.Equals(ApplicationConstants.ControlType.Command)) ? (!string.IsNullOrEmpty(searchString) ? currControl.DisplayName.ToLower().Contains(searchString.ToLower()) : true) : false;
                            if (show)
                            {
                                child.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                child.Visibility = Visibility.Collapsed;
                            }
                            break;
                        }
                    case ("Logs"):
                        {
                            // Same test as for commands, but only Log controls can be shown.
                            var show = (currControl.ControlType.Equals(ApplicationConstants.ControlType.Log)) ? (!string.IsNullOrEmpty(searchString) ? currControl.DisplayName.ToLower().Contains(searchString.ToLower()) : true) : false;
                            if (show)
                            {
                                child.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                child.Visibility = Visibility.Collapsed;
                            }
                            break;
                        }
                    case ("Custom APIs"):
                        {
                            // Same test again, but only Custom controls can be shown.
                            var show = (currControl.ControlType.Equals(ApplicationConstants.ControlType.Custom)) ? (!string.IsNullOrEmpty(searchString) ? currControl.DisplayName.ToLower().Contains(searchString.ToLower()) : true) : false;
                            if (show)
                            {
                                child.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                child.Visibility = Visibility.Collapsed;
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Applies chip filtering to every palette control in the panel. ALL_CHIPSETS shows
        /// everything. For any other chip, each control is shown or collapsed on its own, and a
        /// group with no visible controls is collapsed.
        /// </summary>
        public void OnMessage(MessageChipSelectionChanged message)
        {
            // ALL_CHIPSETS shows every control and every group.
            if (message.ChipType == QRCTChipType.ALL_CHIPSETS)
            {
                foreach (UserControl childCtrl in pnlCommands.Children)
                {
                    var currTechnologyControl = childCtrl as TechnologyControl;
                    foreach (var paletteCtrl in currTechnologyControl.QRCTControlList)
                        paletteCtrl.Visibility = Visibility.Visible;
                    currTechnologyControl.Visibility = Visibility.Visible;
                }
            }
            else
            {
                foreach (UserControl childCtrl in pnlCommands.Children)
                {
                    var currTechnologyControl = childCtrl as TechnologyControl;
                    foreach (var paletteCtrl in currTechnologyControl.QRCTControlList)
                    {
                        var currControl = paletteCtrl.QRCTControl;
                        Visibility supportedChipVisibility = Visibility.Collapsed;

                        var currChipPanel = currControl as IQRCTChipPanel;
                        // A chip panel matches when its SupportedChips contains the chip or
                        // ALL_CHIPSETS.
                        if (currChipPanel != null && currChipPanel.SupportedChips.Any(_supportedChip => _supportedChip == message.ChipType || _supportedChip == QRCTChipType.ALL_CHIPSETS))
                        {
                            supportedChipVisibility = Visibility.Visible;
                        }

                        Visibility supportedChipFamilyVisibility = Visibility.Collapsed;
                        var currChipFamilyPanel = currControl as IQRCTChipFamilyPanel;
                        if (currChipFamilyPanel != null)
                        {
                            List<QRCTChipFamilyType> currQrctChipFamilyTypes = currChipFamilyPanel.SupportedChipFamilies.ToList();
                            // A chip family panel matches when the chips derived from its families
                            // include the published chip.
                            List<QRCTChipType> chipSetArray = ChipSelection.GetChipsForChipFamilies(currQrctChipFamilyTypes).ToList();
                            if (chipSetArray.Any(supportedChip => supportedChip == message.ChipType))
                            {
                                supportedChipFamilyVisibility = Visibility.Visible;
                            }
                        }

                        //if current panel is not chip enabled panel, consider it as valid panel
                        //if supported chip type or chip family is supported, then display the panel
                        //else collapse it
                        
                        if (currChipPanel == null && currChipFamilyPanel == null)
                        {
                            // A control that implements neither chip interface is always shown.
                            paletteCtrl.Visibility = Visibility.Visible;
                        }
                        else if (supportedChipVisibility == Visibility.Visible || supportedChipFamilyVisibility == Visibility.Visible)
                        {
                            paletteCtrl.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            paletteCtrl.Visibility = Visibility.Collapsed;
                        }
                    }

                    //Show/Hide the Tech panel based on the command is visible or not
                    currTechnologyControl.Visibility = currTechnologyControl.QRCTControlList.Any(a => a.Visibility == Visibility.Visible) ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns the bottom edge of the header measured from the top of this control, or 0 when
        /// there is no header. Example: a header at Y 12 with a height of 30 gives 42.
        /// </summary>
        private double GetMinimumHeightForSelectionControl(FrameworkElement selectionExpander)
        {
            if(selectionExpander != null)
            {
                Point relativeLocation = selectionExpander.TranslatePoint(new Point(0, 0), this);
                return relativeLocation.Y + selectionExpander.ActualHeight;
            }
            return 0;
        }
    }
}
