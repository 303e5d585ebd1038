using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// Chooses which scans Write Scan Enable turns on, and whether inquiry and page scans are
    /// interlaced.
    /// </summary>
    public class ScanMode : OptionsForm
    {
        public WriteScanEnable.UserFieldsWrapper.ScanEnableEnum scanEnable = WriteScanEnable.UserFieldsWrapper.ScanEnableEnum.BOTH_SCANS_ENABLED;
        public bool interlacedInquiryScan;
        public bool interlacedPageScan;

        public ScanMode() : base("Scan Mode") { }
    }
}
