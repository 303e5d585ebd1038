/*
 * Names the connection roles as integer codes (0 and 1), followed by a reserved code and an
 * invalid marker.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
  public enum RoleEnum
  {
    Connection_is_master = 0,
    Connection_is_slave = 1,
    RESERVED_FOR_FUTURE_USE = 2,
    InvalidRoleValue = 3,
  }
}
