using System;
using System.Runtime.Serialization;
using System.Xml;
using System.ComponentModel;
using System.Xml.Serialization;

namespace RALNOZA.QSPRTreeSchemaLibrary
{
    /// <summary>
    /// Root node of a test tree: a FolderTest whose properties object is always a
    /// RootTestProperties. Properties and RootProperties expose the same object; Properties is
    /// marked XmlIgnore, so the XML carries it only once, under RootProperties. Binary
    /// serialization through ISerializable stores the name only.
    /// </summary>
    [Serializable()]
    public class RootTest : FolderTest, ISerializable
    {
        private RootTestProperties rootProperties = new RootTestProperties();
        public const string ROOT = "Root";

        public RootTest()
        {
        }

        /// <summary>
        /// Builds fresh root properties and assigns them through the Properties setter. A new GUID
        /// becomes the node index and is copied into the properties.
        /// </summary>
        public RootTest(string name)
        {
            rootProperties = new RootTestProperties();
            rootProperties.TestName = name;
            rootProperties.StopOnError = StopOnErrorTypes.None;
            Properties = rootProperties;

            this.name = name;
            this.Properties.RealName = "ROOT";
            index = Guid.NewGuid().ToString();
            this.Properties.TestIndexCopy = index;
            
        }


        //Deserialization constructor.
        protected RootTest(SerializationInfo info, StreamingContext context)
        {
            // Only the name is restored here. The field initializer still runs first, so
            // rootProperties is left with default values.
            name = (string)info.GetString("Name");
        }
        
        public RootTestProperties RootProperties
        {
            get { return rootProperties; }
            set { rootProperties = value; }
        }

        [XmlIgnore]
        public override TestProperties Properties
        {
            get
            { return rootProperties; }
            // Any properties object that is not a RootTestProperties throws InvalidCastException
            // here.
            set
            { rootProperties = (RootTestProperties)value; }
        }

        [XmlAttribute("NodeType")]
        [Browsable(false)]
        public override string NodeType
        {
            get
            {
                // Always "Root"; the setter passes the value to the base, but this getter never
                // reads it back.
                return ROOT;
            }
            set
            {
                base.NodeType = value;
            }
        }
        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", this.name);
        }

        #endregion
    }
}
