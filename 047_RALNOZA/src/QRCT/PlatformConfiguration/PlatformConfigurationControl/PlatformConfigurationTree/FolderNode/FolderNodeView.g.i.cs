namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.FolderNode {
    
    
    /// <summary>
    /// FolderNodeView
    /// </summary>
    public partial class FolderNodeView : System.Windows.Controls.UserControl {
        
        public FolderNodeView() {
            InitializeComponent();
        }
    }
}
