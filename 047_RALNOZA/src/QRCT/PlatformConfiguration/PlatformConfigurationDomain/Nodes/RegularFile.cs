/*
 * A plain FileBase subclass whose only constructor forwards the parent node and pfc path, adding
 * nothing else.
 */
using System;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes
{
    public class RegularFile : FileBase
    {
        #region Constructor(s)

        public RegularFile(Node Parent, String pfcFilePath) : base(Parent, pfcFilePath)
        {
        }

        #endregion
    }
}
