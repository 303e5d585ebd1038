/*
 * Codes simple pairing as not set (0) or enabled (1), then a reserved code and an invalid marker.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
  public enum SimplePairingModeEnum
  {
    Simple_Pairing_not_set = 0,
    Simple_pairing_enabled = 1,
    RESERVED = 2,
    InvalidSimplePairingModeValue = 3,
  }
}
