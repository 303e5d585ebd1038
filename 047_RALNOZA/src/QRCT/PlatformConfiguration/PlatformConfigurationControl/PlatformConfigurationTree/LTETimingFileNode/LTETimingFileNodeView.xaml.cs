namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.LTETimingFileNode
{
    /// <summary>
    /// LTETimingFileNodeView.xaml에 대한 상호 작용 논리
    /// 
    /// 파일의 Namespace는 폴더의 계층 구조를 따라간다.
    /// </summary>
    public partial class LTETimingFileNodeView
    {
        public LTETimingFileNodeView()
        {
            // InitializeComponent loads the matching XAML, which is still an empty UserControl.
            // Its x:Class must keep this exact namespace and class name.
            InitializeComponent();
        }
    }
}
