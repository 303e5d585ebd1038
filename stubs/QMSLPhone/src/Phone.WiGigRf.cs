// Stand-in for QC.QMSLPhone.Phone's WiGig device (see Phone.WiGig.cs), its RF side as a bench sees
// it: what the RF transmits or receives follows the sector and gain index the device's commands set.
using System;

namespace QC.QMSLPhone
{
    public partial class Phone
    {
        /// <summary>
        /// The bench, told the RF's mode ("TX", "RX", "pwdn"), sector and gain index as the RF_SetSectorGain flow
        /// sets them (its tester then measures what the RF sends or passes there); null for none.
        /// </summary>
        public Action<string, int, int> WigigRfBench;

        private void WigigRfSet(string mode)
        {
            if (WigigRfBench != null)
                WigigRfBench(mode, wigigSector, wigigSectorGain);
        }
    }
}
