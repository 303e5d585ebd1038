/*
 * A FileBase subclass with no members of its own; both constructors pass parent and pfc path to
 * the base, and the longer one also sets FilePath.
 */
using System;
using System.Xml.Serialization;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC
{
    public class MMWAntennaFile : FileBase
    {
        #region Constructors

        public MMWAntennaFile(Node Parent, String pfcFilePath) : base(Parent, pfcFilePath)
        {
        }

        public MMWAntennaFile(Node Parent, String FilePath, String pfcFilePath)
            : base(Parent, pfcFilePath)
        {
            // The this qualifier is required because the parameter hides the inherited member, so
            // without it the parameter would only be assigned to itself.
            this.FilePath = FilePath;
        }
        #endregion
    }
}
