
/*
 * A FileBase node that adds nothing beyond constructors forwarding Parent and pfcFilePath to the
 * base.
 */
namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC
{
    public class QSEQTestFile : FileBase
    {
        public QSEQTestFile(Node Parent, string pfcFilePath) : base(Parent, pfcFilePath) { }
        public QSEQTestFile(Node Parent, string FilePath, string pfcFilePath) : base(Parent, pfcFilePath)
        {
            // This runs after the base constructor, so the given path replaces any FilePath the
            // base set.
            this.FilePath = FilePath;
        }
    }
}
