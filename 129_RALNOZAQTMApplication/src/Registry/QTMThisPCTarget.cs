using System;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMApplication.Registry
{
    /// <summary>
    /// The target of the tests that run on this PC: each test container is loaded, and each test
    /// run, by the kernel of its type (the .NET kernel for DotNetTest, the script kernel for
    /// ScriptTest, the LabVIEW kernel for LabVIEWTest, ...), where QTMEmbeddedTarget sends them to a device.
    /// </summary>
    [Serializable]
    public class QTMThisPCTarget : QTMTarget
    {
        public QTMThisPCTarget() : base()
        {
        }

        public QTMThisPCTarget(string name)
            : base(name)
        {
        }

        public override QTMTargetType TargetType
        {
            get { return QTMTargetType.ThisPC; }
        }

        public override void RunTest(BaseTest sender, string containerName, ref object objParams, ref object objProperties)
        {
            sender.RunQTMTest(sender.Properties.RealName, containerName, ref objParams, ref objProperties);
        }

        public override void GetResultsParamInfo(BaseTest sender, ref object obj)
        {
            if (sender is DotNetTest)
                DotNetTest.dotNetKernel.GetResultsParamInfo(ref obj);
        }

        public override bool LoadContainer(QTMTestContainer testContainer, ref string listOfTests)
        {
            bool hideTests = false;
            switch (testContainer.ContainerType)
            {
                case QTMTestTypes.DotNetTest:
                    // All the DLL's tests; DotNetTestEx.Load lists only those marked for test plans.
                    return DotNetTest.dotNetKernel.LoadTestDLL(testContainer.Name, ref listOfTests, false, ref hideTests);
                case QTMTestTypes.DotNetTestEx:
                    return DotNetTestEx.Load(testContainer.Name, ref listOfTests, ref hideTests);
                case QTMTestTypes.ScriptTest:
                    ScriptTest.Load(testContainer.Name, ref listOfTests);
                    return true;
                case QTMTestTypes.LabVIEWTest:
                    return LabVIEWTest.Load(testContainer.Name, ref listOfTests);
            }
            return true;
        }

        /// <summary>Asks for the files of the test type: the .NET DLLs, the scripts or the LabVIEW VIs.</summary>
        public override bool GetContainerNames(QTMTestTypes testType, out string[] containerNames)
        {
            containerNames = null;
            using (System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog())
            {
                dialog.Multiselect = true;
                dialog.Filter = testType == QTMTestTypes.ScriptTest ? "Scripts (*.*)|*.*" :
                    testType == QTMTestTypes.LabVIEWTest ? "LabVIEW VIs (*.vi)|*.vi" : "DLL files (*.dll)|*.dll";
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return false;
                containerNames = dialog.FileNames;
                return true;
            }
        }

        public override void UnloadContainer(QTMTestTypes sender, string name)
        {
            switch (sender)
            {
                case QTMTestTypes.DotNetTest:
                case QTMTestTypes.DotNetTestEx:
                    DotNetTestEx.Unload(name);
                    break;
                case QTMTestTypes.ScriptTest:
                    ScriptTest.Unload(name);
                    break;
            }
        }

        public override void GetAllParamInfo(BaseTest sender, string realName, string containerName, ref object obj)
        {
            if (sender is DotNetTest)
                DotNetTest.dotNetKernel.GetAllParamInfo(realName, ref obj);
        }

        public override void StopTest(BaseTest sender)
        {
            sender.StopQTMTest();
        }

        public override void OnTestMessage(TestMsgType msgType, string testFullPath, TestResult result)
        {
        }

        public override void SetGlobalVariable(string Name, string Value)
        {
            // The .NET kernel's global variables, where this PC's tests and the run's messages read them (the unit's "SN").
            RALNOZA.GlobalVariableManager.QTMGlobalVariable.SetGlobalVariable(Name, Value);
            SetGlobalVariable(Name, (object)Value);
        }

        public override void SetGlobalVariable(string Name, int Value)
        {
            SetGlobalVariable(Name, (object)Value);
        }

        public override void SetGlobalVariable(string Name, object Value)
        {
            if (QTM.Kernels.HiveKernel)
                HiveTest.SendGlobalVariable(Name, Value);
        }

        public override bool MenuMessages(string message)
        {
            return false;
        }
    }
}
