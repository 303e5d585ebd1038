
/*
 * A FileBase node with no members of its own; both constructors pass Parent and pfcFilePath to the
 * base.
 */
namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC
{
    public class APTCharFile : FileBase
    {
        public APTCharFile(Node Parent, string pfcFilePath) : base(Parent, pfcFilePath) { }
        public APTCharFile(Node Parent, string FilePath, string pfcFilePath) : base(Parent, pfcFilePath)
        {
            // This runs after the base constructor, so the given path replaces any FilePath the
            // base set.
            this.FilePath = FilePath;
        }
    }
}
