using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Threading;

namespace RALNOZA.QTMTargetHelper
{
    //--- TargetHelper class
    public class TargetHelper
    {
        /// <summary>
        /// Replaced as a whole on every add or remove, never mutated in place, so readers always
        /// see a complete invocation list.
        /// </summary>
        private static TargetMessageDelegate mTargetMessageReceived;  // Multicast delegate
        /// <summary>
        /// Private constructor: the class is used only through its static members.
        /// </summary>
        private TargetHelper()
        { }
        /// <summary>
        /// represents a delegate for handling the TargetMessageReceivedEvent
        /// OnTargetMessage will call this delegate if it is not null
        /// handle the event in your component in order to be able to receive messages
        /// from all sent to instances of target creator
        /// </summary>
        public static event TargetMessageDelegate TargetMessageReceived
        {
            add
            {
                TargetMessageDelegate pOld;
                // Lock-free add: retry until no other thread swapped the delegate between the read
                // and the CompareExchange, so concurrent subscriptions are never lost.
                TargetMessageDelegate pCurrent = mTargetMessageReceived;
                // Insert it thread safe
                do
                {
                    pOld = pCurrent;
                    TargetMessageDelegate pNew = (TargetMessageDelegate)Delegate.Combine(pCurrent, value);
                    // CompareExchange returns the value it found; if that differs from pOld
                    // another thread changed the list and the combine is redone on the newer
                    // value.
                    pCurrent = Interlocked.CompareExchange<TargetMessageDelegate>(ref mTargetMessageReceived, pNew, pCurrent);
                } while (pCurrent != pOld);
            }
            remove
            {
                TargetMessageDelegate pOld;
                // Same retry loop as add; Delegate.Remove leaves the list unchanged when the
                // handler is not subscribed, so the loop exits after one pass.
                TargetMessageDelegate pCurrent = mTargetMessageReceived;
                // Remove it thread safe
                do
                {
                    pOld = pCurrent;
                    TargetMessageDelegate pNew = (TargetMessageDelegate)Delegate.Remove(pCurrent, value);
                    pCurrent = Interlocked.CompareExchange<TargetMessageDelegate>(ref mTargetMessageReceived, pNew, pCurrent);
                } while (pCurrent != pOld);

            }

        }
        /// <summary>
        /// Calls the delegate TargetMessageReceived to return a message to the caller component
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">a TargetMessageEventsArg</param>
        /// <returns>a bool</returns>
        public static bool OnTargetMessage(object sender, TargetMessageEventsArg e)
        {
            // Any exception from a handler is swallowed and reported as false, and handlers after
            // the throwing one are not called.
            try
            {
                // With several handlers the multicast call returns only the last handler's bool;
                // earlier results are discarded.
                if (null != mTargetMessageReceived)
                    return mTargetMessageReceived(sender, e);
            }
            catch
            {
            }
            // False also means no handler is subscribed.
            return false;
        }

    }

    /// <summary>
    /// Embedded delegates and events
    /// </summary>
    public delegate void ScriptDoneEventHandler(string fullPath, int TestResult, string stdOut, string stdError,object resultParams, string debugWindowName);
    public delegate void Embedded_TestDoneEventHandler(string strTestName, int TestResult);
    public delegate void Embedded_TextOutEventHandler(string strWindowName, string strText);

    /// <summary>
    /// delegates target module for recieving target messages
    /// </summary>
    public delegate bool TargetMessageDelegate(object sender, TargetMessageEventsArg e);


    //--- TargetMessageEventsArg class
    public class TargetMessageEventsArg : EventArgs
    {
        //--- Fields ---
        private TargetMessages targetMessage;
        private object message;
        private object result;

        public TargetMessages TargetMessage { get { return targetMessage; } set { targetMessage = value; } }
        public object Message { get { return message; } set { message = value; } }
        /// <summary>
        /// Not set by either constructor, so it stays null until a handler fills it in.
        /// </summary>
        public object Result { get { return result; } set { result = value; } }

        public TargetMessageEventsArg(TargetMessages targetMessage)
        { this.targetMessage = targetMessage; }
        public TargetMessageEventsArg(TargetMessages targetMessage, object message)
        {
            this.targetMessage = targetMessage;
            this.message = message;
        }
    }
    //--- TargetMessages enum
    public enum TargetMessages
    {
        /// <summary>
        /// Explicit zero start makes the values 0 to 5 in declaration order; inserting a member in
        /// the middle shifts every later value.
        /// </summary>
        AddTarget = 0,
        ConnectTarget,
        DisconnectTarget,
        LoadDLL,
        UnloadDLL,
        DownloadFile,
        // The QTM tree view connects the named embedded target and loads a file on it.
        loadEmbeddedTarget
    }
    public interface IEmbeddedClient
    {
        event ScriptDoneEventHandler OnScriptDone;
        event Embedded_TestDoneEventHandler OnTestDone;
        event Embedded_TextOutEventHandler OnTextOut;
        bool AddDll(out string[] dllName);
        bool AddScript(out string[] scripts);
        bool Connect();
        void UnLoadTestDLL(string dllName, ref string result);
        bool Disconnect();
        void GetAllParamInfo(string testName,ref object objParams, ref string result);
        void GetResultsParamInfo(ref object objResult);
        void LoadTestDLL(string DllName, ref string ListOfTests, ref string result);
        void MenuMessage(string key);
        DialogResult Options();
        bool ProcessTargetMessage(TargetMessageEventsArg e);
        void RunTest(string sender, string containerName, string TestName, ref object ObjectInput, ref object objDetails, ref string result);

        string TargetName { get; }           //--- Readonly properties ---
        bool Connected { get; set; }
        bool ConnectOnCreation { get; }
        ArrayList Configuration { get; set; }//--- Read/write properties ---
    }

}
