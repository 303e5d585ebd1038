/*
 * Axis holds the settings for one chart axis: an index, minimum, maximum, step, scale resolution,
 * log-scale and reverse-order flags, and a label angle. Each setter raises PropertyChanged only
 * when the value really changes. The XML and data-contract attributes let the same object be
 * written either as XML attributes or as a data contract. AxisType is computed from index and is
 * not stored. Clone builds an independent Axis by copying every stored setting.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    /// <summary>
    /// The Axis element data structure.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Axis : BindableObject, ICloneable
    {
        #region Public Autom Properties
        /// <summary>
        /// A new Axis starts at index 1, so AxisType reads "Primary"; the DefaultValue(0) attribute
        /// makes XmlSerializer omit the attribute only when index is 0.
        /// </summary>
        private int _index = 1;

        /// <summary>
        /// Gets and sets the Index of the Axis. 
        /// </summary>
        [XmlAttribute]
        [DataMember]
        [DefaultValue(0)]
        public int index
        {   
            get { return this._index;}
            set
            {
                // Returning early on an equal value keeps bound listeners from seeing change
                // events for no-op assignments; every setter below follows the same rule.
                if (_index == value)
                    return;
                _index = value;
                OnPropertyChanged("index");
            }
        }
        /// <summary>
        /// Gets the type of the Axis based on its index.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public string AxisType
        {
            get
            {
            	// Only 1 and 2 are named, so index 3 or 0 both yield "Unknown Axis".
            	if (this.index == 1)
                    return "Primary";
                else if (this.index == 2)
                    return "Secondary";
                else
                    return "Unknown Axis";
            }
            // The setter discards whatever is assigned, so after deserialization AxisType is
            // always recomputed from index.
            set { }
        }

        /// <summary>
        /// Gets or sets the Max Scale Result that will be used to set the Max Scale of the Axis.
        /// </summary>
        private string _maxScaleRes = string.Empty;

        /// <summary>
        /// The value is kept as free text and is never parsed here, so any string, including one
        /// that is not a number, is accepted.
        /// </summary>
        [XmlAttribute]
        [DefaultValue("")]
        [DataMember]
        public string maxScaleRes
        {
            get { return this._maxScaleRes; }
            set
            {
                if (_maxScaleRes == value)
                    return;

                _maxScaleRes = value;
                OnPropertyChanged("maxScaleRes");
            }
        }

        /// <summary>
        /// Gets or sets the min-A/X property. Default is string.Empty.
        /// </summary>
        private string _min = string.Empty;

        /// <summary>
        /// An empty string is the default and is omitted from XML output, the same as max and step
        /// below.
        /// </summary>
        [DefaultValue("")]
        [DataMember]
        [XmlAttribute]
        public string min
        {
            get { return _min; }
            set
            {
                if (_min == value)
                    return;

                _min = value;
                OnPropertyChanged("min");
            }
        }

        /// <summary>
        /// Gets or sets the max-A/X property. Default is string.Empty.
        /// </summary>
        private string _max = string.Empty;

        [XmlAttribute]
        [DefaultValue("")]
        [DataMember]
        public string max
        {
            get { return _max; }
            set
            {
                if (_max == value)
                    return;

                _max = value;
                OnPropertyChanged("max");
            }
        }
       /// <summary>
        /// Gets or sets the step property. Default is string.Empty.
        /// </summary>
        private string _step = string.Empty;

        [DefaultValue("")]
        [XmlAttribute]
        [DataMember]
        public string step
        {
            get { return _step; }
            set
            {
                if (_step == value)
                    return;

                _step = value;
                OnPropertyChanged("step");
            }
        }

        /// <summary>
        /// logScale and revOrder start false, matching their DefaultValue(false), so XmlSerializer
        /// omits them until they are turned on.
        /// </summary>
        private bool _logScale;

        [XmlAttribute]
        [DefaultValue(false)]
        [DataMember]
        public bool logScale
        {
            get { return _logScale; }
            set
            {
                if (_logScale == value)
                    return;
                _logScale = value;
                OnPropertyChanged("logScale");
            }
        }

        private bool _revOrder;
        [XmlAttribute]
        [DefaultValue(false)]
        [DataMember]
        public bool revOrder
        {
            get { return _revOrder; }
            set
            {
                if (_revOrder == value)
                    return;
                _revOrder = value;
                OnPropertyChanged("revOrder");
            }
        }

        /// <summary>
        /// The angle is a plain int with no range check; 0 is both the start value and the
        /// serialization default.
        /// </summary>
        private int labelAngle;

        [XmlAttribute]
        [DataMember]
        [DefaultValue(0)]
        public int LabelAngle
        { 
            get{ return labelAngle; }
            set
            {
                if (this.labelAngle == value)
                    return;
                labelAngle = value;
                OnPropertyChanged("LabelAngle");
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Clone implementation for the Axis data object.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The copy is filled through the public setters, but this new instance has no
            // listeners yet, so the change events it raises reach no one.
            Axis clonedAxis = new Axis();
            clonedAxis.index = this.index;
            clonedAxis.logScale = this.logScale;
            clonedAxis.max = this.max;
            clonedAxis.min = this.min;
            clonedAxis.maxScaleRes = this.maxScaleRes;
            clonedAxis.revOrder = this.revOrder;
            clonedAxis.step = this.step;
            // Unlike the other lines, this one writes the backing field directly, so no LabelAngle
            // change event is raised on the clone.
            clonedAxis.labelAngle = this.labelAngle;

            return clonedAxis;
        }
        #endregion

    }
}
