/*
 * Defines a single named setting, disabled at 0, followed by reserved and invalid codes.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
  public enum SimultaneousLeHostEnum
  {
    Simultaneous_LE_and_BR_EDR_to_Same_Device_Capable_Host_disabled = 0,
    RESERVED = 1,
    InvalidSimultaneousLeHostValue = 2,
  }
}
