namespace RALNOZA.QRCT.UI.Logs
{
    /// <summary>
    /// The enums to indicate the mode of the log packets.
    /// </summary>
    public enum OperationMode
    {
        /// <summary>
        /// Implicit values 0, 1, 2 follow declaration order.
        /// </summary>
        FREE_RUN,
        TRIGGER_START,
        TRIGGER_STOP
    }
}
