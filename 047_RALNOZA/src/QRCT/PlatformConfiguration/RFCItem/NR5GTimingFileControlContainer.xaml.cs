/*
 * Hosts an NR5G timing file's editor as a tab in the RF configuration view. The file given to the
 * constructor supplies the tab's tooltip, title and identity. The editor itself arrives later
 * through the write-only NR5GTimingFileControl property.
 */
using RALNOZA.QRCT.ImageLibrary.Icons;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;
using System.Windows.Controls;

namespace RALNOZA.QRCT.PlatformConfiguration.RFCItem
{
  /// <summary>
  /// Interaction logic for NR5GTimingFileControl.xaml
  /// </summary>
  public partial class NR5GTimingFileControlContainer : UserControl, IRFConfigControl
  {
    /// <summary>
    /// Only the file-taking constructor sets this, and every getter that reads it depends on that
    /// constructor.
    /// </summary>
    private readonly NR5GTimingFile _NR5GTimingFile;
    private UserControl _NR5GTimingFileControl;

    public NR5GTimingFileControlContainer()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Runs InitializeComponent first, so the XAML content host exists before the file is stored.
    /// </summary>
    public NR5GTimingFileControlContainer(NR5GTimingFile NR5GTimingFile)
      : this()
    {
      this._NR5GTimingFile = NR5GTimingFile;
    }

    public string ControlToolTip
    {
      get
      {
        return this._NR5GTimingFile.FilePath;
      }
    }

    public ApplicationConstants.ControlType ControlType
    {
      get
      {
        return ApplicationConstants.ControlType.MultiInstancesAvailable;
      }
    }

    public string DisplayName
    {
      get
      {
        return this._NR5GTimingFile.Name;
      }
    }

    public bool DoNotCloseByDefault
    {
      get
      {
        return false;
      }
    }

    public object Identifier
    {
      get
      {
        return this._NR5GTimingFile;
      }
    }

    public InitiateMessageSendDelegate InitiateMessageSend { get; set; }

    public UserControl TabIcon
    {
      get
      {
        // Each read builds a new RFC icon control.
        return new RFC();
      }
    }

    public bool OnMessageRecieved(string messageType, object suppliedData)
    {
      // Both arguments are ignored, and every message is accepted.
      return true;
    }

    public UserControl NR5GTimingFileControl
    {
      set
      {
        this._NR5GTimingFileControl = value;
        // The editor is displayed by putting it into the XAML content host.
        this.NR5GTimingFileContentControl.Content = value;
      }
    }
  }
}
