using System.Windows.Forms;

namespace RALNOZA.CompareTestTree
{
    public enum TreeTypes
    {
        GoNoGo = 0,
        DVT,
    }

    public enum StopOnErrorTypes
    {
        None = 0,
        SkipTheFolder,
        SkipToNextLoopIteration,
        SkipToFirstTestAfterTheLoop,
        SkipToNextCategory,
        /// <summary>
        /// PostConditionActions has no such member, so CompleteStop here is 6, not 5; the names
        /// match but the numbers don't.
        /// </summary>
        SkipToNextUnit,
        CompleteStop,
        IgnoreSession,
    }
}
