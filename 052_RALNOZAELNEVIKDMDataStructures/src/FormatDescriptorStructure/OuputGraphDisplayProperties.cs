using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    /// <summary>
    /// The OuputGraphDisplayProperties data structure that holds the display properties for the output graph.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OuputGraphDisplayProperties : BindableObject
    {
        #region Public Auto Properties

        /// <summary>
        /// 4 is TOP in LegendPositions; the DefaultValue below must stay in step with this initial
        /// value, or XML serialization drops or writes the wrong default.
        /// </summary>
        private int _legendPosition = 4;

        /// <summary>
        /// Gets and sets the LegendPosition in an output graph.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(4)]
        [DataMember]
        public int legendPosition
        {
            get { return _legendPosition; }
            set
            {
                if (_legendPosition == value) return;

                _legendPosition = value;
                OnPropertyChanged("legendPosition");
            }
        }

        [XmlIgnore]
        public IDictionary LegendPositions
        {
            get
            {
                // A new dictionary is built on every read, so changes made to the returned object
                // are never kept. The keys are the values legendPosition takes, from 0 for OFF to
                // 4 for TOP.
                IDictionary dict = new Dictionary<int, string>();
                dict.Add(4, "TOP");
                dict.Add(3, "LEFT");
                dict.Add(2, "BOTTOM");
                dict.Add(1, "RIGHT");
                dict.Add(0, "OFF");
                return dict;
            }
        }

        private ObservableCollection<Axis> xAxis = new ObservableCollection<Axis>();

        /// <summary>
        /// Gets and sets XAxis collection.
        /// </summary>
        [XmlElement("XAxis", Form = XmlSchemaForm.Unqualified)]
        [DataMember]
        public ObservableCollection<Axis> XAxis
        {
            get { return xAxis; }
            set
            {
                if (xAxis == value) return;

                // Replacing the collection moves the handlers from the old instance to the new one,
                // so changes inside the new collection still raise "XAxis" and relink parents.
                if (xAxis != null)
                {
                    xAxis.CollectionChanged -= EstablishParentChildRelationOnCollectionChanged;
                    xAxis.CollectionChanged -= XAxis_CollectionChanged;
                }
                xAxis = value;
                if (xAxis != null)
                {
                    xAxis.CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
                    xAxis.CollectionChanged += XAxis_CollectionChanged;
                }
                OnPropertyChanged("XAxis");
            }
        }

        private ObservableCollection<Axis> yAxis = new ObservableCollection<Axis>();

        /// <summary>
        /// Gets and Sets the YAxis.
        /// </summary>
        [XmlElement("YAxis", Form = XmlSchemaForm.Unqualified)]
        [DataMember]
        public ObservableCollection<Axis> YAxis
        {
            get { return yAxis; }
            set
            {
                if (yAxis == value) return;

                if (yAxis != null)
                {
                    yAxis.CollectionChanged -= EstablishParentChildRelationOnCollectionChanged;
                    yAxis.CollectionChanged -= YAxis_CollectionChanged;
                }
                yAxis = value;
                if (yAxis != null)
                {
                    yAxis.CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
                    yAxis.CollectionChanged += YAxis_CollectionChanged;
                }
                OnPropertyChanged("YAxis");
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="OuputGraphDisplayProperties"/> class.
        /// </summary>
        public OuputGraphDisplayProperties()
        {
            // Handlers are attached here to the collections that exist at construction. The XML
            // deserializer fills these same instances, so items it loads still pass through both
            // handlers.
            XAxis.CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
            XAxis.CollectionChanged += XAxis_CollectionChanged;

            YAxis.CollectionChanged += EstablishParentChildRelationOnCollectionChanged;
            YAxis.CollectionChanged += YAxis_CollectionChanged;
        }
        #endregion


        #region Event Handlers
        /// <summary>
        /// Handles the CollectionChanged event of the XAxis control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        void XAxis_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Any add, remove or move in the collection is reported as a change of the whole XAxis
            // property.
            OnPropertyChanged("XAxis");
        }

        /// <summary>
        /// Handles the CollectionChanged event of the YAxis control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        void YAxis_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("YAxis");
        }
        #endregion
    }
}
