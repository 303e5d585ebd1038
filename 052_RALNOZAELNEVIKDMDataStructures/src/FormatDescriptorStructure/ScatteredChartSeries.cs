/*
 * Defines one series of a scatter chart and the variable reference used for each of its axes, both
 * as bindable objects that raise change events and map to XML attributes. A series holds a test
 * ID, grouping and sort flags, display properties, and an independent and a dependent variable.
 * The copy constructor builds new sub-objects rather than sharing the source's. Both types
 * validate through IDataErrorInfo indexers that report only an empty identifier.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using RALNOZA.ELNEVIK.DM.SharedLibrary;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    [Serializable]
    public class ScatteredChartSeries : DiscriminatorElement, IDataErrorInfo
    {
        #region Private Fields

        private string _testID;
        private Boolean _groupByTC;
        private Boolean _groupAll;
        private Boolean isSelected;
        private string groupName;
        private Boolean _sort;

        /// <summary>
        /// Created with default instances so a new series has sub-objects to bind to;
        /// EstablishParentChildRelationship links them back to this series.
        /// </summary>
        private SeriesDisplayProperties displayProperties = new SeriesDisplayProperties();
        private Series_Var indVar = new Series_Var();
        private Series_Var depVar = new Series_Var();

        #endregion

        public ScatteredChartSeries() : base() { }
        /// <summary>
        /// Copies the flags and test ID, and builds new display and variable objects from the
        /// source's, so the copy holds its own instances. GroupName is not copied and starts unset.
        /// </summary>
        public ScatteredChartSeries(ScatteredChartSeries scSeries) : base(scSeries)
        {
            this._testID = scSeries._testID;
            this._groupByTC = scSeries._groupByTC;
            this._groupAll = scSeries._groupAll;
            this.isSelected = scSeries.isSelected;
            this._sort = scSeries._sort;

            this.displayProperties = new SeriesDisplayProperties(scSeries.displayProperties);
            this.depVar = new Series_Var(scSeries.depVar);
            this.indVar = new Series_Var(scSeries.indVar);

        }
        #region Public Properties
        /// <summary>
        /// Equality is checked on the raw value before trimming. For example, setting " T1 " while
        /// T1 is stored still stores T1 and raises testID.
        /// </summary>
        [XmlAttribute]
        public string testID
        {
            get { return _testID; }
            set
            {
                if (_testID == value)
                    return;
                _testID = value.Trim();
                this.OnPropertyChanged("testID");
            }
        }

        [DefaultValue(false)]
        [XmlAttribute]
        public Boolean groupByTC
        {
            get { return _groupByTC; }
            set
            {
                if (_groupByTC == value)
                    return;
                _groupByTC = value;
                this.OnPropertyChanged("groupByTC");
            }
        }

        [XmlAttribute]
        [DefaultValue(false)]
        public Boolean groupAll
        {
            get { return _groupAll; }
            set
            {
                if (_groupAll == value)
                    return;
                _groupAll = value;
                this.OnPropertyChanged("groupAll");
            }
        }
        
        /// <summary>
        /// Runtime-only: ignored by XmlSerializer, and raises IsSelected only when the value
        /// actually changes.
        /// </summary>
        [XmlIgnore]
        public Boolean IsSelected
        {
            get { return this.isSelected; }
            set
            {
                if (isSelected == value)
                    return;
                isSelected = value;
                this.OnPropertyChanged("IsSelected");
            }
        }
        
        /// <summary>
        /// Runtime-only and, unlike the other properties, raises no change event.
        /// </summary>
        [XmlIgnore]
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        /// <summary>
        /// Written as a child element. Replacing the object raises DisplayProperties but does not
        /// link the new one as a child; only EstablishParentChildRelationship does that.
        /// </summary>
        [DefaultValue(null)]
        public SeriesDisplayProperties DisplayProperties
        {
            get { return displayProperties; }
            set
            {
                if (this.displayProperties == value)
                    return;
                this.displayProperties = value;
                this.OnPropertyChanged("DisplayProperties");
            }
        }
                
        [DefaultValue(null)]
        public Series_Var IndVar
        {
            get { return indVar; }
            set
            {
                if (this.indVar == value)
                    return;
                this.indVar = value;
                this.OnPropertyChanged("IndVar");
            }
        }

        [DefaultValue(null)]
        public Series_Var DepVar
        {
            get { return depVar; }
            set
            {
                if (this.depVar == value)
                    return;
                this.depVar = value;
                this.OnPropertyChanged("DepVar");
            }
        }
        #endregion
        #region IDataErrorInfo Members

        public string Error
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Only testID is validated; every other column name returns null, meaning valid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = null;

                if (columnName == "testID")
                {
                    if (string.IsNullOrEmpty(this.testID)) result = "TestName cannot be null or empty";
                }

                return result;
            }
        }

        #endregion

        /// <summary>
        /// Links the display properties and both variables to this series as their parent; only the
        /// objects held at call time are linked.
        /// </summary>
        public override void EstablishParentChildRelationship()
        {
            SetParentAndChildRelation(this.DisplayProperties, this);
            SetParentAndChildRelation(this.IndVar, this);
            SetParentAndChildRelation(this.DepVar, this);
        }

        [XmlAttribute]
        [DefaultValue(false)]
        public Boolean sort
        {
            get { return _sort; }
            set
            {
                if (_sort == value)
                    return;
                _sort = value;
                this.OnPropertyChanged("sort");
            }
        }
    }

    /// <summary>
    /// Names the variable used on one axis of a scatter series; its id is stored trimmed.
    /// </summary>
    [Serializable]
    public class Series_Var : BindableObject, IDataErrorInfo
    {
        private string _id;

        public Series_Var() : base() { }
        /// <summary>
        /// Copies only the id on top of what the base copy constructor carries over.
        /// </summary>
        public Series_Var(Series_Var sVar) : base(sVar)
        {
            this._id = sVar._id;
        }

        #region Public Properties
        /// <summary>
        /// Serialized as the id attribute. As with testID, the comparison happens before trimming,
        /// so a padded value that equals the stored one after trimming still raises IdVariable.
        /// </summary>
        [XmlAttribute(AttributeName = "id")]
        public string IdVariable
        {
            get { return _id; }
            set
            {
                if (_id == value)
                    return;
                _id = value.Trim();
                this.OnPropertyChanged("IdVariable");
            }
        }

        #endregion

        #region IDataErrorInfo Members

        public string Error
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Validates IdVariable only and returns null for a valid value or any other name.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = null;

                if (columnName == "IdVariable")
                {
                    if (string.IsNullOrEmpty(this.IdVariable)) result = "A non empty string value is required";
                }

                return result;
            }
        }

        #endregion
    }
}
