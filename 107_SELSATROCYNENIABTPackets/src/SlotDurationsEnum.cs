/*
 * Names the switching and sampling slot lengths (none, 1 us or 2 us), then a reserved code and an
 * invalid marker.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
 public enum SlotDurationsEnum
  {
    NO_Switching_and_Sampling = 0,
    Switching_and_sampling_slots_are_1_us_each = 1,
    Switching_and_sampling_slots_are_2_us_each = 2,
    Reserved_for_future_use = 3,
    InvalidSlotDurationsValue = 4,
  }
}
