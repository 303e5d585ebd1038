using System.Xml.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    /// <summary>
    /// A chart dimension of a multi dimension result.
    /// </summary>
    [System.Serializable]
    public class ChartDimension : ResultDataSet
    {
        private string _id;

        /// <summary>
        /// Gets or sets the Axis Id to control the primary/secondary axes in the graphs display properties.
        /// </summary>
        [XmlIgnore]
        public string AxisId
        {
            get { return this._id; }
            set
            {
                if (this._id == value)
                    return;
                // Trimmed after the comparison, so a padded value equal to the stored one still
                // notifies; null throws.
                this._id = value.Trim();
                OnPropertyChanged("AxisId");
            }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ChartDimension()
            : base()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="cDim"></param>
        public ChartDimension(ChartDimension cDim)
            : base(cDim)
        {
            // The base copy constructor copies the ResultDataSet fields; only the axis id is added
            // here.
            this._id = cDim._id;
        }
    }
}
