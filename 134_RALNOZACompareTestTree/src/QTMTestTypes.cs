/*
 * Enumerates test kinds; Empty is zero, so it is the default value.
 */
namespace RALNOZA.CompareTestTree
{
    public enum QTMTestTypes
    {
        Empty = 0,
        CTSTest,
        HiveTest,
        ScriptTest,
        LabVIEWTest,
        DotNetTest,
    }
}
