/*
 * Names the three results a shortcut options choice can return.
 */
namespace RALNOZA.QMSCT
{
    public enum ShortcutOptionResults
    {
        EngineeringMode,
        OK,
        Cancel
    }
}
