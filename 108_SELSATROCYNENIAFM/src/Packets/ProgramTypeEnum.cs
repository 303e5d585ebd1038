/*
 * Defines program type codes 0 through 31 as named members, plus a marker value placed one past
 * the last valid code.
 */
using System.IO.Ports;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FM.Packets
{
    public enum ProgramTypeEnum
    {
        PTY_0 = 0,
        PTY_1 = 1,
        PTY_2 = 2,
        PTY_3 = 3,
        PTY_4 = 4,
        PTY_5 = 5,
        PTY_6 = 6,
        PTY_7 = 7,
        PTY_8 = 8,
        PTY_9 = 9,
        PTY_10 = 10,
        PTY_11 = 11,
        PTY_12 = 12,
        PTY_13 = 13,
        PTY_14 = 14,
        PTY_15 = 15,
        PTY_16 = 16,
        PTY_17 = 17,
        PTY_18 = 18,
        PTY_19 = 19,
        PTY_20 = 20,
        PTY_21 = 21,
        PTY_22 = 22,
        PTY_23 = 23,
        PTY_24 = 24,
        PTY_25 = 25,
        PTY_26 = 26,
        PTY_27 = 27,
        PTY_28 = 28,
        PTY_29 = 29,
        PTY_30 = 30,
        PTY_31 = 31,
        /// <summary>
        /// 0x20 equals 32, one past PTY_31, so it can be told apart from every valid code.
        /// </summary>
        InvalidProgramTypeValue = 0x20
    }
}
