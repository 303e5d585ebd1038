/*
 * Names three ways debug windows can be grouped, with fixed numeric values.
 */
namespace RALNOZA.QTMApplication
{
    public enum DebugWindowsGroupings
    {
        Tabbed = 0,
        Horizontal = 1,
        Vertical = 2
    }
}
