using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.EFS
{
    /// <summary>
    /// Handles an EFS NV file.
    /// </summary>
    public class EFSNvItemsCollection : NVFileItemsCollection
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="EFSNvItemsCollection" /> class.
        /// </summary>
        /// <param name="Parent">The parent.</param>
        /// <param name="nvFile">The nv file.</param>
        public EFSNvItemsCollection(Node Parent, NVFile nvFile) :
            base(Parent, nvFile)
        {
            // Sets the display name for the EFS item container.
            Name = "EFS Items"; ;
        }

        #endregion
    }
}
