/*
 * Describes one result to extract, identified by test and result ids and carrying the
 * discriminator and filter lists it inherits. Its display names, number format, axis and sigma
 * settings are saved as XML attributes. Setters of the four naming fields also announce
 * ResultDisplayName, because that computed name depends on them. IDataErrorInfo supplies
 * validation for bound editors, and selection changes are sent straight to the parent instead of
 * being handled as ordinary edits.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using RALNOZA.PritaLio.PritaLioInterface;
using RALNOZA.PritaLio.FormatDescriptorDataStructures;

namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
        [System.SerializableAttribute()]
        public class ResultDataSet : DiscriminatorElement, IDataErrorInfo
        {
            private string _resID;
            [XmlAttribute]
            public string resID
            {
                get { return _resID; }
                set 
                { 
                    if(_resID == value)
                        return;
                    _resID = value;
                    OnPropertyChanged("resID");
                    OnPropertyChanged("ResultDisplayName");
                }
            }

            private string _testID;
            [XmlAttribute]
            public string testID
            {
                get { return _testID; }
                set 
                { 
                    if(_testID == value)
                        return;
                    _testID = value;
                    OnPropertyChanged("testID");
                    OnPropertyChanged("ResultDisplayName");
                }
            }

            private string _testName;
        [DefaultValue("")]
        [XmlAttribute]
            public string testName
            {
                get { return _testName; }
                set 
                { 
                    if(_testName == value)
                        return;
                    _testName = value;
                    OnPropertyChanged("testName");
                    OnPropertyChanged("ResultDisplayName");
                }
            }

            private string _name;
        [XmlAttribute]
        [DefaultValue("")]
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

        /// <summary>
        /// The initial value equals the DefaultValue, so XmlSerializer leaves the attribute out
        /// until it changes; axisIndex, sigmaTol and sort follow the same pattern.
        /// </summary>
        private string _format = "0.00";
            [DefaultValue("0.00")]
            [XmlAttribute]
            public string format
            {
                get { return _format; }
                set
                {
                    if (_format == value)
                        return;
                    _format = value;
                    OnPropertyChanged("format");
                }
            }

        private int _axisIndex = 1;
            [XmlAttribute]
            [DefaultValue(1)]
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
        [DefaultValue(-1.0)]
        [XmlAttribute]
        public double sigmaTol
        {
            get { return _sigmaTol; }
            set
            {
                if (_sigmaTol == value)
                    return;
                _sigmaTol = value;
                OnPropertyChanged("sigmaTol");
            }
        }

        /// <summary>
        /// testName wins when present, otherwise name; when both are null or empty, it falls back
        /// to testID and resID joined by a comma. Example: empty testName and name Gain give Gain;
        /// both empty with testID T1 and resID R2 give T1, R2.
        /// </summary>
        [XmlIgnore]
            public string ResultDisplayName
            {
                get
                {
                    if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(testName))
                        return testID + ", " + resID;
                    if (String.IsNullOrEmpty(testName))
                        return name;
                    else
                        return testName;
                }
            }

            /// <summary>
            /// Not saved to XML; its change notice follows the route in Changed below.
            /// </summary>
            private bool isSelected;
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

            /// <summary>
            /// IsSelected changes skip base.Changed and go straight to the parent, and they are
            /// dropped when there is no parent. Every other field name takes the base path.
            /// </summary>
            public override void Changed(string changedFieldName)
            {
                if (changedFieldName == "IsSelected")
                {
                    if (Parent != null)
                        Parent.Changed(changedFieldName);
                }
                else
                {
                    base.Changed(changedFieldName);
                }
            }

            /// <summary>
            /// No object-level error is ever reported; validation happens per property in the
            /// indexer.
            /// </summary>
            public string Error
            {
                get { return null; }
            }

            /// <summary>
            /// Only testID and resID are checked, each failing when null or empty. Any other column
            /// name returns null, which means valid.
            /// </summary>
            public string this[string columnName]
            {
                get
                {
                    string result = null;
                    if (columnName == "testID")
                    {
                        if (string.IsNullOrEmpty(testID))
                            result = "Please enter a valid Test Name";
                    }
                    if (columnName == "resID")
                    {
                        if (string.IsNullOrEmpty(resID))
                            result = "Please enter a valid Parameter Name";
                    }
                    return result;
                }
            }

        /// <summary>
        /// Written to XML only when true, because false is its default value.
        /// </summary>
        private bool _sort;
        [DefaultValue(false)]
        [XmlAttribute]
            public bool sort
            {
                get
                {
                    return _sort;
                }
                set
                {
                    if (_sort == value)
                        return;
                    _sort = value;
                    OnPropertyChanged("sort");
                }
            }
        }
}
