using System.Windows.Forms;

namespace RALNOZA.CompareTestTree
{
    /// <summary>
    /// Values run in order from None = 0, so CompleteStop is 5; inserting a member renumbers every
    /// later one.
    /// </summary>
    public enum PostConditionActions
    {
       None = 0,
       SkipTheFolder,
       SkipToNextLoopIteration,
       SkipToFirstTestAfterTheLoop,
       SkipToNextCategory,
       CompleteStop,
       IgnoreSession,
       RestartTestTree,
       RestartTestTreeWithoutMustRuns,
       Branch,
       // The QTM application's: pause the tree, or stop it without its retries.
       PauseTestTree,
       CompleteStopNoRetry
   }
}
