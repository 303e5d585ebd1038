using System.Collections.Generic;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Follows the loop scenarios of the run from the test messages: the loop values sent at each
    /// loop start, until the loop ends or a new unit starts.
    /// </summary>
    public class ScenarioHandler
    {
        private readonly List<structLoopValues> currentLoopValues = new List<structLoopValues>();

        /// <summary>The loop values of the loops running now, outermost first.</summary>
        public List<structLoopValues> CurrentLoopValues
        {
            get { return currentLoopValues; }
        }

        public void ProcessMessage(TestMsgType msgType, TestMessage message)
        {
            lock (currentLoopValues)
            {
                switch (msgType)
                {
                    case TestMsgType.OnUnitStart:
                        currentLoopValues.Clear();
                        break;
                    case TestMsgType.OnLoopStart:
                        if (message.Object is structLoopValues)
                            currentLoopValues.Add((structLoopValues)message.Object);
                        break;
                    case TestMsgType.OnLoopEnd:
                        if (currentLoopValues.Count > 0)
                            currentLoopValues.RemoveAt(currentLoopValues.Count - 1);
                        break;
                }
            }
        }
    }
}
