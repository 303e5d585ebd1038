/*
 * Turns a channel bit mask into a channel-list string and strips the leading comma from such a
 * string. getChanList returns text that starts with ", ", so it can be appended directly after a
 * command. fetchChanList is used on a string that should stand alone.
 */
using System;
using System.Text.RegularExpressions;

namespace RALNOZA.TILib.DCPowerAnalyzer
{
    public static class ChanMask
    {
        /// <summary>
        ///     This is to remove the first comma that is carried forward
        /// </summary>
        /// <param name="chanList"> takes the chanList variable to be parsed </param>
        public static string fetchChanList(string chanList)
        {
            var rg = new Regex(Regex.Escape(","));
            // The count of 1 removes only the first comma, so the commas between channels stay.
            // For example, ", (@1,2)" becomes " (@1,2)", and the leading space is kept. A string
            // with no comma comes back unchanged.
            chanList = rg.Replace(chanList, "", 1);
            return chanList;
        }

        /// <summary>
        ///     Channel Mask can be mapped out for the DC Analyzers
        /// </summary>
        public static string getChanList(int chanMask)
        {
            string chanList;
            // Bit 0 selects channel 1 and bit 3 selects channel 4. For example, 13 = 8+4+1 gives
            // channels 1, 3 and 4.
            switch (chanMask)
            {
                case 1:
                    chanList = ", (@1)";
                    return chanList;
                case 2:
                    chanList = ", (@2)";
                    return chanList;
                case 3:
                    chanList = ", (@1,2)";
                    return chanList;
                case 4:
                    chanList = ", (@3)";
                    return chanList;
                case 5:
                    chanList = ", (@1,3)";
                    return chanList;
                case 6:
                    chanList = ", (@2,3)";
                    return chanList;
                case 7:
                    // Masks 7 and 15 cover an unbroken run of channels, so they use the range form
                    // instead of listing each channel.
                    chanList = ", (@1:3)";
                    return chanList;
                case 8:
                    chanList = ", (@4)";
                    return chanList;
                case 9:
                    chanList = ", (@1,4)";
                    return chanList;
                case 10:
                    chanList = ", (@2,4)";
                    return chanList;
                case 11:
                    chanList = ", (@1,2,4)";
                    return chanList;
                case 12:
                    chanList = ", (@3,4)";
                    return chanList;
                case 13:
                    chanList = ", (@1,3,4)";
                    return chanList;
                case 14:
                    chanList = ", (@2,3,4)";
                    return chanList;
                case 15:
                    chanList = ", (@1:4)";
                    return chanList;
                default:
                    // A mask of 0, a negative mask or a mask above 15 selects no valid channel
                    // set.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
