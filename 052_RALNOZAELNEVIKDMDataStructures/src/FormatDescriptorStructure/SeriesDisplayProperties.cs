using System;
using System.Xml.Serialization;

namespace RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure
{
    /// <summary>
    /// How one chart series is drawn: colour, marker, line weight and smoothing, axis
    /// </summary>
    [Serializable]
    public class SeriesDisplayProperties : BindableObject
    {
        public SeriesDisplayProperties() { }

        public SeriesDisplayProperties(SeriesDisplayProperties properties)
        {
            this.color = properties.color;
            this.cycleColors = properties.cycleColors;
            this.markerOn = properties.markerOn;
            this.weight = properties.weight;
            this.smooth = properties.smooth;
            this.axisIndex = properties.axisIndex;
        }

        [XmlAttribute]
        public string color { get; set; }

        [XmlAttribute]
        public bool cycleColors { get; set; }

        [XmlAttribute]
        public bool markerOn { get; set; }

        [XmlAttribute]
        public double weight { get; set; }

        [XmlAttribute]
        public bool smooth { get; set; }

        /// <summary>1 is the primary axis, as in ResultDataSet; any other value the secondary.</summary>
        [XmlAttribute]
        public int axisIndex { get; set; } = 1;
    }
}
