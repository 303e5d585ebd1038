/*
 * Maps unit status outcomes to fixed integer codes; the two error states are negative.
 */
namespace RALNOZA.QTMToolKit.Tools.Databasetools
{
    public enum UnitStatusOutputType : int
    {
        Unknown = -3,
        BadInput = -2,
        SerialNumberNotFound = 0,
        Failed = 1,
        Passed = 2,
    }
}
