using System;
using System.Windows.Forms;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// A test the operator performs by hand (a manual test case of the test-case manager): its run
    /// shows the test's description and takes the operator's pass or fail as its result.
    /// </summary>
    [Serializable]
    public class ManualTest : BaseTest
    {
        public ManualTest()
        {
            Properties.IsManual = true;
        }

        public override bool StartTest()
        {
            RuntimeAttributes.TestRan = true;
            RuntimeAttributes.TestStartTime = DateTime.Now;
            ListOfTestsRunning[RunningName] = this;
            SendTestMessage(TestMsgType.OnTestStart, TestResult.Running, null);
            DialogResult answer = AppMessageDialog.Show("Perform the manual test '" + Properties.TestName + "'.\n" + Properties.Description + "\n\nDid it pass?",
                "Manual Test", MessageBoxButtons.YesNo, DialogResult.Yes, MessageDialogType.Question);
            TestDone(answer == DialogResult.Yes ? TestResult.Passed : TestResult.Failed, null);
            return !RuntimeAttributes.Failed;
        }
    }
}
