/*
 * Wraps one NV definition entry as a selectable list item. The entry object is fixed at
 * construction and exposed read-only, while IsSelected is a bindable flag that starts false.
 */
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.SecondaryToolBars
{
   public class NvDefinitionItemVM : ViewModelBase
   {
       object nvDefinitionItemObject;

       public NvDefinitionItemVM(object NvDefinitionItemObject)
       {
           nvDefinitionItemObject = NvDefinitionItemObject;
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

       public object NvDefinitionObject
       {
           get { return nvDefinitionItemObject; }
       }
   }
}
