/*
 * Enable bit states 0 and 1; 2 stands for an invalid value.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public enum EnableBitEnum
    {
        Disabled = 0, 
        Enabled = 1, 
        InvalidEnableBitValue = 2, 
    }
}
