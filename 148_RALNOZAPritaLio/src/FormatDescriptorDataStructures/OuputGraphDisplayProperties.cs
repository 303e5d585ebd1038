/*
 * Describes how one chart is displayed: its legend position and its lists of X and Y axes, with
 * scale range, step, log and reverse settings for each axis. The OuputGraphDisplayProperties
 * constructor creates both axis lists and subscribes each one to two handlers. One is the
 * parent-child linking handler; the other reports the list as a changed property, so edits inside
 * a list surface as a change of XAxis or YAxis. Axis is a bindable leaf whose setters skip equal
 * values before raising a notice. Its Clone copies its serialized settings into a new instance.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
    /// <summary>
    /// This class specifies the OGC output properties for each of the chart produced. This class specifies, the type of the chart, axis displayed on the chart and 
    /// their scalling properties.
    /// </summary>
    [SerializableAttribute]
    public class OuputGraphDisplayProperties : PritaLioInterface.BindableObject
    {
        public OuputGraphDisplayProperties()
        {
            // Set to 4 to match DefaultValue(4), so a descriptor loaded from XML without the
            // attribute keeps 4, which LegendPositions maps to TOP.
            _legendPosition = 4;

            xAxis = new ObservableCollection<Axis>();
            yAxis = new ObservableCollection<Axis>();


            ((INotifyCollectionChanged)XAxis).CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
            ((INotifyCollectionChanged)XAxis).CollectionChanged += XAxis_CollectionChanged;

            ((INotifyCollectionChanged)YAxis).CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
            ((INotifyCollectionChanged)YAxis).CollectionChanged += YAxis_CollectionChanged;


        }
        [System.ComponentModel.DefaultValue(4)]
        [XmlAttribute]
        public int legendPosition
        {
            get { return this._legendPosition; }
            set
            {
                if (this._legendPosition == value)
                {
                    return;
                }
                this._legendPosition = value;
                this.OnPropertyChanged("legendPosition");
            }
        }


        private int _legendPosition;

        /// <summary>
        /// Builds a fresh int-to-label dictionary on every read, mapping codes 4, 3, 2, 1 and 0 to
        /// TOP, LEFT, BOTTOM, RIGHT and OFF. It is not serialized, and legendPosition itself
        /// accepts any int.
        /// </summary>
        [XmlIgnore]
        public IDictionary LegendPositions
        {
            get
            {
                IDictionary myDictionary = new Dictionary<int, string>();
                myDictionary.Add(4, "TOP");
                myDictionary.Add(3, "LEFT");
                myDictionary.Add(2, "BOTTOM");
                myDictionary.Add(1, "RIGHT");
                myDictionary.Add(0, "OFF");

                return myDictionary;

            }
        }

        /// <summary>
        /// Any add, remove, replace, move or reset in the X axis list is reported as a change of
        /// the XAxis property, with no detail of which item changed.
        /// </summary>
        void XAxis_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("XAxis");
        }

        void YAxis_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("YAxis");
        }

        private ObservableCollection<Axis> xAxis;
        /// <summary>
        /// Each axis is written as a repeated unqualified XAxis element directly under this object,
        /// with no wrapping element.
        /// </summary>
        [XmlElement("XAxis", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<Axis> XAxis
        {
            get { return this.xAxis; }
            set
            {
                if (this.xAxis == value)
                {
                    return;
                }
                this.xAxis = value;
                this.OnPropertyChanged("XAxis");
            }
        }

        private ObservableCollection<Axis> yAxis;
        /// <summary>
        /// Same layout as XAxis, using repeated YAxis elements.
        /// </summary>
        [XmlElement("YAxis", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObservableCollection<Axis> YAxis
        {
            get { return this.yAxis; }
            set
            {
                if (this.yAxis == value)
                {
                    return;
                }
                this.yAxis = value;
                this.OnPropertyChanged("YAxis");
            }
        }

    }

    /// <summary>
    /// Chart axis whose range settings min, max, step and maxScaleRes are kept as strings. An empty
    /// string means unset and is omitted from XML, because it equals the declared DefaultValue.
    /// </summary>
    [SerializableAttribute]
    public class Axis : PritaLioInterface.BindableObject, ICloneable
    {
        [System.ComponentModel.DefaultValue(0)]
        [XmlAttribute]
        public int index
        {
            get { return this._index; }
            set
            {
                if (this._index == value)
                {
                    return;
                }
                this._index = value;
                this.OnPropertyChanged("index");
            }
        }
        /// <summary>
        /// New axes start at index 1, which AxisType reports as Primary.
        /// </summary>
        private int _index = 1;

        [XmlIgnore]
        public string AxisType
        {
            // Only 1 and 2 have names; 0, 3 or a negative index all give "Unknown Axis".
            get
            {
                if (index == 1)
                    return "Primary";
                else if (index == 2) return "Secondary";
                else return "Unknown Axis";
            }
        }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue("")]
        public string maxScaleRes
        {
            get { return this._maxScaleRes; }
            set
            {
                if (this._maxScaleRes == value)
                {
                    return;
                }
                this._maxScaleRes = value;
                this.OnPropertyChanged("maxScaleRes");
            }
        }
        private string _maxScaleRes = string.Empty;

        [XmlAttribute]
        [System.ComponentModel.DefaultValue("")]
        public string min
        {
            get { return this._min; }
            set
            {
                if (this._min == value)
                {
                    return;
                }
                this._min = value;
                this.OnPropertyChanged("min");
            }
        }

        private string _min = string.Empty;

        [XmlAttribute]
        [System.ComponentModel.DefaultValue("")]
        public string max
        {
            get { return this._max; }
            set
            {
                if (this._max == value)
                {
                    return;
                }
                this._max = value;
                this.OnPropertyChanged("max");
            }
        }

        private string _max = string.Empty;

        [XmlAttribute]
        [System.ComponentModel.DefaultValue("")]
        public string step
        {
            get { return this._step; }
            set
            {
                if (this._step == value)
                {
                    return;
                }
                this._step = value;
                this.OnPropertyChanged("step");
            }
        }
        private string _step = string.Empty;

        /// <summary>
        /// Log scale and reversed order are omitted from XML while false.
        /// </summary>
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool logScale
        {
            get { return this._logScale; }
            set
            {
                if (this._logScale == value)
                {
                    return;
                }
                this._logScale = value;
                this.OnPropertyChanged("logScale");
            }
        }
        private bool _logScale;

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool revOrder
        {
            get { return this._revOrder; }
            set
            {
                if (this._revOrder == value)
                {
                    return;
                }
                this._revOrder = value;
                this.OnPropertyChanged("revOrder");
            }
        }
        private bool _revOrder;

        #region ICloneable Members

        /// <summary>
        /// Copies the seven serialized settings into a new Axis through its public setters. Only
        /// these values carry over, and the copy raises its own change notices and belongs to no
        /// collection until added.
        /// </summary>
        public object Clone()
        {
            Axis clonedAxis = new Axis() ;
             clonedAxis.index = this.index;
             clonedAxis.logScale = this.logScale;
              clonedAxis.max = this.max;
              clonedAxis.min = this.min;
              clonedAxis.maxScaleRes = this.maxScaleRes;
              clonedAxis.revOrder = this.revOrder;
              clonedAxis.step = this.step;

            return clonedAxis;
        }



        #endregion
    }
}
