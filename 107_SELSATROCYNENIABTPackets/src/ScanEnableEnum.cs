/*
 * Codes 0 to 3 combine inquiry scan and page scan, each on or off; 4 is reserved and 5 marks an
 * invalid value.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
  public enum ScanEnableEnum
  {
    No_Scans_enabled = 0,
    Inquiry_Scan_enabled_Page_Scan_disabled = 1,
    Inquiry_Scan_disabled_Page_Scan_enabled = 2,
    Inquiry_Scan_enabled_Page_Scan_enabled = 3,
    RESERVED = 4,
    InvalidScanEnableValue = 5,
  }
}
