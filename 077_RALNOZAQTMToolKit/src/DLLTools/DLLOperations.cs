/*
 * Loads and unloads a DLL on a named target through TargetHelper.OnTargetMessage. Each test packs
 * the target name, the DLL name and, for loading, the DLL type into a string list and sends it as
 * a target message. The three input properties are set by the test framework before a test runs
 * and are read only when LoadDLL or UnloadDLL is called. Each test returns the helper's success
 * flag. On failure it writes the event's Result to the debug log under the "Temp" category.
 */
using System;
using System.Collections.Generic;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QTMTargetHelper;
using RALNOZA.QTMDotNetKernelInterface.Environment;

namespace RALNOZA.QTMToolKit.DLLTools
{
    internal class DLLOperations : QSPRTest
    {
        public enum QTMTestTypes
        {
            Empty,
            CTSTest,
            HiveTest,
            ScriptTest,
            LabVIEWTest,
            DotNetTest,
            DotNetTestEx
        }

        private string targetName;
        [QTMParameter(ParameterIOType.Input, DefaultValue = "This PC", Description = "Name of the target", TestList =
            "DisconnectTarget,ConnectTarget,AddTarget,LoadDLL,UnloadDLL,SetConnectionTimeout,SetTestResultsTimeout,DownloadFile", UnitOfMeasure = " ", Constraints = " ", NumberOfElements = 1)]
        public string TargetName
        {
            get { return targetName; }
            set { targetName = value; }
        }

        private string dllName;
        [QTMParameter(ParameterIOType.Input, DefaultValue = " ", Description = "Name of the DLL", DisplayHint = DisplayHints.FILE, TestList = "LoadDLL,UnloadDLL", UnitOfMeasure = " ", Constraints = " ", NumberOfElements = 1)]
        public string DLLName
        {
            get { return dllName; }
            set { dllName = value; }
        }

        private string dllType;
        /// <summary>
        /// The framework offers the listed Constraints as choices, and the chosen text is forwarded
        /// unchanged as the third load parameter.
        /// </summary>
        [QTMParameter(ParameterIOType.Input, DefaultValue = " ", Description = "Type of the DLL (CTS,.NET etc)", DisplayHint = DisplayHints.ENUM_LIST, Constraints = "CTS; DotNET; DotNETEx; QSPR; LabView; Script", TestList = "LoadDLL,UnloadDLL")]
        public string DLLType
        {
            get { return dllType; }
            set { dllType = value; }
        }

        public DLLOperations(QSPREnvironment qsprEnv)
            : base(qsprEnv)
        { }

        [QTMTest(CanAddToTestPlan = true)]
        public bool LoadDLL()
        {
            // The order is target, then DLL, then type, and this is the positional layout sent
            // with the LoadDLL message. The two names are trimmed so padding from the " " default
            // does not reach the target.
            List<string> parameters = new List<string>();
            parameters.Add(TargetName.Trim());
            parameters.Add(DLLName.Trim());
            parameters.Add(DLLType);

            TargetMessageEventsArg e = new TargetMessageEventsArg(TargetMessages.LoadDLL, parameters);

            // The helper fills e.Result, which is only read here when loading fails.
            bool result = TargetHelper.OnTargetMessage(this, e);
            if (result == false)
                Env.DebugMessage.Write("Temp", "Unable to Load" + DLLName + ". ERROR: " + e.Result.ToString());
            return result;
        }


        [QTMTest(CanAddToTestPlan = true)]
        public bool UnloadDLL()
        {
            // Unloading sends only the target and DLL names, as given without trimming, and has no
            // type entry.
            List<string> parameters = new List<string>();
            parameters.Add(TargetName);
            parameters.Add(DLLName);

            TargetMessageEventsArg e = new TargetMessageEventsArg(TargetMessages.UnloadDLL, parameters);

            bool result = TargetHelper.OnTargetMessage(this, e);
            if (result == false)
                Env.DebugMessage.Write("Temp", "Unable to Unload" + DLLName + ". ERROR: " + e.Result.ToString());
            return result;
        }

    }
}
