
/*
 * A FileBase node with no behaviour of its own; Parent and pfcFilePath always go straight to the
 * base.
 */
namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC
{
    public class PAParamFile : FileBase
    {
        public PAParamFile(Node Parent, string pfcFilePath) : base(Parent, pfcFilePath) { }
        public PAParamFile(Node Parent, string FilePath, string pfcFilePath) : base(Parent, pfcFilePath)
        {
            // This runs after the base constructor, so the given FilePath takes precedence over
            // any value set there.
            this.FilePath = FilePath;
        }
    }
}
