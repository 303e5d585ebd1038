namespace MFG_Utils
{
    /// <summary>
    /// The debug window names the GPIB steps write to.
    /// </summary>
    internal static class DebugLevel
    {
        public const string Error = "Error";
    }
}
