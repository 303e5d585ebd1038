/*
 * Adapts an embedded test client to the target model: each constructor creates the client and
 * subscribes to its test-done, text-out and script-done events, and loading, running, unloading
 * and parameter queries are passed to the client and judged by the result string it returns. When
 * a load or run comes back "TimedOut", a loop reconnects, reloads the containers flagged as loaded
 * and repeats the call, asking the user whether to retry until the result changes or the user
 * cancels. If the user cancels, the target is disconnected and a TargetNotFoundException is
 * thrown. The bConnected flag is shared by Connect, the disconnect paths and the event handlers,
 * and results reach CTSTest through those handlers rather than through RunTest.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using RALNOZA.QTMInterface;
using RALNOZA.QTMTargetHelper;

namespace RALNOZA.QTMApplication.Registry
{
    [Serializable]
    public class QTMEmbeddedTarget : QTMTarget
    {
        #region Private Variables
        /// <summary>
        /// Client configuration. Constructor 3 and Options copy it from the client, and the
        /// Configuration setter pushes it to the client.
        /// </summary>
        private ArrayList configuration = new ArrayList();
        /// <summary>
        /// Every target operation is forwarded to this client; each constructor assigns it before
        /// subscribing to its events.
        /// </summary>
        private IEmbeddedClient IClient = null;
        /// <summary>
        /// Set from the client's Connected value in Connect and Disconnect, and cleared by
        /// ThrowTargetNotFoundException, CloseKernels and the handlers when they receive the abort
        /// code. LoadContainer reads it to decide whether to connect first.
        /// </summary>
        private bool bConnected = false;
        /// <summary>
        /// Result string the client returns when a call could not reach the target; it is checked
        /// after each load, run, unload and parameter query.
        /// </summary>
        private const string TIMEOUT_ERROR = "TimedOut";
        /// <summary>
        /// Result codes compared in OnTestDone and OnScriptDone; iEXCEPTION is the code passed to
        /// CTSTest in place of a timed-out result.
        /// </summary>
        private const int iTIMED_OUT = -5;
        private const int iABORTED = -99999;
        private const int iEXCEPTION = -1;
        /// <summary>
        /// Result strings for a container that could not be loaded and for a test the client would
        /// not start.
        /// </summary>
        private const string LOADFAILED = "Load Failed";
        private const string FAILED = "Failed";
        #endregion

        #region Constructors
        //Default Constructor
        public QTMEmbeddedTarget() : base()
        {
            // base() sets nothing, so the name stays unset until assigned, for example by XML
            // deserialization through the Name property.
            IClient = new EmbeddedClient();
            SetCallbacks();
        }

        //Constructor 1
        public QTMEmbeddedTarget(string name)
            : base(name)
        {
            targetName = name;
            IClient = new EmbeddedClient();
            SetCallbacks();
        }

        //Constructor 2
        public QTMEmbeddedTarget(string name, object targetOptions)
        {
            targetName = name;
            // The options object is handed to the client unchanged; this constructor calls the
            // parameterless base constructor, so the name is set here.
            IClient = new EmbeddedClient(targetOptions);
            SetCallbacks();
        }

        //Constructor 3
        public QTMEmbeddedTarget(out bool created)
        {
            created = false;
            // The client reports through created whether it was set up. When it was not, the name,
            // configuration and event handlers are left unset and no connection is attempted.
            IClient = new EmbeddedClient(out created);
            if (created == true)
            {
                Name = IClient.TargetName;
                configuration = IClient.Configuration;
                SetCallbacks();
                // The result of Connect is not checked here; bConnected shows the outcome.
                if (IClient.ConnectOnCreation)
                {
                    Connect();
                }
            }
        }
        #endregion

        #region Set Callbacks
        /// <summary>
        /// An exception while subscribing is swallowed, so the target is still built but may
        /// receive no test results or text. Each constructor calls this once, so each handler is
        /// subscribed once.
        /// </summary>
        private void SetCallbacks()
        {
            try 
            {
                IClient.OnTestDone += new Embedded_TestDoneEventHandler(OnTestDone);
                IClient.OnTextOut += new Embedded_TextOutEventHandler(OnTextOut);
                IClient.OnScriptDone += new ScriptDoneEventHandler(OnScriptDone);
            }
            catch {}
        }
        #endregion

        #region Properties
        /// <summary>
        /// Serialized as a list of string elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(string))]
        public ArrayList Configuration
        {
            get { return configuration; }
            // XML deserialization creates the object with the default constructor first, so a
            // configuration loaded from a profile reaches the already created client through this
            // setter.
            set
            {
                configuration = value;
                if (IClient != null)
                {
                    IClient.Configuration = value;
                }
            }
        }

        /// <summary>
        /// Runtime state only, so it is left out of saved profiles.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        public override bool Connected
        {
            set { bConnected = value; }
            get { return bConnected; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Cancel is the default button, so the method returns true only on an explicit Retry. The
        /// reconnect loops use the answer to decide whether to try again.
        /// </summary>
        private bool Retry()
        {
            // Show a message dialog box with buttons Cancel  and Retry.
            DialogResult result = AppMessageDialog.Show(Name + " target not available.", "QSPR - Message Center",
                                                        MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation,
                                                        DialogResult.Cancel, MessageDialogType.Warning);
            //look at the results
            if (result == DialogResult.Retry)
            {
                return true;//to Retry
            }
            return false;
        }

        /// <summary>
        /// Collects the names of containers flagged Loaded before reloading them, then reloads them
        /// through the client in list order. It stops at the first timeout or load failure; later
        /// containers are skipped and false is returned.
        /// </summary>
        private bool LoadAllPreviousDLLs()
        {
            string result = "";
            string listOfTests = "";

            ArrayList loadedContainers = new ArrayList();
            foreach (QTMTestContainer testContainer in TestContainers)
            {
                if (testContainer.Loaded)
                {
                    loadedContainers.Add(testContainer.Name);
                }
            }

            bool allGood = true;
            foreach (string containerName in loadedContainers)
            {
                if (!LoadPreviousDLL(containerName, ref listOfTests, ref result))
                {
                    allGood = false;
                    break;
                }
            }
            return allGood;
        }

        /// <summary>
        /// Only "TimedOut" and "Load Failed" count as failure; any other result string, including
        /// an empty one, counts as success.
        /// </summary>
        private bool LoadPreviousDLL(string containerName, ref string ListOfTests, ref string result)
        {
            IClient.LoadTestDLL(containerName, ref ListOfTests, ref result);
            if (result == TIMEOUT_ERROR || result == LOADFAILED)
                return false;
            return true;
        }

        /// <summary>
        /// Sends the test to the client. A timeout starts the reconnect-and-retry loop, and a
        /// "Failed" result throws.
        /// </summary>
        public override void RunTest(BaseTest sender, string containerName, ref object objParams, ref object objProperties)
        {
            string result = "";
            // The client reads the test's type by name, its parameters one row each (the layout of
            // GetParameterObject) and its details: a CTS test's description and target, a script's
            // nine run properties.
            string testType = "RALNOZA.QTMApplication." + sender.GetType().Name;
            // A test with no parameters is sent an empty parameter object rather than null.
            objParams = (sender.Properties.Parameters ?? new ParameterCollection()).GetParameterObject();
            // Properties are built only when the caller passes null; properties supplied by the
            // caller go to the client unchanged.
            if (objProperties == null)
                objProperties = sender is ScriptTest ? ScriptTest.RunProperties(sender.Properties) : new object[] { sender.Properties.Description ?? "", Name };
            IClient.RunTest(testType, containerName, sender.Properties.RealName, ref objParams, ref objProperties, ref result);

            // Each pass tries to connect. On success it announces the connection, pauses half a
            // second, reloads the previously loaded containers and runs the test again. If Connect
            // fails, result stays "TimedOut" and the user is asked whether to retry.
            if (result == TIMEOUT_ERROR)
            {
                bool loop =  true;
                while (loop)
                {
                    if (Connect())
                    {
                        TestMessage tMessage = new TestMessage();
                        tMessage.Message = Name;
                        QTMTarget.messageDelegate(TestMsgType.OnTargetConnected, tMessage);
                        System.Threading.Thread.Sleep(500);
                        LoadAllPreviousDLLs();
                        // Cleared so the checks below reflect only this second run.
                        result = "";
                        IClient.RunTest(testType, containerName, sender.Properties.RealName, ref objParams, ref objProperties, ref result);
                    }
                    // A "Failed" result from the second run throws at once, without asking the
                    // user.
                    if (result == FAILED)
                    {
                        throw (new Exception("Test couldn't be started"));
                    }

                    if (result != TIMEOUT_ERROR)
                    {
                        loop = false;//to break out of the loop
                    }
                    else
                    {
                        loop = Retry();
                    }
                }
                // Still timed out here means the user chose Cancel.
                if (result == TIMEOUT_ERROR)
                {
                    ThrowTargetNotFoundException();
                }
            }
            else if (result == FAILED)
            {
                throw (new Exception("Test couldn't be started"));
            }
        }

        /// <summary>
        /// Passed straight through, with no check for a timeout.
        /// </summary>
        public override void GetResultsParamInfo(BaseTest sender, ref object obj)
        {
            IClient.GetResultsParamInfo(ref obj);
        }

        /// <summary>
        /// Connects first if needed, retrying for as long as the user asks, then loads the
        /// container according to its type. Returns false only when a CTS container reports "Load
        /// Failed".
        /// </summary>
        public override bool LoadContainer(QTMTestContainer testContainer, ref string listOfTests)
        {
            if (!bConnected)
            {
                bool loop = true;
                while (loop)
                {
                    if (Connect())
                    {
                        TestMessage tMessage = new TestMessage();
                        tMessage.Message = Name;
                        QTMTarget.messageDelegate(TestMsgType.OnTargetConnected, tMessage);
                        loop = false;
                    }
                    else
                    {
                        loop = Retry();
                    }
                }
                // Checks the flag, not the return value of Connect, because Connect sets the flag
                // from the client's Connected property. A successful Connect call that leaves the
                // client disconnected still throws.
                if (!bConnected)
                {
                    ThrowTargetNotFoundException();
                }
            }

            // CTS containers load through the client and script containers load locally. LabVIEW,
            // .NET and other types do nothing and still return true.
            switch (testContainer.ContainerType)
            {

                case QTMTestTypes.CTSTest:
                    {
                        string result = "";
                        IClient.LoadTestDLL(testContainer.Name, ref listOfTests, ref result);
                        // The same reconnect loop as in RunTest, without the connection notice,
                        // the pause or the "Failed" check.
                        if (result == TIMEOUT_ERROR)
                        {
                            bool loop = true;
                            while (loop)
                            {
                                if (Connect())
                                {
                                    LoadAllPreviousDLLs();
                                    result = "";
                                    IClient.LoadTestDLL(testContainer.Name, ref listOfTests, ref result);
                                }
                                if (result != TIMEOUT_ERROR)
                                {
                                    loop = false;//to break out of the loop
                                }
                                else
                                {
                                    loop = Retry();
                                }
                            }
                            if (result == TIMEOUT_ERROR)
                            {
                                ThrowTargetNotFoundException();
                            }
                        }
                        // Also reached when the reload inside the loop reports "Load Failed"; the
                        // user sees an error dialog and the container counts as not loaded.
                        if (result == LOADFAILED)
                        {
                            AppMessageDialog.Show(QTM.Window, testContainer.Name + " load failed.\nHint:\n*Dependencies not found.\n*File not found.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, DialogResult.OK, MessageDialogType.Error);
                            return false;
                        }
                        break;
                    }
                case QTMTestTypes.ScriptTest:
                    {
                        ScriptTest.Load(testContainer.Name, ref listOfTests);
                        break;
                    }
                case QTMTestTypes.LabVIEWTest:
                    {
                        break;
                    }
                case QTMTestTypes.DotNetTest:
                    {
                        break;
                    }
                case QTMTestTypes.DotNetTestEx:
                    {
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// A CTS unload that times out disconnects and throws without offering a retry; scripts are
        /// unloaded locally.
        /// </summary>
        public override void UnloadContainer(QTMTestTypes sender, string name)
        {
            switch (sender)
            {
                case QTMTestTypes.CTSTest:
                    {
                        string result = "";
                        IClient.UnLoadTestDLL(name, ref result);
                        if (result == TIMEOUT_ERROR)
                        {
                            ThrowTargetNotFoundException();
                        }
                        break;
                    }
                case QTMTestTypes.ScriptTest:
                    ScriptTest.Unload(name);
                    break;
                case QTMTestTypes.HiveTest:
                    break;
                case QTMTestTypes.LabVIEWTest:
                    break;
                case QTMTestTypes.DotNetTest:
                    break;
                case QTMTestTypes.DotNetTestEx:
                    break;
            }
        }

        /// <summary>
        /// Only CTS tests query the client; for other tests obj is left as the caller passed it.
        /// </summary>
        public override void GetAllParamInfo(BaseTest sender, string realName, string containerName, ref object obj)
        {
            if (sender is CTSTest)
            {
                string result = "";
                IClient.GetAllParamInfo(realName, ref obj, ref result);
                if (result == TIMEOUT_ERROR)
                {
                    ThrowTargetNotFoundException();
                }
            }
        }

        /// <summary>
        /// Clears the flag, disconnects the client and announces the disconnection before throwing,
        /// so listeners see the target as disconnected even when the caller catches the exception.
        /// </summary>
        private void ThrowTargetNotFoundException()
        {
            bConnected = false;
            IClient.Disconnect();
            TestMessage message = new TestMessage();
            message.Message = Name;
            QTMTarget.messageDelegate(TestMsgType.OnTargetDisConnected, message);
            throw (new TargetNotFoundException(Name + " target not available."));
        }

        public override void StopTest(BaseTest sender)
        {
        }

        public override void OnTestMessage(TestMsgType msgType, string testFullPath, TestResult result)
        {
        }

        public override void SetGlobalVariable(string Name, object Value)
        {
        }	
        
        public override void SetGlobalVariable(string Name, string Value)
        {
        }

        public override void SetGlobalVariable(string Name, int Value)
        {

        }

        /// <summary>
        /// Only "Abort" is acted on. It is forwarded to the client and a disconnection notice is
        /// sent. Client exceptions are swallowed and true is returned for every message.
        /// </summary>
        public override bool MenuMessages(string message)
        {
            try
            {
                switch (message)
                {
                    case "Abort":
                        {
                            IClient.MenuMessage(message);
                            TestMessage tMessage = new TestMessage();
                            tMessage.Message = Name;
                            QTMTarget.messageDelegate(TestMsgType.OnTargetDisConnected, tMessage);
                        }
                        break;
                }
            }
            catch { }
            return true;
        }

        public bool ProcessTargetMessage(TargetMessageEventsArg e)
        {
            return IClient.ProcessTargetMessage(e);
        }
        #endregion

        #region Virtual Methods
        public override bool AddDll(out string[] dllName)
        {
            dllName = null;
            if (IClient.AddDll(out dllName))
                return true;
            else
                return false;
        }

        public override bool AddScript(out string[] scripts)
        {
            scripts = null;
            if (IClient.AddScript(out scripts))
                return true;
            else
                return false;
        }

        /// <summary>
        /// CTS containers are chosen through AddDll and scripts through AddScript. Other types, and
        /// any exception (which is traced), give false.
        /// </summary>
        public override bool GetContainerNames(QTMTestTypes testType, out string[] containerNames)
        {
            containerNames = null;
            try
            {
                switch (testType)
                {
                    case QTMTestTypes.CTSTest:
                        return AddDll(out containerNames);
                    case QTMTestTypes.ScriptTest:
                        return AddScript(out containerNames);
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                TraceMessage.Write(ToString(), "GetContainerNames " + e.Message, TraceMessageType.Exception);
            }
            return false;
        }

        /// <summary>
        /// Returns the client's Connect result but sets bConnected from the client's Connected
        /// property. If an exception is thrown, the result is false and bConnected keeps its
        /// earlier value.
        /// </summary>
        public override bool Connect()
        {
            bool connected = false;
            try
            {
                connected = IClient.Connect();
                bConnected = IClient.Connected;
                return connected;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// If the client throws while disconnecting, bConnected keeps its earlier value.
        /// </summary>
        public override void CloseKernels()
        {
            try
            {
                IClient.Disconnect();
                bConnected = false;
            }
            catch { }
        }
        #endregion

        #region Target Specific Methods
        /// <summary>
        /// Each loaded container is marked unloaded before its unload call, so the flag is cleared
        /// even when the unload throws; that exception is swallowed for that container. With no
        /// container flagged Loaded afterwards, a later LoadAllPreviousDLLs reloads nothing.
        /// Returns false only if the client's own Disconnect throws.
        /// </summary>
        public bool Disconnect()
        {
            try
            {
                foreach (QTMTestContainer testContainer in TestContainers)
                {
                    if (testContainer.Loaded)
                    {
                        try
                        {
                            testContainer.Loaded = false;
                            UnloadContainer(testContainer.ContainerType, testContainer.Name);
                        }
                        catch { }
                    }
                }

                IClient.Disconnect();
                bConnected = IClient.Connected;
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Errors from the first disconnect are ignored. On success the connection is announced
        /// before the containers flagged Loaded are reloaded; on failure a disconnection notice is
        /// sent instead.
        /// </summary>
        public bool Reconnect()
        {
            try
            {
                IClient.Disconnect();
            }
            catch { }

            bool connected = Connect();
            if (connected)
            {
                TestMessage tMessage = new TestMessage();
                tMessage.Message = Name;
                QTMTarget.messageDelegate(TestMsgType.OnTargetConnected, tMessage);
                LoadAllPreviousDLLs();
            }
            else
            {
                TestMessage tMessage = new TestMessage();
                tMessage.Message = Name;
                QTMTarget.messageDelegate(TestMsgType.OnTargetDisConnected, tMessage);
            }
            return connected;
        }
        #endregion

        #region Target Properties
        /// <summary>
        /// The configuration is read back from the client whatever the dialog result, including
        /// Cancel.
        /// </summary>
        public DialogResult Options()
        {
            DialogResult result = IClient.Options();
            configuration = IClient.Configuration;
            return result;
        }
        #endregion

        #region QTMTargetBase Members
        public override QTMTargetType TargetType
        {
            get
            {
                return QTMTargetType.Embedded;
            }
        }

        #endregion

        #region Target Events
        /// <summary>
        /// The abort code clears the connection and sends a notice, with no result passed to
        /// CTSTest. A timeout reports iEXCEPTION with no output parameters, then disconnects; the
        /// thrown exception is caught here and shown as a dialog. Any other code is passed on
        /// together with the output parameters fetched from the client.
        /// </summary>
        public void OnTestDone(string strTestName, int iTestResult)
        {
            if (iTestResult == iABORTED)
            {
                bConnected = false;
                TestMessage tMessage = new TestMessage();
                tMessage.Message = Name;
                QTMTarget.messageDelegate(TestMsgType.OnTargetDisConnected, tMessage);
                return;
            }
            if (iTestResult == iTIMED_OUT)
            {
                CTSTest.OnTestDone(strTestName, iEXCEPTION, null);
                try 
	            {	        
		            ThrowTargetNotFoundException();
	            }
	            catch 
	            {
		            AppMessageDialog.Show("Connection timed out. Testing Aborted.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, DialogResult.OK, MessageDialogType.Exception);
	            }
                return;
            }
            object outParams = null;
            IClient.GetResultsParamInfo(ref outParams);
            CTSTest.OnTestDone(strTestName, iTestResult, outParams);
        }

        public void OnTextOut(string strWinName, string strText)
        {
            CTSTest.OnTextOut(strWinName, strText);
        }

        /// <summary>
        /// Abort and timeout are handled as in OnTestDone. Otherwise standard error is written
        /// first, to a window whose name is ScriptWindowName with " - ERROR" added ("Run1" becomes
        /// "Run1 - ERROR"), then standard output, then the result with the output parameters the
        /// event carries.
        /// </summary>
        private void OnScriptDone(string name, int iTestResult, string stdOut, string stdError, object outParams, string ScriptWindowName)
        {
            if (iTestResult == iABORTED)
            {
                bConnected = false;
                TestMessage tMessage = new TestMessage();
                tMessage.Message = Name;
                QTMTarget.messageDelegate(TestMsgType.OnTargetDisConnected, tMessage);
                return;
            }
            if (iTestResult == iTIMED_OUT)
            {
                CTSTest.OnTestDone(name, iEXCEPTION, null);
                try
                {
                    ThrowTargetNotFoundException();
                }
                catch
                {
                    AppMessageDialog.Show("Connection timed out. Testing Aborted.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, DialogResult.OK, MessageDialogType.Exception);
                }
                return;
            }

            if (stdError.Length > 0)
                CTSTest.OnTextOut(ScriptWindowName + " - ERROR", stdError);
            if (stdOut.Length > 0)
                CTSTest.OnTextOut(ScriptWindowName, stdOut);
            CTSTest.OnTestDone(name, iTestResult, outParams);
        }
        #endregion
    }
}
