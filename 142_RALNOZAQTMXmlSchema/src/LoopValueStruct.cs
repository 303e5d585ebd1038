using System;

namespace RALNOZA.QTMXmlSchema
{
    /// <summary>
    /// Defines the structure of the loop value in a Loop type test node
    /// </summary>
     [Serializable()]
    public struct LoopValueStruct
    {
        /// <summary>
        /// Because this is a nested struct, the default LoopValue holds a null Value until a value
        /// is assigned.
        /// </summary>
        private LoopValueInfo lv;
        /// <summary>
        /// The getter returns a copy, so set Value on a local copy and then assign that copy back.
        /// </summary>
        public LoopValueInfo LoopValue
        {
            get { return lv; }
            set { lv = value; }
        }
        [Serializable()]
        public struct LoopValueInfo
        {
            public string Value;
        }
    }
}
