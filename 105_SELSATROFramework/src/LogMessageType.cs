namespace SELSATRO.Framework
{
    /// <summary>
    /// Log severity, from most to least severe, then raw data.
    /// </summary>
    public enum LogMessageType
    {
        Error,
        Warning,
        Info,
        Verbose,
        RawData
    }
}
