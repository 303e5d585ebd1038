/*
 * Holds one discriminator node of a format descriptor: its name, id, value and flags, each raising
 * a property-change notification only when the value actually changes. The visible and isString
 * flags are serialized through string companions, while isFilter, IsExpanded and IsPicked are not
 * serialized. Expansion spreads down through the Discriminator1 and Filter children, picking and
 * expansion changes are forwarded to Parent, and the id is checked through IDataErrorInfo.
 * GetDistinctOptionalDiscriminatorIDOrNames walks the same child tree to collect labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using RALNOZA.ELNEVIK.DM.SharedLibrary;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    /// <summary>
    /// Wrapper class to input format descriptor
    /// </summary>	
    [Serializable]
    public class Discriminator : DiscriminatorElement, IDataErrorInfo
    {
        private string discriminatorName = null;

        /// <summary>
        /// User specifed name to identify a discriminator like batteryID or PSU
        /// 
        /// *This parameter might contains index if specified
        /// 
        /// </summary>
        [XmlAttribute(AttributeName = "name")]
        [DefaultValue("")]
        public string DiscriminatorName
        {
            get
            {
                return this.discriminatorName;
            }
            set
            {
                if (this.discriminatorName == value)
                    return;
                this.discriminatorName = value;

                OnPropertyChanged("DiscriminatorName");
            }
        }

        private string _id = null;
        [XmlAttribute]
        public string id
        {
            get
            {
                return this._id;
            }
            set
            {
                if (this._id == value)
                    return;

                // Stores the value with surrounding spaces removed, so " B1 " becomes "B1". The
                // equality check above compares the untrimmed input, so setting " B1 " again still
                // stores and notifies.
                this._id = value.Trim();
                OnPropertyChanged("id");
            }
        }

        private string _disValue = null;
        [XmlAttribute(AttributeName = "value")]
        public string disValue
        {
            get
            {
                return this._disValue;
            }

            set
            {

                if (this._disValue == value)
                    return;
                this._disValue = value;

                OnPropertyChanged("disValue");
            }
        }



        private bool _visible = true;

        [XmlIgnore]
        public bool visible
        {
            get
            {
                return this._visible;
            }

            set
            {
                if (this._visible == value)
                    return;

                this._visible = value;

                OnPropertyChanged("visible");
            }
        }

        /// <summary>
        /// String form of visible for the XML attribute. The getter yields "true" or "false", and
        /// because the default is "true", XmlSerializer leaves the attribute out for visible nodes.
        /// </summary>
        [XmlAttribute(AttributeName = "visible")]
        [DefaultValue("true")]
        public string visibleVal
        {
            get
            {
                return visible.ToString().ToLower();
            }

            set
            {
                bool val;
                // TryParse sets val to false when the text is not a boolean, so an attribute such
                // as "yes" hides the node. A missing attribute leaves the field at its initial
                // true.
                bool.TryParse(value, out val);
                visible = val;
            }
        }

        private bool _isString = false;

        [XmlIgnore]
        public bool isString
        {
            get
            {
                return this._isString;
            }

            set
            {
                if (this._isString == value)
                    return;

                this._isString = value;

                OnPropertyChanged("isString");
            }
        }

        /// <summary>
        /// Uses the same mapping as visibleVal for isString. With the default "false", only a true
        /// flag is written.
        /// </summary>
        [XmlAttribute(AttributeName = "isString")]
        [DefaultValue("false")]
        public string isStringVal
        {
            get
            {
                return isString.ToString().ToLower();
            }

            set
            {
                bool val;
                bool.TryParse(value, out val);
                isString = val;
            }
        }

        private bool _optional = false;

        [XmlAttribute(AttributeName = "optional")]
        [DefaultValue(false)]
        public bool Optional
        {
            get
            {
                return this._optional;
            }
            set
            {
                if (this._optional == value)
                {
                    return;
                }
                this._optional = value;
                OnPropertyChanged("Optional");
            }
        }

        private bool _exclude = false;

        [XmlAttribute]
        [DefaultValue(false)]
        public bool exclude
        {
            get
            {
                return this._exclude;
            }

            set
            {
                if (this._exclude == value)
                    return;
                this._exclude = value;
                OnPropertyChanged("exclude");
            }
        }

        private bool _isFilter = false;

        [XmlIgnore]
        public bool isFilter
        {
            get
            {
                return this._isFilter;
            }

            set
            {
                if (this._isFilter == value)
                    return;

                this._isFilter = value;

                OnPropertyChanged("isFilter");
            }
        }

        /// <summary>
        /// On changed.
        /// </summary>
        /// <param name="changedFieldName">Changed field name.</param>
        public override void Changed(string changedFieldName)
        {
            // Picking and expansion are routed to Parent instead of base.Changed, so these UI
            // state changes bubble up the tree. With no Parent they go nowhere, and every other
            // field name gets the base handling.
            if (changedFieldName == "IsPicked" || changedFieldName == "IsExpanded")
            {
                if (Parent != null)
                {
                    Parent.Changed(changedFieldName);
                }
            }
            else
            {
                base.Changed(changedFieldName);
            }
        }

        public Discriminator()
        {

        }

        /// <summary>
        /// Assigns the backing fields directly, so the copy raises no change notifications and does
        /// not push isExpanded onto its children. isFilter goes through its property, so it
        /// notifies only when the source value is true.
        /// </summary>
        public Discriminator(Discriminator dis)
            : base(dis)
        {
            discriminatorName = dis.discriminatorName;
            _id = dis._id;
            _disValue = dis._disValue;
            _visible = dis._visible;
            _isString = dis._isString;
            _exclude = dis._exclude;
            _optional = dis._optional;
            isFilter = dis.isFilter;
            isExpanded = dis.isExpanded;
            isPicked = dis.isPicked;
        }

        private bool isExpanded = true;

        [XmlIgnore]
        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }

            set
            {
                if (this.isExpanded == value)
                    return;

                this.isExpanded = value;

                // Children are updated before this node's own notification. Each child setter
                // repeats the cascade, but a child that already held the new value returns early,
                // and the walk stops below it.
                SetChildrenDiscriminatorsExpandedState();

                OnPropertyChanged("IsExpanded");
            }
        }

        private bool isPicked = false;

        [XmlIgnore]
        public bool IsPicked
        {
            get
            {
                return this.isPicked;
            }

            set
            {
                if (this.isPicked == value)
                    return;
                this.isPicked = value;

                OnPropertyChanged("IsPicked");
            }
        }

        private void SetChildrenDiscriminatorsExpandedState()
        {
            Discriminator1.ForEach(discriminator => discriminator.IsExpanded = IsExpanded);
            Filter.ForEach(discriminator => discriminator.IsExpanded = IsExpanded);
        }


        #region IDataErrorInfo Implementation

        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Only the id column is checked. A whitespace-only id becomes empty after the setter trims
        /// it and so reports the error, while every other column gives null.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = null;
                if (columnName == "id")
                {
                    if (string.IsNullOrEmpty(id))
                    {
                        result = "Loop condition cannot be null or empty.";
                    }
                }
                return result;
            }
        }
        #endregion

        /// <summary>
        /// Walks depth-first over Discriminator1 and then Filter. It adds a child's
        /// DiscriminatorName, or its id when the name is null or empty, if the child is both
        /// visible and Optional. Every child is recursed into whatever its flags, and this node
        /// itself is never added. For example, a child with id "bat" and an empty name, plus a
        /// grandchild named "PSU", both optional and visible, give "bat" then "PSU".
        /// </summary>
        public IEnumerable<string> GetDistinctOptionalDiscriminatorIDOrNames()
        {
            List<string> discriToAdd = new List<string>();
            for (int i = 0; i < Discriminator1.Count; i++)
            {
                if (Discriminator1[i].visible && Discriminator1[i].Optional)
                    discriToAdd.Add(string.IsNullOrEmpty(Discriminator1[i].DiscriminatorName) ? Discriminator1[i].id : Discriminator1[i].DiscriminatorName);

                discriToAdd.AddRange(Discriminator1[i].GetDistinctOptionalDiscriminatorIDOrNames());
            }

            for (int i = 0; i < Filter.Count; i++)
            {
                if (Filter[i].visible && Filter[i].Optional)
                    discriToAdd.Add(string.IsNullOrEmpty(Filter[i].DiscriminatorName) ? Filter[i].id : Filter[i].DiscriminatorName);

                discriToAdd.AddRange(Filter[i].GetDistinctOptionalDiscriminatorIDOrNames());
            }
            // Labels repeated across branches collapse to one entry. Distinct runs lazily, when
            // the result is enumerated.
            return discriToAdd.Distinct();
        }
    }

}
