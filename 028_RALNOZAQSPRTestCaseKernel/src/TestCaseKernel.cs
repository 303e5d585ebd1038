/*
 * Probes a fixed set of test engines (.NET, script, LabVIEW and two COM-based kernels) once per
 * process and records which ones could be created. It then loads test containers through those
 * engines and merges each engine's test names into one comma-separated list. The engine instances
 * and their availability flags are static, so every instance of the kernel shares them. A kernel
 * must be constructed before LoadTests is called, because LoadTests reads the flags and engines
 * that the constructor sets. The delegates declared here give the signatures of the kernel's
 * events for test completion, window output, and generic or custom messages.
 */
using System;
using System.Timers;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Win32;

using RALNOZA.QTMInterface;

using RALNOZA.QTMDotNetKernel;
using RALNOZA.QTMScriptKernel;
using RALNOZA.QTMLabViewKernel;
using HIVECOMKERNELLib;
using COMKERNELLib;

namespace RALNOZA.QSPRTestCaseKernel
{
    #region Delegates
    public delegate void TestDoneEventHandler(string testName, int iResult, object parameters);
    public delegate void TextOutEventHandler(string windowName, string windowText, TraceLevel tarceLevel);
    public delegate void PrintDebugEventHandler(string windowName, PrintMsgOptions IsHeader, params string[] Values);
    public delegate void ClearDebugMsgEventHandler(string windowName);
    public delegate void SaveDebugMsgEventHandler(string windowName, bool appendText);
    public delegate void ClearAllDebugMsgEventHandler();
    public delegate void SaveAllDebugMsgEventHandler(bool appendText);

    public delegate void TPL2WindowEventHandler(string windowName, Tpl2Command command, Tpl2Info commandInfo);

    public delegate void HTMLWindowEventHandler(string windowName, HTMLCommand command, string textStr);

    public delegate void GenericMsgEventHandler(string messageType, GenericTestData data = null, byte pluginTypes = 7, string pluginNames = "");
    public delegate void GenericParamMsgEventHandler(string messageType, string id = "", string name = "", string value = "", string units = "", string lowerLimit = "", string upperLimit = "", byte pluginTypes = 7, string pluginNames = "");

    // Custom Message
    public delegate void CustomMsgEventHandler(object customData, byte pluginTypes = 7, string pluginNames = "");
    #endregion


    #region Kernel Class
    [Serializable]
    public class TestCaseKernel
    {
        /// <summary>
        /// LoadTests joins the merged list with a literal comma, which is the same character as
        /// this separator.
        /// </summary>
        public const Char TEST_SEP = ',';

        /// <summary>
        /// LoadTests has cases only for DotNet, Script, Hive and CTS. None and LabVIEW fall to its
        /// default branch, which sets the overall result to false, even though a LabVIEW engine is
        /// probed in the constructor.
        /// </summary>
        public enum ContainerType
        {
            None,
            DotNet,
            Script,
            Hive,
            CTS,
            LabVIEW,
        }

        public enum TestType
        {
            Setup,
            Standard,
            TearDown,
        }

        #region Structs
        /// <summary>
        /// Type chooses the engine that loads the container, and AssemblyName is the argument
        /// handed to that engine's LoadTestDLL.
        /// </summary>
        public struct TestContainer
        {
            public ContainerType Type;
            public string AssemblyName;
            public string ListOfTests;
        }

        public struct TestStep
        {
            public string TestContainerName;
            public string TestName;
            public TestType Type;
            public ContainerType ContainerType;
            public string CrNumber;
            public string Description;
            public object Parameters;
        }

        /// <summary>
        /// Unlike the structs around it, this is a reference type. A new instance has an empty ID,
        /// is marked automated, and has an empty (non-null) step list.
        /// </summary>
        public class TestCaseData
        {
            public string TestCaseID = "";
            public bool Automated = true;
            public List<TestStep> TestSteps = new List<TestStep>();
        }

        /// <summary>
        /// Holds one flag per engine. A flag is true only if that engine's constructor returned
        /// without throwing, and it stays false otherwise.
        /// </summary>
        public struct SupportedKernels
        {
            public bool DotNet;
            public bool Script;
            public bool Hive;
            public bool CTS;
            public bool LabVIEW;
        }
        #endregion

        #region Events
        public event TestDoneEventHandler OnTestDone;
        public event TextOutEventHandler OnTextOut;
        public event PrintDebugEventHandler OnPrintDebug;
        public event ClearDebugMsgEventHandler OnClearDebugMsg;
        public event SaveDebugMsgEventHandler OnSaveDebugMsg;
        public event ClearAllDebugMsgEventHandler OnClearAllDebugMsg;
        public event SaveAllDebugMsgEventHandler OnSaveAllDebugMsg;

        // TPL2 window
        public event TPL2WindowEventHandler OnTPL2WindowMsg;

        // HTML window
        public event HTMLWindowEventHandler OnHTMLWindowMsg;

        // Generic Tester
        public event GenericMsgEventHandler OnGenericMsg;
        public event GenericParamMsgEventHandler OnGenericParamMsg;

        // Custom Tester
        public event CustomMsgEventHandler OnCustomMsg;
        #endregion

        // Initialization count
        private static int initializationCount = 0;

        private static DotNetKernel dotNetKernel = null;
        private static ScriptKernel scriptKernel = null;
        private static LabViewKernel labViewKernel = null;
        private static HKernel hiveKernel = null;
        private static Kernel ctsKernel = null;

