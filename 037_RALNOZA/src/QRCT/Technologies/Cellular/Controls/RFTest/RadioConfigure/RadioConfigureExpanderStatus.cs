using System;
using RALNOZA.QRCT.Technologies.Cellular.Common;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.RadioConfigure
{
    /// <summary>
    /// Expander Header state, includes, TX0, RX0, RX1, RX2, 
    /// 
    /// Description: Radio Configure TX/RX Expander food State
    /// </summary>
    class RadioConfigureExpanderStatus
    {
        /// <summary>
        /// TX0
        /// </summary>
        public bool Tx0Expander
        { get; set; }

        /// <summary>
        /// RX0
        /// </summary>
        public bool Rx0Expander
        { get; set; }

        /// <summary>
        /// RX1
        /// </summary>
        public bool Rx1Expander
        { get; set; }

        /// <summary>
        /// RX2
        /// </summary>
        public bool Rx2Expander
        { get; set; }

        /// <summary>
        /// RX3
        /// </summary>
        public bool Rx3Expander
        {
            // RX3 is tracked like RX0 to RX2; any new chain needs both a property and a line in
            // Init, or it keeps its last state.
            get;
            set;
        }

        /// <summary>
        /// Chain 0 RFM INPUT Context
        /// </summary>
        public bool Rx0RFMContextExpander
        { get; set; }

        /// <summary>
        /// Chain 1 RFM INPUT Context
        /// </summary>
        public bool Rx1RFMContextExpander
        { get; set; }

        /// <summary>
        /// Chain 2 RFM INPUT Context
        /// </summary>
        public bool Rx2RFMContextExpander
        { get; set; }

        /// <summary>
        /// Chain 3 RFM INPUT Context
        /// </summary>
        public bool Rx3RFMContextExpander
        { get; set; }

        /// <summary>
        /// Initiate the Expander food Char
        /// </summary>
        public void Init()
        {
            // Every flag goes back to false, so after Init all TX, RX and RFM input context panels
            // read as closed; this is the only place the class resets them together.
            Tx0Expander = false;
            Rx0Expander = false;
            Rx1Expander = false;
            Rx2Expander = false;
            Rx3Expander = false;
            // The four RFM input context flags are separate from the plain RX chain flags, so
            // resetting one set leaves the other untouched unless both are listed here.
            Rx0RFMContextExpander = false;
            Rx1RFMContextExpander = false;
            Rx2RFMContextExpander = false;
            Rx3RFMContextExpander = false;
        }
    }
}
