using System;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMDotNetKernelInterface.Environment
{
    /// <summary>
    /// Base of a test class that the .NET kernel creates with the QSPR environment it runs in.
    /// </summary>
    public class QSPRTest
    {
        private readonly QSPREnvironment env;

        public QSPRTest(QSPREnvironment qsprEnv)
        {
            env = qsprEnv;
        }

        public QSPREnvironment Env
        {
            get { return env; }
        }
    }

    /// <summary>
    /// What a test reaches of QTM: global variables, debug windows and the run state.
    /// </summary>
    public class QSPREnvironment
    {
        private readonly QSPRGlobalVariable globalVariable = new QSPRGlobalVariable();
        private readonly QSPRDebugMessage debugMessage = new QSPRDebugMessage();
        private readonly QSPRInfo qtmInfo = new QSPRInfo();

        public QSPRGlobalVariable GlobalVariable
        {
            get { return globalVariable; }
        }

        public QSPRDebugMessage DebugMessage
        {
            get { return debugMessage; }
        }

        public QSPRInfo QTMInfo
        {
            get { return qtmInfo; }
        }
    }

    public class QSPRGlobalVariable
    {
        public const string TECHNOLOGIES = "TECHNOLOGIES";
        public const string DUT_INDEX = "DUT_INDEX";

        public bool SetGlobalVariable(string gvName, string gvValue)
        {
            return RALNOZA.QTMDotNetKernelInterface.GlobalVariable.SetGlobalVariable(gvName, gvValue);
        }

        public bool GetGlobalVariable(string gvName, out string gvValue)
        {
            return RALNOZA.QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable(gvName, out gvValue);
        }

        /// <summary>
        /// Adds the technology letter to the TECHNOLOGIES global variable unless it is there already.
        /// </summary>
        public bool RegisterTechnology(char technology)
        {
            string technologies;
            if (!GetGlobalVariable(TECHNOLOGIES, out technologies) || technologies == null)
                technologies = "";
            if (technologies.IndexOf(technology) >= 0)
                return true;
            return SetGlobalVariable(TECHNOLOGIES, technologies + technology);
        }

        public bool SetDutIndex(uint dutIndex)
        {
            return SetGlobalVariable(DUT_INDEX, dutIndex.ToString());
        }
    }

    /// <summary>
    /// The debug window commands of DebugMessage; the window commands it has no event for go to QTM
    /// as generic messages carrying the window name.
    /// </summary>
    public class QSPRDebugMessage
    {
        public void Write(string debugWindowName, string debugText)
        {
            RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write(debugWindowName, debugText);
        }

        public void Write(string debugWindowName, string debugText, System.Diagnostics.TraceLevel traceLevel)
        {
            RALNOZA.QTMDotNetKernelInterface.DebugMessage.Write(debugWindowName, debugText, traceLevel);
        }

        public void Clear(string debugWindowName)
        {
            RALNOZA.QTMDotNetKernelInterface.DebugMessage.Clear(debugWindowName);
        }

        public void ClearAll()
        {
            RALNOZA.QTMDotNetKernelInterface.DebugMessage.ClearAll();
        }

        public void Save(string debugWindowName, bool appendText)
        {
            RALNOZA.QTMDotNetKernelInterface.DebugMessage.Save(debugWindowName, appendText);
        }

        public void SaveAll(bool appendText)
        {
            RALNOZA.QTMDotNetKernelInterface.DebugMessage.SaveAll(appendText);
        }

        public void StartLogging()
        {
            RALNOZA.QTMDotNetKernelInterface.DebugMessage.StartLogging();
        }

        public void EndLogging()
        {
            RALNOZA.QTMDotNetKernelInterface.DebugMessage.EndLogging();
        }

        public void TPLSaveToFile(string debugWindowName, string fileName)
        {
            RALNOZA.QTMDotNetKernelInterface.DebugMessage.TPLSaveToFile(debugWindowName, fileName);
        }

        public void RemoveDebugWindow(string debugWindowName)
        {
            SendWindowMessage("RemoveDebugWindow", debugWindowName);
        }

        public void SetDebugWindowInFocus(string debugWindowName)
        {
            SendWindowMessage("SetDebugWindowInFocus", debugWindowName);
        }

        public void ClearGlobalTreeResult()
        {
            SendWindowMessage("ClearGlobalTreeResult", "");
        }

        private static void SendWindowMessage(string messageType, string debugWindowName)
        {
            GenericTestData data = new GenericTestData();
            data.TestFullPath = debugWindowName;
            data.Time = DateTime.Now;
            RALNOZA.QTMDotNetKernelInterface.DebugMessage.SendGenericMessage(messageType, data);
        }
    }

    public class QSPRInfo
    {
        public bool CheckForAnyStopAbortMsg
        {
            get { return RALNOZA.QTMDotNetKernelInterface.QTMInfo.CheckForAnyStopAbortMsg; }
        }
    }
}
