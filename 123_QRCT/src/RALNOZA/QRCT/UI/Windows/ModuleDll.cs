/*
 * Bindable row for a list of DLLs that pairs a name with a selection flag. Both setters raise
 * PropertyChanged on every assignment, even when the value is unchanged.
 */
using RALNOZA.QRCT.UI.Mvvm;

namespace RALNOZA.QRCT.UI.Windows
{
    public class ModuleDll : ViewModelBase
    {
        string dllName;
        public string DllName
        {
            get { return dllName; }
            set
            {
                dllName = value;
                OnPropertyChanged("DllName");
            }
        }


        bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
    }
}
