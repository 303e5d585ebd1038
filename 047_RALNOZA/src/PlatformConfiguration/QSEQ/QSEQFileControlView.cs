using System.Windows.Controls;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC;
using RALNOZA.QRCT.PlatformConfiguration.RFCItem;

namespace PlatformConfiguration.QSEQ
{
    /// <summary>
    /// The tab that shows the QSEQ configuration engine's editor for one file.
    /// </summary>
    public class QSEQFileControlView : RFConfigFileControlContainer
    {
        public QSEQFileControlView(QSEQFile qseqFile) : base(qseqFile) { }

        public UserControl QSEQFileControl { set { FileControl = value; } }
    }

    /// <summary>
    /// The tab that shows the QSEQ test record engine's editor for one file.
    /// </summary>
    public class QSEQTestFileControlView : RFConfigFileControlContainer
    {
        public QSEQTestFileControlView(QSEQTestFile qseqTestFile) : base(qseqTestFile) { }

        public UserControl QSEQFileControl { set { FileControl = value; } }
    }
}
