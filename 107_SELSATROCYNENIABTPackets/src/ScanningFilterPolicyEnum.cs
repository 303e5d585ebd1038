/*
 * Names the scanning filter policies as codes 0 to 3, followed by a reserved code and an invalid
 * marker.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
  public enum ScanningFilterPolicyEnum
  {
    Accept_all_except_directed = 0,
    Accept_only = 1,
    Accept_all_undirected = 2,
    Accept_all_advertising_WhiteList = 3,
    Reserved_for_future_use = 4,
    InvalidScanningFilterPolicyValue = 5,
  }
}
