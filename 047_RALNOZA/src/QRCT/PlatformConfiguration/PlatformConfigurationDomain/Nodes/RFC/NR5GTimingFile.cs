/*
 * Same shape as the other FileBase subclasses: construction is delegated to FileBase, with an
 * optional explicit FilePath.
 */
using System;
using System.Xml.Serialization;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC
{
    public class NR5GTimingFile : FileBase
    {
        #region Constructors

        public NR5GTimingFile(Node Parent, String pfcFilePath) : base(Parent, pfcFilePath)
        {
        }

        public NR5GTimingFile(Node Parent, String FilePath, String pfcFilePath)
            : base(Parent, pfcFilePath)
        {
            // This runs after the base constructor finishes, so it is the last FilePath write
            // during construction.
            this.FilePath = FilePath;
        }
        #endregion
    }
}
