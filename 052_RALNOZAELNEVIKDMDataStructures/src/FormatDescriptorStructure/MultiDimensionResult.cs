/*
 * MultiDimensionResult extends a result data set with an X and a Z chart dimension and a set of
 * series display properties. Each of these three parts starts as a fresh instance. The copy
 * constructor builds new copies of the parts instead of sharing them.
 * EstablishParentChildRelationship links the three parts back to this object.
 */
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    /// <summary>
    /// Multi Result Element for the Data request form elements.
    /// </summary>
    [System.Serializable]
    public class MultiDimensionResult : ResultDataSet
    {
        /// <summary>
        /// The default constructor.
        /// </summary>
        public MultiDimensionResult()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="multiDimensionResult"></param>
        public MultiDimensionResult(MultiDimensionResult multiDimensionResult)
            : base(multiDimensionResult)
        {
            // The source's XAxis and ZAxis must not be null, because the ChartDimension copy
            // constructor reads fields from its argument.
            xChartDimension = new ChartDimension(multiDimensionResult.xChartDimension);
            zChartDimension = new ChartDimension(multiDimensionResult.zChartDimension);
            displayProperties = new SeriesDisplayProperties(multiDimensionResult.displayProperties);
        }
        
        /// <summary>
        /// Each instance starts with its own empty dimension, so XAxis is never null unless it is
        /// set to null.
        /// </summary>
        private ChartDimension xChartDimension = new ChartDimension();

        /// <summary>
        /// Gets or sets the XAxis property.
        /// </summary>
        [XmlElement("XAxis", Form = XmlSchemaForm.Unqualified)]
        public ChartDimension XAxis
        {
            get { return this.xChartDimension; }
            set
            {
                if (this.xChartDimension == value)
                    return;
                this.xChartDimension = value;
                OnPropertyChanged("XAxis");
            }
        }

        private ChartDimension zChartDimension = new ChartDimension();

        /// <summary>
        /// Gets or sets the ZAxis property.
        /// </summary>
        [XmlElement("ZAxis", Form = XmlSchemaForm.Unqualified)]
        public ChartDimension ZAxis
        {
            get { return this.zChartDimension; }
            set
            {
                // Assigning a new dimension does not relink its parent;
                // EstablishParentChildRelationship has to be called again afterwards.
                if (this.zChartDimension == value)
                    return;
                this.zChartDimension = value;
                OnPropertyChanged("ZAxis");
            }
        }

        private SeriesDisplayProperties displayProperties = new SeriesDisplayProperties();

        /// <summary>
        /// With a null default, XmlSerializer omits the element only when DisplayProperties is
        /// null; the field starts as a new instance.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        public SeriesDisplayProperties DisplayProperties
        {
            get { return this.displayProperties; }
            set
            {
                if (this.displayProperties == value)
                    return;
                this.displayProperties = value;
                OnPropertyChanged("DisplayProperties");
            }
        }

        public override void EstablishParentChildRelationship()
        {
            // All three children get this object as their parent, in the order display properties,
            // X axis, Z axis.
            SetParentAndChildRelation(this.DisplayProperties, this);
            SetParentAndChildRelation(this.XAxis, this);
            SetParentAndChildRelation(this.ZAxis, this);
        }
    }
}
