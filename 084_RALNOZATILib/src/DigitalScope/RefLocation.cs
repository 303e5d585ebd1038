/*
 * Four reference slots. Ref1 is 0 here but 9 in Source, so their numbers do not line up.
 */
namespace RALNOZA.TILib.DigitalScope
{
    public enum RefLocation
    {
        Ref1,
        Ref2,
        Ref3,
        Ref4,
    }
}
