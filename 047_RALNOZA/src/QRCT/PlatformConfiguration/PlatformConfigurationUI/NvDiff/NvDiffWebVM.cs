using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.NvDiff
{
    /// <summary>
    /// Used by NvDiffWEb.xaml as right side result browser .
    /// Given the result file location
    /// and display the html file in the browser.
    /// </summary>
    public class NvDiffWebVM : ViewModelBase
    {
        /// <summary>
        /// outputLocation is shown as given, so it must be a path or URL the browser control can
        /// load.
        /// </summary>
        public NvDiffWebVM(string outputLocation)
        {
            UrlString = outputLocation;
        }

        private string urlString;
        public string UrlString
        {
            get { return urlString; }
            set
            {
                urlString = value;
                OnPropertyChanged("UrlString");
            }
        }
    }
}
