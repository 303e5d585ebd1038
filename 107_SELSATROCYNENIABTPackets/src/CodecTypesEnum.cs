/*
 * Numbers the audio codec types 0 to 6, with 7 as the invalid value.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
  public enum CodecTypesEnum
  {
    SBC = 0,
    AAC = 1,
    LDAC = 2,
    APTX = 3,
    APTX_HD = 4,
    APTX_ADAPTIVE = 5,
    APTX_TWS = 6,
    InvalidCodecTypesValue = 7, // 0x00000007
  }
}
