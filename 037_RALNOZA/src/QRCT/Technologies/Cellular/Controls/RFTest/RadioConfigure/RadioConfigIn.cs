using RALNOZA.QRCT.Technologies.Cellular.Common;
using System.Linq;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RadioConfigure
{
    /// <summary>
    /// class to set Radio Configuration packet
    /// </summary>
    class RadioConfigIn
    {
        /// <summary>
        /// Subscriber (default 0) (uint32)
        /// </summary>
        [Order(1)]
        public uint Subscriber
        {
            get;
            set;
        }

        /// <summary>
        /// Technology (TX_RESOURCE) (uint32)
        /// </summary>
        [Order(2)]
        public uint Technology
        { get; set; }

        /// <summary>
        /// Number of properties (uint32)
        /// </summary>
        [Order(3)]
        public uint NumProps
        { get; set; }

        /// <summary>
        /// Order 4 puts the raw property bytes after the three uint32 fields; the byte count is not
        /// tied to NumProps by this class.
        /// </summary>
        [Order(4)]
        public byte[] Properties
        { get; set; }
    }
}
