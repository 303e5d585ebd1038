/*
 * Defines three small bindable settings types: a named group with a numeric level, chart size and
 * legend options, and a test and parameter pair with a selection flag. Every setter except
 * GlobalParameter.IsSelected returns early when the value is unchanged, so a property-changed
 * notice is raised only on a real change.
 */
using System;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    /// <summary>
    /// Neither property carries an XML attribute marker, so XmlSerializer writes both as elements.
    /// GroupLevel accepts any int.
    /// </summary>
    [Serializable]
    public class PPTGroup : BindableObject
    {
        private string groupName;
        public string GroupName
        {
            get { return groupName; }
            set
            {
                if (groupName == value) return;
                groupName = value;
                OnPropertyChanged("GroupName");
            }
        }

        private int groupLevel;
        public int GroupLevel
        {
            get { return groupLevel; }
            set
            {
                if (groupLevel == value) return;
                groupLevel = value;
                OnPropertyChanged("GroupLevel");
            }
        }

    }
    [Serializable]
    public class ExcelProperties : BindableObject
    {
        /// <summary>
        /// DefaultValue(25) matches the initial value of the backing field. XmlSerializer therefore
        /// omits the attribute at 25, and loading XML without it leaves 25 in place.
        /// </summary>
        [System.ComponentModel.DefaultValue(25)]
        [System.Xml.Serialization.XmlAttribute(AttributeName = "ChartHeight")]
        public uint ChartHeight
        {
            get
            {
                return _chartRowHeight;
            }
            set
            {
                if (_chartRowHeight == value)
                {
                    return;
                }

                _chartRowHeight = value;
                this.OnPropertyChanged("ChartHeight");
            }
        }

        private uint _chartRowHeight = 25;
        /// <summary>
        /// This follows the same rule as ChartHeight, with a default of 10 matching its field
        /// initializer.
        /// </summary>
        [System.ComponentModel.DefaultValue(10)]
        [System.Xml.Serialization.XmlAttribute(AttributeName = "ChartWidth")]
        public uint ChartWidth
        {
            get
            {
                return _chartColumnWidth;
            }
            set
            {
                if (_chartColumnWidth == value)
                {
                    return;
                }

                _chartColumnWidth = value;
                this.OnPropertyChanged("ChartWidth");
            }
        }

        private uint _chartColumnWidth = 10;

        /// <summary>
        /// Because the default is true, the attribute is written only when this is false.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        [System.Xml.Serialization.XmlAttribute(AttributeName = "EnableLegendShadow")]
        public bool EnableLegendShadow
        {
            get
            {
                return enableLegendShadow;
            }
            set
            {
                if (enableLegendShadow == value)
                {
                    return;
                }

                enableLegendShadow = value;
                this.OnPropertyChanged("EnableLegendShadow");
            }
        }

        private bool enableLegendShadow = true;

    }
    [Serializable]
    public class GlobalParameter : BindableObject
    {
        private string testName;
        public string TestName
        {
            get { return testName; }
            set
            {
                if (testName == value) return;
                testName = value;
                OnPropertyChanged("TestName");
            }
        }

        private string parameterName;
        public string ParameterName
        {
            get { return parameterName; }
            set
            {
                if (parameterName == value) return;
                parameterName = value;
                OnPropertyChanged("ParameterName");
            }
        }

        private bool isSelected;
        /// <summary>
        /// Excluded from XML. Its setter raises no change notice, so bindings are not told when it
        /// changes.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }
    }
}
