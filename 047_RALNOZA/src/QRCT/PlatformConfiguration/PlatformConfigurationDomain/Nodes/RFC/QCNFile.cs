
/*
 * A FileBase node whose only constructor leaves FilePath to the base.
 */
namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC
{
    public class QCNFile : FileBase
    {
        public QCNFile(Node Parent, string pfcFilePath) : base(Parent, pfcFilePath) { }        
    }
}
