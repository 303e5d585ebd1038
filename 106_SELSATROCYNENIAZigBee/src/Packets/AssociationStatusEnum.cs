/*
 * Defines association status codes, with 0x00 as success and the other values numbered 0x01 to
 * 0x04.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee.Packets
{
  public enum AssociationStatusEnum
  {
    Association_Successful = 0x00,
    /// <summary>
    /// An alias with the value 0x00, so it compares equal to Association_Successful.
    /// </summary>
    SUCCESS = Association_Successful,
    PAN_AT_CAPACITY = 0x01,
    PAN_ACCESS_DENIED = 0x02,
    RESERVED = 0x03,
    InvalidAssociationStatusValue = 0x04
  };
}
