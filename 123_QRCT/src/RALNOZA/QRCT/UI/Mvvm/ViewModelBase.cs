/*
 * Abstract base for view models; this class adds nothing beyond NotifyingObject.
 */
namespace RALNOZA.QRCT.UI.Mvvm
{
    public abstract class ViewModelBase : NotifyingObject
    {
        public ViewModelBase()
        {
        }     
    }
}
