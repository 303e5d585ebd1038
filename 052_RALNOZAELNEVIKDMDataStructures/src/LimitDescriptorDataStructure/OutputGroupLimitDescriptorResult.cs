/*
 * Pairs a result ID and test ID with its Limits; the copy constructor gives each duplicate its own
 * Limits so group copies do not share limit lists.
 */
using System;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using System.Xml.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.LimitDescriptorDataStructure
{
    [Serializable()]
    public class OutputGroupLimitDescriptorResult : DiscriminatorElement
    {
        /// <summary>
        /// A default instance has a Limits object whose Low and High lists are both null.
        /// </summary>
        Limits limits = new Limits();
        private string _resID;
        private string _testID;

        public OutputGroupLimitDescriptorResult()
        { }

        public OutputGroupLimitDescriptorResult(OutputGroupLimitDescriptorResult resultSet)
            : base(resultSet)
        {
            _resID = resultSet._resID;
            // Copies the raw fields, so any surrounding whitespace carries into the copy even
            // though the getters trim it.
            _testID = resultSet._testID;
            // Throws if the source Limits is null.
            limits = new Limits(resultSet.Limits);
        }

        [XmlElement("Limits", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Limits Limits
        {
            get
            {
                return this.limits;
            }
            set
            {
                this.limits = value;
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string resID
        {
            get
            {
                // Returns a trimmed copy while the stored text keeps its whitespace; the field
                // must be set before this is read, as Trim is called on it.
                return this._resID.Trim();
            }
            set
            {
                if (this._resID != value)
                {
                    this._resID = value;
                }
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string testID
        {
            get
            {
                return this._testID.Trim();
            }
            set
            {
                if (this._testID != value)
                {
                    this._testID = value;
                }
            }
        }
    }
}
