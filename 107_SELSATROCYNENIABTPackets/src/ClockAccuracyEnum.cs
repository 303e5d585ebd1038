/*
 * Codes clock accuracy from 500 ppm at 0 down to 20 ppm at 7; 8 is reserved and 9 invalid.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
  public enum ClockAccuracyEnum
  {
    Is_500_ppm = 0,
    Is_250_ppm = 1,
    Is_150_ppm = 2,
    Is_100_ppm = 3,
    Is_75_ppm = 4,
    Is_50_ppm = 5,
    Is_30_ppm = 6,
    Is_20_ppm = 7,
    RESERVED_FOR_FUTURE_USE = 8,
    InvalidClockAccuracyValue = 9, // 0x00000009
  }
}
