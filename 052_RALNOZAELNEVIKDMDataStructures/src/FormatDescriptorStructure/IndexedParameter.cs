/*
 * Bindable index and id pair with an isString flag, stored as XML attributes and raising a
 * property-change notification only when a value actually changes.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    [Serializable]
    public class IndexedParameter : BindableObject
    {
        private string _index = null;
        [XmlAttribute]
        public string index
        {
            get
            {
                return this._index;
            }

            set
            {

                if (this._index == value)
                    return;
                this._index = value;

                OnPropertyChanged("index");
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
                this._id = value;
                OnPropertyChanged("id");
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
        /// String companion of isString for XML. The getter gives "true" or "false", and with the
        /// default "false" only a true flag is written. Text that bool.TryParse rejects sets the
        /// flag to false.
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

        /// <summary>
        /// Adds nothing to the base relationship setup and calls straight through to it.
        /// </summary>
        public override void EstablishParentChildRelationship()
        {
            base.EstablishParentChildRelationship();
        }

    }
}
