using System.Windows.Forms;

namespace RALNOZA.CompareTestTree
{
    public enum TreeTypes
    {
        GoNoGo = 0,
        DVT,
        // The QTM application's: a tree with no type yet, and a test plan of the test management system.
        None,
        TestPlan,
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
        // The QTM application's: pause the tree, or stop it without its retries.
        PauseTestTree,
        CompleteStopNoRetry,
    }
}
