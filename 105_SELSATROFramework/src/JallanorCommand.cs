namespace SELSATRO.Framework
{
    /// <summary>
    /// These values line up with the Jallanor interpreter's return codes: OK is 0, and the rest count up
    /// from 1.
    /// </summary>
    public enum JallanorResult
    {
        OK = 0,
        ERROR,
        RETURN,
        BREAK,
        CONTINUE,
        JALLANOR_OK = OK,
        JALLANOR_ERROR = ERROR
    }
    public delegate JallanorResult JallanorCommandDelegate(string[] args);
    public  enum JallanorFreeProcSpecialValue
    {
        /// <summary>
        /// DYNAMIC is 3, not 2, so these values must not be renumbered.
        /// </summary>
        STATIC = 0,
        VOLATILE = 1,
        DYNAMIC = 3,
        JALLANOR_VOLATILE = VOLATILE
    }
}
