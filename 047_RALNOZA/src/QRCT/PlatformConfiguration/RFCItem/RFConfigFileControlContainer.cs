using System.Windows.Controls;
using RALNOZA.QRCT.ImageLibrary.Icons;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;

namespace RALNOZA.QRCT.PlatformConfiguration.RFCItem
{
    /// <summary>
    /// The tab that shows the editor an RF configuration engine made for one file, as
    /// NR5GTimingFileControlContainer does: the file is the tab's identifier, so each file gets
    /// its own tab.
    /// </summary>
    public class RFConfigFileControlContainer : UserControl, IRFConfigControl
    {
        private readonly FileBase _file;
        private readonly ContentControl _contentControl = new ContentControl();

        public RFConfigFileControlContainer(FileBase file)
        {
            _file = file;
            Content = _contentControl;
        }

        protected UserControl FileControl
        {
            set { _contentControl.Content = value; }
        }

        public string ControlToolTip => _file.FilePath;

        public ApplicationConstants.ControlType ControlType => ApplicationConstants.ControlType.MultiInstancesAvailable;

        public string DisplayName => _file.Name;

        public bool DoNotCloseByDefault => false;

        public object Identifier => _file;

        public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        public UserControl TabIcon => new RFC();

        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return true;
        }
    }

    public class LTETimingFileControlContainer : RFConfigFileControlContainer
    {
        public LTETimingFileControlContainer(LTETimingFile lteTimingFile) : base(lteTimingFile) { }

        public UserControl LTETimingFileControl { set { FileControl = value; } }
    }

    public class MMWAntennaFileControlContainer : RFConfigFileControlContainer
    {
        public MMWAntennaFileControlContainer(MMWAntennaFile mmwAntennaFile) : base(mmwAntennaFile) { }

        public UserControl MMWAntennaFileControl { set { FileControl = value; } }
    }

    public class RFCFileControlContainer : RFConfigFileControlContainer
    {
        public RFCFileControlContainer(RFCFile rfcFile) : base(rfcFile) { }

        public UserControl RFCFileControl { set { FileControl = value; } }
    }
}
