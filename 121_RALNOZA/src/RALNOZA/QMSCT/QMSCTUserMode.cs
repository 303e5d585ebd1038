/*
 * Names the two user modes, Production and Engineering, as enum values.
 */
namespace RALNOZA.QMSCT
{
    public enum QMSCTUserMode
    {
        Production,
        Engineering
    }
}
