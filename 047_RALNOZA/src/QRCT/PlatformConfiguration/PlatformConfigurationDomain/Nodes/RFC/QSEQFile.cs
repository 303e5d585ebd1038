
/*
 * A FileBase node; the second constructor stores FilePath apart from the pfcFilePath passed to the
 * base.
 */
namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC
{
    public class QSEQFile : FileBase
    {
        public QSEQFile(Node Parent, string pfcFilePath) : base(Parent, pfcFilePath) { }
        public QSEQFile(Node Parent, string FilePath, string pfcFilePath) : base(Parent, pfcFilePath)
        {
            // This is set after the base constructor, so it overrides any FilePath assigned there.
            this.FilePath = FilePath;
        }
    }
}
