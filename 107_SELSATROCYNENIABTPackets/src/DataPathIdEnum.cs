/*
 * Data path identifiers: 0 reserved, 1 logical channel number, 2 invalid.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public enum DataPathIdEnum
    {
        Reserved = 0, 
        Logical_Channel_Number = 1, 
        InvalidDataPathIdValue = 2, 
    }
}
