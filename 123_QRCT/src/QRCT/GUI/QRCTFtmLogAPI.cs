/*
 * Describes one FTM log view as XML-serializable data. Attributes carry the log code, log ID,
 * chart limit and timer interval. Child elements fill the conditions, the four chart axes and the
 * log fields, with XmlSerializer matching element names such as StandardLeftAxis or LogField to
 * the field marked with that name.
 */
using System.Xml.Serialization;

namespace QRCT.GUI
{
    public class QRCTFtmLogAPI : QRCTCustomAPI
    {
        [XmlAttribute]
        public string logCode;

        [XmlAttribute]
        public string logID;

        [XmlAttribute]
        public int maxChartNumber;

        [XmlAttribute]
        public int timerInterval;

        [XmlElement("Condition", typeof(QRCTFtmLogCondition))]
        public QRCTFtmLogCondition[] conditions;

        [XmlElement("StandardLeftAxis")]
        public ftmLogChartAxis leftAxis;

        [XmlElement("StandardRightAxis")]
        public ftmLogChartAxis rightAxis;

        [XmlElement("OptionalLeftAxis")]
        public ftmLogChartAxis topLeftAxis;

        [XmlElement("OptionalRightAxis")]
        public ftmLogChartAxis topRightAxis;

        [XmlElement("LogField", typeof(QRCTFtmLogField))]
        public QRCTFtmLogField[] fields;

        public QRCTFtmLogAPI()
        {
            // The constructor sets conditions to null, so code reading it must allow for null when
            // no Condition element set it.
            conditions = null;
        }
    }
}
