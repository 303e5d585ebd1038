/*
 * Row outcome codes with fixed values 0 to 2.
 */
namespace RALNOZA.QTMScriptKernel
{
    public enum RowResult
    {
        Valid = 0,
        Cancel = 1,
        Ignore = 2
    }
}