        /// <summary>
        /// Shared by all instances and read by LoadTests to skip engines that could not be created.
        /// </summary>
        private static SupportedKernels Kernels;

        public TestCaseKernel()
        {
            // Engines are probed only while the static count is zero, so only the first instance
            // ever created fills Kernels; the engines and flags are static, so every later
            // instance uses the ones the first instance found.
            if (initializationCount == 0)
            {
                // Starts every flag at false, so an engine whose creation throws stays marked as
                // unsupported.
                Kernels = new SupportedKernels();

                // Each engine is created in its own try block. A failure leaves that field null
                // and its flag false, nothing is reported, and probing continues with the next
                // engine.
                try
                {
                    dotNetKernel = new DotNetKernel();
                    Kernels.DotNet = true;
                }
                catch
                {
                    //  Supress Error 
                }

                try
                {
                    scriptKernel = new ScriptKernel();
                    Kernels.Script = true;
                }
                catch
                {
                    //  Supress Error 
                }

                try
                {
                    labViewKernel = new LabViewKernel();
                    Kernels.LabVIEW = true;
                }
                catch
                {
                    //  Supress Error 
                }

                try
                {
                    hiveKernel = new HKernelClass();
                    Kernels.Hive = true;
                }
                catch
                {
                    //  Supress Error 
                }

                try
                {
                    ctsKernel = new KernelClass();
                    Kernels.CTS = true;
                }
                catch
                {
                    //  Supress Error 
                }
            }
            // Counts every construction, including the first, so the probing block above runs only
            // while no instance has been created yet.
            initializationCount++;
        }

        #region LoadTest
        public bool LoadTests(List<TestContainer> containers, ref string listOfTests, ref bool hideTests)
        {
            // The engine works on a copy, so listOfTests is changed only by the merge below; each
            // container starts with an empty copy, so a skipped engine adds nothing.
            string tmp;

            bool result = true;

            foreach (TestContainer container in containers)
            {
                tmp = "";
                switch (container.Type)
                {
                    #region DotNet
                    case ContainerType.DotNet:
                        // Only the .NET engine receives hideTests and the extra false argument.
                        // Whatever that engine writes to hideTests goes back to the caller.
                        if (Kernels.DotNet)
                            result &= dotNetKernel.LoadTestDLL(container.AssemblyName, ref tmp, false, ref hideTests);
                        break;
                    #endregion
                    #region Script
                    case ContainerType.Script:
                        if (Kernels.Script)
                            result &= scriptKernel.LoadTestDLL(container.AssemblyName, ref tmp);
                        break;
                    #endregion
                    #region Hive
                    case ContainerType.Hive:
                        // The return values of the Hive and CTS loads are not folded into result,
                        // so a failed load from these engines still lets LoadTests return true.
                        if (Kernels.Hive)
                            hiveKernel.LoadTestDLL(container.AssemblyName, ref tmp);
                        break;
                    #endregion
                    #region Boards
                    case ContainerType.CTS:
                        if (Kernels.CTS)
                            ctsKernel.LoadTestDLL(container.AssemblyName, ref tmp);
                        break;
                    #endregion

                    // Reached for container types with no case. This marks the whole call as
                    // failed, but later containers are still processed.
                    default:
                        result = false;
                        break;
                }

                // If we found something, there
                if (tmp.Trim().Length > 0)
                {
                    // Both sides are trimmed before joining. For example, an existing "A,B" and an
                    // engine result of " C,D " become "A,B,C,D". If listOfTests is empty or
                    // whitespace, it is replaced by the trimmed engine result. listOfTests must
                    // not be null once any engine returns tests, because Trim is called on it
                    // here.
                    if (listOfTests.Trim().Length > 0)
                        listOfTests = listOfTests + "," + tmp.Trim();
                    else
                        listOfTests = tmp.Trim();
                }
            }
            // Returns false if any .NET or script load returned false or any container had an
            // unhandled type. An empty container list returns true and leaves listOfTests
            // unchanged.
            return result;
        }
        #endregion

        #region UnloadTest
        /// <summary>
        /// Always returns true and does not read the containers list.
        /// </summary>
        public bool UnloadTests(List<TestContainer> containers)
        {
            return true;
        }
        #endregion

        #region RunTest
        public void RunTest(List<string> assemblyNames, List<string> testNames,
                                         ref List<object> objParameters, ref List<object> objProperties)
        {
        }

        public void RunTest(string containerName, string testName,
                                ref object objParameters, ref object objProperties)
        {
        }

        private void RunTestCase(object stateInfo)
        {
        }

        public void StopTest()
        {
        }
        #endregion

        #region GetAllParamInfo
        public void GetAllParamInfo(string containerName, string realName, ref object objParameters)
        {
            // Always clears the caller's reference, whatever container or test name is passed.
            objParameters = null;
        }
        #endregion

        #region GetTestDescription
        /// <summary>
        /// Always returns an empty string for any assembly and test name.
        /// </summary>
        public string GetTestDescription(string assemblyName, string testName)
        {
            return "";
        }

        /// <summary>
        /// Always returns an empty string, like GetTestDescription.
        /// </summary>
        public string GetTestErrorCode(string assemblyName, string testName)
        {
            return "";
        }
        #endregion

        public void Shutdown()
        {
        }

    }
    #endregion

}
