/*
 * Names the supplemental slot types (none, 1 us or 2 us), plus reserved and invalid codes.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
  public enum SlotTypeEnum
  {
    No_Supplemental = 0,
    Supplemental_1_us_SLOTS = 1,
    Supplemental_2_us_SLOTS = 2,
    Reserved_for_future_use = 3,
    InvalidSlotTypeValue = 4,
  }
}
