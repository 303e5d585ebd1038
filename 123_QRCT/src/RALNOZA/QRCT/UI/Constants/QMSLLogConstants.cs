/*
 * Defines text log codes as bit flags, with each member a distinct power of two from 0x01 to
 * 0x4000.
 */
namespace RALNOZA.QRCT.UI.Constants
{
    public class QMSLLogConstants
    {
        /// <summary>
        /// Because the values do not overlap, codes can be OR-ed into one mask; for example, LOG_IO
        /// | LOG_ERR gives 0x11.
        /// </summary>
        public enum QMSLTextLogCode
        {
            LOG_IO = 0x01,
            LOG_FN = 0x02,
            LOG_RET = 0x04,
            LOG_ASYNC = 0x08,
            LOG_ERR = 0x10,
            LOG_IO_AHDLC = 0x20,		/* AHDLC */
            LOG_FN_AHDLC = 0x40,		/* AHDLC */
            LOG_RET_AHDLC = 0x80,		/* AHDLC */
            LOG_INF_AHDLC = 0x100,		/* AHDLC */
            LOG_C_HIGH_LEVEL_START = 0x200,
            LOG_IO_DEV = 0x400,		/* DEV */
            LOG_FN_DEV = 0x800,		/* DEV */
            LOG_RET_DEV = 0x1000,		/* DEV */
            LOG_INF_DEV = 0x2000,		/* DEV */
            LOG_C_HIGH_LEVEL_STOP = 0x4000		/* C high level stop */
        };
    }
}
