namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    using System.Xml.Serialization;

    /// <summary>
    /// This class strictly defines the values that make 
    /// up a definable container. 
    /// </summary>
    public abstract class NVItemMemberBarebones
    {
        
        /// <summary>
        /// The 16 bit unique identifier of data member within its parent container
        /// </summary>
        /// <remarks>
        /// This type also defines the data type to represent the id.
        /// The user is allowed to send a string instead of any other data type.
        /// This is expected to make this library agnostic to the underlying implementation.
        /// e.g. those implementations that will use variant classes for some purpose.
        /// </remarks>
        [XmlAttribute]
        virtual public string Id { get; set; }
        
        /// <summary>
        /// The name of the member or connector across this member and its placement in the specific container
        /// </summary>
        [XmlAttribute]
        virtual public string Name { get; set; }

        /// <summary>
        /// The primary data tye. 
        /// </summary>
        [XmlAttribute]
        virtual public string DataType { get; set; }

        /// <summary>
        /// Basic constructor
        /// </summary>
        protected NVItemMemberBarebones() { }
    }
}
