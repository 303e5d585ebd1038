/*
 * Only 0, keeping the current power state, is defined; 1 marks invalid.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public enum DefaultHoldModeActivityEnum
    {
        Maintain_current_Power_State = 0, 
        InvalidDefaultHoldModeActivityValue = 1, 
    }
}
