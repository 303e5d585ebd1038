/*
 * Holds two plain data classes for the Tx measurement feature: an input record whose two members
 * carry Order attributes 1 and 2, and a set of thirteen boolean expander flags. Neither class has
 * behaviour beyond storage and the flags' Init.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;
using System;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.TxMeasure
{
    /// <summary>
    /// This class is modelled to perform the Get operation for the get_tx_light_measurement API.
    /// </summary>
    class TxMeasureIn
    {
        /// <summary>
        /// NumProperties and Properties are set independently; nothing here keeps the count equal
        /// to the array length, so the caller must set both.
        /// </summary>
        [Order(1)]
        public UInt32 NumProperties { get; set; }

        [Order(2)]
        public byte[] Properties { get; set; }
    }

    /// <summary>
    /// This class hold the command center Expander UI flags
    /// </summary>
    class TxMeasExpanderStatus
    {
        public bool PowerExpander { get; set; }

        public bool TotalPowerExpander { get; set; }

        public bool EVMExpander { get; set; }

        public bool ACLRExpander { get; set; }

        public bool VSWRExpander { get; set; }

        public bool SpectrumFlatnessExpander { get; set; }

        public bool DebugDataExpander { get; set; }

        public bool PhaseErrorExpander { get; set; }

        public bool ORFSModulationExpander { get; set; }

        public bool ORFSSwitchingExpander { get; set; }

        public bool PVTExpander { get; set; }

        public bool SEMExpander { get; set; }

        public bool OBWExpander { get; set; }

        /// <summary>
        /// Sets all thirteen flags to false, which a new instance already holds, so it only matters
        /// when an instance is reused.
        /// </summary>
        public void Init()
        {
            this.PowerExpander = false;
            this.TotalPowerExpander = false;
            this.EVMExpander = false;
            this.ACLRExpander = false;
            this.VSWRExpander = false;
            this.SpectrumFlatnessExpander = false;
            this.DebugDataExpander = false;
            this.PhaseErrorExpander = false;
            this.ORFSModulationExpander = false;
            this.ORFSSwitchingExpander = false;
            this.PVTExpander = false;
            this.SEMExpander = false;
            this.OBWExpander = false;
        }
    }
}
