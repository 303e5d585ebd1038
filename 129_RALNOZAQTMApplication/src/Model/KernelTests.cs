using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using RALNOZA.QTMInterface;
using RALNOZA.QTMDotNetKernel;
using RALNOZA.QTMScriptKernel;
using RALNOZA.QTMLabViewKernel;
using RALNOZA.GlobalVariableManager;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// A test of a .NET test DLL: the .NET kernel (one for the application) loads the DLL, gives the
    /// test's parameters and runs it by its real name "Class.Method".
    /// </summary>
    [Serializable]
    public class DotNetTest : BaseTest
    {
        public static DotNetKernel dotNetKernel = new DotNetKernel();

        private DotNetTestProperties dotNetProperties = new DotNetTestProperties();

        public DotNetTest()
        {
        }

        public DotNetTest(string name, string targetName)
            : base(name, targetName)
        {
            dotNetProperties.TestName = name;
            dotNetProperties.RealName = name;
            dotNetProperties.TargetName = targetName;
            dotNetProperties.TestIndexCopy = index;
        }

        [XmlIgnore]
        public override TestProperties Properties
        {
            get { return dotNetProperties; }
            set { dotNetProperties = (DotNetTestProperties)value; }
        }

        [XmlElement("DotNetProperties")]
        public DotNetTestProperties DotNetProperties
        {
            get { return dotNetProperties; }
            set { dotNetProperties = value; }
        }

        public override void RunQTMTest(string testName, string containerName, ref object objParameters, ref object objProperties)
        {
            int result = dotNetKernel.RunTest(testName, ref objParameters, ref objProperties);
            TestDone(result == DotNetKernel.iPassed ? TestResult.Passed
                : result == DotNetKernel.iFailed ? TestResult.Failed : TestResult.Exception, objProperties);
        }

        public static string GetTestDescription(string dllName, string testName)
        {
            return dotNetKernel.GetTestDescription(testName);
        }

        /// <summary>The properties a new test of the DLL starts with: its DLL's name and version.</summary>
        public static TestProperties GetTestProperties(string dllName, string testName)
        {
            DotNetTestProperties properties = new DotNetTestProperties();
            properties.RealName = testName;
            properties.Description = dotNetKernel.GetTestDescription(testName);
            properties.DllName = System.IO.Path.GetFileName(dllName);
            if (System.IO.File.Exists(dllName))
                properties.MinDllVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(dllName).FileVersion;
            return properties;
        }

        public static bool Options(string assemblyName, ref Hashtable listOfTestParameter)
        {
            return dotNetKernel.Options(assemblyName, ref listOfTestParameter, false);
        }

        /// <summary>Keeps the tests of listOfTests (the kernel's new list) in the order of oldTestList
        /// where they were listed there; the new ones follow.</summary>
        protected static void ParseTestList(string oldTestList, ref string listOfTests)
        {
            List<string> newTests = new List<string>(listOfTests.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            List<string> ordered = new List<string>();
            foreach (string test in (oldTestList ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (newTests.Remove(test.Trim()))
                    ordered.Add(test.Trim());
            }
            ordered.AddRange(newTests);
            listOfTests = string.Join(",", ordered.ToArray());
        }
    }

    /// <summary>A test of a script file, run by the script kernel.</summary>
    [Serializable]
    public class ScriptTest : BaseTest
    {
        private static readonly ScriptKernel scriptKernel = new ScriptKernel();

        public ScriptTest()
        {
        }

        public ScriptTest(string name, string targetName)
            : base(name, targetName)
        {
            Properties.TargetName = targetName;
        }

        /// <summary>The kernel starts the script on its own thread; the test ends when OnScriptDone reports the script's end.</summary>
        public override void RunQTMTest(string testName, string containerName, ref object objParameters, ref object objProperties)
        {
            KernelTestEnd end = new KernelTestEnd(Properties.Parameters);
            if (objProperties == null)
                objProperties = RunProperties(Properties);
            ScriptDoneEventHandler done = end.Done;
            scriptKernel.OnScriptDone += done;
            try { end.Wait(scriptKernel.RunTest(containerName, ref end.Parameters, ref objProperties)); }
            finally { scriptKernel.OnScriptDone -= done; }
            TestDone(end.Result, end.Parameters);
        }

        /// <summary>
        /// The script kernel's nine properties (name, target, redirect output, no window, shell execute, verb,
        /// working directory, window, exit after start): it parses the output values only from redirected output.
        /// </summary>
        internal static object[] RunProperties(TestProperties properties)
        {
            return new object[] { properties.TestName, properties.TargetName, true, true, false, "", "", "Script Log", false };
        }

        public static bool Load(string scriptName, ref string listOfTests)
        {
            return scriptKernel.LoadTestDLL(scriptName, ref listOfTests);
        }

        public static bool Unload(string scriptName)
        {
            return scriptKernel.UnloadTestDLL(scriptName);
        }

        /// <summary>The script's options dialog on its parameters; OK returns the edited ones.</summary>
        public static bool Options(string scriptName, ParameterCollection parameters, out ParameterCollection parametersOut)
        {
            parametersOut = parameters;
            ScriptOptionsDialog dialog = new ScriptOptionsDialog(parameters == null ? null : parameters.GetParameterObjectInputFormat());
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;
            parametersOut = new ParameterCollection(dialog.Parameters);
            return true;
        }
    }

    /// <summary>
    /// A test of a Hive (COM) test DLL. The Hive kernel is a COM server of the tester's install; where
    /// it is not registered (QTM.Kernels.HiveKernel false) its tests cannot run.
    /// </summary>
    [Serializable]
    public class HiveTest : BaseTest
    {
        /// <summary>The SUITE values the Hive tests declared, by "module__test__parameter".</summary>
        public static Dictionary<string, OriginalSUITEValue> SUITEDeclaredValues = new Dictionary<string, OriginalSUITEValue>();
        private static string treeName = "";

        private HiveTestProperties hiveProperties = new HiveTestProperties();

        public HiveTest()
        {
        }

        public HiveTest(string name, string targetName)
            : base(name, targetName)
        {
            hiveProperties.TestName = name;
            hiveProperties.RealName = name;
            hiveProperties.TargetName = targetName;
            hiveProperties.TestIndexCopy = index;
        }

        [XmlIgnore]
        public override TestProperties Properties
        {
            get { return hiveProperties; }
            set { hiveProperties = (HiveTestProperties)value; }
        }

        [XmlElement("HiveProperties")]
        public HiveTestProperties HiveProperties
        {
            get { return hiveProperties; }
            set { hiveProperties = value; }
        }

        public static void SetTreeName(string name)
        {
            treeName = name;
        }

        public static void SendGlobalVariable(string name, object value)
        {
            QTMGlobalVariable.SetGlobalVariable(name, value == null ? "" : value.ToString());
        }

        public static string GetTestDescription(string testName)
        {
            return "";
        }

        public static TestProperties GetTestProperties(string testName)
        {
            HiveTestProperties properties = new HiveTestProperties();
            properties.RealName = testName;
            return properties;
        }

        public static void Options()
        {
        }
    }

    /// <summary>A test of a LabVIEW VI, run by the LabVIEW kernel.</summary>
    [Serializable]
    public class LabVIEWTest : BaseTest
    {
        private static readonly LabViewKernel labViewKernel = new LabViewKernel();

        public LabVIEWTest()
        {
        }

        public LabVIEWTest(string name, string targetName)
            : base(name, targetName)
        {
            Properties.TargetName = targetName;
        }

        /// <summary>The kernel calls the VI on its own thread; the test ends when OnVIDone reports the call's end.</summary>
        public override void RunQTMTest(string testName, string containerName, ref object objParameters, ref object objProperties)
        {
            KernelTestEnd end = new KernelTestEnd(Properties.Parameters);
            LabVIEWTestProperties settings = Properties as LabVIEWTestProperties ?? new LabVIEWTestProperties();
            object viProperties = new object[] { Properties.TestName, Properties.TargetName, settings.CloseVIAfterCall, settings.DisplayFrontPanel };
            VIDoneEventHandler done = end.Done;
            labViewKernel.OnVIDone += done;
            try { end.Wait(labViewKernel.RunTest(containerName, ref end.Parameters, ref viProperties)); }
            finally { labViewKernel.OnVIDone -= done; }
            TestDone(end.Result, end.Parameters);
        }

        public static bool Load(string viName, ref string listOfTests)
        {
            return labViewKernel.LoadTestDLL(viName, ref listOfTests);
        }

        public static void Options()
        {
        }
    }

    /// <summary>
    /// The end of a test that the script or LabVIEW kernel runs on its own thread: the parameters in
    /// the kernels' layout (one row a parameter), then the result and output values the kernel's done
    /// event reports (1 passed, 0 failed, else an exception).
    /// </summary>
    internal class KernelTestEnd
    {
        private readonly System.Threading.ManualResetEvent ended = new System.Threading.ManualResetEvent(false);
        public object Parameters;
        public TestResult Result;

        public KernelTestEnd(ParameterCollection parameters)
        {
            Parameters = parameters.GetParameterObject();
        }

        public void Done(string testName, int result, object parameters)
        {
            Result = result == 1 ? TestResult.Passed : result == 0 ? TestResult.Failed : TestResult.Exception;
            // An exception's end carries the exception, not the output values.
            Parameters = Result == TestResult.Exception ? null : parameters;
            ended.Set();
        }

        /// <summary>Waits for the end of the test the kernel started (nothing to wait for where it started none).</summary>
        public void Wait(bool started)
        {
            if (started)
                ended.WaitOne();
            else
                Result = TestResult.Exception;
        }
    }
}

namespace RALNOZA.CompareTestTree
{
    /// <summary>
    /// The application's side of a CTS test (a test of a DLL on an embedded target): the target's
    /// client reports the end of a test and its text output through these.
    /// </summary>
    public partial class CTSTest
    {
        public const int iPassed = 1;
        public const int iFailed = 0;

        public CTSTest(string name, string targetName)
            : base(name, targetName)
        {
            Properties.TestName = name;
            Properties.RealName = name;
            Properties.TargetName = targetName;
        }

        public override void RunQTMTest(string testName, string containerName, ref object objParameters, ref object objProperties)
        {
        }

        /// <summary>Ends the running test named testName (a CTS test or a script on the target) with the client's result and output values.</summary>
        public static void OnTestDone(string testName, int testResult, object outParams)
        {
            foreach (BaseTest test in new ArrayList(BaseTest.ListOfTestsRunning.Values))
            {
                if ((test is CTSTest || test is ScriptTest) && (test.ToString() == testName || test.Properties.RealName == testName))
                {
                    RALNOZA.QTMInterface.TestResult result = testResult == iPassed ? RALNOZA.QTMInterface.TestResult.Passed
                        : testResult == iFailed ? RALNOZA.QTMInterface.TestResult.Failed : RALNOZA.QTMInterface.TestResult.Exception;
                    // The client reports from its own thread: the test ends on the window's, as the tests of This PC's kernels do.
                    RALNOZA.QTMApplication.QTM.Window.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate { test.TestDone(result, outParams); });
                    return;
                }
            }
        }

        /// <summary>Text a test on the target writes to a window: it goes to the debug window of that name.</summary>
        public static void OnTextOut(string windowName, string text)
        {
            RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write(windowName, text);
        }

        public static void Options()
        {
        }
    }
}

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// A test case of the test management system: a folder whose tests are the case's steps and
    /// whose properties are the case's (id, version, approval state, type).
    /// </summary>
    [Serializable]
    public class TestCaseTest : FolderTest
    {
        public TestCaseTest()
        {
            FolderProperties = new TestCaseTestProperties();
        }

        public TestCaseTest(string name)
            : base(name)
        {
            TestCaseTestProperties properties = new TestCaseTestProperties();
            properties.TestName = name;
            properties.RealName = FOLDER;
            properties.TestIndexCopy = index;
            properties.StopOnError = StopOnErrorTypes.None;
            FolderProperties = properties;
        }

        [XmlIgnore]
        public TestCaseTestProperties TestCaseProperties
        {
            get { return (TestCaseTestProperties)FolderProperties; }
            set { FolderProperties = value; }
        }

        /// <summary>The test case as the test management system gave it, when the case came from there.</summary>
        [XmlIgnore]
        public TestCaseMaster TestCaseMasterData { get; set; }
    }
}
