/*
 * Describes one scatter-chart series: a test identifier, grouping and sort flags, a selection
 * flag, and three child objects for display settings, IndVar and DepVar. ScatteredChartSeries
 * creates all three children in its field initializers, so a new series starts with none of them
 * null. Its EstablishParentChildRelationship override links each of them back to the series.
 * Series_Var holds just a variable id. Both types implement IDataErrorInfo with one required field
 * each, returning null when that field is filled.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using RALNOZA.PritaLio.PritaLioInterface;
using SeriesDisplayProperties = RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure.SeriesDisplayProperties;

namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
    [SerializableAttribute]
    public class ScatteredChartSeries : DiscriminatorElement, IDataErrorInfo
    {
        /// <summary>
        /// Because the child properties carry DefaultValue(null), XmlSerializer writes each of them
        /// whenever it is set.
        /// </summary>
        private SeriesDisplayProperties displayProperties = new SeriesDisplayProperties();
        private Series_Var indVar = new Series_Var();
        private Series_Var depVar = new Series_Var();

        /// <summary>
        /// testID is required by the indexer below; having no DefaultValue, it is written to XML
        /// whenever it is non-null.
        /// </summary>
        [XmlAttribute]
        public string testID
        {
            get { return this._testID; }
            set
            {
                if (this._testID == value)
                {
                    return;
                }
                this._testID = value;
                this.OnPropertyChanged("testID");
            }
        }

        private string _testID;

        /// <summary>
        /// Both grouping flags are omitted from XML while false.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        [XmlAttribute]
        public bool groupByTC
        {
            get { return this._groupByTC; }
            set
            {
                if (this._groupByTC == value)
                {
                    return;
                }
                this._groupByTC = value;
                this.OnPropertyChanged("groupByTC");
            }
        }

        private bool _groupByTC;

        [System.ComponentModel.DefaultValue(false)]
        [XmlAttribute]
        public bool groupAll
        {
            get { return this._groupAll; }
            set
            {
                if (this._groupAll == value)
                {
                    return;
                }
                this._groupAll = value;
                this.OnPropertyChanged("groupAll");
            }
        }

        private bool _groupAll;



        /// <summary>
        /// Selection is view state and is not written to XML.
        /// </summary>
        [XmlIgnore]
        public bool IsSelected
        {
            get
            {
                return (this.isSelected);
            }
            set
            {
                if (this.isSelected == value)
                {
                    return;
                }
                this.isSelected = value;
                this.OnPropertyChanged("IsSelected");
            }
        }

        private bool isSelected = false;

        [DefaultValue(null)]
        public SeriesDisplayProperties DisplayProperties
        {
            get { return this.displayProperties; }
            set
            {
                if (this.displayProperties == value)
                {
                    return;
                }

                this.displayProperties = value;
                this.OnPropertyChanged("DisplayProperties");
            }
        }

        [DefaultValue(null)]
        public Series_Var IndVar
        {
            get { return this.indVar; }
            set
            {
                if (this.indVar == value)
                {
                    return;
                }

                this.indVar = value;
                this.OnPropertyChanged("IndVar");
            }
        }

        [DefaultValue(null)]
        public Series_Var DepVar
        {
            get { return this.depVar; }
            set
            {
                if (this.depVar == value)
                {
                    return;
                }

                this.depVar = value;
                this.OnPropertyChanged("DepVar");
            }
        }

        #region IDataErrorInfo Members

        public string Error
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Only testID is checked: null or empty gives the message, while every other column, or a
        /// filled testID, gives null.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string error = null;

                if (columnName == "testID" && String.IsNullOrEmpty(this.testID))
                {
                    error = "TestName cannot be null or empty";
                }

                return error;
            }
        }

        /// <summary>
        /// Calls SetParentAndChildRelation once for each of the three current children. A child
        /// assigned later through a setter is linked only when this method runs again.
        /// </summary>
        public override void EstablishParentChildRelationship()
        {
            SetParentAndChildRelation(DisplayProperties, this);
            SetParentAndChildRelation(IndVar, this);
            SetParentAndChildRelation(DepVar, this);

        }
        #endregion

        /// <summary>
        /// Same sort flag as on group descriptors, omitted from XML while false.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        [XmlAttribute]
        public bool sort
        {
            get { return this._sort; }
            set
            {
                if (this._sort == value)
                {
                    return;
                }
                this._sort = value;
                this.OnPropertyChanged("sort");
            }
        }

        private bool _sort;




    }

    /// <summary>
    /// Variable reference used for IndVar and DepVar, serialized as a single id attribute.
    /// </summary>
    [SerializableAttribute]
    public class Series_Var : BindableObject, IDataErrorInfo
    {

        [XmlAttribute(AttributeName = "id")]
        public string IdVariable
        {
            get { return (this._id); }
            set
            {
                if (this._id == value)
                {
                    return;
                }
                this._id = value;
                this.OnPropertyChanged("IdVariable");
            }
        }
        private string _id;



        #region IDataErrorInfo Members

        public string Error
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Validates only IdVariable: a null or empty id yields the message, and anything else
        /// returns null.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string error = null;

                if (columnName == "IdVariable" && String.IsNullOrEmpty(this.IdVariable))
                {
                    error = "A non empty string value is required";
                }

                return error;
            }
        }

        #endregion

    }

}
