/*
 * Defines the two calibration factor kinds, TRP and TIS, as options 0 and 1.
 */
namespace RALNOZA.TestResource
{
    public enum HowlandCalFileOption
    {
        TRPCalFactor = 0,
        TISCalFactor = 1,
        // next values: 2
    };
}
