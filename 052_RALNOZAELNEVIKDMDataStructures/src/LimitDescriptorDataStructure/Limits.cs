/*
 * Holds the Low and High limit lists of a result, each serialized as repeated XML elements of
 * those names. Entries in the two lists are matched by their index text, as OutputParamInfo does
 * when it checks custom limits.
 */
using System;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.LimitDescriptorDataStructure
{
    [Serializable()]
    public class Limits : RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure.BindableObject
    {
        private ObservableCollection<Limit> lowLimit;
        private ObservableCollection<Limit> highLimit;

        /// <summary>
        /// Leaves both lists null, so readers must check for null before use unless deserialization
        /// fills them.
        /// </summary>
        public Limits()
        {
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one always leaves both lists non-null, and it
        /// passes the source to the base copy constructor.
        /// </summary>
        public Limits(Limits limitSet)
            : base(limitSet)
        {
            highLimit = new ObservableCollection<Limit>();
            lowLimit = new ObservableCollection<Limit>();

            // A null source list yields an empty list. The entries are deep-copied so
            // that duplicates can be edited on their own.
            if (limitSet.HighLimit != null)
            {
                foreach (var h in limitSet.HighLimit)
                {
                    highLimit.Add(new Limit(h));
                }
            }
            
            if (limitSet.LowLimit != null)
            {
                foreach (var l in limitSet.LowLimit)
                {
                    lowLimit.Add(new Limit(l));
                }
            }
        }

        /// <remarks/>
        [XmlElement("Low", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<Limit> LowLimit
        {
            get
            {
                return this.lowLimit;
            }
            set
            {
                this.lowLimit = value;
            }
        }

        /// <remarks/>
        [XmlElement("High", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<Limit> HighLimit
        {
            get
            {
                return this.highLimit;
            }
            set
            {
                this.highLimit = value;
            }
        }
    }
}
