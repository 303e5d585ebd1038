/*
 * Defines the object model that XmlSerializer turns into the suite XML document, with source as
 * the root element and TestCollection beneath it. Each public field becomes a child element of the
 * same name, except the fields marked as attributes. Fields left null are omitted from the output,
 * so the parts ResToSUITEXml leaves unset do not appear. Array fields marked XmlElement produce
 * one repeated element per entry with no wrapping element.
 */
namespace RALNOZA.QRCT.Technologies.MMI.Common
{
    using System;
    using System.Xml.Serialization;


    /// <summary>
    /// The empty namespace keeps the root and its children unqualified.
    /// </summary>
    [XmlRootAttribute("source", Namespace = "", IsNullable = false)]
    public class source
    {

        [XmlElement()]
        public TestCollection TestCollection;

    }


    public class TestCollection
    {

        [XmlElement()]
        public String Name;

        /// <summary>
        /// Serialized as one Test element per array entry, directly inside TestCollection.
        /// </summary>
        [XmlElement()]
        public Test[] Test;

        [XmlElement()]
        public Image Image;

        /// <summary>
        /// ResToSUITEXml sets only ID here; the other UUT fields stay null and are omitted.
        /// </summary>
        [XmlElement()]
        public UUT UUT;

        [XmlElement()]
        public PassFail PassFail;

        [XmlElement()]
        public String Transformed;

        [XmlElement()]
        public Date Date;
    }

    public class Date
    {

        [XmlElement()]
        public String MM;

        [XmlElement()]
        public String DD;

        [XmlElement()]
        public String YYYY;
    }

    public class Time
    {

        [XmlElement()]
        public Start Start;

        [XmlElement()]
        public Stop Stop;

        [XmlElement()]
        public Duration Duration;
    }

    public class Start
    {

        [XmlElement()]
        public String HH;

        [XmlElement()]
        public String MM;

        [XmlElement()]
        public String SS;
    }


    public class Stop
    {

        [XmlElement()]
        public String HH;

        [XmlElement()]
        public String MM;

        [XmlElement()]
        public String SS;
    }

    public class Duration
    {

        [XmlElement()]
        public String MS;

        [XmlElement()]
        public String SS;

        [XmlElement()]
        public String MM;

        [XmlElement()]
        public String HH;
    }

    public class Tester
    {

        [XmlElement()]
        public String Name;

        [XmlElement()]
        public String Type;

        [XmlElement()]
        public SWConfigInfo SWConfigInfo;

        [XmlElement()]
        public EquipmentConfig EquipmentConfig;
    }

    public class SWConfigInfo
    {

        [XmlElement()]
        public Versions Versions;
    }

    public class EquipmentConfig
    {

        [XmlElement()]
        public DI[] DI;
    }

    public class Versions
    {
        [XmlElement()]
        public DI DI;
    }

    public class Test
    {

        [XmlAttribute()]
        public int I;

        [XmlElement()]
        public String ExtendedName;

        [XmlElement()]
        public String NodeName;

        [XmlElement()]
        public Time Time;

        [XmlElement()]
        public PassFail PassFail;

        [XmlElement()]
        public DataSetCollection DataSetCollection;
    }

    public class DataSetCollection
    {

        [XmlElement()]
        public DataSet DataSet;
    }

    public class Inputs
    {

        [XmlElement()]
        public DI[] DI;
    }

    public class Outputs
    {
        /// <summary>
        /// Each entry becomes a Result element holding one name/value pair and optional Limits.
        /// </summary>
        [XmlElement()]
        public Result[] Result;

    }

    public class DataSet
    {

        /// <summary>
        /// As value-type attributes, id, ts and dur are always written, as 0 when not set.
        /// </summary>
        [XmlAttribute()]
        public int id;

        [XmlAttribute()]
        public int ts;

        [XmlAttribute()]
        public int dur;

        [XmlElement()]
        public Inputs Inputs;

        [XmlElement()]
        public Outputs Outputs;
    }

    public class Result
    {
        [XmlElement()]
        public DI DI;
        [XmlElement()]
        public Limits Limits;

    }

    public class Limits
    {

        [XmlElement()]
        public String Min;

        [XmlElement()]
        public PassFail PassFail;
    }

    public class PassFail
    {

        [XmlElement()]
        public DI DI;
    }

    public class Image
    {

        [XmlElement()]
        public DI DI;

        [XmlElement()]
        public String Filename;

        [XmlElement()]
        public String UNCFilename;
    }

    public class UUT
    {

        [XmlElement()]
        public String ID;

        [XmlElement()]
        public String SWBuildID;

        [XmlElement()]
        public String Type;

        [XmlElement()]
        public String BasebandID;
    }

    /// <summary>
    /// Generic name/value pair, serialized as N and V child elements; used for statuses, result
    /// lines and configuration entries.
    /// </summary>
    public class DI
    {

        [XmlElement()]
        public String N;

        [XmlElement()]
        public String V;
    }
}
