/*
 * Holds the mutable per-run state of one test: flags for whether it ran, failed, threw, was
 * skipped, is a tool or a right-click test, its stop-on-error and post-condition choices, its
 * start time, and whether it has passed or failed at least once. Each property is a plain get/set
 * over its backing field, with no validation and no link between flags. Two reset methods clear
 * separate subsets, so the passed/failed-once history can be kept across several Reset calls.
 */
using System;
using RALNOZA.QTMTestData;
using RALNOZA.Utils;

namespace RALNOZA.QTMApplication
{
    public class TestRuntimeAttributes
    {
        bool rightClickTest = false;
        bool failed = false;
        bool exception = false;
        bool skipped = false;
        StopOnErrorTypes stopOnError = StopOnErrorTypes.None;
        PostConditionActions postConditionAction = PostConditionActions.None;
        bool testRan = false;
        bool tool = false;
        /// <summary>
        /// Has no initializer, so it holds default(DateTime) until set, and neither reset method
        /// clears it.
        /// </summary>
        DateTime testStartTime;
        /// <summary>
        /// This field and hasFailedOnce are left alone by Reset; only ResetHasPassedFailedState
        /// clears them, so they carry over between runs that call Reset.
        /// </summary>
        bool hasPassedOnce;
        bool hasFailedOnce;
        /// <summary>
        /// Setting this flag changes no other field. For example, Failed and TestRan keep their
        /// values.
        /// </summary>
        bool stopLoop;   // Mainly used to indicate that a test has
        // finished even when in the middle of a loop
        // and should not wait for rest of loop to finish

        public bool TestRan
        {
            get
            {
                return testRan;
            }
            set
            {
                testRan = value;
            }
        }
        public bool RightClickTest
        {
            get
            {
                return rightClickTest;
            }
            set
            {
                rightClickTest = value;
            }
        }
        public bool Failed
        {
            get
            {
                return failed;
            }
            set
            {
                failed = value;
            }
        }

        public bool Exception
        {
            get
            {
                return exception;
            }
            set
            {
                exception = value;
            }
        }

        public bool Skipped
        {
            get
            {
                return skipped;
            }
            set
            {
                skipped = value;
            }
        }


        public StopOnErrorTypes StopOnError
        {
            get
            {
                return stopOnError;
            }
            set
            {
                stopOnError = value;
            }
        }

        public bool Tool
        {
            get
            {
                return tool;
            }
            set
            {
                tool = value;
            }
        }

        public PostConditionActions PostConditionAction
        {
            get
            {
                return postConditionAction;
            }
            set
            {
                postConditionAction = value;
            }
        }

        public bool StopLoop
        {
            get 
            {
                return stopLoop;
            }
            set
            {
                stopLoop = value;
            }

        }
        public DateTime TestStartTime
        {
            get
            {
                return testStartTime;
            }

            set
            {
                testStartTime = value;
            }
        }

        public bool HasPassedOnce
        {
            get { return hasPassedOnce; }
            set { hasPassedOnce = value; }
        }
        public bool HasFailedOnce
        {
            get { return hasFailedOnce; }
            set { hasFailedOnce = value; }
        }


        /// <summary>
        /// Puts the run flags and both enum settings back to the same values as their field
        /// initializers. It does not touch testStartTime, hasPassedOnce or hasFailedOnce.
        /// </summary>
        public void Reset()
        {
            this.rightClickTest = false;
            this.failed = false;
            this.exception = false;
            this.skipped = false;
            this.tool = false;
            this.stopOnError = StopOnErrorTypes.None;
            this.postConditionAction = PostConditionActions.None;
            this.testRan = false;
            this.stopLoop = false;
        }

        /// <summary>
        /// Clears only the once-passed and once-failed markers. Reset does not clear them, so
        /// restoring all the defaulted state needs both methods, and testStartTime still stays as
        /// it was.
        /// </summary>
        public void ResetHasPassedFailedState()
        {
            this.hasFailedOnce = false;
            this.hasPassedOnce = false;
        }

    }
}
