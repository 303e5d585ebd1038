/*
 * A discriminator node in a format descriptor tree that XML-serializes its settings as attributes
 * and raises change notifications through OnPropertyChanged. Boolean state lives in bool fields,
 * and visible and isString reach the XML through lowercase string wrapper properties. Changed
 * sends picking and expansion changes to Parent rather than to the base handling, and setting
 * IsExpanded pushes the same value down to child Discriminators and Filter entries. Validation
 * through IDataErrorInfo checks only id.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using RALNOZA.PritaLio.PritaLioInterface;

namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
    [Serializable()]
    public class Discriminator : DiscriminatorElement, IDataErrorInfo
    {
        /// <summary>
        /// Starts true to match DefaultValue("true") on visibleVal, so XmlSerializer leaves the
        /// attribute out for a visible discriminator.
        /// </summary>
        bool _visible = true;
        [XmlIgnore]
        public bool visible
        {
            get
            {
                return _visible;
            }
            set
            {
                // Every setter here returns early on an unchanged value, so a notification is
                // raised only on a real change.
                if(_visible == value)
                    return;
                _visible = value;
                OnPropertyChanged("visible");
            }

        }
        [DefaultValue("true")]
        [XmlAttribute(AttributeName = "visible")]
        public string visibleVal
        {
            get
            {
                // bool.ToString gives "True" or "False"; lowering it yields "true" or "false",
                // which matches the DefaultValue string.
                return visible.ToString().ToLower();
            }
            set
            {
                // TryParse leaves res false when it fails, so null or text such as "yes" makes
                // visible false, while "TRUE" parses as true.
                bool res = false;
                Boolean.TryParse(value, out res);
                visible = res;
            }
        }
        string discriminatorName;
        [XmlAttribute(AttributeName = "name")]
        [DefaultValue("")]
        public string DiscriminatorName 
        { 
            get
            {
                return discriminatorName;
            }
            set
            {
                if (discriminatorName == value)
                    return;
                discriminatorName = value;
                OnPropertyChanged("DiscriminatorName");
            }
        }
        private string _id;
        [XmlAttribute()]
        public String id
        {
            get { return _id; }
            set 
            {
                if (_id == value)
                    return;
                _id = value; 
                OnPropertyChanged("id");
            }
        }

        string _disValue;
        [XmlAttribute(AttributeName = "value")]
        public string disValue
        {
            get
            {
                return _disValue;
            }
            set
            {
                if (_disValue == value)
                    return;
                _disValue = value;
                OnPropertyChanged("disValue");
            }
        }
        bool _isString;
        [XmlIgnore]
        public bool isString
        {
            get
            {
                return _isString;
            }
            set
            {
                if (_isString == value)
                    return;
                _isString = value;
                OnPropertyChanged("isString");
            }
        }
        /// <summary>
        /// Default "false" matches the false default of _isString, so a non-string discriminator
        /// writes no isString attribute.
        /// </summary>
        [DefaultValue("false")]
        [XmlAttribute(AttributeName="isString")]
        public string isStringVal
        {
            get
            {
                return isString.ToString().ToLower();
            }
            set
            {
                bool res = false;
                Boolean.TryParse(value, out res);
                isString = res;
            }
        }

        bool _exclude;
        /// <summary>
        /// Serialized directly as a bool attribute, without the string wrapper used for visible and
        /// isString.
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute()]
        public bool exclude
        {
            get
            {
                return _exclude;
            }
            set
            {
                if (_exclude == value)
                    return;
                _exclude = value;
                OnPropertyChanged("exclude");
            }
        }
        bool _isFilter;
        [XmlIgnore]
        public bool isFilter
        {
            get
            {
                return _isFilter;
            }
            set
            {
                if (_isFilter == value)
                    return;
                _isFilter = value;
                OnPropertyChanged("isFilter");
            }
        }

        /// <summary>
        /// Starts expanded; the value is not serialized.
        /// </summary>
        bool isExpanded = true;
        [XmlIgnore]
        public bool IsExpanded
        {
            get => isExpanded;
            set
            {
                if (isExpanded == value)
                    return;
                // The field is stored before the cascade so children copy the new value; a child
                // that already matches returns early, which stops the recursion there.
                isExpanded = value;
                // Set same value all this disciriminators children
                SetChildrenDiscriminatorsExpandedState();
                OnPropertyChanged("IsExpanded");
            }
        }

        bool isPicked;
        [XmlIgnore]
        public bool IsPicked
        {
            get => isPicked;
            set
            {
                if (isPicked == value)
                    return;
                isPicked = value;
                OnPropertyChanged("IsPicked");
            }
        }

        /// <summary>
        /// IsPicked and IsExpanded go to the parent only and skip base.Changed; with no Parent they
        /// are dropped. Every other field name goes to the base handler.
        /// </summary>
        public override void Changed(string changedFieldName)
        {
            if (changedFieldName == "IsPicked" ||
                changedFieldName == "IsExpanded")
            {
                if (Parent != null)
                    this.Parent.Changed(changedFieldName);
            }
            else
                base.Changed(changedFieldName);
        }

        #region IDataErrorInfo interface
        /// <summary>
        /// Each child's IsExpanded setter cascades again, so the value reaches every depth of both
        /// lists.
        /// </summary>
        private void SetChildrenDiscriminatorsExpandedState()
        {
            Discriminators.ForEach(discriminator => discriminator.IsExpanded = IsExpanded);
            Filter.ForEach(discriminator => discriminator.IsExpanded = IsExpanded);
        }
        /// <summary>
        /// Null means no object-level error.
        /// </summary>
        public string Error => null;

        public string this[string columnName]
        {
            get
            {
                // Only "id" is validated: a null or empty id returns the message, and every other
                // column returns null, meaning valid.
                string result = null;
                if (columnName == "id")
                {
                    if (String.IsNullOrEmpty(this.id))
                        result = "Loop condition cannot be null or empty.";
                }
                return result;
            }
        }
        #endregion
    }
}
