
/*
 * A FileBase node whose constructors pass Parent and pfcFilePath to the base, one also taking
 * FilePath.
 */
namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC
{
    public class RFCalInputFile : FileBase
    {
        public RFCalInputFile(Node Parent, string pfcFilePath) : base(Parent, pfcFilePath) { }
        public RFCalInputFile(Node Parent, string FilePath, string pfcFilePath) : base(Parent, pfcFilePath)
        {
            // This assignment follows base construction, so this FilePath overrides any value the
            // base assigned.
            this.FilePath = FilePath;
        }
    }
}
