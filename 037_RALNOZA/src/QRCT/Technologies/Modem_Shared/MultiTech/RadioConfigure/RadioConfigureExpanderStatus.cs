/*
 * Holds one bool per group, two Tx and four Rx. Init sets all six to false, which is also each
 * bool's default value.
 */
namespace RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech.RadioConfigure
{
    class RadioConfigureExpanderStatus
    {
        public bool Tx0Expander { get; set; }
        public bool Tx1Expander { get; set; }

        public bool Rx0Expander { get; set; }
        public bool Rx1Expander { get; set; }
        public bool Rx2Expander { get; set; }
        public bool Rx3Expander { get; set; }

        public void Init()
        {
            Tx0Expander = false;
            Tx1Expander = false;

            Rx0Expander = false;
            Rx1Expander = false;
            Rx2Expander = false;
            Rx3Expander = false;
        }
    }
}
