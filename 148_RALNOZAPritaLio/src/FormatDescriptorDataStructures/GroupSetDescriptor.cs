/*
 * Abstract base for group descriptors that hold a name, a description, view flags and a sort flag,
 * each raising a change notice named after its property. Every setter returns early when the new
 * value equals the current one, so assigning the same value raises no notification. The nullable
 * checked flags are kept out of XML in their bool? form. They are written instead through string
 * attributes that map true, false and a third indeterminate token. IDataErrorInfo is implemented
 * with empty results here; derived classes override the virtual indexer to report field errors.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using RALNOZA.PritaLio.Utilities;

namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
    /// <summary>
    /// Base class for all GroupParams classes which act as parameterizer for the outputs
    /// </summary>
    [SerializableAttribute]
    public abstract class GroupSetDescriptor : DiscriminatorElement, IDataErrorInfo
    {
        /// <summary>
        /// Backing fields are protected so derived descriptors can read or set them directly, which
        /// bypasses the change notices raised by the properties.
        /// </summary>
        protected string _Name;
        protected string _Description;
  
        protected bool isSelected = false;

        protected bool isExpanded = false;

        /// <summary>
        /// Both checked flags start as true; null stands for the indeterminate state, as the string
        /// properties below show.
        /// </summary>
        protected Nullable<bool> isChecked = true;
        protected Nullable<bool> isForPPTChecked = true;
        protected bool pptMode = false;

        private bool _sort;

        public GroupSetDescriptor()
        {

        }

        [XmlAttribute(AttributeName = "name")]
        public string Name
        {
            get
            {
                return (this._Name);
            }
            set
            {
                if (this._Name == value)
                {
                    return;
                }
                this._Name = value;
                this.OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Having no XML attribute marker, Description is written by XmlSerializer as a child
        /// element.
        /// </summary>
        public string Description
        {
            get
            {
                return (this._Description);
            }
            set
            {
                if (this._Description == value)
                {
                    return;
                }
                this._Description = value;
                this.OnPropertyChanged("Description");
            }
        }


        /// <summary>
        /// Selection and expansion are view state only and are not serialized.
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

        [XmlIgnore]
        public bool IsExpanded
        {
            get
            {
                return (this.isExpanded);
            }
            set
            {
                if (this.isExpanded == value)
                {
                    return;
                }
                this.isExpanded = value;
                this.OnPropertyChanged("IsExpanded");
            }
        }


        [XmlIgnore]
        public virtual Nullable<bool> IsChecked
        {
            get
            {

                return (this.isChecked);
            }

            set
            {
                if (this.isChecked == value)
                {
                    return;
                }
                this.isChecked = value;
                this.OnPropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// XML form of IsChecked: true or false are written through bool.ToString, giving "True" or
        /// "False", and null is written as the indeterminate token.
        /// </summary>
        [XmlAttribute(AttributeName = "IsChecked")]
        public string IsCheckedString
        {
            get
            {
                if (isChecked != null)
                {
                    return ((bool)isChecked).ToString();
                }
                return Constants.IndeterminateState;
            }
            set
            {
                // Text that bool.TryParse accepts, ignoring case, sets the flag. Otherwise text
                // whose lowercase form equals the indeterminate token sets null, and any other
                // text leaves the flag unchanged. The field is written directly, so no IsChecked
                // notice is raised.
                bool temp = false;
                if(bool.TryParse(value,out temp))
                {
                    isChecked = temp;
                    return;
                }
                if (value.ToLower() == Constants.IndeterminateState)
                {
                    isChecked = null;
                    return;
                }
                

            }
        }

        [XmlIgnore]
        public virtual Nullable<bool> IsForPPTChecked
        {
            get
            {
                return isForPPTChecked;
            }
            set
            {
                if (isForPPTChecked == value)
                {
                    return;
                }

                isForPPTChecked = value;
                OnPropertyChanged("IsForPPTChecked");
            }
        }

        /// <summary>
        /// Same mapping as IsCheckedString, applied to IsForPPTChecked.
        /// </summary>
        [XmlAttribute(AttributeName = "IsForPPTChecked")]
        public string IsForPPTCheckedString
        {
            get
            {
                if (isForPPTChecked != null)
                {
                    return ((bool)isForPPTChecked).ToString();
                }
                return Constants.IndeterminateState;
            }
            set
            {
                bool temp = false;
                if (bool.TryParse(value, out temp))
                {
                    isForPPTChecked = temp;
                    return;
                }
                if (value.ToLower() == Constants.IndeterminateState)
                {
                    isForPPTChecked = null;
                    return;
                }


            }
        }

        [XmlIgnore]
        public virtual bool PPTMode
        {
            get
            {
                return this.pptMode;
            }
            set
            {
                if (this.pptMode == value)
                {
                    return;
                }

                this.pptMode = value;
                OnPropertyChanged("PPTMode");
            }
        }

        #region IDataErrorInfo Members

        public string Error
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// An empty string for every column means no validation errors unless a derived class
        /// overrides this indexer.
        /// </summary>
        public virtual string this[string columnName]
        {
            get 
            {
                return string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// DefaultValue(false) makes XmlSerializer omit the sort attribute while it is false; on
        /// load a missing attribute leaves the field's false default.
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
    }
}
