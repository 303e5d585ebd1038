using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    /// <summary>
    /// Result Element for the Validation and Data request form elements.
    /// </summary>
    [System.Serializable]
    public class ResultDataSet : DiscriminatorElement, IDataErrorInfo
    {
        private string _resID;
        private string _testID;
        private string _testName;
        private string _name;
        private string _baseIndicator;

        /// <summary>
        /// The default constructor.
        /// </summary>
        public ResultDataSet()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="resultSet"></param>
        public ResultDataSet(ResultDataSet resultSet)
            : base(resultSet)
        {
            // The copy carries BaseIndicator over, so a copied result keeps the source's
            // "base" attribute.
            groupName = resultSet.groupName;
            _baseIndicator = resultSet._baseIndicator;
            _axisIndex = resultSet._axisIndex;
            _format = resultSet._format;
            isSelected = resultSet.isSelected;
            _name = resultSet._name;
            _resID = resultSet._resID;
            _sigmaTol = resultSet._sigmaTol;
            _sort = resultSet._sort;
            _testID = resultSet._testID;
            _testName = resultSet._testName;
            _chartSeriesType = resultSet._chartSeriesType;
        }

        private string groupName;
        /// <summary>
        /// Gets or sets the Group name based on which the result selection in the Form gets updated.
        /// </summary>
        [XmlIgnore]
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        /// <summary>
        /// Gets or sets the ResID.
        /// </summary>
        [XmlAttribute]
        public string resID
        {
            get { return _resID; }
            set
            {
                if (_resID == value)
                    return;
                // Trim runs after the equality check, so setting " R1 " over "R1" still counts as
                // a change and raises both notifications. A null value throws here rather than
                // clearing the field.
                _resID = value.Trim();
                OnPropertyChanged("resID");
                // The display name falls back to testID and resID, so it is refreshed together
                // with this property.
                OnPropertyChanged("ResultDisplayName");
            }
        }

        /// <summary>
        /// Gets or sets the TestID.
        /// </summary>
        [XmlAttribute]
        public string testID
        {
            get { return _testID; }
            set
            {
                if (_testID == value)
                    return;
                // Same rule as resID: the untrimmed value is compared, the trimmed one stored, and
                // null throws.
                _testID = value.Trim();
                OnPropertyChanged("testID");
                OnPropertyChanged("ResultDisplayName");
            }
        }

        /// <summary>
        /// Gets or sets the TestName. Defaulted to string.Empty
        /// </summary>
        [XmlAttribute]
        [System.ComponentModel.DefaultValue("")]
        public string testName
        {
            get { return _testName; }
            set
            {
                if (_testName == value)
                    return;
                // Unlike the ID setters, the name is stored untrimmed and null is accepted.
                _testName = value;
                OnPropertyChanged("testName");
                OnPropertyChanged("ResultDisplayName");
            }
        }

        /// <summary>
        /// Gets or sets the Name of the Result. Defaulted to string.Empty
        /// </summary>
        [XmlAttribute]
        [System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set
            {
                if (_name == value)
                    return;
                _name = value;
                OnPropertyChanged("name");
                OnPropertyChanged("ResultDisplayName");
            }
        }

        private string _chartSeriesType = "Default";

        /// <summary>
        /// Gets or sets the ChartType representing the ChartType used to draw this series in a graph. 
        /// Defaulted to Default.
        /// </summary>
        [XmlAttribute]
        [System.ComponentModel.DefaultValue("Default")]
        public string ChartSeriesType
        {
            get { return _chartSeriesType; }
            set
            {
                if (_chartSeriesType == value)
                    return;
                _chartSeriesType = value;
                OnPropertyChanged("ChartSeriesType");
                // The display name does not read ChartSeriesType; this extra notification only
                // makes bindings re-read it.
                OnPropertyChanged("ResultDisplayName");
            }
        }

        private ObservableCollection<string> chartSeriesType = new ObservableCollection<string>();

        /// <summary>
        /// Gets or sets the list of chart series types available for selection.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<string> ChartSeriesTypes
        {
            get
            {
                // An empty or null list is refilled on every read, so callers always see at least
                // "Default" and "ClusteredColumn". Clearing the list does not stick; the next read
                // restores both entries.
                if (chartSeriesType == null || chartSeriesType.Count <= 0)
                    CreatePreDefinedChartTypeList();
                return chartSeriesType;
            }
            set
            {
                chartSeriesType = value;
                OnPropertyChanged("ChartSeriesTypes");
            }
        }

        /// <summary>
        /// Fills the list of chart series types with the predefined values.
        /// </summary>
        private void CreatePreDefinedChartTypeList()
        {
            if (chartSeriesType == null)
                chartSeriesType = new ObservableCollection<string>();
            // Entries are appended without a duplicate check, which is safe only because the
            // getter calls this when the list is null or empty.
            chartSeriesType.Add("Default");
            chartSeriesType.Add("ClusteredColumn");
        }

        private string _format = "0.00";

        /// <summary>
        /// Gets or sets the Format of the Result. Defaulted to 0.00.
        /// </summary>
        [XmlAttribute]
        [System.ComponentModel.DefaultValue("0.00")]
        public string format
        {
            get { return _format; }
            set
            {
                if (_format == value)
                    return;
                // The string is not checked here, so an invalid format surfaces only where it is
                // applied to a number.
                _format = value;
                OnPropertyChanged("format");
            }
        }

        /// <summary>
        /// For backward support when the DataValidation enumeration was defined to take an array of string.
        /// Else the observable collection would serialize the 
        /// 'base' to Base.
        /// </summary>
        [XmlAttribute("base")]
        public string BaseIndicator
        {
            get { return _baseIndicator; }
            set
            {
                if (_baseIndicator == value)
                    return;
                _baseIndicator = value;
                // The notification carries the field name "_baseIndicator", not "BaseIndicator",
                // so bindings to the property name are not refreshed.
                OnPropertyChanged("_baseIndicator");
            }
        }

        private int _axisIndex = 1;

        /// <summary>
        /// Gets the Axis Id for this result. Defaults to 1.
        /// </summary>
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(1)]
        public int axisIndex
        {
            get { return _axisIndex; }
            set
            {
                if (_axisIndex == value)
                    return;
                _axisIndex = value;
                OnPropertyChanged("axisIndex");
            }
        }

        private double _sigmaTol = -1;

        /// <summary>
        /// Gets or sets the ResultSigmaTol. This is used to sort the results. Defaulted to -1.
        /// </summary>
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(-1.0d)]
        public double sigmaTol
        {
            get { return _sigmaTol; }
            set
            {
                // Exact double comparison; a NaN value never equals itself, so assigning NaN
                // always raises the notification.
                if (_sigmaTol == value)
                    return;
                _sigmaTol = value;
                OnPropertyChanged("sigmaTol");
            }
        }

        private bool _sort;

        /// <summary>
        /// Gets or sets if the result has to be considered to sort the ELNEVIK Results. Defaulted to false.
        /// </summary>
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool sort
        {
            get { return _sort; }
            set
            {
                if (_sort == value)
                    return;
                _sort = value;
                OnPropertyChanged("sort");
            }
        }

        /// <summary>
        /// Gets the Display String that is shown in UI for this ResultDataSet.
        /// </summary>
        [XmlIgnore]
        public string ResultDisplayName
        {
            get
            {
                // Precedence is testName, then name, then "testID, resID". For example, no names,
                // testID "T1" and resID "R2" gives "T1, R2"; with both IDs null the result is ",
                // ".
                if (string.IsNullOrEmpty(this.name) && string.IsNullOrEmpty(this.testName))
                    return this.testID + ", " + this.resID;
                else if (string.IsNullOrEmpty(this.testName))
                    return this.name;
                else
                    return this.testName;
            }
        }

        /// <summary>
        /// When serializing an Observable collection, we need a set/get on the IsSelected property
        /// during construction to get the visual element of this object.
        /// </summary>
        [XmlIgnore]
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected == value)
                    return;
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
        private bool isSelected = false;

        /// <summary>
        /// Indicates if this Parent has changed. If so, the parent will notify its parents about the
        /// change.
        /// </summary>
        /// <param name="changedFieldName"></param>
        public override void Changed(string changedFieldName)
        {
            // Selection changes are passed straight to the parent instead of going through the
            // base handling that every other field name gets.
            if (changedFieldName == "IsSelected")
            {
                if (Parent != null)
                    Parent.Changed(changedFieldName);
            }
            else
                base.Changed(changedFieldName);
        }

        /// <summary>
        /// Gets the error message for this object.
        /// </summary>
        public string Error
        {
            // Only per-column validation is offered; the object-level error is always null.
            get { return null; }
        }

        /// <summary>
        /// Gets the validation error message for the given property.
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public string this[string columnName]
        {
            get
            {
                string error = null;
                // The message talks of a Test Name but checks testID, and the Parameter Name
                // message checks resID. The checks are independent, so at most one applies for any
                // column name.
                if (columnName == "testID" && string.IsNullOrEmpty(testID))
                    error = "Please enter a valid Test Name";
                if (columnName == "resID" && string.IsNullOrEmpty(resID))
                    error = "Please enter a valid Parameter Name";
                return error;
            }
        }
    }
}
