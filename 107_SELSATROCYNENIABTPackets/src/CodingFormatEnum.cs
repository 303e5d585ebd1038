/*
 * Numbers coding formats 0 to 7, reserved and vendor-specific included, with 8 as the invalid
 * value.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
  public enum CodingFormatEnum
  {
    uLaw = 0,
    Alaw = 1,
    CVSD = 2,
    Transparent = 3,
    Linear_PCM = 4,
    mSBC = 5,
    Reserved = 6,
    Vendor_Specific = 7,
    InvalidCodingFormatValue = 8, // 0x00000008
  }
}
