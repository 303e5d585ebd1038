namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Variant
{
    /// <summary>
    /// Initializes a new instance of the <see cref="VariantNvCollection" /> class.
    /// </summary>
    /// <param name="Parent">The parent.</param>
    /// <param name="nvFile">The nv file.</param>
    public class VariantNvCollection : Node
    {
        /// <summary>
        /// Holds the variant NV items of one file. It derives from Node directly, not from
        /// NVFileItemsCollection, so it keeps its own NVFile reference.
        /// </summary>
        public VariantNvCollection(Node Parent, NVFile nvFile) : base(Parent)
        {
            this.NVFile = nvFile;

            Initialize();
        }

        #region Properties
        /// <summary>
        /// Gets the nv file.
        /// </summary>
        /// <value>The nv file.</value>
        public NVFile NVFile { get; private set; }
        /// <summary>
        /// True only when there are no child nodes.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if (this.children.Count != 0)
                {
                    return false;
                }
                return true;
            }
        } 
        #endregion

        #region Methods

        private void Initialize()
        {
            Name = "Variant NV";
        }

        #endregion
    }
}
