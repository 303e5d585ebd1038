namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.NR5GTimingFileNode
{
    /// <summary>
    /// NR5GTimingFileNodeView.xaml에 대한 상호 작용 논리
    /// 
    /// 파일의 Namespace는 폴더의 계층 구조를 따라간다.
    /// </summary>
    public partial class NR5GTimingFileNodeView
    {
        public NR5GTimingFileNodeView()
        {
            // Loads the still-empty NR5G timing XAML. A renamed namespace breaks the generated
            // partial class.
            InitializeComponent();
        }
    }
}
