/*
 * Kinds of data violation; LimitViolation is the only one.
 */
namespace RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure
{
    public enum DataViolations
    {
        LimitViolation
    }
}
