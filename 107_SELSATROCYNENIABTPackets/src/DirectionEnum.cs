/*
 * Direction values: 0 input, 1 output, 2 marks an invalid value.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public enum DirectionEnum
    {
        Input = 0, 
        Output = 1, 
        InvalidDirectionValue = 2, 
    }
}
