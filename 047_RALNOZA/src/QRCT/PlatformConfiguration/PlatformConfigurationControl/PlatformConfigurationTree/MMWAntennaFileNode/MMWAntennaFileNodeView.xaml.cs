namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.MMWAntennaFileNode
{
    /// <summary>
    /// MMWAntennaFileNodeView.xaml에 대한 상호 작용 논리
    /// 
    /// 파일의 Namespace는 폴더의 계층 구조를 따라간다.
    /// </summary>
    public partial class MMWAntennaFileNodeView
    {
        /// <summary>
        /// Parameterless constructor, so XAML can create the view. The namespace must match x:Class
        /// in the XAML file.
        /// </summary>
        public MMWAntennaFileNodeView()
        {
            InitializeComponent();
        }
    }
}
