/*
 * Spreadsheet operation kinds; None comes first and is the default.
 */
namespace Evnezo.CustomControls.Spreadsheet
{
    public enum Operation
    {
        None,
        Insert,
        Duplicate,
        Delete
    }
}
