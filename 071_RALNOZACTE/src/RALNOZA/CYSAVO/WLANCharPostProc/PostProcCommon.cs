using System;

namespace RALNOZA.CYSAVO.WLANCharPostProc
{
    /// <summary>
    /// The channel table the post-processing steps write calibration NV by: the 20 MHz (prime)
    /// channels of 2.4 and 5 GHz first, then the 40 MHz (bonded) channels by their centre channel,
    /// the channels the QRCT WLAN pages offer for these chips. One slot a channel, in this order.
    /// </summary>
    static class PostProcCommon
    {
        public static readonly int[] channelsNumbers =
        {
            // prime: 2.4 GHz, 5 GHz low/mid U-NII, mid band, high U-NII
            1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14,
            36, 40, 44, 48, 52, 56, 60, 64,
            100, 104, 108, 112, 116, 120, 124, 128, 132, 136, 140, 144,
            149, 153, 157, 161, 165,
            // bonded: centre channels of the 40 MHz pairs
            3, 4, 5, 6, 7, 8, 9, 10, 11,
            38, 42, 46, 50, 54, 58, 62,
            102, 106, 110, 114, 118, 122, 126, 130, 134, 138, 142,
            151, 155, 159, 163
        };

        public const int NUM_PRIME_CHANNELS = 39;
        public static readonly int NUM_CHANNELS_TOTAL = channelsNumbers.Length;

        /// <summary>Centre frequency in MHz of the channel in slot index.</summary>
        public static int getChannelFreq(int index)
        {
            return global::RALNOZA.CTE.WLANTestSuite.WLANTestSuite.chanId2FreqMhz(channelsNumbers[index]);
        }

        /// <summary>Slot of the prime channel at freq MHz, or -1 when no prime channel is there.</summary>
        public static int getChannelIndex(int freq)
        {
            for (int i = 0; i < NUM_PRIME_CHANNELS; i++)
            {
                if (getChannelFreq(i) == freq)
                    return i;
            }
            return -1;
        }

        /// <summary>Position among the bonded channels of the one centred at freq MHz, or -1.</summary>
        public static int getBondedChannelIndex(int freq)
        {
            for (int i = NUM_PRIME_CHANNELS; i < NUM_CHANNELS_TOTAL; i++)
            {
                if (getChannelFreq(i) == freq)
                    return i - NUM_PRIME_CHANNELS;
            }
            return -1;
        }

        /// <summary>The text with each "$name$" replaced by that global variable ("$SN$" made when unset).</summary>
        public static String TranslateGlobals(String cmdStr)
        {
            return PostProcUtilities.TranslateGlobals(cmdStr);
        }
    }
}
