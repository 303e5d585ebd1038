using System.Windows.Controls;

// The views of the platform configuration dialogs. Their XAML is not in the first commit: each
// is the UserControl its provider shows in a window, with the provider's view model as
// DataContext.

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.NvMerge
{
    public class NvMergeControlView : UserControl { }
}

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.NvDiff
{
    public class NvDiffControlFileSelectionView : UserControl { }
}

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.RfcDiff
{
    public class RfcDiffControlFileSelectionView : UserControl { }
}

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.RfcCalInputDiff
{
    public class RfcCalInputDiffControlView : UserControl { }
}

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI.Validation
{
    public class ValidationFileSelectionView : UserControl { }
}

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView.MultiColumnCsvEditor
{
    public class MultiColumnCsvEditorView : UserControl { }
}
