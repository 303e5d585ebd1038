namespace CSTCore.Utils
{
    /// <summary>
    /// Time spans the utilities wait for, in milliseconds.
    /// </summary>
    public static class TimeStamps
    {
        public const int OneMinuteAsTimeSpanInMilliseconds = 60 * 1000;
    }
}
