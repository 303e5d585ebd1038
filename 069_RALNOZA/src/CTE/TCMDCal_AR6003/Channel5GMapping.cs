/*
 * Pairs an integer frequency with a byte channel ID; the constructor sets both fields and zeroes
 * the third byte.
 */
namespace RALNOZA.CTE.TCMDCal_AR6003
{
        public struct Channel5GMapping
    {
        public int freq;

        public byte channelID;

        public byte unused;

        public Channel5GMapping(int freqVal, byte channelIDVal)
        {
            this.freq = freqVal;
            this.channelID = channelIDVal;
            this.unused = 0;
        }
    }
}
