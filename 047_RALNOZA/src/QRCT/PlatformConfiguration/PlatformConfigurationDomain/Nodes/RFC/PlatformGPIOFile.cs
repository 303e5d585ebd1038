
/*
 * A FileBase node that adds only constructors; the three-argument one also records a separate
 * FilePath.
 */
namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC
{
    public class PlatformGPIOFile : FileBase
    {
        public PlatformGPIOFile(Node Parent, string pfcFilePath) : base(Parent, pfcFilePath) { }
        public PlatformGPIOFile(Node Parent, string FilePath, string pfcFilePath) : base(Parent, pfcFilePath)
        {
            // The assignment follows base construction, so this value replaces any FilePath the
            // base gave.
            this.FilePath = FilePath;
        }
    }
}
