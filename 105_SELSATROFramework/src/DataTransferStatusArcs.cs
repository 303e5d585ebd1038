/*
 * Names the two ends of generated traffic and its pass or fail result.
 */
namespace SELSATRO.Framework
{
    public enum TrafficEndType
    {
        Source,
        Destination
    }

    public enum TrafficGenStatus 
    {
        Success,
        Fail
    }
}
