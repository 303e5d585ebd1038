/*
 * Describes a status log view as XML-serializable data. The chart limit and timer interval are
 * attributes, the four axes use the same element names as the FTM log description, and repeated
 * StatusLogItem elements are gathered into items.
 */
using System.Xml.Serialization;

namespace QRCT.GUI
{
    public class QRCTStatusLogAPI : QRCTCustomAPI
    {
        [XmlAttribute]
        public int maxChartNumber;

        [XmlAttribute]
        public int timerInterval;

        [XmlElement("StandardLeftAxis")]
        public ftmLogChartAxis leftAxis;

        [XmlElement("StandardRightAxis")]
        public ftmLogChartAxis rightAxis;

        [XmlElement("OptionalLeftAxis")]
        public ftmLogChartAxis topLeftAxis;

        [XmlElement("OptionalRightAxis")]
        public ftmLogChartAxis topRightAxis;

        [XmlElement("StatusLogItem", typeof(QRCTStatusLogItem))]
        public QRCTStatusLogItem[] items;

        /// <summary>
        /// Nothing is initialised here, so any axis element absent from the XML leaves its field
        /// null.
        /// </summary>
        public QRCTStatusLogAPI()
        {
        }
    }
}
