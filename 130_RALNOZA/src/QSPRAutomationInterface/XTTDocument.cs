/*
 * Exposes a test tree document to COM clients, forwarding commands to a shared QSPRInstance and
 * turning its messages into COM events. Most public methods follow one pattern: record a call
 * description in lastCallInfo, validate the arguments, forward to the instance, and return 1 on
 * success or 0 on failure (null or an empty string for methods that return objects or text). On
 * most failures they also set lastError and call SetErrorsExist(1). SetAutomationObject must run
 * before anything else, because it stores the instance every method uses and routes incoming
 * messages to ProcessMessageFromQSPR, which raises the events declared at the top. SetUUTId stores
 * the index and UUID that GoNoGo later runs with. The two message-flag setters and
 * SetImportTestsPosition change how later messages and imports are handled.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Security.Permissions;
using Microsoft.Win32;
using RALNOZA.QTMInterface;
using RALNOZA.QSPRAutomation.Internal;

namespace RALNOZA.QSPRAutomationInterface
{
    // event interface
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), ProgId("QSPR3.XTTDocument")]
    [ComSourceInterfaces(typeof(IXTTDocumentEvents))]
    public class XTTDocument : IXTTDocument
    {
        #region GoNoGoDone event

        // GoNoGoDone delegate
        [ComVisible(false)]
        public delegate void EventTargetGoNoGoDone(int bPass);
        // GoNoGoDone event
        public event EventTargetGoNoGoDone GoNoGoDone;

        #endregion

        #region XTT close event

        // XTTClose delegate
        [ComVisible(false)]
        public delegate void EventTargetStatus();
        // XTTClose event
        public event EventTargetStatus XTTClose;

        #endregion

        #region XTT event

        // XTTStop event
        public event EventTargetStatus XTTStop_;

        #endregion

        #region XTT puase event

        // XTTPause event
        public event EventTargetStatus XTTPause;

        #endregion

        #region XTT resume event

        // XTTResume event
        public event EventTargetStatus XTTResume;

        #endregion

        #region XTT status event

        // SendStatus delegate
        [ComVisible(false)]
        public delegate void EventSendStatus(string status);
        // SendStatus event
        public event EventSendStatus SendStatus;

        #endregion

        #region xttTestStart delegate

        // XTTTestStart delegate
        [ComVisible(false)]
        public delegate void EventTestStarted(string testName, string testPath);
        // XTTTestStart event
        public event EventTestStarted TestStarted;

        #endregion

        #region XTT Test done event

        // XTTTestDone delegate
        [ComVisible(false)]
        public delegate void EventTestDone(string testName, int testStatus);
        // XTTTestDone event
        public event EventTestDone TestDone;

        #endregion

        #region XTT GoNoGot start event

        // GoNoGoStart delegate
        [ComVisible(false)]
        public delegate void EventGoNoGoStart(DateTime unitStartTime);
        // GoNoGoStart event
        public event EventGoNoGoStart GoNoGoStart;
        [ComVisible(false)]
        public delegate void EventGoNoGoStartWithCount(DateTime unitStartTime, int testCount);
        /// <summary>
        /// Raised for the same OnUnitStart message as GoNoGoStart, right after it, with the test
        /// count taken from the message's ParamResult through an (int) cast.
        /// </summary>
        public event EventGoNoGoStartWithCount GoNoGoStartWithCount;

        #endregion

        #region XTT GoNoGo did not start event

        // GoNoGoDidNotStart delegate
        [ComVisible(false)]
        public delegate void EventGoNoGoDidNotStart(string errorCode);
        // GoNoGoDidNotStart event
        public event EventGoNoGoDidNotStart GoNoGoDidNotStart;

        #endregion

        #region XTT LoggingDone event

        [ComVisible(false)]
        public delegate void EventLoggingDone(string pluginName);

        /// <summary>
        /// Raised when an OnLoggingPluginComplete message arrives; the plug-in name it carries is
        /// read from the message's TestFullPath field.
        /// </summary>
        public event EventLoggingDone LoggingDone;

        #endregion

        /// <summary>
        /// Verdict of the current unit, later reported through GoNoGoDone. It is reset to 0 on
        /// OnUnitStart, set to 1 only by an OnSessionStop with a Passed result, and forced back to
        /// 0 by Failed, Exception or IgnoreSession results.
        /// </summary>
        private int goNoGoResult;

        /// <summary>
        /// Set only by SetAutomationObject. Every public method dereferences it without a null
        /// check, so SetAutomationObject must be called with a non-null instance before any COM
        /// call.
        /// </summary>
        [ComVisible(false)]
        private QSPRInstance qsprInstance;

        /// <summary>
        /// Index stored by the last successful SetUUTId and passed to RunTree by GoNoGo; it stays 0
        /// until then.
        /// </summary>
        [ComVisible(false)]
        private int phoneIndex;

        /// <summary>
        /// Starts a run of the whole tree. The pass/fail verdict is not returned here: it reaches
        /// clients later through GoNoGoDone, when the OnAllLoggingDone message arrives.
        /// </summary>
        public int GoNoGo()
        {
            // lastCallInfo is set before the forwarded call, so LastCallInfo() names this call
            // even when RunTree fails.
            lastCallInfo = "GoNoGo()";
            // RunTree receives the UUID and index saved by the last successful SetUUTId. If
            // SetUUTId has never succeeded, these are the initial "" and 0.
            if (!qsprInstance.RunTree(sUUID, phoneIndex))
            {
                lastError = "GoNoGo failed";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Resumes a paused run. Clients are notified of the resumption separately, through
        /// XTTResume, when an OnRunResumed message comes back from the instance.
        /// </summary>
        public int ResumeTree()
        {
            lastCallInfo = "ResumeTree()";
            if (!qsprInstance.ResumeTree())
            {
                lastError = "ResumeTree failed";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Runs a single named test. Only a null name is rejected here; an empty string passes this
        /// check and is forwarded to the instance unchanged.
        /// </summary>
        public int RunTest(string TestName)
        {
            if (TestName == null)
            {
                lastCallInfo = "RunTest was called with an invalid TestName";
                lastError = "Failed to run the test, TestName cannot be null";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
            lastCallInfo = "RunTest(" + TestName + ")";
            if (!qsprInstance.RunTest(TestName))
            {
                lastError = "RunTest failed";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Closes the document by asking the instance for a new one through NewXTT. XTTClose is
        /// raised only when that call returns true, so a failed close returns 0 without notifying
        /// clients.
        /// </summary>
        public int CloseXTT()
        {
            lastCallInfo = "CloseXTT()";
            if (qsprInstance.NewXTT())
            {
                // Invoking an event that has no subscribers would throw a NullReferenceException,
                // so each raise in this class is guarded by a null check like this one.
                if (XTTClose != null)
                {
                    XTTClose();
                }
                return 1;
            }
            else
            {
                qsprInstance.SetErrorsExist(1);
                lastError = "CloseXTT failed";
                return 0;
            }
        }

        /// <summary>
        /// Reading this property has side effects: each read overwrites lastCallInfo and appends
        /// the returned status to the instance's local log, so repeated polling grows that log.
        /// </summary>
        public int GoNoGoStatus
        {
            get
            {
                lastCallInfo = "GoNoGoStatus";
                int status = qsprInstance.GoNoGoStatus();
                qsprInstance.AppendToLocalLog("sending current run status: " + status);
                return status;
            }
        }

        // IXTTDocument
        public int SetTestParameterInAllTests(string ParamName, object newVal)
        {
            // Unlike SetTestParameter, this method rejects an empty parameter name as well as a
            // null one. A null value is rejected in both methods.
            if (String.IsNullOrEmpty(ParamName) || newVal == null)
            {
                lastCallInfo = "SetTestParameterInAllTests was called with some null or empty parameter values";
                lastError = "Failed to set the Test parameter in all tests, one or more arguments were null or empty";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            // newVal.ToString() cannot hit a null here because the check above already returned.
            // lastCallInfo is written before the type check, so a rejected type still appears in
            // LastCallInfo().
            lastCallInfo = "SetTestParameterInAllTests(" + ParamName + ", " + newVal.ToString() + ")";
            // The dispatch uses the runtime type's short name, so only exactly String, Int32,
            // Int16, Single and Double are accepted. COM variants of type BSTR, I4, I2, R4 and R8
            // arrive as these types. A boxed Int64, Byte or Boolean reaches the final else and the
            // method returns 0.
            String valueDataType = newVal.GetType().Name.ToString();
            String actualValue = "";

            if (valueDataType.CompareTo("String") == 0)
            {
                actualValue = (String)(newVal);
            }
            else if (valueDataType.CompareTo("Int32") == 0)
            {
                int i = (int)(newVal);
                actualValue = i.ToString();
            }
            else if (valueDataType.CompareTo("Int16") == 0)
            {
                short shortValue = (short)(newVal);
                actualValue = shortValue.ToString();
            }
            else if (valueDataType.CompareTo("Single") == 0)
            {
                float floatValue = (float)(newVal);
                // Single and Double use ToString() with the current culture. For example, 1.5
                // becomes "1.5" or "1,5" depending on the decimal separator of the process's
                // culture.
                actualValue = floatValue.ToString();
            }
            else if (valueDataType.CompareTo("Double") == 0)
            {
                double doubleValue = (double)(newVal);
                actualValue = doubleValue.ToString();
            }
            else
            {
                // Only lastError is written on this path; lastCallInfo keeps the description built
                // above, which includes the rejected value.
                lastError = "Failed to set the Test parameter in all tests, invalid value";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            // The instance always receives the value as text; the branches above only decide how
            // that text is produced.
            if (!qsprInstance.SetTestParameterInAllTests(ParamName, actualValue))
            {
                lastError = "Failed to set the Test parameter in all tests";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Sets how a named test takes part in the run sequence, taking a raw integer from COM and
        /// converting it to SkipRunSequence.
        /// </summary>
        public int SetSkipRunSequence(string TestName, int newVal)
        {
            if (TestName == null)
            {
                lastCallInfo = "SetSkipRunSequence was called with one or more null arguments";
                lastError = "SetSkipRunSequence failed with one or more null arguments";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            lastCallInfo = "SetSkipRunSequence(" + TestName + ", " + newVal + ")";

            // Bounds check before the enum cast. A C# cast from int to an enum never fails, so
            // without this check any integer, for example 9, would reach the instance as an
            // undefined SkipRunSequence value.
            if (newVal < 0 || newVal > 5)
            {
                lastError = "SetSkipRunSequence failed. Invalid skip value specified. This argument must be an integer value in the range 0-5.";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            // The conversion is numeric, not by name: for example, 3 becomes (SkipRunSequence)3,
            // so the order of the enum's underlying values is part of the COM contract.
            SkipRunSequence skipValue = (SkipRunSequence)newVal;
            
            if (!qsprInstance.SetSkipRunSequence(TestName, skipValue))
            {
                lastError = "SetSkipRunSequence failed";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Shows the instance's window. Clients learn the outcome through SendStatus, when
        /// ProcessShownDelegate reports it with the text "QSPR Shown True" or "QSPR Shown False".
        /// </summary>
        public int ShowWindow()
        {
            lastCallInfo = "ShowWindow()";
            if (!qsprInstance.ShowWindow())
            {
                lastError = "Failed to show window";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Hides the instance's window. A QsprHidden message from the instance also triggers this
        /// hide through ProcessMessageFromQSPR, without going through this COM method.
        /// </summary>
        public int HideWindow()
        {
            lastCallInfo = "HideWindow()";
            if (!qsprInstance.HideWindow())
            {
                lastError = "Failed to hide window";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Sets one parameter of one named test. Only nulls are rejected here; unlike
        /// SetTestParameterInAllTests, empty names pass and are forwarded as they are.
        /// </summary>
        public int SetTestParameter(string TestName, string ParamName, object newVal)
        {
            if (TestName == null || ParamName == null || newVal == null)
            {
                lastCallInfo = "SetTestParameter was called with some null values";
                lastError = "SetTestParameter failed with one or more null arguments";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            // Concatenating newVal uses its ToString(), so the recorded text shows the value as
            // formatted before the type check runs.
            lastCallInfo = "SetTestParameter(" + TestName + ", " + ParamName + ", " + newVal + ")";

            // Idenify the type of to be updated
            String valueDataType = newVal.GetType().Name.ToString();
            // Holds the textual form of newVal; the branches below fill it, and an unsupported
            // type exits before it is used.
            String actualValue = "";

            if (valueDataType.CompareTo("String") == 0)
            {
                actualValue = (String)(newVal);
            }
            else if (valueDataType.CompareTo("Int32") == 0)
            {
                int i = (int)(newVal);
                actualValue = i.ToString();
            }
            else if (valueDataType.CompareTo("Int16") == 0)
            {
                short shortValue = (short)(newVal);
                actualValue = shortValue.ToString();
            }
            else if (valueDataType.CompareTo("Single") == 0)
            {
                float floatValue = (float)(newVal);
                actualValue = floatValue.ToString();
            }
            else if (valueDataType.CompareTo("Double") == 0)
            {
                double doubleValue = (double)(newVal);
                actualValue = doubleValue.ToString();
            }
            else
            {
                lastError = "Failed to set the Test parameter, invalid value";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            // The three trailing arguments are fixed at "", "" and false for every COM caller, so
            // this entry point cannot supply them.
            if (!qsprInstance.SetTestParameter(TestName, ParamName, actualValue, "", "", false))
            {
                lastError = "Failed to set the Test parameter";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Sets a parameter for the tests under a named folder. The value already arrives as a
        /// string, so no type dispatch is needed here, unlike SetTestParameter.
        /// </summary>
        public int SetTestParametersInFolder(string paramName, string paramValue, string testTreeFolderName)
        {
            if (paramName == null || paramValue == null || testTreeFolderName == null)
            {
                lastCallInfo = "SetTestParametersInFolder was called with one or more null values";
                lastError = "SetTestParametersInFolder failed with one or more null arguments";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            lastCallInfo = "SetTestParametersInFolder(" + paramName + ", " + paramValue + ", " + testTreeFolderName + ")";

            if (!qsprInstance.SetTestParametersInFolder(paramName, paramValue, testTreeFolderName))
            {
                lastError = "Failed to set the test parameter";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Renames a test. Both names must be non-null; empty strings pass this check and are left
        /// for the instance to accept or refuse.
        /// </summary>
        public int RenameTest(string oldTestName, string newTestName)
        {
            if (oldTestName == null || newTestName == null)
            {
                lastCallInfo = "RenameTest was called with one or more null arguments";
                lastError = "RenameTest failed with one or more null arguments";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            lastCallInfo = "RenameTest(" + oldTestName + ", " + newTestName + ")";

            if (!qsprInstance.RenameTest(oldTestName, newTestName))
            {
                lastError = "Failed to rename the test";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Imports tests from a tree file into a destination folder. All three strings must be
        /// non-null; their formats are not checked here.
        /// </summary>
        public int ImportTests(string TestList, string treeFilePath, string DestinationFolder)
        {
            if (TestList == null || treeFilePath == null || DestinationFolder == null)
            {
                lastCallInfo = "ImportTests was called with one or more null arguments";
                lastError = "ImportTests failed with one or more null arguments";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            lastCallInfo = "ImportTests(" + TestList + ", " + treeFilePath + ", " + DestinationFolder + ")";

            // The insert position comes from importTestPosition, which is NextSibling unless
            // SetImportTestsPosition(0) ran earlier. The fourth argument is always true from this
            // entry point.
            if (!qsprInstance.ImportTests(TestList, treeFilePath, DestinationFolder, true, importTestPosition))
            {
                lastError = "Failed to import the tests";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Stores the position used by every later ImportTests call on this document; nothing is
        /// forwarded to the instance. 0 maps to PreviousSibling and 1 to NextSibling; any other
        /// value, such as 2, returns 0.
        /// </summary>
        public int SetImportTestsPosition(int pos)
        {
            lastCallInfo = "SetImportTestsPosition(" + pos + ")";
            if (pos == 0)
            {
                importTestPosition = Position.PreviousSibling;
                return 1;
            }
            else if (pos == 1)
            {
                importTestPosition = Position.NextSibling;
                return 1;
            }
            // A rejected value leaves importTestPosition unchanged, so the previous setting still
            // applies to later imports.
            lastError = "Failed to set import test position, an invalid value was specified";
            qsprInstance.SetErrorsExist(1);
            return 0;
        }

        /// <summary>
        /// Forwards the integer unchecked; this wrapper applies no range rule to removeRoot, and
        /// the instance decides what each value means.
        /// </summary>
        public int RemoveRootFolder(int removeRoot)
        {
            lastCallInfo = "RemoveRootFolder(" + removeRoot + ")";
            if (!qsprInstance.RemoveRootFolder(removeRoot))
            {
                lastError = "Failed to Remove root folder";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
            return 1;
        }
        /// <summary>
        /// There is no null check. A null name turns into an empty string in the concatenations,
        /// giving "DeleteTest()" and "Failed to delete the test: ", and is still forwarded to the
        /// instance.
        /// </summary>
        public int DeleteTest(string TestName)
        {
            lastCallInfo = "DeleteTest(" + TestName + ")";
            if (!qsprInstance.DeleteTest(TestName))
            {
                lastError = "Failed to delete the test: " + TestName;
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Configures a loop on a folder. countdownValue is not range-checked here, and the three
        /// strings must be non-null.
        /// </summary>
        public int SetLoopType(string folderName, int countdownValue, string parameterName, string loopValue, int loopType)
        {
            if (folderName == null || parameterName == null || loopValue == null)
            {
                lastCallInfo = "SetLoopType was called with one or more null arguments";
                lastError = "Failed to set loop type, one or more arguments are null";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            // This check runs before lastCallInfo is assigned, so on this failure LastCallInfo()
            // still reports the previous call's text. Accepted loop types are 0 through 4.
            if (loopType < 0 || loopType > 4)
            {
                lastError = "Failed to set loop type, an invalid loop type was specified. This argument must be an integer value in the range 0-4.";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            // The arguments are joined with commas and no spaces. For example, ("F", 3, "P",
            // "1;2", 2) is recorded as "SetLoopType(F,3,P,1;2,2)".
            String[] args = { folderName, countdownValue.ToString(), parameterName, loopValue, loopType.ToString() };
            lastCallInfo = "SetLoopType(" + String.Join(",", args) + ")";
            
            // The trailing false, "" and "" are fixed for COM callers and differ from the
            // parameter list of SetLoopTypeInFolder.
            if (!qsprInstance.SetLoopType(folderName, countdownValue, parameterName, loopValue, loopType, false, "", ""))
            {
                lastError = "Failed to set loop type";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Like SetLoopType, but targets a folder inside inFolderName and accepts loop types 0
        /// through 3 only. As there, the range check runs before lastCallInfo is assigned.
        /// </summary>
        public int SetLoopTypeInFolder(string folderName, int countdownValue, string parameterName, string loopValue, int loopType, string inFolderName)
        {
            if (folderName == null || parameterName == null || loopValue == null || inFolderName == null)
            {
                lastCallInfo = "SetLoopTypeInFolder was called with one or more null arguments";
                lastError = "Failed to set loop type, one or more arguments are null";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            if (loopType < 0 || loopType > 3)
            {
                lastError = "Failed to set loop type, an invalid loop type was specified. This argument must be an integer value in the range 0-3.";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            String[] args = { folderName, countdownValue.ToString(), parameterName, loopValue, loopType.ToString(), inFolderName };
            lastCallInfo = "SetLoopTypeInFolder(" + String.Join(",", args) + ")";
            
            if (!qsprInstance.SetLoopTypeInFolder(folderName, countdownValue, parameterName, loopValue, loopType, inFolderName))
            {
                lastError = "Failed to set loop type in a folder";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Renames the root folder. Both null and empty names are rejected before the instance is
        /// called.
        /// </summary>
        public int SetRootName(string RootFolderName)
        {
            if (String.IsNullOrEmpty(RootFolderName))
            {
                lastCallInfo = "SetRootName was called with a null or empty name";
                lastError = "SetRootName failed, the name was null or empty";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            lastCallInfo = "SetRootName(" + RootFolderName + ")";
            if (!qsprInstance.SetRootName(RootFolderName))
            {
                lastError = "Failed to set the Root name";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Creates a sub-folder and returns a TestNode for it, or null on bad input or when the
        /// instance returns no index.
        /// </summary>
        public TestNode CreateFolder(string subFolderName, string destinationFolderName)
        {
            if( subFolderName == null || destinationFolderName == null )
            {
                lastCallInfo = "CreateFolder was called with one or more null values";
                lastError = "CreateFolder failed, one or more values were null";
                qsprInstance.SetErrorsExist(1);
                return null;
            }

            lastCallInfo = "CreateFolder(" + subFolderName + "," + destinationFolderName + ")";

            // The instance returns the new folder's index string, or null on failure; the fixed
            // false third argument is not exposed to COM callers.
            string folderIndex = qsprInstance.CreateFolder( subFolderName, destinationFolderName, false );
            if( folderIndex != null )
            {
                // The node is wired to this document and to the same instance, so calls made
                // through it act on the same tree; GetTestNode builds its nodes the same way.
                TestNode testNode = new TestNode();
                testNode.XttDocument = this;
                testNode.TestIndex = folderIndex;
                testNode.SetAutomationObject(qsprInstance);

                return testNode;
            }
            else
            {
                lastError = "Failed to create folder.";
                qsprInstance.SetErrorsExist( 1 );
                return null;
            }
        }

        /// <summary>
        /// Forwards the insert position unchecked; the instance alone decides whether the integer
        /// is valid and returns false when it is not.
        /// </summary>
        public int SetFolderPosition(int insertPosition)
        {
            lastCallInfo = "SetFolderPosition(" + insertPosition + ")";

            if (!qsprInstance.SetFolderInsertPosition(insertPosition))
            {
                lastError = "Failed to set folder position. Setting default position to First";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Saves the tree to its current file; the success branch returns early, so lastError is
        /// written only when the save fails.
        /// </summary>
        public int Save()
        {
            lastCallInfo = "Save()";
            if (qsprInstance.Save())
            {
                return 1;
            }

            lastError = "Save file failed";
            qsprInstance.SetErrorsExist(1);
            return 0;
        }

        /// <summary>
        /// Saves the tree under a new path; a null or empty path is rejected before the instance is
        /// called.
        /// </summary>
        public int SaveAs(String treeFilePath)
        {
            if (String.IsNullOrEmpty(treeFilePath))
            {
                lastCallInfo = "SaveAs called with invalid treeFilePath";
                lastError = "SaveAs failed, the treeFilePath is not valid";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            lastCallInfo = "SaveAs(" + treeFilePath + ")";
            if (qsprInstance.SaveAs(treeFilePath))
            {
                return 1;
            }

            lastError = "SaveAs failed";
            qsprInstance.SetErrorsExist(1);
            return 0;
        }

        /// <summary>
        /// Stops the current run. XTTStop_ is raised only after the instance confirms the stop, and
        /// it is raised from this call, not from an incoming message.
        /// </summary>
        public int XTTStop()
        {
            lastCallInfo = "XTTStop()";
            if (!qsprInstance.XTTStop())
            {
                lastError = "Failed to Stop";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
            if (XTTStop_ != null)
            {
                XTTStop_();
            }
            return 1;
        }

        /// <summary>
        /// Aborts the run but raises the same XTTStop_ event as XTTStop, so handlers of that event
        /// cannot tell an abort from a stop.
        /// </summary>
        public int XTTAbort()
        {
            lastCallInfo = "XTTAbort()";
            if (!qsprInstance.XTTAbort())
            {
                lastError = "Failed to Abort";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
            if (XTTStop_ != null)
            {
                XTTStop_();
            }
            return 1;
        }

        /// <summary>
        /// Starts as "No Error" and is never cleared by a successful call, so it reports the most
        /// recent failure, however many successful calls came after it.
        /// </summary>
        public string GetLastError()
        {
            return lastError;
        }

        /// <summary>
        /// Returns the description recorded by the most recent call that assigned lastCallInfo.
        /// </summary>
        public string LastCallInfo()
        {
            return lastCallInfo;
        }

        /// <summary>
        /// Asks the instance to sync a named test; a null name becomes an empty string instead of
        /// being rejected.
        /// </summary>
        public int SyncTest(String testName)
        {
            // make sure that we don't pass a null object
            testName = testName ?? String.Empty;
            lastCallInfo = "SyncTest(" + testName + ")";
            if (qsprInstance.SyncTest(testName))
            {
                return 1;
            }

            lastError = "SyncTest failed";
            qsprInstance.SetErrorsExist(1);
            return 0;
        }

        /// <summary>
        /// Adds a test container of type QTMTestTypes.CTSTest from the given path; null or empty
        /// paths are rejected before the instance is called.
        /// </summary>
        public int AddCTSDll(String dllPath)
        {
            if (String.IsNullOrEmpty(dllPath))
            {
                lastCallInfo = "AddCTSDll called with invalid dllPath";
                lastError = "AddCTSDll failed, dllPath is not valid";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            lastCallInfo = "AddCTSDll(" + dllPath + ")";
            if (qsprInstance.AddTestContainer(dllPath, QTMTestTypes.CTSTest))
            {
                return 1;
            }

            lastError = "AddCTSDll failed";
            qsprInstance.SetErrorsExist(1);
            return 0;
        }

        /// <summary>
        /// Adds the file as a container of type QTMTestTypes.HiveTest, not a separate SUITE type;
        /// the validation and error handling match the other Add methods.
        /// </summary>
        public int AddSUITEDll(String dllPath)
        {
            if (String.IsNullOrEmpty(dllPath))
            {
                lastCallInfo = "AddSUITEDll called with invalid dllPath";
                lastError = "AddSUITEDll failed, dllPath is not valid";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            lastCallInfo = "AddSUITEDll(" + dllPath + ")";
            if (qsprInstance.AddTestContainer(dllPath, QTMTestTypes.HiveTest))
            {
                return 1;
            }

            lastError = "AddSUITEDll failed";
            qsprInstance.SetErrorsExist(1);
            return 0;
        }

        /// <summary>
        /// Adds a script file as a container of type QTMTestTypes.ScriptTest; its parameters can
        /// then be declared through AddScriptParameter.
        /// </summary>
        public int AddScriptTest(String filePath)
        {
            if (String.IsNullOrEmpty(filePath))
            {
                lastCallInfo = "AddScriptTest called with invalid filePath";
                lastError = "AddScriptTest failed, filePath is not valid";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            lastCallInfo = "AddScriptTest(" + filePath + ")";
            if (qsprInstance.AddTestContainer(filePath, QTMTestTypes.ScriptTest))
            {
                return 1;
            }

            lastError = "AddScriptTest failed";
            qsprInstance.SetErrorsExist(1);
            return 0;
        }

        /// <summary>
        /// Adds a container of type QTMTestTypes.LabVIEWTest from the given path; empty paths are
        /// rejected.
        /// </summary>
        public int AddLabViewVI(String filePath)
        {
            if (String.IsNullOrEmpty(filePath))
            {
                lastCallInfo = "AddLabViewVI called with invalid filePath";
                lastError = "AddLabViewVI failed, filePath is not valid";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
            lastCallInfo = "AddLabViewVI(" + filePath + ")";

            if (qsprInstance.AddTestContainer(filePath, QTMTestTypes.LabVIEWTest))
            {
                return 1;
            }

            lastError = "AddLabViewVI failed";
            qsprInstance.SetErrorsExist(1);
            return 0;
        }

        /// <summary>
        /// Adds an assembly as a container of type QTMTestTypes.DotNetTest; empty paths are
        /// rejected.
        /// </summary>
        public int AddDotNetDll(String dllPath)
        {
            if (String.IsNullOrEmpty(dllPath))
            {
                lastCallInfo = "AddDotNetDll called with invalid dllPath";
                lastError = "AddDotNetDll failed, dllPath is not valid";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
            lastCallInfo = "AddDotNetDll(" + dllPath + ")";
            if (qsprInstance.AddTestContainer(dllPath, QTMTestTypes.DotNetTest))
            {
                return 1;
            }
            lastError = "AddDotNetDll failed";
            qsprInstance.SetErrorsExist(1);
            return 0;
        }

        /// <summary>
        /// Looks up a test by name and wraps its index in a TestNode; it returns null for a null
        /// name or when the instance returns no index.
        /// </summary>
        public TestNode GetTestNode(String testName)
        {
            if (testName == null)
            {
                lastCallInfo = "GetTestNode called with invalid TestName";
                lastError = "GetTestNode called with invalid first argument. TestName can't be null";
                qsprInstance.SetErrorsExist(1);
                return null;
            }
            lastCallInfo = "GetTestNode(" + testName + ")";
            // A null index from the instance is the only failure signal here; an empty string
            // would still produce a node.
            String testIndex = qsprInstance.GetTestIndex(testName);
            if (testIndex != null)
            {
                TestNode testNode = new TestNode();
                testNode.XttDocument = this;
                testNode.TestIndex = testIndex;
                testNode.SetAutomationObject(qsprInstance);
                return testNode;
            }

            lastError = "GetTestNode failed";
            qsprInstance.SetErrorsExist(1);
            return null;
        }

        /// <summary>
        /// Declares a parameter on a script test. Only the name, ioType and dataType are validated;
        /// value, unit, description and the limits are forwarded unchecked and may be null.
        /// </summary>
        public int AddScriptParameter(string scriptTestName, string parameterName, int ioType, int dataType, string value,
                                        string unit, string description, string lowerLimit, string upperLimit)
        {
            if (String.IsNullOrEmpty(scriptTestName))
            {
                lastCallInfo = "AddScriptParameter called with invalid argument scriptTestName";
                lastError = "AddScriptParameter called with invalid argument scriptTestName. This argument can't be null or empty.";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            if (String.IsNullOrEmpty(parameterName))
            {
                lastCallInfo = "AddScriptParameter called with invalid argument parameterName";
                lastError = "AddScriptParameter called with invalid argument parameterName. This argument can't be null or empty.";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            // ioType accepts only 0 or 1. The checks run in order, and the first failing one
            // decides the error text.
            if (ioType != 0 && ioType != 1)
            {
                lastCallInfo = "AddScriptParameter called with invalid argument ioType";
                lastError = "AddScriptParameter called with invalid argument ioType. This argument must be an integer value 0 or 1.";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            // dataType accepts only 0, 1 or 2; any other value, for example 3, returns 0 before
            // the instance is called.
            if (dataType != 0 && dataType != 1 && dataType != 2)
            {
                lastCallInfo = "AddScriptParameter called with invalid argument dataType";
                lastError = "AddScriptParameter called with invalid argument dataType. This argument must be an integer value 0, 1 or 2.";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            // A null among the unchecked strings appears as empty text in this description,
            // because string concatenation treats null as "".
            lastCallInfo = "AddScriptParameter(" + scriptTestName + ", " + parameterName + ", " + ioType + ", " +
                                                    dataType + ", " + value + ", " +unit+ ", " + description + ", " +
                                                    lowerLimit + ", " + upperLimit + ")";
            if (qsprInstance.AddScriptParameter(scriptTestName, parameterName, ioType, dataType, value, unit, description,
                                                lowerLimit, upperLimit))
            {
                return 1;
            }

            lastError = "AddScriptParameter failed";
            qsprInstance.SetErrorsExist(1);
            return 0;
        }

        /// <summary>
        /// Registers the tree with a server and database. The names must be non-null, and the flag
        /// must be 0 or 1.
        /// </summary>
        public int RegisterTree(string serverName, string databaseName, int regsiterWithoutDatabase )
        {
            if (serverName == null || databaseName == null)
            {
                lastCallInfo = "RegisterTree called with one or more null arguments";
                lastError = "RegisterTree failed, one or more arguments were null";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            // Unlike SetLoopType, lastCallInfo is written before the range check, so a rejected
            // flag still appears in LastCallInfo().
            lastCallInfo = "RegisterTree(" + serverName + ", " + databaseName + ", " + regsiterWithoutDatabase + ")";

            if (regsiterWithoutDatabase < 0 || regsiterWithoutDatabase > 1)
            {
                lastError = "RegisterTree failed, invalid argument: regsiterWithoutDatabase. This argument must be an integer value of 0 or 1.";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            if (qsprInstance.RegisterTree(serverName, databaseName, regsiterWithoutDatabase))
            {
                return 1;
            }

            lastError = "RegisterTree failed";
            qsprInstance.SetErrorsExist(1);
            return 0;
        }

        /// <summary>
        /// Limits are passed as strings without parsing or ordering checks; empty strings pass
        /// here, and only nulls are rejected.
        /// </summary>
        public int SetParameterLimits(string TestName, string ParamName, string LowerLimit, string UpperLimit)
        {
            if (TestName == null || ParamName == null || LowerLimit == null || UpperLimit == null)
            {
                lastCallInfo = "SetParameterLimits called with one or more null arguments";
                lastError = "SetParameterLimits failed, one or more arguments were null";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            lastCallInfo = "SetParameterLimits(" + TestName + ", " + ParamName + ", " + LowerLimit + ", " + UpperLimit + ")";
            
            if (!qsprInstance.SetParameterLimits(TestName, ParamName, LowerLimit, UpperLimit))
            {
                lastError = "Failed to set the Test parameter limits";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Saves the tree in the QSPR format to the given path; a null or empty path is rejected
        /// first.
        /// </summary>
        public int SaveAsQSPRFormat(String treeFilePath)
        {
            if( String.IsNullOrEmpty( treeFilePath ) )
            {
                lastCallInfo = "SaveAsQSPRFormat called with invalid treefilePath";
                lastError = "SaveAsQSPRFormat called with invalid treefilePath";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
            
            lastCallInfo = "SaveAsQSPRFormat(" + treeFilePath + ")";

            if (!qsprInstance.SaveAsQSPRFormat(treeFilePath))
            {    
                lastError = "Failed to save file in QSPR format";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
            
            return 1;
        }

        /// <summary>
        /// The whole string is forwarded as one argument; splitting it into separate indexes is
        /// left to the instance.
        /// </summary>
        public int SelectTestsByIndex(string guids)
        {
            if (String.IsNullOrEmpty(guids))
            {
                lastCallInfo = "SelectTestsByIndex called with invalid guids";
                lastError = "SelectTestsByIndex called with invalid guids";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            lastCallInfo = "SelectTestsByIndex(" + guids + ")";
            if (!qsprInstance.SelectTestsByIndex(guids))
            {
                lastError = "Failed to select tests by index";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Like SelectTestsByIndex, but selects by names; the combined string goes to the instance
        /// unsplit.
        /// </summary>
        public int SelectTestsByName(string names)
        {
            if (String.IsNullOrEmpty(names))
            {
                lastCallInfo = "SelectTestsByName called with invalid names";
                lastError = "SelectTestsByName called with invalid names";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            lastCallInfo = "SelectTestsByName(" + names + ")";
            if (!qsprInstance.SelectTestsByName( names ))
            {
                lastError = "Failed to select tests by names";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Enables or disables loop values of a test. The three strings must be non-empty, and
        /// Enable must be 0 or 1.
        /// </summary>
        public int EnableLoopValues(string TestName, string LoopName, string Values, int Enable)
        {

            if (String.IsNullOrEmpty(TestName))
            {
                lastCallInfo = "EnableLoopValues called with invalid param: TestName";
                lastError = "EnableLoopValues called with invalid param: TestName";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            if (String.IsNullOrEmpty(LoopName))
            {
                lastCallInfo = "EnableLoopValues called with invalid param: LoopName";
                lastError = "EnableLoopValues called with invalid param: LoopName";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            if (String.IsNullOrEmpty(Values))
            {
                lastCallInfo = "EnableLoopValues called with invalid param: Values";
                lastError = "EnableLoopValues called with invalid param: Values";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            if (Enable < 0 || Enable > 1)
            {
                lastCallInfo = "EnableLoopValues called with invalid param: Enable. Value should be 0 or 1.";
                lastError = "EnableLoopValues called with invalid param: Enable. Value should be 0 or 1.";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            lastCallInfo = "EnableLoopValues(" + TestName + "," + LoopName + "," + Values + "," + Enable + ")";
            // The integer becomes a bool (1 gives true, 0 gives false), and the last argument is
            // fixed at false for COM callers.
            if (!qsprInstance.EnableLoopValues(TestName, LoopName, Values, Enable == 1, false))
            {
                lastError = "Failed to enable loop values";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Returns "" with lastError set for a null or empty argument. A forwarded result is
        /// returned unchanged, with no error bookkeeping even when it is empty.
        /// </summary>
        public String GetLoopValues(string TestName, string LoopName)
        {

            if (String.IsNullOrEmpty(TestName))
            {
                lastCallInfo = "GetLoopValues called with invalid param: TestName";
                lastError = "GetLoopValues called with invalid param: TestName";
                qsprInstance.SetErrorsExist(1);
                return "";
            }

            if (String.IsNullOrEmpty(LoopName))
            {
                lastCallInfo = "GetLoopValues called with one or more null arguments: LoopName";
                lastError = "GetLoopValues failed, one or more arguments were null: LoopName";
                qsprInstance.SetErrorsExist(1);
                return "";
            }

            lastCallInfo = "GetLoopValues(" + TestName + "," + LoopName + ")";
            return qsprInstance.GetLoopValues(TestName, LoopName, false);
        }

        /// <summary>
        /// Reports an exit only through SendStatus. For example, identifier "U1" with code 3 sends
        /// "U1: Exit Code ProcessQSPRExited 3".
        /// </summary>
        internal void ProcessQSPRExited(string instanceIdentifier, int exitCode)
        {
            if (SendStatus != null)
            {
                SendStatus(instanceIdentifier + ": Exit Code ProcessQSPRExited " + exitCode.ToString());
            }
        }

        /// <summary>
        /// Reports a start through SendStatus with the fixed text "QSPR Started!"; with no
        /// subscriber it does nothing.
        /// </summary>
        internal void ProcessStartedDelegate()
        {
            if (SendStatus != null)
            {
                SendStatus("QSPR Started!");
            }
        }

        /// <summary>
        /// Appends the flag through bool.ToString(), giving "QSPR Shown True" or "QSPR Shown
        /// False".
        /// </summary>
        internal void ProcessShownDelegate(bool shownOkay)
        {
            if (SendStatus != null)
            {
                SendStatus("QSPR Shown " + shownOkay.ToString());
            }
        }

        /// <summary>
        /// Appends the flag the same way as ProcessShownDelegate, giving "QSPR Hidden True" or
        /// "QSPR Hidden False".
        /// </summary>
        internal void ProcessHiddenDelegate(bool hiddenOkay)
        {
            if (SendStatus != null)
            {
                SendStatus("QSPR Hidden " + hiddenOkay.ToString());
            }
        }

        /// <summary>
        /// Despite its name, this sets a flag instead of returning messages: 1 makes passed results
        /// raise TestDone, and 0 suppresses them. Failed and exception results are reported either
        /// way.
        /// </summary>
        public int GetAllTestDoneMessages(int getAllTestDoneMessages)
        {
            lastCallInfo = "GetAllTestDoneMessages(" + getAllTestDoneMessages + ")";
            if (getAllTestDoneMessages == 0)
            {
                sendAllTestDoneMessages = false;
                return 1;
            }
            else if (getAllTestDoneMessages == 1)
            {
                sendAllTestDoneMessages = true;
                return 1;
            }
            else
            {
                lastError = "GetAllTestDoneMessages failed, the value specified was not a 0 or 1.";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
        }

        /// <summary>
        /// Sets the flag that gates every TestStarted event: 0 suppresses them all, and 1 restores
        /// them. Any other value returns 0 and leaves the flag as it was.
        /// </summary>
        public int GetAllTestStartMessages(int getAllTestStartMessages)
        {
            lastCallInfo = "GetAllTestStartMessages(" + getAllTestStartMessages + ")";
            if (getAllTestStartMessages == 0)
            {
                sendAllTestStartMessages = false;
                return 1;
            }
            else if (getAllTestStartMessages == 1)
            {
                sendAllTestStartMessages = true;
                return 1;
            }
            else
            {
                lastError = "GetAllTestStartMessages failed, the value specified was not a 0 or 1.";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
        }

        /// <summary>
        /// Receives every message from the instance through the delegate hooked up in
        /// SetAutomationObject and maps each message type to at most one branch. Types not listed
        /// here are ignored without any log entry.
        /// </summary>
        internal void ProcessMessageFromQSPR(string instanceIdentifier, MsgData msgData)
        {
            try
            {
                // QTM's scheduler starts a unit with OnUnitStart (its plug-in passes the test count).
                if (msgData.msgType == TestMsgType.OnUnitStart)
                {
                    // Each unit starts with a failing verdict, so only a later Passed
                    // OnSessionStop can turn it into 1.
                    goNoGoResult = 0;
                    qsprInstance.AppendToLocalLog(instanceIdentifier + " started");
                    
                    if (SendStatus != null)
                    {
                        SendStatus(instanceIdentifier + " started");
                    }

                    if ( GoNoGoStart != null )
                    {
                        GoNoGoStart( msgData.time );
                    }

                    if (GoNoGoStartWithCount != null)
                    {
                        // ParamResult carries the test count for this message type; the (int) cast
                        // turns it into the event's integer argument.
                        GoNoGoStartWithCount( msgData.time, (int) msgData.ParamResult );
                    }
                }
                else if (msgData.msgType == TestMsgType.OnSessionStop)
                {
                    // Exception and IgnoreSession are logged and announced as "bailed out".
                    // Neither matches the checks below, so the verdict stays at 0.
                    if (msgData.Result == TestResult.Exception || msgData.Result == TestResult.IgnoreSession)
                    {
                        qsprInstance.AppendToLocalLog(instanceIdentifier + " bailed out");
                        goNoGoResult = 0;

                        if (SendStatus != null)
                        {
                            SendStatus(instanceIdentifier + " bailed out");
                        }
                    }

                    // Trace: OnUnitStart sets 0, then an OnSessionStop with Passed sets 1, and a
                    // later OnSessionStop with Failed would set 0 again. Any other result leaves
                    // the current value.
                    if (msgData.Result == TestResult.Failed)
                    {
                        qsprInstance.AppendToLocalLog(instanceIdentifier + " failed");
                        goNoGoResult = 0;
                    }
                    else if (msgData.Result == TestResult.Passed)
                    {
                        qsprInstance.AppendToLocalLog(instanceIdentifier + " passed");
                        goNoGoResult = 1;
                    }
                }
                else if (msgData.msgType == TestMsgType.OnAllLoggingDone)
                {
                    // The verdict is delivered only after all logging is done, not at session
                    // stop. Example: start gives 0, Passed gives 1, and OnAllLoggingDone raises
                    // GoNoGoDone(1).
                    if (GoNoGoDone != null)
                    {
                        GoNoGoDone(goNoGoResult);
                    }
                }
                else if (msgData.msgType == TestMsgType.OnWindowRectangle)
                {
                    // Window-rectangle messages are passed unchanged to the instance's own
                    // TestMessageReceived delegate instead of raising a COM event.
                    if (qsprInstance.TestMessageReceived != null)
                        qsprInstance.TestMessageReceived(msgData);
                }
                else if (msgData.msgType == TestMsgType.OnLoggingPluginComplete)
                {
                    if (LoggingDone != null)
                    {
                        // The plug-in name comes from TestFullPath, so the event argument is
                        // whatever the sender put in that field.
                        LoggingDone(msgData.TestFullPath);
                    }
                }
                else if (msgData.msgType == TestMsgType.OnTestStart)
                {
                    // The log entry is written even when TestStarted is suppressed by the flag or
                    // has no subscriber.
                    qsprInstance.AppendToLocalLog("Sending on test start message " + msgData.TestFullPath);

                    if (sendAllTestStartMessages && TestStarted != null)
                    {
                        // The first event argument is taken from the message's ErrorCode field and
                        // the second from TestFullPath.
                        TestStarted(msgData.ErrorCode, msgData.TestFullPath);
                    }
                }
                else if (msgData.msgType == TestMsgType.OnTestResult)
                {
                    qsprInstance.AppendToLocalLog("Sending on test result message " + msgData.TestFullPath);
                    // Exception and Failed results always raise TestDone with status 0, whatever
                    // the flag says.
                    if (msgData.Result == TestResult.Exception || msgData.Result == TestResult.Failed )
                    {
                        if (TestDone != null)
                        {
                            TestDone(msgData.TestFullPath, 0);
                        }
                    }
                    // Passed raises TestDone with status 1 only while sendAllTestDoneMessages is
                    // true. Other results, such as IgnoreSession, raise no TestDone at all.
                    if (msgData.Result == TestResult.Passed)
                    {
                        // if TestAllDoneMessages is off, then don't process pass messages
                        if (sendAllTestDoneMessages == true)
                        {
                            if (TestDone != null)
                            {
                                TestDone(msgData.TestFullPath, 1);
                            }
                        }
                    }
                    
                }
                else if (msgData.msgType == TestMsgType.OnGoNoGoDidNotStart)
                {
                    if (GoNoGoDidNotStart != null)
                    {
                        // The error code is taken from the message and handed to subscribers
                        // unchanged.
                        GoNoGoDidNotStart(msgData.ErrorCode);
                    }
                }
                else if (msgData.msgType == TestMsgType.QsprHidden)
                {
                    // Hides the window through the instance and ignores the boolean result, so a
                    // failed hide does not set lastError here.
                    qsprInstance.HideWindow();
                }
                else if (msgData.msgType == TestMsgType.OnBreak)
                {
                    if (XTTPause != null)
                    {
                        XTTPause();
                    }
                }
                else if (msgData.msgType == TestMsgType.OnRunResumed)
                {
                    if (XTTResume != null)
                    {
                        XTTResume();
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the exception text and stack trace, then rethrows, so the failure still
                // propagates to whatever delivered the message.
                qsprInstance.AppendToLocalLog("Error processing message from QSPR " + e.ToString() + e.StackTrace);
                throw e;
            }
        }

        /// <summary>
        /// Binds this document to an instance. It must run before any public method, and only a
        /// non-null instance is hooked up to deliver messages.
        /// </summary>
        internal void SetAutomationObject( QSPRInstance qsprinstance )
        {
            this.qsprInstance = qsprinstance;
            if( qsprinstance != null )
            {
                // Plain assignment replaces any delegate already stored, so each instance delivers
                // its messages to one document: the last one bound.
                qsprinstance.processReceivedQSPRMessageDelegate = ProcessMessageFromQSPR;
            }
        }

        /// <summary>
        /// A null UUID is not rejected: it is recorded in lastCallInfo and still forwarded, so the
        /// instance decides whether it is acceptable.
        /// </summary>
        public int SetUUTId(int phIndex, string UUID)
        {
            if (UUID == null)
            {
                lastCallInfo = "SetUUTId called with null UUTId";
            }
            else
            {
                lastCallInfo = "SetUUTId(" + phIndex +", " + UUID + ")";
            }
            // The instance's SetUUTId takes the UUID first and the index second, the reverse of
            // this method's parameter order.
            if (!qsprInstance.SetUUTId(UUID, phIndex))
            {
                lastError = "Failed to Set UUTId";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            // The pair is stored only after the instance accepts it, so a failed call leaves
            // GoNoGo using the previously accepted values.
            phoneIndex = phIndex;
            sUUID = UUID;

            return 1;
        }

        /// <summary>
        /// Null arguments are only noted in lastCallInfo; they are still forwarded, and only a
        /// false return from the instance counts as failure.
        /// </summary>
        public int SetUserInput(string sCaption, string sLabel, string sUserInput)
        {
            if (sCaption == null || sLabel == null || sUserInput == null)
            {
                lastCallInfo = "SetUserInput was called with one or more null arguments";
            }
            else
            {
                lastCallInfo = "SetUserInput(" + sCaption + ", " + sLabel + ", " + sUserInput + ")";
            }
            if (!qsprInstance.SetUserInput(sCaption, sLabel, sUserInput))
            {
                lastError = "Failed to set user input";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Sets a node's description; both arguments must be non-null, while empty strings are
        /// forwarded as they are.
        /// </summary>
        public int SetNodeDescription(string nodeName, string description)
        {
            if (nodeName == null || description == null)
            {
                lastCallInfo = "SetNodeDescription called with one or more null arguments";
                lastError = "SetNodeDescription failed, one or more arguments were null";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            lastCallInfo = "SetNodeDescription(" + nodeName + ", " + description + ")";
            if ( !qsprInstance.SetNodeDescription(nodeName, description) )
            {
                lastError = "Failed to setup node description for node " + nodeName;
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Same checks as SetNodeDescription, but writes the node's notes; the error text names the
        /// node.
        /// </summary>
        public int SetNodeNotes(string nodeName, string nodeNotes)
        {
            if (nodeName == null || nodeNotes == null)
            {
                lastCallInfo = "SetNodeNotes called with one or more null arguments";
                lastError = "SetNodeNotes failed, one or more arguments were null";
                qsprInstance.SetErrorsExist(1);
                return 0;
            }

            lastCallInfo = "SetNodeNotes(" + nodeName + ", " + nodeNotes + ")";
            if (!qsprInstance.SetNodeNotes(nodeName, nodeNotes))
            {
                lastError = "Failed to setup node notes for node " + nodeName;
                qsprInstance.SetErrorsExist(1);
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Returns "" and sets lastError for a null name; otherwise it returns the instance's
        /// result unchanged.
        /// </summary>
        public string GetNodeNotes(string nodeName)
        {
            if (nodeName == null)
            {
                lastCallInfo = "GetNodeNotes called with one or more null arguments";
                lastError = "GetNodeNotes failed, one or more arguments were null";
                qsprInstance.SetErrorsExist(1);
                return "";
            }

            lastCallInfo = "GetNodeNotes(" + nodeName + ")";
            return qsprInstance.GetNodeNotes(nodeName);
        }

        /// <summary>
        /// Mirrors GetNodeNotes: returns "" with lastError set for a null name, otherwise the
        /// instance's description text.
        /// </summary>
        public string GetNodeDescription(string nodeName)
        {
            if (nodeName == null)
            {
                lastCallInfo = "GetNodeDescription called with one or more null arguments";
                lastError = "GetNodeDescription failed, one or more arguments were null";
                qsprInstance.SetErrorsExist(1);
                return "";
            }
            lastCallInfo = "GetNodeDescription(" + nodeName + ")";
            return qsprInstance.GetNodeDescription(nodeName);
        }

        /// <summary>
        /// Description of the latest call, built mostly by string concatenation; most calls
        /// overwrite it at entry.
        /// </summary>
        private String lastCallInfo = "";
        /// <summary>
        /// Holds the last failure message; it is written only on failure paths, so it keeps its
        /// text across later successful calls.
        /// </summary>
        private String lastError = "No Error";

        /// <summary>
        /// Default position used by ImportTests until SetImportTestsPosition changes it.
        /// </summary>
        private Position importTestPosition = Position.NextSibling;
        /// <summary>
        /// Starts true, so passed test results raise TestDone until GetAllTestDoneMessages(0) turns
        /// them off.
        /// </summary>
        private bool sendAllTestDoneMessages = true;
        /// <summary>
        /// Starts true, so every OnTestStart raises TestStarted until GetAllTestStartMessages(0)
        /// turns them off.
        /// </summary>
        private bool sendAllTestStartMessages = true;

        /// <summary>
        /// UUID stored by the last successful SetUUTId; it starts as "" and is passed to RunTree by
        /// GoNoGo.
        /// </summary>
        [ComVisible(false)]
        private string sUUID = "";
    }
}
