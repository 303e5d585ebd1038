namespace RALNOZA.QTMApplication
{
    /// <summary>Texts the dialogs show and the scheduler and QSPR2 export read back.</summary>
    public static class UIUtil
    {
        /// <summary>The count loop's choice that never ends (Scheduler and QSPR2Format compare OriginalValue with it).</summary>
        public const string LOOP_FOREVER = "Loop Forever";
    }
}
