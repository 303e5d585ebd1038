/*
 * View model for a combo box that switches a tree NV item's values between hex and decimal
 * display. The list holds the two NumeralSystems constants, and the first selection follows the
 * item's ValuesInHex flag. Setting SelectedNumeralSystem raises a property change and then
 * OnNumeralSystemChanged with the new value, so subscribers can redraw values in the chosen base.
 */
using System;
using System.Collections.ObjectModel;
using PlatformConfiguration.NVItemControls;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Tree;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.TreeView
{
    /// <summary>
    /// Carries the newly selected numeral system string to OnNumeralSystemChanged handlers.
    /// </summary>
    public class NumeralSystemChangedEventArgs
    {
        public NumeralSystemChangedEventArgs(string NumeralSystem)
        {
            this.NumeralSystem = NumeralSystem;
        }

        public string NumeralSystem { get; private set; }
    }
    public class NumeralSystemsComboBoxVM : ViewModelBase
    {
        private TreeNvItem _treeNVItem;

        //Defines a bindable collection of radix numeral systems.
        private ObservableCollection<string> numeralSystemsList;
        //Defines the selected radix numeral via the current binding.
        private string selectedNumeralSystem;

        public NumeralSystemsComboBoxVM(TreeNvItem treeNVItem)
        {
            _treeNVItem = treeNVItem;
            InitializeComboBox();
        }

        private void InitializeComboBox()
        {
            numeralSystemsList = new ObservableCollection<string>();
            NumeralSystemsList.Add(NumeralSystems.HEX);
            NumeralSystemsList.Add(NumeralSystems.DECIMAL);
            if (_treeNVItem.NvItem.ValuesInHex)
            {
                // The initial choice is written to the field rather than the property, so
                // construction raises neither PropertyChanged nor OnNumeralSystemChanged.
                selectedNumeralSystem = NumeralSystems.HEX;
            }
            else
            {
                selectedNumeralSystem = NumeralSystems.DECIMAL;
            }
        }

        public ObservableCollection<string> NumeralSystemsList
        {
            get
            {
                return numeralSystemsList;
            }
            set
            {
                numeralSystemsList = value;
                OnPropertyChanged("NumeralSystemsList");
            }
        }

        public string SelectedNumeralSystem
        {
            get
            {
                return selectedNumeralSystem;
            }
            set
            {
                selectedNumeralSystem = value;
                OnPropertyChanged("SelectedNumeralSystem");

                // The event fires on every assignment, even when the value is the same as before.
                if (OnNumeralSystemChanged != null)
                {
                    OnNumeralSystemChanged(this, new NumeralSystemChangedEventArgs(selectedNumeralSystem));
                }
            }
        }

        public event EventHandler<NumeralSystemChangedEventArgs> OnNumeralSystemChanged;
    }
}
