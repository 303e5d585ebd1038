/*
 * Fills the page's rateTable field with one RateEnumEntry per rate, grouped by the first string
 * argument ("11b", "11g", "11a/g", "11n", "11ac") and kept in the order the Add calls run, so each
 * entry's list index is fixed by this file. Every entry carries three integer codes, a fifth
 * argument of 20, 40 or 80, a BaseBandSupportedType and a rate field. Rows outside 11ac are tagged
 * Both, while 11ac appears twice, once tagged Riva and once Pronto, with fourth-code numbering
 * that drifts apart after the first few rows. Until configRateList runs, rateTable keeps whatever
 * it held before.
 */
using System.Collections;
using System.Windows.Forms;
using QMSL;

namespace QRCT.GUI
{
    public partial class pageWLANGen6PTT : genericTestApi
    {
        /// <summary>
        /// Rebuilds the whole table in one pass: 7 "11b", 8 "11g", 8 "11a/g", 32 "11n", 58 Riva
        /// "11ac" and 60 Pronto "11ac" rows, 173 entries in all, indices 0 to 172. In the "11b",
        /// "11g" and "11n" rows the third and fourth codes are equal, and they also equal the row's
        /// list index. In every "11ac" row the second and third codes are -1 and only the fourth
        /// code is set. The fifth argument matches the _20/_40/_80 suffix of the rate field where
        /// the field name has one, and is 20 otherwise.
        /// </summary>
        private void configRateList()
        {
            // A fresh ArrayList replaces any earlier table, so calling this again yields the same
            // 173 entries rather than appending a second copy; code still holding the old list
            // keeps the old contents. The list is non-generic, so elements come back as object and
            // must be cast to RateEnumEntry.
            rateTable = new ArrayList();

            // Seven "11b" rows, indices 0 to 6, where the second, third and fourth codes all equal
            // the index (for example rate11bLong11mbps is index 3 with codes 3, 3, 3); the first
            // four fields are the Long variants and the last three the Short ones.
            rateTable.Add( new RateEnumEntry("11b",  0,       0,0,       20, BaseBandSupportedType.Both, rate11bLong1mbps));
            rateTable.Add( new RateEnumEntry("11b",  1,       1,1,       20, BaseBandSupportedType.Both, rate11bLong2mbps));
            rateTable.Add( new RateEnumEntry("11b",  2,       2,2,       20, BaseBandSupportedType.Both, rate11bLong5_5mbps));
            rateTable.Add( new RateEnumEntry("11b",  3,       3,3,       20, BaseBandSupportedType.Both, rate11bLong11mbps));
            rateTable.Add( new RateEnumEntry("11b",  4,       4,4,       20, BaseBandSupportedType.Both, rate11bShort2mbps));
            rateTable.Add( new RateEnumEntry("11b",  5,       5,5,       20, BaseBandSupportedType.Both, rate11bShort5_5mbps));
            rateTable.Add( new RateEnumEntry("11b",  6,       6,6,       20, BaseBandSupportedType.Both, rate11bShort11mbps));
            // The second code jumps from 6 to 9 here, leaving 7 and 8 unused, while the third and
            // fourth codes carry on from 7 without a gap; rate11g6mbps therefore sits at index 7
            // with second code 9 and third code 7, so the second code and the list index disagree
            // from this row on.
            rateTable.Add( new RateEnumEntry("11g",  9,       7,7,       20, BaseBandSupportedType.Both, rate11g6mbps));
            rateTable.Add( new RateEnumEntry("11g",  10,      8,8,       20, BaseBandSupportedType.Both, rate11g9mbps));
            rateTable.Add( new RateEnumEntry("11g",  11,      9,9,       20, BaseBandSupportedType.Both, rate11g12mbps));
            rateTable.Add( new RateEnumEntry("11g",  12,      10,10,     20, BaseBandSupportedType.Both, rate11g18mbps));
            rateTable.Add( new RateEnumEntry("11g",  13,      11,11,     20, BaseBandSupportedType.Both, rate11g24mbps));
            rateTable.Add( new RateEnumEntry("11g",  14,      12,12,     20, BaseBandSupportedType.Both, rate11g36mbps));
            rateTable.Add( new RateEnumEntry("11g",  15,      13,13,     20, BaseBandSupportedType.Both, rate11g48mbps));
            rateTable.Add( new RateEnumEntry("11g",  16,      14,14,     20, BaseBandSupportedType.Both, rate11g54mbps));
            // Repeats the eight "11g" rows with identical codes, fifth argument, tag and rate
            // fields; only the first string differs. Second code 9 now matches both index 7 and
            // index 15, so the string is the only thing that tells these pairs apart, and these
            // rows break the index-equals-third-code pattern (indices 15 to 22 carry third codes 7
            // to 14).
            rateTable.Add( new RateEnumEntry("11a/g",  9,      7,7,       20, BaseBandSupportedType.Both, rate11g6mbps));
            rateTable.Add( new RateEnumEntry("11a/g",  10,     8,8,       20, BaseBandSupportedType.Both, rate11g9mbps));
            rateTable.Add( new RateEnumEntry("11a/g",  11,     9,9,       20, BaseBandSupportedType.Both, rate11g12mbps));
            rateTable.Add( new RateEnumEntry("11a/g",  12,     10,10,     20, BaseBandSupportedType.Both, rate11g18mbps));
            rateTable.Add( new RateEnumEntry("11a/g",  13,     11,11,     20, BaseBandSupportedType.Both, rate11g24mbps));
            rateTable.Add( new RateEnumEntry("11a/g",  14,     12,12,     20, BaseBandSupportedType.Both, rate11g36mbps));
            rateTable.Add( new RateEnumEntry("11a/g",  15,     13,13,     20, BaseBandSupportedType.Both, rate11g48mbps));
            rateTable.Add( new RateEnumEntry("11a/g",  16,     14,14,     20, BaseBandSupportedType.Both, rate11g54mbps));
            // The 20-width "11n" rows take second codes 17 to 32, carrying on from the "11g"
            // block's 16, but the third and fourth codes jump from 14 to 23, so codes 15 to 22 are
            // not used in this table; rate11n6_5mbps is index 23 with second code 17 and third
            // code 23.
            rateTable.Add( new RateEnumEntry("11n",  17,       23,23,      20, BaseBandSupportedType.Both, rate11n6_5mbps));
            rateTable.Add( new RateEnumEntry("11n",  18,       24,24,     20, BaseBandSupportedType.Both, rate11n13mbps));
            rateTable.Add( new RateEnumEntry("11n",  19,       25,25,     20, BaseBandSupportedType.Both, rate11n19_5mbps));
            rateTable.Add( new RateEnumEntry("11n",  20,       26,26,     20, BaseBandSupportedType.Both, rate11n26mbps));
            rateTable.Add( new RateEnumEntry("11n",  21,       27,27,     20, BaseBandSupportedType.Both, rate11n39mbps));
            rateTable.Add( new RateEnumEntry("11n",  22,       28,28,     20, BaseBandSupportedType.Both, rate11n52mbps));
            rateTable.Add( new RateEnumEntry("11n",  23,       29,29,     20, BaseBandSupportedType.Both, rate11n58_5mbps));
            rateTable.Add( new RateEnumEntry("11n",  24,       30,30,     20, BaseBandSupportedType.Both, rate11n65mbps));
            // The MM rows continue both sequences without a break: second codes 25 to 32 and third
            // codes 31 to 38; 32 is the highest second code in the table.
            rateTable.Add( new RateEnumEntry("11n",  25,       31,31,     20, BaseBandSupportedType.Both, rate11nMM7_2mbps));
            rateTable.Add( new RateEnumEntry("11n",  26,       32,32,     20, BaseBandSupportedType.Both, rate11nMM14_4mbps));
            rateTable.Add( new RateEnumEntry("11n",  27,       33,33,     20, BaseBandSupportedType.Both, rate11nMM21_7mbps));
            rateTable.Add( new RateEnumEntry("11n",  28,       34,34,     20, BaseBandSupportedType.Both, rate11nMM28_9mbps));
            rateTable.Add( new RateEnumEntry("11n",  29,       35,35,     20, BaseBandSupportedType.Both, rate11nMM43_3mbps));
            rateTable.Add( new RateEnumEntry("11n",  30,       36,36,     20, BaseBandSupportedType.Both, rate11nMM57_8mbps));
            rateTable.Add( new RateEnumEntry("11n",  31,       37,37,     20, BaseBandSupportedType.Both, rate11nMM65mbps));
            rateTable.Add( new RateEnumEntry("11n",  32,       38,38,     20, BaseBandSupportedType.Both, rate11nMM72_2mbps));
            // The sixteen 40-width "11n" rows, indices 39 to 54, have second code -1 on every row,
            // so the second code is -1 from here to the end of the table; their third and fourth
            // codes run 39 to 54 and still equal the index.
            rateTable.Add( new RateEnumEntry("11n",  -1,       39,39,     40, BaseBandSupportedType.Both, rate11n13_5mbps_40));
            rateTable.Add( new RateEnumEntry("11n",  -1,       40,40,     40, BaseBandSupportedType.Both, rate11n27mbps_40));
            rateTable.Add( new RateEnumEntry("11n",  -1,       41,41,     40, BaseBandSupportedType.Both, rate11n40_5_5mbps_40));
            rateTable.Add( new RateEnumEntry("11n",  -1,       42,42,     40, BaseBandSupportedType.Both, rate11n54mbps_40));
            rateTable.Add( new RateEnumEntry("11n",  -1,       43,43,     40, BaseBandSupportedType.Both, rate11n81mbps_40));
            rateTable.Add( new RateEnumEntry("11n",  -1,       44,44,     40, BaseBandSupportedType.Both, rate11n108mbps_40));
            rateTable.Add( new RateEnumEntry("11n",  -1,       45,45,     40, BaseBandSupportedType.Both, rate11n121_5_5mbps_40));
            rateTable.Add( new RateEnumEntry("11n",  -1,       46,46,     40, BaseBandSupportedType.Both, rate11n135mbps_40));
            rateTable.Add( new RateEnumEntry("11n",  -1,       47,47,     40, BaseBandSupportedType.Both, rate11nMM15mbps_40));
            rateTable.Add( new RateEnumEntry("11n",  -1,       48,48,     40, BaseBandSupportedType.Both, rate11nMM30mbps_40));
            rateTable.Add( new RateEnumEntry("11n",  -1,       49,49,     40, BaseBandSupportedType.Both, rate11nMM45mbps_40));
            rateTable.Add( new RateEnumEntry("11n",  -1,       50,50,     40, BaseBandSupportedType.Both, rate11nMM60mbps_40));
            rateTable.Add( new RateEnumEntry("11n",  -1,       51,51,     40, BaseBandSupportedType.Both, rate11nMM90mbps_40));
            rateTable.Add( new RateEnumEntry("11n",  -1,       52,52,     40, BaseBandSupportedType.Both, rate11nMM120mbps_40));
            rateTable.Add( new RateEnumEntry("11n",  -1,       53,53,     40, BaseBandSupportedType.Both, rate11nMM135mbps_40));
            rateTable.Add( new RateEnumEntry("11n",  -1,       54,54,     40, BaseBandSupportedType.Both, rate11nMM150mbps_40));

            // 11ac Riva
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,63,     20, BaseBandSupportedType.Riva, rate11acMcs0Ngi6_5mbps_20));
            // Riva rows start at index 55 with fourth code 63, so fourth codes 55 to 62 are
            // skipped after the "11n" block's 54. The first nine 20-width rows, codes 63 to 71,
            // are the Ngi fields Mcs0 to Mcs8; no Mcs9 row exists in the Riva list.
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,64,     20, BaseBandSupportedType.Riva, rate11acMcs1Ngi13mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,65,     20, BaseBandSupportedType.Riva, rate11acMcs2Ngi19_5mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,66,     20, BaseBandSupportedType.Riva, rate11acMcs3Ngi26mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,67,     20, BaseBandSupportedType.Riva, rate11acMcs4Ngi39mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,68,     20, BaseBandSupportedType.Riva, rate11acMcs5Ngi52mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,69,     20, BaseBandSupportedType.Riva, rate11acMcs6Ngi58_5mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,70,     20, BaseBandSupportedType.Riva, rate11acMcs7Ngi65mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,71,     20, BaseBandSupportedType.Riva, rate11acMcs8Ngi78mbps_20));
            // The nine Sgi rows follow at 72 to 80; code 72 here is rate11acMcs0Sgi7_2mbps_20,
            // while the Pronto block gives 72 to rate11acMcs9Ngi86_5mbps_20, so a fourth code
            // names a rate only together with the BaseBandSupportedType.
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,72,     20, BaseBandSupportedType.Riva, rate11acMcs0Sgi7_2mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,73,     20, BaseBandSupportedType.Riva, rate11acMcs1Sgi14_4mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,74,     20, BaseBandSupportedType.Riva, rate11acMcs2Sgi21_6mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,75,     20, BaseBandSupportedType.Riva, rate11acMcs3Sgi28_8mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,76,     20, BaseBandSupportedType.Riva, rate11acMcs4Sgi43_3mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,77,     20, BaseBandSupportedType.Riva, rate11acMcs5Sgi57_7mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,78,     20, BaseBandSupportedType.Riva, rate11acMcs6Sgi65mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,79,     20, BaseBandSupportedType.Riva, rate11acMcs7Sgi72_2mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,80,     20, BaseBandSupportedType.Riva, rate11acMcs8Sgi86_6mbps_20));
            // The 40-width Riva rows take fourth codes 81 to 100: ten Ngi rows (81 to 90) then ten
            // Sgi rows (91 to 100), all with fifth argument 40.
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,81,     40, BaseBandSupportedType.Riva, rate11acMcsNgi13_5mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,82,     40, BaseBandSupportedType.Riva, rate11acMcsNgi27mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,83,     40, BaseBandSupportedType.Riva, rate11acMcsNgi40_5mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,84,     40, BaseBandSupportedType.Riva, rate11acMcsNgi54mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,85,     40, BaseBandSupportedType.Riva, rate11acMcsNgi81mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,86,     40, BaseBandSupportedType.Riva, rate11acMcsNgi108mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,87,     40, BaseBandSupportedType.Riva, rate11acMcsNgi121_5mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,88,     40, BaseBandSupportedType.Riva, rate11acMcsNgi135mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,89,     40, BaseBandSupportedType.Riva, rate11acMcsNgi162mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,90,     40, BaseBandSupportedType.Riva, rate11acMcsNgi180mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,91,     40, BaseBandSupportedType.Riva, rate11acMcsSgi15mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,92,     40, BaseBandSupportedType.Riva, rate11acMcsSgi30mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,93,     40, BaseBandSupportedType.Riva, rate11acMcsSgi45mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,94,     40, BaseBandSupportedType.Riva, rate11acMcsSgi60mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,95,     40, BaseBandSupportedType.Riva, rate11acMcsSgi90mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,96,     40, BaseBandSupportedType.Riva, rate11acMcsSgi120mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,97,     40, BaseBandSupportedType.Riva, rate11acMcsSgi135mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,98,     40, BaseBandSupportedType.Riva, rate11acMcsSgi150mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,99,     40, BaseBandSupportedType.Riva, rate11acMcsSgi180mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,100,    40, BaseBandSupportedType.Riva, rate11acMcsSgi200mbps_40));
            // The 80-width Riva rows take fourth codes 101 to 120, again ten Ngi then ten Sgi; the
            // Riva block ends at index 112 with code 120.
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,101,    80, BaseBandSupportedType.Riva, rate11acMcsNgi29_35mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,102,    80, BaseBandSupportedType.Riva, rate11acMcsNgi58_5mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,103,    80, BaseBandSupportedType.Riva, rate11acMcsNgi87_8_5mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,104,    80, BaseBandSupportedType.Riva, rate11acMcsNgi117mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,105,    80, BaseBandSupportedType.Riva, rate11acMcsNgi175_5mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,106,    80, BaseBandSupportedType.Riva, rate11acMcsNgi234mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,107,    80, BaseBandSupportedType.Riva, rate11acMcsNgi263_3mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,108,    80, BaseBandSupportedType.Riva, rate11acMcsNgi292_5mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,109,    80, BaseBandSupportedType.Riva, rate11acMcsNgi351mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,110,    80, BaseBandSupportedType.Riva, rate11acMcsNgi390mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,111,    80, BaseBandSupportedType.Riva, rate11acMcsSgi32_5mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,112,    80, BaseBandSupportedType.Riva, rate11acMcsSgi65mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,113,    80, BaseBandSupportedType.Riva, rate11acMcsSgi97_5mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,114,    80, BaseBandSupportedType.Riva, rate11acMcsSgi130mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,115,    80, BaseBandSupportedType.Riva, rate11acMcsSgi195mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,116,    80, BaseBandSupportedType.Riva, rate11acMcsSgi260mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,117,    80, BaseBandSupportedType.Riva, rate11acMcsSgi292_5mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,118,    80, BaseBandSupportedType.Riva, rate11acMcsSgi325mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,119,    80, BaseBandSupportedType.Riva, rate11acMcsSgi390mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,120,    80, BaseBandSupportedType.Riva, rate11acMcsSgi433_3mbps_80));

            // 11ac Pronto
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,63,     20, BaseBandSupportedType.Pronto, rate11acMcs0Ngi6_5mbps_20));
            // The Pronto block restarts the fourth code at 63 at index 113, and its first nine
            // rows (63 to 71, Mcs0 to Mcs8 Ngi) use the same codes and rate fields as the Riva
            // rows, so up to here the two blocks differ only in the tag.
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,64,     20, BaseBandSupportedType.Pronto, rate11acMcs1Ngi13mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,65,     20, BaseBandSupportedType.Pronto, rate11acMcs2Ngi19_5mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,66,     20, BaseBandSupportedType.Pronto, rate11acMcs3Ngi26mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,67,     20, BaseBandSupportedType.Pronto, rate11acMcs4Ngi39mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,68,     20, BaseBandSupportedType.Pronto, rate11acMcs5Ngi52mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,69,     20, BaseBandSupportedType.Pronto, rate11acMcs6Ngi58_5mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,70,     20, BaseBandSupportedType.Pronto, rate11acMcs7Ngi65mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,71,     20, BaseBandSupportedType.Pronto, rate11acMcs8Ngi78mbps_20));
            // The Mcs9 Ngi row, absent from the Riva list, takes code 72, so every later Pronto
            // row sits one code above the Riva row with the same rate field:
            // rate11acMcs0Sgi7_2mbps_20 is 72 for Riva and 73 here.
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,72,     20, BaseBandSupportedType.Pronto, rate11acMcs9Ngi86_5mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,73,     20, BaseBandSupportedType.Pronto, rate11acMcs0Sgi7_2mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,74,     20, BaseBandSupportedType.Pronto, rate11acMcs1Sgi14_4mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,75,     20, BaseBandSupportedType.Pronto, rate11acMcs2Sgi21_6mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,76,     20, BaseBandSupportedType.Pronto, rate11acMcs3Sgi28_8mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,77,     20, BaseBandSupportedType.Pronto, rate11acMcs4Sgi43_3mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,78,     20, BaseBandSupportedType.Pronto, rate11acMcs5Sgi57_7mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,79,     20, BaseBandSupportedType.Pronto, rate11acMcs6Sgi65mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,80,     20, BaseBandSupportedType.Pronto, rate11acMcs7Sgi72_2mbps_20));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,81,     20, BaseBandSupportedType.Pronto, rate11acMcs8Sgi86_6mbps_20));
            // A second extra row, Mcs9 Sgi at 82, closes the 20-width Pronto group with 20 rows
            // instead of Riva's 18, so from the next row on the shift against Riva is two codes.
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,82,     20, BaseBandSupportedType.Pronto, rate11acMcs9Sgi96_1mbps_20));
            // The 40-width Pronto rows run 83 to 102 against Riva's 81 to 100;
            // rate11acMcsNgi13_5mbps_40 is 81 there and 83 here, with the same ten Ngi then ten
            // Sgi layout.
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,83,     40, BaseBandSupportedType.Pronto, rate11acMcsNgi13_5mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,84,     40, BaseBandSupportedType.Pronto, rate11acMcsNgi27mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,85,     40, BaseBandSupportedType.Pronto, rate11acMcsNgi40_5mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,86,     40, BaseBandSupportedType.Pronto, rate11acMcsNgi54mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,87,     40, BaseBandSupportedType.Pronto, rate11acMcsNgi81mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,88,     40, BaseBandSupportedType.Pronto, rate11acMcsNgi108mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,89,     40, BaseBandSupportedType.Pronto, rate11acMcsNgi121_5mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,90,     40, BaseBandSupportedType.Pronto, rate11acMcsNgi135mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,91,     40, BaseBandSupportedType.Pronto, rate11acMcsNgi162mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,92,     40, BaseBandSupportedType.Pronto, rate11acMcsNgi180mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,93,     40, BaseBandSupportedType.Pronto, rate11acMcsSgi15mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,94,     40, BaseBandSupportedType.Pronto, rate11acMcsSgi30mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,95,     40, BaseBandSupportedType.Pronto, rate11acMcsSgi45mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,96,     40, BaseBandSupportedType.Pronto, rate11acMcsSgi60mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,97,     40, BaseBandSupportedType.Pronto, rate11acMcsSgi90mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,98,     40, BaseBandSupportedType.Pronto, rate11acMcsSgi120mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,99,     40, BaseBandSupportedType.Pronto, rate11acMcsSgi135mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,100,    40, BaseBandSupportedType.Pronto, rate11acMcsSgi150mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,101,    40, BaseBandSupportedType.Pronto, rate11acMcsSgi180mbps_40));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,102,    40, BaseBandSupportedType.Pronto, rate11acMcsSgi200mbps_40));
            // The 80-width Pronto rows run 103 to 122 with the same two-code shift, for example
            // rate11acMcsNgi29_35mbps_80 is 101 for Riva and 103 here.
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,103,    80, BaseBandSupportedType.Pronto, rate11acMcsNgi29_35mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,104,    80, BaseBandSupportedType.Pronto, rate11acMcsNgi58_5mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,105,    80, BaseBandSupportedType.Pronto, rate11acMcsNgi87_8_5mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,106,    80, BaseBandSupportedType.Pronto, rate11acMcsNgi117mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,107,    80, BaseBandSupportedType.Pronto, rate11acMcsNgi175_5mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,108,    80, BaseBandSupportedType.Pronto, rate11acMcsNgi234mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,109,    80, BaseBandSupportedType.Pronto, rate11acMcsNgi263_3mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,110,    80, BaseBandSupportedType.Pronto, rate11acMcsNgi292_5mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,111,    80, BaseBandSupportedType.Pronto, rate11acMcsNgi351mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,112,    80, BaseBandSupportedType.Pronto, rate11acMcsNgi390mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,113,    80, BaseBandSupportedType.Pronto, rate11acMcsSgi32_5mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,114,    80, BaseBandSupportedType.Pronto, rate11acMcsSgi65mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,115,    80, BaseBandSupportedType.Pronto, rate11acMcsSgi97_5mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,116,    80, BaseBandSupportedType.Pronto, rate11acMcsSgi130mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,117,    80, BaseBandSupportedType.Pronto, rate11acMcsSgi195mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,118,    80, BaseBandSupportedType.Pronto, rate11acMcsSgi260mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,119,    80, BaseBandSupportedType.Pronto, rate11acMcsSgi292_5mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,120,    80, BaseBandSupportedType.Pronto, rate11acMcsSgi325mbps_80));
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,121,    80, BaseBandSupportedType.Pronto, rate11acMcsSgi390mbps_80));
            // Last row of the table, index 172, with fourth code 122, two above Riva's final 120.
            // The Pronto block holds 60 rows against Riva's 58 because of its two Mcs9 rows at 20
            // width.
            rateTable.Add( new RateEnumEntry("11ac",  -1,       -1,122,    80, BaseBandSupportedType.Pronto, rate11acMcsSgi433_3mbps_80));
        }
    }
}
