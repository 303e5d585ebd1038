/*
 * Translates a TestResult into the integer code of the QSPR2 tree-status scheme. The constructor
 * fills a dictionary once, and each lookup reads from it. Only Passed, Failed, Running, Exception
 * and Pausing are mapped, with Exception becoming Fatal and Pausing becoming Paused.
 */
namespace RALNOZA.QSPRAutomation.Internal
{
    using System.Collections.Generic;

    using RALNOZA.QSPRAutomation;
    using RALNOZA.QSPRAutomationInterface;
    using RALNOZA.QTMInterface;

    class QSPR2Compatability
    {
        private Dictionary<int, int> testStatusMap = new Dictionary<int, int>();

        /// <summary>
        /// Each member's ordinal is the code handed out, so inserting or reordering members before
        /// Fatal changes mapped values; StatusMax stays last.
        /// </summary>
        private enum QSPR2TreeStatus
        {
            Idle,
            Queued,
            TargetQueued,
            Running,
            Stopped,
            Warning,
            Pass,
            Fail,
            Fatal,
            Paused,
            Aborted,
            Looping,
            Final,
            Skipped,
            UserUpdatne,
            Unqueued,
            Reset,
            PassAndFail,
            StatusMax   //must be last
        }

        public QSPR2Compatability()
        {
            this.UpdatStatuseMap();    
        }

        public int GetMappedTestStatus(RALNOZA.QTMInterface.TestResult result)
        {
            // Passed gives Pass, which counts up from Idle at 0 to 6. Any TestResult other than
            // the five added in UpdatStatuseMap throws KeyNotFoundException.
            return this.testStatusMap[(int)result];
        }

        /// <summary>
        /// Called once from the constructor; a second call would throw, because Dictionary.Add
        /// rejects duplicate keys.
        /// </summary>
        private void UpdatStatuseMap()
        {
            this.testStatusMap.Add((int)RALNOZA.QTMInterface.TestResult.Passed, (int)QSPR2TreeStatus.Pass);
            this.testStatusMap.Add((int)RALNOZA.QTMInterface.TestResult.Failed, (int)QSPR2TreeStatus.Fail);
            this.testStatusMap.Add((int)RALNOZA.QTMInterface.TestResult.Running, (int)QSPR2TreeStatus.Running);
            this.testStatusMap.Add((int)RALNOZA.QTMInterface.TestResult.Exception, (int)QSPR2TreeStatus.Fatal);
            this.testStatusMap.Add((int)RALNOZA.QTMInterface.TestResult.Pausing, (int)QSPR2TreeStatus.Paused);
        }

    }
}
