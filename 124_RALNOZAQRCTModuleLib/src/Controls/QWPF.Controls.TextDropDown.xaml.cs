/*
 * Shows a unit as text that turns into a drop-down list when clicked, and reports the chosen unit
 * to listeners. InitializeControls must run first: it builds a TextDropDownModel holding a
 * QComboBoxViewModel filled from a dictionary, binds the text block to that model, binds the combo
 * box's selected value, item and index to the combo model, and then selects the default index. A
 * single click on the text shows and opens the combo box. A selection copies the chosen display
 * name into the text, hides the combo box and raises UnitSelectionChanged. Closing the list
 * without choosing only hides the combo box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using RALNOZA.WPF.Controls.CustomControls;
using RALNOZA.QRCT.ModuleLib.Helpers;

namespace RALNOZA.QRCT.ModuleLib.Controls
{
    public partial class TextDropDown : UserControl
    {
        #region Event

        public delegate void UnitSelectionEventHandler(object sender, UnitSelectionEventArgs args);
        /// <summary>
        /// Raised after each handled selection, carrying the combo model's ValueSelected string.
        /// </summary>
        public event UnitSelectionEventHandler UnitSelectionChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Null until InitializeControls runs, and the selection handler and OnUnitSelectionChanged
        /// both read it.
        /// </summary>
        private TextDropDownModel ControlViewModel { get; set; }

        #endregion
        #region Event handlers

        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {          
            // Only single clicks open the list; a double click arrives with ClickCount 2 and is
            // ignored.
            if (e.ClickCount == 1)
            {
                cmbChoices.Visibility = Visibility.Visible;               
                cmbChoices.IsDropDownOpen = true;
            }

        }

        private void Combo_SelectionChanged(object sender, EventArgs e)
        {
            // Any exception here is caught and dropped, for example a selection made before
            // InitializeControls has set ControlViewModel.
            try
            {
                ComboBox comboBoxSender = sender as ComboBox;
                QComboBoxViewModel data = comboBoxSender.DataContext as QComboBoxViewModel;

                // Gives the selected item's DisplayMember, or an empty string when no
                // QComboBoxItem is selected.
                ControlViewModel.ControlTextBlockModel = data.GetSelectedItemName();
                comboBoxSender.Visibility = Visibility.Collapsed;               
                OnUnitSelectionChanged();
            }
            catch (Exception) 
            {
            }
        }

        private void Combo_DropDownClosed(object sender, EventArgs e)
        {

            try
            {
                ComboBox comboBoxSender = sender as ComboBox;
                comboBoxSender.Visibility = Visibility.Collapsed;                
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region Constructor

        public TextDropDown()
        {
            InitializeComponent();
        }

        #endregion
        #region Functions 

        public void InitializeControls<Key, Value>(Dictionary<Key, Value> unitList, int defaultSelectedIndex)
        {
            try
            {
                if (null == unitList)
                    throw new ArgumentNullException("Input list is Null");

                // This also rejects every empty dictionary, since no index lies between 0 and
                // Count-1; with three units, only 0 to 2 pass.
                if (defaultSelectedIndex < 0 || defaultSelectedIndex >= unitList.Count)
                    throw new ArgumentException("Selected index out of range");

                ControlViewModel = new TextDropDownModel();

                ControlViewModel.ControlComboBoxModel = new QComboBoxViewModel();
                txbDisplay.DataContext = ControlViewModel;

                //Populate the Combo box model data
                ControlViewModel.ControlComboBoxModel.SetComboBoxDataContext<Key, Value>(unitList);

                //Bind the QComboBoxItems list to Combo box item source
                cmbChoices.DataContext = ControlViewModel.ControlComboBoxModel;                
                // Items are added before the bindings are made, so the default index set at the
                // end refers to an existing entry.
                cmbChoices.ItemsSource = ControlViewModel.ControlComboBoxModel.QComboBoxItems;
                cmbChoices.DisplayMemberPath = "DisplayMember";
                cmbChoices.SelectedValuePath = "ValueMember";

                //Bind the ValueSelected to the Combo box SelectedValue property
                Binding valueSelected = new Binding("ValueSelected");
                valueSelected.Source = ControlViewModel.ControlComboBoxModel;
                cmbChoices.SetBinding(ComboBox.SelectedValueProperty, valueSelected);

                //Bind the ItemSelected to the Combo box SelectedItem property
                Binding itemSelected = new Binding("ItemSelected");
                itemSelected.Source = ControlViewModel.ControlComboBoxModel;
                cmbChoices.SetBinding(ComboBox.SelectedItemProperty, itemSelected);

                //Bind the IndexSelected to the Combo box SelectedIndex property
                Binding indexSelected = new Binding("IndexSelected");
                indexSelected.Source = ControlViewModel.ControlComboBoxModel;
                cmbChoices.SetBinding(ComboBox.SelectedIndexProperty, indexSelected);

                // Set last, so that through the SelectedIndex binding it selects the default
                // entry; index 1 picks the second pair in the dictionary's enumeration order.
                ControlViewModel.ControlComboBoxModel.IndexSelected = defaultSelectedIndex;
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// signal thats unit selection changed
        /// </summary>
        protected void OnUnitSelectionChanged() 
        {
            if (null != UnitSelectionChanged)
                UnitSelectionChanged(this,new UnitSelectionEventArgs(ControlViewModel.ControlComboBoxModel.ToString()));
        }
        #endregion
    }
}
