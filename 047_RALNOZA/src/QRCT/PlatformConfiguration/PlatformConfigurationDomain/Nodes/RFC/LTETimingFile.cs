
/*
 * A FileBase node whose two constructors differ only in whether FilePath is set after base
 * construction.
 */
namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC
{
    public class LTETimingFile : FileBase
    {
        public LTETimingFile(Node Parent, string pfcFilePath) : base(Parent, pfcFilePath) { }
        public LTETimingFile(Node Parent,string FilePath, string pfcFilePath) : base(Parent, pfcFilePath)
        {
            // This assignment follows the base constructor, so it overrides any FilePath the base
            // assigned.
            this.FilePath = FilePath;
        }        
    }
}
