/*
 * Holds one real command status, PENDING as 0, and 1 as the invalid value.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
  public enum CommandStatusEnum
  {
    PENDING = 0,
    InvalidCommandStatusValue = 1, // 0x00000001
  }
}
