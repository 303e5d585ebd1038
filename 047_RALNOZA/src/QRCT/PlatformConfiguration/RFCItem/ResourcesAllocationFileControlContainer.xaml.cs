/*
 * Wraps a resources allocation file's editor so it can be opened as one of several RF
 * configuration tabs, since ControlType allows multiple instances. Tooltip, title and identifier
 * all come from the file passed to the constructor. The editor view is attached afterwards through
 * the write-only ResourcesAllocationFileControl property.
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
  /// Interaction logic for ResourcesAllocationFileControl.xaml
  /// </summary>
  public partial class ResourcesAllocationFileControlContainer : UserControl, IRFConfigControl
  {
    /// <summary>
    /// This is null unless the file-taking constructor ran, and ControlToolTip, DisplayName and
    /// Identifier all read it.
    /// </summary>
    private readonly ResourcesAllocationFile _ResourcesAllocationFile;
    private UserControl _ResourcesAllocationFileControl;

    public ResourcesAllocationFileControlContainer()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Chaining to this() loads the XAML before the file is stored.
    /// </summary>
    public ResourcesAllocationFileControlContainer(ResourcesAllocationFile ResourcesAllocationFile)
      : this()
    {
      _ResourcesAllocationFile = ResourcesAllocationFile;
    }

    public string ControlToolTip
    {
      get
      {
        return _ResourcesAllocationFile.FilePath;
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
        return _ResourcesAllocationFile.Name;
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
        return _ResourcesAllocationFile;
      }
    }

    public InitiateMessageSendDelegate InitiateMessageSend
    {
      get;
      set;
    }

    public UserControl TabIcon
    {
      get
      {
        // Returns a fresh RFC icon instance on every read.
        return new RFC();
      }
    }

    public bool OnMessageRecieved(string messageType, object suppliedData)
    {
      // Returns true for any message type and data.
      return true;
    }

    public UserControl ResourcesAllocationFileControl
    {
      set
      {
        _ResourcesAllocationFileControl = value;
        // Setting the content host's Content swaps in the new editor and replaces any previous
        // one.
        ResourcesAllocationFileContentControl.Content = value;
      }
    }
  }
}
