// Stand-in for the Office core interop types (Microsoft.Office.Core) that the Excel calls take.
namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0,
    }
}
