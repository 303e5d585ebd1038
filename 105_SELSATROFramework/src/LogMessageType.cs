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
        RawData,
        // The names the technologies' code uses for these types
        ERROR = Error, Fail = Error, Warn = Warning, INFO = Info, Information = Info, MESSAGE = Info, Status = Info,
        Debug = Verbose, InComing = RawData, OutGoing = RawData,
        // The names the BT technology uses
        Message = Info, Common = Info, Transaction = Info, WriteLine = Info, NoPrefix = Info, QPST = Info,
        HIGH_LEVEL_MSG = Info, VERBOSE = Verbose, LOW_CODEC_LEVEL_MSG = Verbose
    }
}
