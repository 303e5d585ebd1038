/*
 * XmlSerializer mappings for the actions a custom page declares: each action names a control ID
 * and lists inputs and outputs. The element name of an array item picks its derived class, so a
 * DataInput item becomes QRCTAPIDataInput carrying its data attribute. CustomXMLAction describes
 * QMSL function actions, and QRCTSendSyncAction describes send-sync actions with a packet length
 * and timeout. QRCTStatusLogItem pairs data inputs with chart outputs. Array fields without
 * XmlArray attributes map to wrapper elements named after the field.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Windows.Controls;
using System.Windows.Threading;
using RALNOZA.QRCT.ModuleLib.Constants;

namespace RALNOZA.QRCT.CustomXML.Legacy
{
    public class CustomXMLAction
    {
        [XmlAttribute("QMSLFuncName")]
        public string TestApiName;

        /// <summary>
        /// control id
        /// </summary>
        [XmlAttribute("CtrlID")]
        public string ctrl_id;

        [XmlAttribute]
        public string TestBriefDesp;

        /// <summary>
        /// Both item names map into the base-type array, so the XML can mix ControlInput and
        /// DataInput items in one list in any order.
        /// </summary>
        [XmlArrayItem("ControlInput", typeof(QRCTAPICtrlInput))]
        [XmlArrayItem("DataInput", typeof(QRCTAPIDataInput))]
        public QRCTAPIInput[] inputs;

        [XmlArrayItem("ControlOutput", typeof(QRCTAPIOutput))]
        public QRCTAPIOutput[] outputs;
    }

    [Serializable()]
    public class QRCTSendSyncAction
    {
        /// <summary>
        /// control id
        /// </summary>
        [XmlAttribute("CtrlID")]
        public string ctrl_id;

        [XmlAttribute]
        public uint packetLength;

        [XmlAttribute]
        public uint msTimeOut;

        [XmlAttribute]
        public string TestBriefDesp;

        [XmlArrayItem("ControlInput", typeof(QRCTAPICtrlInput))]
        [XmlArrayItem("DataInput", typeof(QRCTAPIDataInput))]
        public QRCTAPIInput[] inputs;

        /// <summary>
        /// ByteCtrlOutput items carry a single offset, while BitsCtrlOutput items carry a byte
        /// offset, bit offset and bit length.
        /// </summary>
        [XmlArrayItem("ByteCtrlOutput", typeof(QRCTAPIStreamByteOut))]
        [XmlArrayItem("BitsCtrlOutput", typeof(QRCTAPIStreamBitsOut))]
        public QRCTAPIOutput[] outputs;
    }

    [Serializable()]
    public class QRCTAPIInput
    {
        /// <summary>
        /// The attribute text must be an FTMDATASIZE member name, such as size="FTM_UINT"; any
        /// other text makes deserialization fail.
        /// </summary>
        [XmlAttribute]
        public FTMDATASIZE size;
    }

    [Serializable()]
    public class QRCTAPICtrlInput : QRCTAPIInput
    {
        /// <summary>
        /// control id (For Input) will be
        /// using to read the control value
        /// </summary>
        [XmlAttribute("CtrlID")]
        public string ctrl_id;
    }

    public class QRCTAPIDataInput : QRCTAPIInput
    {
        [XmlAttribute]
        public string data;
    }

    [Serializable()]
    public class QRCTAPIOutput
    {
        /// <summary>
        /// control id (For Output) will be 
        /// using for displaying the result
        /// </summary>
        [XmlAttribute("CtrlID")]
        public string ctrl_id;
        [XmlAttribute]
        public FTMDATASIZE size;
    }

    public class QRCTAPIStreamByteOut : QRCTAPIOutput
    {
        [XmlAttribute]
        public short offset;
    }

    public class QRCTAPIStreamBitsOut : QRCTAPIOutput
    {
        [XmlAttribute]
        public short byteOffset;

        [XmlAttribute]
        public short bitOffset;

        [XmlAttribute]
        public short bitsLength;
    }

    [Serializable()]
    public class QRCTStatusLogItem
    {
        [XmlAttribute("QMSLFuncName")]
        public string testApiName;

        /// <summary>
        /// Status log items accept only DataInput entries as inputs.
        /// </summary>
        [XmlArrayItem("DataInput", typeof(QRCTAPIDataInput))]
        public QRCTAPIInput[] inputs;

        [XmlArrayItem("ChartOutput", typeof(QRCTAPIChartData))]
        public QRCTAPIChartData[] outputs;
    }

    public class QRCTAPIChartData
    {
        [XmlAttribute]
        public string title;
        [XmlAttribute]
        public FTMDATASIZE size;
        [XmlAttribute]
        public FTM_LOG_FIELD_CHART_CHOICE chartChoice;

        [XmlAttribute]
        public bool asStairs;
    }
}
