namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.ResourcesAllocationFileNode
{
    /// <summary>
    /// ResourcesAllocationFileNodeView.xaml에 대한 상호 작용 논리
    /// 
    /// 파일의 Namespace는 폴더의 계층 구조를 따라간다.
    /// </summary>
    public partial class ResourcesAllocationFileNodeView
    {
        /// <summary>
        /// Keep namespace and class name equal to x:Class, or the generated InitializeComponent
        /// half won't merge.
        /// </summary>
        public ResourcesAllocationFileNodeView()
        {
            InitializeComponent();
        }
    }
}
