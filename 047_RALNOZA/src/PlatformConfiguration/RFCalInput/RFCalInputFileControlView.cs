using System.Windows.Controls;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;
using RALNOZA.QRCT.PlatformConfiguration.RFCItem;

namespace PlatformConfiguration.RFCalInput
{
    /// <summary>
    /// The tab that shows the RF cal input engine's editor for one file.
    /// </summary>
    public class RFCalInputFileControlView : RFConfigFileControlContainer
    {
        public RFCalInputFileControlView(RFCalInputFile rfCalInputFile) : base(rfCalInputFile) { }

        public UserControl RFCalInputFileControl { set { FileControl = value; } }
    }
}
