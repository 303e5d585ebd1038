/*
 * A FileBase subclass whose only logic is construction; parent and pfc path always go to the base.
 */
using System;
using System.Xml.Serialization;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.RFC
{
    public class ResourcesAllocationFile : FileBase
    {
        #region Constructors

        public ResourcesAllocationFile(Node Parent, String pfcFilePath) : base(Parent, pfcFilePath)
        {
        }

        /// <summary>
        /// The two-argument constructor leaves FilePath to whatever FileBase gives it, while this
        /// one assigns it explicitly once the base is built.
        /// </summary>
        public ResourcesAllocationFile(Node Parent, String FilePath, String pfcFilePath)
            : base(Parent, pfcFilePath)
        {
            this.FilePath = FilePath;
        }
        #endregion
    }
}
